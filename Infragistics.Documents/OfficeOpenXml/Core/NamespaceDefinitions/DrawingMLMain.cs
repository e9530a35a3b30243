/*
 * Reads and writes the attributes of DrawingML main-namespace elements for the part managers. Read
 * methods walk the attributes of the element the read manager is on, match each one by the name
 * GetStrictQualifiedName returns, and parse the ones they know into out parameters that were set
 * to defaults first. Write methods start their element under the a prefix and add attributes.
 * Element shapes that several elements share live in private CT_ helpers, and the per-element
 * methods pass in their element-name constant. Methods that call WriteStartElement never end the
 * element, so the caller writes any children and the end tag. Writers mostly skip an attribute
 * whose value equals the reader's starting value, so an omitted attribute reads back unchanged.
 * The single Instance also gives the namespace URI for each conformance class and the prefix.
 */
using System.Diagnostics;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// Sealed and reached through Instance, so the namespace-definition behaviour from the base
	/// class comes from this one object. The element readers and writers are static and need no
	/// instance at all.
	/// </summary>
	internal sealed class DrawingMLMain : XmlNamespaceDefinitionBase
	{
	#region Constants

		/// <summary>
		/// Charset value assumed when a text-font element has no charset attribute.
		/// WriteCT_TextFontElement leaves charset out when it matches this value, and the latin, ea
		/// and cs writers use it as their optional-parameter default. A font read without charset
		/// therefore writes back without charset.
		/// </summary>
		public const sbyte Default_CT_TextFont_CharsetValue = 1;

		/// <summary>
		/// Namespace URI returned for transitional documents, and also for any conformance value
		/// that GetNamespaceUri does not name.
		/// </summary>
		private const string NamespaceTransitional = "http://schemas.openxmlformats.org/drawingml/2006/main";
		/// <summary>
		/// Namespace URI returned when the document's conformance class is strict.
		/// </summary>
		private const string NamespaceStrict = "http://purl.oclc.org/ooxml/drawingml/main";
		/// <summary>
		/// Prefix under which every WriteStartElement call in this class opens its element.
		/// NamespacePrefix returns the same value, whatever the conformance class.
		/// </summary>
		private const string _NamespacePrefix = "a";

		/// <summary>
		/// Element names from here on are full strict-namespace names, not bare local names. Write
		/// methods hand one to WriteStartElement together with the prefix, and the public read
		/// wrappers pass one to the CT_ helper that does the parsing.
		/// </summary>
		public const string accent1 = "http://purl.oclc.org/ooxml/drawingml/main/accent1";
		public const string accent2 = "http://purl.oclc.org/ooxml/drawingml/main/accent2";
		public const string accent3 = "http://purl.oclc.org/ooxml/drawingml/main/accent3";
		public const string accent4 = "http://purl.oclc.org/ooxml/drawingml/main/accent4";
		public const string accent5 = "http://purl.oclc.org/ooxml/drawingml/main/accent5";
		public const string accent6 = "http://purl.oclc.org/ooxml/drawingml/main/accent6";
		public const string alpha = "http://purl.oclc.org/ooxml/drawingml/main/alpha";
		public const string alphaMod = "http://purl.oclc.org/ooxml/drawingml/main/alphaMod";
		public const string alphaOff = "http://purl.oclc.org/ooxml/drawingml/main/alphaOff";
		public const string avLst = "http://purl.oclc.org/ooxml/drawingml/main/avLst";
		public const string blip = "http://purl.oclc.org/ooxml/drawingml/main/blip";
		public const string blipFill = "http://purl.oclc.org/ooxml/drawingml/main/blipFill";
		public const string blue = "http://purl.oclc.org/ooxml/drawingml/main/blue";
		public const string blueMod = "http://purl.oclc.org/ooxml/drawingml/main/blueMod";
		public const string blueOff = "http://purl.oclc.org/ooxml/drawingml/main/blueOff";
		public const string bodyPr = "http://purl.oclc.org/ooxml/drawingml/main/bodyPr";
		public const string chExt = "http://purl.oclc.org/ooxml/drawingml/main/chExt";
		public const string chOff = "http://purl.oclc.org/ooxml/drawingml/main/chOff";
		public const string clrScheme = "http://purl.oclc.org/ooxml/drawingml/main/clrScheme";
		public const string comp = "http://purl.oclc.org/ooxml/drawingml/main/comp";
		public const string cs = "http://purl.oclc.org/ooxml/drawingml/main/cs";
		public const string custClr = "http://purl.oclc.org/ooxml/drawingml/main/custClr";
		public const string custClrLst = "http://purl.oclc.org/ooxml/drawingml/main/custClrLst";
		public const string dk1 = "http://purl.oclc.org/ooxml/drawingml/main/dk1";
		public const string dk2 = "http://purl.oclc.org/ooxml/drawingml/main/dk2";
		public const string ea = "http://purl.oclc.org/ooxml/drawingml/main/ea";
		public const string effectRef = "http://purl.oclc.org/ooxml/drawingml/main/effectRef";
		public const string ext = "http://purl.oclc.org/ooxml/drawingml/main/ext";
		public const string extLst = "http://purl.oclc.org/ooxml/drawingml/main/extLst";
		public const string extraClrScheme = "http://purl.oclc.org/ooxml/drawingml/main/extraClrScheme";
		public const string extraClrSchemeLst = "http://purl.oclc.org/ooxml/drawingml/main/extraClrSchemeLst";
		public const string fillRect = "http://purl.oclc.org/ooxml/drawingml/main/fillRect";
		public const string fillRef = "http://purl.oclc.org/ooxml/drawingml/main/fillRef";
		public const string fmtScheme = "http://purl.oclc.org/ooxml/drawingml/main/fmtScheme";
		public const string folHlink = "http://purl.oclc.org/ooxml/drawingml/main/folHlink";
		public const string font = "http://purl.oclc.org/ooxml/drawingml/main/font";
		public const string fontRef = "http://purl.oclc.org/ooxml/drawingml/main/fontRef";
		public const string fontScheme = "http://purl.oclc.org/ooxml/drawingml/main/fontScheme";
		public const string gd = "http://purl.oclc.org/ooxml/drawingml/main/gd";
		public const string graphic = "http://purl.oclc.org/ooxml/drawingml/main/graphic";
		public const string graphicData = "http://purl.oclc.org/ooxml/drawingml/main/graphicData";
		public const string graphicFrameLocks = "http://purl.oclc.org/ooxml/drawingml/main/graphicFrameLocks";
		public const string gray = "http://purl.oclc.org/ooxml/drawingml/main/gray";
		public const string green = "http://purl.oclc.org/ooxml/drawingml/main/green";
		public const string greenMod = "http://purl.oclc.org/ooxml/drawingml/main/greenMod";
		public const string greenOff = "http://purl.oclc.org/ooxml/drawingml/main/greenOff";
		public const string grpFill = "http://purl.oclc.org/ooxml/drawingml/main/grpFill";
		public const string headEnd = "http://purl.oclc.org/ooxml/drawingml/main/headEnd";
		public const string hlink = "http://purl.oclc.org/ooxml/drawingml/main/hlink";
		public const string hlinkClick = "http://purl.oclc.org/ooxml/drawingml/main/hlinkClick";
		public const string hue = "http://purl.oclc.org/ooxml/drawingml/main/hue";
		public const string hueMod = "http://purl.oclc.org/ooxml/drawingml/main/hueMod";
		public const string hueOff = "http://purl.oclc.org/ooxml/drawingml/main/hueOff";
		public const string inv = "http://purl.oclc.org/ooxml/drawingml/main/inv";
		public const string latin = "http://purl.oclc.org/ooxml/drawingml/main/latin";
		public const string ln = "http://purl.oclc.org/ooxml/drawingml/main/ln";
		public const string lnRef = "http://purl.oclc.org/ooxml/drawingml/main/lnRef";
		public const string lstStyle = "http://purl.oclc.org/ooxml/drawingml/main/lstStyle";
		public const string lt1 = "http://purl.oclc.org/ooxml/drawingml/main/lt1";
		public const string lt2 = "http://purl.oclc.org/ooxml/drawingml/main/lt2";
		public const string lum = "http://purl.oclc.org/ooxml/drawingml/main/lum";
		public const string lumMod = "http://purl.oclc.org/ooxml/drawingml/main/lumMod";
		public const string lumOff = "http://purl.oclc.org/ooxml/drawingml/main/lumOff";
		public const string majorFont = "http://purl.oclc.org/ooxml/drawingml/main/majorFont";
		public const string minorFont = "http://purl.oclc.org/ooxml/drawingml/main/minorFont";
		public const string noFill = "http://purl.oclc.org/ooxml/drawingml/main/noFill";
		public const string objectDefaults = "http://purl.oclc.org/ooxml/drawingml/main/objectDefaults";
		public const string off = "http://purl.oclc.org/ooxml/drawingml/main/off";
		public const string p = "http://purl.oclc.org/ooxml/drawingml/main/p";
		public const string picLocks = "http://purl.oclc.org/ooxml/drawingml/main/picLocks";
		public const string pPr = "http://purl.oclc.org/ooxml/drawingml/main/pPr";
		public const string prstGeom = "http://purl.oclc.org/ooxml/drawingml/main/prstGeom";
		public const string r = "http://purl.oclc.org/ooxml/drawingml/main/r";
		public const string red = "http://purl.oclc.org/ooxml/drawingml/main/red";
		public const string redMod = "http://purl.oclc.org/ooxml/drawingml/main/redMod";
		public const string redOff = "http://purl.oclc.org/ooxml/drawingml/main/redOff";
		public const string rPr = "http://purl.oclc.org/ooxml/drawingml/main/rPr";
		public const string sat = "http://purl.oclc.org/ooxml/drawingml/main/sat";
		public const string satMod = "http://purl.oclc.org/ooxml/drawingml/main/satMod";
		public const string satOff = "http://purl.oclc.org/ooxml/drawingml/main/satOff";
		public const string schemeClr = "http://purl.oclc.org/ooxml/drawingml/main/schemeClr";
		public const string shade = "http://purl.oclc.org/ooxml/drawingml/main/shade";
		public const string solidFill = "http://purl.oclc.org/ooxml/drawingml/main/solidFill";
		public const string spLocks = "http://purl.oclc.org/ooxml/drawingml/main/spLocks";
		public const string srcRect = "http://purl.oclc.org/ooxml/drawingml/main/srcRect";
		public const string srgbClr = "http://purl.oclc.org/ooxml/drawingml/main/srgbClr";
		public const string stretch = "http://purl.oclc.org/ooxml/drawingml/main/stretch";
		public const string sysClr = "http://purl.oclc.org/ooxml/drawingml/main/sysClr";
		public const string t = "http://purl.oclc.org/ooxml/drawingml/main/t";
		public const string tailEnd = "http://purl.oclc.org/ooxml/drawingml/main/tailEnd";
		public const string theme = "http://purl.oclc.org/ooxml/drawingml/main/theme";
		public const string themeElements = "http://purl.oclc.org/ooxml/drawingml/main/themeElements";
		public const string themeManager = "http://purl.oclc.org/ooxml/drawingml/main/themeManager";
		public const string tint = "http://purl.oclc.org/ooxml/drawingml/main/tint";
		public const string xfrm = "http://purl.oclc.org/ooxml/drawingml/main/xfrm";

		/// <summary>
		/// Attribute names from here on are bare local names. Each switch compares them with what
		/// GetStrictQualifiedName returns for an attribute, so a case matches only when that call
		/// yields exactly this bare text. Relationship attributes are instead matched against
		/// namespace-qualified strings written inline.
		/// </summary>
		private const string action_Attribute = "action";
		private const string algn_Attribute = "algn";
		private const string altLang_Attribute = "altLang";
		private const string anchor_Attribute = "anchor";
		private const string anchorCtr_Attribute = "anchorCtr";
		private const string b_Attribute = "b";
		private const string baseline_Attribute = "baseline";
		private const string bIns_Attribute = "bIns";
		private const string bmk_Attribute = "bmk";
		private const string cap_Attribute = "cap";
		private const string charset_Attribute = "charset";
		private const string cmpd_Attribute = "cmpd";
		private const string compatLnSpc_Attribute = "compatLnSpc";
		private const string cstate_Attribute = "cstate";
		private const string cx_Attribute = "cx";
		private const string cy_Attribute = "cy";
		private const string defTabSz_Attribute = "defTabSz";
		private const string descr_Attribute = "descr";
		private const string dirty_Attribute = "dirty";
		private const string dpi_Attribute = "dpi";
		private const string eaLnBrk_Attribute = "eaLnBrk";
		private const string endSnd_Attribute = "endSnd";
		private const string err_Attribute = "err";
		private const string flipH_Attribute = "flipH";
		private const string flipV_Attribute = "flipV";
		private const string fmla_Attribute = "fmla";
		private const string fontAlgn_Attribute = "fontAlgn";
		private const string forceAA_Attribute = "forceAA";
		private const string fromWordArt_Attribute = "fromWordArt";
		private const string hangingPunct_Attribute = "hangingPunct";
		private const string hidden_Attribute = "hidden";
		private const string highlightClick_Attribute = "highlightClick";
		private const string history_Attribute = "history";
		private const string horzOverflow_Attribute = "horzOverflow";
		private const string i_Attribute = "i";
		private const string id_Attribute = "id";
		private const string idx_Attribute = "idx";
		private const string indent_Attribute = "indent";
		private const string invalidUrl_Attribute = "invalidUrl";
		private const string kern_Attribute = "kern";
		private const string kumimoji_Attribute = "kumimoji";
		private const string kx_Attribute = "kx";
		private const string ky_Attribute = "ky";
		private const string l_Attribute = "l";
		private const string lang_Attribute = "lang";
		private const string lastClr_Attribute = "lastClr";
		private const string latinLnBrk_Attribute = "latinLnBrk";
		private const string len_Attribute = "len";
		private const string lIns_Attribute = "lIns";
		private const string lvl_Attribute = "lvl";
		private const string marL_Attribute = "marL";
		private const string marR_Attribute = "marR";
		private const string name_Attribute = "name";
		private const string noAdjustHandles_Attribute = "noAdjustHandles";
		private const string noChangeArrowheads_Attribute = "noChangeArrowheads";
		private const string noChangeAspect_Attribute = "noChangeAspect";
		private const string noChangeShapeType_Attribute = "noChangeShapeType";
		private const string noCrop_Attribute = "noCrop";
		private const string noDrilldown_Attribute = "noDrilldown";
		private const string noEditPoints_Attribute = "noEditPoints";
		private const string noGrp_Attribute = "noGrp";
		private const string noMove_Attribute = "noMove";
		private const string noProof_Attribute = "noProof";
		private const string noResize_Attribute = "noResize";
		private const string normalizeH_Attribute = "normalizeH";
		private const string noRot_Attribute = "noRot";
		private const string noSelect_Attribute = "noSelect";
		private const string noTextEdit_Attribute = "noTextEdit";
		private const string numCol_Attribute = "numCol";
		private const string panose_Attribute = "panose";
		private const string pitchFamily_Attribute = "pitchFamily";
		private const string prst_Attribute = "prst";
		private const string r_Attribute = "r";
		private const string rIns_Attribute = "rIns";
		private const string rot_Attribute = "rot";
		private const string rotWithShape_Attribute = "rotWithShape";
		private const string rtl_Attribute = "rtl";
		private const string rtlCol_Attribute = "rtlCol";
		private const string script_Attribute = "script";
		private const string smtClean_Attribute = "smtClean";
		private const string smtId_Attribute = "smtId";
		private const string spc_Attribute = "spc";
		private const string spcCol_Attribute = "spcCol";
		private const string spcFirstLastPara_Attribute = "spcFirstLastPara";
		private const string strike_Attribute = "strike";
		private const string sx_Attribute = "sx";
		private const string sy_Attribute = "sy";
		private const string sz_Attribute = "sz";
		private const string t_Attribute = "t";
		private const string tgtFrame_Attribute = "tgtFrame";
		private const string tIns_Attribute = "tIns";
		private const string title_Attribute = "title";
		private const string tooltip_Attribute = "tooltip";
		private const string tx_Attribute = "tx";
		private const string ty_Attribute = "ty";
		private const string type_Attribute = "type";
		private const string typeface_Attribute = "typeface";
		private const string u_Attribute = "u";
		private const string upright_Attribute = "upright";
		private const string uri_Attribute = "uri";
		private const string val_Attribute = "val";
		private const string vert_Attribute = "vert";
		private const string vertOverflow_Attribute = "vertOverflow";
		private const string w_Attribute = "w";
		private const string wrap_Attribute = "wrap";
		private const string x_Attribute = "x";
		private const string y_Attribute = "y";

	#endregion //Constants

		/// <summary>
		/// The one shared instance. The private constructor keeps other code from making more, so
		/// per-namespace data such as the URI and prefix is reached through this field.
		/// </summary>
		public static readonly DrawingMLMain Instance = new DrawingMLMain();

		/// <summary>
		/// Private so that Instance stays the only object of this type.
		/// </summary>
		private DrawingMLMain()
		{
		}

		/// <summary>
		/// Picks the namespace URI for a conformance class. Strict gets the strict URI and
		/// transitional gets the transitional URI. Any other value falls to the default branch and
		/// also gets the transitional URI, so the method never returns null for an unlisted value.
		/// </summary>
		public override string GetNamespaceUri( ST_ConformanceClass conformance )
		{
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return NamespaceTransitional;

				case ST_ConformanceClass.strict:
					return NamespaceStrict;

				// Reached for a conformance value outside the two named members, for example an
				// integer cast to the enum. Its result is the same as for transitional.
				default:
					return NamespaceTransitional;
			}
		}

		/// <summary>
		/// Fixed prefix that does not vary with conformance, unlike the URI from GetNamespaceUri.
		/// </summary>
		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}

	#region CT_AngleElement

	/// <summary>
	/// Reads the val attribute of an angle element into valValue for hueOff. A missing val leaves
	/// the zero angle set before the loop. ST_Angle.Parse gets no conformance argument, unlike the
	/// percentage helpers, so the same text parses the same way in strict and transitional
	/// documents.
	/// </summary>
	private static void ReadCT_AngleElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_Angle valValue )
		{
			// An out parameter has to be assigned on every path, including an element with no
			// attributes at all, so the default is set before the loop runs.
			valValue = (ST_Angle)0;
			// Visits every attribute of the current element. Attributes the switch does not name
			// are skipped silently. If two attributes map to the same matched name, the later one
			// overwrites the earlier value.
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				// The switch compares against this returned form, not the raw attribute name. The
				// document manager is passed in so the lookup has the document at hand.
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							// Nothing here catches parse errors, so whatever ST_Angle.Parse throws
							// for bad text reaches the caller of the public read method.
							valValue = ST_Angle.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Opens the element under the shared prefix and always writes val, zero included. The
		/// element is left open for the caller.
		/// </summary>
		private static void WriteCT_AngleElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_Angle valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				// The text comes from ST_Angle.ToString with no conformance argument, which
				// mirrors the conformance-free parse on the read side.
				var val = valValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_AngleElement

	#region CT_ColorElement

	/// <summary>
	/// Marked Conditional("DEBUG"), so the compiler drops calls to it from builds that don't define
	/// DEBUG. In DEBUG builds the loop visits each attribute, but the switch has no cases, so
	/// nothing is parsed or kept and the only work is the GetStrictQualifiedName call per
	/// attribute.
	/// </summary>
	[Conditional( "DEBUG" )]
		private static void ReadCT_ColorElement(
			XmlPartManagerBase partManager,
			string elementName
			)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Shared opener for the color slot elements accent1 to accent6, dk1, dk2, lt1, lt2, hlink
		/// and folHlink. It writes only the start tag, with no attributes, and leaves any content
		/// and the end tag to the caller.
		/// </summary>
		private static void WriteCT_ColorElement(
			XmlPartManagerBase partManager,
			string elementName)
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
		}
	#endregion //CT_ColorElement

	#region CT_FixedPercentageElement

	/// <summary>
	/// Reads val as an ST_FixedPercentage for alphaOff. The value is parsed under the document's
	/// conformance class. A missing val leaves the value made by the parameterless constructor
	/// before the loop.
	/// </summary>
	private static void ReadCT_FixedPercentageElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_FixedPercentage valValue )
		{
			// This default is what alphaOff reads back when its element has no val attribute.
			valValue = new ST_FixedPercentage();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							// The conformance class is read from the document manager each time
							// val matches. The writer reads the same property, so both directions
							// work under one setting for a given document.
							valValue = ST_FixedPercentage.Parse( attributeValue.Value, partManager.DocumentManager.Conformance );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, with the document's conformance passed to ToString just as it is
		/// passed to Parse when reading.
		/// </summary>
		private static void WriteCT_FixedPercentageElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_FixedPercentage valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString( partManager.DocumentManager.Conformance );
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_FixedPercentageElement

	#region CT_LineEndPropertiesElement

	/// <summary>
	/// Reads type, w and len into nullable outs that stay null when the attribute is missing, so
	/// callers can tell "not given" from an explicit value. The enum member passed as the second
	/// argument of ParseAttributeEnumValue is separate from that null start. For example, a headEnd
	/// with only w gives a width value, and both type and len stay null.
	/// </summary>
	private static void ReadCT_LineEndPropertiesElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_LineEndType? typeValue, 
			out ST_LineEndWidth? wValue, 
			out ST_LineEndLength? lenValue )
		{
			// new T?() is the null value of the nullable. Each out is assigned before the loop
			// because C# requires an out to be set on every path.
			typeValue = new ST_LineEndType?();
			wValue = new ST_LineEndWidth?();
			lenValue = new ST_LineEndLength?();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case type_Attribute:
							// ST_LineEndType.none is only the second argument to the enum parser.
							// The out itself starts as null, not none.
							typeValue = ParseAttributeEnumValue<ST_LineEndType>( attributeValue.Value, ST_LineEndType.none );
							break;
						
						case w_Attribute:
							wValue = ParseAttributeEnumValue<ST_LineEndWidth>( attributeValue.Value, ST_LineEndWidth.sm );
							break;
						
						case len_Attribute:
							lenValue = ParseAttributeEnumValue<ST_LineEndLength>( attributeValue.Value, ST_LineEndLength.sm );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes type, w and len each only when its nullable has a value. This mirrors the
		/// reader's null-when-missing outs, so an omitted attribute stays omitted after a read and
		/// a write.
		/// </summary>
		private static void WriteCT_LineEndPropertiesElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_LineEndType? typeValue,
			ST_LineEndWidth? wValue,
			ST_LineEndLength? lenValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			if ( typeValue != null )
			{
				// The enum text comes from GetEnumAttributeString, the helper that every enum
				// attribute in this class is written with.
				var val = GetEnumAttributeString<ST_LineEndType>(typeValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( type_Attribute, val );	
			}
			if ( wValue != null )
			{
				var val = GetEnumAttributeString<ST_LineEndWidth>(wValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( w_Attribute, val );	
			}
			if ( lenValue != null )
			{
				var val = GetEnumAttributeString<ST_LineEndLength>(lenValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( len_Attribute, val );	
			}
		}
	#endregion //CT_LineEndPropertiesElement

	#region CT_NonVisualDrawingPropsElement

	/// <summary>
	/// Public reader for non-visual drawing properties: id, name, descr, hidden and title. The
	/// three strings start as null and stay null when missing, hidden starts as false, and id
	/// starts as a parameterless-constructed ST_DrawingElementId. The attribute loop fills in
	/// whichever of these the element carries, in any order.
	/// </summary>
	public static void ReadCT_NonVisualDrawingPropsElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_DrawingElementId idValue, 
			out string nameValue, 
			out string descrValue, 
			out bool hiddenValue, 
			out string titleValue )
		{
			// If id is missing, this parameterless value is what the caller gets back.
			idValue = new ST_DrawingElementId();
			nameValue = null;
			descrValue = null;
			hiddenValue = false;
			titleValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case id_Attribute:
							// ST_DrawingElementId.Parse converts the text. Any exception it throws
							// propagates out of this reader unchanged.
							idValue = ST_DrawingElementId.Parse( attributeValue.Value );
							break;
						
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
						case descr_Attribute:
							descrValue = attributeValue.Value;
							break;
						
						case hidden_Attribute:
							// ST_OnOff.Parse converts the text and the result is cast to bool.
							// Every boolean attribute in this class is read with this same
							// parse-then-cast pattern.
							hiddenValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case title_Attribute:
							titleValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes id, name, descr and title on every call with no null checks, handing
		/// WriteAttribute whatever string the caller gives, null included. hidden is written only
		/// when true, because false is what the reader assumes when hidden is missing.
		/// </summary>
		public static void WriteCT_NonVisualDrawingPropsElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_DrawingElementId idValue,
			string nameValue,
			string descrValue,
			bool hiddenValue,
			string titleValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				// id is always written, so an element read without id writes back carrying the
				// parameterless value's text.
				var val = idValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( id_Attribute, val );	
			}
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
			{
				var val = descrValue;
					
				partManager.XmlWriteManager.WriteAttribute( descr_Attribute, val );	
			}
			{
				// false is skipped. The reader assigns false when hidden is missing, so leaving it
				// out reads back the same.
				if ( hiddenValue )
				{
					// hiddenValue is always true inside this branch. It is cast to ST_OnOff so
					// that ST_OnOff.ToString supplies the attribute text.
					var val = ST_OnOff.ToString((ST_OnOff)hiddenValue);
					
					partManager.XmlWriteManager.WriteAttribute( hidden_Attribute, val );
				}
			}
			{
				var val = titleValue;
					
				partManager.XmlWriteManager.WriteAttribute( title_Attribute, val );	
			}
		}
	#endregion //CT_NonVisualDrawingPropsElement

	#region CT_PercentageElement

	/// <summary>
	/// Reads val as an ST_Percentage under the document's conformance class. The blue, green, red,
	/// lum and sat readers and their Mod and Off forms all go through this helper. A missing val
	/// leaves the parameterless value.
	/// </summary>
	private static void ReadCT_PercentageElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_Percentage valValue )
		{
			valValue = new ST_Percentage();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							// The conformance passed here is the same one
							// WriteCT_PercentageElement passes to ToString, so both directions use
							// one form per document.
							valValue = ST_Percentage.Parse( attributeValue.Value, partManager.DocumentManager.Conformance );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, even when the percentage is zero. This differs from
		/// WriteCT_RelativeRectElement, which drops zero edges.
		/// </summary>
		private static void WriteCT_PercentageElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_Percentage valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString( partManager.DocumentManager.Conformance );
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_PercentageElement

	#region CT_Point2DElement

	/// <summary>
	/// Public reader for x and y coordinates, used by the off and chOff readers. Each coordinate
	/// starts as a parameterless ST_Coordinate and is replaced only if its attribute is present.
	/// </summary>
	public static void ReadCT_Point2DElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_Coordinate xValue, 
			out ST_Coordinate yValue )
		{
			xValue = new ST_Coordinate();
			yValue = new ST_Coordinate();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case x_Attribute:
							// ST_Coordinate.Parse takes no conformance argument, so the text form
							// is the same in strict and transitional documents.
							xValue = ST_Coordinate.Parse( attributeValue.Value );
							break;
						
						case y_Attribute:
							yValue = ST_Coordinate.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes both x and y. A point read from an element that lacked one of them
		/// therefore writes back with both, the missing one carrying the parameterless value.
		/// </summary>
		public static void WriteCT_Point2DElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_Coordinate xValue,
			ST_Coordinate yValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = xValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( x_Attribute, val );	
			}
			{
				var val = yValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( y_Attribute, val );	
			}
		}
	#endregion //CT_Point2DElement

	#region CT_PositiveFixedAngleElement

	/// <summary>
	/// Reads val for the hue element as an ST_PositiveFixedAngle. Like the other angle helper, it
	/// parses without a conformance argument.
	/// </summary>
	private static void ReadCT_PositiveFixedAngleElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_PositiveFixedAngle valValue )
		{
			// Zero goes through two explicit conversions, first int to ST_Angle and then ST_Angle
			// to ST_PositiveFixedAngle. A missing val reads as that zero.
			valValue = (ST_PositiveFixedAngle)(ST_Angle)0;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ST_PositiveFixedAngle.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, zero included. There is no zero check here, unlike the rot handling
		/// in WriteXfrmElement.
		/// </summary>
		private static void WriteCT_PositiveFixedAngleElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_PositiveFixedAngle valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_PositiveFixedAngleElement

	#region CT_PositiveFixedPercentageElement

	/// <summary>
	/// Reads val as an ST_PositiveFixedPercentage under the document's conformance class. alpha,
	/// shade and tint share this helper. A missing val leaves the parameterless value.
	/// </summary>
	private static void ReadCT_PositiveFixedPercentageElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_PositiveFixedPercentage valValue )
		{
			valValue = new ST_PositiveFixedPercentage();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ST_PositiveFixedPercentage.Parse( attributeValue.Value, partManager.DocumentManager.Conformance );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, formatted under the same conformance class the reader parses with.
		/// </summary>
		private static void WriteCT_PositiveFixedPercentageElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_PositiveFixedPercentage valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString( partManager.DocumentManager.Conformance );
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_PositiveFixedPercentageElement

	#region CT_PositivePercentageElement

	/// <summary>
	/// Reads val as an ST_PositivePercentage under the document's conformance class, for alphaMod
	/// and hueMod. A missing val leaves the parameterless value.
	/// </summary>
	private static void ReadCT_PositivePercentageElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_PositivePercentage valValue )
		{
			valValue = new ST_PositivePercentage();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ST_PositivePercentage.Parse( attributeValue.Value, partManager.DocumentManager.Conformance );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, passing the document's conformance to ToString.
		/// </summary>
		private static void WriteCT_PositivePercentageElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_PositivePercentage valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString( partManager.DocumentManager.Conformance );
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //CT_PositivePercentageElement

	#region CT_PositiveSize2DElement

	/// <summary>
	/// Public reader for the cx and cy extents, shared by ext and chExt. Both start as
	/// parameterless ST_PositiveCoordinate values and are replaced only by attributes that are
	/// present.
	/// </summary>
	public static void ReadCT_PositiveSize2DElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_PositiveCoordinate cxValue, 
			out ST_PositiveCoordinate cyValue )
		{
			cxValue = new ST_PositiveCoordinate();
			cyValue = new ST_PositiveCoordinate();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case cx_Attribute:
							// ST_PositiveCoordinate.Parse converts the text without a conformance
							// argument. Any exception it throws propagates out of this reader.
							cxValue = ST_PositiveCoordinate.Parse( attributeValue.Value );
							break;
						
						case cy_Attribute:
							cyValue = ST_PositiveCoordinate.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes both cx and cy, so a missing extent on read comes back out as the
		/// parameterless value's text.
		/// </summary>
		public static void WriteCT_PositiveSize2DElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_PositiveCoordinate cxValue,
			ST_PositiveCoordinate cyValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = cxValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( cx_Attribute, val );	
			}
			{
				var val = cyValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( cy_Attribute, val );	
			}
		}
	#endregion //CT_PositiveSize2DElement

	#region CT_RelativeRectElement

	/// <summary>
	/// Reads the l, t, r and b edges of a relative rectangle for fillRect and srcRect. Each edge
	/// starts at zero, so a missing edge reads as zero. The writer then leaves that edge out again.
	/// </summary>
	private static void ReadCT_RelativeRectElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out ST_Percentage lValue, 
			out ST_Percentage tValue, 
			out ST_Percentage rValue, 
			out ST_Percentage bValue )
		{
			lValue = (ST_Percentage)0;
			tValue = (ST_Percentage)0;
			rValue = (ST_Percentage)0;
			bValue = (ST_Percentage)0;
			// Fetched once before the loop, so all four edges parse under the same conformance
			// value.
			var conformance = partManager.DocumentManager.Conformance;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case l_Attribute:
							lValue = ST_Percentage.Parse( attributeValue.Value, conformance );
							break;
						
						case t_Attribute:
							tValue = ST_Percentage.Parse( attributeValue.Value, conformance );
							break;
						
						case r_Attribute:
							rValue = ST_Percentage.Parse( attributeValue.Value, conformance );
							break;
						
						case b_Attribute:
							bValue = ST_Percentage.Parse( attributeValue.Value, conformance );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes each edge only when it is not zero, which matches the reader's zero start. For
		/// example, if l and b are zero and t and r are not, the element carries only t and r.
		/// Reading it back then yields zero for l and b again.
		/// </summary>
		private static void WriteCT_RelativeRectElement(
			XmlPartManagerBase partManager,
			string elementName,
			ST_Percentage lValue,
			ST_Percentage tValue,
			ST_Percentage rValue,
			ST_Percentage bValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			// Read once and reused, so all four edges are formatted under the same conformance
			// value.
			var conformance = partManager.DocumentManager.Conformance;
			// (ST_Percentage)0 depends on an explicit int conversion defined on ST_Percentage, and
			// the test uses that type's != operator.
			if ( lValue != (ST_Percentage)0 )
			{
				var val = lValue.ToString( conformance );
					
				partManager.XmlWriteManager.WriteAttribute( l_Attribute, val );	
			}
			if ( tValue != (ST_Percentage)0 )
			{
				var val = tValue.ToString( conformance );
					
				partManager.XmlWriteManager.WriteAttribute( t_Attribute, val );	
			}
			if ( rValue != (ST_Percentage)0 )
			{
				var val = rValue.ToString( conformance );
					
				partManager.XmlWriteManager.WriteAttribute( r_Attribute, val );	
			}
			if ( bValue != (ST_Percentage)0 )
			{
				var val = bValue.ToString( conformance );
					
				partManager.XmlWriteManager.WriteAttribute( b_Attribute, val );	
			}
		}
	#endregion //CT_RelativeRectElement

	#region CT_StyleMatrixReferenceElement

	/// <summary>
	/// Public reader for the idx attribute as an unsigned integer, used by fillRef, effectRef and
	/// lnRef. A missing idx gives 0. Text such as "-1" makes uint.Parse throw OverflowException,
	/// non-numeric text throws FormatException, and neither is caught here.
	/// </summary>
	public static void ReadCT_StyleMatrixReferenceElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out uint idxValue )
		{
			idxValue = 0;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case idx_Attribute:
							// Invariant culture keeps parsing independent of the current thread's
							// culture settings.
							idxValue = uint.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes idx, zero included, formatted with invariant culture to match the
		/// invariant parse.
		/// </summary>
		public static void WriteCT_StyleMatrixReferenceElement(
			XmlPartManagerBase partManager,
			string elementName,
			uint idxValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				var val = idxValue.ToString( CultureInfo.InvariantCulture );
					
				partManager.XmlWriteManager.WriteAttribute( idx_Attribute, val );	
			}
		}
	#endregion //CT_StyleMatrixReferenceElement

	#region CT_TextFontElement

	/// <summary>
	/// Reads typeface, panose, pitchFamily and charset for the latin, ea and cs font elements.
	/// typeface and panose start as null, pitchFamily as a null sbyte?, and charset as
	/// Default_CT_TextFont_CharsetValue. pitchFamily and charset go through sbyte.Parse, so text
	/// outside -128..127, such as "200", throws OverflowException.
	/// </summary>
	private static void ReadCT_TextFontElement(
			XmlPartManagerBase partManager, 
			string elementName, 
			out string typefaceValue, 
			out ST_Panose panoseValue, 
			out sbyte? pitchFamilyValue, 
			out sbyte charsetValue )
		{
			typefaceValue = null;
			// ST_Panose can hold null, so it must be a reference or nullable type. The writer
			// checks it against null before writing.
			panoseValue = null;
			pitchFamilyValue = new sbyte?();
			// Starts from the shared constant, so a missing charset reads as the very value the
			// writer leaves out.
			charsetValue = Default_CT_TextFont_CharsetValue;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case typeface_Attribute:
							typefaceValue = attributeValue.Value;
							break;
						
						case panose_Attribute:
							panoseValue = ST_Panose.Parse( attributeValue.Value );
							break;
						
						case pitchFamily_Attribute:
							// Parsed with invariant culture into a nullable, so only a present
							// attribute makes it non-null.
							pitchFamilyValue = sbyte.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case charset_Attribute:
							charsetValue = sbyte.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes typeface, using an empty string in place of null. panose and pitchFamily
		/// are written only when not null, and charset only when it differs from
		/// Default_CT_TextFont_CharsetValue.
		/// </summary>
		private static void WriteCT_TextFontElement(
			XmlPartManagerBase partManager,
			string elementName,
			string typefaceValue,
			ST_Panose panoseValue,
			sbyte? pitchFamilyValue,
			sbyte charsetValue )
		{
			partManager.XmlWriteManager.WriteStartElement( elementName, _NamespacePrefix );
			
			
			{
				// The ?? operator means WriteAttribute never gets null here. A font with no
				// typeface still writes typeface="".
				var val = typefaceValue ?? "";
					
				partManager.XmlWriteManager.WriteAttribute( typeface_Attribute, val );	
			}
			{
				if ( panoseValue != null )
				{
					var val = panoseValue.ToString();
					
					partManager.XmlWriteManager.WriteAttribute( panose_Attribute, val );
				}
			}
			// A null pitchFamily, which is what the reader gives when the attribute is missing,
			// writes nothing.
			if ( pitchFamilyValue != null )
			{
				var val = pitchFamilyValue.Value.ToString( CultureInfo.InvariantCulture );
					
				partManager.XmlWriteManager.WriteAttribute( pitchFamily_Attribute, val );	
			}
			// For a font read without charset the value equals the constant, so the attribute
			// stays out and the read-write cycle preserves its absence.
			if ( charsetValue != Default_CT_TextFont_CharsetValue )
			{
				var val = charsetValue.ToString( CultureInfo.InvariantCulture );
					
				partManager.XmlWriteManager.WriteAttribute( charset_Attribute, val );	
			}
		}
	#endregion //CT_TextFontElement

	#region accent1

	/// <summary>
	/// Marked Conditional("DEBUG") and has an empty body, so calls disappear from builds without
	/// that symbol and do nothing even in DEBUG builds. WriteAccent1Element puts no attributes on
	/// the element, so there is nothing to read back.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent1Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent1 through the shared color-slot opener with no attributes. The caller writes
		/// the content and closes it.
		/// </summary>
		public static void WriteAccent1Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent1 );
			}
	#endregion //accent1

	#region accent2

	/// <summary>
	/// DEBUG-only and empty, like the other color-slot readers. Nothing is read from accent2.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent2Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent2 with no attributes and leaves it open.
		/// </summary>
		public static void WriteAccent2Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent2 );
			}
	#endregion //accent2

	#region accent3

	/// <summary>
	/// DEBUG-only and empty, so reading accent3 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent3Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent3 through WriteCT_ColorElement, and the caller ends it.
		/// </summary>
		public static void WriteAccent3Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent3 );
			}
	#endregion //accent3

	#region accent4

	/// <summary>
	/// DEBUG-only and empty, so accent4 has no attributes to parse.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent4Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent4 with no attributes, leaving content and end tag to the caller.
		/// </summary>
		public static void WriteAccent4Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent4 );
			}
	#endregion //accent4

	#region accent5

	/// <summary>
	/// DEBUG-only and empty, so reading accent5 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent5Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent5 with no attributes.
		/// </summary>
		public static void WriteAccent5Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent5 );
			}
	#endregion //accent5

	#region accent6

	/// <summary>
	/// DEBUG-only and empty, so reading accent6 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadAccent6Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens accent6 through the shared color-slot opener.
		/// </summary>
		public static void WriteAccent6Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, accent6 );
			}
	#endregion //accent6

	#region alpha

	/// <summary>
	/// Reads alpha through the positive fixed percentage helper, so val is parsed under the
	/// document's conformance class and a missing val gives the parameterless value.
	/// </summary>
	public static void ReadAlphaElement(
			XmlPartManagerBase partManager,
			out ST_PositiveFixedPercentage valValue )
		{
			ReadCT_PositiveFixedPercentageElement( partManager, alpha, out valValue );
			
		}
		
		/// <summary>
		/// Writes alpha with val always present. This is the pair of ReadAlphaElement.
		/// </summary>
		public static void WriteAlphaElement(
			XmlPartManagerBase partManager,
			ST_PositiveFixedPercentage valValue )
		{
			
			WriteCT_PositiveFixedPercentageElement( partManager, alpha, valValue );
		}
	#endregion //alpha

	#region alphaMod

	/// <summary>
	/// Reads alphaMod through the positive percentage helper rather than the fixed one that alpha
	/// uses.
	/// </summary>
	public static void ReadAlphaModElement(
			XmlPartManagerBase partManager,
			out ST_PositivePercentage valValue )
		{
			ReadCT_PositivePercentageElement( partManager, alphaMod, out valValue );
			
		}
		
		/// <summary>
		/// Always writes val on alphaMod, formatted under the current conformance.
		/// </summary>
		public static void WriteAlphaModElement(
			XmlPartManagerBase partManager,
			ST_PositivePercentage valValue )
		{
			
			WriteCT_PositivePercentageElement( partManager, alphaMod, valValue );
		}
	#endregion //alphaMod

	#region alphaOff

	/// <summary>
	/// Reads alphaOff as a fixed percentage, the one alpha-family element whose value type is not a
	/// positive percentage.
	/// </summary>
	public static void ReadAlphaOffElement(
			XmlPartManagerBase partManager,
			out ST_FixedPercentage valValue )
		{
			ReadCT_FixedPercentageElement( partManager, alphaOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes alphaOff with val always present.
		/// </summary>
		public static void WriteAlphaOffElement(
			XmlPartManagerBase partManager,
			ST_FixedPercentage valValue )
		{
			
			WriteCT_FixedPercentageElement( partManager, alphaOff, valValue );
		}
	#endregion //alphaOff

	#region avLst

	/// <summary>
	/// DEBUG-only walk over the avLst attributes. The switch has no cases, so nothing is parsed.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadAvLstElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens avLst with no attributes. The caller writes any child entries and ends it.
		/// </summary>
		public static void WriteAvLstElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( avLst, _NamespacePrefix );
			
		}
	#endregion //avLst

	#region blip

	/// <summary>
	/// Reads the embed and link relationship references and the cstate compression setting. The
	/// case labels for embed and link are namespace-qualified strings, while cstate matches a bare
	/// local name. embed and link start as null, and cstate starts as ST_BlipCompression.none.
	/// </summary>
	public static void ReadBlipElement(
			XmlPartManagerBase partManager, 
			out string embedValue, 
			out string linkValue, 
			out ST_BlipCompression cstateValue )
		{
			embedValue = null;
			linkValue = null;
			cstateValue = ST_BlipCompression.none;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						// This label is compared with the full qualified name that
						// GetStrictQualifiedName returns, so it matches only when the call gives
						// that strict form.
						case "http://purl.oclc.org/ooxml/officeDocument/relationships/embed":
							embedValue = attributeValue.Value;
							break;
						
						case "http://purl.oclc.org/ooxml/officeDocument/relationships/link":
							linkValue = attributeValue.Value;
							break;
						
						case cstate_Attribute:
							// The current cstateValue, which is none unless something earlier set
							// it, is passed as the second argument to ParseAttributeEnumValue.
							cstateValue = ParseAttributeEnumValue<ST_BlipCompression>( attributeValue.Value, cstateValue );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Passes embed and link to WriteAttribute on every call under their qualified names,
		/// whether or not they are null. cstate is written only when it differs from
		/// default(ST_BlipCompression), the enum's zero value.
		/// </summary>
		public static void WriteBlipElement(
			XmlPartManagerBase partManager,
			string embedValue,
			string linkValue,
			ST_BlipCompression cstateValue )
		{
			partManager.XmlWriteManager.WriteStartElement( blip, _NamespacePrefix );
			
			
			{
				var val = embedValue;
					
				partManager.XmlWriteManager.WriteAttribute( "http://purl.oclc.org/ooxml/officeDocument/relationships/embed", val );	
			}
			{
				var val = linkValue;
					
				partManager.XmlWriteManager.WriteAttribute( "http://purl.oclc.org/ooxml/officeDocument/relationships/link", val );	
			}
			// The test is against default(ST_BlipCompression), whereas the reader starts from the
			// named member none.
			if ( cstateValue != default( ST_BlipCompression ) )
			{
				var val = GetEnumAttributeString<ST_BlipCompression>(cstateValue);
					
				partManager.XmlWriteManager.WriteAttribute( cstate_Attribute, val );	
			}
		}
	#endregion //blip

	#region blipFill

	/// <summary>
	/// Reads dpi as a nullable unsigned integer and rotWithShape as a nullable flag. Both stay null
	/// when missing. dpi text that is negative or too large makes uint.Parse throw.
	/// </summary>
	public static void ReadBlipFillElement(
			XmlPartManagerBase partManager, 
			out uint? dpiValue, 
			out bool? rotWithShapeValue )
		{
			dpiValue = new uint?();
			rotWithShapeValue = new bool?();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case dpi_Attribute:
							dpiValue = uint.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case rotWithShape_Attribute:
							rotWithShapeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Both parameters are optional and default to null, so WriteBlipFillElement(partManager)
		/// opens a bare blipFill. Each attribute is written only when its nullable has a value.
		/// </summary>
		public static void WriteBlipFillElement(
			XmlPartManagerBase partManager,
			uint? dpiValue = null,
			bool? rotWithShapeValue = null )
		{
			partManager.XmlWriteManager.WriteStartElement( blipFill, _NamespacePrefix );
			
			
			{
				if ( dpiValue != null )
				{
					var val = dpiValue.Value.ToString( CultureInfo.InvariantCulture );
					
					partManager.XmlWriteManager.WriteAttribute( dpi_Attribute, val );
				}
			}
			{
				if ( rotWithShapeValue != null )
				{
					// rotWithShape is written for both true and false once it has a value. Only
					// null leaves it out, unlike the plain bool flags elsewhere, which are written
					// only when true.
					var val = ST_OnOff.ToString((ST_OnOff)rotWithShapeValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( rotWithShape_Attribute, val );
				}
			}
		}
	#endregion //blipFill

	#region blue

	/// <summary>
	/// Reads blue through the percentage helper, so val is parsed under the document's conformance.
	/// </summary>
	public static void ReadBlueElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, blue, out valValue );
			
		}
		
		/// <summary>
		/// Writes blue with val always present, zero included.
		/// </summary>
		public static void WriteBlueElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, blue, valValue );
		}
	#endregion //blue

	#region blueMod

	/// <summary>
	/// Reads blueMod through the same percentage helper as blue.
	/// </summary>
	public static void ReadBlueModElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, blueMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes blueMod with val always present.
		/// </summary>
		public static void WriteBlueModElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, blueMod, valValue );
		}
	#endregion //blueMod

	#region blueOff

	/// <summary>
	/// Reads blueOff through the percentage helper.
	/// </summary>
	public static void ReadBlueOffElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, blueOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes blueOff with val always present.
		/// </summary>
		public static void WriteBlueOffElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, blueOff, valValue );
		}
	#endregion //blueOff

	#region bodyPr

	/// <summary>
	/// Reads the text body properties. Every out except upright is nullable and stays null when its
	/// attribute is missing; upright is a plain bool that starts false. rot, numCol and spcCol use
	/// int.Parse with invariant culture, the four insets use ST_Coordinate32.Parse, and each enum
	/// attribute passes a fixed member as the parser's second argument while the out itself starts
	/// null.
	/// </summary>
	public static void ReadBodyPrElement(
			XmlPartManagerBase partManager, 
			out int? rotValue, 
			out bool? spcFirstLastParaValue, 
			out ST_TextVertOverflowType? vertOverflowValue, 
			out ST_TextHorzOverflowType? horzOverflowValue, 
			out ST_TextVerticalType? vertValue, 
			out ST_TextWrappingType? wrapValue, 
			out ST_Coordinate32? lInsValue, 
			out ST_Coordinate32? tInsValue, 
			out ST_Coordinate32? rInsValue, 
			out ST_Coordinate32? bInsValue, 
			out int? numColValue, 
			out int? spcColValue, 
			out bool? rtlColValue, 
			out bool? fromWordArtValue, 
			out ST_TextAnchoringType? anchorValue, 
			out bool? anchorCtrValue, 
			out bool? forceAAValue, 
			out bool uprightValue, 
			out bool? compatLnSpcValue )
		{
			// All nineteen outs are assigned before the loop, as C# requires for outs on every
			// path.
			rotValue = new int?();
			spcFirstLastParaValue = new bool?();
			vertOverflowValue = new ST_TextVertOverflowType?();
			horzOverflowValue = new ST_TextHorzOverflowType?();
			vertValue = new ST_TextVerticalType?();
			wrapValue = new ST_TextWrappingType?();
			lInsValue = new ST_Coordinate32?();
			tInsValue = new ST_Coordinate32?();
			rInsValue = new ST_Coordinate32?();
			bInsValue = new ST_Coordinate32?();
			numColValue = new int?();
			spcColValue = new int?();
			rtlColValue = new bool?();
			fromWordArtValue = new bool?();
			anchorValue = new ST_TextAnchoringType?();
			anchorCtrValue = new bool?();
			forceAAValue = new bool?();
			// upright is the one non-nullable flag here, so a missing upright and upright set to
			// false read back the same.
			uprightValue = false;
			compatLnSpcValue = new bool?();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case rot_Attribute:
							// int.Parse throws for non-numeric text or values outside the Int32
							// range, and nothing in this reader catches it.
							rotValue = int.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case spcFirstLastPara_Attribute:
							spcFirstLastParaValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case vertOverflow_Attribute:
							// The out starts null, so this member only matters as the second
							// argument to ParseAttributeEnumValue, not as the value for a missing
							// attribute.
							vertOverflowValue = ParseAttributeEnumValue<ST_TextVertOverflowType>( attributeValue.Value, ST_TextVertOverflowType.overflow );
							break;
						
						case horzOverflow_Attribute:
							horzOverflowValue = ParseAttributeEnumValue<ST_TextHorzOverflowType>( attributeValue.Value, ST_TextHorzOverflowType.overflow );
							break;
						
						case vert_Attribute:
							vertValue = ParseAttributeEnumValue<ST_TextVerticalType>( attributeValue.Value, ST_TextVerticalType.horz );
							break;
						
						case wrap_Attribute:
							wrapValue = ParseAttributeEnumValue<ST_TextWrappingType>( attributeValue.Value, ST_TextWrappingType.none );
							break;
						
						case lIns_Attribute:
							// Each inset is parsed by ST_Coordinate32.Parse into its own nullable,
							// so only the insets actually present become non-null.
							lInsValue = ST_Coordinate32.Parse( attributeValue.Value );
							break;
						
						case tIns_Attribute:
							tInsValue = ST_Coordinate32.Parse( attributeValue.Value );
							break;
						
						case rIns_Attribute:
							rInsValue = ST_Coordinate32.Parse( attributeValue.Value );
							break;
						
						case bIns_Attribute:
							bInsValue = ST_Coordinate32.Parse( attributeValue.Value );
							break;
						
						case numCol_Attribute:
							numColValue = int.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case spcCol_Attribute:
							spcColValue = int.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case rtlCol_Attribute:
							rtlColValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case fromWordArt_Attribute:
							fromWordArtValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case anchor_Attribute:
							anchorValue = ParseAttributeEnumValue<ST_TextAnchoringType>( attributeValue.Value, ST_TextAnchoringType.t );
							break;
						
						case anchorCtr_Attribute:
							anchorCtrValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case forceAA_Attribute:
							forceAAValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case upright_Attribute:
							uprightValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case compatLnSpc_Attribute:
							compatLnSpcValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Every parameter is optional and defaults to the reader's missing-attribute state, so
		/// WriteBodyPrElement(partManager) writes a bare bodyPr start tag. Nullable values are
		/// written only when they have a value, and upright only when true. Attributes come out in
		/// the order of the blocks below. The readers match by name, so that order doesn't affect
		/// reading them back.
		/// </summary>
		public static void WriteBodyPrElement(
			XmlPartManagerBase partManager,
			int? rotValue = null,
			bool? spcFirstLastParaValue = null,
			ST_TextVertOverflowType? vertOverflowValue = null,
			ST_TextHorzOverflowType? horzOverflowValue = null,
			ST_TextVerticalType? vertValue = null,
			ST_TextWrappingType? wrapValue = null,
			ST_Coordinate32? lInsValue = null,
			ST_Coordinate32? tInsValue = null,
			ST_Coordinate32? rInsValue = null,
			ST_Coordinate32? bInsValue = null,
			int? numColValue = null,
			int? spcColValue = null,
			bool? rtlColValue = null,
			bool? fromWordArtValue = null,
			ST_TextAnchoringType? anchorValue = null,
			bool? anchorCtrValue = null,
			bool? forceAAValue = null,
			bool uprightValue = false,
			bool? compatLnSpcValue = null )
		{
			partManager.XmlWriteManager.WriteStartElement( bodyPr, _NamespacePrefix );
			
			
			{
				// rot is formatted with invariant culture, mirroring the invariant int.Parse on
				// the read side.
				if ( rotValue != null )
				{
					var val = rotValue.Value.ToString( CultureInfo.InvariantCulture );
					
					partManager.XmlWriteManager.WriteAttribute( rot_Attribute, val );
				}
			}
			{
				// A nullable flag is written for both true and false. Only null leaves it out, so
				// an explicit false survives a read and a write.
				if ( spcFirstLastParaValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)spcFirstLastParaValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( spcFirstLastPara_Attribute, val );
				}
			}
			if ( vertOverflowValue != null )
			{
				var val = GetEnumAttributeString<ST_TextVertOverflowType>(vertOverflowValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( vertOverflow_Attribute, val );	
			}
			if ( horzOverflowValue != null )
			{
				var val = GetEnumAttributeString<ST_TextHorzOverflowType>(horzOverflowValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( horzOverflow_Attribute, val );	
			}
			if ( vertValue != null )
			{
				var val = GetEnumAttributeString<ST_TextVerticalType>(vertValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( vert_Attribute, val );	
			}
			if ( wrapValue != null )
			{
				var val = GetEnumAttributeString<ST_TextWrappingType>(wrapValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( wrap_Attribute, val );	
			}
			// The insets are formatted by ST_Coordinate32.ToString through .Value, which is safe
			// here because the null check has just passed.
			if ( lInsValue != null )
			{
				var val = lInsValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( lIns_Attribute, val );	
			}
			if ( tInsValue != null )
			{
				var val = tInsValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( tIns_Attribute, val );	
			}
			if ( rInsValue != null )
			{
				var val = rInsValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( rIns_Attribute, val );	
			}
			if ( bInsValue != null )
			{
				var val = bInsValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( bIns_Attribute, val );	
			}
			{
				if ( numColValue != null )
				{
					var val = numColValue.Value.ToString( CultureInfo.InvariantCulture );
					
					partManager.XmlWriteManager.WriteAttribute( numCol_Attribute, val );
				}
			}
			{
				if ( spcColValue != null )
				{
					var val = spcColValue.Value.ToString( CultureInfo.InvariantCulture );
					
					partManager.XmlWriteManager.WriteAttribute( spcCol_Attribute, val );
				}
			}
			{
				if ( rtlColValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)rtlColValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( rtlCol_Attribute, val );
				}
			}
			{
				if ( fromWordArtValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)fromWordArtValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( fromWordArt_Attribute, val );
				}
			}
			if ( anchorValue != null )
			{
				var val = GetEnumAttributeString<ST_TextAnchoringType>(anchorValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( anchor_Attribute, val );	
			}
			{
				if ( anchorCtrValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)anchorCtrValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( anchorCtr_Attribute, val );
				}
			}
			{
				if ( forceAAValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)forceAAValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( forceAA_Attribute, val );
				}
			}
			{
				// Only true is written. Since the reader starts upright at false, leaving false
				// out reads back the same.
				if ( uprightValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)uprightValue);
					
					partManager.XmlWriteManager.WriteAttribute( upright_Attribute, val );
				}
			}
			{
				if ( compatLnSpcValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)compatLnSpcValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( compatLnSpc_Attribute, val );
				}
			}
		}
	#endregion //bodyPr

	#region chExt

	/// <summary>
	/// Reads chExt through the shared positive-size helper.
	/// </summary>
	public static void ReadChExtElement(
			XmlPartManagerBase partManager, 
			out ST_PositiveCoordinate cxValue, 
			out ST_PositiveCoordinate cyValue )
		{
			ReadCT_PositiveSize2DElement( partManager, chExt, out cxValue, out cyValue );
			
		}
		
		/// <summary>
		/// Writes chExt with both cx and cy always present.
		/// </summary>
		public static void WriteChExtElement(
			XmlPartManagerBase partManager,
			ST_PositiveCoordinate cxValue,
			ST_PositiveCoordinate cyValue )
		{
			
			WriteCT_PositiveSize2DElement( partManager, chExt, cxValue, cyValue );
		}
	#endregion //chExt

	#region chOff

	/// <summary>
	/// Reads chOff through the shared point helper.
	/// </summary>
	public static void ReadChOffElement(
			XmlPartManagerBase partManager, 
			out ST_Coordinate xValue, 
			out ST_Coordinate yValue )
		{
			ReadCT_Point2DElement( partManager, chOff, out xValue, out yValue );
			
		}
		
		/// <summary>
		/// Writes chOff with both x and y always present.
		/// </summary>
		public static void WriteChOffElement(
			XmlPartManagerBase partManager,
			ST_Coordinate xValue,
			ST_Coordinate yValue )
		{
			
			WriteCT_Point2DElement( partManager, chOff, xValue, yValue );
		}
	#endregion //chOff

	#region clrScheme

	/// <summary>
	/// Reads the name attribute of clrScheme. It stays null when missing.
	/// </summary>
	public static void ReadClrSchemeElement(
			XmlPartManagerBase partManager, 
			out string nameValue )
		{
			nameValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Passes name to WriteAttribute on every call, even when null, so the caller decides what
		/// name the element carries.
		/// </summary>
		public static void WriteClrSchemeElement(
			XmlPartManagerBase partManager,
			string nameValue )
		{
			partManager.XmlWriteManager.WriteStartElement( clrScheme, _NamespacePrefix );
			
			
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
		}
	#endregion //clrScheme

	#region comp

	/// <summary>
	/// DEBUG-only walk over the comp attributes. The switch has no cases and nothing is kept.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadCompElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens comp with no attributes and leaves it open.
		/// </summary>
		public static void WriteCompElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( comp, _NamespacePrefix );
			
			
		}
	#endregion //comp

	#region cs

	/// <summary>
	/// Reads the cs font element through the shared text-font helper. Its defaults and overflow
	/// behaviour are the helper's.
	/// </summary>
	public static void ReadCsElement(
			XmlPartManagerBase partManager, 
			out string typefaceValue, 
			out ST_Panose panoseValue, 
			out sbyte? pitchFamilyValue, 
			out sbyte charsetValue )
		{
			ReadCT_TextFontElement( partManager, cs, out typefaceValue, out panoseValue, out pitchFamilyValue, out charsetValue );
			
		}
		
		/// <summary>
		/// typeface is required. The other parameters default to what the reader assigns for
		/// missing attributes, and charset defaults to the shared constant, which the helper then
		/// leaves out.
		/// </summary>
		public static void WriteCsElement(
			XmlPartManagerBase partManager,
			string typefaceValue,
			ST_Panose panoseValue = null,
			sbyte? pitchFamilyValue = null,
			sbyte charsetValue = Default_CT_TextFont_CharsetValue )
		{
			
			WriteCT_TextFontElement( partManager, cs, typefaceValue, panoseValue, pitchFamilyValue, charsetValue );
		}
	#endregion //cs

	#region custClr

	/// <summary>
	/// Reads custClr's name, starting from an empty string rather than null. The empty string is
	/// the value the writer treats as absent.
	/// </summary>
	public static void ReadCustClrElement(
			XmlPartManagerBase partManager, 
			out string nameValue )
		{
			// Empty rather than null, so that a missing name matches the writer's default
			// parameter and reads and writes as "not set".
			nameValue = "";
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes name only when it is not the empty string. The parameter defaults to "", so
		/// WriteCustClrElement(partManager) produces no name attribute.
		/// </summary>
		public static void WriteCustClrElement(
			XmlPartManagerBase partManager,
			string nameValue = "" )
		{
			partManager.XmlWriteManager.WriteStartElement( custClr, _NamespacePrefix );
			
			
			// The string != operator compares by value, so an empty name written in any way is
			// still left out.
			if ( nameValue != "" )
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
		}
	#endregion //custClr

	#region custClrLst

	/// <summary>
	/// DEBUG-only walk over the custClrLst attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadCustClrLstElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens custClrLst with no attributes. The caller writes the custClr children and ends it.
		/// </summary>
		public static void WriteCustClrLstElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( custClrLst, _NamespacePrefix );
			
			
		}
	#endregion //custClrLst

	#region dk1

	/// <summary>
	/// DEBUG-only and empty, like the other color-slot readers, so nothing is read from dk1.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadDk1Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens dk1 through the shared color-slot opener.
		/// </summary>
		public static void WriteDk1Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, dk1 );
			}
	#endregion //dk1

	#region dk2

	/// <summary>
	/// DEBUG-only and empty, so reading dk2 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadDk2Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens dk2 with no attributes.
		/// </summary>
		public static void WriteDk2Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, dk2 );
			}
	#endregion //dk2

	#region ea

	/// <summary>
	/// Reads the ea font element through the shared text-font helper.
	/// </summary>
	public static void ReadEaElement(
			XmlPartManagerBase partManager, 
			out string typefaceValue, 
			out ST_Panose panoseValue, 
			out sbyte? pitchFamilyValue, 
			out sbyte charsetValue )
		{
			ReadCT_TextFontElement( partManager, ea, out typefaceValue, out panoseValue, out pitchFamilyValue, out charsetValue );
			
		}
		
		/// <summary>
		/// Writes ea. Parameter defaults match the reader's missing-attribute values, so only
		/// non-default data reaches the output.
		/// </summary>
		public static void WriteEaElement(
			XmlPartManagerBase partManager,
			string typefaceValue,
			ST_Panose panoseValue = null,
			sbyte? pitchFamilyValue = null,
			sbyte charsetValue = Default_CT_TextFont_CharsetValue )
		{
			
			WriteCT_TextFontElement( partManager, ea, typefaceValue, panoseValue, pitchFamilyValue, charsetValue );
		}
	#endregion //ea

	#region effectRef

	/// <summary>
	/// Reads effectRef's idx through the style-matrix reference helper. A missing idx gives 0.
	/// </summary>
	public static void ReadEffectRefElement(
			XmlPartManagerBase partManager, 
			out uint idxValue )
		{
			ReadCT_StyleMatrixReferenceElement( partManager, effectRef, out idxValue );
			
		}
		
		/// <summary>
		/// Writes effectRef with idx always present, 0 included.
		/// </summary>
		public static void WriteEffectRefElement(
			XmlPartManagerBase partManager,
			uint idxValue )
		{
			
			WriteCT_StyleMatrixReferenceElement( partManager, effectRef, idxValue );
		}
	#endregion //effectRef

	#region ext

	/// <summary>
	/// Reads ext through the shared positive-size helper.
	/// </summary>
	public static void ReadExtElement(
			XmlPartManagerBase partManager, 
			out ST_PositiveCoordinate cxValue, 
			out ST_PositiveCoordinate cyValue )
		{
			ReadCT_PositiveSize2DElement( partManager, ext, out cxValue, out cyValue );
			
		}
		
		/// <summary>
		/// Writes ext with cx and cy always present.
		/// </summary>
		public static void WriteExtElement(
			XmlPartManagerBase partManager,
			ST_PositiveCoordinate cxValue,
			ST_PositiveCoordinate cyValue )
		{
			
			WriteCT_PositiveSize2DElement( partManager, ext, cxValue, cyValue );
		}
	#endregion //ext

	#region extLst

	/// <summary>
	/// DEBUG-only walk over the extLst attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadExtLstElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens extLst with no attributes and leaves it for the caller to fill and end.
		/// </summary>
		public static void WriteExtLstElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( extLst, _NamespacePrefix );
			
			
		}
	#endregion //extLst

	#region extraClrScheme

	/// <summary>
	/// DEBUG-only walk over the extraClrScheme attributes, none of which are handled.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadExtraClrSchemeElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens extraClrScheme with no attributes.
		/// </summary>
		public static void WriteExtraClrSchemeElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( extraClrScheme, _NamespacePrefix );
			
			
		}
	#endregion //extraClrScheme

	#region extraClrSchemeLst

	/// <summary>
	/// DEBUG-only walk over the extraClrSchemeLst attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadExtraClrSchemeLstElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens extraClrSchemeLst with no attributes.
		/// </summary>
		public static void WriteExtraClrSchemeLstElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( extraClrSchemeLst, _NamespacePrefix );
			
			
		}
	#endregion //extraClrSchemeLst

	#region fillRect

	/// <summary>
	/// Reads fillRect's four edges through the relative-rect helper. Missing edges read as zero.
	/// </summary>
	public static void ReadFillRectElement(
			XmlPartManagerBase partManager, 
			out ST_Percentage lValue, 
			out ST_Percentage tValue, 
			out ST_Percentage rValue, 
			out ST_Percentage bValue )
		{
			ReadCT_RelativeRectElement( partManager, fillRect, out lValue, out tValue, out rValue, out bValue );
			
		}
		
		/// <summary>
		/// Writes fillRect and leaves out any edge that is zero. For example, all four at zero
		/// gives a bare fillRect.
		/// </summary>
		public static void WriteFillRectElement(
			XmlPartManagerBase partManager,
			ST_Percentage lValue,
			ST_Percentage tValue,
			ST_Percentage rValue,
			ST_Percentage bValue )
		{
			
			WriteCT_RelativeRectElement( partManager, fillRect, lValue, tValue, rValue, bValue );
		}
	#endregion //fillRect

	#region fillRef

	/// <summary>
	/// Reads fillRef's idx through the style-matrix reference helper.
	/// </summary>
	public static void ReadFillRefElement(
			XmlPartManagerBase partManager, 
			out uint idxValue )
		{
			ReadCT_StyleMatrixReferenceElement( partManager, fillRef, out idxValue );
			
		}
		
		/// <summary>
		/// Writes fillRef with idx always present.
		/// </summary>
		public static void WriteFillRefElement(
			XmlPartManagerBase partManager,
			uint idxValue )
		{
			
			WriteCT_StyleMatrixReferenceElement( partManager, fillRef, idxValue );
		}
	#endregion //fillRef

	#region folHlink

	/// <summary>
	/// DEBUG-only and empty, so nothing is read from folHlink.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadFolHlinkElement(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens folHlink through the shared color-slot opener.
		/// </summary>
		public static void WriteFolHlinkElement(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, folHlink );
			}
	#endregion //folHlink

	#region font

	/// <summary>
	/// Reads the script and typeface attributes of a font entry. Both stay null when missing.
	/// </summary>
	public static void ReadFontElement(
			XmlPartManagerBase partManager, 
			out string scriptValue, 
			out string typefaceValue )
		{
			scriptValue = null;
			typefaceValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case script_Attribute:
							scriptValue = attributeValue.Value;
							break;
						
						case typeface_Attribute:
							typefaceValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Passes script and typeface to WriteAttribute on every call with no null check. Unlike
		/// the text-font helper, it does not turn a null typeface into an empty string.
		/// </summary>
		public static void WriteFontElement(
			XmlPartManagerBase partManager,
			string scriptValue,
			string typefaceValue )
		{
			partManager.XmlWriteManager.WriteStartElement( font, _NamespacePrefix );
			
			
			{
				var val = scriptValue;
					
				partManager.XmlWriteManager.WriteAttribute( script_Attribute, val );	
			}
			{
				var val = typefaceValue;
					
				partManager.XmlWriteManager.WriteAttribute( typeface_Attribute, val );	
			}
		}
	#endregion //font

	#region fontRef

	/// <summary>
	/// Reads fontRef's idx enum, starting at ST_FontCollectionIndex.major. That same current value
	/// goes in as the parser's second argument, so an element without idx yields major.
	/// </summary>
	public static void ReadFontRefElement(
			XmlPartManagerBase partManager, 
			out ST_FontCollectionIndex idxValue )
		{
			idxValue = ST_FontCollectionIndex.major;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case idx_Attribute:
							idxValue = ParseAttributeEnumValue<ST_FontCollectionIndex>( attributeValue.Value, idxValue );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes idx, including when it is major, the value the reader assumes for a
		/// missing idx.
		/// </summary>
		public static void WriteFontRefElement(
			XmlPartManagerBase partManager,
			ST_FontCollectionIndex idxValue )
		{
			partManager.XmlWriteManager.WriteStartElement( fontRef, _NamespacePrefix );
			
			
			{
				var val = GetEnumAttributeString<ST_FontCollectionIndex>(idxValue);
					
				partManager.XmlWriteManager.WriteAttribute( idx_Attribute, val );	
			}
		}
	#endregion //fontRef

	#region fontScheme

	/// <summary>
	/// Reads fontScheme's name, which stays null when missing.
	/// </summary>
	public static void ReadFontSchemeElement(
			XmlPartManagerBase partManager, 
			out string nameValue )
		{
			nameValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Passes name to WriteAttribute on every call, null included.
		/// </summary>
		public static void WriteFontSchemeElement(
			XmlPartManagerBase partManager,
			string nameValue )
		{
			partManager.XmlWriteManager.WriteStartElement( fontScheme, _NamespacePrefix );
			
			
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
		}
	#endregion //fontScheme

	#region gd

	/// <summary>
	/// Reads a guide's name and fmla strings. Both stay null when missing and are kept as raw text.
	/// </summary>
	public static void ReadGdElement(
			XmlPartManagerBase partManager, 
			out string nameValue, 
			out string fmlaValue )
		{
			nameValue = null;
			fmlaValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
						case fmla_Attribute:
							fmlaValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes both name and fmla on every call with no null checks.
		/// </summary>
		public static void WriteGdElement(
			XmlPartManagerBase partManager,
			string nameValue,
			string fmlaValue )
		{
			partManager.XmlWriteManager.WriteStartElement( gd, _NamespacePrefix );
			
			
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
			{
				var val = fmlaValue;
					
				partManager.XmlWriteManager.WriteAttribute( fmla_Attribute, val );	
			}
		}
	#endregion //gd

	#region graphicData

	/// <summary>
	/// Reads graphicData's uri attribute as raw text, null when missing.
	/// </summary>
	public static void ReadGraphicDataElement(
			XmlPartManagerBase partManager, 
			out string uriValue )
		{
			uriValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case uri_Attribute:
							uriValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes uri on every call and leaves graphicData open for the caller's content.
		/// </summary>
		public static void WriteGraphicDataElement(
			XmlPartManagerBase partManager,
			string uriValue )
		{
			partManager.XmlWriteManager.WriteStartElement( graphicData, _NamespacePrefix );
			
			
			{
				var val = uriValue;
					
				partManager.XmlWriteManager.WriteAttribute( uri_Attribute, val );	
			}
		}
	#endregion //graphicData

	#region graphic

	/// <summary>
	/// DEBUG-only walk over the graphic attributes, none of which are handled.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadGraphicElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens graphic with no attributes. The caller writes graphicData inside it and ends it.
		/// </summary>
		public static void WriteGraphicElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( graphic, _NamespacePrefix );
			
			
		}
	#endregion //graphic

	#region graphicFrameLocks

	/// <summary>
	/// Reads six lock flags for a graphic frame. Each starts false and becomes true only through an
	/// attribute that ST_OnOff parses as true.
	/// </summary>
	public static void ReadGraphicFrameLocksElement(
			XmlPartManagerBase partManager, 
			out bool noGrpValue, 
			out bool noDrilldownValue, 
			out bool noSelectValue, 
			out bool noChangeAspectValue, 
			out bool noMoveValue, 
			out bool noResizeValue )
		{
			noGrpValue = false;
			noDrilldownValue = false;
			noSelectValue = false;
			noChangeAspectValue = false;
			noMoveValue = false;
			noResizeValue = false;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case noGrp_Attribute:
							noGrpValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noDrilldown_Attribute:
							noDrilldownValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noSelect_Attribute:
							noSelectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeAspect_Attribute:
							noChangeAspectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noMove_Attribute:
							noMoveValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noResize_Attribute:
							noResizeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Each flag defaults to false and is written only when true, so a frame with no locks
		/// writes a bare graphicFrameLocks and reads back all false.
		/// </summary>
		public static void WriteGraphicFrameLocksElement(
			XmlPartManagerBase partManager,
			bool noGrpValue = false,
			bool noDrilldownValue = false,
			bool noSelectValue = false,
			bool noChangeAspectValue = false,
			bool noMoveValue = false,
			bool noResizeValue = false )
		{
			partManager.XmlWriteManager.WriteStartElement( graphicFrameLocks, _NamespacePrefix );
			
			
			{
				// false is left out because it is the reader's starting value. The same test
				// guards each flag below.
				if ( noGrpValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noGrpValue);
					
					partManager.XmlWriteManager.WriteAttribute( noGrp_Attribute, val );
				}
			}
			{
				if ( noDrilldownValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noDrilldownValue);
					
					partManager.XmlWriteManager.WriteAttribute( noDrilldown_Attribute, val );
				}
			}
			{
				if ( noSelectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noSelectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noSelect_Attribute, val );
				}
			}
			{
				if ( noChangeAspectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeAspectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeAspect_Attribute, val );
				}
			}
			{
				if ( noMoveValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noMoveValue);
					
					partManager.XmlWriteManager.WriteAttribute( noMove_Attribute, val );
				}
			}
			{
				if ( noResizeValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noResizeValue);
					
					partManager.XmlWriteManager.WriteAttribute( noResize_Attribute, val );
				}
			}
		}
	#endregion //graphicFrameLocks

	#region gray

	/// <summary>
	/// DEBUG-only walk over the gray attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadGrayElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens gray with no attributes.
		/// </summary>
		public static void WriteGrayElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( gray, _NamespacePrefix );
			
			
		}
	#endregion //gray

	#region green

	/// <summary>
	/// Reads green through the percentage helper under the document's conformance.
	/// </summary>
	public static void ReadGreenElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, green, out valValue );
			
		}
		
		/// <summary>
		/// Writes green with val always present.
		/// </summary>
		public static void WriteGreenElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, green, valValue );
		}
	#endregion //green

	#region greenMod

	/// <summary>
	/// Reads greenMod through the percentage helper.
	/// </summary>
	public static void ReadGreenModElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, greenMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes greenMod with val always present.
		/// </summary>
		public static void WriteGreenModElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, greenMod, valValue );
		}
	#endregion //greenMod

	#region greenOff

	/// <summary>
	/// Reads greenOff through the percentage helper.
	/// </summary>
	public static void ReadGreenOffElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, greenOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes greenOff with val always present.
		/// </summary>
		public static void WriteGreenOffElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, greenOff, valValue );
		}
	#endregion //greenOff

	#region grpFill

	/// <summary>
	/// DEBUG-only walk over the grpFill attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadGrpFillElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens grpFill with no attributes.
		/// </summary>
		public static void WriteGrpFillElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( grpFill, _NamespacePrefix );
			
			
		}
	#endregion //grpFill

	#region headEnd

	/// <summary>
	/// Reads headEnd through the line-end helper, so type, w and len stay null when missing.
	/// </summary>
	public static void ReadHeadEndElement(
			XmlPartManagerBase partManager, 
			out ST_LineEndType? typeValue, 
			out ST_LineEndWidth? wValue, 
			out ST_LineEndLength? lenValue )
		{
			ReadCT_LineEndPropertiesElement( partManager, headEnd, out typeValue, out wValue, out lenValue );
			
		}
		
		/// <summary>
		/// Writes headEnd. Each of type, w and len is written only when non-null.
		/// </summary>
		public static void WriteHeadEndElement(
			XmlPartManagerBase partManager,
			ST_LineEndType? typeValue,
			ST_LineEndWidth? wValue,
			ST_LineEndLength? lenValue )
		{
			
			WriteCT_LineEndPropertiesElement( partManager, headEnd, typeValue, wValue, lenValue );
		}
	#endregion //headEnd

	#region hlinkClick

	/// <summary>
	/// Reads a click hyperlink. The relationship id starts as null, the four text attributes start
	/// as empty strings, history starts true, and highlightClick and endSnd start false. The id
	/// case is matched against a namespace-qualified string and the rest against bare local names.
	/// </summary>
	public static void ReadHlinkClickElement(
			XmlPartManagerBase partManager, 
			out string idValue, 
			out string invalidUrlValue, 
			out string actionValue, 
			out string tgtFrameValue, 
			out string tooltipValue, 
			out bool historyValue, 
			out bool highlightClickValue, 
			out bool endSndValue )
		{
			idValue = null;
			invalidUrlValue = "";
			actionValue = "";
			tgtFrameValue = "";
			tooltipValue = "";
			// history is the one flag in this element that starts as true. Its writer therefore
			// tests for false instead of true.
			historyValue = true;
			highlightClickValue = false;
			endSndValue = false;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
							idValue = attributeValue.Value;
							break;
						
						case invalidUrl_Attribute:
							invalidUrlValue = attributeValue.Value;
							break;
						
						case action_Attribute:
							actionValue = attributeValue.Value;
							break;
						
						case tgtFrame_Attribute:
							tgtFrameValue = attributeValue.Value;
							break;
						
						case tooltip_Attribute:
							tooltipValue = attributeValue.Value;
							break;
						
						case history_Attribute:
							historyValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case highlightClick_Attribute:
							highlightClickValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case endSnd_Attribute:
							endSndValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Parameter defaults equal the reader's starting values. id and the four text attributes
		/// are written on every call, even when empty. history is written only when false, and
		/// highlightClick and endSnd only when true.
		/// </summary>
		public static void WriteHlinkClickElement(
			XmlPartManagerBase partManager,
			string idValue = null,
			string invalidUrlValue = "",
			string actionValue = "",
			string tgtFrameValue = "",
			string tooltipValue = "",
			bool historyValue = true,
			bool highlightClickValue = false,
			bool endSndValue = false )
		{
			partManager.XmlWriteManager.WriteStartElement( hlinkClick, _NamespacePrefix );
			
			
			{
				// id goes to WriteAttribute under the same qualified name the reader matches,
				// whether or not it is null.
				var val = idValue;
					
				partManager.XmlWriteManager.WriteAttribute( "http://purl.oclc.org/ooxml/officeDocument/relationships/id", val );	
			}
			{
				var val = invalidUrlValue;
					
				partManager.XmlWriteManager.WriteAttribute( invalidUrl_Attribute, val );	
			}
			{
				var val = actionValue;
					
				partManager.XmlWriteManager.WriteAttribute( action_Attribute, val );	
			}
			{
				var val = tgtFrameValue;
					
				partManager.XmlWriteManager.WriteAttribute( tgtFrame_Attribute, val );	
			}
			{
				var val = tooltipValue;
					
				partManager.XmlWriteManager.WriteAttribute( tooltip_Attribute, val );	
			}
			{
				// The test is inverted because history defaults to true. For example, historyValue
				// false writes the attribute with ST_OnOff's text for false, and reading it back
				// gives false instead of the default true.
				if ( !historyValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)historyValue);
					
					partManager.XmlWriteManager.WriteAttribute( history_Attribute, val );
				}
			}
			{
				if ( highlightClickValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)highlightClickValue);
					
					partManager.XmlWriteManager.WriteAttribute( highlightClick_Attribute, val );
				}
			}
			{
				if ( endSndValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)endSndValue);
					
					partManager.XmlWriteManager.WriteAttribute( endSnd_Attribute, val );
				}
			}
		}
	#endregion //hlinkClick

	#region hlink

	/// <summary>
	/// DEBUG-only and empty, so reading hlink takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadHlinkElement(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens hlink through the shared color-slot opener.
		/// </summary>
		public static void WriteHlinkElement(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, hlink );
			}
	#endregion //hlink

	#region hue

	/// <summary>
	/// Reads hue through the positive fixed angle helper. A missing val gives zero.
	/// </summary>
	public static void ReadHueElement(
			XmlPartManagerBase partManager,
			out ST_PositiveFixedAngle valValue )
		{
			ReadCT_PositiveFixedAngleElement( partManager, hue, out valValue );
			
		}
		
		/// <summary>
		/// Writes hue with val always present.
		/// </summary>
		public static void WriteHueElement(
			XmlPartManagerBase partManager,
			ST_PositiveFixedAngle valValue )
		{
			
			WriteCT_PositiveFixedAngleElement( partManager, hue, valValue );
		}
	#endregion //hue

	#region hueMod

	/// <summary>
	/// Reads hueMod as a positive percentage under the document's conformance.
	/// </summary>
	public static void ReadHueModElement(
			XmlPartManagerBase partManager,
			out ST_PositivePercentage valValue )
		{
			ReadCT_PositivePercentageElement( partManager, hueMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes hueMod with val always present.
		/// </summary>
		public static void WriteHueModElement(
			XmlPartManagerBase partManager,
			ST_PositivePercentage valValue )
		{
			
			WriteCT_PositivePercentageElement( partManager, hueMod, valValue );
		}
	#endregion //hueMod

	#region hueOff

	/// <summary>
	/// Reads hueOff through the plain angle helper rather than the positive fixed angle helper that
	/// hue uses.
	/// </summary>
	public static void ReadHueOffElement(
			XmlPartManagerBase partManager,
			out ST_Angle valValue )
		{
			ReadCT_AngleElement( partManager, hueOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes hueOff with val always present, zero included.
		/// </summary>
		public static void WriteHueOffElement(
			XmlPartManagerBase partManager,
			ST_Angle valValue )
		{
			
			WriteCT_AngleElement( partManager, hueOff, valValue );
		}
	#endregion //hueOff

	#region inv

	/// <summary>
	/// DEBUG-only walk over the inv attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadInvElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens inv with no attributes.
		/// </summary>
		public static void WriteInvElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( inv, _NamespacePrefix );
			
			
		}
	#endregion //inv

	#region latin

	/// <summary>
	/// Reads the latin font element through the shared text-font helper.
	/// </summary>
	public static void ReadLatinElement(
			XmlPartManagerBase partManager, 
			out string typefaceValue, 
			out ST_Panose panoseValue, 
			out sbyte? pitchFamilyValue, 
			out sbyte charsetValue )
		{
			ReadCT_TextFontElement( partManager, latin, out typefaceValue, out panoseValue, out pitchFamilyValue, out charsetValue );
			
		}
		
		/// <summary>
		/// Writes latin. Only typeface is required, and the helper leaves out panose, pitchFamily
		/// and a default charset.
		/// </summary>
		public static void WriteLatinElement(
			XmlPartManagerBase partManager,
			string typefaceValue,
			ST_Panose panoseValue = null,
			sbyte? pitchFamilyValue = null,
			sbyte charsetValue = Default_CT_TextFont_CharsetValue )
		{
			
			WriteCT_TextFontElement( partManager, latin, typefaceValue, panoseValue, pitchFamilyValue, charsetValue );
		}
	#endregion //latin

	#region ln

	/// <summary>
	/// Reads a line's width, cap, compound type and pen alignment into nullable outs that stay null
	/// when missing. Width goes through ST_LineWidth.Parse and the other three through the enum
	/// parser.
	/// </summary>
	public static void ReadLnElement(
			XmlPartManagerBase partManager, 
			out ST_LineWidth? wValue, 
			out ST_LineCap? capValue, 
			out ST_CompoundLine? cmpdValue, 
			out ST_PenAlignment? algnValue )
		{
			wValue = new ST_LineWidth?();
			capValue = new ST_LineCap?();
			cmpdValue = new ST_CompoundLine?();
			algnValue = new ST_PenAlignment?();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case w_Attribute:
							// The parsed ST_LineWidth is stored into a nullable, so the out
							// becomes non-null only when w is present.
							wValue = ST_LineWidth.Parse( attributeValue.Value );
							break;
						
						case cap_Attribute:
							capValue = ParseAttributeEnumValue<ST_LineCap>( attributeValue.Value, ST_LineCap.rnd );
							break;
						
						case cmpd_Attribute:
							cmpdValue = ParseAttributeEnumValue<ST_CompoundLine>( attributeValue.Value, ST_CompoundLine.sng );
							break;
						
						case algn_Attribute:
							algnValue = ParseAttributeEnumValue<ST_PenAlignment>( attributeValue.Value, ST_PenAlignment.ctr );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// All four parameters are required but nullable, and each is written only when it has a
		/// value. A caller wanting a bare ln passes null for all four.
		/// </summary>
		public static void WriteLnElement(
			XmlPartManagerBase partManager,
			ST_LineWidth? wValue,
			ST_LineCap? capValue,
			ST_CompoundLine? cmpdValue,
			ST_PenAlignment? algnValue )
		{
			partManager.XmlWriteManager.WriteStartElement( ln, _NamespacePrefix );
			
			
			if ( wValue != null )
			{
				// Nullable<T>.ToString returns the underlying value's ToString when a value is
				// present, which the null check has just guaranteed.
				var val = wValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( w_Attribute, val );	
			}
			if ( capValue != null )
			{
				var val = GetEnumAttributeString<ST_LineCap>(capValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( cap_Attribute, val );	
			}
			if ( cmpdValue != null )
			{
				var val = GetEnumAttributeString<ST_CompoundLine>(cmpdValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( cmpd_Attribute, val );	
			}
			if ( algnValue != null )
			{
				var val = GetEnumAttributeString<ST_PenAlignment>(algnValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( algn_Attribute, val );	
			}
		}
	#endregion //ln

	#region lnRef

	/// <summary>
	/// Reads lnRef's idx through the style-matrix reference helper.
	/// </summary>
	public static void ReadLnRefElement(
			XmlPartManagerBase partManager, 
			out uint idxValue )
		{
			ReadCT_StyleMatrixReferenceElement( partManager, lnRef, out idxValue );
			
		}
		
		/// <summary>
		/// Writes lnRef with idx always present.
		/// </summary>
		public static void WriteLnRefElement(
			XmlPartManagerBase partManager,
			uint idxValue )
		{
			
			WriteCT_StyleMatrixReferenceElement( partManager, lnRef, idxValue );
		}
	#endregion //lnRef

	#region lstStyle

	/// <summary>
	/// DEBUG-only walk over the lstStyle attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadLstStyleElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens lstStyle with no attributes.
		/// </summary>
		public static void WriteLstStyleElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( lstStyle, _NamespacePrefix );
			
			
		}
	#endregion //lstStyle

	#region lt1

	/// <summary>
	/// DEBUG-only and empty, so reading lt1 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadLt1Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens lt1 through the shared color-slot opener.
		/// </summary>
		public static void WriteLt1Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, lt1 );
			}
	#endregion //lt1

	#region lt2

	/// <summary>
	/// DEBUG-only and empty, so reading lt2 takes no action.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadLt2Element(
			XmlPartManagerBase partManager)
			{
			
			}
		
		/// <summary>
		/// Opens lt2 with no attributes.
		/// </summary>
		public static void WriteLt2Element(
			XmlPartManagerBase partManager)
			{
				
				WriteCT_ColorElement( partManager, lt2 );
			}
	#endregion //lt2

	#region lum

	/// <summary>
	/// Reads lum through the percentage helper.
	/// </summary>
	public static void ReadLumElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, lum, out valValue );
			
		}
		
		/// <summary>
		/// Writes lum with val always present.
		/// </summary>
		public static void WriteLumElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, lum, valValue );
		}
	#endregion //lum

	#region lumMod

	/// <summary>
	/// Reads lumMod through the percentage helper.
	/// </summary>
	public static void ReadLumModElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, lumMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes lumMod with val always present.
		/// </summary>
		public static void WriteLumModElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, lumMod, valValue );
		}
	#endregion //lumMod

	#region lumOff

	/// <summary>
	/// Reads lumOff through the percentage helper.
	/// </summary>
	public static void ReadLumOffElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, lumOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes lumOff with val always present.
		/// </summary>
		public static void WriteLumOffElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, lumOff, valValue );
		}
	#endregion //lumOff

	#region majorFont

	/// <summary>
	/// DEBUG-only walk over the majorFont attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadMajorFontElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens majorFont with no attributes. The caller writes the font entries inside it.
		/// </summary>
		public static void WriteMajorFontElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( majorFont, _NamespacePrefix );
			
			
		}
	#endregion //majorFont

	#region minorFont

	/// <summary>
	/// DEBUG-only walk over the minorFont attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadMinorFontElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens minorFont with no attributes.
		/// </summary>
		public static void WriteMinorFontElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( minorFont, _NamespacePrefix );
			
			
		}
	#endregion //minorFont

	#region noFill

	/// <summary>
	/// DEBUG-only walk over the noFill attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadNoFillElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens noFill with no attributes.
		/// </summary>
		public static void WriteNoFillElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( noFill, _NamespacePrefix );
			
			
		}
	#endregion //noFill

	#region objectDefaults

	/// <summary>
	/// DEBUG-only walk over the objectDefaults attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadObjectDefaults(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens objectDefaults with no attributes.
		/// </summary>
		public static void WriteObjectDefaults(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( objectDefaults, _NamespacePrefix );
			
			
		}
	#endregion //objectDefaults

	#region off

	/// <summary>
	/// Reads off through the shared point helper.
	/// </summary>
	public static void ReadOffElement(
			XmlPartManagerBase partManager, 
			out ST_Coordinate xValue, 
			out ST_Coordinate yValue )
		{
			ReadCT_Point2DElement( partManager, off, out xValue, out yValue );
			
		}
		
		/// <summary>
		/// Writes off with x and y always present.
		/// </summary>
		public static void WriteOffElement(
			XmlPartManagerBase partManager,
			ST_Coordinate xValue,
			ST_Coordinate yValue )
		{
			
			WriteCT_Point2DElement( partManager, off, xValue, yValue );
		}
	#endregion //off

	#region p

	/// <summary>
	/// DEBUG-only walk over the p attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadPElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens p with no attributes and leaves it open.
		/// </summary>
		public static void WritePElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( p, _NamespacePrefix );
			
			
		}
	#endregion //p

	#region picLocks

	/// <summary>
	/// Reads eleven picture lock flags. The set overlaps spLocks, but the last flag here is noCrop
	/// instead of noTextEdit. Each flag starts false and only an attribute that ST_OnOff parses as
	/// true changes it.
	/// </summary>
	public static void ReadPicLocksElement(
			XmlPartManagerBase partManager, 
			out bool noGrpValue, 
			out bool noSelectValue, 
			out bool noRotValue, 
			out bool noChangeAspectValue, 
			out bool noMoveValue, 
			out bool noResizeValue, 
			out bool noEditPointsValue, 
			out bool noAdjustHandlesValue, 
			out bool noChangeArrowheadsValue, 
			out bool noChangeShapeTypeValue, 
			out bool noCropValue )
		{
			noGrpValue = false;
			noSelectValue = false;
			noRotValue = false;
			noChangeAspectValue = false;
			noMoveValue = false;
			noResizeValue = false;
			noEditPointsValue = false;
			noAdjustHandlesValue = false;
			noChangeArrowheadsValue = false;
			noChangeShapeTypeValue = false;
			noCropValue = false;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case noGrp_Attribute:
							noGrpValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noSelect_Attribute:
							noSelectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noRot_Attribute:
							noRotValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeAspect_Attribute:
							noChangeAspectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noMove_Attribute:
							noMoveValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noResize_Attribute:
							noResizeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noEditPoints_Attribute:
							noEditPointsValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noAdjustHandles_Attribute:
							noAdjustHandlesValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeArrowheads_Attribute:
							noChangeArrowheadsValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeShapeType_Attribute:
							noChangeShapeTypeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noCrop_Attribute:
							noCropValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Every flag defaults to false and is written only when true, in parameter order. A
		/// picture with no locks therefore writes a bare picLocks.
		/// </summary>
		public static void WritePicLocksElement(
			XmlPartManagerBase partManager,
			bool noGrpValue = false,
			bool noSelectValue = false,
			bool noRotValue = false,
			bool noChangeAspectValue = false,
			bool noMoveValue = false,
			bool noResizeValue = false,
			bool noEditPointsValue = false,
			bool noAdjustHandlesValue = false,
			bool noChangeArrowheadsValue = false,
			bool noChangeShapeTypeValue = false,
			bool noCropValue = false )
		{
			partManager.XmlWriteManager.WriteStartElement( picLocks, _NamespacePrefix );
			
			
			{
				// false is left out because the reader assumes false for a missing flag. The same
				// holds for each block that follows.
				if ( noGrpValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noGrpValue);
					
					partManager.XmlWriteManager.WriteAttribute( noGrp_Attribute, val );
				}
			}
			{
				if ( noSelectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noSelectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noSelect_Attribute, val );
				}
			}
			{
				if ( noRotValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noRotValue);
					
					partManager.XmlWriteManager.WriteAttribute( noRot_Attribute, val );
				}
			}
			{
				if ( noChangeAspectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeAspectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeAspect_Attribute, val );
				}
			}
			{
				if ( noMoveValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noMoveValue);
					
					partManager.XmlWriteManager.WriteAttribute( noMove_Attribute, val );
				}
			}
			{
				if ( noResizeValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noResizeValue);
					
					partManager.XmlWriteManager.WriteAttribute( noResize_Attribute, val );
				}
			}
			{
				if ( noEditPointsValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noEditPointsValue);
					
					partManager.XmlWriteManager.WriteAttribute( noEditPoints_Attribute, val );
				}
			}
			{
				if ( noAdjustHandlesValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noAdjustHandlesValue);
					
					partManager.XmlWriteManager.WriteAttribute( noAdjustHandles_Attribute, val );
				}
			}
			{
				if ( noChangeArrowheadsValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeArrowheadsValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeArrowheads_Attribute, val );
				}
			}
			{
				if ( noChangeShapeTypeValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeShapeTypeValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeShapeType_Attribute, val );
				}
			}
			{
				if ( noCropValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noCropValue);
					
					partManager.XmlWriteManager.WriteAttribute( noCrop_Attribute, val );
				}
			}
		}
	#endregion //picLocks

	#region pPr

	/// <summary>
	/// Reads paragraph properties into nullable outs that stay null when missing. marL and marR go
	/// through ST_TextMargin.Parse, lvl through ST_TextIndentLevelType.Parse, indent through
	/// ST_TextIndent.Parse, and defTabSz through ST_Coordinate32.Parse. algn and fontAlgn use the
	/// enum parser, and the four flags use ST_OnOff.
	/// </summary>
	public static void ReadPPrElement(
			XmlPartManagerBase partManager, 
			out ST_TextMargin? marLValue, 
			out ST_TextMargin? marRValue, 
			out ST_TextIndentLevelType? lvlValue, 
			out ST_TextIndent? indentValue, 
			out ST_TextAlignType? algnValue, 
			out ST_Coordinate32? defTabSzValue, 
			out bool? rtlValue, 
			out bool? eaLnBrkValue, 
			out ST_TextFontAlignType? fontAlgnValue, 
			out bool? latinLnBrkValue, 
			out bool? hangingPunctValue )
		{
			marLValue = new ST_TextMargin?();
			marRValue = new ST_TextMargin?();
			lvlValue = new ST_TextIndentLevelType?();
			indentValue = new ST_TextIndent?();
			algnValue = new ST_TextAlignType?();
			defTabSzValue = new ST_Coordinate32?();
			rtlValue = new bool?();
			eaLnBrkValue = new bool?();
			fontAlgnValue = new ST_TextFontAlignType?();
			latinLnBrkValue = new bool?();
			hangingPunctValue = new bool?();
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case marL_Attribute:
							// Each numeric attribute has its own type's Parse. An exception from
							// any of them is not caught in this loop.
							marLValue = ST_TextMargin.Parse( attributeValue.Value );
							break;
						
						case marR_Attribute:
							marRValue = ST_TextMargin.Parse( attributeValue.Value );
							break;
						
						case lvl_Attribute:
							lvlValue = ST_TextIndentLevelType.Parse( attributeValue.Value );
							break;
						
						case indent_Attribute:
							indentValue = ST_TextIndent.Parse( attributeValue.Value );
							break;
						
						case algn_Attribute:
							algnValue = ParseAttributeEnumValue<ST_TextAlignType>( attributeValue.Value, ST_TextAlignType.l );
							break;
						
						case defTabSz_Attribute:
							defTabSzValue = ST_Coordinate32.Parse( attributeValue.Value );
							break;
						
						case rtl_Attribute:
							rtlValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case eaLnBrk_Attribute:
							eaLnBrkValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case fontAlgn_Attribute:
							fontAlgnValue = ParseAttributeEnumValue<ST_TextFontAlignType>( attributeValue.Value, ST_TextFontAlignType.auto );
							break;
						
						case latinLnBrk_Attribute:
							latinLnBrkValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case hangingPunct_Attribute:
							hangingPunctValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Every parameter is optional and defaults to null, so calling it with partManager only
		/// writes a bare pPr. Each attribute is written only when its nullable has a value, in the
		/// order of the blocks below.
		/// </summary>
		public static void WritePPrElement(
			XmlPartManagerBase partManager,
			ST_TextMargin? marLValue = null,
			ST_TextMargin? marRValue = null,
			ST_TextIndentLevelType? lvlValue = null,
			ST_TextIndent? indentValue = null,
			ST_TextAlignType? algnValue = null,
			ST_Coordinate32? defTabSzValue = null,
			bool? rtlValue = null,
			bool? eaLnBrkValue = null,
			ST_TextFontAlignType? fontAlgnValue = null,
			bool? latinLnBrkValue = null,
			bool? hangingPunctValue = null )
		{
			partManager.XmlWriteManager.WriteStartElement( pPr, _NamespacePrefix );
			
			
			if ( marLValue != null )
			{
				// Nullable<T>.ToString yields the underlying value's text once the null check
				// passes. indent and defTabSz reach the same result through .Value.ToString.
				var val = marLValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( marL_Attribute, val );	
			}
			if ( marRValue != null )
			{
				var val = marRValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( marR_Attribute, val );	
			}
			if ( lvlValue != null )
			{
				var val = lvlValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( lvl_Attribute, val );	
			}
			if ( indentValue != null )
			{
				var val = indentValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( indent_Attribute, val );	
			}
			if ( algnValue != null )
			{
				var val = GetEnumAttributeString<ST_TextAlignType>(algnValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( algn_Attribute, val );	
			}
			if ( defTabSzValue != null )
			{
				var val = defTabSzValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( defTabSz_Attribute, val );	
			}
			{
				// rtl is written for both true and false when set. Only null leaves it out.
				if ( rtlValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)rtlValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( rtl_Attribute, val );
				}
			}
			{
				if ( eaLnBrkValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)eaLnBrkValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( eaLnBrk_Attribute, val );
				}
			}
			if ( fontAlgnValue != null )
			{
				var val = GetEnumAttributeString<ST_TextFontAlignType>(fontAlgnValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( fontAlgn_Attribute, val );	
			}
			{
				if ( latinLnBrkValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)latinLnBrkValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( latinLnBrk_Attribute, val );
				}
			}
			{
				if ( hangingPunctValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)hangingPunctValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( hangingPunct_Attribute, val );
				}
			}
		}
	#endregion //pPr

	#region prstGeom

	/// <summary>
	/// Reads the preset geometry name, starting at ST_ShapeType.line. That current value is the
	/// second argument to the enum parser, so an element without prst yields line.
	/// </summary>
	public static void ReadPrstGeomElement(
			XmlPartManagerBase partManager, 
			out ST_ShapeType prstValue )
		{
			prstValue = ST_ShapeType.line;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case prst_Attribute:
							prstValue = ParseAttributeEnumValue<ST_ShapeType>( attributeValue.Value, prstValue );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes prst, including line, the value the reader assumes when prst is missing.
		/// </summary>
		public static void WritePrstGeomElement(
			XmlPartManagerBase partManager,
			ST_ShapeType prstValue )
		{
			partManager.XmlWriteManager.WriteStartElement( prstGeom, _NamespacePrefix );
			
			
			{
				var val = GetEnumAttributeString<ST_ShapeType>(prstValue);
					
				partManager.XmlWriteManager.WriteAttribute( prst_Attribute, val );	
			}
		}
	#endregion //prstGeom

	#region red

	/// <summary>
	/// Reads red through the percentage helper.
	/// </summary>
	public static void ReadRedElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, red, out valValue );
			
		}
		
		/// <summary>
		/// Writes red with val always present.
		/// </summary>
		public static void WriteRedElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, red, valValue );
		}
	#endregion //red

	#region redMod

	/// <summary>
	/// Reads redMod through the percentage helper.
	/// </summary>
	public static void ReadRedModElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, redMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes redMod with val always present.
		/// </summary>
		public static void WriteRedModElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, redMod, valValue );
		}
	#endregion //redMod

	#region redOff

	/// <summary>
	/// Reads redOff through the percentage helper.
	/// </summary>
	public static void ReadRedOffElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, redOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes redOff with val always present.
		/// </summary>
		public static void WriteRedOffElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, redOff, valValue );
		}
	#endregion //redOff

	#region r

	/// <summary>
	/// DEBUG-only walk over the r attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadRElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens r with no attributes. The caller writes the run's content and ends it.
		/// </summary>
		public static void WriteRElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( r, _NamespacePrefix );
			
			
		}
	#endregion //r

	#region rPr

	/// <summary>
	/// Reads run properties. The nullable outs stay null when missing. dirty and smtClean start
	/// true, err starts false, smtId starts at 0, and lang, altLang and bmk start null. baseline is
	/// parsed under the document's conformance like the percentage elements, while kern uses
	/// int.Parse and smtId uses uint.Parse, both with invariant culture.
	/// </summary>
	public static void ReadRPrElement(
			XmlPartManagerBase partManager, 
			out bool? kumimojiValue, 
			out string langValue, 
			out string altLangValue, 
			out ST_TextFontSize? szValue, 
			out bool? bValue, 
			out bool? iValue, 
			out ST_TextUnderlineType? uValue, 
			out ST_TextStrikeType? strikeValue, 
			out int? kernValue, 
			out ST_TextCapsType? capValue, 
			out ST_TextPoint? spcValue, 
			out bool? normalizeHValue, 
			out ST_Percentage? baselineValue, 
			out bool? noProofValue, 
			out bool dirtyValue, 
			out bool errValue, 
			out bool smtCleanValue, 
			out uint smtIdValue, 
			out string bmkValue )
		{
			kumimojiValue = new bool?();
			langValue = null;
			altLangValue = null;
			szValue = new ST_TextFontSize?();
			bValue = new bool?();
			iValue = new bool?();
			uValue = new ST_TextUnderlineType?();
			strikeValue = new ST_TextStrikeType?();
			kernValue = new int?();
			capValue = new ST_TextCapsType?();
			spcValue = new ST_TextPoint?();
			normalizeHValue = new bool?();
			baselineValue = new ST_Percentage?();
			noProofValue = new bool?();
			// dirty and smtClean start true. Their writer emits them only when false, which
			// mirrors these starting values.
			dirtyValue = true;
			errValue = false;
			smtCleanValue = true;
			smtIdValue = 0;
			bmkValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case kumimoji_Attribute:
							kumimojiValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case lang_Attribute:
							langValue = attributeValue.Value;
							break;
						
						case altLang_Attribute:
							altLangValue = attributeValue.Value;
							break;
						
						case sz_Attribute:
							szValue = ST_TextFontSize.Parse( attributeValue.Value );
							break;
						
						case b_Attribute:
							bValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case i_Attribute:
							iValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case u_Attribute:
							uValue = ParseAttributeEnumValue<ST_TextUnderlineType>( attributeValue.Value, ST_TextUnderlineType.none );
							break;
						
						case strike_Attribute:
							strikeValue = ParseAttributeEnumValue<ST_TextStrikeType>( attributeValue.Value, ST_TextStrikeType.noStrike );
							break;
						
						case kern_Attribute:
							kernValue = int.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case cap_Attribute:
							capValue = ParseAttributeEnumValue<ST_TextCapsType>( attributeValue.Value, ST_TextCapsType.none );
							break;
						
						case spc_Attribute:
							spcValue = ST_TextPoint.Parse( attributeValue.Value );
							break;
						
						case normalizeH_Attribute:
							normalizeHValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case baseline_Attribute:
							// baseline is the one attribute in this reader parsed with the
							// document's conformance class. The writer formats it with the same
							// class.
							baselineValue = ST_Percentage.Parse( attributeValue.Value, partManager.DocumentManager.Conformance );
							break;
						
						case noProof_Attribute:
							noProofValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case dirty_Attribute:
							dirtyValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case err_Attribute:
							errValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case smtClean_Attribute:
							smtCleanValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case smtId_Attribute:
							// uint.Parse throws OverflowException for negative text such as "-1"
							// and FormatException for non-numeric text.
							smtIdValue = uint.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
							break;
						
						case bmk_Attribute:
							bmkValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Parameter defaults match the reader's starting values. lang, altLang and bmk go to
		/// WriteAttribute on every call, null included, while every other attribute is written only
		/// when it is set or differs from its default.
		/// </summary>
		public static void WriteRPrElement(
			XmlPartManagerBase partManager,
			bool? kumimojiValue = null,
			string langValue = null,
			string altLangValue = null,
			ST_TextFontSize? szValue = null,
			bool? bValue = null,
			bool? iValue = null,
			ST_TextUnderlineType? uValue = null,
			ST_TextStrikeType? strikeValue = null,
			int? kernValue = null,
			ST_TextCapsType? capValue = null,
			ST_TextPoint? spcValue = null,
			bool? normalizeHValue = null,
			ST_Percentage? baselineValue = null,
			bool? noProofValue = null,
			bool dirtyValue = true,
			bool errValue = false,
			bool smtCleanValue = true,
			uint smtIdValue = 0,
			string bmkValue = null )
		{
			partManager.XmlWriteManager.WriteStartElement( rPr, _NamespacePrefix );
			
			
			{
				if ( kumimojiValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)kumimojiValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( kumimoji_Attribute, val );
				}
			}
			{
				// lang is passed through unchanged with no null check, unlike the nullable
				// attributes around it.
				var val = langValue;
					
				partManager.XmlWriteManager.WriteAttribute( lang_Attribute, val );	
			}
			{
				var val = altLangValue;
					
				partManager.XmlWriteManager.WriteAttribute( altLang_Attribute, val );	
			}
			if ( szValue != null )
			{
				var val = szValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( sz_Attribute, val );	
			}
			{
				if ( bValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)bValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( b_Attribute, val );
				}
			}
			{
				if ( iValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)iValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( i_Attribute, val );
				}
			}
			if ( uValue != null )
			{
				var val = GetEnumAttributeString<ST_TextUnderlineType>(uValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( u_Attribute, val );	
			}
			if ( strikeValue != null )
			{
				var val = GetEnumAttributeString<ST_TextStrikeType>(strikeValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( strike_Attribute, val );	
			}
			if ( kernValue != null )
			{
				var val = kernValue.Value.ToString( CultureInfo.InvariantCulture );
					
				partManager.XmlWriteManager.WriteAttribute( kern_Attribute, val );	
			}
			if ( capValue != null )
			{
				var val = GetEnumAttributeString<ST_TextCapsType>(capValue.Value);
					
				partManager.XmlWriteManager.WriteAttribute( cap_Attribute, val );	
			}
			if ( spcValue != null )
			{
				var val = spcValue.Value.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( spc_Attribute, val );	
			}
			{
				if ( normalizeHValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)normalizeHValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( normalizeH_Attribute, val );
				}
			}
			if ( baselineValue != null )
			{
				var val = baselineValue.Value.ToString( partManager.DocumentManager.Conformance );
					
				partManager.XmlWriteManager.WriteAttribute( baseline_Attribute, val );	
			}
			{
				if ( noProofValue != null )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noProofValue.Value);
					
					partManager.XmlWriteManager.WriteAttribute( noProof_Attribute, val );
				}
			}
			{
				// Inverted like history in hlinkClick: dirty defaults to true, so only false is
				// written and read back as false.
				if ( !dirtyValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)dirtyValue);
					
					partManager.XmlWriteManager.WriteAttribute( dirty_Attribute, val );
				}
			}
			{
				if ( errValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)errValue);
					
					partManager.XmlWriteManager.WriteAttribute( err_Attribute, val );
				}
			}
			{
				// smtClean also defaults to true, so it is written only when false.
				if ( !smtCleanValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)smtCleanValue);
					
					partManager.XmlWriteManager.WriteAttribute( smtClean_Attribute, val );
				}
			}
			{
				// 0 is the reader's default and is left out. Any other value, for example 5, is
				// written as "5" in invariant culture.
				if ( smtIdValue != 0 )
				{
					var val = smtIdValue.ToString( CultureInfo.InvariantCulture );
					
					partManager.XmlWriteManager.WriteAttribute( smtId_Attribute, val );
				}
			}
			{
				var val = bmkValue;
					
				partManager.XmlWriteManager.WriteAttribute( bmk_Attribute, val );	
			}
		}
	#endregion //rPr

	#region sat

	/// <summary>
	/// Reads sat through the percentage helper.
	/// </summary>
	public static void ReadSatElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, sat, out valValue );
			
		}
		
		/// <summary>
		/// Writes sat with val always present.
		/// </summary>
		public static void WriteSatElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, sat, valValue );
		}
	#endregion //sat

	#region satMod

	/// <summary>
	/// Reads satMod through the percentage helper.
	/// </summary>
	public static void ReadSatModElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, satMod, out valValue );
			
		}
		
		/// <summary>
		/// Writes satMod with val always present.
		/// </summary>
		public static void WriteSatModElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, satMod, valValue );
		}
	#endregion //satMod

	#region satOff

	/// <summary>
	/// Reads satOff through the percentage helper.
	/// </summary>
	public static void ReadSatOffElement(
			XmlPartManagerBase partManager,
			out ST_Percentage valValue )
		{
			ReadCT_PercentageElement( partManager, satOff, out valValue );
			
		}
		
		/// <summary>
		/// Writes satOff with val always present.
		/// </summary>
		public static void WriteSatOffElement(
			XmlPartManagerBase partManager,
			ST_Percentage valValue )
		{
			
			WriteCT_PercentageElement( partManager, satOff, valValue );
		}
	#endregion //satOff

	#region schemeClr

	/// <summary>
	/// Reads a scheme color's val enum, starting at ST_SchemeColorVal.bg1. That value is the
	/// parser's second argument, so an element without val yields bg1.
	/// </summary>
	public static void ReadSchemeClrElement(
			XmlPartManagerBase partManager, 
			out ST_SchemeColorVal valValue )
		{
			valValue = ST_SchemeColorVal.bg1;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ParseAttributeEnumValue<ST_SchemeColorVal>( attributeValue.Value, valValue );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val, bg1 included, through GetEnumAttributeString.
		/// </summary>
		public static void WriteSchemeClrElement(
			XmlPartManagerBase partManager,
			ST_SchemeColorVal valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( schemeClr, _NamespacePrefix );
			
			
			{
				var val = GetEnumAttributeString<ST_SchemeColorVal>(valValue);
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //schemeClr

	#region shade

	/// <summary>
	/// Reads shade through the positive fixed percentage helper.
	/// </summary>
	public static void ReadShadeElement(
			XmlPartManagerBase partManager,
			out ST_PositiveFixedPercentage valValue )
		{
			ReadCT_PositiveFixedPercentageElement( partManager, shade, out valValue );
			
		}
		
		/// <summary>
		/// Writes shade with val always present.
		/// </summary>
		public static void WriteShadeElement(
			XmlPartManagerBase partManager,
			ST_PositiveFixedPercentage valValue )
		{
			
			WriteCT_PositiveFixedPercentageElement( partManager, shade, valValue );
		}
	#endregion //shade

	#region solidFill

	/// <summary>
	/// DEBUG-only walk over the solidFill attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]	
		public static void ReadSolidFillElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens solidFill with no attributes. The caller writes the color child and ends it.
		/// </summary>
		public static void WriteSolidFillElement(
			XmlPartManagerBase partManager)
			{
				
				partManager.XmlWriteManager.WriteStartElement( solidFill, _NamespacePrefix );
				
			}
	#endregion //solidFill

	#region spLocks

	/// <summary>
	/// Reads eleven shape lock flags. It matches picLocks except that the last flag is noTextEdit
	/// instead of noCrop. Each starts false and only a present attribute changes it.
	/// </summary>
	public static void ReadSpLocksElement(
			XmlPartManagerBase partManager, 
			out bool noGrpValue, 
			out bool noSelectValue, 
			out bool noRotValue, 
			out bool noChangeAspectValue, 
			out bool noMoveValue, 
			out bool noResizeValue, 
			out bool noEditPointsValue, 
			out bool noAdjustHandlesValue, 
			out bool noChangeArrowheadsValue, 
			out bool noChangeShapeTypeValue, 
			out bool noTextEditValue )
		{
			noGrpValue = false;
			noSelectValue = false;
			noRotValue = false;
			noChangeAspectValue = false;
			noMoveValue = false;
			noResizeValue = false;
			noEditPointsValue = false;
			noAdjustHandlesValue = false;
			noChangeArrowheadsValue = false;
			noChangeShapeTypeValue = false;
			noTextEditValue = false;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case noGrp_Attribute:
							noGrpValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noSelect_Attribute:
							noSelectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noRot_Attribute:
							noRotValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeAspect_Attribute:
							noChangeAspectValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noMove_Attribute:
							noMoveValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noResize_Attribute:
							noResizeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noEditPoints_Attribute:
							noEditPointsValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noAdjustHandles_Attribute:
							noAdjustHandlesValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeArrowheads_Attribute:
							noChangeArrowheadsValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noChangeShapeType_Attribute:
							noChangeShapeTypeValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case noTextEdit_Attribute:
							noTextEditValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Every flag defaults to false and is written only when true, so a shape with no locks
		/// writes a bare spLocks.
		/// </summary>
		public static void WriteSpLocksElement(
			XmlPartManagerBase partManager,
			bool noGrpValue = false,
			bool noSelectValue = false,
			bool noRotValue = false,
			bool noChangeAspectValue = false,
			bool noMoveValue = false,
			bool noResizeValue = false,
			bool noEditPointsValue = false,
			bool noAdjustHandlesValue = false,
			bool noChangeArrowheadsValue = false,
			bool noChangeShapeTypeValue = false,
			bool noTextEditValue = false )
		{
			partManager.XmlWriteManager.WriteStartElement( spLocks, _NamespacePrefix );
			
			
			{
				// false is left out because it is the reader's starting value. The same rule
				// guards each flag below.
				if ( noGrpValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noGrpValue);
					
					partManager.XmlWriteManager.WriteAttribute( noGrp_Attribute, val );
				}
			}
			{
				if ( noSelectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noSelectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noSelect_Attribute, val );
				}
			}
			{
				if ( noRotValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noRotValue);
					
					partManager.XmlWriteManager.WriteAttribute( noRot_Attribute, val );
				}
			}
			{
				if ( noChangeAspectValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeAspectValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeAspect_Attribute, val );
				}
			}
			{
				if ( noMoveValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noMoveValue);
					
					partManager.XmlWriteManager.WriteAttribute( noMove_Attribute, val );
				}
			}
			{
				if ( noResizeValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noResizeValue);
					
					partManager.XmlWriteManager.WriteAttribute( noResize_Attribute, val );
				}
			}
			{
				if ( noEditPointsValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noEditPointsValue);
					
					partManager.XmlWriteManager.WriteAttribute( noEditPoints_Attribute, val );
				}
			}
			{
				if ( noAdjustHandlesValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noAdjustHandlesValue);
					
					partManager.XmlWriteManager.WriteAttribute( noAdjustHandles_Attribute, val );
				}
			}
			{
				if ( noChangeArrowheadsValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeArrowheadsValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeArrowheads_Attribute, val );
				}
			}
			{
				if ( noChangeShapeTypeValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noChangeShapeTypeValue);
					
					partManager.XmlWriteManager.WriteAttribute( noChangeShapeType_Attribute, val );
				}
			}
			{
				if ( noTextEditValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)noTextEditValue);
					
					partManager.XmlWriteManager.WriteAttribute( noTextEdit_Attribute, val );
				}
			}
		}
	#endregion //spLocks

	#region srcRect

	/// <summary>
	/// Reads srcRect's four edges through the relative-rect helper, with zero for any missing edge.
	/// </summary>
	public static void ReadSrcRectElement(
			XmlPartManagerBase partManager, 
			out ST_Percentage lValue, 
			out ST_Percentage tValue, 
			out ST_Percentage rValue, 
			out ST_Percentage bValue )
		{
			ReadCT_RelativeRectElement( partManager, srcRect, out lValue, out tValue, out rValue, out bValue );
			
		}
		
		/// <summary>
		/// Writes srcRect and leaves out each zero edge, so an uncropped rectangle writes as a bare
		/// element.
		/// </summary>
		public static void WriteSrcRectElement(
			XmlPartManagerBase partManager,
			ST_Percentage lValue,
			ST_Percentage tValue,
			ST_Percentage rValue,
			ST_Percentage bValue )
		{
			
			WriteCT_RelativeRectElement( partManager, srcRect, lValue, tValue, rValue, bValue );
		}
	#endregion //srcRect

	#region srgbClr

	/// <summary>
	/// Reads an RGB color's val through ST_HexColorRGB.Parse, starting from ST_HexColorRGB.Empty
	/// when val is missing.
	/// </summary>
	public static void ReadSrgbClrElement(
			XmlPartManagerBase partManager, 
			out ST_HexColorRGB valValue )
		{
			valValue = ST_HexColorRGB.Empty;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ST_HexColorRGB.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes val using ST_HexColorRGB.ToString, whatever the value.
		/// </summary>
		public static void WriteSrgbClrElement(
			XmlPartManagerBase partManager,
			ST_HexColorRGB valValue )
		{
			partManager.XmlWriteManager.WriteStartElement( srgbClr, _NamespacePrefix );
			
			
			{
				var val = valValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
		}
	#endregion //srgbClr

	#region stretch

	[Conditional( "DEBUG" )]
		public static void ReadStretchElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		public static void WriteStretchElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( stretch, _NamespacePrefix );
			
			
		}
	#endregion //stretch

	#region sysClr

	/// <summary>
	/// Reads a system color's val enum and its lastClr value. val starts at
	/// ST_SystemColorVal.activeBorder, which is also the parser's second argument, and lastClr
	/// starts at ST_HexColorRGB.Empty.
	/// </summary>
	public static void ReadSysClrElement(
			XmlPartManagerBase partManager, 
			out ST_SystemColorVal valValue, 
			out ST_HexColorRGB lastClrValue )
		{
			valValue = ST_SystemColorVal.activeBorder;
			lastClrValue = ST_HexColorRGB.Empty;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case val_Attribute:
							valValue = ParseAttributeEnumValue<ST_SystemColorVal>( attributeValue.Value, valValue );
							break;
						
						case lastClr_Attribute:
							lastClrValue = ST_HexColorRGB.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Always writes both val and lastClr. This includes the reader's default values, so a
		/// sysClr read without lastClr writes one back.
		/// </summary>
		public static void WriteSysClrElement(
			XmlPartManagerBase partManager,
			ST_SystemColorVal valValue,
			ST_HexColorRGB lastClrValue )
		{
			partManager.XmlWriteManager.WriteStartElement( sysClr, _NamespacePrefix );
			
			
			{
				var val = GetEnumAttributeString<ST_SystemColorVal>(valValue);
					
				partManager.XmlWriteManager.WriteAttribute( val_Attribute, val );	
			}
			{
				var val = lastClrValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( lastClr_Attribute, val );	
			}
		}
	#endregion //sysClr

	#region tailEnd

	/// <summary>
	/// Reads tailEnd through the line-end helper.
	/// </summary>
	public static void ReadTailEndElement(
			XmlPartManagerBase partManager, 
			out ST_LineEndType? typeValue, 
			out ST_LineEndWidth? wValue, 
			out ST_LineEndLength? lenValue )
		{
			ReadCT_LineEndPropertiesElement( partManager, tailEnd, out typeValue, out wValue, out lenValue );
			
		}
		
		/// <summary>
		/// Writes tailEnd. Each of type, w and len is written only when non-null.
		/// </summary>
		public static void WriteTailEndElement(
			XmlPartManagerBase partManager,
			ST_LineEndType? typeValue,
			ST_LineEndWidth? wValue,
			ST_LineEndLength? lenValue )
		{
			
			WriteCT_LineEndPropertiesElement( partManager, tailEnd, typeValue, wValue, lenValue );
		}
	#endregion //tailEnd

	#region t

	/// <summary>
	/// Reads the t element's text content, not attributes, through ReadXmlStringElement with
	/// PreserveSpaceMode.HonorBoth. This is the one reader here that doesn't walk the attribute
	/// list.
	/// </summary>
	public static void ReadTElement(
			XmlPartManagerBase partManager,
			out string value )
		{
			ReadXmlStringElement(
					  partManager
					, t
					, out value
					, PreserveSpaceMode.HonorBoth
				  );
		}
		
		/// <summary>
		/// Writes the text through WriteXmlStringElement with the same HonorBoth mode the reader
		/// uses and no callback before the value. The element's start and end are left to that
		/// shared method.
		/// </summary>
		public static void WriteTElement(
			XmlPartManagerBase partManager,
			string value )
		{
			WriteXmlStringElement(
					  partManager
					, t
					, _NamespacePrefix
					, value
					, beforeWriteValueCallback: null
					, defaultPreserveSpaceMode: PreserveSpaceMode.HonorBoth
				  );
		}
	#endregion //t

	#region theme

	/// <summary>
	/// Reads the theme's name, which stays null when missing.
	/// </summary>
	public static void ReadThemeElement(
			XmlPartManagerBase partManager, 
			out string nameValue )
		{
			nameValue = null;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case name_Attribute:
							nameValue = attributeValue.Value;
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// Writes name on every call, then adds a namespace declaration marked ignorable. Both are
		/// written while the theme start tag is still open, so they belong to the theme element
		/// itself.
		/// </summary>
		public static void WriteThemeElement(
			XmlPartManagerBase partManager,
			string nameValue )
		{
			partManager.XmlWriteManager.WriteStartElement( theme, _NamespacePrefix );
			
			
			{
				var val = nameValue;
					
				partManager.XmlWriteManager.WriteAttribute( name_Attribute, val );	
			}
			// Comes after the name attribute and before any content the caller adds, since
			// declarations can only join the start tag while it is still open.
			partManager.XmlWriteManager.WriteNamespaceDeclaration( IGOfficeExtensions.Instance, isIgnorable: true );
		}
	#endregion //theme

	#region themeElements

	/// <summary>
	/// DEBUG-only walk over the themeElements attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadThemeElementsElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens themeElements with no attributes.
		/// </summary>
		public static void WriteThemeElementsElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( themeElements, _NamespacePrefix );
			
			
		}
	#endregion //themeElements

	#region themeManager

	/// <summary>
	/// DEBUG-only walk over the themeManager attributes with no cases.
	/// </summary>
	[Conditional( "DEBUG" )]
		public static void ReadThemeManagerElement(
			XmlPartManagerBase partManager)
		{
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager ) ;
				switch ( strictAttrName  )
				{
				}
			}
			
		}
		
		/// <summary>
		/// Opens themeManager with no attributes.
		/// </summary>
		public static void WriteThemeManagerElement(
			XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement( themeManager, _NamespacePrefix );
			
			
		}
	#endregion //themeManager

	#region tint

	/// <summary>
	/// Reads tint through the positive fixed percentage helper.
	/// </summary>
	public static void ReadTintElement(
			XmlPartManagerBase partManager,
			out ST_PositiveFixedPercentage valValue )
		{
			ReadCT_PositiveFixedPercentageElement( partManager, tint, out valValue );
			
		}
		
		/// <summary>
		/// Writes tint with val always present.
		/// </summary>
		public static void WriteTintElement(
			XmlPartManagerBase partManager,
			ST_PositiveFixedPercentage valValue )
		{
			
			WriteCT_PositiveFixedPercentageElement( partManager, tint, valValue );
		}
	#endregion //tint

	#region xfrm

	/// <summary>
	/// Reads a transform's rotation and its two flip flags. rot starts as zero and is parsed by
	/// ST_Angle.Parse, and the flips start false and go through ST_OnOff.
	/// </summary>
	public static void ReadXfrmElement(
			XmlPartManagerBase partManager, 
			out ST_Angle rotValue, 
			out bool flipHValue, 
			out bool flipVValue )
		{
			rotValue = (ST_Angle)0;
			flipHValue = false;
			flipVValue = false;
			foreach (var attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attributeValue.AttributeName;
				var strictAttrName = attributeName.GetStrictQualifiedName( partManager.DocumentManager );
				switch ( strictAttrName  )
				{
					
						case rot_Attribute:
							rotValue = ST_Angle.Parse( attributeValue.Value );
							break;
						
						case flipH_Attribute:
							flipHValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
						case flipV_Attribute:
							flipVValue = (bool)ST_OnOff.Parse( attributeValue.Value );
							break;
						
				}
			}
			
		}
		
		/// <summary>
		/// rot is written only when it is not (ST_Angle)0, and each flip only when true. An
		/// untransformed shape therefore writes a bare xfrm, and reading it back gives zero and
		/// false again.
		/// </summary>
		public static void WriteXfrmElement(
			XmlPartManagerBase partManager,
			ST_Angle rotValue = default( ST_Angle ),
			bool flipHValue = false,
			bool flipVValue = false )
		{
			partManager.XmlWriteManager.WriteStartElement( xfrm, _NamespacePrefix );
			
			// The comparison is with (ST_Angle)0, the reader's starting value, not with the
			// default(ST_Angle) used for the parameter default.
			if ( rotValue != (ST_Angle)0 )
			{
				var val = rotValue.ToString();
					
				partManager.XmlWriteManager.WriteAttribute( rot_Attribute, val );	
			}
			{
				// A false flip is left out because false is what the reader assumes for a missing
				// flip.
				if ( flipHValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)flipHValue);
					
					partManager.XmlWriteManager.WriteAttribute( flipH_Attribute, val );
				}
			}
			{
				if ( flipVValue )
				{
					var val = ST_OnOff.ToString((ST_OnOff)flipVValue);
					
					partManager.XmlWriteManager.WriteAttribute( flipV_Attribute, val );
				}
			}
		}
	#endregion //xfrm
	}
}
