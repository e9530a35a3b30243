/*
 * Converts between XML attributes and typed values for the SpreadsheetML elements controlPr,
 * controls, customFilter, customFilters, customSheetView, customSheetViews and customWorkbookView.
 * Each Read method first sets every out parameter to its default, then walks the attributes of the
 * element the read manager is on. It matches each attribute's strict qualified name against the
 * class's attribute constants and overwrites only the value that matches. Each Write method opens
 * its element through the write manager and adds attributes, leaving out most of those that equal
 * their defaults, so reading the output back restores the same values. Child content and closing
 * the element happen outside these methods, and customWorkbookView has only a reader here.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Globalization;

using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Excel.PartManagers;


namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	#region SpreadsheetMLMain Class

	internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
	{

		#region Methods

			#region ReadControlPrElement / WriteControlPrElement

		/// <summary>
		/// Reads the attributes of the controlPr element the read manager is on into fifteen out
		/// values. Fields that are absent keep the defaults set below, which match the defaults of
		/// WriteControlPrElement, so a value written and read back is unchanged. Unrecognised
		/// attributes are skipped.
		/// </summary>
		public static void ReadControlPrElement( XmlPartManagerBase partManager,
			out bool lockedValue, out bool defaultSizeValue, out bool printValue, 
			out bool disabledValue, out bool recalcAlwaysValue, out bool uiObjectValue, 
			out bool autoFillValue, out bool autoLineValue, out bool autoPictValue, 
			out string macroValue, out string altTextValue, out string linkedCellValue, 
			out string listFillRangeValue, out string cfValue, out string idValue )
		{
			#region Init Locals
			
			// Init Attribute Defaults    			
			lockedValue = true;
			// C# requires every out parameter to be assigned before return, and an attribute
			// missing from the XML never reaches the switch, so these assignments are both
			// required by the language and the values seen for absent attributes.
			defaultSizeValue = true;
			printValue = true;
			disabledValue = false;
			recalcAlwaysValue = false;
			uiObjectValue = false;
			autoFillValue = true;
			autoLineValue = true;
			autoPictValue = true;
			macroValue = null;
			altTextValue = null;
			linkedCellValue = null;
			listFillRangeValue = null;
			// cf is the only string attribute with a non-null default; absent cf reads as "pict",
			// the same value WriteControlPrElement assumes.
			cfValue = "pict";
			idValue = null;
			#endregion //Init Locals

			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				// The strict qualified name carries the namespace as well as the local name, so
				// the case labels must be in that form too, as the relationship id case below
				// shows.
				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{
					case locked_Attribute:
						// ST_OnOff.Parse turns the attribute text into an ST_OnOff, which is then
						// explicitly cast to bool. Text it cannot parse goes to that method, not
						// to this switch.
						lockedValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case defaultSize_Attribute:
						defaultSizeValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case print_Attribute:
						printValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case disabled_Attribute:
						disabledValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case recalcAlways_Attribute:
						recalcAlwaysValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case uiObject_Attribute:
						uiObjectValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case autoFill_Attribute:
						autoFillValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case autoLine_Attribute:
						autoLineValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case autoPict_Attribute:
						autoPictValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case macro_Attribute:
						macroValue = attribute.Value;
						break;						
					case altText_Attribute:
						altTextValue = attribute.Value;
						break;						
					case linkedCell_Attribute:
						linkedCellValue = attribute.Value;
						break;						
					case listFillRange_Attribute:
						listFillRangeValue = attribute.Value;
						break;						
					case cf_Attribute:
						cfValue = attribute.Value;
						break;						
					// The relationship id attribute lives in a separate namespace, so it is
					// matched by its full namespace-qualified name instead of a class constant.
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = attribute.Value;
						break;						

					// Attributes not listed above are ignored and leave every out value unchanged.
					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Writes a controlPr start tag and its attributes. The optional parameters use the same
		/// defaults as ReadControlPrElement, so a caller only passes values that differ.
		/// </summary>
		public static void WriteControlPrElement( XmlPartManagerBase partManager,
			bool lockedValue = true, bool defaultSizeValue = true, bool printValue = true, 
			bool disabledValue = false, bool recalcAlwaysValue = false, bool uiObjectValue = false, 
			bool autoFillValue = true, bool autoLineValue = true, bool autoPictValue = true, 
			string macroValue = null, string altTextValue = null, string linkedCellValue = null, 
			string listFillRangeValue = null, string cfValue = "pict", string idValue = null )
		{
			// Write Element Start - "controlPr"
			partManager.XmlWriteManager.WriteStartElement( controlPr );

			#region Write Attributes With Defaults

			// One local is reused for every attribute's text before it is handed to
			// WriteAttribute.
			string attrValue;

			// For attributes whose default is true the test is inverted: the attribute is written
			// only when the value is false, e.g. lockedValue false writes locked as off, while
			// true writes nothing and reads back as true.
			if ( ! lockedValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) lockedValue );
				partManager.XmlWriteManager.WriteAttribute( locked_Attribute, attrValue );
			}

			if ( ! defaultSizeValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) defaultSizeValue );
				partManager.XmlWriteManager.WriteAttribute( defaultSize_Attribute, attrValue );
			}

			if ( ! printValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) printValue );
				partManager.XmlWriteManager.WriteAttribute( print_Attribute, attrValue );
			}

			// disabled, recalcAlways and uiObject default to false, so they are written only when
			// true.
			if ( disabledValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) disabledValue );
				partManager.XmlWriteManager.WriteAttribute( disabled_Attribute, attrValue );
			}

			if ( recalcAlwaysValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) recalcAlwaysValue );
				partManager.XmlWriteManager.WriteAttribute( recalcAlways_Attribute, attrValue );
			}

			if ( uiObjectValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) uiObjectValue );
				partManager.XmlWriteManager.WriteAttribute( uiObject_Attribute, attrValue );
			}

			if ( ! autoFillValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) autoFillValue );
				partManager.XmlWriteManager.WriteAttribute( autoFill_Attribute, attrValue );
			}

			if ( ! autoLineValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) autoLineValue );
				partManager.XmlWriteManager.WriteAttribute( autoLine_Attribute, attrValue );
			}

			if ( ! autoPictValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) autoPictValue );
				partManager.XmlWriteManager.WriteAttribute( autoPict_Attribute, attrValue );
			}

			#endregion //Write Attributes With Defaults

			#region Write Remaining Attributes
			// The string attributes from here on are handed to WriteAttribute with no check
			// against null or the default, so how a null value is emitted is up to the write
			// manager.
			attrValue = macroValue;
			partManager.XmlWriteManager.WriteAttribute( macro_Attribute, attrValue );

			attrValue = altTextValue;
			partManager.XmlWriteManager.WriteAttribute( altText_Attribute, attrValue );

			attrValue = linkedCellValue;
			partManager.XmlWriteManager.WriteAttribute( linkedCell_Attribute, attrValue );

			attrValue = listFillRangeValue;
			partManager.XmlWriteManager.WriteAttribute( listFillRange_Attribute, attrValue );

			// cf is passed even when it equals its default "pict".
			attrValue = cfValue;
			partManager.XmlWriteManager.WriteAttribute( cf_Attribute, attrValue );

			attrValue = idValue;
			// The relationship id is written under its full namespace-qualified name, the same
			// form the reader matches.
			partManager.XmlWriteManager.WriteAttribute( "http://purl.oclc.org/ooxml/officeDocument/relationships/id", attrValue );

			#endregion // Write Remaining Attributes
		}
			#endregion //ReadControlPrElement / WriteControlPrElement

			#region ReadControlsElement / WriteControlsElement

		/// <summary>
		/// With Conditional("DEBUG"), calls to this method are compiled out of non-DEBUG builds.
		/// Its switch has only a default branch, so it walks the attributes and changes nothing.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadControlsElement( XmlPartManagerBase partManager )
		{

			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				// No case labels exist, so every attribute name falls to default.
				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{

					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Only opens the controls element; it has no attributes to write.
		/// </summary>
		public static void WriteControlsElement( XmlPartManagerBase partManager )
		{
			// Write Element Start - "controls"
			partManager.XmlWriteManager.WriteStartElement( controls );
		}
			#endregion //ReadControlsElement / WriteControlsElement

			#region Read/WriteCustomFilterElement

		/// <summary>
		/// Reads a customFilter element into its comparison operator and value text. The operator
		/// defaults to equal when the attribute is absent, and the value stays null.
		/// </summary>
		public static void ReadCustomFilterElement( XmlPartManagerBase partManager,
			out string valValue,
			out ST_FilterOperator operatorValue )
		{
			#region Init Out Params

			// Init Attribute Defaults
			operatorValue = ST_FilterOperator.equal;
			// default(string) is null, so a filter with no val attribute gives a null valValue.
			valValue = default( string );

			#endregion //Init Locals


			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{
					case operator_Attribute:
						// The seeded default is passed to ParseAttributeEnumValue as its second
						// argument along with the text.
						operatorValue = ParseAttributeEnumValue<ST_FilterOperator>( attribute.Value, operatorValue );
						break;						
					case val_Attribute:
						valValue = attribute.Value;
						break;						

					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Writes a customFilter element; operator is left out when it is equal, so the reader's
		/// default brings it back.
		/// </summary>
		public static void WriteCustomFilterElement( XmlPartManagerBase partManager, string valValue, ST_FilterOperator operatorValue = ST_FilterOperator.equal )
		{
			// Write Element Start - "customFilter"
			partManager.XmlWriteManager.WriteStartElement( customFilter );

			#region Write Attributes With Defaults

			string attrValue;

			// Only a non-equal operator produces an operator attribute, e.g. an equal filter
			// writes just val.
			if ( operatorValue != ST_FilterOperator.equal )
			{
				attrValue = GetEnumAttributeString<ST_FilterOperator>( operatorValue );
				partManager.XmlWriteManager.WriteAttribute( operator_Attribute, attrValue );
			}

			#endregion //Write Attributes With Defaults

			#region Write Remaining Attributes
			// val is written on every call, with no null check here.
			attrValue = valValue;
			partManager.XmlWriteManager.WriteAttribute( val_Attribute, attrValue );
			#endregion // Write Remaining Attributes
		}
			#endregion //Read/WriteCustomFilterElement

			#region Read/WriteCustomFiltersElement

		/// <summary>
		/// Reads customFilters; the single and flag is false unless the attribute says otherwise.
		/// </summary>
		public static void ReadCustomFiltersElement( XmlPartManagerBase partManager, out bool andValue )
		{
			#region Init Out Params

			// Init Attribute Defaults
			andValue = false;

			#endregion //Init Locals


			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{
					case and_Attribute:
						// and is parsed the same way as the other on/off flags, through ST_OnOff
						// and a cast to bool.
						andValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						

					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Writes the customFilters start tag, adding and only when it is true, since false is the
		/// default the reader assumes.
		/// </summary>
		public static void WriteCustomFiltersElement( XmlPartManagerBase partManager, bool andValue = false )
		{
			// Write Element Start - "customFilters"
			partManager.XmlWriteManager.WriteStartElement( customFilters );

			#region Write Attributes With Defaults

			string attrValue;

			if ( andValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) andValue );
				partManager.XmlWriteManager.WriteAttribute( and_Attribute, attrValue );
			}

			#endregion //Write Attributes With Defaults
		}
			#endregion //Read/WriteCustomFiltersElement

			#region Read/WriteCustomSheetViewElement

		/// <summary>
		/// Reads a customSheetView element into twenty out values covering guid, zoom scale, grid
		/// colour, display flags, filter and print settings, sheet state, view type and top-left
		/// cell.
		/// </summary>
		public static void ReadCustomSheetViewElement( XmlPartManagerBase partManager,
			out ST_Guid guidValue, out uint scaleValue, out uint colorIdValue,
			out bool showPageBreaksValue, out bool showFormulasValue,
			out bool showGridLinesValue, out bool showRowColValue,
			out bool outlineSymbolsValue, out bool zeroValuesValue,
			out bool fitToPageValue, out bool printAreaValue,
			out bool filterValue, out bool showAutoFilterValue,
			out bool hiddenRowsValue, out bool hiddenColumnsValue,
			out ST_SheetState stateValue, out bool filterUniqueValue,
			out ST_SheetViewType viewValue, out bool showRulerValue,
			out string topLeftCellValue  )
		{
			#region Init Out Params

			// Init Attribute Defaults
			guidValue = default( ST_Guid );
			// scale defaults to the defaultIterateCountValue constant, and the writer checks
			// against the same constant when deciding whether to omit scale.
			scaleValue = defaultIterateCountValue;
			// colorId defaults to 64, matching the literal the writer compares against.
			colorIdValue = 64;
			showPageBreaksValue = false;
			showFormulasValue = false;
			showGridLinesValue = true;
			showRowColValue = true;
			outlineSymbolsValue = true;
			zeroValuesValue = true;
			fitToPageValue = false;
			printAreaValue = false;
			filterValue = false;
			showAutoFilterValue = false;
			hiddenRowsValue = false;
			hiddenColumnsValue = false;
			stateValue = ST_SheetState.visible;
			filterUniqueValue = false;
			viewValue = ST_SheetViewType.normal;
			showRulerValue = true;
			topLeftCellValue = default( string );

			#endregion //Init Locals


			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{
					case guid_Attribute:
						// ST_Guid.Parse handles the guid text; a missing guid leaves
						// default(ST_Guid).
						guidValue = ST_Guid.Parse( attribute.Value );
						break;						
					case scale_Attribute:
						// Numeric attributes use the invariant culture so the reading does not
						// depend on the machine's locale. uint.Parse throws FormatException for
						// text such as "abc" and OverflowException for "-5".
						scaleValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case colorId_Attribute:
						colorIdValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case showPageBreaks_Attribute:
						showPageBreaksValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showFormulas_Attribute:
						showFormulasValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showGridLines_Attribute:
						showGridLinesValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showRowCol_Attribute:
						showRowColValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case outlineSymbols_Attribute:
						outlineSymbolsValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case zeroValues_Attribute:
						zeroValuesValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case fitToPage_Attribute:
						fitToPageValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case printArea_Attribute:
						printAreaValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case filter_Attribute:
						filterValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showAutoFilter_Attribute:
						showAutoFilterValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case hiddenRows_Attribute:
						hiddenRowsValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case hiddenColumns_Attribute:
						hiddenColumnsValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case state_Attribute:
						// Enum attributes go through ParseAttributeEnumValue with the seeded
						// default, here visible, as the second argument.
						stateValue = ParseAttributeEnumValue<ST_SheetState>( attribute.Value, stateValue );
						break;						
					case filterUnique_Attribute:
						filterUniqueValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case view_Attribute:
						// view defaults to normal; any other value is read from the attribute
						// text.
						viewValue = ParseAttributeEnumValue<ST_SheetViewType>( attribute.Value, viewValue );
						break;						
					case showRuler_Attribute:
						showRulerValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case topLeftCell_Attribute:
						// topLeftCell stays as text; it is not parsed into a cell reference here.
						topLeftCellValue = attribute.Value;
						break;						

					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Writes a customSheetView start tag and its attributes. The guid has no default and must
		/// be supplied; every other parameter defaults to the value the reader assumes when the
		/// attribute is absent.
		/// </summary>
		public static void WriteCustomSheetViewElement( XmlPartManagerBase partManager,
			ST_Guid guidValue, uint scaleValue = 100, uint colorIdValue = 64, bool showPageBreaksValue = false, bool showFormulasValue = false, bool showGridLinesValue = true, bool showRowColValue = true, bool outlineSymbolsValue = true, bool zeroValuesValue = true, bool fitToPageValue = false, bool printAreaValue = false, bool filterValue = false, bool showAutoFilterValue = false, bool hiddenRowsValue = false, bool hiddenColumnsValue = false, ST_SheetState stateValue = ST_SheetState.visible, bool filterUniqueValue = false, ST_SheetViewType viewValue = ST_SheetViewType.normal, bool showRulerValue = true, string topLeftCellValue = default( string ) )
		{
			// Write Element Start - "customSheetView"
			partManager.XmlWriteManager.WriteStartElement( customSheetView );

			#region Write Attributes With Defaults

			string attrValue;

			// guid is written on every call, unlike the other attributes, which are left out when
			// equal to their defaults.
			attrValue = guidValue.ToString();
			partManager.XmlWriteManager.WriteAttribute( guid_Attribute, attrValue );

			// scale is compared with defaultIterateCountValue, the same constant the reader uses
			// as its default, not with the parameter's default of 100.
			if ( scaleValue != defaultIterateCountValue )
			{
				// Invariant culture keeps the number free of locale-specific formatting so it
				// parses back with uint.Parse.
				attrValue = scaleValue.ToString( CultureInfo.InvariantCulture );
				partManager.XmlWriteManager.WriteAttribute( scale_Attribute, attrValue );
			}

			// colorId is written only when it differs from 64; e.g. 10 writes colorId="10", 64
			// writes nothing.
			if ( colorIdValue != 64 )
			{
				attrValue = colorIdValue.ToString( CultureInfo.InvariantCulture );
				partManager.XmlWriteManager.WriteAttribute( colorId_Attribute, attrValue );
			}

			if ( showPageBreaksValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showPageBreaksValue );
				partManager.XmlWriteManager.WriteAttribute( showPageBreaks_Attribute, attrValue );
			}

			if ( showFormulasValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showFormulasValue );
				partManager.XmlWriteManager.WriteAttribute( showFormulas_Attribute, attrValue );
			}

			// showGridLines, showRowCol, outlineSymbols, zeroValues and showRuler default to true,
			// so they are written only when turned off.
			if ( ! showGridLinesValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showGridLinesValue );
				partManager.XmlWriteManager.WriteAttribute( showGridLines_Attribute, attrValue );
			}

			if ( ! showRowColValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showRowColValue );
				partManager.XmlWriteManager.WriteAttribute( showRowCol_Attribute, attrValue );
			}

			if ( ! outlineSymbolsValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) outlineSymbolsValue );
				partManager.XmlWriteManager.WriteAttribute( outlineSymbols_Attribute, attrValue );
			}

			if ( ! zeroValuesValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) zeroValuesValue );
				partManager.XmlWriteManager.WriteAttribute( zeroValues_Attribute, attrValue );
			}

			// The print and filter related flags default to false and appear only when true.
			if ( fitToPageValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) fitToPageValue );
				partManager.XmlWriteManager.WriteAttribute( fitToPage_Attribute, attrValue );
			}

			if ( printAreaValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) printAreaValue );
				partManager.XmlWriteManager.WriteAttribute( printArea_Attribute, attrValue );
			}

			if ( filterValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) filterValue );
				partManager.XmlWriteManager.WriteAttribute( filter_Attribute, attrValue );
			}

			if ( showAutoFilterValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showAutoFilterValue );
				partManager.XmlWriteManager.WriteAttribute( showAutoFilter_Attribute, attrValue );
			}

			if ( hiddenRowsValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) hiddenRowsValue );
				partManager.XmlWriteManager.WriteAttribute( hiddenRows_Attribute, attrValue );
			}

			if ( hiddenColumnsValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) hiddenColumnsValue );
				partManager.XmlWriteManager.WriteAttribute( hiddenColumns_Attribute, attrValue );
			}

			// state is written as enum text only when the sheet is not visible.
			if ( stateValue != ST_SheetState.visible )
			{
				attrValue = GetEnumAttributeString<ST_SheetState>( stateValue );
				partManager.XmlWriteManager.WriteAttribute( state_Attribute, attrValue );
			}

			if ( filterUniqueValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) filterUniqueValue );
				partManager.XmlWriteManager.WriteAttribute( filterUnique_Attribute, attrValue );
			}

			// view is written only when it is not normal, matching the reader's default.
			if ( viewValue != ST_SheetViewType.normal )
			{
				attrValue = GetEnumAttributeString<ST_SheetViewType>( viewValue );
				partManager.XmlWriteManager.WriteAttribute( view_Attribute, attrValue );
			}

			if ( ! showRulerValue )
			{
				attrValue = ST_OnOff.ToString( ( ST_OnOff ) showRulerValue );
				partManager.XmlWriteManager.WriteAttribute( showRuler_Attribute, attrValue );
			}

			// topLeftCell is passed to WriteAttribute with no null check, even when no top-left
			// cell was given.
			attrValue = topLeftCellValue;
			partManager.XmlWriteManager.WriteAttribute( topLeftCell_Attribute, attrValue );

			#endregion //Write Attributes With Defaults
		}
			#endregion //Read/WriteCustomSheetViewElement

			#region Read/WriteCustomSheetViewsElement

		/// <summary>
		/// Compiled out of non-DEBUG builds by Conditional("DEBUG"). Its switch has no cases, so it
		/// reads nothing into the program.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadCustomSheetViewsElement( XmlPartManagerBase partManager )
		{

			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{

					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}

		/// <summary>
		/// Only opens the customSheetViews element, which has no attributes.
		/// </summary>
		public static void WriteCustomSheetViewsElement( XmlPartManagerBase partManager )
		{
			// Write Element Start - "customSheetViews"
			partManager.XmlWriteManager.WriteStartElement( customSheetViews );
		}
			#endregion //Read/WriteCustomSheetViewsElement

			#region Read/WriteCustomWorkbookViewElement

		/// <summary>
		/// Reads a customWorkbookView element into window geometry, display flags, merge interval,
		/// comment and object display modes and the other settings listed. No writer for this
		/// element appears alongside it.
		/// </summary>
		public static void ReadCustomWorkbookViewElement( XmlPartManagerBase partManager,
			out string nameValue, out ST_Guid guidValue, out uint activeSheetIdValue,
			out uint windowWidthValue, out uint windowHeightValue,
			out bool autoUpdateValue, out uint? mergeIntervalValue,
			out bool changesSavedWinValue, out bool onlySyncValue,
			out bool personalViewValue, out bool includePrintSettingsValue,
			out bool includeHiddenRowColValue, out bool maximizedValue,
			out bool minimizedValue, out bool showHorizontalScrollValue,
			out bool showVerticalScrollValue, out bool showSheetTabsValue,
			out int xWindowValue, out int yWindowValue, out uint tabRatioValue,
			out bool showFormulaBarValue, out bool showStatusbarValue,
			out ST_Comments showCommentsValue, out ST_Objects showObjectsValue  )
		{
			#region Init Out Params

			// Init Attribute Defaults
			nameValue = default( string );
			// With no guid attribute the result is default(ST_Guid).
			guidValue = default( ST_Guid );
			autoUpdateValue = false;
			// mergeInterval is nullable so that a missing attribute (null) can be told apart from
			// an explicit 0.
			mergeIntervalValue = default( uint? );
			changesSavedWinValue = false;
			onlySyncValue = false;
			personalViewValue = false;
			includePrintSettingsValue = true;
			includeHiddenRowColValue = true;
			maximizedValue = false;
			minimizedValue = false;
			showHorizontalScrollValue = true;
			showVerticalScrollValue = true;
			showSheetTabsValue = true;
			// Position, size and active sheet id all read as 0 when absent. xWindow and yWindow
			// are int, so negative window positions parse, while the size attributes are uint.
			xWindowValue = 0;
			yWindowValue = 0;
			windowWidthValue = 0;
			windowHeightValue = 0;
			// tabRatio defaults to the defaultTabRatioValue constant.
			tabRatioValue = defaultTabRatioValue;
			activeSheetIdValue = 0;
			showFormulaBarValue = true;
			showStatusbarValue = true;
			// Comment display defaults to commIndicator and object display to all when those
			// attributes are missing.
			showCommentsValue = ST_Comments.commIndicator;
			showObjectsValue = ST_Objects.all;

			#endregion //Init Locals


			// Iterate Attributes
			foreach ( AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes )
			{
				#region CurrentAttributeName switch

				switch ( attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) )
				{
					case name_Attribute:
						nameValue = attribute.Value;
						break;						
					case guid_Attribute:
						guidValue = ST_Guid.Parse( attribute.Value );
						break;						
					case autoUpdate_Attribute:
						autoUpdateValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case mergeInterval_Attribute:
						// A present mergeInterval becomes a non-null value; unparseable or
						// negative text throws from uint.Parse.
						mergeIntervalValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case changesSavedWin_Attribute:
						changesSavedWinValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case onlySync_Attribute:
						onlySyncValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case personalView_Attribute:
						personalViewValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case includePrintSettings_Attribute:
						includePrintSettingsValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case includeHiddenRowCol_Attribute:
						includeHiddenRowColValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case maximized_Attribute:
						maximizedValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case minimized_Attribute:
						minimizedValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showHorizontalScroll_Attribute:
						showHorizontalScrollValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showVerticalScroll_Attribute:
						showVerticalScrollValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showSheetTabs_Attribute:
						showSheetTabsValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case xWindow_Attribute:
						// int.Parse with the invariant culture accepts a leading minus, e.g.
						// "-120" gives -120, where the uint fields would throw.
						xWindowValue = int.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case yWindow_Attribute:
						yWindowValue = int.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case windowWidth_Attribute:
						windowWidthValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case windowHeight_Attribute:
						windowHeightValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case tabRatio_Attribute:
						tabRatioValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case activeSheetId_Attribute:
						activeSheetIdValue = uint.Parse( attribute.Value, CultureInfo.InvariantCulture );
						break;						
					case showFormulaBar_Attribute:
						showFormulaBarValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showStatusbar_Attribute:
						showStatusbarValue = ( bool ) ST_OnOff.Parse( attribute.Value );
						break;						
					case showComments_Attribute:
						// The enum attributes are given their seeded defaults as the fallback
						// argument, the same as the customSheetView enums.
						showCommentsValue = ParseAttributeEnumValue<ST_Comments>( attribute.Value, showCommentsValue );
						break;						
					case showObjects_Attribute:
						showObjectsValue = ParseAttributeEnumValue<ST_Objects>( attribute.Value, showObjectsValue );
						break;						

					// Unknown attributes pass through without effect, leaving every out value at
					// its seeded default.
					default:
						break;
				}
				#endregion //CurrentAttributeName switch
			}

		}
			#endregion //Read/WriteCustomWorkbookViewElement
		#endregion //Methods
	}

	#endregion //SpreadsheetMLMain Class
}
