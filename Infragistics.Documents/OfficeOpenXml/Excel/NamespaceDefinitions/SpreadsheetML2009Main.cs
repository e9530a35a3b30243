/*
 * Maps the x14 extension namespace of SpreadsheetML to paired read and write helpers for its data
 * validation, OLE item and slicer elements. Each Read method walks the attributes of the current
 * element of the part manager's reader and resolves each name to its strict qualified form through
 * the document manager. It hands parsed values back through out parameters that start at defaults.
 * The Write methods open the element under the fixed prefix, and those with attributes omit flags
 * and enums equal to the reader's defaults, so such values survive a write and read back
 * unchanged. No writer closes its element; the caller adds content and ends it, while the private
 * constructor leaves Instance as the only object exposing the URI and prefix overrides.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	/// <summary>
	/// Class that represents the spreadsheetml2009main namespace definition
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "The name 'SpreadsheetML2009Main' matches the W3C namespace name: 'spreadsheetml2009main'")]
	internal sealed class SpreadsheetML2009Main : Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions.XmlNamespaceDefinitionBase
	{
		/// <summary>
		/// Singleton instance of this namespace definition class.
		/// </summary>
		public static readonly Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions.SpreadsheetML2009Main Instance = new Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions.SpreadsheetML2009Main ();
		
		
		#region Namespace and NamespacePrefix

		/// <summary>
		/// The namespace bound to the prefix. Access the namespace by calling GetNamespaceUri.
		/// </summary>
		private const string Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";

		/// <summary>
		/// The prefix bound to the namespace. Access the prefix by calling the NamespacePrefix property
		/// </summary>
		private const string _NamespacePrefix = "x14";
		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string dataValidation = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/dataValidation";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string dataValidations = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/dataValidations";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string formula1 = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/formula1";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string formula2 = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/formula2";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string oleItem = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/oleItem";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string slicer = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/slicer";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string slicerCache = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/slicerCache";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string slicerCaches = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/slicerCaches";

		/// <summary>
		/// The name of the related markup element
		/// </summary>
		public const string slicerList = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main/slicerList";
		/// <summary>
		/// Unqualified local attribute names that the Read switches compare against resolved strict
		/// names and the Write methods pass to WriteAttribute; being private, they are used only
		/// inside this class.
		/// </summary>
		private const string advise_Attribute = "advise";
		private const string allowBlank_Attribute = "allowBlank";
		private const string count_Attribute = "count";
		private const string disablePrompts_Attribute = "disablePrompts";
		private const string error_Attribute = "error";
		private const string errorStyle_Attribute = "errorStyle";
		private const string errorTitle_Attribute = "errorTitle";
		private const string icon_Attribute = "icon";
		private const string imeMode_Attribute = "imeMode";
		private const string name_Attribute = "name";
		private const string operator_Attribute = "operator";
		private const string preferPic_Attribute = "preferPic";
		private const string prompt_Attribute = "prompt";
		private const string promptTitle_Attribute = "promptTitle";
		private const string showDropDown_Attribute = "showDropDown";
		private const string showErrorMessage_Attribute = "showErrorMessage";
		private const string showInputMessage_Attribute = "showInputMessage";
		private const string type_Attribute = "type";
		private const string xWindow_Attribute = "xWindow";
		private const string yWindow_Attribute = "yWindow";
		/// <summary>
		/// DataValidat
		/// </summary>
		public const string DataValidationsUri = "{CCE6A557-97BC-4b89-ADB6-D9C93CAAB3DF}";

		/// <summary>
		/// Slicer Cach
		/// </summary>
		public const string SlicerCacheUri = "{BBE1A952-AA13-448e-AADC-164F8A28A991}";

		/// <summary>
		/// Slicer List
		/// </summary>
		public const string SlicerListUri = "{A8765BA9-456A-4dab-B4F3-ACF838C121DE}";

		// non-public constructor.
		private SpreadsheetML2009Main() { }

		/// <summary>
		/// Gets the namespace uri based on the conformance class.
		/// </summary>
		/// <param name="conformance">The conformance class for which to respond with the namespace.</param>
		/// <returns>A string representing the namespace.</returns>
		public override string GetNamespaceUri(Infragistics.Documents.OfficeOpenXml.Core.ST_ConformanceClass conformance)
		{
			// Both conformance classes fall through to one return, so strict and transitional
			// documents get the same namespace URI from this definition.
			switch (conformance)
			{
				case Infragistics.Documents.OfficeOpenXml.Core.ST_ConformanceClass.transitional:
				case Infragistics.Documents.OfficeOpenXml.Core.ST_ConformanceClass.strict:
				// The default label also catches any value outside the two named members, such as
				// an enum cast from an out-of-range integer, so this method never throws and
				// always returns Namespace.
				default:
				return Namespace;
			}
			
		}
		
		/// <summary>
		/// Gets the prefix used for this namespace.
		/// </summary>
		public override string NamespacePrefix
		{
			get
			{
				// The prefix is constant regardless of conformance; the Write methods below use
				// the same constant directly rather than this property when opening elements.
				return _NamespacePrefix;
			}
		}
		#endregion Namespace and NamespacePrefix
		
		
		#region Elements and Attributes
		// [Word.2010.ExCell.Style 7.2.2.11],  [Word.2010.ExCell.Style 7.2.3.2]

		public static void ReadDataValidationElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out ST_DataValidationType typeValue, out ST_DataValidationErrorStyle errorStyleValue, out ST_DataValidationImeMode imeModeValue, out ST_DataValidationOperator operatorValue, out bool allowBlankValue, out bool showDropDownValue, out bool showInputMessageValue, out bool showErrorMessageValue, out string errorTitleValue, out string errorValue, out string promptTitleValue, out string promptValue)
		{
			// These defaults must stay equal to the optional parameter defaults of
			// WriteDataValidationElement, because the writer drops attributes that equal them: an
			// operator of between is not written, and reading that element back with no operator
			// attribute yields between again. Changing one side alone would alter values on a
			// round trip.
			typeValue = ST_DataValidationType.none;
			errorStyleValue = ST_DataValidationErrorStyle.stop;
			imeModeValue = ST_DataValidationImeMode.noControl;
			operatorValue = ST_DataValidationOperator.between;
			allowBlankValue = false;
			showDropDownValue = false;
			showInputMessageValue = false;
			showErrorMessageValue = false;
			errorTitleValue = null;
			errorValue = null;
			promptTitleValue = null;
			promptValue = null;
			// Attributes are visited in the order the reader supplies them; an unknown name
			// matches no case and is skipped, and if a name appeared twice the later value would
			// overwrite the earlier one.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				// Matching uses the strict qualified name resolved by the document manager rather
				// than the raw attribute name, so the case labels are compared with that resolved
				// form; the local attributeName is not consulted.
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
					case SpreadsheetML2009Main.type_Attribute:
					// The value held so far, initially the default none, is handed to
					// ParseAttributeEnumValue alongside the attribute text, with the enum type
					// parameter naming which enum the text is read as.
					typeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationType>(attributeValue.Value, typeValue);
					break;
					case SpreadsheetML2009Main.errorStyle_Attribute:
					errorStyleValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationErrorStyle>(attributeValue.Value, errorStyleValue);
					break;
					case SpreadsheetML2009Main.imeMode_Attribute:
					imeModeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationImeMode>(attributeValue.Value, imeModeValue);
					break;
					case SpreadsheetML2009Main.operator_Attribute:
					operatorValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationOperator>(attributeValue.Value, operatorValue);
					break;
					case SpreadsheetML2009Main.allowBlank_Attribute:
					// The ST_OnOff.Parse result is cast to bool, so each flag ends as true or
					// false; a flag remains false when its attribute is absent or parses to false.
					allowBlankValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.showDropDown_Attribute:
					showDropDownValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.showInputMessage_Attribute:
					showInputMessageValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.showErrorMessage_Attribute:
					showErrorMessageValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.errorTitle_Attribute:
					// Text attributes are copied as given with no parsing; one that is absent
					// leaves its output null.
					errorTitleValue = attributeValue.Value;
					break;
					case SpreadsheetML2009Main.error_Attribute:
					errorValue = attributeValue.Value;
					break;
					case SpreadsheetML2009Main.promptTitle_Attribute:
					promptTitleValue = attributeValue.Value;
					break;
					case SpreadsheetML2009Main.prompt_Attribute:
					promptValue = attributeValue.Value;
					break;
				}
			}
		}
		
		// [Word.2010.ExCell.Style 7.2.2.11], [Word.2010.ExCell.Style 7.2.3.2]
		public static void WriteDataValidationElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, ST_DataValidationType typeValue = ST_DataValidationType.none, ST_DataValidationErrorStyle errorStyleValue = ST_DataValidationErrorStyle.stop, ST_DataValidationImeMode imeModeValue = ST_DataValidationImeMode.noControl, ST_DataValidationOperator operatorValue = ST_DataValidationOperator.between, bool allowBlankValue = false, bool showDropDownValue = false, bool showInputMessageValue = false, bool showErrorMessageValue = false, string errorTitleValue = null, string errorValue = null, string promptTitleValue = null, string promptValue = null)
		{
			// Opens the element under the x14 prefix and leaves it open: no end element is written
			// here, so the caller writes any child content and closes it. The attribute writes
			// below must happen before any such content.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.dataValidation, SpreadsheetML2009Main._NamespacePrefix);
			string attributeValue;
			// Each enum and flag is written only when it differs from its default, matching the
			// starting values of ReadDataValidationElement; for example type none, errorStyle
			// stop, imeMode noControl and operator between together produce no enum attributes at
			// all.
			if (typeValue != ST_DataValidationType.none)
			{
				attributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(typeValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.type_Attribute, attributeValue);
			}
			if (errorStyleValue != ST_DataValidationErrorStyle.stop)
			{
				attributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(errorStyleValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.errorStyle_Attribute, attributeValue);
			}
			if (imeModeValue != ST_DataValidationImeMode.noControl)
			{
				attributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(imeModeValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.imeMode_Attribute, attributeValue);
			}
			if (operatorValue != ST_DataValidationOperator.between)
			{
				attributeValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(operatorValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.operator_Attribute, attributeValue);
			}
			// Flags are serialized through ST_OnOff.ToString only when true, so a false flag never
			// appears in the output and reads back as false from the reader's default.
			if (allowBlankValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(allowBlankValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.allowBlank_Attribute, attributeValue);
			}
			if (showDropDownValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(showDropDownValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.showDropDown_Attribute, attributeValue);
			}
			if (showInputMessageValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(showInputMessageValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.showInputMessage_Attribute, attributeValue);
			}
			if (showErrorMessageValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(showErrorMessageValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.showErrorMessage_Attribute, attributeValue);
			}
			// The four text attributes are passed to WriteAttribute with no default check, unlike
			// the enums and flags above; what happens to a null value is left to WriteAttribute.
			attributeValue = errorTitleValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.errorTitle_Attribute, attributeValue);
			attributeValue = errorValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.error_Attribute, attributeValue);
			attributeValue = promptTitleValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.promptTitle_Attribute, attributeValue);
			attributeValue = promptValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.prompt_Attribute, attributeValue);
		}
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void ReadDataValidationsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out bool disablePromptsValue, out uint? xWindowValue, out uint? yWindowValue, out uint? countValue)
		{
			// All four outputs start unset, disablePrompts false and the three numbers null, so a
			// caller can tell an absent count from a count of zero.
			disablePromptsValue = false;
			xWindowValue = null;
			yWindowValue = null;
			countValue = null;
			// Same strict-name loop as the data validation reader; unrecognized attributes are
			// ignored and a repeated one keeps its last value.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
					case SpreadsheetML2009Main.disablePrompts_Attribute:
					disablePromptsValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.xWindow_Attribute:
					// uint.Parse with the invariant culture accepts plain digits such as 120
					// regardless of the machine's locale; text such as 4294967296, beyond
					// uint.MaxValue, throws OverflowException and non-numeric text throws
					// FormatException, neither of which is caught here.
					xWindowValue = uint.Parse(attributeValue.Value, System.Globalization.CultureInfo.InvariantCulture);
					break;
					case SpreadsheetML2009Main.yWindow_Attribute:
					yWindowValue = uint.Parse(attributeValue.Value, System.Globalization.CultureInfo.InvariantCulture);
					break;
					case SpreadsheetML2009Main.count_Attribute:
					countValue = uint.Parse(attributeValue.Value, System.Globalization.CultureInfo.InvariantCulture);
					break;
				}
			}
		}
		
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void WriteDataValidationsElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, bool disablePromptsValue = false, uint? xWindowValue = null, uint? yWindowValue = null, uint? countValue = null)
		{
			// Leaves the element open so the caller can write its child elements and then close
			// it.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.dataValidations, SpreadsheetML2009Main._NamespacePrefix);
			string attributeValue;
			if (disablePromptsValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(disablePromptsValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.disablePrompts_Attribute, attributeValue);
			}
			// Null means absent, so each number is written only when it has a value; zero is still
			// written, as "0", because only null is skipped. Formatting with the invariant culture
			// mirrors the invariant parse in ReadDataValidationsElement, so the text reads back to
			// the same number.
			if (xWindowValue != null)
			{
				attributeValue = xWindowValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.xWindow_Attribute, attributeValue);
			}
			if (yWindowValue != null)
			{
				attributeValue = yWindowValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.yWindow_Attribute, attributeValue);
			}
			if (countValue != null)
			{
				attributeValue = countValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.count_Attribute, attributeValue);
			}
		}
		// [Word.2010.ExCell.Style 7.2.2.11]
		[Conditional("DEBUG")]
		public static void ReadFormula1Element(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Conditional("DEBUG") removes calls to this method from builds without the DEBUG
			// symbol, so it runs only in debug builds; the loop resolves each attribute's strict
			// name, but the switch has no cases, so nothing is read or returned.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
				}
			}
		}
		
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void WriteFormula1Element(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Writes only the start tag with no attributes; the caller supplies the content and
			// the end of the element.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.formula1, SpreadsheetML2009Main._NamespacePrefix);
		}
		// [Word.2010.ExCell.Style 7.2.2.11]
		[Conditional("DEBUG")]
		public static void ReadFormula2Element(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// As with ReadFormula1Element, this runs only in DEBUG builds and recognizes no
			// attributes.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
				}
			}
		}
		
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void WriteFormula2Element(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Like WriteFormula1Element, only the open start tag is written.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.formula2, SpreadsheetML2009Main._NamespacePrefix);
		}
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void ReadOleItemElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out string nameValue, out bool iconValue, out bool adviseValue, out bool preferPicValue)
		{
			// Starting values match the optional defaults of WriteOleItemElement, so flags left
			// false are omitted on write and restored as false here.
			nameValue = null;
			iconValue = false;
			adviseValue = false;
			preferPicValue = false;
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
					case SpreadsheetML2009Main.name_Attribute:
					nameValue = attributeValue.Value;
					break;
					case SpreadsheetML2009Main.icon_Attribute:
					iconValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.advise_Attribute:
					adviseValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
					case SpreadsheetML2009Main.preferPic_Attribute:
					preferPicValue = (bool)Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.Parse(attributeValue.Value);
					break;
				}
			}
		}
		
		// [Word.2010.ExCell.Style 7.2.2.11]
		public static void WriteOleItemElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, string nameValue = null, bool iconValue = false, bool adviseValue = false, bool preferPicValue = false)
		{
			// Opens oleItem under x14 and, like the other writers, leaves it open for the caller.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.oleItem, SpreadsheetML2009Main._NamespacePrefix);
			string attributeValue;
			// name is written unconditionally and first, while icon, advise and preferPic appear
			// only when true; for example icon true with the other two false writes name and icon
			// only.
			attributeValue = nameValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.name_Attribute, attributeValue);
			if (iconValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(iconValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.icon_Attribute, attributeValue);
			}
			if (adviseValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(adviseValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.advise_Attribute, attributeValue);
			}
			if (preferPicValue != false)
			{
				attributeValue = Infragistics.Documents.OfficeOpenXml.Core.ST_OnOff.ToString(preferPicValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetML2009Main.preferPic_Attribute, attributeValue);
			}
		}
		// [SlicerCachePart 2.4.15]
		public static void ReadSlicerElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out string idValue)
		{
			// The relationship id starts null and stays null when the element carries none, so a
			// caller can detect a slicer without a part reference.
			idValue = null;
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
					// The id attribute belongs to the relationships namespace, so its strict name
					// is matched as the full namespace-qualified string rather than as an
					// unprefixed local name.
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
					idValue = attributeValue.Value;
					break;
				}
			}
		}
		
		// [SlicerCachePart 2.4.15]
		public static void WriteSlicerElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, string idValue)
		{
			// The id is written under its full namespace-qualified relationships name, and the
			// element stays open for the caller to close.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.slicer, SpreadsheetML2009Main._NamespacePrefix);
			string attributeValue;
			attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
		}
		// [Excel.1/2010.WBK 6.1.1.5]
		public static void ReadSlicerCacheElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, out string idValue)
		{
			// Same pattern as ReadSlicerElement, applied to slicerCache, again matching the
			// relationship id by its full strict name.
			idValue = null;
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
					idValue = attributeValue.Value;
					break;
				}
			}
		}
		
		// [Excel.1/2010.WBK 6.1.1.5]
		public static void WriteSlicerCacheElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager, string idValue)
		{
			// Mirrors WriteSlicerElement for slicerCache, writing only the relationship id and
			// leaving the element open.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.slicerCache, SpreadsheetML2009Main._NamespacePrefix);
			string attributeValue;
			attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
		}
		// [SlicerCachePart 2.4.17]
		[Conditional("DEBUG")]
		public static void ReadSlicerCachesElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Debug-only like the other empty readers; no attributes of slicerCaches are
			// recognized.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
				}
			}
		}
		
		// [SlicerCachePart 2.4.17]
		public static void WriteSlicerCachesElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Writes the container's start tag only; its contents and end tag come from the
			// caller.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.slicerCaches, SpreadsheetML2009Main._NamespacePrefix);
		}
		// [Excel.1/2010.WBK 6.1.1.10]
		[Conditional("DEBUG")]
		public static void ReadSlicerListElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Debug-only, recognizing no attributes of slicerList.
			foreach (Infragistics.Documents.OfficeOpenXml.Core.AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			{
				Infragistics.Documents.OfficeOpenXml.Core.QualifiedNameInfo attributeName = attributeValue.AttributeName;
				string attributeStrictName = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeStrictName)
				{
				}
			}
		}
		
		// [Excel.1/2010.WBK 6.1.1.10]
		public static void WriteSlicerListElement(Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Opens slicerList with no attributes; the caller writes its contents and closes it.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetML2009Main.slicerList, SpreadsheetML2009Main._NamespacePrefix);
		}
		#endregion Elements and Attributes
	}
}
