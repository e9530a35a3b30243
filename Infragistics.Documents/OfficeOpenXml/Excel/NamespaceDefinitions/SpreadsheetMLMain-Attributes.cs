using System;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        #region sheetProtection element

		/// <summary>
		/// Reads the current sheetProtection element from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
        /// <param name="algorithmNameValue">Contents of the 'algorithmName' attribute.</param>
        /// <param name="hashValueValue">Contents of the 'hashValue' attribute.</param>
        /// <param name="saltValueValue">Contents of the 'saltValue' attribute.</param>
        /// <param name="spinCountValue">Contents of the 'spinCount' attribute.</param>
        /// <param name="sheetValue">Contents of the 'sheet' attribute.</param>
        /// <param name="objectsValue">Contents of the 'objects' attribute.</param>
        /// <param name="scenariosValue">Contents of the 'scenarios' attribute.</param>
        /// <param name="formatCellsValue">Contents of the 'formatCells' attribute.</param>
        /// <param name="formatColumnsValue">Contents of the 'formatColumns' attribute.</param>
        /// <param name="formatRowsValue">Contents of the 'formatRows' attribute.</param>
        /// <param name="insertColumnsValue">Contents of the 'insertColumns' attribute.</param>
        /// <param name="insertRowsValue">Contents of the 'insertRows' attribute.</param>
        /// <param name="insertHyperlinksValue">Contents of the 'insertHyperlinks' attribute.</param>
        /// <param name="deleteColumnsValue">Contents of the 'deleteColumns' attribute.</param>
        /// <param name="deleteRowsValue">Contents of the 'deleteRows' attribute.</param>
        /// <param name="selectLockedCellsValue">Contents of the 'selectLockedCells' attribute.</param>
        /// <param name="sortValue">Contents of the 'sort' attribute.</param>
        /// <param name="autoFilterValue">Contents of the 'autoFilter' attribute.</param>
        /// <param name="pivotTablesValue">Contents of the 'pivotTables' attribute.</param>
        /// <param name="selectUnlockedCellsValue">Contents of the 'selectUnlockedCells' attribute.</param>
        public static void ReadSheetProtectionElement(XmlPartManagerBase partManager, out string algorithmNameValue, out string hashValueValue, out string saltValueValue, out uint? spinCountValue, out Boolean sheetValue, out Boolean objectsValue, out Boolean scenariosValue, out Boolean formatCellsValue, out Boolean formatColumnsValue, out Boolean formatRowsValue, out Boolean insertColumnsValue, out Boolean insertRowsValue, out Boolean insertHyperlinksValue, out Boolean deleteColumnsValue, out Boolean deleteRowsValue, out Boolean selectLockedCellsValue, out Boolean sortValue, out Boolean autoFilterValue, out Boolean pivotTablesValue, out Boolean selectUnlockedCellsValue)
        {
            // These starting values must stay equal to the parameter defaults of
            // WriteSheetProtectionElement, because the writer leaves out every attribute that
            // equals its default. If the two sets drift apart, a sheet that is saved and read back
            // gets a different protection setting than the one that was written. C# also requires
            // every out parameter to be assigned before return, and an element with no attributes
            // never enters the loop below, so each one needs a value here.
            algorithmNameValue = null;
            hashValueValue = null;
            saltValueValue = null;
            spinCountValue = null;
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
            // An attribute that is absent leaves its default untouched. If the same name appears
            // twice, the later one wins, because each case simply overwrites. Names not listed in
            // the switch match no case and are ignored, not rejected.
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // A switch on a string compares ordinally and case-sensitively. The strict
                // qualified name must therefore match the attribute constant exactly, including
                // any prefix it carries.
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case algorithmName_Attribute:
                        algorithmNameValue = attr.Value;
                        break;
                    case hashValue_Attribute:
                        hashValueValue = attr.Value;
                        break;
                    case saltValue_Attribute:
                        saltValueValue = attr.Value;
                        break;
                    case spinCount_Attribute:
                        // UInt32.Parse throws FormatException for text that is not an integer and
                        // OverflowException for a negative number or one above 4294967295. A bad
                        // value therefore aborts reading this element instead of leaving spinCount
                        // null. InvariantInfo keeps the result independent of the current culture.
                        spinCountValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case sheet_Attribute:
                        sheetValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case objects_Attribute:
                        objectsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case scenarios_Attribute:
                        scenariosValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case formatCells_Attribute:
                        formatCellsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case formatColumns_Attribute:
                        formatColumnsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case formatRows_Attribute:
                        formatRowsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case insertColumns_Attribute:
                        insertColumnsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case insertRows_Attribute:
                        insertRowsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case insertHyperlinks_Attribute:
                        insertHyperlinksValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case deleteColumns_Attribute:
                        deleteColumnsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case deleteRows_Attribute:
                        deleteRowsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case selectLockedCells_Attribute:
                        selectLockedCellsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case sort_Attribute:
                        sortValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case autoFilter_Attribute:
                        autoFilterValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case pivotTables_Attribute:
                        pivotTablesValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case selectUnlockedCells_Attribute:
                        selectUnlockedCellsValue = ST_OnOff.Parse(attr.Value);
                        break;
                }
            }
        }

		/// <summary>
		/// Writes a sheetProtection element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
        /// <param name="algorithmNameValue">Contents of the 'algorithmName' attribute.</param>
        /// <param name="hashValueValue">Contents of the 'hashValue' attribute.</param>
        /// <param name="saltValueValue">Contents of the 'saltValue' attribute.</param>
        /// <param name="spinCountValue">Contents of the 'spinCount' attribute.</param>
        /// <param name="sheetValue">Contents of the 'sheet' attribute.</param>
        /// <param name="objectsValue">Contents of the 'objects' attribute.</param>
        /// <param name="scenariosValue">Contents of the 'scenarios' attribute.</param>
        /// <param name="formatCellsValue">Contents of the 'formatCells' attribute.</param>
        /// <param name="formatColumnsValue">Contents of the 'formatColumns' attribute.</param>
        /// <param name="formatRowsValue">Contents of the 'formatRows' attribute.</param>
        /// <param name="insertColumnsValue">Contents of the 'insertColumns' attribute.</param>
        /// <param name="insertRowsValue">Contents of the 'insertRows' attribute.</param>
        /// <param name="insertHyperlinksValue">Contents of the 'insertHyperlinks' attribute.</param>
        /// <param name="deleteColumnsValue">Contents of the 'deleteColumns' attribute.</param>
        /// <param name="deleteRowsValue">Contents of the 'deleteRows' attribute.</param>
        /// <param name="selectLockedCellsValue">Contents of the 'selectLockedCells' attribute.</param>
        /// <param name="sortValue">Contents of the 'sort' attribute.</param>
        /// <param name="autoFilterValue">Contents of the 'autoFilter' attribute.</param>
        /// <param name="pivotTablesValue">Contents of the 'pivotTables' attribute.</param>
        /// <param name="selectUnlockedCellsValue">Contents of the 'selectUnlockedCells' attribute.</param>
        public static void WriteSheetProtectionElement(XmlPartManagerBase partManager, string algorithmNameValue = null, string hashValueValue = null, string saltValueValue = null, uint? spinCountValue = null, Boolean sheetValue = false, Boolean objectsValue = false, Boolean scenariosValue = false, Boolean formatCellsValue = true, Boolean formatColumnsValue = true, Boolean formatRowsValue = true, Boolean insertColumnsValue = true, Boolean insertRowsValue = true, Boolean insertHyperlinksValue = true, Boolean deleteColumnsValue = true, Boolean deleteRowsValue = true, Boolean selectLockedCellsValue = false, Boolean sortValue = true, Boolean autoFilterValue = true, Boolean pivotTablesValue = true, Boolean selectUnlockedCellsValue = false)
        {
            // The element is left open: this method writes no child content and no end element, so
            // the caller has to finish it. The attributes must follow directly after the start
            // tag, before any child content.
            partManager.XmlWriteManager.WriteStartElement(sheetProtection);
            string attrValue;
            // Unlike the flags and spinCount, the three string attributes go to WriteAttribute
            // with no null check. Whether a null value produces an attribute is decided by
            // WriteAttribute.
            attrValue = algorithmNameValue;
            partManager.XmlWriteManager.WriteAttribute(algorithmName_Attribute, attrValue);
            attrValue = hashValueValue;
            partManager.XmlWriteManager.WriteAttribute(hashValue_Attribute, attrValue);
            attrValue = saltValueValue;
            partManager.XmlWriteManager.WriteAttribute(saltValue_Attribute, attrValue);
            // A null spinCount leaves the attribute out, and the check means the .Value access
            // below cannot throw InvalidOperationException.
            if (spinCountValue != null)
            {
                attrValue = spinCountValue.Value.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(spinCount_Attribute, attrValue);
            }
            // Each flag is written only when it differs from its default. Some flags default to
            // false and others to true, so the compared value differs per attribute and must match
            // the starting values in ReadSheetProtectionElement.
            if (sheetValue != false)
            {
                attrValue = ST_OnOff.ToString(sheetValue);
                partManager.XmlWriteManager.WriteAttribute(sheet_Attribute, attrValue);
            }
            if (objectsValue != false)
            {
                attrValue = ST_OnOff.ToString(objectsValue);
                partManager.XmlWriteManager.WriteAttribute(objects_Attribute, attrValue);
            }
            if (scenariosValue != false)
            {
                attrValue = ST_OnOff.ToString(scenariosValue);
                partManager.XmlWriteManager.WriteAttribute(scenarios_Attribute, attrValue);
            }
            // From here the defaults are true: formatCells and the permission flags after it are
            // written only when false. The exceptions are selectLockedCells and
            // selectUnlockedCells, which default to false.
            if (formatCellsValue != true)
            {
                attrValue = ST_OnOff.ToString(formatCellsValue);
                partManager.XmlWriteManager.WriteAttribute(formatCells_Attribute, attrValue);
            }
            if (formatColumnsValue != true)
            {
                attrValue = ST_OnOff.ToString(formatColumnsValue);
                partManager.XmlWriteManager.WriteAttribute(formatColumns_Attribute, attrValue);
            }
            if (formatRowsValue != true)
            {
                attrValue = ST_OnOff.ToString(formatRowsValue);
                partManager.XmlWriteManager.WriteAttribute(formatRows_Attribute, attrValue);
            }
            if (insertColumnsValue != true)
            {
                attrValue = ST_OnOff.ToString(insertColumnsValue);
                partManager.XmlWriteManager.WriteAttribute(insertColumns_Attribute, attrValue);
            }
            if (insertRowsValue != true)
            {
                attrValue = ST_OnOff.ToString(insertRowsValue);
                partManager.XmlWriteManager.WriteAttribute(insertRows_Attribute, attrValue);
            }
            if (insertHyperlinksValue != true)
            {
                attrValue = ST_OnOff.ToString(insertHyperlinksValue);
                partManager.XmlWriteManager.WriteAttribute(insertHyperlinks_Attribute, attrValue);
            }
            if (deleteColumnsValue != true)
            {
                attrValue = ST_OnOff.ToString(deleteColumnsValue);
                partManager.XmlWriteManager.WriteAttribute(deleteColumns_Attribute, attrValue);
            }
            if (deleteRowsValue != true)
            {
                attrValue = ST_OnOff.ToString(deleteRowsValue);
                partManager.XmlWriteManager.WriteAttribute(deleteRows_Attribute, attrValue);
            }
            if (selectLockedCellsValue != false)
            {
                attrValue = ST_OnOff.ToString(selectLockedCellsValue);
                partManager.XmlWriteManager.WriteAttribute(selectLockedCells_Attribute, attrValue);
            }
            if (sortValue != true)
            {
                attrValue = ST_OnOff.ToString(sortValue);
                partManager.XmlWriteManager.WriteAttribute(sort_Attribute, attrValue);
            }
            if (autoFilterValue != true)
            {
                attrValue = ST_OnOff.ToString(autoFilterValue);
                partManager.XmlWriteManager.WriteAttribute(autoFilter_Attribute, attrValue);
            }
            if (pivotTablesValue != true)
            {
                attrValue = ST_OnOff.ToString(pivotTablesValue);
                partManager.XmlWriteManager.WriteAttribute(pivotTables_Attribute, attrValue);
            }
            if (selectUnlockedCellsValue != false)
            {
                attrValue = ST_OnOff.ToString(selectUnlockedCellsValue);
                partManager.XmlWriteManager.WriteAttribute(selectUnlockedCells_Attribute, attrValue);
            }
        }
        #endregion // sheetProtection element

        #region sheets element

		/// <summary>
		/// Reads the current sheets element and its contents from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		[Conditional("DEBUG")]
        public static void ReadSheetsElement(XmlPartManagerBase partManager)
        {
            // The Conditional attribute removes every call to this method from builds that do not
            // define DEBUG, so callers must not depend on anything it does. The switch has no
            // cases, so the loop only walks the attributes and ignores each one.
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                }
            }
        }

		/// <summary>
		/// Writes a sheets element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
        public static void WriteSheetsElement(XmlPartManagerBase partManager)
        {
            // Only the start tag is written here. This method adds no attributes, and the children
            // and the end element are left to the caller.
            partManager.XmlWriteManager.WriteStartElement(sheets);
        }
        #endregion // sheets element

        #region sheetView element

		/// <summary>
		/// Reads the current sheetView element from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		/// <param name="workbookViewIdValue">The value of the 'workbookViewId' attribute.</param>
		/// <param name="windowProtectionValue">The value of the 'windowProtection' attribute.</param>
		/// <param name="showFormulasValue">The value of the 'showFormulas' attribute.</param>
		/// <param name="showGridLinesValue">The value of the 'showGridLines' attribute.</param>
		/// <param name="showRowColHeadersValue">The value of the 'showRowColHeaders' attribute.</param>
		/// <param name="showZerosValue">The value of the 'showZeros' attribute.</param>
		/// <param name="rightToLeftValue">The value of the 'rightToLeft' attribute.</param>
		/// <param name="tabSelectedValue">The value of the 'tabSelected' attribute.</param>
		/// <param name="showRulerValue">The value of the 'showRuler' attribute.</param>
		/// <param name="showOutlineSymbolsValue">The value of the 'showOutlineSymbols' attribute.</param>
		/// <param name="defaultGridColorValue">The value of the 'defaultGridColor' attribute.</param>
		/// <param name="showWhiteSpaceValue">The value of the 'showWhiteSpace' attribute.</param>
		/// <param name="viewValue">The value of the 'view' attribute.</param>
		/// <param name="topLeftCellValue">The value of the 'topLeftCell' attribute.</param>
		/// <param name="colorIdValue">The value of the 'colorId' attribute.</param>
		/// <param name="zoomScaleValue">The value of the 'zoomScale' attribute.</param>
		/// <param name="zoomScaleNormalValue">The value of the 'zoomScaleNormal' attribute.</param>
		/// <param name="zoomScaleSheetLayoutViewValue">The value of the 'zoomScaleSheetLayoutView' attribute.</param>
		/// <param name="zoomScalePageLayoutViewValue">The value of the 'zoomScalePageLayoutView' attribute.</param>
		public static void ReadSheetViewElement(XmlPartManagerBase partManager, out uint workbookViewIdValue, out Boolean windowProtectionValue, out Boolean showFormulasValue, out Boolean showGridLinesValue, out Boolean showRowColHeadersValue, out Boolean showZerosValue, out Boolean rightToLeftValue, out Boolean tabSelectedValue, out Boolean showRulerValue, out Boolean showOutlineSymbolsValue, out Boolean defaultGridColorValue, out Boolean showWhiteSpaceValue, out ST_SheetViewType viewValue, out string topLeftCellValue, out uint colorIdValue, out uint zoomScaleValue, out uint zoomScaleNormalValue, out uint zoomScaleSheetLayoutViewValue, out uint zoomScalePageLayoutViewValue)
        {
            // Same pairing as the sheetProtection reader: these values mirror the parameter
            // defaults of WriteSheetViewElement, which skips any attribute equal to them. An
            // absent attribute therefore reads back as the value that was saved. For example, a
            // zoomScale of 100 is never written, and it comes back as 100 from the default
            // assigned here.
            windowProtectionValue = false;
            showFormulasValue = false;
            showGridLinesValue = true;
            showRowColHeadersValue = true;
            showZerosValue = true;
            rightToLeftValue = false;
            tabSelectedValue = false;
            showRulerValue = true;
            showOutlineSymbolsValue = true;
            defaultGridColorValue = true;
            showWhiteSpaceValue = true;
            viewValue = ST_SheetViewType.normal;
            topLeftCellValue = null;
            colorIdValue = 64;
            zoomScaleValue = 100;
            zoomScaleNormalValue = 0;
            zoomScaleSheetLayoutViewValue = 0;
            zoomScalePageLayoutViewValue = 0;
            // workbookViewId has no default in the writer and is always written, so this 0 applies
            // only to input that leaves the attribute out.
            workbookViewIdValue = 0;
            // Same loop rules as the sheetProtection reader: absent attributes keep their
            // defaults, a repeated name keeps its last value, and unknown names are skipped.
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case windowProtection_Attribute:
                        windowProtectionValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showFormulas_Attribute:
                        showFormulasValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showGridLines_Attribute:
                        showGridLinesValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showRowColHeaders_Attribute:
                        showRowColHeadersValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showZeros_Attribute:
                        showZerosValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case rightToLeft_Attribute:
                        rightToLeftValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case tabSelected_Attribute:
                        tabSelectedValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showRuler_Attribute:
                        showRulerValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showOutlineSymbols_Attribute:
                        showOutlineSymbolsValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case defaultGridColor_Attribute:
                        defaultGridColorValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case showWhiteSpace_Attribute:
                        showWhiteSpaceValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case view_Attribute:
                        // The writer leaves view out when it is normal. An element without the
                        // attribute must therefore read back as normal, which the default above
                        // provides.
                        viewValue = ParseAttributeEnumValue<ST_SheetViewType>(attr.Value, viewValue);
                        break;
                    case topLeftCell_Attribute:
                        topLeftCellValue = attr.Value;
                        break;
                    case colorId_Attribute:
                        // Same parse rules as the other numeric attributes: a value such as "-1"
                        // or "4294967296" throws instead of keeping the default of 64.
                        colorIdValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case zoomScale_Attribute:
                        zoomScaleValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case zoomScaleNormal_Attribute:
                        zoomScaleNormalValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case zoomScaleSheetLayoutView_Attribute:
                        zoomScaleSheetLayoutViewValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case zoomScalePageLayoutView_Attribute:
                        zoomScalePageLayoutViewValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case workbookViewId_Attribute:
                        workbookViewIdValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                }
            }
        }

		/// <summary>
		/// Writes a sheetView element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
		/// <param name="workbookViewIdValue">The value of the 'workbookViewId' attribute.</param>
		/// <param name="windowProtectionValue">The value of the 'windowProtection' attribute.</param>
		/// <param name="showFormulasValue">The value of the 'showFormulas' attribute.</param>
		/// <param name="showGridLinesValue">The value of the 'showGridLines' attribute.</param>
		/// <param name="showRowColHeadersValue">The value of the 'showRowColHeaders' attribute.</param>
		/// <param name="showZerosValue">The value of the 'showZeros' attribute.</param>
		/// <param name="rightToLeftValue">The value of the 'rightToLeft' attribute.</param>
		/// <param name="tabSelectedValue">The value of the 'tabSelected' attribute.</param>
		/// <param name="showRulerValue">The value of the 'showRuler' attribute.</param>
		/// <param name="showOutlineSymbolsValue">The value of the 'showOutlineSymbols' attribute.</param>
		/// <param name="defaultGridColorValue">The value of the 'defaultGridColor' attribute.</param>
		/// <param name="showWhiteSpaceValue">The value of the 'showWhiteSpace' attribute.</param>
		/// <param name="viewValue">The value of the 'view' attribute.</param>
		/// <param name="topLeftCellValue">The value of the 'topLeftCell' attribute.</param>
		/// <param name="colorIdValue">The value of the 'colorId' attribute.</param>
		/// <param name="zoomScaleValue">The value of the 'zoomScale' attribute.</param>
		/// <param name="zoomScaleNormalValue">The value of the 'zoomScaleNormal' attribute.</param>
		/// <param name="zoomScaleSheetLayoutViewValue">The value of the 'zoomScaleSheetLayoutView' attribute.</param>
		/// <param name="zoomScalePageLayoutViewValue">The value of the 'zoomScalePageLayoutView' attribute.</param>
		public static void WriteSheetViewElement(XmlPartManagerBase partManager, uint workbookViewIdValue, Boolean windowProtectionValue = false, Boolean showFormulasValue = false, Boolean showGridLinesValue = true, Boolean showRowColHeadersValue = true, Boolean showZerosValue = true, Boolean rightToLeftValue = false, Boolean tabSelectedValue = false, Boolean showRulerValue = true, Boolean showOutlineSymbolsValue = true, Boolean defaultGridColorValue = true, Boolean showWhiteSpaceValue = true, ST_SheetViewType viewValue = ST_SheetViewType.normal, string topLeftCellValue = null, uint colorIdValue = 64, uint zoomScaleValue = 100, uint zoomScaleNormalValue = 0, uint zoomScaleSheetLayoutViewValue = 0, uint zoomScalePageLayoutViewValue = 0)
        {
            // The element is left open for the caller. The attributes are written in a fixed order
            // that does not follow the parameter list.
            partManager.XmlWriteManager.WriteStartElement(sheetView);
            string attrValue;
            if (windowProtectionValue != false)
            {
                attrValue = ST_OnOff.ToString(windowProtectionValue);
                partManager.XmlWriteManager.WriteAttribute(windowProtection_Attribute, attrValue);
            }
            if (showFormulasValue != false)
            {
                attrValue = ST_OnOff.ToString(showFormulasValue);
                partManager.XmlWriteManager.WriteAttribute(showFormulas_Attribute, attrValue);
            }
            if (showGridLinesValue != true)
            {
                attrValue = ST_OnOff.ToString(showGridLinesValue);
                partManager.XmlWriteManager.WriteAttribute(showGridLines_Attribute, attrValue);
            }
            if (showRowColHeadersValue != true)
            {
                attrValue = ST_OnOff.ToString(showRowColHeadersValue);
                partManager.XmlWriteManager.WriteAttribute(showRowColHeaders_Attribute, attrValue);
            }
            if (showZerosValue != true)
            {
                attrValue = ST_OnOff.ToString(showZerosValue);
                partManager.XmlWriteManager.WriteAttribute(showZeros_Attribute, attrValue);
            }
            if (rightToLeftValue != false)
            {
                attrValue = ST_OnOff.ToString(rightToLeftValue);
                partManager.XmlWriteManager.WriteAttribute(rightToLeft_Attribute, attrValue);
            }
            if (tabSelectedValue != false)
            {
                attrValue = ST_OnOff.ToString(tabSelectedValue);
                partManager.XmlWriteManager.WriteAttribute(tabSelected_Attribute, attrValue);
            }
            if (showRulerValue != true)
            {
                attrValue = ST_OnOff.ToString(showRulerValue);
                partManager.XmlWriteManager.WriteAttribute(showRuler_Attribute, attrValue);
            }
            if (showOutlineSymbolsValue != true)
            {
                attrValue = ST_OnOff.ToString(showOutlineSymbolsValue);
                partManager.XmlWriteManager.WriteAttribute(showOutlineSymbols_Attribute, attrValue);
            }
            if (defaultGridColorValue != true)
            {
                attrValue = ST_OnOff.ToString(defaultGridColorValue);
                partManager.XmlWriteManager.WriteAttribute(defaultGridColor_Attribute, attrValue);
            }
            if (showWhiteSpaceValue != true)
            {
                attrValue = ST_OnOff.ToString(showWhiteSpaceValue);
                partManager.XmlWriteManager.WriteAttribute(showWhiteSpace_Attribute, attrValue);
            }
            // Only a non-normal view is written, which matches the reader's default. The text
            // comes from GetEnumAttributeString rather than from the enum's own ToString.
            if (viewValue != ST_SheetViewType.normal)
            {
                attrValue = GetEnumAttributeString(viewValue);
                partManager.XmlWriteManager.WriteAttribute(view_Attribute, attrValue);
            }
            // topLeftCell goes to WriteAttribute without a null check. Whether the default of null
            // produces an attribute is decided by WriteAttribute.
            attrValue = topLeftCellValue;
            partManager.XmlWriteManager.WriteAttribute(topLeftCell_Attribute, attrValue);
            // 64 is also the reader's default for colorId, so the two numbers must change
            // together.
            if (colorIdValue != 64)
            {
                attrValue = colorIdValue.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(colorId_Attribute, attrValue);
            }
            // zoomScale defaults to 100 and the three view-specific zooms default to 0. Each is
            // written only when it differs, so an explicit zoomScaleNormal of 0 cannot be told
            // apart from an absent one once saved.
            if (zoomScaleValue != 100)
            {
                attrValue = zoomScaleValue.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(zoomScale_Attribute, attrValue);
            }
            if (zoomScaleNormalValue != 0)
            {
                attrValue = zoomScaleNormalValue.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(zoomScaleNormal_Attribute, attrValue);
            }
            if (zoomScaleSheetLayoutViewValue != 0)
            {
                attrValue = zoomScaleSheetLayoutViewValue.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(zoomScaleSheetLayoutView_Attribute, attrValue);
            }
            if (zoomScalePageLayoutViewValue != 0)
            {
                attrValue = zoomScalePageLayoutViewValue.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(zoomScalePageLayoutView_Attribute, attrValue);
            }
            // Written unconditionally, unlike the other numeric attributes, because this parameter
            // has no default. It comes last in the output although it is first in the parameter
            // list; attribute order does not change the meaning of the XML.
            attrValue = workbookViewIdValue.ToString(NumberFormatInfo.InvariantInfo);
            partManager.XmlWriteManager.WriteAttribute(workbookViewId_Attribute, attrValue);
        }
        #endregion // sheetView element

        #region sheetViews element

		/// <summary>
		/// Reads the current sheetViews element and its contents from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		[Conditional("DEBUG")]
        public static void ReadSheetViewsElement(XmlPartManagerBase partManager)
        {
            // Calls exist only in DEBUG builds, as with ReadSheetsElement, and every attribute is
            // ignored because the switch has no cases.
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                }
            }
        }

		/// <summary>
		/// Writes a sheetViews element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
        public static void WriteSheetViewsElement(XmlPartManagerBase partManager)
        {
            // Opens the element and nothing more; the caller writes the sheetView children and
            // closes it.
            partManager.XmlWriteManager.WriteStartElement(sheetViews);
        }
        #endregion // sheetViews element

        #region si element

		/// <summary>
		/// Reads the current si element and its contents from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		[Conditional("DEBUG")]
        public static void ReadSiElement(XmlPartManagerBase partManager)
        {
            // Calls exist only in DEBUG builds, and the empty switch ignores every attribute.
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                }
            }
        }

		/// <summary>
		/// Writes a si element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
        public static void WriteSiElement(XmlPartManagerBase partManager)
        {
            // Opens the element and nothing more; the caller writes its content and closes it.
            partManager.XmlWriteManager.WriteStartElement(si);
        }
        #endregion // si element

        #region sortCondition element

		/// <summary>
		/// Reads the current sortCondition element from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		/// <param name="refValue">The value of the 'ref' attribute.</param>
		/// <param name="descendingValue">The value of the 'descending' attribute.</param>
		/// <param name="sortByValue">The value of the 'sortBy' attribute.</param>
		/// <param name="customListValue">The value of the 'customList' attribute.</param>
		/// <param name="dxfIdValue">The value of the 'dxfId' attribute.</param>
		/// <param name="iconSetValue">The value of the 'iconSet' attribute.</param>
		/// <param name="iconIdValue">The value of the 'iconId' attribute.</param>
		public static void ReadSortConditionElement(XmlPartManagerBase partManager, out string refValue, out Boolean descendingValue, out ST_SortBy sortByValue, out string customListValue, out uint? dxfIdValue, out ST_IconSetType iconSetValue, out uint? iconIdValue)
        {
            // These mirror the defaults of WriteSortConditionElement. descending, sortBy and
            // iconSet are written only when they differ from these values, so changing a default
            // on one side alone changes what a saved file reads back as.
            descendingValue = false;
            sortByValue = ST_SortBy.value;
            refValue = null;
            customListValue = null;
            dxfIdValue = null;
            iconSetValue = ST_IconSetType._3Arrows;
            iconIdValue = null;
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case descending_Attribute:
                        descendingValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case sortBy_Attribute:
                        sortByValue = ParseAttributeEnumValue<ST_SortBy>(attr.Value, sortByValue);
                        break;
                    case ref_Attribute:
                        refValue = attr.Value;
                        break;
                    case customList_Attribute:
                        customListValue = attr.Value;
                        break;
                    case dxfId_Attribute:
                        // Once parsed, the value is non-null, so a dxfId of 0 that is present
                        // reads back as 0 and stays distinct from an absent one.
                        dxfIdValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                    case iconSet_Attribute:
                        iconSetValue = ParseAttributeEnumValue<ST_IconSetType>(attr.Value, iconSetValue);
                        break;
                    case iconId_Attribute:
                        iconIdValue = UInt32.Parse(attr.Value, NumberFormatInfo.InvariantInfo);
                        break;
                }
            }
        }

		/// <summary>
		/// Writes a sortCondition element to the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for writing the XML.</param>
		/// <param name="refValue">The value of the 'ref' attribute.</param>
		/// <param name="descendingValue">The value of the 'descending' attribute.</param>
		/// <param name="sortByValue">The value of the 'sortBy' attribute.</param>
		/// <param name="customListValue">The value of the 'customList' attribute.</param>
		/// <param name="dxfIdValue">The value of the 'dxfId' attribute.</param>
		/// <param name="iconSetValue">The value of the 'iconSet' attribute.</param>
		/// <param name="iconIdValue">The value of the 'iconId' attribute.</param>
		public static void WriteSortConditionElement(XmlPartManagerBase partManager, string refValue, Boolean descendingValue = false, ST_SortBy sortByValue = ST_SortBy.value, string customListValue = null, uint? dxfIdValue = null, ST_IconSetType iconSetValue = ST_IconSetType._3Arrows, uint? iconIdValue = null)
        {
            // Like the other writers, this one leaves the element open for the caller to fill and
            // close.
            partManager.XmlWriteManager.WriteStartElement(sortCondition);
            string attrValue;
            if (descendingValue != false)
            {
                attrValue = ST_OnOff.ToString(descendingValue);
                partManager.XmlWriteManager.WriteAttribute(descending_Attribute, attrValue);
            }
            if (sortByValue != ST_SortBy.value)
            {
                attrValue = GetEnumAttributeString(sortByValue);
                partManager.XmlWriteManager.WriteAttribute(sortBy_Attribute, attrValue);
            }
            // refValue is a required parameter with no default. It and customList still reach
            // WriteAttribute without a null check, so whether a null appears is decided there.
            attrValue = refValue;
            partManager.XmlWriteManager.WriteAttribute(ref_Attribute, attrValue);
            attrValue = customListValue;
            partManager.XmlWriteManager.WriteAttribute(customList_Attribute, attrValue);
            // dxfId and iconId are nullable so that absence differs from 0. A null leaves the
            // attribute out, while 0 is written as "0".
            if (dxfIdValue != null)
            {
                attrValue = dxfIdValue.Value.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(dxfId_Attribute, attrValue);
            }
            // _3Arrows is the default on both the read and the write side. It is never written,
            // even when iconId is set, and an element without iconSet reads back as _3Arrows.
            if (iconSetValue != ST_IconSetType._3Arrows)
            {
                attrValue = GetEnumAttributeString(iconSetValue);
                partManager.XmlWriteManager.WriteAttribute(iconSet_Attribute, attrValue);
            }
            if (iconIdValue != null)
            {
                attrValue = iconIdValue.Value.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(iconId_Attribute, attrValue);
            }
        }
        #endregion // sortCondition element

        #region sortState element

		/// <summary>
		/// Reads the current sortState element from the XML stream.
		/// </summary>
		/// <param name="partManager">The <see cref="XmlPartManagerBase"/> responsible for reading the XML.</param>
		/// <param name="refValue">The value of the 'ref' attribute.</param>
		/// <param name="columnSortValue">The value of the 'columnSort' attribute.</param>
		/// <param name="caseSensitiveValue">The value of the 'caseSensitive' attribute.</param>
		/// <param name="sortMethodValue">The value of the 'sortMethod' attribute.</param>
		public static void ReadSortStateElement(XmlPartManagerBase partManager, out string refValue, out Boolean columnSortValue, out Boolean caseSensitiveValue, out ST_SortMethod sortMethodValue)
        {
            // Every out parameter is assigned before the loop because an element with no
            // attributes never enters it. Whatever is assigned here is the result for any
            // attribute the element leaves out.
            columnSortValue = false;
            caseSensitiveValue = false;
            sortMethodValue = ST_SortMethod.none;
            refValue = null;
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case columnSort_Attribute:
                        columnSortValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case caseSensitive_Attribute:
                        caseSensitiveValue = ST_OnOff.Parse(attr.Value);
                        break;
                    case sortMethod_Attribute:
                        // An element without sortMethod reads back as none, the value assigned
                        // before the loop.
                        sortMethodValue = ParseAttributeEnumValue<ST_SortMethod>(attr.Value, sortMethodValue);
                        break;
                    case ref_Attribute:
                        refValue = attr.Value;
                        break;
                }
            }
        }
        #endregion // sortState element
    }
}
