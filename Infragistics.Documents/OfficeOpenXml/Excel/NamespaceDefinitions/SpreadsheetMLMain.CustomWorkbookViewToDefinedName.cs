/*
 * Reads and writes the attributes of several SpreadsheetML elements for the partial class
 * SpreadsheetMLMain: customWorkbookView, customWorkbookViews, dataValidation, dataValidations,
 * dateGroupItem and definedName. Each writer opens its element through
 * partManager.XmlWriteManager.WriteStartElement and then writes attributes in a fixed order. Most
 * optional attributes are skipped when they hold their default, so the output stays short. Each
 * reader walks the attributes of the element the read manager is currently on, matches each one by
 * its strict qualified name, and fills out parameters that start at those same defaults. Because
 * of this, an attribute the writer omitted reads back as the value the writer was given. The
 * list-based dataValidation overloads only convert sqref between a list and a single string, then
 * call the string-based versions.
 */
namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions {
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO.Packaging;
    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase {

		#region WriteCustomWorkbookViewElement

		/// <summary>
		/// Five attributes are written unconditionally: name, guid, windowWidth, windowHeight and
		/// activeSheetId. Every other attribute appears only when it differs from its default. A
		/// call that passes only the required arguments therefore produces a start tag with just
		/// those five attributes. Adding maximizedValue: true and showSheetTabsValue: false adds
		/// exactly two more, maximized and showSheetTabs. The element is opened but never closed
		/// here.
		/// </summary>
		public static void WriteCustomWorkbookViewElement(
			XmlPartManagerBase partManager,
            string nameValue,
            ST_Guid guidValue,
            uint activeSheetIdValue,
            uint windowWidthValue,
            uint windowHeightValue,
            bool autoUpdateValue = false,
            uint? mergeIntervalValue = null,
            bool changesSavedWinValue = false,
            bool onlySyncValue = false,
            bool personalViewValue = false,
            bool includePrintSettingsValue = true,
            bool includeHiddenRowColValue = true,
            bool maximizedValue = false,
            bool minimizedValue = false,
            bool showHorizontalScrollValue = true,
            bool showVerticalScrollValue = true,
            bool showSheetTabsValue = true,
            int xWindowValue = 0,
            int yWindowValue = 0,
            uint tabRatioValue = 600,
            bool showFormulaBarValue = true,
            bool showStatusbarValue = true,
            ST_Comments showCommentsValue = ST_Comments.commIndicator,
            ST_Objects showObjectsValue = ST_Objects.all
		) {
			// The start tag is opened before any attribute is written, because every
			// WriteAttribute call below targets this element.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.customWorkbookView);
			#region name
            String nameAttValue = nameValue;
            
            // The name is passed through unchanged, with no null or empty check at this level.
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, nameAttValue);
            #endregion //name


			#region guid
            String guidAttValue = guidValue.ToString();
            
            // The text form of the GUID comes entirely from ST_Guid.ToString; no formatting is
            // applied here.
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.guid_Attribute, guidAttValue);
            #endregion //guid


			#region autoUpdate
            // Conditionally write the value - the default is .f.
            if (autoUpdateValue)
            {
                // This branch runs only when the flag is true, so only the true form of ST_OnOff
                // is ever written. False is expressed by leaving the attribute out.
                // changesSavedWin, onlySync, personalView, maximized and minimized follow the same
                // pattern.
                String autoUpdateAttValue = ST_OnOff.ToString(autoUpdateValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.autoUpdate_Attribute, autoUpdateAttValue);
            }
            #endregion //autoUpdate


			#region mergeInterval
            // Conditionally write the value - this is an optional attribute
            if (mergeIntervalValue.HasValue)
            {
                // HasValue decides, not the number itself. Null omits the attribute, while 0 is
                // still written as "0". The invariant culture keeps the digits free of
                // locale-specific formatting.
                String mergeIntervalAttValue = mergeIntervalValue.Value.ToString(CultureInfo.InvariantCulture);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.mergeInterval_Attribute, mergeIntervalAttValue);
            }
            #endregion //mergeInterval


			#region changesSavedWin
            // Conditionally write the value - the default is .f.
            if (changesSavedWinValue)
            {
                String changesSavedWinAttValue = ST_OnOff.ToString(changesSavedWinValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.changesSavedWin_Attribute, changesSavedWinAttValue);
            }
            #endregion //changesSavedWin


			#region onlySync
            // Conditionally write the value - the default is .f.
            if (onlySyncValue)
            {
                String onlySyncAttValue = ST_OnOff.ToString(onlySyncValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.onlySync_Attribute, onlySyncAttValue);
            }
            #endregion //onlySync


			#region personalView
            // Conditionally write the value - the default is .f.
            if (personalViewValue)
            {
                String personalViewAttValue = ST_OnOff.ToString(personalViewValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.personalView_Attribute, personalViewAttValue);
            }
            #endregion //personalView


			#region includePrintSettings
            // Conditionally write the value - the default is .t.
            if (!includePrintSettingsValue)
            {
                // This is the inverse of the false-default pattern. The attribute is emitted only
                // when the caller switches the feature off, so only the false form appears.
                // includeHiddenRowCol, the scroll bar flags, showSheetTabs, showFormulaBar and
                // showStatusbar work the same way.
                String includePrintSettingsAttValue = ST_OnOff.ToString(includePrintSettingsValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.includePrintSettings_Attribute, includePrintSettingsAttValue);
            }
            #endregion //includePrintSettings


			#region includeHiddenRowCol
            // Conditionally write the value - the default is .t.
            if (!includeHiddenRowColValue)
            {
                String includeHiddenRowColAttValue = ST_OnOff.ToString(includeHiddenRowColValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.includeHiddenRowCol_Attribute, includeHiddenRowColAttValue);
            }
            #endregion //includeHiddenRowCol


			#region maximized
            // Conditionally write the value - the default is .f.
            if (maximizedValue)
            {
                String maximizedAttValue = ST_OnOff.ToString(maximizedValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.maximized_Attribute, maximizedAttValue);
            }
            #endregion //maximized


			#region minimized
            // Conditionally write the value - the default is .f.
            if (minimizedValue)
            {
                String minimizedAttValue = ST_OnOff.ToString(minimizedValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.minimized_Attribute, minimizedAttValue);
            }
            #endregion //minimized


			#region showHorizontalScroll
            // Conditionally write the value - the default is .t.
            if (!showHorizontalScrollValue)
            {
                String showHorizontalScrollAttValue = ST_OnOff.ToString(showHorizontalScrollValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showHorizontalScroll_Attribute, showHorizontalScrollAttValue);
            }
            #endregion //showHorizontalScroll


			#region showVerticalScroll
            // Conditionally write the value - the default is .t.
            if (!showVerticalScrollValue)
            {
                String showVerticalScrollAttValue = ST_OnOff.ToString(showVerticalScrollValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showVerticalScroll_Attribute, showVerticalScrollAttValue);
            }
            #endregion //showVerticalScroll


			#region showSheetTabs
            // Conditionally write the value - the default is .t.
            if (!showSheetTabsValue)
            {
                String showSheetTabsAttValue = ST_OnOff.ToString(showSheetTabsValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showSheetTabs_Attribute, showSheetTabsAttValue);
            }
            #endregion //showSheetTabs


			#region xWindow
            // Conditionally write the value - the default is 0.
            if (xWindowValue != 0)
            {
                // xWindow is a signed int, so a negative offset such as -8 is written as "-8".
                // Only exactly 0 is skipped, and yWindow behaves the same way.
                String xWindowAttValue = xWindowValue.ToString(CultureInfo.InvariantCulture);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.xWindow_Attribute, xWindowAttValue);
            }
            #endregion //xWindow


			#region yWindow
            // Conditionally write the value - the default is 0.
            if (yWindowValue != 0)
            {
                String yWindowAttValue = yWindowValue.ToString(CultureInfo.InvariantCulture);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.yWindow_Attribute, yWindowAttValue);
            }
            #endregion //yWindow


			#region windowWidth
            // No default test guards width and height, so both are always written, even when 0.
            String windowWidthAttValue = windowWidthValue.ToString(CultureInfo.InvariantCulture);
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.windowWidth_Attribute, windowWidthAttValue);
            #endregion //windowWidth


			#region windowHeight
            String windowHeightAttValue = windowHeightValue.ToString(CultureInfo.InvariantCulture);
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.windowHeight_Attribute, windowHeightAttValue);
            #endregion //windowHeight


			#region tabRatio
            // Conditionally write the value - the default is 600.
            if (tabRatioValue != defaultTabRatioValue)
            {
                // The test compares against defaultTabRatioValue rather than the literal 600 in
                // the signature. The parameter default is omitted only when that constant equals
                // 600. A value such as 750 always differs from the default and is written as
                // "750".
                String tabRatioAttValue = tabRatioValue.ToString(CultureInfo.InvariantCulture);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.tabRatio_Attribute, tabRatioAttValue);
            }
            #endregion //tabRatio


			#region activeSheetId
            // activeSheetId has no guard and is always written, in this position between tabRatio
            // and showFormulaBar.
            String activeSheetIdAttValue = activeSheetIdValue.ToString(CultureInfo.InvariantCulture);
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.activeSheetId_Attribute, activeSheetIdAttValue);
            #endregion //activeSheetId


			#region showFormulaBar
            // Conditionally write the value - the default is .t.
            if (!showFormulaBarValue)
            {
                String showFormulaBarAttValue = ST_OnOff.ToString(showFormulaBarValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showFormulaBar_Attribute, showFormulaBarAttValue);
            }
            #endregion //showFormulaBar


			#region showStatusbar
            // Conditionally write the value - the default is .t.
            if (!showStatusbarValue)
            {
                String showStatusbarAttValue = ST_OnOff.ToString(showStatusbarValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showStatusbar_Attribute, showStatusbarAttValue);
            }
            #endregion //showStatusbar


			#region showComments
            // Conditionally write the value - the default is 'commIndicator'.
            if (showCommentsValue != ST_Comments.commIndicator)
            {
                // Only non-default members reach GetEnumAttributeString, which turns the enum
                // value into its attribute text. commIndicator is expressed by omitting the
                // attribute.
                String showCommentsAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(showCommentsValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showComments_Attribute, showCommentsAttValue);
            }
            #endregion //showComments


			#region showObjects
            // Conditionally write the value - the default is 'all'.
            if (showObjectsValue != ST_Objects.all)
            {
                // showObjects follows the same rule: all is omitted, and any other member is
                // converted by GetEnumAttributeString.
                String showObjectsAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(showObjectsValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showObjects_Attribute, showObjectsAttValue);
            }
			#endregion //showObjects
		}

		#endregion //WriteCustomWorkbookViewElement
		
		#region ReadCustomWorkbookViewsElement
        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled out unless DEBUG
        /// is defined. In other builds the element's attributes are never inspected at all.
        /// </summary>
        [Conditional("DEBUG")]
		public static void ReadCustomWorkbookViewsElement(
			XmlPartManagerBase partManager
		) {
            // Process any unrecognized attributes for debugging purposes
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
				// There is no switch, so every attribute on this element counts as unrecognized.
				// Any attribute triggers Debug.Fail, while an element without attributes passes
				// silently.
				String attributeItem = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
                Debug.Fail("Unrecognized attribute '" + attributeItem + "' on element 'customWorkbookViewsElement'");
            }
		}

		#endregion //ReadCustomWorkbookViewsElement

		#region WriteCustomWorkbookViewsElement

		public static void WriteCustomWorkbookViewsElement(
			XmlPartManagerBase partManager
		) {
			// Only the start tag is written; this method neither writes nor closes child content.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.customWorkbookViews);
		}

		#endregion //WriteCustomWorkbookViewsElement

		#region ReadDataValidationElement

		/// <summary>
		/// This overload runs the string-based reader, then turns the raw sqref text into a list.
		/// All other out values come straight from that reader.
		/// </summary>
		public static void ReadDataValidationElement(
			XmlPartManagerBase partManager,
			out List<String> sqrefValue,
			out ST_DataValidationType typeValue,
			out ST_DataValidationErrorStyle errorStyleValue,
			out ST_DataValidationImeMode imeModeValue,
			out ST_DataValidationOperator operatorValue,
			out bool allowBlankValue,
			out bool showDropDownValue,
			out bool showInputMessageValue,
			out bool showErrorMessageValue,
			out String errorTitleValue,
			out String errorValue,
			out String promptTitleValue,
			out String promptValue
		) {
			// This local holds the raw sqref attribute text, or null when the attribute is
			// missing.
			String sqrefString;
			ReadDataValidationElement(
				partManager,
				out sqrefString,
				out typeValue,
				out errorStyleValue,
				out imeModeValue,
				out operatorValue,
				out allowBlankValue,
				out showDropDownValue,
				out showInputMessageValue,
				out showErrorMessageValue,
				out errorTitleValue,
				out errorValue,
				out promptTitleValue,
				out promptValue
			);
			// The identity converter keeps each list item as the raw text ParseList produced. No
			// cell-reference validation or conversion happens here.
			sqrefValue = SpreadsheetMLMain.ParseList(sqrefString, delegate(String input) { return input; });
		}

		#endregion //ReadDataValidationElement

		#region WriteDataValidationElement

		/// <summary>
		/// This overload joins the sqref list into one string and hands every argument to the
		/// string-based writer, which does all the actual output.
		/// </summary>
		public static void WriteDataValidationElement(
			XmlPartManagerBase partManager,
			List<String> sqrefValue,
			ST_DataValidationType typeValue = ST_DataValidationType.none,
			ST_DataValidationErrorStyle errorStyleValue = ST_DataValidationErrorStyle.stop,
			ST_DataValidationImeMode imeModeValue = ST_DataValidationImeMode.noControl,
			ST_DataValidationOperator operatorValue = ST_DataValidationOperator.between,
			bool allowBlankValue = false,
			bool showDropDownValue = false,
			bool showInputMessageValue = false,
			bool showErrorMessageValue = false,
			String errorTitleValue = null,
			String errorValue = null,
			String promptTitleValue = null,
			String promptValue = null
		) {
			// The items are joined with single spaces. For example, ["A1:A10", "C3"] becomes
			// "A1:A10 C3". A null list passes null on, and an empty list becomes the empty string.
			WriteDataValidationElement(
				partManager,
				sqrefValue == null ? null : string.Join(" ",sqrefValue),
				typeValue,
				errorStyleValue,
				imeModeValue,
				operatorValue,
				allowBlankValue,
				showDropDownValue,
				showInputMessageValue,
				showErrorMessageValue,
				errorTitleValue,
				errorValue,
				promptTitleValue,
				promptValue
			);
		}

		#endregion //WriteDataValidationElement

		#region ReadDataValidationElement
		
		/// <summary>
		/// Every out value first gets the same default the writer uses for its parameters, and is
		/// then overwritten by any matching attribute. If the writer omitted an attribute for
		/// holding its default, this reader returns that same value.
		/// </summary>
		public static void ReadDataValidationElement(
			XmlPartManagerBase partManager,
			out String sqrefValue,
			out ST_DataValidationType typeValue,
			out ST_DataValidationErrorStyle errorStyleValue,
			out ST_DataValidationImeMode imeModeValue,
			out ST_DataValidationOperator operatorValue,
			out bool allowBlankValue,
			out bool showDropDownValue,
			out bool showInputMessageValue,
			out bool showErrorMessageValue,
			out String errorTitleValue,
			out String errorValue,
			out String promptTitleValue,
			out String promptValue
		) {
			// Setting all thirteen outs up front satisfies C#'s definite-assignment rule. It also
			// covers every attribute that is absent from the element.
			sqrefValue = null;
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
            // Read any applicable attributes
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
				// The strict qualified name is compared against the attribute-name constants. Any
				// attribute without a matching case falls out of the switch and is ignored,
				// because no default branch exists.
				String attributeItem = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeItem)
				{
					case sqref_Attribute:
						sqrefValue = attributeValue.Value;
						break;
					case type_Attribute:
						// The current default (none) is passed as the second argument to
						// ParseAttributeEnumValue. The same shape is used for errorStyle, imeMode
						// and operator, each with its own default.
						typeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationType>(attributeValue.Value, typeValue);
						break;
					case errorStyle_Attribute:
						errorStyleValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationErrorStyle>(attributeValue.Value, errorStyleValue);
						break;
					case imeMode_Attribute:
						imeModeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationImeMode>(attributeValue.Value, imeModeValue);
						break;
					case operator_Attribute:
						operatorValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DataValidationOperator>(attributeValue.Value, operatorValue);
						break;
					case allowBlank_Attribute:
                        // The cast turns the result of ST_OnOff.Parse into a plain bool. The other
                        // three flags are read the same way.
                        allowBlankValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case showDropDown_Attribute:
                        showDropDownValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case showInputMessage_Attribute:
                        showInputMessageValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case showErrorMessage_Attribute:
                        showErrorMessageValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case errorTitle_Attribute:
						// The four text attributes (errorTitle, error, promptTitle, prompt) are
						// copied as-is, without unescaping.
						errorTitleValue = attributeValue.Value;
						break;
					case error_Attribute:
						errorValue = attributeValue.Value;
						break;
					case promptTitle_Attribute:
						promptTitleValue = attributeValue.Value;
						break;
					case prompt_Attribute:
						promptValue = attributeValue.Value;
						break;
				}
			}
		}

		#endregion //ReadDataValidationElement

		#region WriteDataValidationElement

		/// <summary>
		/// sqref is always written. The enum attributes and false-default flags appear only when
		/// they differ from their defaults. The four text attributes at the end are written with no
		/// test at all.
		/// </summary>
		public static void WriteDataValidationElement(
			XmlPartManagerBase partManager,
			String sqrefValue,
			ST_DataValidationType typeValue = ST_DataValidationType.none,
			ST_DataValidationErrorStyle errorStyleValue = ST_DataValidationErrorStyle.stop,
			ST_DataValidationImeMode imeModeValue = ST_DataValidationImeMode.noControl,
			ST_DataValidationOperator operatorValue = ST_DataValidationOperator.between,
			bool allowBlankValue = false,
			bool showDropDownValue = false,
			bool showInputMessageValue = false,
			bool showErrorMessageValue = false,
			String errorTitleValue = null,
			String errorValue = null,
			String promptTitleValue = null,
			String promptValue = null
		) {
			// The start tag is opened first, so the attributes below attach to dataValidation.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dataValidation);
			#region sqref
            // sqref is written unconditionally. When this is called from the list overload, it
            // holds the space-joined ranges such as "A1:A10 C3".
            String sqrefAttValue = sqrefValue;
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.sqref_Attribute, sqrefAttValue);
            #endregion //sqref


			#region type
            // Conditionally write the value - the default is 'none'.
            if (typeValue != ST_DataValidationType.none)
            {
                // The enum text is produced only for non-default members. none, stop, noControl
                // and between are never written, so on reading they come back as the initial
                // defaults.
                String typeAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(typeValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.type_Attribute, typeAttValue);
            }
            #endregion //type


			#region errorStyle
            // Conditionally write the value - the default is 'stop'.
            if (errorStyleValue != ST_DataValidationErrorStyle.stop)
            {
                String errorStyleAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(errorStyleValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.errorStyle_Attribute, errorStyleAttValue);
            }
            #endregion //errorStyle


			#region imeMode
            // Conditionally write the value - the default is 'noControl'.
            if (imeModeValue != ST_DataValidationImeMode.noControl)
            {
                String imeModeAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(imeModeValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.imeMode_Attribute, imeModeAttValue);
            }
            #endregion //imeMode


			#region operator
            // Conditionally write the value - the default is 'between'.
            if (operatorValue != ST_DataValidationOperator.between)
            {
                String operatorAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(operatorValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.operator_Attribute, operatorAttValue);
            }
            #endregion //operator


			#region allowBlank
            // Conditionally write the value - the default is .f.
            if (allowBlankValue)
            {
                // Each of the four flags is written only when true, which mirrors the reader's
                // false defaults.
                String allowBlankAttValue = ST_OnOff.ToString(allowBlankValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.allowBlank_Attribute, allowBlankAttValue);
            }
            #endregion //allowBlank


			#region showDropDown
            // Conditionally write the value - the default is .f.
            if (showDropDownValue)
            {
                String showDropDownAttValue = ST_OnOff.ToString(showDropDownValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showDropDown_Attribute, showDropDownAttValue);
            }
            #endregion //showDropDown


			#region showInputMessage
            // Conditionally write the value - the default is .f.
            if (showInputMessageValue)
            {
                String showInputMessageAttValue = ST_OnOff.ToString(showInputMessageValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showInputMessage_Attribute, showInputMessageAttValue);
            }
            #endregion //showInputMessage


			#region showErrorMessage
            // Conditionally write the value - the default is .f.
            if (showErrorMessageValue)
            {
                String showErrorMessageAttValue = ST_OnOff.ToString(showErrorMessageValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.showErrorMessage_Attribute, showErrorMessageAttValue);
            }
            #endregion //showErrorMessage


			#region errorTitle
            // Unlike the attributes above, the text attributes go to WriteAttribute with no test,
            // whatever value the caller supplied. This applies to error, promptTitle and prompt as
            // well.
            String errorTitleAttValue = errorTitleValue;
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.errorTitle_Attribute, errorTitleAttValue);
            #endregion //errorTitle


			#region error
            String errorAttValue = errorValue;
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.error_Attribute, errorAttValue);
            #endregion //error


			#region promptTitle
            String promptTitleAttValue = promptTitleValue;
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.promptTitle_Attribute, promptTitleAttValue);
            #endregion //promptTitle


			#region prompt
            String promptAttValue = promptValue;
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.prompt_Attribute, promptAttValue);
            #endregion //prompt
		}

		#endregion //WriteDataValidationElement

		#region ReadDataValidationsElement

		/// <summary>
		/// The three counters are nullable so that an absent attribute (null) can be told apart
		/// from an explicit 0. disablePrompts falls back to false.
		/// </summary>
		public static void ReadDataValidationsElement(
			XmlPartManagerBase partManager,
			out bool disablePromptsValue,
			out uint? xWindowValue,
			out uint? yWindowValue,
			out uint? countValue
		) {
			// Initialize optional attributes to their default state
			disablePromptsValue = false;
			xWindowValue = null;
			yWindowValue = null;
			countValue = null;
            // Read any applicable attributes
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
				// The qualified name is kept in its own variable and then reduced to the strict
				// string form used by the switch.
				QualifiedNameInfo attributeItem = attributeValue.AttributeName;

				String attributeItemString = attributeItem.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeItemString)
				{
					case disablePrompts_Attribute:
                        disablePromptsValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case xWindow_Attribute:
						// Parsing uses the invariant culture. A negative value or one above
						// 4294967295 throws OverflowException, and non-digit text throws
						// FormatException. Nothing here catches either exception.
						xWindowValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case yWindow_Attribute:
						yWindowValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case count_Attribute:
						// count is read like the window offsets. It is not compared here with the
						// number of child dataValidation elements.
						countValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		#endregion //ReadDataValidationsElement

		#region WriteDataValidationsElement

		/// <summary>
		/// This writer is the mirror of ReadDataValidationsElement. disablePrompts appears only
		/// when true, and each nullable counter appears only when it has a value. Whatever is
		/// written therefore reads back to the same arguments.
		/// </summary>
		public static void WriteDataValidationsElement(
			XmlPartManagerBase partManager,
			bool disablePromptsValue = false,
			uint? xWindowValue = null,
			uint? yWindowValue = null,
			uint? countValue = null
		) {
			// The start tag is opened before any of its optional attributes are written.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dataValidations);
			#region disablePrompts
            // Conditionally write the value - the default is .f.
            if (disablePromptsValue)
            {
                String disablePromptsAttValue = ST_OnOff.ToString(disablePromptsValue);
            
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.disablePrompts_Attribute, disablePromptsAttValue);
            }
            #endregion //disablePrompts


			#region xWindow
            // Conditionally write the value - this is an optional attribute
			if (xWindowValue.HasValue)
			{
                String xWindowAttValue = xWindowValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.xWindow_Attribute, xWindowAttValue);
			}
            #endregion //xWindow


			#region yWindow
            // Conditionally write the value - this is an optional attribute
			if (yWindowValue.HasValue)
			{
                String yWindowAttValue = yWindowValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.yWindow_Attribute, yWindowAttValue);
			}
            #endregion //yWindow


			#region count
            // Conditionally write the value - this is an optional attribute
			if (countValue.HasValue)
			{
                // A count of 0 is still written, because only HasValue is tested, not the number.
                String countAttValue = countValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.count_Attribute, countAttValue);
			}
			#endregion //count
		}

		#endregion //WriteDataValidationsElement

		#region ReadDateGroupItemElement

		/// <summary>
		/// year is a non-nullable UInt16 that falls back to 0, and dateTimeGrouping falls back to
		/// year. The finer fields stay null when absent, so callers can tell which of them the
		/// element actually specifies.
		/// </summary>
		public static void ReadDateGroupItemElement(
			XmlPartManagerBase partManager,
			out ST_DateTimeGrouping dateTimeGroupingValue,
			out UInt16 yearValue,
			out UInt16? monthValue,
			out UInt16? dayValue,
			out UInt16? hourValue,
			out UInt16? minuteValue,
			out UInt16? secondValue
		) {
			//// Initialize optional attributes to their default state
			yearValue = 0;
			monthValue = null;
			dayValue = null;
			hourValue = null;
			minuteValue = null;
			secondValue = null;
			//// Initialize required attributes to their default state
			dateTimeGroupingValue = ST_DateTimeGrouping.year;
            // Read any applicable attributes
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
				String attributeItem = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeItem)
				{
					case year_Attribute:
						// UInt16.Parse throws OverflowException above 65535 or for negatives, and
						// FormatException for non-digits. The other five numeric fields share this
						// behavior.
						yearValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case month_Attribute:
						monthValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case day_Attribute:
						dayValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case hour_Attribute:
						hourValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case minute_Attribute:
						minuteValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case second_Attribute:
						secondValue = UInt16.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case dateTimeGrouping_Attribute:
						// year is supplied as the second argument to ParseAttributeEnumValue,
						// which matches the default set before the loop.
						dateTimeGroupingValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_DateTimeGrouping>(attributeValue.Value, dateTimeGroupingValue);
						break;
				}
			}
		}

		#endregion //ReadDateGroupItemElement

		#region WriteDateGroupItemElement

		/// <summary>
		/// year and dateTimeGrouping are always written. The finer fields are written only when
		/// non-null. For example, grouping month, year 2020 and monthValue 3 produce year="2020",
		/// month="3" and the grouping attribute, with no day, hour, minute or second.
		/// </summary>
		public static void WriteDateGroupItemElement(
			XmlPartManagerBase partManager,
			ST_DateTimeGrouping dateTimeGroupingValue,
			UInt16 yearValue,
			UInt16? monthValue = null,
			UInt16? dayValue = null,
			UInt16? hourValue = null,
			UInt16? minuteValue = null,
			UInt16? secondValue = null
		) {
			// The start tag is opened before year, which is the first attribute written.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dateGroupItem);
			#region year
            // year has no guard, so even 0 is written as "0".
            String yearAttValue = yearValue.ToString(CultureInfo.InvariantCulture);
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.year_Attribute, yearAttValue);
            #endregion //year


			#region month
            // Conditionally write the value - this is an optional attribute
			if (monthValue != null)
			{
                // Comparing a nullable with null is equivalent to testing HasValue. A month of 0
                // is therefore still written.
                String monthAttValue = monthValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.month_Attribute, monthAttValue);
			}
            #endregion //month


			#region day
            // Conditionally write the value - this is an optional attribute
			if (dayValue != null)
			{
                String dayAttValue = dayValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.day_Attribute, dayAttValue);
			}
            #endregion //day


			#region hour
            // Conditionally write the value - this is an optional attribute
			if (hourValue != null)
			{
                String hourAttValue = hourValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.hour_Attribute, hourAttValue);
			}
            #endregion //hour


			#region minute
            // Conditionally write the value - this is an optional attribute
			if (minuteValue != null)
			{
                String minuteAttValue = minuteValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.minute_Attribute, minuteAttValue);
			}
            #endregion //minute


			#region second
            // Conditionally write the value - this is an optional attribute
			if (secondValue != null)
			{
                String secondAttValue = secondValue.Value.ToString(CultureInfo.InvariantCulture);
                
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.second_Attribute, secondAttValue);
			}
            #endregion //second


			#region dateTimeGrouping
            // dateTimeGrouping has no guard and is written even when it is year, the same value
            // the reader assumes when the attribute is missing.
            String dateTimeGroupingAttValue = XmlNamespaceDefinitionBase.GetEnumAttributeString(dateTimeGroupingValue);
            
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.dateTimeGrouping_Attribute, dateTimeGroupingAttValue);
			#endregion //dateTimeGrouping
		}

		#endregion //WriteDateGroupItemElement

		#region ReadDefinedNameElement

		/// <summary>
		/// The attributes are read first, and the element's text content is read last into value.
		/// Text attributes fall back to null, flags to false, and the two numeric IDs to null when
		/// absent.
		/// </summary>
		public static void ReadDefinedNameElement(
			XmlPartManagerBase partManager,
			out String value,
			out String nameValue,
			out String commentValue,
			out String customMenuValue,
			out String descriptionValue,
			out String helpValue,
			out String statusBarValue,
			out uint? localSheetIdValue,
			out bool hiddenValue,
			out bool functionValue,
			out bool vbProcedureValue,
			out bool xlmValue,
			out uint? functionGroupIdValue,
			out String shortcutKeyValue,
			out bool publishToServerValue,
			out bool workbookParameterValue
		) {
			//// Initialize optional attributes to their default state
			nameValue = null;
			commentValue = null;
			customMenuValue = null;
			descriptionValue = null;
			helpValue = null;
			statusBarValue = null;
			localSheetIdValue = null;
			hiddenValue = false;
			functionValue = false;
			vbProcedureValue = false;
			xlmValue = false;
			functionGroupIdValue = null;
			shortcutKeyValue = null;
			publishToServerValue = false;
			workbookParameterValue = false;
            // Read any applicable attributes
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
				// Attribute names are matched by strict qualified name. Unknown attributes are
				// skipped because the switch has no default branch.
				String attributeItem = attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attributeItem)
				{
					case name_Attribute:
						nameValue = attributeValue.Value;
						break;
					case comment_Attribute:
						commentValue = attributeValue.Value;
						break;
					case customMenu_Attribute:
						customMenuValue = attributeValue.Value;
						break;
					case description_Attribute:
						descriptionValue = attributeValue.Value;
						break;
					case help_Attribute:
						helpValue = attributeValue.Value;
						break;
					case statusBar_Attribute:
						statusBarValue = attributeValue.Value;
						break;
					case localSheetId_Attribute:
						// localSheetId and functionGroupId are parsed with UInt32.Parse. A
						// negative or oversized value throws instead of leaving the field null.
						localSheetIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case hidden_Attribute:
                        hiddenValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case function_Attribute:
                        functionValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case vbProcedure_Attribute:
                        vbProcedureValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case xlm_Attribute:
                        xlmValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case functionGroupId_Attribute:
						functionGroupIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
						break;
					case shortcutKey_Attribute:
						shortcutKeyValue = attributeValue.Value;
						break;
					case publishToServer_Attribute:
                        publishToServerValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
					case workbookParameter_Attribute:
                        workbookParameterValue = (bool)ST_OnOff.Parse(attributeValue.Value);
						break;
				}
			}
			// The element text is taken from CurrentElementValue only after the attribute loop has
			// finished. It is passed through UnescapeVString with true before being returned as
			// value.
			value = SpreadsheetMLMain.UnescapeVString(partManager.XmlReadManager.CurrentElementValue, true);
		}

		#endregion //ReadDefinedNameElement
	}
}
