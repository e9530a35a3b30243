/*
 * Static read and write pairs for a run of SpreadsheetML elements, from the OLE item and link
 * elements through outline, page setup, pane, pattern fill, picture and pivot cache elements. Each
 * Read method first gives every out value the default it assumes for a missing attribute. It then
 * walks the current element's attributes from partManager.XmlReadManager, resolves each name with
 * GetStrictQualifiedName and overwrites the matching value. Each Write method opens its element
 * with WriteStartElement on partManager.XmlWriteManager before adding any attributes, so those
 * attributes belong to the element just opened. Most writers skip an attribute whose value equals
 * the default its reader assumes, so a value written and read back comes out the same; no state is
 * kept between calls.
 */
using System.Diagnostics;
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        #region ReadOleItemsElement



        /// <summary>
        /// Runs only when DEBUG is defined: the Conditional attribute removes every call, argument
        /// evaluation included, from other builds. The switch has no named cases, so any attribute
        /// at all on the element trips the assertion. Nothing is read or returned.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadOleItemsElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    default:
                        Debug.Assert(false, "Unknown attribute found.");
                        break;
                }
            }
        }
        #endregion ReadOleItemsElement

        #region WriteOleItemsElement

        /// <summary>
        /// Opens the element and writes no attributes. The element is left open, because this
        /// method writes no end tag.
        /// </summary>
        public static void WriteOleItemsElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(oleItems);

            
        }
        #endregion WriteOleItemsElement

        #region ReadOleLinkElement

        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Reads the relationship id and progId of the current element. Both outs start null, so a
        /// missing attribute yields null rather than an empty string. Unknown names trip the
        /// assertion in debug builds and are otherwise ignored.
        /// </summary>
        public static void ReadOleLinkElement(XmlPartManagerBase partManager, out string idValue, out string progIdValue)
        {
            idValue = null;
            progIdValue = null;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    // The relationship id is matched by the namespace-qualified name that
                    // GetStrictQualifiedName returns, written as a literal because switch labels
                    // must be compile-time constants.
                    case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        idValue = attribute.Value;
                        break;

                    // progId_Attribute can serve as a case label only because it is a constant, as
                    // is every other *_Attribute name used in these switches.
                    case progId_Attribute:
                        progIdValue = attribute.Value;
                        break;

                    default:
                        Debug.Assert(false, "Unknown attribute found.");
                        break;
                }
            }
        }
        #endregion ReadOleLinkElement

        #region WriteOleLinkElement

        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Writes both attributes with no default or null check, unlike the optional attributes of
        /// the other writers, so WriteAttribute decides what a null argument produces. The null
        /// parameter defaults only let callers leave arguments out.
        /// </summary>
        public static void WriteOleLinkElement(XmlPartManagerBase partManager, string idValue = null, string progIdValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(oleLink);

            string attributeValue = idValue;
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);

            attributeValue = progIdValue;
            partManager.XmlWriteManager.WriteAttribute(progId_Attribute, attributeValue);
        }
        #endregion WriteOleLinkElement


        #region ReadOutlineElement

        /// <summary>
        /// Delegates to the shared boolean-property reader with the outline element name, so the
        /// parsing and defaulting of valValue happen in ReadCT_BooleanPropertyElement.
        /// </summary>
        public static void ReadOutlineElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_BooleanPropertyElement(partManager, outline, out valValue);
        }
        #endregion ReadOutlineElement

        #region WriteOutlineElement

        /// <summary>
        /// Mirror of ReadOutlineElement. The default of true lets callers write the element without
        /// naming a value, and WriteCT_BooleanPropertyElement decides how the value is rendered.
        /// </summary>
        public static void WriteOutlineElement(XmlPartManagerBase partManager, bool valValue = true)
        {
            WriteCT_BooleanPropertyElement(partManager, outline, valValue);
        }
        #endregion WriteOutlineElement

        #region ReadOutlinePrElement






        
        
        
        
        
        
        /// <summary>
        /// The starting values are the ones assumed when an attribute is absent: applyStyles false
        /// and the other three true. They match the parameter defaults of WriteOutlinePrElement,
        /// which omits any attribute still at these values, so a round trip keeps them.
        /// </summary>
        public static void ReadOutlinePrElement(XmlPartManagerBase partManager, out bool applyStylesValue, out bool summaryBelowValue, out bool summaryRightValue, out bool showOutlineSymbolsValue)
        {
            applyStylesValue = false;
            summaryBelowValue = true;
            summaryRightValue = true;
            showOutlineSymbolsValue = true;

            // Attribute order does not matter, because each case only overwrites its own value.
            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case applyStyles_Attribute:
                        applyStylesValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case summaryBelow_Attribute:
                        summaryBelowValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case summaryRight_Attribute:
                        summaryRightValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case showOutlineSymbols_Attribute:
                        showOutlineSymbolsValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    default:
                        Debug.Assert(false, "Unknown attribute found.");
                        break;
                }
            }
        }
        #endregion ReadOutlinePrElement

        #region WriteOutlinePrElement







        
        
        
        
        
        
        /// <summary>
        /// Each attribute is written only when it differs from the default that
        /// ReadOutlinePrElement assumes. Example: summaryBelowValue false with the rest at defaults
        /// writes a single attribute, the ST_OnOff text for false. Reading it back yields false for
        /// summaryBelow, while applyStyles, summaryRight and showOutlineSymbols fall back to false,
        /// true and true.
        /// </summary>
        public static void WriteOutlinePrElement(XmlPartManagerBase partManager, bool applyStylesValue = false, bool summaryBelowValue = true, bool summaryRightValue = true, bool showOutlineSymbolsValue = true)
        {
            partManager.XmlWriteManager.WriteStartElement(outlinePr);

            string attributeValue;

            if (applyStylesValue != false)
            {
                attributeValue = ST_OnOff.ToString(applyStylesValue);
                partManager.XmlWriteManager.WriteAttribute(applyStyles_Attribute, attributeValue);
            }

            if (summaryBelowValue != true)
            {
                attributeValue = ST_OnOff.ToString(summaryBelowValue);
                partManager.XmlWriteManager.WriteAttribute(summaryBelow_Attribute, attributeValue);
            }

            if (summaryRightValue != true)
            {
                attributeValue = ST_OnOff.ToString(summaryRightValue);
                partManager.XmlWriteManager.WriteAttribute(summaryRight_Attribute, attributeValue);
            }

            if (showOutlineSymbolsValue != true)
            {
                attributeValue = ST_OnOff.ToString(showOutlineSymbolsValue);
                partManager.XmlWriteManager.WriteAttribute(showOutlineSymbols_Attribute, attributeValue);
            }
        }
        #endregion WriteOutlinePrElement


        #region ReadPageMarginsElement









        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// All six margins default to 0 when absent. The switch has no default case, so unknown
        /// attributes are skipped without an assertion, unlike the readers that assert. Parsing
        /// uses the invariant culture, so the decimal separator is a period whatever the machine's
        /// locale. A malformed number makes double.Parse throw out of this method.
        /// </summary>
        public static void ReadPageMarginsElement(XmlPartManagerBase partManager, out double leftValue, out double rightValue, out double topValue, out double bottomValue, out double headerValue, out double footerValue)
        {
            leftValue = 0;
            rightValue = 0;
            topValue = 0;
            bottomValue = 0;
            headerValue = 0;
            footerValue = 0;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case left_Attribute:    leftValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);     break;
                    case right_Attribute:   rightValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);    break;
                    case top_Attribute:     topValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);      break;
                    case bottom_Attribute:  bottomValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);   break;
                    case header_Attribute:  headerValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);   break;
                    case footer_Attribute:  footerValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);   break;
                }
            }
        }
        #endregion ReadPageMarginsElement

        #region WritePageMarginsElement

        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Writes all six margins unconditionally, even when a value is 0. The round-trip format
        /// "R" with the invariant culture produces text that double.Parse in ReadPageMarginsElement
        /// turns back into the same double: for example, 0.75 is written as 0.75 and parses back to
        /// the identical value.
        /// </summary>
        public static void WritePageMarginsElement(XmlPartManagerBase partManager, double leftValue, double rightValue, double topValue, double bottomValue, double headerValue, double footerValue)
        {
            partManager.XmlWriteManager.WriteStartElement(pageMargins);

            string attributeValue = leftValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(left_Attribute, attributeValue);

            attributeValue = rightValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(right_Attribute, attributeValue);

            attributeValue = topValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(top_Attribute, attributeValue);

            attributeValue = bottomValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(bottom_Attribute, attributeValue);

            attributeValue = headerValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(header_Attribute, attributeValue);

            attributeValue = footerValue.ToString("R", CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(footer_Attribute, attributeValue);
        }
        #endregion WritePageMarginsElement


        #region ReadPageSetupElement




















        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Every out value is first set to the default assumed when its attribute is absent. Scale
        /// starts from defaultIterateCountValue and both DPI values from defaultTabRatioValue, the
        /// same constants WritePageSetupElement compares against before omitting those attributes.
        /// paperHeight, paperWidth and the relationship id are passed through as raw strings with
        /// no parsing or unit checks. There is no default case, so unrecognized attributes are
        /// ignored without an assertion.
        /// </summary>
        public static void ReadPageSetupElement(XmlPartManagerBase partManager, out uint paperSizeValue, out string paperHeightValue, out string paperWidthValue, out uint scaleValue, out uint firstPageNumberValue, out uint fitToWidthValue, out uint fitToHeightValue, out ST_PageOrder pageOrderValue, out ST_Orientation orientationValue, out bool usePrinterDefaultsValue, out bool blackAndWhiteValue, out bool draftValue, out ST_CellComments cellCommentsValue, out bool useFirstPageNumberValue, out ST_PrintError errorsValue, out uint horizontalDpiValue, out uint verticalDpiValue, out uint copiesValue, out string idValue)
        {
            paperSizeValue = 1U;
            paperHeightValue = null;
            paperWidthValue = null;
            scaleValue = defaultIterateCountValue;
            firstPageNumberValue = 1U;
            fitToWidthValue = 1U;
            fitToHeightValue = 1U;
            pageOrderValue = ST_PageOrder.downThenOver;
            orientationValue = ST_Orientation._default;
            usePrinterDefaultsValue = true;
            blackAndWhiteValue = false;
            draftValue = false;
            cellCommentsValue = ST_CellComments.none;
            useFirstPageNumberValue = false;
            errorsValue = ST_PrintError.displayed;
            horizontalDpiValue = defaultTabRatioValue;
            verticalDpiValue = defaultTabRatioValue;
            copiesValue = 1U;
            idValue = null;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case paperSize_Attribute:
                        // uint.Parse with the invariant culture throws for a negative value such
                        // as "-1", for text above uint.MaxValue and for decimals such as "1.5".
                        // One bad numeric attribute therefore aborts the whole read instead of
                        // falling back to its default.
                        paperSizeValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case paperHeight_Attribute:
                        paperHeightValue = attribute.Value;
                        break;

                    case paperWidth_Attribute:
                        paperWidthValue = attribute.Value;
                        break;

                    case scale_Attribute:
                        scaleValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case firstPageNumber_Attribute:
                        firstPageNumberValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case fitToWidth_Attribute:
                        fitToWidthValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case fitToHeight_Attribute:
                        fitToHeightValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case pageOrder_Attribute:
                        // The default already assigned is passed to ParseAttributeEnumValue as its
                        // second argument; orientation, cellComments and errors below follow the
                        // same pattern.
                        pageOrderValue = ParseAttributeEnumValue(attribute.Value, pageOrderValue);
                        break;

                    case orientation_Attribute:
                        orientationValue = ParseAttributeEnumValue(attribute.Value, orientationValue);
                        break;

                    case usePrinterDefaults_Attribute:
                        usePrinterDefaultsValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case blackAndWhite_Attribute:
                        blackAndWhiteValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case draft_Attribute:
                        draftValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case cellComments_Attribute:
                        cellCommentsValue = ParseAttributeEnumValue(attribute.Value, cellCommentsValue);
                        break;

                    case useFirstPageNumber_Attribute:
                        useFirstPageNumberValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case errors_Attribute:
                        errorsValue = ParseAttributeEnumValue(attribute.Value, errorsValue);
                        break;

                    case horizontalDpi_Attribute:
                        horizontalDpiValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case verticalDpi_Attribute:
                        verticalDpiValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case copies_Attribute:
                        copiesValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        idValue = attribute.Value;
                        break;
                }
            }
        }
        #endregion ReadPageSetupElement

        #region WritePageSetupElement






























        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Each attribute is skipped when it equals the default the reader assumes, so omitted
        /// values round-trip. Scale and the two DPI values are compared against
        /// defaultIterateCountValue and defaultTabRatioValue, matching the reader's starting
        /// values, rather than against the literal parameter defaults 100 and 600. Those constants
        /// therefore decide whether these three attributes are written.
        /// </summary>
        public static void WritePageSetupElement(XmlPartManagerBase partManager, uint paperSizeValue = 1, string paperHeightValue = null, string paperWidthValue = null, uint scaleValue = 100, uint firstPageNumberValue = 1, uint fitToWidthValue = 1, uint fitToHeightValue = 1, ST_PageOrder pageOrderValue = ST_PageOrder.downThenOver, ST_Orientation orientationValue = ST_Orientation._default, bool usePrinterDefaultsValue = true, bool blackAndWhiteValue = false, bool draftValue = false, ST_CellComments cellCommentsValue = ST_CellComments.none, bool useFirstPageNumberValue = false, ST_PrintError errorsValue = ST_PrintError.displayed, uint horizontalDpiValue = 600, uint verticalDpiValue = 600, uint copiesValue = 1, string idValue = null)
        {

            partManager.XmlWriteManager.WriteStartElement(pageSetup);

            string attributeValue;

            // Example: a paperSizeValue of 9 is written as the invariant text 9, while 1 is left
            // out and reads back as 1.
            if (paperSizeValue != 1)
            {
                attributeValue = paperSizeValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(paperSize_Attribute, attributeValue);
            }

            // A null height means no value, so the attribute is omitted. An empty string is not
            // null and would be written.
            if (paperHeightValue != null)
            {
                attributeValue = paperHeightValue;
                partManager.XmlWriteManager.WriteAttribute(paperHeight_Attribute, attributeValue);
            }

            if (paperWidthValue != null)
            {
                attributeValue = paperWidthValue;
                partManager.XmlWriteManager.WriteAttribute(paperWidth_Attribute, attributeValue);
            }

            if (scaleValue != defaultIterateCountValue)
            {
                attributeValue = scaleValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(scale_Attribute, attributeValue);
            }

            if (firstPageNumberValue != 1)
            {
                attributeValue = firstPageNumberValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(firstPageNumber_Attribute, attributeValue);
            }

            if (fitToWidthValue != 1)
            {
                attributeValue = fitToWidthValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(fitToWidth_Attribute, attributeValue);
            }

            if (fitToHeightValue != 1)
            {
                attributeValue = fitToHeightValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(fitToHeight_Attribute, attributeValue);
            }

            // GetEnumAttributeString turns enum values into attribute text; it is the writing
            // counterpart of the ParseAttributeEnumValue calls in the reader.
            if (pageOrderValue != ST_PageOrder.downThenOver)
            {
                attributeValue = GetEnumAttributeString(pageOrderValue);
                partManager.XmlWriteManager.WriteAttribute(pageOrder_Attribute, attributeValue);
            }

            if (orientationValue != ST_Orientation._default)
            {
                attributeValue = GetEnumAttributeString(orientationValue);
                partManager.XmlWriteManager.WriteAttribute(orientation_Attribute, attributeValue);
            }

            if (usePrinterDefaultsValue != true)
            {
                attributeValue = ST_OnOff.ToString(usePrinterDefaultsValue);
                partManager.XmlWriteManager.WriteAttribute(usePrinterDefaults_Attribute, attributeValue);
            }

            if (blackAndWhiteValue != false)
            {
                attributeValue = ST_OnOff.ToString(blackAndWhiteValue);
                partManager.XmlWriteManager.WriteAttribute(blackAndWhite_Attribute, attributeValue);
            }

            if (draftValue != false)
            {
                attributeValue = ST_OnOff.ToString(draftValue);
                partManager.XmlWriteManager.WriteAttribute(draft_Attribute, attributeValue);
            }

            if (cellCommentsValue != ST_CellComments.none)
            {
                attributeValue = GetEnumAttributeString(cellCommentsValue);
                partManager.XmlWriteManager.WriteAttribute(cellComments_Attribute, attributeValue);
            }

            if (useFirstPageNumberValue != false)
            {
                attributeValue = ST_OnOff.ToString(useFirstPageNumberValue);
                partManager.XmlWriteManager.WriteAttribute(useFirstPageNumber_Attribute, attributeValue);
            }

            if (errorsValue != ST_PrintError.displayed)
            {
                attributeValue = GetEnumAttributeString(errorsValue);
                partManager.XmlWriteManager.WriteAttribute(errors_Attribute, attributeValue);
            }

            // DPI values are written in invariant digits, for example 300 as the text 300, and
            // only when they differ from defaultTabRatioValue.
            if (horizontalDpiValue != defaultTabRatioValue)
            {
                attributeValue = horizontalDpiValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(horizontalDpi_Attribute, attributeValue);
            }

            if (verticalDpiValue != defaultTabRatioValue)
            {
                attributeValue = verticalDpiValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(verticalDpi_Attribute, attributeValue);
            }

            if (copiesValue != 1)
            {
                attributeValue = copiesValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(copies_Attribute, attributeValue);
            }

            // The relationship id is written only when one is given, under the same
            // namespace-qualified name the reader matches.
            if (idValue != null)
            {
                attributeValue = idValue;
                partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
            }
        }
        #endregion WritePageSetupElement


        #region ReadPageSetUpPrElement






        
        
        
        
        
        
        
        /// <summary>
        /// autoPageBreaks defaults to true and fitToPage to false, the same values that
        /// WritePageSetUpPrElement omits. Unknown attributes trip the assertion in debug builds and
        /// are otherwise ignored.
        /// </summary>
        public static void ReadPageSetUpPrElement(XmlPartManagerBase partManager, out bool autoPageBreaksValue, out bool fitToPageValue)
        {
            autoPageBreaksValue = true;
            fitToPageValue = false;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case autoPageBreaks_Attribute:
                        autoPageBreaksValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    case fitToPage_Attribute:
                        fitToPageValue = (bool)ST_OnOff.Parse(attribute.Value);
                        break;

                    default:
                        Debug.Assert(false, "Unknown attribute found.");
                        break;
                }
            }
        }
        #endregion ReadPageSetUpPrElement

        #region WritePageSetUpPrElement







        
        
        
        
        
        
        
        /// <summary>
        /// Example: fitToPageValue true with autoPageBreaksValue left at true writes only the
        /// fitToPage attribute, and the reader restores autoPageBreaks as true from its default.
        /// </summary>
        public static void WritePageSetUpPrElement(XmlPartManagerBase partManager, bool autoPageBreaksValue = true, bool fitToPageValue = false)
        {
            partManager.XmlWriteManager.WriteStartElement(pageSetUpPr);

            string attributeValue;

            if (autoPageBreaksValue != true)
            {
                attributeValue = ST_OnOff.ToString(autoPageBreaksValue);
                partManager.XmlWriteManager.WriteAttribute(autoPageBreaks_Attribute, attributeValue);
            }

            if (fitToPageValue != false)
            {
                attributeValue = ST_OnOff.ToString(fitToPageValue);
                partManager.XmlWriteManager.WriteAttribute(fitToPage_Attribute, attributeValue);
            }
        }
        #endregion WritePageSetUpPrElement



        #region ReadPaneElement









        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Splits default to 0, the top-left cell to null, the active pane to topLeft and the state
        /// to split. Split positions are parsed as doubles with the invariant culture, so
        /// fractional values are kept. There is no default case, so other attributes are ignored.
        /// </summary>
        public static void ReadPaneElement(XmlPartManagerBase partManager, out double xSplitValue, out double ySplitValue, out string topLeftCellValue, out ST_Pane activePaneValue, out ST_PaneState stateValue)
        {
            xSplitValue = 0;
            ySplitValue = 0;
            topLeftCellValue = null;
            activePaneValue = ST_Pane.topLeft;
            stateValue = ST_PaneState.split;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case xSplit_Attribute:
                        xSplitValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case ySplit_Attribute:
                        ySplitValue = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case topLeftCell_Attribute:
                        topLeftCellValue = attribute.Value;
                        break;

                    case activePane_Attribute:
                        activePaneValue = ParseAttributeEnumValue(attribute.Value, activePaneValue);
                        break;

                    case state_Attribute:
                        stateValue = ParseAttributeEnumValue(attribute.Value, stateValue);
                        break;
                }
            }
        }
        #endregion ReadPaneElement

        #region WritePaneElement
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// Only topLeftCell is written unconditionally; the splits, active pane and state are left
        /// out when at their defaults. Split values use the "R" format, so the reader's
        /// double.Parse restores them exactly.
        /// </summary>
        public static void WritePaneElement(XmlPartManagerBase partManager, double xSplitValue = 0, double ySplitValue = 0, string topLeftCellValue = null, ST_Pane activePaneValue = ST_Pane.topLeft, ST_PaneState stateValue = ST_PaneState.split)
        {
            partManager.XmlWriteManager.WriteStartElement(pane);

            string attributeValue;

            // A negative zero compares equal to 0, so it is also omitted and reads back as
            // positive 0.
            if (xSplitValue != 0)
            {
                attributeValue = xSplitValue.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(xSplit_Attribute, attributeValue);
            }

            if (ySplitValue != 0)
            {
                attributeValue = ySplitValue.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(ySplit_Attribute, attributeValue);
            }

            // Passed through even when null, so WriteAttribute decides what a missing top-left
            // cell produces.
            attributeValue = topLeftCellValue;
            partManager.XmlWriteManager.WriteAttribute(topLeftCell_Attribute, attributeValue);

            if (activePaneValue != ST_Pane.topLeft)
            {
                attributeValue = GetEnumAttributeString(activePaneValue);
                partManager.XmlWriteManager.WriteAttribute(activePane_Attribute, attributeValue);
            }

            if (stateValue != ST_PaneState.split)
            {
                attributeValue = GetEnumAttributeString(stateValue);
                partManager.XmlWriteManager.WriteAttribute(state_Attribute, attributeValue);
            }
        }
        #endregion WritePaneElement


        #region ReadPatternFillElement

        
        
        
        
        
        
        /// <summary>
        /// patternTypeValue stays null when the element has no patternType attribute, which lets
        /// callers tell an absent type from an explicit one. ST_PatternType.none is only the second
        /// argument to ParseAttributeEnumValue; it is never assigned when the attribute is missing.
        /// </summary>
        public static void ReadPatternFillElement(XmlPartManagerBase partManager, out ST_PatternType? patternTypeValue)
        {
            patternTypeValue = null;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case patternType_Attribute:
                        patternTypeValue = ParseAttributeEnumValue(attribute.Value, ST_PatternType.none);
                        break;
                }
            }
        }
        #endregion ReadPatternFillElement

        #region WritePatternFillElement
        
        
        
        
        
        
        /// <summary>
        /// Writes patternType only for a non-null value. A null therefore round-trips through
        /// ReadPatternFillElement as an absent attribute, while an explicit none is written out.
        /// </summary>
        public static void WritePatternFillElement(XmlPartManagerBase partManager, ST_PatternType? patternTypeValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(patternFill);

            if (patternTypeValue != null)
            {
                string attributeValue = GetEnumAttributeString(patternTypeValue.Value);
                partManager.XmlWriteManager.WriteAttribute(patternType_Attribute, attributeValue);
            }
        }
        #endregion WritePatternFillElement


        #region Read Picture Element return idValue

        
        /// <summary>
        /// Returns only the relationship id, which stays null when absent; every other attribute is
        /// ignored without an assertion.
        /// </summary>
        public static void ReadPictureElement(XmlPartManagerBase partManager, out string idValue)
        {
            idValue = null;
            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        idValue = attribute.Value;
                        break;
                }
            }

        }
        #endregion Read Picture Element return idValue

        #region Write Picture Element
        
        
        /// <summary>
        /// The id is written without a null check, so callers pass the relationship id they want
        /// the element to carry.
        /// </summary>
        public static void WritePictureElement(XmlPartManagerBase partManager, string idValue)
        {
            partManager.XmlWriteManager.WriteStartElement(picture);

            string attributeValue = idValue;
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
        }
        #endregion Write Picture Element


        #region Read Pivot Cache element
       
        
        
        
        
        
        
        
        
        
        
        
        
        /// <summary>
        /// cacheIdValue defaults to 0 and idValue to null when their attributes are missing, so a
        /// result of 0 cannot be told apart from an absent cacheId. A non-numeric or negative
        /// cacheId makes uint.Parse throw. Other attributes are ignored.
        /// </summary>
        public static void ReadPivotCacheElement(XmlPartManagerBase partManager, out uint cacheIdValue, out string idValue)
        {
            cacheIdValue = 0;
            idValue = null;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case cacheId_Attribute:
                        cacheIdValue = uint.Parse(attribute.Value, CultureInfo.InvariantCulture);
                        break;

                    case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        idValue = attribute.Value;
                        break;
                }
            }
        }

        #endregion Read Pivot Cache element

        #region Write Pivot Cache element

        
        
        
        
        
        
        
        
        /// <summary>
        /// Both attributes are always written: cacheId in invariant digits, so 3 becomes the text
        /// 3, and the relationship id as given.
        /// </summary>
        public static void WritePivotCacheElement(XmlPartManagerBase partManager, uint cacheIdValue, string idValue)
        {
            partManager.XmlWriteManager.WriteStartElement(pivotCache);

            string attributeValue = cacheIdValue.ToString(CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(cacheId_Attribute, attributeValue);

            attributeValue = idValue;
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
        }
        #endregion Write Pivot Cache element

        
        /// <summary>
        /// Debug-only, like ReadOleItemsElement: any attribute trips the assertion, and outside
        /// DEBUG builds every call is removed.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadPivotCachesElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    default:
                        Debug.Assert(false, "Unknown attribute found.");
                        break;
                }
            }
        }

        #region WritePivotCachesElement

        
        
        
        /// <summary>
        /// Opens the element with no attributes and leaves it open; no end tag is written here.
        /// </summary>
        public static void WritePivotCachesElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(pivotCaches);
            

        }
        #endregion WritePivotCachesElement

    }
}
