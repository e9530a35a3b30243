/*
 * Converts between the attributes of the xf and xmlColumnPr elements and typed values for the
 * spreadsheet main namespace definition. Each read method walks the attributes of the element that
 * the part manager's XmlReadManager is currently on. It matches each name after resolving it with
 * GetStrictQualifiedName, and parses the text into out parameters that were first set to defaults,
 * so an absent attribute keeps its default. Each write method starts the element through
 * XmlWriteManager and adds attributes in a fixed order, leaving the rest of the element to the
 * caller. Integers go through invariant-culture formatting and booleans through ST_OnOff in both
 * directions, so a written element reads back to the same values.
 */
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    /// <summary>
    /// Represents the spreadsheetML...main/... namespace.
    /// </summary>
    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        #region C

        #region CellStyleXfsElement

        /// <summary>
        /// Fills the out parameters from the current element's attributes, so the reader must
        /// already be positioned on the xf element. Attributes that match none of the cases are
        /// ignored. uint.Parse throws for text that is not a non-negative integer in range, which
        /// ends the read with no values returned.
        /// </summary>
        public static void ReadXfElement(XmlPartManagerBase partManager, out uint? numFmtIdValue, out uint? fontIdValue, out uint? fillIdValue, out uint? borderIdValue, out uint? xfIdValue, out bool quotePrefixValue, out bool pivotButtonValue, out bool? applyNumberFormatValue, out bool? applyFontValue, out bool? applyFillValue, out bool? applyBorderValue, out bool? applyAlignmentValue, out bool? applyProtectionValue)
        {
            // Every out parameter is set before the loop, as C# requires. Null marks an attribute
            // that was absent, so callers can tell a missing numFmtId from an explicit 0, while
            // quotePrefix and pivotButton fall back to false.
            numFmtIdValue = null;
            fontIdValue = null;
            fillIdValue = null;
            borderIdValue = null;
            xfIdValue = null;
            quotePrefixValue = false;
            pivotButtonValue = false;
            applyNumberFormatValue = null;
            applyFontValue = null;
            applyFillValue = null;
            applyBorderValue = null;
            applyAlignmentValue = null;
            applyProtectionValue = null;

            // The order of attributes in the element does not matter, since each case assigns only
            // its own output.
            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.numFmtId_Attribute:
                        // Invariant culture keeps parsing independent of the thread's locale; for
                        // example numFmtId="14" yields 14.
                        numFmtIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.fontId_Attribute:
                        fontIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.fillId_Attribute:
                        fillIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.borderId_Attribute:
                        borderIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.xfId_Attribute:
                        xfIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.quotePrefix_Attribute:
                        // ST_OnOff.Parse turns the on/off text into a bool, and the same parser
                        // serves every boolean attribute below.
                        quotePrefixValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.pivotButton_Attribute:
                        pivotButtonValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyNumberFormat_Attribute:
                        // The apply flags stay nullable, so an element that omits
                        // applyNumberFormat keeps null rather than false.
                        applyNumberFormatValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyFont_Attribute:
                        applyFontValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyFill_Attribute:
                        applyFillValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyBorder_Attribute:
                        applyBorderValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyAlignment_Attribute:
                        applyAlignmentValue = ST_OnOff.Parse(attributeValue.Value);
                        break;

                    case SpreadsheetMLMain.applyProtection_Attribute:
                        applyProtectionValue = ST_OnOff.Parse(attributeValue.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Optional parameters let callers name only the attributes they have. For example,
        /// WriteXfElement(pm, numFmtIdValue: 0, fontIdValue: 2) writes an xf element carrying just
        /// numFmtId="0" and fontId="2". Attributes come out in the order of the checks below: the
        /// five ids, then quotePrefix, then pivotButton, then the six apply flags.
        /// </summary>
        public static void WriteXfElement(XmlPartManagerBase partManager, uint? numFmtIdValue = null, uint? fontIdValue = null, uint? fillIdValue = null, uint? borderIdValue = null, uint? xfIdValue = null, bool quotePrefixValue = false, bool pivotButtonValue = false, bool? applyNumberFormatValue = null, bool? applyFontValue = null, bool? applyFillValue = null, bool? applyBorderValue = null, bool? applyAlignmentValue = null, bool? applyProtectionValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.xf);

            string value;
            // A null id is left out entirely, while 0 is still written because only HasValue is
            // tested.
            if (numFmtIdValue.HasValue)
            {
                value = numFmtIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.numFmtId_Attribute, value);
            }
            if (fontIdValue.HasValue)
            {
                value = fontIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.fontId_Attribute, value);
            }
            if (fillIdValue.HasValue)
            {
                value = fillIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.fillId_Attribute, value);
            }
            if (borderIdValue.HasValue)
            {
                value = borderIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.borderId_Attribute, value);
            }
            if (xfIdValue.HasValue)
            {
                value = xfIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.xfId_Attribute, value);
            }
            // Only true is written. False is omitted, which ReadXfElement turns back into false
            // through its defaults.
            if (quotePrefixValue)
            {
                value = ST_OnOff.ToString(quotePrefixValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.quotePrefix_Attribute, value);
            }
            if (pivotButtonValue)
            {
                value = ST_OnOff.ToString(pivotButtonValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.pivotButton_Attribute, value);
            }
            // Unlike quotePrefix, an explicit false is written here, so the three states null,
            // false and true all survive a write followed by a read.
            if (applyNumberFormatValue.HasValue)
            {
                value = ST_OnOff.ToString(applyNumberFormatValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyNumberFormat_Attribute, value);
            }
            if (applyFontValue.HasValue)
            {
                value = ST_OnOff.ToString(applyFontValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyFont_Attribute, value);
            }
            if (applyFillValue.HasValue)
            {
                value = ST_OnOff.ToString(applyFillValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyFill_Attribute, value);
            }
            if (applyBorderValue.HasValue)
            {
                value = ST_OnOff.ToString(applyBorderValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyBorder_Attribute, value);
            }
            if (applyAlignmentValue.HasValue)
            {
                value = ST_OnOff.ToString(applyAlignmentValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyAlignment_Attribute, value);
            }
            if (applyProtectionValue.HasValue)
            {
                value = ST_OnOff.ToString(applyProtectionValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.applyProtection_Attribute, value);
            }
        }

        #endregion // CellStyleXfsElement

        #endregion // C

        #region X

        #region XmlColumnPrElement

        /// <summary>
        /// Reads the current xmlColumnPr element's attributes into typed values and skips
        /// unrecognized attributes. xpath and xmlDataType are returned as raw text without any
        /// parsing, and stay null if absent.
        /// </summary>
        public static void ReadXmlColumnPrElement(XmlPartManagerBase partManager, out uint mapIdValue, out string xpathValue, out string xmlDataTypeValue, out bool denormalizedValue)
        {
            // mapId defaults to 0 when the attribute is missing, so an absent mapId cannot be told
            // apart from mapId="0".
            mapIdValue = 0;
            xpathValue = null;
            denormalizedValue = false;
            xmlDataTypeValue = null;

            foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attributeValue.AttributeName;
                switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case mapId_Attribute:
                        // Invariant-culture parse; text that is negative, non-numeric or above
                        // uint.MaxValue throws and ends the read.
                        mapIdValue = uint.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case xpath_Attribute:
                        xpathValue = attributeValue.Value;
                        break;
                    case denormalized_Attribute:
                        denormalizedValue = ST_OnOff.Parse(attributeValue.Value);
                        break;
                    case xmlDataType_Attribute:
                        xmlDataTypeValue = attributeValue.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes mapId, xpath and xmlDataType unconditionally and denormalized only when true, in
        /// the order mapId, xpath, denormalized, xmlDataType. For example, mapIdValue 1, xpathValue
        /// "/a/b", xmlDataTypeValue "string" and the default denormalizedValue produce mapId="1"
        /// xpath="/a/b" xmlDataType="string".
        /// </summary>
        public static void WriteXmlColumnPrElement(XmlPartManagerBase partManager, uint mapIdValue, string xpathValue, string xmlDataTypeValue, bool denormalizedValue = false)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.xmlColumnPr);

            string value;

            value = mapIdValue.ToString(CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute(mapId_Attribute, value);

            value = xpathValue;
            partManager.XmlWriteManager.WriteAttribute(xpath_Attribute, value);

            // A false denormalized flag is omitted, which the reader restores as its default
            // false.
            if (denormalizedValue)
            {
                value = ST_OnOff.ToString(denormalizedValue);
                partManager.XmlWriteManager.WriteAttribute(denormalized_Attribute, value);
            }

            value = xmlDataTypeValue;
            partManager.XmlWriteManager.WriteAttribute(xmlDataType_Attribute, value);
        }

        #endregion // XmlColumnPrElement

        #endregion // X

        #region Instance

        /// <summary>
        /// A single shared instance of this namespace definition, created during static
        /// initialization.
        /// </summary>
        public static readonly SpreadsheetMLMain Instance = new SpreadsheetMLMain();

        #endregion // Instance
    }
}
