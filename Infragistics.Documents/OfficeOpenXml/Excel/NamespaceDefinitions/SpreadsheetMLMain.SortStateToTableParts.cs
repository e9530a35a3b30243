/*
 * Reads and writes the attributes of a group of SpreadsheetML elements, such as sort state, the
 * shared string table, tables and their columns, and table part references, as static helpers on
 * one partial class. Each Read method works on the element the read manager is positioned on. It
 * first sets every out value to a starting value, then walks that element's attributes, resolves
 * each name through the document manager, and parses the names it knows. Unknown names are
 * ignored, and a repeated name overwrites the earlier value. Each Write method opens its element,
 * writes the attributes in a fixed order, and skips optional ones that are unset or equal to the
 * reader's starting value; the element is left open for the caller to add children and close.
 * Several pairs only pass their own element name to shared CT_ helpers, so all elements of one XML
 * type share one format.
 */
using System;
using System.Diagnostics;
using System.Xml.Schema;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        /// <summary>
        /// Opens a sortState element and writes its attributes. The two flags and the sort method
        /// are written only when they differ from false and none, so a call that gives only
        /// refValue produces just a ref attribute. The ref attribute has no condition and is always
        /// written last, after the optional ones. The element is not closed here, so any sort
        /// conditions the caller adds become its children.
        /// </summary>
        public static void WriteSortStateElement(XmlPartManagerBase partManager, string refValue, bool columnSortValue = false, bool caseSensitiveValue = false, ST_SortMethod sortMethodValue = ST_SortMethod.none)
        {
            // Write the sortState element.
            partManager.XmlWriteManager.WriteStartElement(sortState);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the columnSort attribute.
            if (columnSortValue)
            {
                // This branch runs only when the flag is true, so the text written is always the
                // on form that ST_OnOff produces.
                attributeValue = ST_OnOff.ToString(columnSortValue);
                partManager.XmlWriteManager.WriteAttribute(columnSort_Attribute, attributeValue);
            }
            
            // Write the caseSensitive attribute.
            if (caseSensitiveValue)
            {
                attributeValue = ST_OnOff.ToString(caseSensitiveValue);
                partManager.XmlWriteManager.WriteAttribute(caseSensitive_Attribute, attributeValue);
            }
            
            // Write the sortMethod attribute.
            if (sortMethodValue != ST_SortMethod.none)
            {
                // GetEnumAttributeString maps the enum member to its attribute text. The none
                // member is filtered out by the condition above and never reaches the output.
                attributeValue = SpreadsheetMLMain.GetEnumAttributeString(sortMethodValue);
                partManager.XmlWriteManager.WriteAttribute(sortMethod_Attribute, attributeValue);
            }
            
            // Write the ref attribute.
            attributeValue = refValue;
            // Unlike the attributes above, no condition guards this one, so refValue is handed to
            // WriteAttribute exactly as the caller gave it, null or empty included.
            partManager.XmlWriteManager.WriteAttribute(ref_Attribute, attributeValue);
        }

        /// <summary>
        /// Reads count and uniqueCount from the current sst element. Both start as null and stay
        /// null when the attribute is missing, so a caller can tell a missing count from an
        /// explicit "0". Parsing uses the invariant culture. Text outside the uint range, such as
        /// "-1" or "4294967296", makes UInt32.Parse throw OverflowException, non-numeric text
        /// throws FormatException, and neither is caught here.
        /// </summary>
        public static void ReadSstElement(XmlPartManagerBase partManager, out uint? countValue, out uint? uniqueCountValue)
        {
            // Initialize parameters.
            countValue = null;
            uniqueCountValue = null;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // The name is taken from the attribute record, and its value text is read
                // separately in the matching case.
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                // The name is resolved through the document manager before the switch, so it is
                // compared with this class's qualified name constants and not with whatever prefix
                // the file used. Names with no case fall through and are ignored.
                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case count_Attribute:
                    // If the attribute appears twice, the later value replaces the earlier one,
                    // because the loop only assigns.
                    countValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case uniqueCount_Attribute:
                    uniqueCountValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// Mirrors ReadSstElement. Each count is written only when it has a value, so passing null
        /// for both gives a bare sst start tag, and reading that back yields null for both.
        /// </summary>
        public static void WriteSstElement(XmlPartManagerBase partManager, uint? countValue = null, uint? uniqueCountValue = null)
        {
            // Write the sst element.
            partManager.XmlWriteManager.WriteStartElement(sst);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the count attribute.
            if (countValue.HasValue)
            {
                // The cast unwraps the nullable. HasValue has already been checked, so the cast
                // does not throw. The invariant culture makes the text the same on every machine,
                // e.g. 5000 is written as "5000".
                attributeValue = ((uint)countValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, attributeValue);
            }
            
            // Write the uniqueCount attribute.
            if (uniqueCountValue.HasValue)
            {
                attributeValue = ((uint)uniqueCountValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(uniqueCount_Attribute, attributeValue);
            }
        }

        /// <summary>
        /// The start element has the CT_BorderPr type, so reading is handed to the shared reader
        /// together with the start element name. Its style is therefore parsed exactly like every
        /// other element of that type.
        /// </summary>
        public static void ReadStartElement(XmlPartManagerBase partManager, out ST_BorderStyle styleValue)
        {
            // Read the CT_BorderPr element.
            SpreadsheetMLMain.ReadCT_BorderPrElement(partManager, SpreadsheetMLMain.start, out styleValue);
        }

        /// <summary>
        /// Passes the start element name to the shared CT_BorderPr writer. The style defaults to
        /// none when the caller leaves it out.
        /// </summary>
        public static void WriteStartElement(XmlPartManagerBase partManager, ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            // Write the CT_BorderPr element.
            SpreadsheetMLMain.WriteCT_BorderPrElement(partManager, SpreadsheetMLMain.start, styleValue);
        }

        /// <summary>
        /// Reads the position of a stop element. The value starts at 0, so a stop with no position
        /// attribute yields 0. Double.Parse uses the invariant culture, so a file value of "0.25"
        /// reads as 0.25 whatever culture the process runs under.
        /// </summary>
        public static void ReadStopElement(XmlPartManagerBase partManager, out double positionValue)
        {
            // Initialize parameters.
            positionValue = 0d;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case position_Attribute:
                    // Text that Double.Parse cannot read throws FormatException out of this
                    // method; nothing here catches it.
                    positionValue = Double.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// The position has no default and is always written. The "R" round-trip format makes
        /// Double.Parse in ReadStopElement recover the same double, e.g. 1.0/3 is written with
        /// enough digits to read back unchanged, where a shorter format could lose the last bits.
        /// </summary>
        public static void WriteStopElement(XmlPartManagerBase partManager, double positionValue)
        {
            // Write the stop element.
            partManager.XmlWriteManager.WriteStartElement(stop);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the position attribute.
            attributeValue = positionValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(position_Attribute, attributeValue);
        }

        /// <summary>
        /// Hands the strike element name to the shared CT_BooleanProperty reader, which fills
        /// valValue.
        /// </summary>
        public static void ReadStrikeElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // Read the CT_BooleanProperty element.
            SpreadsheetMLMain.ReadCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.strike, out valValue);
        }

        /// <summary>
        /// Because valValue defaults to true, calling with only the part manager writes a strike
        /// element that turns the property on.
        /// </summary>
        public static void WriteStrikeElement(XmlPartManagerBase partManager, bool valValue = true)
        {
            // Write the CT_BooleanProperty element.
            SpreadsheetMLMain.WriteCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.strike, valValue);
        }

        /// <summary>
        /// Conditional("DEBUG") makes the compiler remove every call to this method from builds
        /// without the DEBUG symbol, so it can have no effect on reading outside debug builds. The
        /// attribute also requires the method to return void.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadStyleSheetElement(XmlPartManagerBase partManager)
        {
            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                }
            }
        }

        /// <summary>
        /// Opens the styleSheet root element and then declares the namespace described by Instance
        /// on it, marked as not ignorable. The declaration comes after WriteStartElement so that it
        /// is written on the element just opened.
        /// </summary>
        public static void WriteStyleSheetElement(XmlPartManagerBase partManager)
        {
            // Write the styleSheet element.
            partManager.XmlWriteManager.WriteStartElement(styleSheet);

            // Temporary variables for writing attributes.
            ST_ConformanceClass conformance = partManager.DocumentManager.Conformance; 

            {
                // Write the namespace declarations.
                partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, isIgnorable: false);
            }
        }

        /// <summary>
        /// Same pattern as ReadStopElement, but the value comes from the val attribute. A missing
        /// val yields 0.
        /// </summary>
        public static void ReadSzElement(XmlPartManagerBase partManager, out double valValue)
        {
            // Initialize parameters.
            valValue = 0d;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case val_Attribute:
                    // The invariant culture fixes the decimal separator as a dot, matching the "R"
                    // text that WriteSzElement produces.
                    valValue = Double.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// The val attribute is always written in round-trip format, so ReadSzElement gets the
        /// exact double back. For example, 11 is written as "11" and 10.5 as "10.5".
        /// </summary>
        public static void WriteSzElement(XmlPartManagerBase partManager, double valValue)
        {
            // Write the sz element.
            partManager.XmlWriteManager.WriteStartElement(sz);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the val attribute.
            attributeValue = valValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(val_Attribute, attributeValue);
        }

        /// <summary>
        /// Passes all five color outputs to the shared CT_Color reader with the tabColor element
        /// name. tintValue is a plain double, while the other four are nullable, so a missing tint
        /// cannot be told apart from whatever value the shared reader starts it at.
        /// </summary>
        public static void ReadTabColorElement(XmlPartManagerBase partManager, out bool? autoValue, out uint? indexedValue, out ST_UnsignedIntHex? rgbValue, out uint? themeValue, out double tintValue)
        {
            // Read the CT_Color element.
            SpreadsheetMLMain.ReadCT_ColorElement(partManager, SpreadsheetMLMain.tabColor, out autoValue, out indexedValue, out rgbValue, out themeValue, out tintValue);
        }

        /// <summary>
        /// Passes the tabColor element name and the five color values to the shared CT_Color
        /// writer, which decides which of them appear.
        /// </summary>
        public static void WriteTabColorElement(XmlPartManagerBase partManager, bool? autoValue, uint? indexedValue, ST_UnsignedIntHex? rgbValue, uint? themeValue, double tintValue)
        {
            // Write the CT_Color element.
            SpreadsheetMLMain.WriteCT_ColorElement(partManager, SpreadsheetMLMain.tabColor, autoValue, indexedValue, rgbValue, themeValue, tintValue);
        }

        /// <summary>
        /// Reads a tableColumn element. The strings start null, and the optional ids start null so
        /// that a missing id stays distinct from "0". idValue starts at 0 and the totals function
        /// at none. String attributes are taken verbatim, with no trimming or checks. The numeric
        /// ones throw on text that is not a valid uint.
        /// </summary>
        public static void ReadTableColumnElement(XmlPartManagerBase partManager, out uint idValue, out string uniqueNameValue, out string nameValue, out ST_TotalsRowFunction totalsRowFunctionValue, out string totalsRowLabelValue, out uint? queryTableFieldIdValue, out uint? headerRowDxfIdValue, out uint? dataDxfIdValue, out uint? totalsRowDxfIdValue, out string headerRowCellStyleValue, out string dataCellStyleValue, out string totalsRowCellStyleValue)
        {
            // Initialize parameters.
            idValue = default(uint);
            uniqueNameValue = default(string);
            nameValue = default(string);
            totalsRowFunctionValue = ST_TotalsRowFunction.none;
            totalsRowLabelValue = default(string);
            queryTableFieldIdValue = null;
            headerRowDxfIdValue = null;
            dataDxfIdValue = null;
            totalsRowDxfIdValue = null;
            headerRowCellStyleValue = default(string);
            dataCellStyleValue = default(string);
            totalsRowCellStyleValue = default(string);

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                // Each case assigns one out value. Because the loop only assigns, attribute order
                // in the file does not matter.
                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case id_Attribute:
                    idValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case uniqueName_Attribute:
                    uniqueNameValue = attributeValue.Value;
                    break;
                case name_Attribute:
                    nameValue = attributeValue.Value;
                    break;
                case totalsRowFunction_Attribute:
                    // The enum text goes through ParseAttributeEnumValue, which also receives the
                    // current value, none at this point.
                    totalsRowFunctionValue = SpreadsheetMLMain.ParseAttributeEnumValue(attributeValue.Value, totalsRowFunctionValue);
                    break;
                case totalsRowLabel_Attribute:
                    totalsRowLabelValue = attributeValue.Value;
                    break;
                case queryTableFieldId_Attribute:
                    queryTableFieldIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case headerRowDxfId_Attribute:
                    headerRowDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case dataDxfId_Attribute:
                    dataDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case totalsRowDxfId_Attribute:
                    totalsRowDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case headerRowCellStyle_Attribute:
                    headerRowCellStyleValue = attributeValue.Value;
                    break;
                case dataCellStyle_Attribute:
                    dataCellStyleValue = attributeValue.Value;
                    break;
                case totalsRowCellStyle_Attribute:
                    totalsRowCellStyleValue = attributeValue.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the tableColumn attributes in a fixed order. id is always written. The string
        /// attributes are handed to WriteAttribute with no condition. The nullable ids are written
        /// only when set, and the totals function only when it is not none. The optional ids and
        /// the function default to the reader's starting values, so these read back unchanged.
        /// </summary>
        public static void WriteTableColumnElement(XmlPartManagerBase partManager, uint idValue, string uniqueNameValue = null, string nameValue = null, ST_TotalsRowFunction totalsRowFunctionValue = ST_TotalsRowFunction.none, string totalsRowLabelValue = null, uint? queryTableFieldIdValue = null, uint? headerRowDxfIdValue = null, uint? dataDxfIdValue = null, uint? totalsRowDxfIdValue = null, string headerRowCellStyleValue = null, string dataCellStyleValue = null, string totalsRowCellStyleValue = null)
        {
            // Write the tableColumn element.
            partManager.XmlWriteManager.WriteStartElement(tableColumn);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the id attribute.
            attributeValue = idValue.ToString(CultureInfo.InvariantCulture);
            // The id is always written, even when it is 0, because a plain uint has no unset state
            // here.
            partManager.XmlWriteManager.WriteAttribute(id_Attribute, attributeValue);
            
            // Write the uniqueName attribute.
            attributeValue = uniqueNameValue;
            // No condition guards uniqueName; a null from the default reaches WriteAttribute
            // unchanged.
            partManager.XmlWriteManager.WriteAttribute(uniqueName_Attribute, attributeValue);
            
            // Write the name attribute.
            attributeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(name_Attribute, attributeValue);
            
            // Write the totalsRowFunction attribute.
            if (totalsRowFunctionValue != ST_TotalsRowFunction.none)
            {
                // Example: a column with no totals function keeps none, gets no attribute, and
                // ReadTableColumnElement then leaves it at its starting value of none.
                attributeValue = SpreadsheetMLMain.GetEnumAttributeString(totalsRowFunctionValue);
                partManager.XmlWriteManager.WriteAttribute(totalsRowFunction_Attribute, attributeValue);
            }
            
            // Write the totalsRowLabel attribute.
            attributeValue = totalsRowLabelValue;
            partManager.XmlWriteManager.WriteAttribute(totalsRowLabel_Attribute, attributeValue);
            
            // Write the queryTableFieldId attribute.
            if (queryTableFieldIdValue.HasValue)
            {
                // Each nullable id is written only when it has a value, so a dxf id of 0 is
                // written as "0" and is not dropped.
                attributeValue = ((uint)queryTableFieldIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(queryTableFieldId_Attribute, attributeValue);
            }
            
            // Write the headerRowDxfId attribute.
            if (headerRowDxfIdValue.HasValue)
            {
                attributeValue = ((uint)headerRowDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(headerRowDxfId_Attribute, attributeValue);
            }
            
            // Write the dataDxfId attribute.
            if (dataDxfIdValue.HasValue)
            {
                attributeValue = ((uint)dataDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(dataDxfId_Attribute, attributeValue);
            }
            
            // Write the totalsRowDxfId attribute.
            if (totalsRowDxfIdValue.HasValue)
            {
                attributeValue = ((uint)totalsRowDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(totalsRowDxfId_Attribute, attributeValue);
            }
            
            // Write the headerRowCellStyle attribute.
            attributeValue = headerRowCellStyleValue;
            partManager.XmlWriteManager.WriteAttribute(headerRowCellStyle_Attribute, attributeValue);
            
            // Write the dataCellStyle attribute.
            attributeValue = dataCellStyleValue;
            partManager.XmlWriteManager.WriteAttribute(dataCellStyle_Attribute, attributeValue);
            
            // Write the totalsRowCellStyle attribute.
            attributeValue = totalsRowCellStyleValue;
            partManager.XmlWriteManager.WriteAttribute(totalsRowCellStyle_Attribute, attributeValue);
        }

        /// <summary>
        /// Reads the optional count of a tableColumns element. It stays null when the attribute is
        /// missing.
        /// </summary>
        public static void ReadTableColumnsElement(XmlPartManagerBase partManager, out uint? countValue)
        {
            // Initialize parameters.
            countValue = null;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case count_Attribute:
                    countValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// Opens tableColumns and writes count only when the caller supplies one; a null count
        /// gives a bare start tag.
        /// </summary>
        public static void WriteTableColumnsElement(XmlPartManagerBase partManager, uint? countValue = null)
        {
            // Write the tableColumns element.
            partManager.XmlWriteManager.WriteStartElement(tableColumns);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the count attribute.
            if (countValue.HasValue)
            {
                attributeValue = ((uint)countValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, attributeValue);
            }
        }

        /// <summary>
        /// Reads a table element. The starting values double as the values for missing attributes:
        /// tableType worksheet, headerRowCount 1, totalsRowShown true, and false or 0 for the other
        /// flags and counts. WriteTableElement leaves out exactly these values, so such a table
        /// keeps them across a write and read. Numeric text outside uint throws from UInt32.Parse.
        /// </summary>
        public static void ReadTableElement(XmlPartManagerBase partManager, out uint idValue, out string nameValue, out string displayNameValue, out string commentValue, out string refValue, out ST_TableType tableTypeValue, out uint headerRowCountValue, out bool insertRowValue, out bool insertRowShiftValue, out uint totalsRowCountValue, out bool totalsRowShownValue, out bool publishedValue, out uint? headerRowDxfIdValue, out uint? dataDxfIdValue, out uint? totalsRowDxfIdValue, out uint? headerRowBorderDxfIdValue, out uint? tableBorderDxfIdValue, out uint? totalsRowBorderDxfIdValue, out string headerRowCellStyleValue, out string dataCellStyleValue, out string totalsRowCellStyleValue, out uint? connectionIdValue)
        {
            // Initialize parameters.
            idValue = default(uint);
            nameValue = default(string);
            displayNameValue = default(string);
            commentValue = default(string);
            refValue = default(string);
            tableTypeValue = ST_TableType.worksheet;
            // One header row is assumed when the attribute is missing. An explicit "0" in the file
            // overrides this.
            headerRowCountValue = 1;
            insertRowValue = false;
            insertRowShiftValue = false;
            totalsRowCountValue = default(uint);
            // totalsRowShown is the only flag that starts true, so only an explicit off value in
            // the file turns it off.
            totalsRowShownValue = true;
            publishedValue = false;
            headerRowDxfIdValue = null;
            dataDxfIdValue = null;
            totalsRowDxfIdValue = null;
            headerRowBorderDxfIdValue = null;
            tableBorderDxfIdValue = null;
            totalsRowBorderDxfIdValue = null;
            headerRowCellStyleValue = default(string);
            dataCellStyleValue = default(string);
            totalsRowCellStyleValue = default(string);
            connectionIdValue = null;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                // Names are resolved the same way as in the other readers. Names not listed,
                // including any unknown extension attributes, are skipped.
                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case id_Attribute:
                    idValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case name_Attribute:
                    nameValue = attributeValue.Value;
                    break;
                case displayName_Attribute:
                    displayNameValue = attributeValue.Value;
                    break;
                case comment_Attribute:
                    commentValue = attributeValue.Value;
                    break;
                case ref_Attribute:
                    refValue = attributeValue.Value;
                    break;
                case tableType_Attribute:
                    // The table type text is parsed by ParseAttributeEnumValue, and the worksheet
                    // starting value is passed along with it.
                    tableTypeValue = SpreadsheetMLMain.ParseAttributeEnumValue(attributeValue.Value, tableTypeValue);
                    break;
                case headerRowCount_Attribute:
                    headerRowCountValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case insertRow_Attribute:
                    // The flag text is parsed by ST_OnOff, the same type whose ToString produces
                    // it in WriteTableElement, and the result is cast to bool.
                    insertRowValue = (bool)ST_OnOff.Parse(attributeValue.Value);
                    break;
                case insertRowShift_Attribute:
                    insertRowShiftValue = (bool)ST_OnOff.Parse(attributeValue.Value);
                    break;
                case totalsRowCount_Attribute:
                    totalsRowCountValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case totalsRowShown_Attribute:
                    totalsRowShownValue = (bool)ST_OnOff.Parse(attributeValue.Value);
                    break;
                case published_Attribute:
                    publishedValue = (bool)ST_OnOff.Parse(attributeValue.Value);
                    break;
                case headerRowDxfId_Attribute:
                    headerRowDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case dataDxfId_Attribute:
                    dataDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case totalsRowDxfId_Attribute:
                    totalsRowDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case headerRowBorderDxfId_Attribute:
                    headerRowBorderDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case tableBorderDxfId_Attribute:
                    tableBorderDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case totalsRowBorderDxfId_Attribute:
                    totalsRowBorderDxfIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                case headerRowCellStyle_Attribute:
                    headerRowCellStyleValue = attributeValue.Value;
                    break;
                case dataCellStyle_Attribute:
                    dataCellStyleValue = attributeValue.Value;
                    break;
                case totalsRowCellStyle_Attribute:
                    totalsRowCellStyleValue = attributeValue.Value;
                    break;
                case connectionId_Attribute:
                    connectionIdValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// Opens a table element. Each defaulted attribute is written only when its value differs
        /// from the reader's starting value: tableType when not worksheet, headerRowCount when not
        /// 1, totalsRowCount when not 0, insertRow, insertRowShift and published when true, and
        /// totalsRowShown when false. For example, headerRowCountValue 1 with totalsRowCountValue 2
        /// writes only totalsRowCount="2" of those two, and reading it back yields 1 and 2. id,
        /// name, displayName, comment and ref are written with no condition.
        /// </summary>
        public static void WriteTableElement(XmlPartManagerBase partManager, uint idValue, string nameValue, string displayNameValue, string commentValue, string refValue, ST_TableType tableTypeValue = ST_TableType.worksheet, uint headerRowCountValue = 1, bool insertRowValue = false, bool insertRowShiftValue = false, uint totalsRowCountValue = default(uint), bool totalsRowShownValue = true, bool publishedValue = false, uint? headerRowDxfIdValue = null, uint? dataDxfIdValue = null, uint? totalsRowDxfIdValue = null, uint? headerRowBorderDxfIdValue = null, uint? tableBorderDxfIdValue = null, uint? totalsRowBorderDxfIdValue = null, string headerRowCellStyleValue = null, string dataCellStyleValue = null, string totalsRowCellStyleValue = null, uint? connectionIdValue = null)
        {
            // Write the table element.
            partManager.XmlWriteManager.WriteStartElement(table);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the id attribute.
            attributeValue = idValue.ToString(CultureInfo.InvariantCulture);
            // id comes first and is always present, even when it is 0.
            partManager.XmlWriteManager.WriteAttribute(id_Attribute, attributeValue);
            
            // Write the name attribute.
            attributeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(name_Attribute, attributeValue);
            
            // Write the displayName attribute.
            attributeValue = displayNameValue;
            partManager.XmlWriteManager.WriteAttribute(displayName_Attribute, attributeValue);
            
            // Write the comment attribute.
            attributeValue = commentValue;
            partManager.XmlWriteManager.WriteAttribute(comment_Attribute, attributeValue);
            
            // Write the ref attribute.
            attributeValue = refValue;
            partManager.XmlWriteManager.WriteAttribute(ref_Attribute, attributeValue);
            
            // Write the tableType attribute.
            if (tableTypeValue != ST_TableType.worksheet)
            {
                // Reached only for a non-worksheet type, so the reader's starting value of
                // worksheet covers the skipped case.
                attributeValue = SpreadsheetMLMain.GetEnumAttributeString(tableTypeValue);
                partManager.XmlWriteManager.WriteAttribute(tableType_Attribute, attributeValue);
            }
            
            // Write the headerRowCount attribute.
            if (headerRowCountValue != 1)
            {
                // Example: headerRowCountValue 0 writes "0", which overrides the reader's starting
                // value of 1; passing 1 writes nothing.
                attributeValue = headerRowCountValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(headerRowCount_Attribute, attributeValue);
            }
            
            // Write the insertRow attribute.
            if (insertRowValue)
            {
                attributeValue = ST_OnOff.ToString(insertRowValue);
                partManager.XmlWriteManager.WriteAttribute(insertRow_Attribute, attributeValue);
            }
            
            // Write the insertRowShift attribute.
            if (insertRowShiftValue)
            {
                attributeValue = ST_OnOff.ToString(insertRowShiftValue);
                partManager.XmlWriteManager.WriteAttribute(insertRowShift_Attribute, attributeValue);
            }
            
            // Write the totalsRowCount attribute.
            if (totalsRowCountValue != 0)
            {
                // The count is written only when it is non-zero, matching the reader's starting
                // value of 0.
                attributeValue = totalsRowCountValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(totalsRowCount_Attribute, attributeValue);
            }
            
            // Write the totalsRowShown attribute.
            if (!totalsRowShownValue)
            {
                // This branch runs only for false, so the written value is always the off form.
                // The test is the inverse of the other flags because this flag's default is true.
                attributeValue = ST_OnOff.ToString(totalsRowShownValue);
                partManager.XmlWriteManager.WriteAttribute(totalsRowShown_Attribute, attributeValue);
            }
            
            // Write the published attribute.
            if (publishedValue)
            {
                attributeValue = ST_OnOff.ToString(publishedValue);
                partManager.XmlWriteManager.WriteAttribute(published_Attribute, attributeValue);
            }
            
            // Write the headerRowDxfId attribute.
            if (headerRowDxfIdValue.HasValue)
            {
                attributeValue = ((uint)headerRowDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(headerRowDxfId_Attribute, attributeValue);
            }
            
            // Write the dataDxfId attribute.
            if (dataDxfIdValue.HasValue)
            {
                attributeValue = ((uint)dataDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(dataDxfId_Attribute, attributeValue);
            }
            
            // Write the totalsRowDxfId attribute.
            if (totalsRowDxfIdValue.HasValue)
            {
                attributeValue = ((uint)totalsRowDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(totalsRowDxfId_Attribute, attributeValue);
            }
            
            // Write the headerRowBorderDxfId attribute.
            if (headerRowBorderDxfIdValue.HasValue)
            {
                attributeValue = ((uint)headerRowBorderDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(headerRowBorderDxfId_Attribute, attributeValue);
            }
            
            // Write the tableBorderDxfId attribute.
            if (tableBorderDxfIdValue.HasValue)
            {
                attributeValue = ((uint)tableBorderDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(tableBorderDxfId_Attribute, attributeValue);
            }
            
            // Write the totalsRowBorderDxfId attribute.
            if (totalsRowBorderDxfIdValue.HasValue)
            {
                attributeValue = ((uint)totalsRowBorderDxfIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(totalsRowBorderDxfId_Attribute, attributeValue);
            }
            
            // Write the headerRowCellStyle attribute.
            attributeValue = headerRowCellStyleValue;
            // The three cell style names are handed to WriteAttribute with no condition, like the
            // name and ref strings above.
            partManager.XmlWriteManager.WriteAttribute(headerRowCellStyle_Attribute, attributeValue);
            
            // Write the dataCellStyle attribute.
            attributeValue = dataCellStyleValue;
            partManager.XmlWriteManager.WriteAttribute(dataCellStyle_Attribute, attributeValue);
            
            // Write the totalsRowCellStyle attribute.
            attributeValue = totalsRowCellStyleValue;
            partManager.XmlWriteManager.WriteAttribute(totalsRowCellStyle_Attribute, attributeValue);
            
            // Write the connectionId attribute.
            if (connectionIdValue.HasValue)
            {
                // connectionId is written last and only when set, so tables without a connection
                // carry no such attribute.
                attributeValue = ((uint)connectionIdValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(connectionId_Attribute, attributeValue);
            }
        }

        /// <summary>
        /// Reads the relationship id of a tablePart element. That attribute belongs to the
        /// relationships namespace and not to this class's namespace, so it is matched by a literal
        /// qualified name instead of one of the class's constants. idValue stays null when the
        /// attribute is missing.
        /// </summary>
        public static void ReadTablePartElement(XmlPartManagerBase partManager, out string idValue)
        {
            // Initialize parameters.
            idValue = default(string);

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                    idValue = attributeValue.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// The id is the element's only attribute and is written with no condition, so the default
        /// null reaches WriteAttribute unchanged.
        /// </summary>
        public static void WriteTablePartElement(XmlPartManagerBase partManager, string idValue = null)
        {
            // Write the tablePart element.
            partManager.XmlWriteManager.WriteStartElement(tablePart);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the id attribute.
            attributeValue = idValue;
            // Uses the same literal qualified name as ReadTablePartElement, so the two literals
            // must stay identical for a written id to be found again on reading.
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
        }

        /// <summary>
        /// Reads the optional count of a tableParts element. It stays null when the attribute is
        /// missing and throws on text that is not a valid uint.
        /// </summary>
        public static void ReadTablePartsElement(XmlPartManagerBase partManager, out uint? countValue)
        {
            // Initialize parameters.
            countValue = null;

            // Read the attributes of the element.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeNameInfo = attributeValue.AttributeName;

                switch (attributeNameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case count_Attribute:
                    countValue = UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                    break;
                }
            }
        }

        /// <summary>
        /// Opens tableParts and writes count only when a value is given. The tablePart children and
        /// the closing tag are left to the caller.
        /// </summary>
        public static void WriteTablePartsElement(XmlPartManagerBase partManager, uint? countValue = null)
        {
            // Write the tableParts element.
            partManager.XmlWriteManager.WriteStartElement(tableParts);

            // Temporary variable for writing attributes.
            string attributeValue;
            
            // Write the count attribute.
            if (countValue.HasValue)
            {
                attributeValue = ((uint)countValue).ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, attributeValue);
            }
        }
    }
}
