/*
 * Supplies the WordprocessingML main namespace: its URI for each conformance class, the "w"
 * prefix, a constant qualified name for each element and attribute, and text conversions for
 * justification values. GetNamespaceUri and NamespacePrefix override the base definition, so
 * callers reach them through an instance that only this class can create. The name constants are
 * plain strings, each built from the strict namespace URI, a slash and the local name, and they
 * are fixed at compile time whatever conformance a document uses. The private Get and Parse
 * helpers turn justification enums into attribute text and back. When writing, they consult the
 * document manager's conformance class and emit "left" or "right" for transitional documents in
 * place of "start" or "end". When reading, they accept either spelling.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
	{
		#region NamespaceDefinitionBase Overrides

		/// <summary>
		/// URI returned for transitional documents, and also the fallback when the conformance
		/// class is not recognised.
		/// </summary>
		private const string NamespaceTransitional = @"http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		/// <summary>
		/// URI returned for strict documents; it is also the base that every element and attribute
		/// name constant below is built from.
		/// </summary>
		private const string NamespaceStrict = @"http://purl.oclc.org/ooxml/wordprocessingml/main";

		/// <summary>
		/// Picks the namespace URI from the conformance class with a switch, so the same definition
		/// can be written out under either the transitional or the strict URI. Only the two named
		/// enum values are matched; any other value goes to the default branch.
		/// </summary>
		public override string GetNamespaceUri( ST_ConformanceClass conformance )
		{
			switch( conformance )
			{
				case ST_ConformanceClass.transitional:
					return WordProcessingMLMain.NamespaceTransitional;

				case ST_ConformanceClass.strict:
					return WordProcessingMLMain.NamespaceStrict;

				// An out-of-range conformance value stops a debug build at the assertion. Because
				// Debug.Fail is compiled only when DEBUG is defined, a release build instead
				// quietly returns the transitional URI. Callers therefore always receive a
				// non-null URI.
				default:
					Debug.Fail( "Conformance was not recognized" );
					return WordProcessingMLMain.NamespaceTransitional;
			}
		}

		/// <summary>
		/// Prefix used for this namespace's elements and attributes, the same under both
		/// conformance classes.
		/// </summary>
		private const string _NamespacePrefix = "w";

		/// <summary>
		/// Returns the shared constant, so every instance reports the same prefix and
		/// GetNamespaceUri varies only the URI.
		/// </summary>
		public override string NamespacePrefix
		{
			get { return WordProcessingMLMain._NamespacePrefix; }
		}

		#endregion // NamespaceDefinitionBase Overrides

		#region Constructor

		/// <summary>
		/// Being private, this constructor keeps code outside the class from creating instances.
		/// Any instance whose overrides are used must therefore be created from inside this class.
		/// </summary>
		private WordProcessingMLMain( )
		{
		}

		#endregion // Constructor

		#region Element Name Fields

		/// <summary>
		/// Each element name is the strict namespace URI, a slash and the local name. Identifiers
		/// match the local names exactly, except where the local name is a C# keyword (see
		/// _object). Adding an element means adding one constant in this same form, keeping the
		/// alphabetical order of the region.
		/// </summary>
		public const string abstractNum = @"http://purl.oclc.org/ooxml/wordprocessingml/main/abstractNum";
		public const string adjustRightInd = @"http://purl.oclc.org/ooxml/wordprocessingml/main/adjustRightInd";
		public const string aliases = @"http://purl.oclc.org/ooxml/wordprocessingml/main/aliases";
		public const string autoRedefine = @"http://purl.oclc.org/ooxml/wordprocessingml/main/autoRedefine";
		public const string b = @"http://purl.oclc.org/ooxml/wordprocessingml/main/b";
		public const string background = @"http://purl.oclc.org/ooxml/wordprocessingml/main/background";
		public const string basedOn = @"http://purl.oclc.org/ooxml/wordprocessingml/main/basedOn";
		public const string bdr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bdr";
		public const string bCs = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bCs";
		public const string between = @"http://purl.oclc.org/ooxml/wordprocessingml/main/between";
		public const string bidiVisual = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bidiVisual";
		public const string body = @"http://purl.oclc.org/ooxml/wordprocessingml/main/body";
		public const string bottom = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bottom";
		public const string br = @"http://purl.oclc.org/ooxml/wordprocessingml/main/br";
		public const string cantSplit = @"http://purl.oclc.org/ooxml/wordprocessingml/main/cantSplit";
		public const string caps = @"http://purl.oclc.org/ooxml/wordprocessingml/main/caps";
		public const string commentRangeEnd = @"http://purl.oclc.org/ooxml/wordprocessingml/main/commentRangeEnd";
		public const string commentRangeStart = @"http://purl.oclc.org/ooxml/wordprocessingml/main/commentRangeStart";
		public const string contextualSpacing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/contextualSpacing";
		public const string customXmlInsRangeEnd = @"http://purl.oclc.org/ooxml/wordprocessingml/main/customXmlInsRangeEnd";
		public const string customXmlInsRangeStart = @"http://purl.oclc.org/ooxml/wordprocessingml/main/customXmlInsRangeStart";
		public const string defaultTabStop = @"http://purl.oclc.org/ooxml/wordprocessingml/main/defaultTabStop";
		public const string docDefaults = @"http://purl.oclc.org/ooxml/wordprocessingml/main/docDefaults";
		public const string document = @"http://purl.oclc.org/ooxml/wordprocessingml/main/document";
		public const string drawing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/drawing";
		public const string dstrike = @"http://purl.oclc.org/ooxml/wordprocessingml/main/dstrike";
		public const string em = @"http://purl.oclc.org/ooxml/wordprocessingml/main/em";
		public const string emboss = @"http://purl.oclc.org/ooxml/wordprocessingml/main/emboss";
		public const string fldChar = @"http://purl.oclc.org/ooxml/wordprocessingml/main/fldChar";
		public const string framePr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/framePr";
		public const string gridAfter = @"http://purl.oclc.org/ooxml/wordprocessingml/main/gridAfter";
		public const string gridBefore = @"http://purl.oclc.org/ooxml/wordprocessingml/main/gridBefore";
		public const string gridCol = @"http://purl.oclc.org/ooxml/wordprocessingml/main/gridCol";
		public const string gridSpan = @"http://purl.oclc.org/ooxml/wordprocessingml/main/gridSpan";
		public const string header = @"http://purl.oclc.org/ooxml/wordprocessingml/main/header";
		public const string headers = @"http://purl.oclc.org/ooxml/wordprocessingml/main/headers";
		public const string hidden = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hidden";
		public const string hideMark = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hideMark";
		public const string highlight = @"http://purl.oclc.org/ooxml/wordprocessingml/main/highlight";
		public const string hyperlink = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hyperlink";
		public const string i = @"http://purl.oclc.org/ooxml/wordprocessingml/main/i";
		public const string iCs = @"http://purl.oclc.org/ooxml/wordprocessingml/main/iCs";
		public const string imprint = @"http://purl.oclc.org/ooxml/wordprocessingml/main/imprint";
		public const string ind = @"http://purl.oclc.org/ooxml/wordprocessingml/main/ind";
		public const string ins = @"http://purl.oclc.org/ooxml/wordprocessingml/main/ins";
		public const string insideH = @"http://purl.oclc.org/ooxml/wordprocessingml/main/insideH";
		public const string insideV = @"http://purl.oclc.org/ooxml/wordprocessingml/main/insideV";
		public const string instrText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/instrText";
		public const string isLgl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/isLgl";
		public const string jc = @"http://purl.oclc.org/ooxml/wordprocessingml/main/jc";
		public const string keepLines = @"http://purl.oclc.org/ooxml/wordprocessingml/main/keepLines";
		public const string keepNext = @"http://purl.oclc.org/ooxml/wordprocessingml/main/keepNext";
		public const string kern = @"http://purl.oclc.org/ooxml/wordprocessingml/main/kern";
		public const string lang = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lang";
		public const string link = @"http://purl.oclc.org/ooxml/wordprocessingml/main/link";
		public const string locked = @"http://purl.oclc.org/ooxml/wordprocessingml/main/locked";
		public const string lvl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lvl";
		public const string lvlJc = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lvlJc";
		public const string lvlOverride = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lvlOverride";
		public const string lvlRestart = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lvlRestart";
		public const string lvlText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lvlText";
		public const string mirrorIndents = @"http://purl.oclc.org/ooxml/wordprocessingml/main/mirrorIndents";
		public const string multiLevelType = @"http://purl.oclc.org/ooxml/wordprocessingml/main/multiLevelType";
		public const string name = @"http://purl.oclc.org/ooxml/wordprocessingml/main/name";
		public const string next = @"http://purl.oclc.org/ooxml/wordprocessingml/main/next";
		public const string noProof = @"http://purl.oclc.org/ooxml/wordprocessingml/main/noProof";
		public const string noWrap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/noWrap";
		public const string num = @"http://purl.oclc.org/ooxml/wordprocessingml/main/num";
		public const string numbering = @"http://purl.oclc.org/ooxml/wordprocessingml/main/numbering";
		public const string numFmt = @"http://purl.oclc.org/ooxml/wordprocessingml/main/numFmt";
		public const string numPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/numPr";
		public const string numStyleLink = @"http://purl.oclc.org/ooxml/wordprocessingml/main/numStyleLink";
		/// <summary>
		/// The identifier takes a leading underscore because object is a C# keyword, but the string
		/// still ends in the plain local name "object". Code that derives a local name from this
		/// constant's text, rather than from its identifier, sees no underscore.
		/// </summary>
		public const string _object = @"http://purl.oclc.org/ooxml/wordprocessingml/main/object";
		public const string oMath = @"http://purl.oclc.org/ooxml/wordprocessingml/main/oMath";
		public const string outline = @"http://purl.oclc.org/ooxml/wordprocessingml/main/outline";
		public const string overflowPunct = @"http://purl.oclc.org/ooxml/wordprocessingml/main/overflowPunct";
		public const string p = @"http://purl.oclc.org/ooxml/wordprocessingml/main/p";
		public const string pageBreakBefore = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pageBreakBefore";
		public const string pBdr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pBdr";
		public const string pict = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pict";
		public const string position = @"http://purl.oclc.org/ooxml/wordprocessingml/main/position";
		public const string pPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pPr";
		public const string pPrDefault = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pPrDefault";
		public const string pStyle = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pStyle";
		public const string qFormat = @"http://purl.oclc.org/ooxml/wordprocessingml/main/qFormat";
		public const string r = @"http://purl.oclc.org/ooxml/wordprocessingml/main/r";
		public const string rFonts = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rFonts";
		public const string rPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rPr";
		public const string rPrDefault = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rPrDefault";
		public const string rStyle = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rStyle";
		public const string rtl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rtl";
		public const string sdt = @"http://purl.oclc.org/ooxml/wordprocessingml/main/sdt";
		public const string sdtContent = @"http://purl.oclc.org/ooxml/wordprocessingml/main/sdtContent";
		public const string sectPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/sectPr";
		public const string semiHidden = @"http://purl.oclc.org/ooxml/wordprocessingml/main/semiHidden";
		public const string settings = @"http://purl.oclc.org/ooxml/wordprocessingml/main/settings";
		public const string shd = @"http://purl.oclc.org/ooxml/wordprocessingml/main/shd";
		public const string smallCaps = @"http://purl.oclc.org/ooxml/wordprocessingml/main/smallCaps";
		public const string snapToGrid = @"http://purl.oclc.org/ooxml/wordprocessingml/main/snapToGrid";
		public const string spacing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/spacing";
		public const string specVanish = @"http://purl.oclc.org/ooxml/wordprocessingml/main/specVanish";
		public const string startOverride = @"http://purl.oclc.org/ooxml/wordprocessingml/main/startOverride";
		public const string strike = @"http://purl.oclc.org/ooxml/wordprocessingml/main/strike";
		public const string style = @"http://purl.oclc.org/ooxml/wordprocessingml/main/style";
		public const string styleLink = @"http://purl.oclc.org/ooxml/wordprocessingml/main/styleLink";
		public const string styles = @"http://purl.oclc.org/ooxml/wordprocessingml/main/styles";
		public const string suff = @"http://purl.oclc.org/ooxml/wordprocessingml/main/suff";
		public const string suppressAutoHyphens = @"http://purl.oclc.org/ooxml/wordprocessingml/main/suppressAutoHyphens";
		public const string suppressLineNumbers = @"http://purl.oclc.org/ooxml/wordprocessingml/main/suppressLineNumbers";
		public const string suppressOverlap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/suppressOverlap";
		public const string szCs = @"http://purl.oclc.org/ooxml/wordprocessingml/main/szCs";
		public const string t = @"http://purl.oclc.org/ooxml/wordprocessingml/main/t";
		public const string tab = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tab";
		public const string tabs = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tabs";
		public const string tbl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tbl";
		public const string tblBorders = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblBorders";
		public const string tblCellMar = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblCellMar";
		public const string tblCellSpacing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblCellSpacing";
		public const string tblGrid = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblGrid";
		public const string tblInd = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblInd";
		public const string tblLayout = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblLayout";
		public const string tblLook = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblLook";
		public const string tblOverlap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblOverlap";
		public const string tblpPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblpPr";
		public const string tblPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblPr";
		public const string tblPrEx = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblPrEx";
		public const string tblStyle = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblStyle";
		public const string tblStyleColBandSize = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblStyleColBandSize";
		public const string tblStylePr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblStylePr";
		public const string tblStyleRowBandSize = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblStyleRowBandSize";
		public const string tblW = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblW";
		public const string tc = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tc";
		public const string tcBorders = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tcBorders";
		public const string tcFitText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tcFitText";
		public const string tcMar = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tcMar";
		public const string tcPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tcPr";
		public const string tcW = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tcW";
		public const string textAlignment = @"http://purl.oclc.org/ooxml/wordprocessingml/main/textAlignment";
		public const string textDirection = @"http://purl.oclc.org/ooxml/wordprocessingml/main/textDirection";
		public const string themeFontLang = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeFontLang";
		public const string tl2br = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tl2br";
		public const string top = @"http://purl.oclc.org/ooxml/wordprocessingml/main/top";
		public const string topLinePunct = @"http://purl.oclc.org/ooxml/wordprocessingml/main/topLinePunct";
		public const string tr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tr";
		public const string tr2bl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tr2bl";
		public const string trHeight = @"http://purl.oclc.org/ooxml/wordprocessingml/main/trHeight";
		public const string trPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/trPr";
		public const string u = @"http://purl.oclc.org/ooxml/wordprocessingml/main/u";
		public const string uiPriority = @"http://purl.oclc.org/ooxml/wordprocessingml/main/uiPriority";
		public const string unhideWhenUsed = @"http://purl.oclc.org/ooxml/wordprocessingml/main/unhideWhenUsed";
		public const string vAlign = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vAlign";
		public const string vanish = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vanish";
		public const string vertAlign = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vertAlign";
		public const string vMerge = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vMerge";
		public const string wAfter = @"http://purl.oclc.org/ooxml/wordprocessingml/main/wAfter";
		public const string wBefore = @"http://purl.oclc.org/ooxml/wordprocessingml/main/wBefore";
		public const string webHidden = @"http://purl.oclc.org/ooxml/wordprocessingml/main/webHidden";
		public const string widowControl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/widowControl";
		public const string wordWrap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/wordWrap";

		#endregion // Element Name Fields

		#region Attribute Name Fields

		/// <summary>
		/// Attribute names follow the same pattern as the element names, the strict namespace URI
		/// plus a slash plus the local name. A few of these names also appear as local names of
		/// element constants above, so the region a constant sits in is what tells its role.
		/// </summary>
		public const string abstractNumId = @"http://purl.oclc.org/ooxml/wordprocessingml/main/abstractNumId";
		public const string after = @"http://purl.oclc.org/ooxml/wordprocessingml/main/after";
		public const string afterAutospacing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/afterAutospacing";
		public const string afterLines = @"http://purl.oclc.org/ooxml/wordprocessingml/main/afterLines";
		public const string anchor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/anchor";
		public const string anchorLock = @"http://purl.oclc.org/ooxml/wordprocessingml/main/anchorLock";
		public const string ascii = @"http://purl.oclc.org/ooxml/wordprocessingml/main/ascii";
		public const string asciiTheme = @"http://purl.oclc.org/ooxml/wordprocessingml/main/asciiTheme";
		public const string author = @"http://purl.oclc.org/ooxml/wordprocessingml/main/author";
		public const string before = @"http://purl.oclc.org/ooxml/wordprocessingml/main/before";
		public const string beforeAutospacing = @"http://purl.oclc.org/ooxml/wordprocessingml/main/beforeAutospacing";
		public const string beforeLines = @"http://purl.oclc.org/ooxml/wordprocessingml/main/beforeLines";
		public const string bottomFromText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bottomFromText";
		public const string clear = @"http://purl.oclc.org/ooxml/wordprocessingml/main/clear";
		public const string conformance = @"http://purl.oclc.org/ooxml/wordprocessingml/main/conformance";
		/// <summary>
		/// Unlike its neighbours this is an enum constant, not a qualified name. It holds the
		/// conformance value that applies when the conformance attribute is absent, which is
		/// transitional.
		/// </summary>
		public const ST_ConformanceClass conformanceDefault = ST_ConformanceClass.transitional;
		public const string cstheme = @"http://purl.oclc.org/ooxml/wordprocessingml/main/cstheme";
		public const string customStyle = @"http://purl.oclc.org/ooxml/wordprocessingml/main/customStyle";
		public const string date = @"http://purl.oclc.org/ooxml/wordprocessingml/main/date";
		/// <summary>
		/// Underscore added because default is a C# keyword; the string value ends in the bare word
		/// "default".
		/// </summary>
		public const string _default = @"http://purl.oclc.org/ooxml/wordprocessingml/main/default";
		public const string dirty = @"http://purl.oclc.org/ooxml/wordprocessingml/main/dirty";
		public const string docLocation = @"http://purl.oclc.org/ooxml/wordprocessingml/main/docLocation";
		public const string dropCap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/dropCap";
		public const string dxaOrig = @"http://purl.oclc.org/ooxml/wordprocessingml/main/dxaOrig";
		public const string dyaOrig = @"http://purl.oclc.org/ooxml/wordprocessingml/main/dyaOrig";
		public const string eastAsia = @"http://purl.oclc.org/ooxml/wordprocessingml/main/eastAsia";
		public const string eastAsiaTheme = @"http://purl.oclc.org/ooxml/wordprocessingml/main/eastAsiaTheme";
		public const string endChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/endChars";
		public const string fill = @"http://purl.oclc.org/ooxml/wordprocessingml/main/fill";
		public const string firstColumn = @"http://purl.oclc.org/ooxml/wordprocessingml/main/firstColumn";
		public const string firstLine = @"http://purl.oclc.org/ooxml/wordprocessingml/main/firstLine";
		public const string firstLineChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/firstLineChars";
		public const string firstRow = @"http://purl.oclc.org/ooxml/wordprocessingml/main/firstRow";
		public const string fldCharType = @"http://purl.oclc.org/ooxml/wordprocessingml/main/fldCharType";
		public const string fldLock = @"http://purl.oclc.org/ooxml/wordprocessingml/main/fldLock";
		public const string format = @"http://purl.oclc.org/ooxml/wordprocessingml/main/format";
		public const string frame = @"http://purl.oclc.org/ooxml/wordprocessingml/main/frame";
		public const string h = @"http://purl.oclc.org/ooxml/wordprocessingml/main/h";
		public const string hAnchor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hAnchor";
		public const string hanging = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hanging";
		public const string hangingChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hangingChars";
		public const string hAnsi = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hAnsi";
		public const string hAnsiTheme = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hAnsiTheme";
		public const string hint = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hint";
		public const string history = @"http://purl.oclc.org/ooxml/wordprocessingml/main/history";
		public const string horzAnchor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/horzAnchor";
		public const string hRule = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hRule";
		public const string hSpace = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hSpace";
		public const string id = @"http://purl.oclc.org/ooxml/wordprocessingml/main/id";
		public const string lastColumn = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lastColumn";
		public const string lastRow = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lastRow";
		public const string leader = @"http://purl.oclc.org/ooxml/wordprocessingml/main/leader";
		public const string left = @"http://purl.oclc.org/ooxml/wordprocessingml/main/left";
		public const string leftChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/leftChars";
		public const string leftFromText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/leftFromText";
		public const string line = @"http://purl.oclc.org/ooxml/wordprocessingml/main/line";
		public const string lineRule = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lineRule";
		public const string lines = @"http://purl.oclc.org/ooxml/wordprocessingml/main/lines";
		public const string noHBand = @"http://purl.oclc.org/ooxml/wordprocessingml/main/noHBand";
		public const string noVBand = @"http://purl.oclc.org/ooxml/wordprocessingml/main/noVBand";
		/// <summary>
		/// Underscore added because null is a C# keyword; the stored name is still the bare local
		/// name "null".
		/// </summary>
		public const string _null = @"http://purl.oclc.org/ooxml/wordprocessingml/main/null";
		public const string pos = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pos";
		public const string right = @"http://purl.oclc.org/ooxml/wordprocessingml/main/right";
		public const string rightChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rightChars";
		public const string rightFromText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rightFromText";
		public const string rsidDel = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidDel";
		public const string rsidP = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidP";
		public const string rsidR = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidR";
		public const string rsidRDefault = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidRDefault";
		public const string rsidRPr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidRPr";
		public const string rsidTr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/rsidTr";
		public const string space = @"http://purl.oclc.org/ooxml/wordprocessingml/main/space";
		public const string startChars = @"http://purl.oclc.org/ooxml/wordprocessingml/main/startChars";
		public const string styleId = @"http://purl.oclc.org/ooxml/wordprocessingml/main/styleId";
		public const string tblpX = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblpX";
		public const string tblpXSpec = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblpXSpec";
		public const string tblpY = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblpY";
		public const string tblpYSpec = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblpYSpec";
		public const string tentative = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tentative";
		public const string tgtFrame = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tgtFrame";
		public const string themeColor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeColor";
		public const string themeFill = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeFill";
		public const string themeFillShade = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeFillShade";
		public const string themeFillTint = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeFillTint";
		public const string themeShade = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeShade";
		public const string themeTint = @"http://purl.oclc.org/ooxml/wordprocessingml/main/themeTint";
		public const string tooltip = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tooltip";
		public const string topFromText = @"http://purl.oclc.org/ooxml/wordprocessingml/main/topFromText";
		public const string tplc = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tplc";
		public const string type = @"http://purl.oclc.org/ooxml/wordprocessingml/main/type";
		public const string val = @"http://purl.oclc.org/ooxml/wordprocessingml/main/val";
		public const string vAnchor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vAnchor";
		public const string vertAnchor = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vertAnchor";
		public const string vSpace = @"http://purl.oclc.org/ooxml/wordprocessingml/main/vSpace";
		public const string wrap = @"http://purl.oclc.org/ooxml/wordprocessingml/main/wrap";
		public const string x = @"http://purl.oclc.org/ooxml/wordprocessingml/main/x";
		public const string xAlign = @"http://purl.oclc.org/ooxml/wordprocessingml/main/xAlign";
		public const string y = @"http://purl.oclc.org/ooxml/wordprocessingml/main/y";
		public const string yAlign = @"http://purl.oclc.org/ooxml/wordprocessingml/main/yAlign";

		#endregion // Attribute Name Fields

		#region Extension Attributes

		/// <summary>
		/// These extension attribute names use the same strict-namespace-plus-local-name form as
		/// the regions above.
		/// </summary>
		public const string bidi = @"http://purl.oclc.org/ooxml/wordprocessingml/main/bidi";
		public const string color = @"http://purl.oclc.org/ooxml/wordprocessingml/main/color";
		public const string cs = @"http://purl.oclc.org/ooxml/wordprocessingml/main/cs";
		public const string end = @"http://purl.oclc.org/ooxml/wordprocessingml/main/end";
		public const string ilvl = @"http://purl.oclc.org/ooxml/wordprocessingml/main/ilvl";
		public const string numId = @"http://purl.oclc.org/ooxml/wordprocessingml/main/numId";
		public const string shadow = @"http://purl.oclc.org/ooxml/wordprocessingml/main/shadow";
		public const string start = @"http://purl.oclc.org/ooxml/wordprocessingml/main/start";
		public const string sz = @"http://purl.oclc.org/ooxml/wordprocessingml/main/sz";
		public const string w = @"http://purl.oclc.org/ooxml/wordprocessingml/main/w";

		#endregion // Extension Attributes

		#region Private Methods

		#region GetST_JcTableText

		/// <summary>
		/// Converts a table justification value to attribute text. Under transitional conformance
		/// start becomes "left" and end becomes "right". Every other case, including start and end
		/// in a strict document, falls through to the enum member name. For example, end writes
		/// "right" in a transitional document and "end" in a strict one. partManager and its
		/// DocumentManager are read only for start and end; other values never touch them.
		/// </summary>
		private static string GetST_JcTableText( XmlPartManagerBase partManager, ST_JcTable value )
		{
			switch( value )
			{
				case ST_JcTable.start:
					// The conformance class is read from the document manager each call, so the
					// text always follows the document's current conformance setting.
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"left";
					// Leaving the switch instead of returning here sends strict documents to the
					// ToString call below, which yields "start".
					break;

				case ST_JcTable.end:
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"right";
					break;
			}

			// Relies on ST_JcTable member names being spelled exactly as the attribute tokens.
			// Renaming an enum member would silently change the text that is written.
			return value.ToString( );
		}

		#endregion // GetST_JcTableText

		#region ParseST_JcTableText

		/// <summary>
		/// Converts table justification text back to an enum value. Null or empty input returns
		/// defaultValue without a lookup. The match is exact and case-sensitive, so "Left" or an
		/// unknown token also returns defaultValue. The mapping is the same for either conformance
		/// class. That lets a document written by GetST_JcTableText in either conformance be read
		/// back: "right" and "end" both give ST_JcTable.end.
		/// </summary>
		private static ST_JcTable ParseST_JcTableText( string value, ST_JcTable defaultValue, XmlPartManagerBase partManager )
		{
			// This early exit covers a missing attribute as well as an empty one, and is the only
			// path that returns defaultValue before any matching.
			if( string.IsNullOrEmpty( value ) )
				return defaultValue;

            switch( value )
            {
                // Transitional properties from the enumerations...
                case @"center":
                    // "center" has a single spelling in both conformance classes, so it maps
                    // directly.
                    return ST_JcTable.center;
                case @"left":
                    // The transitional "left" and the strict "start" both produce the same member,
                    // which GetST_JcTableText writes back in the spelling that suits the
                    // document's conformance.
                    return ST_JcTable.start;
                case @"start":
                    return ST_JcTable.start;
                case @"right":
                    // "right" and "end" likewise collapse to one member.
                    return ST_JcTable.end;
                case @"end":
                    return ST_JcTable.end;
            }

			// Reached for any token not matched above, for example "both". Such a token is valid
			// for ST_Jc but not handled in this table variant, so it becomes defaultValue.
			return defaultValue;
		}

		#endregion // ParseST_JcTableText

		#region GetST_JcText

		/// <summary>
		/// Paragraph justification counterpart of GetST_JcTableText, using the same rule. Start and
		/// end become "left" and "right" in transitional documents; all other members, such as both
		/// or thaiDistribute, are written as their enum member names. For example, ST_Jc.start
		/// gives "left" when transitional and "start" when strict.
		/// </summary>
		private static string GetST_JcText( XmlPartManagerBase partManager, ST_Jc value )
		{
			switch( value )
			{
				case ST_Jc.start:
					// Only these two members depend on conformance; the document manager is not
					// read for the rest.
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"left";
					// Falls through so strict documents get the ToString spelling "start".
					break;

				case ST_Jc.end:
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"right";
					break;
			}

			// Correct output here depends on ST_Jc member names matching the schema tokens
			// character for character, including the mixed case in names like mediumKashida.
			return value.ToString( );
		}

		#endregion // GetST_JcText

		#region ParseST_JcText

		/// <summary>
		/// Parses paragraph justification text. Null or empty input, and any token not matched
		/// exactly and case-sensitively, return defaultValue. The first group maps eight tokens
		/// that are spelled the same in both conformance classes. The second group folds
		/// "left"/"start" into start and "right"/"end" into end. A value read as "left" and written
		/// again with GetST_JcText therefore stays "left" in a transitional document but becomes
		/// "start" in a strict one.
		/// </summary>
		private static ST_Jc ParseST_JcText( string value, ST_Jc defaultValue, XmlPartManagerBase partManager )
		{
			// Returning the caller's default here keeps an absent attribute from being confused
			// with a parse failure; both give the same result.
			if( string.IsNullOrEmpty( value ) )
				return defaultValue;

			switch( value )
			{
				// Transitional properties from the enumerations...
				case @"both":
					// Each of these cases returns the member whose name is the same token. They
					// mirror GetST_JcText's ToString path, so these values round-trip unchanged.
					return ST_Jc.both;
				case @"center":
					return ST_Jc.center;
				case @"distribute":
					return ST_Jc.distribute;
				case @"mediumKashida":
					return ST_Jc.mediumKashida;
				case @"numTab":
					return ST_Jc.numTab;
				case @"highKashida":
					return ST_Jc.highKashida;
				case @"lowKashida":
					return ST_Jc.lowKashida;
				case @"thaiDistribute":
					return ST_Jc.thaiDistribute;

				// From the Schema
				case @"left":
					// These four cases make the parser independent of conformance: text in either
					// spelling reaches the same enum member.
					return ST_Jc.start;
				case @"start":
					return ST_Jc.start;
				case @"right":
					return ST_Jc.end;
				case @"end":
					return ST_Jc.end;
			}

			// Any token outside the twelve listed cases ends here. This includes a valid-looking
			// one in a different case, such as "Center".
			return defaultValue;
		}

		#endregion // ParseST_JcText

		#region GetST_TabJcText

		/// <summary>
		/// Tab stop alignment counterpart of the writers above, with one extra case for the decimal
		/// member. Start and end become "left" and "right" under transitional conformance. Every
		/// remaining member except _decimal is written as its enum name.
		/// </summary>
		private static string GetST_TabJcText( XmlPartManagerBase partManager, ST_TabJc value )
		{
			switch( value )
			{
				case ST_TabJc.start:
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"left";
					break;

				case ST_TabJc.end:
					// As with the other writers, strict documents skip this return and get "end"
					// from ToString.
					if( partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional )
						return @"right";
					break;

				// The enum member carries a leading underscore because decimal is a C# keyword, so
				// ToString would give "_decimal". This case writes the bare token instead,
				// independent of conformance.
				case ST_TabJc._decimal:
					return "decimal";
			}

			// Covers every member not handled above, and start and end in strict documents, using
			// the member name as the written token.
			return value.ToString( );
		}

		#endregion // GetST_TabJcText

		#endregion // Private Methods
	}
}
