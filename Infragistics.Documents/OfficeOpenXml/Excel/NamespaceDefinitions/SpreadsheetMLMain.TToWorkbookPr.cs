/*
 * Reads and writes the attributes of a run of SpreadsheetML elements: table style definitions,
 * table style info, top10 filters, underline, vertical alignment, border edges, text and value
 * elements, and the workbook and workbookPr elements. Each Read method first sets every out value
 * to a default. It then walks partManager.XmlReadManager.CurrentElementAttributes for the element
 * the reader is on, matches each attribute by its strict qualified name and parses the text into
 * the matching out value. Each Write method opens its element through partManager.XmlWriteManager
 * and writes attributes, often leaving one out when it equals the reader's default, so reading the
 * output back gives the same values. Several pairs delegate to shared CT_ helpers or to the base
 * class string-element helpers instead of handling attributes themselves.
 */
namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    #region Using Directives

    using System;
    using System.Globalization;

    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

    #endregion

    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        #region Methods

        #region ReadTableStyleElement

        /// <summary>
        /// Reads a tableStyle element. pivot and table default to true, and name and count default
        /// to null, so an element with no pivot or table attribute yields true for both. Those are
        /// exactly the values WriteTableStyleElement leaves out. The switch has no default case, so
        /// attributes it does not name are ignored. If an attribute repeats, the later one
        /// overwrites the earlier value.
        /// </summary>
        public static void ReadTableStyleElement(
            XmlPartManagerBase partManager,
            out string nameValue,
            out bool pivotValue,
            out bool tableValue,
            out uint? countValue)
        {
            // Initialize this namespace definition
            nameValue = null;
            // Every out parameter is assigned before the loop because C# requires out parameters
            // to be definitely assigned on all paths, including an element that has no attributes
            // at all.
            pivotValue = true;
            tableValue = true;
            countValue = null;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                // The attribute name is resolved through DocumentManager before matching, and the
                // case labels are compared against that resolved string.
                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case name_Attribute:
                        nameValue = currentAttribute.Value;
                        break;

                    case pivot_Attribute:
                        // pivot and table are both parsed with ST_OnOff, the same type the writer
                        // uses to format them, so text written by ST_OnOff.ToString reads back to
                        // the same bool.
                        pivotValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case table_Attribute:
                        tableValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case count_Attribute:
                        // UInt32.Parse with the invariant culture accepts only 0 to 4294967295.
                        // Text such as "-1" or "4294967296" throws OverflowException, and
                        // non-numeric text throws FormatException. Neither exception is caught
                        // here.
                        countValue = UInt32.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        #endregion // ReadTableStyleElement

        #region WriteTableStyleElement

        /// <summary>
        /// Opens a tableStyle element and writes its attributes in the order name, pivot, table,
        /// count. No end tag is written, so the caller writes any child elements and closes the
        /// element.
        /// </summary>
        public static void WriteTableStyleElement(
            XmlPartManagerBase partManager,
            string nameValue,
            bool pivotValue = true,
            bool tableValue = true,
            uint? countValue = null)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(tableStyle);

            string writeValue;

            // Write out the name attribute
            writeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(name_Attribute, writeValue);

            // pivot and table are written only when false, because an absent attribute reads back
            // as true. For example, pivotValue = false writes ST_OnOff.ToString(false), while true
            // writes nothing.
            if (false == pivotValue)
            {
                writeValue = ST_OnOff.ToString(pivotValue);
                partManager.XmlWriteManager.WriteAttribute(pivot_Attribute, writeValue);
            }
            if (false == tableValue)
            {
                writeValue = ST_OnOff.ToString(tableValue);
                partManager.XmlWriteManager.WriteAttribute(table_Attribute, writeValue);
            }
            // count is written only when it has a value. Null leaves it out, which
            // ReadTableStyleElement reads back as null.
            if (null != countValue)
            {
                writeValue = countValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, writeValue);
            }
        }

        #endregion // WriteTableStyleElement

        #region ReadTableStyleElementElement

        /// <summary>
        /// Reads a tableStyleElement element. type defaults to wholeTable, size to 1 and dxfId to
        /// null, so an element carrying only a type attribute yields size 1 and no dxfId.
        /// </summary>
        public static void ReadTableStyleElementElement(
            XmlPartManagerBase partManager,
            out ST_TableStyleType typeValue,
            out uint sizeValue,
            out uint? dxfIdValue)
        {
            // Initialize this namespace definition
            typeValue = ST_TableStyleType.wholeTable;
            sizeValue = 1;
            dxfIdValue = null;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case type_Attribute:
                        // ParseAttributeEnumValue receives the current typeValue as its second
                        // argument. That is wholeTable unless an earlier duplicate type attribute
                        // already replaced it.
                        typeValue = ParseAttributeEnumValue<ST_TableStyleType>(currentAttribute.Value, typeValue);
                        break;

                    case size_Attribute:
                        // sizeValue is a plain uint, so its absence cannot be told apart from an
                        // explicit "1". An explicit "0" is accepted and stored as 0.
                        sizeValue = UInt32.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case dxfId_Attribute:
                        dxfIdValue = UInt32.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        #endregion // ReadTableStyleElementElement

        #region WriteTableStyleElementElement

        /// <summary>
        /// Writes type on every call, size only when it is not 1, and dxfId only when it has a
        /// value. For example, size 1 with dxfId null writes just type, while size 2 with dxfId 5
        /// writes type, size="2" and dxfId="5". The element is left open for the caller.
        /// </summary>
        public static void WriteTableStyleElementElement(
            XmlPartManagerBase partManager,
            ST_TableStyleType typeValue,
            uint sizeValue = 1,
            uint? dxfIdValue = null)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(tableStyleElement);

            string writeValue;

            // Write out the type attribute
            writeValue = GetEnumAttributeString(typeValue);
            partManager.XmlWriteManager.WriteAttribute(type_Attribute, writeValue);

            if (1 != sizeValue)
            {
                writeValue = sizeValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(size_Attribute, writeValue);
            }
            if (null != dxfIdValue)
            {
                writeValue = dxfIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(dxfId_Attribute, writeValue);
            }
        }

        #endregion // WriteTableStyleElementElement

        #region ReadTableStyleInfoElement

        /// <summary>
        /// Reads a tableStyleInfo element. Unlike the tableStyle flags, which default to true, all
        /// four show flags are nullable and start null. This lets the caller tell a missing
        /// attribute apart from an explicit false.
        /// </summary>
        public static void ReadTableStyleInfoElement(
            XmlPartManagerBase partManager,
            out string nameValue,
            out bool? showFirstColumnValue,
            out bool? showLastColumnValue,
            out bool? showRowStripesValue,
            out bool? showColumnStripesValue)
        {
            // Initialize this namespace definition
            nameValue = null;
            showFirstColumnValue = null;
            showLastColumnValue = null;
            showRowStripesValue = null;
            showColumnStripesValue = null;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case name_Attribute:
                        nameValue = currentAttribute.Value;
                        break;

                    case showFirstColumn_Attribute:
                        showFirstColumnValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showLastColumn_Attribute:
                        showLastColumnValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showRowStripes_Attribute:
                        showRowStripesValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showColumnStripes_Attribute:
                        showColumnStripesValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;
                }
            }
        }

        #endregion // ReadTableStyleInfoElement

        #region WriteTableStyleInfoElement

        /// <summary>
        /// Writes name on every call and each show flag only when it is non-null, as its true or
        /// false value. A null flag is therefore absent in the output and reads back as null. The
        /// element is left open for the caller.
        /// </summary>
        public static void WriteTableStyleInfoElement(
            XmlPartManagerBase partManager,
            string nameValue,
            bool? showFirstColumnValue,
            bool? showLastColumnValue,
            bool? showRowStripesValue,
            bool? showColumnStripesValue)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(tableStyleInfo);

            string writeValue;

            // Write out the name attribute
            writeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(name_Attribute, writeValue);

            if (null != showFirstColumnValue)
            {
                // The (bool) cast unwraps the nullable only after the null check above, so it
                // cannot throw InvalidOperationException.
                writeValue = ST_OnOff.ToString((bool)showFirstColumnValue);
                partManager.XmlWriteManager.WriteAttribute(showFirstColumn_Attribute, writeValue);
            }
            if (null != showLastColumnValue)
            {
                writeValue = ST_OnOff.ToString((bool)showLastColumnValue);
                partManager.XmlWriteManager.WriteAttribute(showLastColumn_Attribute, writeValue);
            }
            if (null != showRowStripesValue)
            {
                writeValue = ST_OnOff.ToString((bool)showRowStripesValue);
                partManager.XmlWriteManager.WriteAttribute(showRowStripes_Attribute, writeValue);
            }
            if (null != showColumnStripesValue)
            {
                writeValue = ST_OnOff.ToString((bool)showColumnStripesValue);
                partManager.XmlWriteManager.WriteAttribute(showColumnStripes_Attribute, writeValue);
            }
        }

        #endregion // WriteTableStyleInfoElement

        #region ReadTableStylesElement

        /// <summary>
        /// Reads a tableStyles element. count, defaultTableStyle and defaultPivotStyle all start
        /// null, and each is replaced only when its attribute appears.
        /// </summary>
        public static void ReadTableStylesElement(
            XmlPartManagerBase partManager,
            out uint? countValue,
            out string defaultTableStyleValue,
            out string defaultPivotStyleValue)
        {
            // Initialize this namespace definition
            countValue = null;
            defaultTableStyleValue = null;
            defaultPivotStyleValue = null;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case count_Attribute:
                        countValue = UInt32.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case defaultTableStyle_Attribute:
                        defaultTableStyleValue = currentAttribute.Value;
                        break;

                    case defaultPivotStyle_Attribute:
                        defaultPivotStyleValue = currentAttribute.Value;
                        break;
                }
            }
        }

        #endregion // ReadTableStylesElement

        #region WriteTableStylesElement

        /// <summary>
        /// Every parameter after partManager is optional, so a bare call opens tableStyles with
        /// only the two style attributes handed to WriteAttribute.
        /// </summary>
        public static void WriteTableStylesElement(
            XmlPartManagerBase partManager,
            uint? countValue = null,
            string defaultTableStyleValue = null,
            string defaultPivotStyleValue = null)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(tableStyles);

            string writeValue;

            // count is guarded by a null check. The two style names below are passed to
            // WriteAttribute without one, so how a null name is handled rests with WriteAttribute.
            if (null != countValue)
            {
                writeValue = countValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, writeValue);
            }

            // Write out the defaultTableStyle attribute
            writeValue = defaultTableStyleValue;
            partManager.XmlWriteManager.WriteAttribute(defaultTableStyle_Attribute, writeValue);

            // Write out the defaultPivotStyle attribute
            writeValue = defaultPivotStyleValue;
            partManager.XmlWriteManager.WriteAttribute(defaultPivotStyle_Attribute, writeValue);
        }

        #endregion // WriteTableStylesElement

        #region ReadTElement

        /// <summary>
        /// Reads the text of a t element through the base helper, with no space preservation. It
        /// then applies UnescapeVString to reverse the EscapeVString step that WriteTElement
        /// performs before writing.
        /// </summary>
        public static void ReadTElement(
            XmlPartManagerBase partManager,
            out string value)
        {
            XmlNamespaceDefinitionBase.ReadXmlStringElement(
                partManager,
                t,
                out value,
                XmlNamespaceDefinitionBase.PreserveSpaceMode.None);

            value = UnescapeVString(value, false);
        }

        #endregion // ReadTElement

        #region WriteTElement

        public static void WriteTElement(
            XmlPartManagerBase partManager,
            string value)
        {
            // Escaping happens before the base helper sees the value, so the helper writes the
            // escaped text. ReadTElement undoes this after reading.
            value = EscapeVString(value);

            XmlNamespaceDefinitionBase.WriteXmlStringElement(
                partManager,
                t,
                null,
                value,
                null,
                XmlNamespaceDefinitionBase.PreserveSpaceMode.None);
        }

        #endregion // WriteTElement

        #region ReadTextElement

        /// <summary>
        /// Because of the Conditional("DEBUG") attribute, the compiler removes every call to this
        /// method unless DEBUG is defined. In other builds nothing runs at the call site. The
        /// attribute also requires the method to return void.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void ReadTextElement(
            XmlPartManagerBase partManager)
        {
            // Initialize this namespace definition
            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                }
            }
        }

        #endregion // ReadTextElement

        #region WriteTextElement

        /// <summary>
        /// Opens a text element with no attributes. Its children and end tag are left to the
        /// caller.
        /// </summary>
        public static void WriteTextElement(
            XmlPartManagerBase partManager)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(text);
        }

        #endregion // WriteTextElement

        #region ReadTopElement

        /// <summary>
        /// Reads a top border edge by passing the top element name to ReadCT_BorderPrElement, the
        /// same helper ReadVerticalElement uses. The style comes from that helper.
        /// </summary>
        public static void ReadTopElement(
            XmlPartManagerBase partManager,
            out ST_BorderStyle styleValue)
        {
            ReadCT_BorderPrElement(
                partManager,
                top,
                out styleValue);
        }

        #endregion // ReadTopElement

        #region WriteTopElement

        /// <summary>
        /// style defaults to none and is passed unchanged, with the top element name, to
        /// WriteCT_BorderPrElement.
        /// </summary>
        public static void WriteTopElement(
            XmlPartManagerBase partManager,
            ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            WriteCT_BorderPrElement(
                partManager,
                top,
                styleValue);
        }

        #endregion // WriteTopElement

        #region ReadTop10Element

        /// <summary>
        /// Reads a top10 element. top starts true, percent false, val 0.0 and filterVal null, and
        /// only the attributes present replace these values.
        /// </summary>
        public static void ReadTop10Element(
            XmlPartManagerBase partManager,
            out double valValue,
            out bool topValue,
            out bool percentValue,
            out double? filterValValue)
        {
            // Initialize this namespace definition
            topValue = true;
            percentValue = false;
            valValue = 0.0;
            filterValValue = null;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case top_Attribute:
                        topValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case percent_Attribute:
                        percentValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case val_Attribute:
                        // Double.Parse with the invariant culture reads "12.5" as 12.5 under any
                        // thread culture. Because this overload also allows thousands separators,
                        // "1,5" parses as 15, not 1.5.
                        valValue = Double.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case filterVal_Attribute:
                        filterValValue = Double.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        #endregion // ReadTop10Element

        #region WriteTop10Element

        /// <summary>
        /// Writes top, percent, val and filterVal in that order. top is written only when false and
        /// percent only when true, so each is left out exactly when it equals the default
        /// ReadTop10Element assigns. val is written on every call.
        /// </summary>
        public static void WriteTop10Element(
            XmlPartManagerBase partManager,
            double valValue,
            bool topValue = true,
            bool percentValue = false,
            double? filterValValue = null)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(top10);

            string writeValue;

            if (false == topValue)
            {
                writeValue = ST_OnOff.ToString(topValue);
                partManager.XmlWriteManager.WriteAttribute(top_Attribute, writeValue);
            }
            if (true == percentValue)
            {
                writeValue = ST_OnOff.ToString(percentValue);
                partManager.XmlWriteManager.WriteAttribute(percent_Attribute, writeValue);
            }

            // Write out the val attribute
            writeValue = valValue.ToString("R", CultureInfo.InvariantCulture);
            // val is formatted with the "R" round-trip format in the invariant culture, so
            // Double.Parse on the reading side gets back the same double. For example, 0.1 is
            // written as "0.1" with a period in every locale.
            partManager.XmlWriteManager.WriteAttribute(val_Attribute, writeValue);

            // filterVal is written only when it has a value, using the same "R" formatting as val.
            if (null != filterValValue)
            {
                writeValue = filterValValue.Value.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(filterVal_Attribute, writeValue);
            }
        }

        #endregion // WriteTop10Element

        #region ReadTotalsRowFormulaElement

        /// <summary>
        /// Reads a totalsRowFormula element by passing its element name to
        /// ReadCT_TableFormulaElement, which supplies both the formula text and the array flag.
        /// </summary>
        public static void ReadTotalsRowFormulaElement(
            XmlPartManagerBase partManager,
            out string value,
            out bool arrayValue)
        {
            ReadCT_TableFormulaElement(
                partManager,
                totalsRowFormula,
                out value,
                out arrayValue);
        }

        #endregion // ReadTotalsRowFormulaElement

        #region WriteTotalsRowFormulaElement

        /// <summary>
        /// arrayValue defaults to false. It is passed, with the formula text and the
        /// totalsRowFormula element name, to WriteCT_TableFormulaElement.
        /// </summary>
        public static void WriteTotalsRowFormulaElement(
            XmlPartManagerBase partManager,
            string value,
            bool arrayValue = false)
        {
            WriteCT_TableFormulaElement(
                partManager,
                totalsRowFormula,
                value,
                arrayValue);
        }

        #endregion // WriteTotalsRowFormulaElement

        #region ReadUElement

        /// <summary>
        /// Reads a u element. val starts as ST_UnderlineValues._single, so an element without a val
        /// attribute yields _single.
        /// </summary>
        public static void ReadUElement(
            XmlPartManagerBase partManager,
            out ST_UnderlineValues valValue)
        {
            // Initialize this namespace definition
            valValue = ST_UnderlineValues._single;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case val_Attribute:
                        valValue = ParseAttributeEnumValue<ST_UnderlineValues>(currentAttribute.Value, valValue);
                        break;
                }
            }
        }

        #endregion // ReadUElement

        #region WriteUElement

        /// <summary>
        /// Opens a u element and writes val only when it differs from _single, matching the default
        /// ReadUElement assigns. The element is left open for the caller.
        /// </summary>
        public static void WriteUElement(
            XmlPartManagerBase partManager,
            ST_UnderlineValues valValue = ST_UnderlineValues._single)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(u);

            string writeValue;

            if (ST_UnderlineValues._single != valValue)
            {
                writeValue = GetEnumAttributeString(valValue);
                partManager.XmlWriteManager.WriteAttribute(val_Attribute, writeValue);
            }
        }

        #endregion // WriteUElement

        #region ReadVElement

        /// <summary>
        /// Reads the text of a v element. Unlike ReadTElement, it applies no UnescapeVString step,
        /// so the value is returned exactly as the base helper delivers it.
        /// </summary>
        public static void ReadVElement(
            XmlPartManagerBase partManager,
            out string value)
        {
            XmlNamespaceDefinitionBase.ReadXmlStringElement(
                partManager,
                v,
                out value,
                XmlNamespaceDefinitionBase.PreserveSpaceMode.None);
        }

        #endregion // ReadVElement

        #region WriteVElement

        /// <summary>
        /// Writes a complete v element through the base helper with no escaping, so its output
        /// matches what ReadVElement reads back unchanged.
        /// </summary>
        public static void WriteVElement(
            XmlPartManagerBase partManager,
            string value)
        {
            XmlNamespaceDefinitionBase.WriteXmlStringElement(
                partManager,
                v,
                null,
                value,
                null,
                XmlNamespaceDefinitionBase.PreserveSpaceMode.None);
        }

        #endregion // WriteVElement

        /// <summary>
        /// Skips WriteXmlStringElement. It opens "v" by local name through WriteStartElementLocal
        /// and hands the value straight to WriteValue, with no escaping. No end tag is written
        /// here.
        /// </summary>
        public static void WriteVElementFast(XmlPartManagerBase partManager, string value)
        {
            partManager.XmlWriteManager.WriteStartElementLocal("v");
            partManager.XmlWriteManager.WriteValue(value);
        }

        #region ReadVertAlignElement

        /// <summary>
        /// Reads a vertAlign element. val starts as baseline, so an element without a val attribute
        /// yields baseline.
        /// </summary>
        public static void ReadVertAlignElement(
            XmlPartManagerBase partManager,
            out ST_VerticalAlignRun valValue)
        {
            // Initialize this namespace definition
            valValue = ST_VerticalAlignRun.baseline;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case val_Attribute:
                        valValue = ParseAttributeEnumValue<ST_VerticalAlignRun>(currentAttribute.Value, valValue);
                        break;
                }
            }
        }

        #endregion // ReadVertAlignElement

        #region WriteVertAlignElement

        /// <summary>
        /// Unlike WriteUElement, this writes val on every call, even for the reader's default of
        /// baseline. valValue has no parameter default, so every caller must supply one.
        /// </summary>
        public static void WriteVertAlignElement(
            XmlPartManagerBase partManager,
            ST_VerticalAlignRun valValue)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(vertAlign);

            string writeValue;

            writeValue = GetEnumAttributeString(valValue);
            partManager.XmlWriteManager.WriteAttribute(val_Attribute, writeValue);
        }

        #endregion // WriteVertAlignElement

        #region ReadVerticalElement

        public static void ReadVerticalElement(
            XmlPartManagerBase partManager,
            out ST_BorderStyle styleValue)
        {
            ReadCT_BorderPrElement(
                partManager,
                vertical,
                out styleValue);
        }

        #endregion // ReadVerticalElement

        #region WriteVerticalElement

        public static void WriteVerticalElement(
            XmlPartManagerBase partManager,
            ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            WriteCT_BorderPrElement(
                partManager,
                vertical,
                styleValue);
        }

        #endregion // WriteVerticalElement

        #region ReadWorkbookElement

        /// <summary>
        /// Reads the workbook element. conformance starts as transitional and changes only when a
        /// conformance attribute is present.
        /// </summary>
        public static void ReadWorkbookElement(
            XmlPartManagerBase partManager,
            out ST_ConformanceClass conformanceValue)
        {
            // Initialize this namespace definition
            conformanceValue = ST_ConformanceClass.transitional;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case conformance_Attribute:
                        conformanceValue = ParseAttributeEnumValue<ST_ConformanceClass>(currentAttribute.Value, conformanceValue);
                        break;
                }
            }
        }

        #endregion // ReadWorkbookElement

        #region WriteWorkbookElement

        /// <summary>
        /// The two namespace declarations are written right after the start tag and before the
        /// conformance attribute. This declares the relationships namespace and this namespace
        /// definition on the workbook element, so its descendants are in their scope. conformance
        /// is converted by the three-argument GetEnumAttributeString, with transitional and false
        /// as its extra arguments, and the result is passed to WriteAttribute.
        /// </summary>
        public static void WriteWorkbookElement(
            XmlPartManagerBase partManager,
            ST_ConformanceClass conformanceValue = ST_ConformanceClass.transitional)
        {
            // Write out the start tag
            partManager.XmlWriteManager.WriteStartElement(workbook);

            // Write out the namespace declaration
            partManager.XmlWriteManager.WriteNamespaceDeclaration(OfficeDocumentRelationships.Instance, false);
            partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, false);

            string writeValue;

            writeValue = GetEnumAttributeString(conformanceValue, ST_ConformanceClass.transitional, false);
            partManager.XmlWriteManager.WriteAttribute(conformance_Attribute, writeValue);
        }

        #endregion // WriteWorkbookElement

        #region ReadWorkbookPrElement

        /// <summary>
        /// Reads a workbookPr element into nineteen out values, each assigned a default first so
        /// any attribute that is absent keeps it. For example, date1904 starts false, showObjects
        /// all, updateLinks userSet, autoCompressPictures and dateCompatibility true, and
        /// defaultThemeVersion null. codeName is taken as raw text without conversion.
        /// </summary>
        public static void ReadWorkbookPrElement(
            XmlPartManagerBase partManager,
            out bool date1904Value,
            out ST_Objects showObjectsValue,
            out bool showBorderUnselectedTablesValue,
            out bool filterPrivacyValue,
            out bool promptedSolutionsValue,
            out bool showInkAnnotationValue,
            out bool backupFileValue,
            out bool saveExternalLinkValuesValue,
            out ST_UpdateLinks updateLinksValue,
            out string codeNameValue,
            out bool hidePivotFieldListValue,
            out bool showPivotChartFilterValue,
            out bool allowRefreshQueryValue,
            out bool publishItemsValue,
            out bool checkCompatibilityValue,
            out bool autoCompressPicturesValue,
            out bool refreshAllConnectionsValue,
            out uint? defaultThemeVersionValue,
            out bool dateCompatibilityValue)
        {
            // Initialize this namespace definition
            date1904Value = false;
            showObjectsValue = ST_Objects.all;
            showBorderUnselectedTablesValue = true;
            filterPrivacyValue = false;
            promptedSolutionsValue = false;
            showInkAnnotationValue = true;
            backupFileValue = false;
            saveExternalLinkValuesValue = true;
            updateLinksValue = ST_UpdateLinks.userSet;
            codeNameValue = null;
            hidePivotFieldListValue = false;
            showPivotChartFilterValue = false;
            allowRefreshQueryValue = false;
            publishItemsValue = false;
            checkCompatibilityValue = false;
            autoCompressPicturesValue = true;
            refreshAllConnectionsValue = false;
            defaultThemeVersionValue = null;
            dateCompatibilityValue = true;

            foreach (AttributeValue currentAttribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo currentAttributeName = currentAttribute.AttributeName;

                switch (currentAttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case date1904_Attribute:
                        date1904Value = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showObjects_Attribute:
                        // showObjects and updateLinks are parsed by ParseAttributeEnumValue, which
                        // receives the current value as its second argument, just as for the other
                        // enum attributes in this file.
                        showObjectsValue = ParseAttributeEnumValue<ST_Objects>(currentAttribute.Value, showObjectsValue);
                        break;

                    case showBorderUnselectedTables_Attribute:
                        showBorderUnselectedTablesValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case filterPrivacy_Attribute:
                        filterPrivacyValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case promptedSolutions_Attribute:
                        promptedSolutionsValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showInkAnnotation_Attribute:
                        showInkAnnotationValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case backupFile_Attribute:
                        backupFileValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case saveExternalLinkValues_Attribute:
                        saveExternalLinkValuesValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case updateLinks_Attribute:
                        updateLinksValue = ParseAttributeEnumValue<ST_UpdateLinks>(currentAttribute.Value, updateLinksValue);
                        break;

                    case codeName_Attribute:
                        codeNameValue = currentAttribute.Value;
                        break;

                    case hidePivotFieldList_Attribute:
                        hidePivotFieldListValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case showPivotChartFilter_Attribute:
                        showPivotChartFilterValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case allowRefreshQuery_Attribute:
                        allowRefreshQueryValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case publishItems_Attribute:
                        publishItemsValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case checkCompatibility_Attribute:
                        checkCompatibilityValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case autoCompressPictures_Attribute:
                        autoCompressPicturesValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case refreshAllConnections_Attribute:
                        refreshAllConnectionsValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;

                    case defaultThemeVersion_Attribute:
                        // defaultThemeVersion is nullable, so a missing attribute stays null
                        // rather than 0. Present values are subject to the same UInt32.Parse range
                        // and format limits as count.
                        defaultThemeVersionValue = UInt32.Parse(currentAttribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case dateCompatibility_Attribute:
                        // dateCompatibility defaults to true, unlike date1904, which defaults to
                        // false. Both are parsed with ST_OnOff.
                        dateCompatibilityValue = (bool)ST_OnOff.Parse(currentAttribute.Value);
                        break;
                }
            }
        }

        #endregion // ReadWorkbookPrElement

        #endregion // Methods
    }
}
