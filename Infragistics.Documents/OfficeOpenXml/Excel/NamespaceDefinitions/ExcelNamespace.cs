/*
 * Maps one fixed namespace URI and the prefix "x" to a set of element names, and pairs each name
 * with a static read method and a static write method. Every element name is the URI, a slash and
 * a local name, and every write call passes that full name together with the "x" prefix to the
 * part manager's XmlWriteManager. Most of the elements hold a flag, and these go through two
 * private helpers that convert between bool and ST_TrueFalseBlank. Integer and string elements use
 * the base class's ReadXmlInt/WriteXmlInt and ReadXmlString/WriteXmlString helpers, while CF and
 * ClientData use enum parsing. The flag, CF and ClientData readers take the text or attributes of
 * the reader's current element, so the caller must position the XmlReadManager on that element
 * before calling them.
 */
using System;
using System.Xml;
using System.Diagnostics;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    /// <summary>
    /// Sealed, with one shared instance that supplies the namespace URI and prefix through the
    /// base-class overrides. The read and write methods are static, so callers use them without
    /// going through Instance.
    /// </summary>
    internal sealed class ExcelNamespace : XmlNamespaceDefinitionBase
    {


		#region Constants

		#region Namespace Constant

		/// <summary>
		/// The URI that both conformance classes resolve to. It is also the leading part of every
		/// element-name constant below, so changing it renames every element this class reads or
		/// writes.
		/// </summary>
		private const string Namespace =  "urn:schemas-microsoft-com:office:excel";

		#endregion // Namespace Constant			
	
		#region NamespacePrefix Constant

		/// <summary>
		/// The prefix handed to the write manager with every element written here. NamespacePrefix
		/// exposes the same value to code that works through the base type.
		/// </summary>
		private const string _NamespacePrefix = "x";

		#endregion // NamespacePrefix Constant

		#region ObjectType_Attribute Constant

		/// <summary>
		/// Bare attribute name, with no prefix or URI. ReadClientDataElement compares resolved
		/// attribute names against it, and WriteClientDataElement writes it as the attribute name.
		/// </summary>
		private const string ObjectType_Attribute = "ObjectType";

		#endregion // ObjectType_Attribute Constant

		#endregion // Constants

		#region Instance

		/// <summary>
		/// Built once during type initialisation. Because the constructor is private, this field
		/// holds the only instance that can exist.
		/// </summary>
		public static readonly ExcelNamespace Instance = new ExcelNamespace();

		#endregion // Instance

		#region Constructor
		
		/// <summary>
		/// Private so that no second instance can be created, which leaves Instance as the single
		/// source of the URI and prefix overrides.
		/// </summary>
		private ExcelNamespace()
		{
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Both the transitional and the strict class return the same URI, so documents of either
		/// class use one namespace for these elements and no conformance-specific element names are
		/// needed.
		/// </summary>
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
					
				case ST_ConformanceClass.transitional: 
					return Namespace;
	
				case ST_ConformanceClass.strict: 
					return Namespace;
				// Any other conformance value triggers an assertion in builds where DEBUG is
				// defined, because Debug.Fail is conditional on that symbol. It still returns the
				// URI, so release builds never fail on this path.
				default: 
					Debug.Fail("Invalid Conformance in ExcelNamespace.");
					return Namespace;
			}
		}

		#endregion // Methods

		#region Properties

		/// <summary>
		/// Overrides the base property with the same "x" prefix that the write methods below pass
		/// directly.
		/// </summary>
		public override string NamespacePrefix
		{
			get {	return _NamespacePrefix;	}
		}

		#endregion // Properties

        #region Reading and Writing Xml

        #region Private ReadT_TrueFalseBlankElement

        /// <summary>
        /// Gets the flag by parsing the current element's text as an ST_TrueFalseBlank and then
        /// applying that type's explicit conversion to bool. How blank or unrecognised text maps to
        /// true or false is decided by ST_TrueFalseBlank, not here.
        /// </summary>
        private static void ReadST_TrueFalseBlankElement(
            XmlPartManagerBase partManager,
            string elementName,
            out bool value)
        {
            QualifiedNameInfo qualifiedName;
            string name;

            foreach (AttributeValue attribValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                qualifiedName = attribValue.AttributeName;
                name = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);
            }

            // The out parameter is assigned on every path from the element's text alone, so each
            // flag reader returns a value whatever attributes the element carries.
            value = (bool)ST_TrueFalseBlank.Parse(partManager.XmlReadManager.CurrentElementValue);
        }
        #endregion

        #region Private WriteT_TrueFalseBlankElement

        /// <summary>
        /// Opens the element under its full qualified name and prefix, converts the flag to
        /// ST_TrueFalseBlank, and writes that type's string form as the element's text.
        /// </summary>
        private static void WriteST_TrueFalseBlankElement(
            XmlPartManagerBase partManager,
            string elementName,
            string defaultPrefix,
            bool value)
        {
            // The start element has to be written before the value, so that the text lands inside
            // this element and not in whatever element was open before it.
            partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);


            // The bool goes through the same explicit conversion type that the reader uses, so the
            // text written here is in the form that ReadST_TrueFalseBlankElement parses back.
            string stString = ST_TrueFalseBlank.ToString((ST_TrueFalseBlank)value);
            // Text is written only when the converted form is non-null and non-empty. Otherwise
            // the element is emitted with no content.
            if (!String.IsNullOrEmpty(stString))
            {
                partManager.XmlWriteManager.WriteValue(stString);
            }
        }

        #endregion 



		#region Anchor

		#region Constant

		/// <summary>
		/// Built as Namespace + "/" + "Anchor", which gives the URI followed by "/Anchor". Every
		/// other element constant is built in the same way. All of them are compile-time constants,
		/// so they can also serve as switch case labels.
		/// </summary>
		public const string Anchor = Namespace + "/" + "Anchor";

		#endregion // Constant

		#region ReadAnchorElement

		/// <summary>
		/// Hands the full qualified name to the base string reader. Whatever that helper returns
		/// for the current element, including an empty or null result, is passed straight to the
		/// caller.
		/// </summary>
		public static void ReadAnchorElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, Anchor, out value);
		}
		#endregion // ReadAnchorElement
		#region WriteAnchorElement

		/// <summary>
		/// Writes through the base string writer under the "x" prefix. FmlaLink, FmlaMacro,
		/// TextHAlign and TextVAlign follow the same string pattern.
		/// </summary>
		public static void WriteAnchorElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(
				partManager,
				ExcelNamespace.Anchor,
				_NamespacePrefix, value);
		}
		#endregion // WriteAnchorElement
		#endregion // Anchor

		#region AutoFill

		#region Constant

		/// <summary>
		/// The first of the flag elements. Each flag constant is used both as the qualified name
		/// given to the reader and as the element name the writer emits.
		/// </summary>
		public const string AutoFill = Namespace + "/" + "AutoFill";

		#endregion // Constant

		#region ReadAutoFillElement

		/// <summary>
		/// Each flag reader only forwards its own qualified name to ReadST_TrueFalseBlankElement. A
		/// change to how flag text is parsed is therefore made once, in that helper, and applies to
		/// every flag.
		/// </summary>
		public static void ReadAutoFillElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.AutoFill, out value);
		}
		#endregion // ReadAutoFillElement
		#region WriteAutoFillElement

		/// <summary>
		/// Each flag writer forwards its name and the "x" prefix to WriteST_TrueFalseBlankElement.
		/// That helper decides whether any text is written.
		/// </summary>
		public static void WriteAutoFillElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.AutoFill,
				_NamespacePrefix, value);
		}
		#endregion // WriteAutoFillElement
		#endregion // AutoFill

		#region AutoLine

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string AutoLine = Namespace + "/" + "AutoLine";

		#endregion // Constant

		#region ReadAutoLineElement

		public static void ReadAutoLineElement(XmlPartManagerBase partManager, out bool value)
		{
			// Same path as AutoFill: the text of the current element is parsed by the shared flag
			// helper.
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.AutoLine, out value);
		}
		#endregion // ReadAutoLineElement
		#region WriteAutoLineElement

		public static void WriteAutoLineElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.AutoLine,
				_NamespacePrefix, value);
		}
		#endregion // WriteAutoLineElement
		#endregion // AutoLine

		#region AutoPict

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string AutoPict = Namespace + "/" + "AutoPict";

		#endregion // Constant

		#region ReadAutoPictElement

		public static void ReadAutoPictElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.AutoPict, out value);
		}
		#endregion // ReadAutoPictElement
		#region WriteAutoPictElement

		public static void WriteAutoPictElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.AutoPict,
				_NamespacePrefix, value);
		}
		#endregion // WriteAutoPictElement
		#endregion // AutoPict

		#region AutoScale

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string AutoScale = Namespace + "/" + "AutoScale";

		#endregion // Constant

		#region ReadAutoScaleElement

		public static void ReadAutoScaleElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.AutoScale, out value);
		}
		#endregion // ReadAutoScaleElement
		#region WriteAutoScaleElement

		public static void WriteAutoScaleElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.AutoScale,
				_NamespacePrefix, value);
		}
		#endregion // WriteAutoScaleElement
		#endregion // AutoScale

		#region Camera

		#region Constant

		/// <summary>
		/// Flag element name. The writer emits exactly this string as the element name.
		/// </summary>
		public const string Camera = Namespace + "/" + "Camera";

		#endregion // Constant

		#region ReadCameraElement

		public static void ReadCameraElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Camera, out value);
		}
		#endregion // ReadCameraElement
		#region WriteCameraElement

		public static void WriteCameraElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Camera,
				_NamespacePrefix, value);
		}
		#endregion // WriteCameraElement
		#endregion // Camera

		#region Cancel

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Cancel = Namespace + "/" + "Cancel";

		#endregion // Constant

		#region ReadCancelElement

		/// <summary>
		/// Uses the shared flag helper, so its true/false mapping matches every other flag element.
		/// </summary>
		public static void ReadCancelElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Cancel, out value);
		}
		#endregion // ReadCancelElement
		#region WriteCancelElement

		public static void WriteCancelElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Cancel,
				_NamespacePrefix, value);
		}
		#endregion // WriteCancelElement
		#endregion // Cancel


		#region CF

		#region Constant

		/// <summary>
		/// Name of the element whose text holds an ST_CF member, rather than a flag or plain text.
		/// </summary>
		public const string CF = Namespace + "/" + "CF";

		#endregion // Constant

		#region ReadCFElement

		/// <summary>
		/// Gets its result by parsing the current element's text with ParseAttributeEnumValue.
		/// Although that helper's name refers to attributes, here it is applied to the element
		/// value.
		/// </summary>
		public static void ReadCFElement(XmlPartManagerBase partManager, out ST_CF value)
        {
            QualifiedNameInfo qualifiedName;
            string name;

            foreach (AttributeValue attribValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                qualifiedName = attribValue.AttributeName;
                name = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);
            }

			// ST_CF.PictOld is passed as the default argument. Which inputs, such as empty or
			// unknown text, fall back to it is decided by ParseAttributeEnumValue.
			value = ParseAttributeEnumValue<ST_CF>(partManager.XmlReadManager.CurrentElementValue, ST_CF.PictOld);

		}
		#endregion // ReadCFElement
		#region WriteCFElement

		/// <summary>
		/// Writes the element and then its enum text. Unlike the flag writer, the string from
		/// GetEnumAttributeString is written even when it is empty.
		/// </summary>
		public static void WriteCFElement(XmlPartManagerBase partManager, ST_CF value)
		{
			partManager.XmlWriteManager.WriteStartElement(
				ExcelNamespace.CF,
				_NamespacePrefix);

            // GetEnumAttributeString is the write-side partner of the ParseAttributeEnumValue call
            // in ReadCFElement.
            partManager.XmlWriteManager.WriteValue(GetEnumAttributeString<ST_CF>(value));
		}
		#endregion // WriteCFElement
		#endregion // CF

		#region ClientData

		#region Constant

		/// <summary>
		/// Name of the only element here whose data is carried in an attribute rather than in its
		/// text.
		/// </summary>
		public const string ClientData = Namespace + "/" + "ClientData";

		#endregion // Constant

		#region ReadClientDataElement

		/// <summary>
		/// Reads only the ObjectType attribute of the current element. The element's text and any
		/// other attributes are ignored.
		/// </summary>
		public static void ReadClientDataElement(XmlPartManagerBase partManager, out ST_ObjectType ObjectTypeValue)
		{
			QualifiedNameInfo qualifiedName;
			string name;

			// Button is the result when the element has no ObjectType attribute, or when no
			// attribute name resolves.
			ObjectTypeValue = ST_ObjectType.Button;

			foreach (AttributeValue attribValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				qualifiedName = attribValue.AttributeName;

				// Attributes whose strict qualified name comes back null are skipped. Because the
				// name is compared against the bare "ObjectType", only an attribute that resolves
				// to that unprefixed name matches.
				if (null != (name = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager)))
				switch (name)
				{

					case ObjectType_Attribute: 

						// The value held so far is passed as the default argument. If ObjectType
						// appears more than once, each match overwrites the previous result, so
						// the last one decides.
						ObjectTypeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_ObjectType>(attribValue.Value, ObjectTypeValue);

						break;

				}


			}

		}
		#endregion // ReadClientDataElement
		#region WriteClientDataElement

		/// <summary>
		/// Writes the element and its ObjectType attribute together. The attribute belongs to the
		/// start tag just opened, so it must be written before any content is added to the element.
		/// </summary>
		public static void WriteClientDataElement(XmlPartManagerBase partManager, ST_ObjectType ObjectTypeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(
				ExcelNamespace.ClientData,
				_NamespacePrefix);

			// Converts the enum with the base helper that is the counterpart of the
			// ParseAttributeEnumValue call used on read.
			string stObjectTypeValueString = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_ObjectType>(ObjectTypeValue);
			partManager.XmlWriteManager.WriteAttribute(
				ObjectType_Attribute, stObjectTypeValueString);
		}
		#endregion // WriteClientDataElement
		#endregion // ClientData

		#region ColHidden

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string ColHidden = Namespace + "/" + "ColHidden";

		#endregion // Constant

		#region ReadColHiddenElement

		/// <summary>
		/// Uses the shared flag helper. The result depends only on the current element's text.
		/// </summary>
		public static void ReadColHiddenElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.ColHidden, out value);
		}
		#endregion // ReadColHiddenElement
		#region WriteColHiddenElement

		public static void WriteColHiddenElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.ColHidden,
				_NamespacePrefix, value);
		}
		#endregion // WriteColHiddenElement
		#endregion // ColHidden

		#region Colored

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Colored = Namespace + "/" + "Colored";

		#endregion // Constant

		#region ReadColoredElement

		public static void ReadColoredElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Colored, out value);
		}
		#endregion // ReadColoredElement
		#region WriteColoredElement

		public static void WriteColoredElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Colored,
				_NamespacePrefix, value);
		}
		#endregion // WriteColoredElement
		#endregion // Colored

		#region Column

		#region Constant

		/// <summary>
		/// Column and Row are the only integer elements in this class.
		/// </summary>
		public const string Column = Namespace + "/" + "Column";

		#endregion // Constant

		#region ReadColumnElement

		/// <summary>
		/// The base int helper converts the element text. Any handling of non-numeric or
		/// out-of-range text happens there, not here.
		/// </summary>
		public static void ReadColumnElement(XmlPartManagerBase partManager, out int value)
		{
			ReadXmlIntElement(partManager, Column, out value);
		}
		#endregion // ReadColumnElement
		#region WriteColumnElement

		/// <summary>
		/// The int is formatted by the base helper and written under the "x" prefix.
		/// </summary>
		public static void WriteColumnElement(XmlPartManagerBase partManager, int value)
		{
			WriteXmlIntElement(
				partManager,
				ExcelNamespace.Column,
				_NamespacePrefix, value);
		}
		#endregion // WriteColumnElement
		#endregion // Column

		#region DDE

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string DDE = Namespace + "/" + "DDE";

		#endregion // Constant

		#region ReadDDEElement

		public static void ReadDDEElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.DDE, out value);
		}
		#endregion // ReadDDEElement
		#region WriteDDEElement

		public static void WriteDDEElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.DDE,
				_NamespacePrefix, value);
		}
		#endregion // WriteDDEElement
		#endregion // DDE

		#region Default

		#region Constant

		/// <summary>
		/// Flag element name. Inside this class, the identifier Default refers to this string
		/// constant.
		/// </summary>
		public const string Default = Namespace + "/" + "Default";

		#endregion // Constant

		#region ReadDefaultElement

		public static void ReadDefaultElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Default, out value);
		}
		#endregion // ReadDefaultElement
		#region WriteDefaultElement

		public static void WriteDefaultElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Default,
				_NamespacePrefix, value);
		}
		#endregion // WriteDefaultElement
		#endregion // Default

		#region DefaultSize

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string DefaultSize = Namespace + "/" + "DefaultSize";

		#endregion // Constant

		#region ReadDefaultSizeElement

		public static void ReadDefaultSizeElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.DefaultSize, out value);
		}
		#endregion // ReadDefaultSizeElement
		#region WriteDefaultSizeElement

		public static void WriteDefaultSizeElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.DefaultSize,
				_NamespacePrefix, value);
		}
		#endregion // WriteDefaultSizeElement
		#endregion // DefaultSize

		#region Disabled

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Disabled = Namespace + "/" + "Disabled";

		#endregion // Constant

		#region ReadDisabledElement

		public static void ReadDisabledElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Disabled, out value);
		}
		#endregion // ReadDisabledElement
		#region WriteDisabledElement

		public static void WriteDisabledElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Disabled,
				_NamespacePrefix, value);
		}
		#endregion // WriteDisabledElement
		#endregion // Disabled

		#region Dismiss

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Dismiss = Namespace + "/" + "Dismiss";

		#endregion // Constant

		#region ReadDismissElement

		public static void ReadDismissElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Dismiss, out value);
		}
		#endregion // ReadDismissElement
		#region WriteDismissElement

		public static void WriteDismissElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Dismiss,
				_NamespacePrefix, value);
		}
		#endregion // WriteDismissElement
		#endregion // Dismiss

		#region FirstButton

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string FirstButton = Namespace + "/" + "FirstButton";

		#endregion // Constant

		#region ReadFirstButtonElement

		public static void ReadFirstButtonElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.FirstButton, out value);
		}
		#endregion // ReadFirstButtonElement
		#region WriteFirstButtonElement

		public static void WriteFirstButtonElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.FirstButton,
				_NamespacePrefix, value);
		}
		#endregion // WriteFirstButtonElement
		#endregion // FirstButton

		#region FmlaLink

		#region Constant

		/// <summary>
		/// Its text is kept as a plain string; no formula is parsed or checked in this class.
		/// </summary>
		public const string FmlaLink = Namespace + "/" + "FmlaLink";

		#endregion // Constant

		#region ReadFmlaLinkElement

		/// <summary>
		/// Returns the raw element text through the base string reader, unchanged by this class.
		/// </summary>
		public static void ReadFmlaLinkElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, ExcelNamespace.FmlaLink, out value);
		}
		#endregion // ReadFmlaLinkElement
		#region WriteFmlaLinkElement

		/// <summary>
		/// Writes the string as given. Any escaping of special characters is left to the base
		/// writer.
		/// </summary>
		public static void WriteFmlaLinkElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(
				partManager,
				ExcelNamespace.FmlaLink,
				_NamespacePrefix, value);
		}
		#endregion // WriteFmlaLinkElement
		#endregion // FmlaLink

		#region FmlaMacro

		#region Constant

		/// <summary>
		/// Like FmlaLink, its text is handled as an opaque string.
		/// </summary>
		public const string FmlaMacro = Namespace + "/" + "FmlaMacro";

		#endregion // Constant

		#region ReadFmlaMacroElement

		public static void ReadFmlaMacroElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, ExcelNamespace.FmlaMacro, out value);
		}
		#endregion // ReadFmlaMacroElement
		#region WriteFmlaMacroElement

		public static void WriteFmlaMacroElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(
				partManager,
				ExcelNamespace.FmlaMacro,
				_NamespacePrefix, value);
		}
		#endregion // WriteFmlaMacroElement
		#endregion // FmlaMacro

		#region Help

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Help = Namespace + "/" + "Help";

		#endregion // Constant

		#region ReadHelpElement

		public static void ReadHelpElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Help, out value);
		}
		#endregion // ReadHelpElement
		#region WriteHelpElement

		public static void WriteHelpElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Help,
				_NamespacePrefix, value);
		}
		#endregion // WriteHelpElement
		#endregion // Help

		#region Horiz

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string Horiz = Namespace + "/" + "Horiz";

		#endregion // Constant

		#region ReadHorizElement

		public static void ReadHorizElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Horiz, out value);
		}
		#endregion // ReadHorizElement
		#region WriteHorizElement

		public static void WriteHorizElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Horiz,
				_NamespacePrefix, value);
		}
		#endregion // WriteHorizElement
		#endregion // Horiz

		#region JustLastX

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string JustLastX = Namespace + "/" + "JustLastX";

		#endregion // Constant

		#region ReadJustLastXElement

		public static void ReadJustLastXElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.JustLastX, out value);
		}
		#endregion // ReadJustLastXElement
		#region WriteJustLastXElement

		public static void WriteJustLastXElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.JustLastX,
				_NamespacePrefix, value);
		}
		#endregion // WriteJustLastXElement
		#endregion // JustLastX

		#region LockText

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string LockText = Namespace + "/" + "LockText";

		#endregion // Constant

		#region ReadLockTextElement

		public static void ReadLockTextElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.LockText, out value);
		}
		#endregion // ReadLockTextElement
		#region WriteLockTextElement

		public static void WriteLockTextElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.LockText,
				_NamespacePrefix, value);
		}
		#endregion // WriteLockTextElement
		#endregion // LockText

		#region Locked

		#region Constant

		/// <summary>
		/// Separate from LockText. Reading or writing one of these never affects the other.
		/// </summary>
		public const string Locked = Namespace + "/" + "Locked";

		#endregion // Constant

		#region ReadLockedElement

		public static void ReadLockedElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Locked, out value);
		}
		#endregion // ReadLockedElement
		#region WriteLockedElement

		public static void WriteLockedElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.Locked,
				_NamespacePrefix, value);
		}
		#endregion // WriteLockedElement
		#endregion // Locked

		#region MapOCX

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string MapOCX = Namespace + "/" + "MapOCX";

		#endregion // Constant

		#region ReadMapOCXElement

		public static void ReadMapOCXElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.MapOCX, out value);
		}
		#endregion // ReadMapOCXElement
		#region WriteMapOCXElement

		public static void WriteMapOCXElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.MapOCX,
				_NamespacePrefix, value);
		}
		#endregion // WriteMapOCXElement
		#endregion // MapOCX

		#region MoveWithCells

		#region Constant

		/// <summary>
		/// Flag element name. Its partner SizeWithCells is a separate element, read and written on
		/// its own.
		/// </summary>
		public const string MoveWithCells = Namespace + "/" + "MoveWithCells";

		#endregion // Constant

		#region ReadMoveWithCellsElement

		public static void ReadMoveWithCellsElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.MoveWithCells, out value);
		}
		#endregion // ReadMoveWithCellsElement
		#region WriteMoveWithCellsElement

		public static void WriteMoveWithCellsElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.MoveWithCells,
				_NamespacePrefix, value);
		}
		#endregion // WriteMoveWithCellsElement
		#endregion // MoveWithCells

		#region MultiLine

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string MultiLine = Namespace + "/" + "MultiLine";

		#endregion // Constant

		#region ReadMultiLineElement

		public static void ReadMultiLineElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.MultiLine, out value);
		}
		#endregion // ReadMultiLineElement
		#region WriteMultiLineElement

		public static void WriteMultiLineElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.MultiLine,
				_NamespacePrefix, value);
		}
		#endregion // WriteMultiLineElement
		#endregion // MultiLine

		#region NoThreeD

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string NoThreeD = Namespace + "/" + "NoThreeD";

		#endregion // Constant

		#region ReadNoThreeDElement

		public static void ReadNoThreeDElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.NoThreeD, out value);
		}
		#endregion // ReadNoThreeDElement
		#region WriteNoThreeDElement

		public static void WriteNoThreeDElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.NoThreeD,
				_NamespacePrefix, value);
		}
		#endregion // WriteNoThreeDElement
		#endregion // NoThreeD

		#region NoThreeD2

		#region Constant

		/// <summary>
		/// A distinct element from NoThreeD, with its own name constant. Reading one never sets the
		/// other.
		/// </summary>
		public const string NoThreeD2 = Namespace + "/" + "NoThreeD2";

		#endregion // Constant

		#region ReadNoThreeD2Element

		public static void ReadNoThreeD2Element(XmlPartManagerBase partManager, out bool value)
		{
		    ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.NoThreeD2, out value);
		}
		#endregion // ReadNoThreeD2Element
		#region WriteNoThreeD2Element

		public static void WriteNoThreeD2Element(XmlPartManagerBase partManager, bool value)
		{
		    WriteST_TrueFalseBlankElement(
		        partManager,
		        ExcelNamespace.NoThreeD2,
		        _NamespacePrefix, value);
		}
		#endregion // WriteNoThreeD2Element
		#endregion // NoThreeD2

		#region PrintObject

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string PrintObject = Namespace + "/" + "PrintObject";

		#endregion // Constant

		#region ReadPrintObjectElement

		public static void ReadPrintObjectElement(XmlPartManagerBase partManager, out bool value)
		{
            ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.PrintObject, out value);
		}
		#endregion // ReadPrintObjectElement
		#region WritePrintObjectElement

		public static void WritePrintObjectElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.PrintObject,
				_NamespacePrefix, value);
		}
		#endregion // WritePrintObjectElement
		#endregion // PrintObject

		#region RecalcAlways

		#region Constant

		public const string RecalcAlways = Namespace + "/" + "RecalcAlways";

		#endregion // Constant

		#region ReadRecalcAlwaysElement

		public static void ReadRecalcAlwaysElement(XmlPartManagerBase partManager, out bool value)
        {
            // Passes the unqualified constant name. Inside this class it resolves to the same
            // field as ExcelNamespace.RecalcAlways, so the behaviour matches the other flag
            // readers.
            ReadST_TrueFalseBlankElement(partManager, RecalcAlways, out value);
		}
		#endregion // ReadRecalcAlwaysElement
		#region WriteRecalcAlwaysElement

		public static void WriteRecalcAlwaysElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.RecalcAlways,
				_NamespacePrefix, value);
		}
		#endregion // WriteRecalcAlwaysElement
		#endregion // RecalcAlways

		#region Row

		#region Constant

		/// <summary>
		/// The second integer element, read and written the same way as Column.
		/// </summary>
		public const string Row = Namespace + "/" + "Row";

		#endregion // Constant

		#region ReadRowElement

		public static void ReadRowElement(XmlPartManagerBase partManager, out int value)
		{
			// Uses the bare constant Row, the same field the writer reaches as ExcelNamespace.Row.
			ReadXmlIntElement(partManager, Row, out value);
		}
		#endregion // ReadRowElement
		#region WriteRowElement

		public static void WriteRowElement(XmlPartManagerBase partManager, int value)
		{
			WriteXmlIntElement(
				partManager,
				ExcelNamespace.Row,
				_NamespacePrefix, value);
		}
		#endregion // WriteRowElement
		#endregion // Row

		#region RowHidden

		#region Constant

		/// <summary>
		/// Flag element name, independent of ColHidden.
		/// </summary>
		public const string RowHidden = Namespace + "/" + "RowHidden";

		#endregion // Constant

		#region ReadRowHiddenElement

		public static void ReadRowHiddenElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.RowHidden, out value);
		}
		#endregion // ReadRowHiddenElement
		#region WriteRowHiddenElement

		public static void WriteRowHiddenElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.RowHidden,
				_NamespacePrefix, value);
		}
		#endregion // WriteRowHiddenElement
		#endregion // RowHidden

		#region SecretEdit

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string SecretEdit = Namespace + "/" + "SecretEdit";

		#endregion // Constant

		#region ReadSecretEditElement

		public static void ReadSecretEditElement(XmlPartManagerBase partManager, out bool value)
		{
			// Only the flag is read here; the shared helper handles it like any other flag.
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.SecretEdit, out value);
		}
		#endregion // ReadSecretEditElement
		#region WriteSecretEditElement

		public static void WriteSecretEditElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.SecretEdit,
				_NamespacePrefix, value);
		}
		#endregion // WriteSecretEditElement
		#endregion // SecretEdit

		#region SizeWithCells

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string SizeWithCells = Namespace + "/" + "SizeWithCells";

		#endregion // Constant

		#region ReadSizeWithCellsElement

		public static void ReadSizeWithCellsElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.SizeWithCells, out value);
		}
		#endregion // ReadSizeWithCellsElement
		#region WriteSizeWithCellsElement

		public static void WriteSizeWithCellsElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.SizeWithCells,
				_NamespacePrefix, value);
		}
		#endregion // WriteSizeWithCellsElement
		#endregion // SizeWithCells

		#region TextHAlign

		#region Constant

		/// <summary>
		/// Alignment is kept as raw text. It is not mapped to an alignment type or validated in
		/// this class.
		/// </summary>
		public const string TextHAlign = Namespace + "/" + "TextHAlign";

		#endregion // Constant

		#region ReadTextHAlignElement

		/// <summary>
		/// Returns whatever text the base string reader yields, so unknown alignment words pass
		/// through unchanged.
		/// </summary>
		public static void ReadTextHAlignElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, ExcelNamespace.TextHAlign, out value);
		}
		#endregion // ReadTextHAlignElement
		#region WriteTextHAlignElement

		public static void WriteTextHAlignElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(
				partManager,
				ExcelNamespace.TextHAlign,
				_NamespacePrefix, value);
		}
		#endregion // WriteTextHAlignElement
		#endregion // TextHAlign

		#region TextVAlign

		#region Constant

		/// <summary>
		/// Vertical counterpart of TextHAlign, using the same string handling.
		/// </summary>
		public const string TextVAlign = Namespace + "/" + "TextVAlign";

		#endregion // Constant

		#region ReadTextVAlignElement

		public static void ReadTextVAlignElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, ExcelNamespace.TextVAlign, out value);
		}
		#endregion // ReadTextVAlignElement
		#region WriteTextVAlignElement

		public static void WriteTextVAlignElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(
				partManager,
				ExcelNamespace.TextVAlign,
				_NamespacePrefix, value);
		}
		#endregion // WriteTextVAlignElement
		#endregion // TextVAlign

		#region UIObj

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string UIObj = Namespace + "/" + "UIObj";

		#endregion // Constant

		#region ReadUIObjElement

		public static void ReadUIObjElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.UIObj, out value);
		}
		#endregion // ReadUIObjElement
		#region WriteUIObjElement

		public static void WriteUIObjElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.UIObj,
				_NamespacePrefix, value);
		}
		#endregion // WriteUIObjElement
		#endregion // UIObj

		#region VScroll

		#region Constant

		/// <summary>
		/// Flag element name, built the same way as AutoFill.
		/// </summary>
		public const string VScroll = Namespace + "/" + "VScroll";

		#endregion // Constant

		#region ReadVScrollElement

		public static void ReadVScrollElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.VScroll, out value);
		}
		#endregion // ReadVScrollElement
		#region WriteVScrollElement

		public static void WriteVScrollElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.VScroll,
				_NamespacePrefix, value);
		}
		#endregion // WriteVScrollElement
		#endregion // VScroll

		#region ValidIds

		#region Constant

		/// <summary>
		/// Handled as a flag like the others, so its text must be in a form ST_TrueFalseBlank can
		/// parse.
		/// </summary>
		public const string ValidIds = Namespace + "/" + "ValidIds";

		#endregion // Constant

		#region ReadValidIdsElement

		public static void ReadValidIdsElement(XmlPartManagerBase partManager, out bool value)
		{
			ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.ValidIds, out value);
		}
		#endregion // ReadValidIdsElement
		#region WriteValidIdsElement

		public static void WriteValidIdsElement(XmlPartManagerBase partManager, bool value)
		{
			WriteST_TrueFalseBlankElement(
				partManager,
				ExcelNamespace.ValidIds,
				_NamespacePrefix, value);
		}
		#endregion // WriteValidIdsElement
		#endregion // ValidIds

		#region Visible

		#region Constant

		/// <summary>
		/// Last flag element name, built like the others.
		/// </summary>
		public const string Visible = Namespace + "/" + "Visible";

		#endregion // Constant

		#region ReadVisibleElement

		/// <summary>
		/// Goes through the shared flag helper, like every other flag reader.
		/// </summary>
		public static void ReadVisibleElement(XmlPartManagerBase partManager, out bool value)
		{
		    ReadST_TrueFalseBlankElement(partManager, ExcelNamespace.Visible, out value);
		}
		#endregion // ReadVisibleElement
		#region WriteVisibleElement

		/// <summary>
		/// Writes through the shared flag helper. When the converted form of the value is empty,
		/// the element is written with no text.
		/// </summary>
		public static void WriteVisibleElement(XmlPartManagerBase partManager, bool value)
		{
		    WriteST_TrueFalseBlankElement(
		        partManager,
		        ExcelNamespace.Visible,
		        _NamespacePrefix, value);
		}
		#endregion // WriteVisibleElement
		#endregion // Visible
		#endregion
	}
}
