/*
 * Static helpers on the partial SpreadsheetMLMain class move sheet-level SpreadsheetML elements
 * between XML and plain method arguments. Each Write method opens its element through
 * partManager.XmlWriteManager. It writes required attributes on every call and optional ones only
 * when they differ from the parameter's default. No Write method writes an end element, so any
 * children and the closing tag come from the caller. Each Read method works on
 * partManager.XmlReadManager.CurrentElementAttributes: it first gives every out value a default,
 * which matches the writer's default wherever the writer omits that attribute, then overwrites the
 * values whose attributes are present, so omitted attributes round-trip. Numbers use the invariant
 * culture and flags pass through ST_OnOff, while ShouldReadStrictSheetProtectionElement chooses
 * how sheetProtection is read from the document's conformance and attributes.
 */
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Diagnostics;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
	{
		#region WriteSheetCalcPrElement

		/// <summary>
		/// Opens sheetCalcPr and writes fullCalcOnLoad only when it is true, so the default
		/// argument produces the element with no attributes. No end element is written here.
		/// </summary>
		public static void WriteSheetCalcPrElement(XmlPartManagerBase partManager, bool fullCalcOnLoadValue = false)
		{
			// The element is opened before any attribute is written, because WriteAttribute calls
			// apply to the element most recently started on the same write manager.
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetCalcPr);

			// OptionalAttribute - writing conditionally
			if (fullCalcOnLoadValue != default(bool))
			{
                // The bool is cast to ST_OnOff and formatted by ST_OnOff's static ToString; the
                // readers below parse flags with ST_OnOff.Parse, so both directions go through the
                // same type.
                string attributeValue = ST_OnOff.ToString((ST_OnOff)fullCalcOnLoadValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.fullCalcOnLoad_Attribute, attributeValue);
			}


		}
		#endregion // WriteSheetCalcPrElement

		#region ReadSheetDataElement

		/// <summary>
		/// Conditional("DEBUG") makes the compiler drop every call to this overload in builds
		/// without DEBUG defined. It returns nothing, and each attribute's strict name is resolved
		/// without matching any case.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadSheetDataElement(XmlPartManagerBase partManager)
		{
			// CurrentElementAttributes refers to the element the read manager is positioned on, so
			// the caller must have moved onto sheetData before calling.
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}
		#endregion // ReadSheetDataElement

		#region WriteSheetDataElement

		/// <summary>
		/// This parameterless overload opens sheetData with no attributes; the overload taking
		/// sheetIdValue writes the same element name with a sheetId attribute.
		/// </summary>
		public static void WriteSheetDataElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetData);
		}
		#endregion // WriteSheetDataElement

		#region ReadSheetDataElement

		/// <summary>
		/// Reads sheetId and refreshError from the current element into out values. Both outs are
		/// assigned before the loop, so an absent sheetId yields 0 and an absent refreshError
		/// yields false, which is also the writer's default and is omitted. If an attribute appears
		/// twice, the last occurrence wins.
		/// </summary>
		public static void ReadSheetDataElement(XmlPartManagerBase partManager, out uint sheetIdValue, out bool refreshErrorValue)
		{
			sheetIdValue = 0;
			refreshErrorValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attribName = av.AttributeName;
				// Names are compared as the string GetStrictQualifiedName returns for the document
				// manager, so the case labels are the strict qualified names; attributes that
				// match no case are skipped.
				switch (attribName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.sheetId_Attribute:
						// uint.Parse with the invariant culture accepts only an unsigned whole
						// number: "3" gives 3, while "-1" or "4294967296" throws and ends the
						// read.
						sheetIdValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.refreshError_Attribute:
						// ST_OnOff.Parse turns the text into an ST_OnOff that is cast to bool, the
						// reverse of the writer's cast and ST_OnOff.ToString.
						refreshErrorValue = (bool)ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}
		#endregion // ReadSheetDataElement

		#region WriteSheetDataElement

		/// <summary>
		/// sheetId is required and written on every call in invariant format, 0 included;
		/// refreshError is written only when true.
		/// </summary>
		public static void WriteSheetDataElement(XmlPartManagerBase partManager, uint sheetIdValue, bool refreshErrorValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetData);

			string attributeValue = sheetIdValue.ToString(CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.sheetId_Attribute, attributeValue);

			// OptionalAttribute - writing conditionally
			if (refreshErrorValue != default(bool))
			{
                string attributeValueOptional = ST_OnOff.ToString((ST_OnOff)refreshErrorValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.refreshError_Attribute, attributeValueOptional);
			}
		}
		#endregion // WriteSheetDataElement

		#region ReadSheetDataSetElement

		/// <summary>
		/// Like the DEBUG-only sheetData reader, calls to this method disappear in builds without
		/// DEBUG, and no attribute value is taken from the element.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadSheetDataSetElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}
		#endregion // ReadSheetDataSetElement

		#region WriteSheetDataSetElement

		/// <summary>
		/// Opens sheetDataSet without attributes; anything inside it is written by the caller.
		/// </summary>
		public static void WriteSheetDataSetElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetDataSet);
		}
		#endregion // WriteSheetDataSetElement

		#region ReadSheetElement

		/// <summary>
		/// Reads a sheet element's name, sheetId, state and relationship id. When an attribute is
		/// absent, the strings stay null, sheetId stays 0 and state stays visible.
		/// </summary>
		public static void ReadSheetElement(XmlPartManagerBase partManager, out string nameValue, out uint sheetIdValue, out ST_SheetState stateValue, out string idValue)
		{
			nameValue = null;
			sheetIdValue = 0;
			stateValue = ST_SheetState.visible;
			idValue = null;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attribName = av.AttributeName;
				switch (attribName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.name_Attribute:
						nameValue = av.Value;
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.sheetId_Attribute:
						sheetIdValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.state_Attribute:
						// The current state value, which is visible unless an earlier state
						// attribute was read, is passed to ParseAttributeEnumValue as its second
						// argument.
						stateValue = ParseAttributeEnumValue<ST_SheetState>(av.Value, stateValue);
						break;
					// The relationship id is matched by its full namespace-qualified string rather
					// than a SpreadsheetMLMain constant; WriteSheetElement writes it under the
					// same string.
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = av.Value;
						break;
				}
			}
		}
		#endregion // ReadSheetElement

		#region WriteSheetElement

		/// <summary>
		/// name, sheetId and the relationship id are passed to WriteAttribute on every call,
		/// whatever their values; only state is optional.
		/// </summary>
		public static void WriteSheetElement(XmlPartManagerBase partManager, string nameValue, uint sheetIdValue, ST_SheetState stateValue, string idValue)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheet);

			string attributeValue = nameValue;
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.name_Attribute, attributeValue);

			attributeValue = sheetIdValue.ToString(CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.sheetId_Attribute, attributeValue);

			// OptionalAttribute - writing conditionally
			if (stateValue != default(ST_SheetState))
			{
				// state is written only when it differs from default(ST_SheetState), the enum's
				// zero value, and its text comes from GetEnumAttributeString.
				attributeValue = NamespaceDefinitions.SpreadsheetMLMain.GetEnumAttributeString<ST_SheetState>(stateValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.state_Attribute, attributeValue);
			}

			attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
		}
		#endregion // WriteSheetElement

		#region ReadSheetFormatPrElement

		/// <summary>
		/// Reads sheetFormatPr. The defaults assigned first match the writer's optional-parameter
		/// defaults: baseColWidth 8, defaultColWidth null, and zero or false for the flags and
		/// outline levels. As a result, every attribute the writer omits reads back as the value it
		/// was omitted for. defaultRowHeight, which the writer always writes, falls back to 0.
		/// </summary>
		public static void ReadSheetFormatPrElement(XmlPartManagerBase partManager, out double defaultRowHeightValue, out uint baseColWidthValue, out double? defaultColWidthValue, out bool customHeightValue, out bool zeroHeightValue, out bool thickTopValue, out bool thickBottomValue, out byte outlineLevelRowValue, out byte outlineLevelColValue)
		{
			// The cast keeps the literal 8 a uint; WriteSheetFormatPrElement compares against the
			// same (uint)8 when deciding whether to omit the attribute.
			baseColWidthValue = (uint)8;
			defaultColWidthValue = null;
			defaultRowHeightValue = 0;
			customHeightValue = false;
			zeroHeightValue = false;
			thickTopValue = false;
			thickBottomValue = false;
			outlineLevelRowValue = 0;
			outlineLevelColValue = 0;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.baseColWidth_Attribute:
						baseColWidthValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.defaultColWidth_Attribute:
						// defaultColWidth stays null unless the attribute is present, so a caller
						// can tell a missing width from an explicit 0.
						defaultColWidthValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.defaultRowHeight_Attribute:
						defaultRowHeightValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.customHeight_Attribute:
						customHeightValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.zeroHeight_Attribute:
						zeroHeightValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.thickTop_Attribute:
						thickTopValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.thickBottom_Attribute:
						thickBottomValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.outlineLevelRow_Attribute:
						// Outline levels are parsed as byte, so a value above 255 such as "300"
						// throws OverflowException, and a negative value fails as well.
						outlineLevelRowValue = byte.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.outlineLevelCol_Attribute:
						outlineLevelColValue = byte.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}
		#endregion // ReadSheetFormatPrElement

		#region WriteSheetFormatPrElement

		/// <summary>
		/// defaultRowHeightValue is the only required value argument and is written on every call.
		/// Each other attribute is written only when it differs from its parameter default, which
		/// is the default the reader assigns.
		/// </summary>
		public static void WriteSheetFormatPrElement(XmlPartManagerBase partManager, double defaultRowHeightValue, uint baseColWidthValue = (uint)8, double? defaultColWidthValue = null, bool customHeightValue = false, bool zeroHeightValue = false, bool thickTopValue = false, bool thickBottomValue = false, byte outlineLevelRowValue = 0, byte outlineLevelColValue = 0)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetFormatPr);

			string attributeValue;

			// OptionalAttribute - writing conditionally
			if (baseColWidthValue != (uint)8)
			{
				// A base width of 8 is not written, because the reader supplies 8 when the
				// attribute is missing; for example, 10 is written as "10".
				attributeValue = baseColWidthValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.baseColWidth_Attribute, attributeValue);
			}

			if (defaultColWidthValue != null)
			{
				// The "R" round-trip format keeps enough digits for the reader's double.Parse to
				// restore the same double: 8.43 is written as "8.43" and 15 as "15".
				attributeValue = ((double)defaultColWidthValue).ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.defaultColWidth_Attribute, attributeValue);
			}


			// The row height uses the same round-trip format as defaultColWidth and is written
			// even when it is 0.
			attributeValue = defaultRowHeightValue.ToString("R", CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.defaultRowHeight_Attribute, attributeValue);

			// OptionalAttribute - writing conditionally
			if (customHeightValue != default(bool))
			{
                // customHeight, zeroHeight, thickTop and thickBottom are each written only when
                // true; false reads back through the reader's defaults.
                string attributeValueOptional = ST_OnOff.ToString((ST_OnOff)customHeightValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.customHeight_Attribute, attributeValueOptional);
			}

			// OptionalAttribute - writing conditionally
			if (zeroHeightValue != default(bool))
			{
                string attributeValueOptional = ST_OnOff.ToString((ST_OnOff)zeroHeightValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.zeroHeight_Attribute, attributeValueOptional);
			}

			// OptionalAttribute - writing conditionally
			if (thickTopValue != default(bool))
			{
                string attributeValueOptional = ST_OnOff.ToString((ST_OnOff)thickTopValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.thickTop_Attribute, attributeValueOptional);
			}

			// OptionalAttribute - writing conditionally
			if (thickBottomValue != default(bool))
			{
                string attributeValueOptional = ST_OnOff.ToString((ST_OnOff)thickBottomValue);
                partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.thickBottom_Attribute, attributeValueOptional);
			}

			// OptionalAttribute - writing conditionally
			if (outlineLevelRowValue != (byte)0)
			{
				// Outline levels are written only when nonzero, so a level of 0 reads back through
				// the reader's default of 0.
				attributeValue = outlineLevelRowValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.outlineLevelRow_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (outlineLevelColValue != (byte)0)
			{
				attributeValue = outlineLevelColValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.outlineLevelCol_Attribute, attributeValue);
			}


		}
		#endregion // WriteSheetFormatPrElement

		#region ReadSheetNameElement

		/// <summary>
		/// Reads the val attribute of sheetName; valValue stays null when the attribute is absent.
		/// </summary>
		public static void ReadSheetNameElement(XmlPartManagerBase partManager, out string valValue)
		{
			valValue = null;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attribName = av.AttributeName;
				switch (attribName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.val_Attribute:
						valValue = av.Value;
						break;
				}
			}
		}
		#endregion // ReadSheetNameElement

		#region WriteSheetNameElement

		/// <summary>
		/// Opens sheetName and passes valValue to WriteAttribute as val on every call, including
		/// when it is null.
		/// </summary>
		public static void WriteSheetNameElement(XmlPartManagerBase partManager, string valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetName);

			string attributeValue = valValue;
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.val_Attribute, attributeValue);
		}
		#endregion // WriteSheetNameElement

		#region ReadSheetNamesElement

		/// <summary>
		/// DEBUG-only, like the other attribute-less readers: calls are compiled out in other
		/// builds and no value is returned.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadSheetNamesElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
				}
			}
		}
		#endregion // ReadSheetNamesElement

		#region WriteSheetNamesElement

		/// <summary>
		/// Opens sheetNames without attributes; the caller writes its contents.
		/// </summary>
		public static void WriteSheetNamesElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetNames);
		}
		#endregion // WriteSheetNamesElement

		#region ReadSheetPrElement

		/// <summary>
		/// Reads sheetPr. published and enableFormatConditionsCalculation default to true and the
		/// other flags to false, which are the values under which WriteSheetPrElement omits them.
		/// syncRef and codeName stay null when absent.
		/// </summary>
		public static void ReadSheetPrElement(XmlPartManagerBase partManager, out bool syncHorizontalValue, out bool syncVerticalValue, out string syncRefValue, out bool transitionEvaluationValue, out bool transitionEntryValue, out bool publishedValue, out string codeNameValue, out bool filterModeValue, out bool enableFormatConditionsCalculationValue)
		{
			syncHorizontalValue = false;
			syncVerticalValue = false;
			syncRefValue = null;
			transitionEvaluationValue = false;
			transitionEntryValue = false;
			publishedValue = true;
			codeNameValue = null;
			filterModeValue = false;
			enableFormatConditionsCalculationValue = true;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.syncHorizontal_Attribute:
						syncHorizontalValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.syncVertical_Attribute:
						syncVerticalValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.syncRef_Attribute:
						syncRefValue = av.Value;
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.transitionEvaluation_Attribute:
						transitionEvaluationValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.transitionEntry_Attribute:
						transitionEntryValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.published_Attribute:
						publishedValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.codeName_Attribute:
						codeNameValue = av.Value;
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.filterMode_Attribute:
						filterModeValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.enableFormatConditionsCalculation_Attribute:
						enableFormatConditionsCalculationValue = (bool)ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}
		#endregion // ReadSheetPrElement

		#region WriteSheetPrElement

		/// <summary>
		/// Flags are written only when they differ from their defaults, while syncRef and codeName
		/// are passed to WriteAttribute on every call, null included.
		/// </summary>
		public static void WriteSheetPrElement(XmlPartManagerBase partManager, bool syncHorizontalValue = false, bool syncVerticalValue = false, string syncRefValue = null, bool transitionEvaluationValue = false, bool transitionEntryValue = false, bool publishedValue = true, string codeNameValue = null, bool filterModeValue = false, bool enableFormatConditionsCalculationValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetPr);

			string attributeValue;

			// OptionalAttribute - writing conditionally
			if (syncHorizontalValue != default(bool))
			{
                // attributeValue is reused by every branch; each assignment is consumed by the
                // WriteAttribute call that follows before the next branch overwrites it.
                attributeValue = ST_OnOff.ToString((ST_OnOff)syncHorizontalValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.syncHorizontal_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (syncVerticalValue != default(bool))
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)syncVerticalValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.syncVertical_Attribute, attributeValue);
			}

			attributeValue = syncRefValue;
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.syncRef_Attribute, attributeValue);

			// OptionalAttribute - writing conditionally
			if (transitionEvaluationValue != default(bool))
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)transitionEvaluationValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.transitionEvaluation_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (transitionEntryValue != default(bool))
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)transitionEntryValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.transitionEntry_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (publishedValue != true)
			{
                // published, like enableFormatConditionsCalculation below, defaults to true, so it
                // is written only when false.
                attributeValue = ST_OnOff.ToString((ST_OnOff)publishedValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.published_Attribute, attributeValue);
			}

			attributeValue = codeNameValue;
			partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.codeName_Attribute, attributeValue);

			// OptionalAttribute - writing conditionally
			if (filterModeValue != default(bool))
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)filterModeValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.filterMode_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (enableFormatConditionsCalculationValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)enableFormatConditionsCalculationValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.enableFormatConditionsCalculation_Attribute, attributeValue);
			}

		}
		#endregion // WriteSheetPrElement

		#region ReadSheetProtectionElement

		/// <summary>
		/// Reads sheetProtection's password and permission flags. sheet, objects, scenarios,
		/// selectLockedCells and selectUnlockedCells default to false. The format, insert, delete,
		/// sort, autoFilter and pivotTables flags default to true. These are the same values
		/// WriteSheetProtectionElement omits.
		/// </summary>
		public static void ReadSheetProtectionElement(XmlPartManagerBase partManager, out ST_UnsignedShortHex? passwordValue, out bool sheetValue, out bool objectsValue, out bool scenariosValue, out bool formatCellsValue, out bool formatColumnsValue, out bool formatRowsValue, out bool insertColumnsValue, out bool insertRowsValue, out bool insertHyperlinksValue, out bool deleteColumnsValue, out bool deleteRowsValue, out bool selectLockedCellsValue, out bool sortValue, out bool autoFilterValue, out bool pivotTablesValue, out bool selectUnlockedCellsValue)
		{
			passwordValue = null;
			sheetValue = false;
			objectsValue = false;
			scenariosValue = false;
			formatCellsValue = true;
			formatColumnsValue = true;
			formatRowsValue = true;
			insertColumnsValue = true;
			insertRowsValue = true;
			insertHyperlinksValue = true;
			deleteColumnsValue = true;
			deleteRowsValue = true;
			selectLockedCellsValue = false;
			sortValue = true;
			autoFilterValue = true;
			pivotTablesValue = true;
			selectUnlockedCellsValue = false;

			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (av.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case NamespaceDefinitions.SpreadsheetMLMain.password_Attribute:
						// ST_UnsignedShortHex.Parse converts the text; passwordValue stays null
						// when the attribute is absent, which the writer takes as no password.
						passwordValue = ST_UnsignedShortHex.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.sheet_Attribute:
						sheetValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.objects_Attribute:
						objectsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.scenarios_Attribute:
						scenariosValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.formatCells_Attribute:
						formatCellsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.formatColumns_Attribute:
						formatColumnsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.formatRows_Attribute:
						formatRowsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.insertColumns_Attribute:
						insertColumnsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.insertRows_Attribute:
						insertRowsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.insertHyperlinks_Attribute:
						insertHyperlinksValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.deleteColumns_Attribute:
						deleteColumnsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.deleteRows_Attribute:
						deleteRowsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.selectLockedCells_Attribute:
						selectLockedCellsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.sort_Attribute:
						sortValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.autoFilter_Attribute:
						autoFilterValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.pivotTables_Attribute:
						pivotTablesValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case NamespaceDefinitions.SpreadsheetMLMain.selectUnlockedCells_Attribute:
						selectUnlockedCellsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
				}
			}
		}
		#endregion // ReadSheetProtectionElement

		#region WriteSheetProtectionElement

		/// <summary>
		/// Opens sheetProtection, writes the password if one is given, and then writes only the
		/// flags that differ from their defaults.
		/// </summary>
		public static void WriteSheetProtectionElement(XmlPartManagerBase partManager, ST_UnsignedShortHex? passwordValue = null, bool sheetValue = false, bool objectsValue = false, bool scenariosValue = false, bool formatCellsValue = true, bool formatColumnsValue = true, bool formatRowsValue = true, bool insertColumnsValue = true, bool insertRowsValue = true, bool insertHyperlinksValue = true, bool deleteColumnsValue = true, bool deleteRowsValue = true, bool selectLockedCellsValue = false, bool sortValue = true, bool autoFilterValue = true, bool pivotTablesValue = true, bool selectUnlockedCellsValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(NamespaceDefinitions.SpreadsheetMLMain.sheetProtection);

			string attributeValue;
			// The nullable password is converted through ushort? to int?, so a null password stays
			// null and skips the attribute. A non-null password is written with
			// ST_UnsignedShortHex's own ToString.
			int ? passwordValueConverted = (ushort?)passwordValue;
			if (passwordValueConverted != null)
			{
				attributeValue = passwordValue.Value.ToString();
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.password_Attribute, attributeValue);
			}


			// OptionalAttribute - writing conditionally
			if (sheetValue != default(bool))
			{
                // objects and scenarios are nested inside this branch, so they are emitted only
                // when sheet is true. With sheet false, neither is written whatever was passed,
                // and the reader then returns its false defaults for both.
                attributeValue = ST_OnOff.ToString((ST_OnOff)sheetValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.sheet_Attribute, attributeValue);

				// OptionalAttribute - writing conditionally
				if (objectsValue != default(bool))
				{
                    attributeValue = ST_OnOff.ToString((ST_OnOff)objectsValue);
					partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.objects_Attribute, attributeValue);
				}

				// OptionalAttribute - writing conditionally
				if (scenariosValue != default(bool))
				{
                    attributeValue = ST_OnOff.ToString((ST_OnOff)scenariosValue);
					partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.scenarios_Attribute, attributeValue);
				}

			}

			// OptionalAttribute - writing conditionally
			if (formatCellsValue != true)
			{
                // From here on, formatCells, formatColumns, formatRows, the insert and delete
                // flags, sort, autoFilter and pivotTables are each written only when false.
                attributeValue = ST_OnOff.ToString((ST_OnOff)formatCellsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.formatCells_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (formatColumnsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)formatColumnsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.formatColumns_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (formatRowsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)formatRowsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.formatRows_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (insertColumnsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)insertColumnsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.insertColumns_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (insertRowsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)insertRowsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.insertRows_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (insertHyperlinksValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)insertHyperlinksValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.insertHyperlinks_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (deleteColumnsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)deleteColumnsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.deleteColumns_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (deleteRowsValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)deleteRowsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.deleteRows_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (selectLockedCellsValue != default(bool))
			{
                // selectLockedCells, unlike the permission flags around it, defaults to false and
                // is written only when true.
                attributeValue = ST_OnOff.ToString((ST_OnOff)selectLockedCellsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.selectLockedCells_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (sortValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)sortValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.sort_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (autoFilterValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)autoFilterValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.autoFilter_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (pivotTablesValue != true)
			{
                attributeValue = ST_OnOff.ToString((ST_OnOff)pivotTablesValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.pivotTables_Attribute, attributeValue);
			}

			// OptionalAttribute - writing conditionally
			if (selectUnlockedCellsValue != default(bool))
			{
                // selectUnlockedCells also defaults to false and is written only when true,
                // matching the reader's default.
                attributeValue = ST_OnOff.ToString((ST_OnOff)selectUnlockedCellsValue);
				partManager.XmlWriteManager.WriteAttribute(NamespaceDefinitions.SpreadsheetMLMain.selectUnlockedCells_Attribute, attributeValue);
			}

		}
		#endregion // WriteSheetProtectionElement

		#region ShouldReadStrictSheetProtectionElement
		// This ElementExtension correlates the Strict sheetProtection_Children.Item and the Transitional sheetProtection_Children.Item.

		public static bool ShouldReadStrictSheetProtectionElement(XmlPartManagerBase partManager)
		{
			// A document whose conformance is strict returns true immediately, without looking at
			// attributes.
			if (partManager.DocumentManager.Conformance == ST_ConformanceClass.strict)
				return true;

			// For any other document, the first deciding attribute in attribute order settles the
			// result: algorithmName, hashValue, saltValue or spinCount give true, and password
			// gives false. For example, attributes password then hashValue give false, while
			// hashValue then password give true.
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attribName = av.AttributeName;
				switch (attribName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					// These Strict attributes are a restriction on the Transitional.
					case NamespaceDefinitions.SpreadsheetMLMain.algorithmName_Attribute:
					case NamespaceDefinitions.SpreadsheetMLMain.hashValue_Attribute:
					case NamespaceDefinitions.SpreadsheetMLMain.saltValue_Attribute:
					case NamespaceDefinitions.SpreadsheetMLMain.spinCount_Attribute:
						return true;

					case NamespaceDefinitions.SpreadsheetMLMain.password_Attribute:
						return false;
				}
			}
			// If no deciding attribute is present, the result is false.
			return false;
		}
		#endregion // ShouldReadStrictSheetProtectionElement
	}
}
