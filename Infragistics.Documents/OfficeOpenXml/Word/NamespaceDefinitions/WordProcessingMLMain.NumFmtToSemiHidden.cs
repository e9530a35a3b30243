using System;
using System.Diagnostics;
using System.Linq;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
    {
        #region ReadNumFmt
        /// <summary>
        /// Reads the element &lt;numFmt&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_NumberFormat"/> identifying the underlying numbering format of the list that is compatible with pre-existing consumers.</param>
        /// <param name="formatValue">A string that interacts with <see cref="ST_NumberFormat.custom"/> value that dictates how text should be displayed based on the numbering formatting codes.</param>
        public static void ReadNumFmtElement(XmlPartManagerBase partManager, out ST_NumberFormat valValue, out string formatValue)
        {
            // When the val attribute is missing, the caller gets bullet. This is also the value
            // handed to ParseAttributeEnumValue as its fallback argument.
            valValue = ST_NumberFormat.bullet;
            // A null result means the element carried no format attribute.
            formatValue = null;
            // Each matching attribute overwrites the value set before it, so the last matching
            // attribute seen decides the result. Attributes not in the switch fall through to
            // default and are ignored.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                var name = attribute.AttributeName;
                // The name is compared against the namespace constants as resolved through the
                // document manager, not as the raw prefixed text of the attribute.
                switch (name.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case val:
                        // valValue is passed in as the fallback, which is bullet unless an earlier
                        // val attribute already set it.
                        valValue = ParseAttributeEnumValue<ST_NumberFormat>(attribute.Value, valValue);
                        break;
                    case format:
                        formatValue = attribute.Value;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region WriteNumFmt
        /// <summary>
        /// Writes the element &lt;numFmt&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_NumberFormat"/> identifying the underlying numbering format of the list that is compatible with pre-existing consumers.</param>
        /// <param name="formatValue">A string that interacts with <see cref="ST_NumberFormat.custom"/> value that dictates how text should be displayed based on the numbering formatting codes.</param>
        public static void WriteNumFmtElement(XmlPartManagerBase partManager, ST_NumberFormat valValue, string formatValue)
        {
            // This only opens the element. The two attributes below must be written before any
            // child content, and the caller is responsible for closing the element.
            partManager.XmlWriteManager.WriteStartElement(numFmt, "w");
            
            // Attribute val, Optional value.
            string val = GetEnumAttributeString<ST_NumberFormat>(valValue);
            // The name has to be qualified because the local string val above hides the constant
            // of the same name. Written unqualified, the computed value would be passed as the
            // attribute name.
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, val);
            
            // Attribute format, Optional value.
            string format = formatValue;
            // There is no null check here, so a null formatValue goes to WriteAttribute as it is.
            // What ends up in the output depends on that call. The qualified name is needed
            // because the local format hides the constant.
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.format, format);
        }
        #endregion

        #region ReadNumId
        /// <summary>
        /// Reads the element &lt;numId&gt; as per ECMA Specs.
        /// Identifies an instance of numbering that is numbering information from numbering.xml, to associate with the parent paragraph
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_DecimalNumber"/> identifying association of the parent paragraph with the specified instance in the instances collection of the parent numbering.xml.</param>
        public static void ReadNumIdElement(XmlPartManagerBase partManager, out ST_DecimalNumber valValue)
        {
            // The shared decimal-number reader does the parsing. The numId constant only chooses
            // which element name it reads.
            ReadCT_DecimalNumberElement(partManager, numId, out valValue);
        }
        #endregion

        #region WriteNumId
        /// <summary>
        /// Writes the element &lt;numId&gt; as per ECMA Specs.
        /// Identifies an instance of numbering that is numbering information from numbering.xml, to associate with the parent paragraph
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_DecimalNumber"/> identifying association of the parent paragraph with the specified instance in the instances collection of the parent numbering.xml.</param>
        public static void WriteNumIdElement(XmlPartManagerBase partManager, ST_DecimalNumber valValue)
        {
            // This is the counterpart of ReadNumIdElement and goes through the same shared
            // decimal-number helper, so reads and writes stay symmetric.
            WriteCT_DecimalNumberElement(partManager, numId, valValue);
        }
        #endregion

        #region ReadNumPr
        /// <summary>
        /// Reads the element &lt;numPr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadNumPrElement(XmlPartManagerBase partManager)
        {
            // Because of the Conditional attribute, calls to this method are dropped, arguments
            // included, wherever DEBUG is not defined. The loop throws away the resolved names, so
            // its only effect is whatever GetStrictQualifiedName itself does for each attribute.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WriteNumPr
        /// <summary>
        /// Writes the element &lt;numPr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WriteNumPrElement(XmlPartManagerBase partManager)
        {
            // This only opens numPr. Its children are written by other writers, and the caller
            // must close the element.
            partManager.XmlWriteManager.WriteStartElement(numPr, "w");
        }
        #endregion

        #region ReadNumStyleLink
        /// <summary>
        /// Reads the element &lt;numStyleLink&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the name of a style that, when applied incorporates the numbering properties defined by the parent numbering definition instance.</param>
        public static void ReadNumStyleLinkElement(XmlPartManagerBase partManager, out string valValue)
        {
            // The shared string reader handles the val attribute. numStyleLink only picks the
            // element name.
            ReadCT_StringElement(partManager, numStyleLink, out valValue);
        }
        #endregion

        #region WriteNumStyleLink
        /// <summary>
        /// Writes the element &lt;numStyleLink&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the name of a style that, when applied incorporates the numbering properties defined by the parent numbering definition instance.</param>
        public static void WriteNumStyleLinkElement(XmlPartManagerBase partManager, string valValue)
        {
            // This is the counterpart of ReadNumStyleLinkElement and uses the same shared string
            // helper.
            WriteCT_StringElement(partManager, numStyleLink, valValue);
        }
        #endregion

        #region ReadObject
        /// <summary>
        /// Reads the element &lt;object&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="dxaOrigValue">A string specifying the width (in twips) of the object before cropping.</param>
        /// <param name="dyaOrigValue">A string specifying the height (in twips) of the object before cropping.</param>
        public static void ReadObjectElement(XmlPartManagerBase partManager, out string dxaOrigValue, out string dyaOrigValue)
        {
            // Both values stay as raw attribute text and are not parsed as numbers. A null value
            // means the attribute was absent.
            dxaOrigValue = null;
            dyaOrigValue = null;
            // If either attribute is repeated, the later occurrence wins. Any other attribute is
            // ignored.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                var name = attribute.AttributeName;
                switch (name.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case dxaOrig:
                        dxaOrigValue = attribute.Value;
                        break;
                    case dyaOrig:
                        dyaOrigValue = attribute.Value;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region WriteObject
        /// <summary>
        /// Writes the element &lt;object&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="dxaOrigValue">A string specifying the width (in twips) of the object before cropping.</param>
        /// <param name="dyaOrigValue">A string specifying the height (in twips) of the object before cropping.</param>
        public static void WriteObjectElement(XmlPartManagerBase partManager, string dxaOrigValue = null, string dyaOrigValue = null)
        {
            // This only opens the object element. The caller writes the content and closes it.
            partManager.XmlWriteManager.WriteStartElement(_object, "w");
            
            // Attribute dxaOrig, Optional value.
            string dxaOrig = dxaOrigValue;
            // The name is qualified because the local dxaOrig hides the constant. There is no null
            // check, so a null value is passed to WriteAttribute unchanged, and both optional
            // parameters default to null.
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.dxaOrig, dxaOrig);
            
            // Attribute dyaOrig, Optional value.
            string dyaOrig = dyaOrigValue;
            // The same rule applies as for dxaOrig. The local dyaOrig hides the constant, and null
            // is passed through as it is.
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.dyaOrig, dyaOrig);
        }
        #endregion

        #region ReadOMath
        /// <summary>
        /// Reads the element &lt;oMath&gt; as per ECMA Specs.
        /// Identifies whether the parent run contains math content.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadOMathElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This is the shared on/off reader. The oMath constant only selects the element name,
            // and the boolean that comes back is whatever that helper resolves.
            ReadCT_OnOffElement(partManager, oMath, out valValue);
        }
        #endregion

        #region WriteOMath
        /// <summary>
        /// Writes the element &lt;oMath&gt; as per ECMA Specs.
        /// Identifies whether the parent run contains math content.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WriteOMathElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadOMathElement through the shared on/off writer.
            WriteCT_OnOffElement(partManager, oMath, valValue);
        }
        #endregion

        #region ReadOutline
        /// <summary>
        /// Reads the element &lt;outline&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadOutlineElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for the outline element.
            ReadCT_OnOffElement(partManager, outline, out valValue);
        }
        #endregion

        #region WriteOutline
        /// <summary>
        /// Writes the element &lt;outline&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WriteOutlineElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadOutlineElement through the shared on/off writer.
            WriteCT_OnOffElement(partManager, outline, valValue);
        }
        #endregion

        #region ReadOverflowPunct
        /// <summary>
        /// Reads the element &lt;overflowPunct&gt; as per ECMA Specs.
        /// This element specifies whether to override the grammar and kinsoku character sets when excess character overflows a line of text.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadOverflowPunctElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for overflowPunct.
            ReadCT_OnOffElement(partManager, overflowPunct, out valValue);
        }
        #endregion

        #region WriteOverflowPunct
        /// <summary>
        /// Writes the element &lt;overflowPunct&gt; as per ECMA Specs.
        /// This element specifies whether to override the grammar and kinsoku character sets when excess character overflows a line of text.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WriteOverflowPunctElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadOverflowPunctElement through the shared on/off
            // writer.
            WriteCT_OnOffElement(partManager, overflowPunct, valValue);
        }
        #endregion

        #region ReadPageBreakBefore
        /// <summary>
        /// Reads the element &lt;pageBreakBefore&gt; as per ECMA Specs.
        /// Specifies that the current paragraph shall start on a new page.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadPageBreakBeforeElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for pageBreakBefore.
            ReadCT_OnOffElement(partManager, pageBreakBefore, out valValue);
        }
        #endregion

        #region WritePageBreakBefore
        /// <summary>
        /// Writes the element &lt;pageBreakBefore&gt; as per ECMA Specs.
        /// Specifies that the current paragraph shall start on a new page.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WritePageBreakBeforeElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadPageBreakBeforeElement through the shared on/off
            // writer.
            WriteCT_OnOffElement(partManager, pageBreakBefore, valValue);
        }
        #endregion

        #region ReadPBdr
        /// <summary>
        /// Reads the element &lt;pBdr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadPBdrElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement. The calls vanish
            // without DEBUG, and the resolved names are discarded.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WritePBdr
        /// <summary>
        /// Writes the element &lt;pBdr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WritePBdrElement(XmlPartManagerBase partManager)
        {
            // This only opens pBdr. The individual border children and the closing tag are up to
            // the caller.
            partManager.XmlWriteManager.WriteStartElement(pBdr, "w");
        }
        #endregion

        #region ReadP
        /// <summary>
        /// Reads the element &lt;p&gt; as per ECMA Specs.
        /// Specifies that a paragraph of content is present at the current location in the document.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="rsidRPrValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier for the last run merged into this paragraph mark.</param>
        /// <param name="rsidRValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the last save occurrence where a save of this WordprocessingML document occurred in the same session as when an insertion was made into a separate mark display region either with change tracking enabled or change tracking disabled..</param>
        /// <param name="rsidDelValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier for paragraph deletions.</param>
        /// <param name="rsidPValue">An instance of <see cref="ST_LongHexNumber"/> specifying the identifier for the last save session that resulted in a change being made to the document contents.</param>
        /// <param name="rsidRDefaultValue">An instance of <see cref="ST_LongHexNumber"/> specifying the identifier for the last save session where the default style changed.</param>
        public static void ReadPElement(XmlPartManagerBase partManager, out ST_LongHexNumber? rsidRPrValue, out ST_LongHexNumber? rsidRValue, out ST_LongHexNumber? rsidDelValue, out ST_LongHexNumber? rsidPValue, out ST_LongHexNumber? rsidRDefaultValue)
        {
            // All five values start as null so the caller can tell an absent attribute from a
            // present one. WritePElement relies on the same distinction to leave absent attributes
            // out.
            rsidRPrValue = null;
            rsidRValue = null;
            rsidDelValue = null;
            rsidPValue = null;
            rsidRDefaultValue = null;
            // Each rsid is parsed as soon as it is met. If the same name appears twice, the later
            // value replaces the earlier one.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                var name = attribute.AttributeName;
                switch (name.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case rsidRPr:
                        // Whatever happens on malformed hex text is decided by
                        // ST_LongHexNumber.Parse. This loop adds no handling of its own.
                        rsidRPrValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidR:
                        rsidRValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidDel:
                        rsidDelValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidP:
                        rsidPValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidRDefault:
                        rsidRDefaultValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region WriteP
        /// <summary>
        /// Writes the element &lt;p&gt; as per ECMA Specs.
        /// Specifies that a paragraph of content is present at the current location in the document.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="rsidRPrValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier for the last run merged into this paragraph mark.</param>
        /// <param name="rsidRValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the last save occurrence where a save of this WordprocessingML document occurred in the same session as when an insertion was made into a separate mark display region either with change tracking enabled or change tracking disabled..</param>
        /// <param name="rsidDelValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier for paragraph deletions.</param>
        /// <param name="rsidPValue">An instance of <see cref="ST_LongHexNumber"/> specifying the identifier for the last save session that resulted in a change being made to the document contents.</param>
        /// <param name="rsidRDefaultValue">An instance of <see cref="ST_LongHexNumber"/> specifying the identifier for the last save session where the default style changed.</param>
        public static void WritePElement(XmlPartManagerBase partManager, ST_LongHexNumber? rsidRPrValue = null, ST_LongHexNumber? rsidRValue = null, ST_LongHexNumber? rsidDelValue = null, ST_LongHexNumber? rsidPValue = null, ST_LongHexNumber? rsidRDefaultValue = null)
        {
            // The write manager is cached once because it is used for every attribute below.
            XmlWriteManager xmlWrite = partManager.XmlWriteManager;
            xmlWrite.WriteStartElement(p);
            
            // Attribute rsidRPr, Optional value.
            string rsidRPr;
            // Only rsids that have a value are written. The order in the output is rsidRPr, rsidR,
            // rsidDel, rsidP, then rsidRDefault.
            if (rsidRPrValue.HasValue)
            {
                // The attribute text is whatever ST_LongHexNumber.ToString produces. ReadPElement
                // parses it back with ST_LongHexNumber.Parse, so these two must stay compatible
                // for a round trip.
                rsidRPr = rsidRPrValue.Value.ToString();
                xmlWrite.WriteAttribute(WordProcessingMLMain.rsidRPr, rsidRPr);
            }
            
            // Attribute rsidR, Optional value.
            string rsidR;
            if (rsidRValue.HasValue)
            {
                rsidR = rsidRValue.Value.ToString();
                xmlWrite.WriteAttribute(WordProcessingMLMain.rsidR, rsidR);
            }
            
            // Attribute rsidDel, Optional value.
            string rsidDel;
            if (rsidDelValue.HasValue)
            {
                rsidDel = rsidDelValue.Value.ToString();
                xmlWrite.WriteAttribute(WordProcessingMLMain.rsidDel, rsidDel);
            }
            
            // Attribute rsidP, Optional value.
            string rsidP;
            if (rsidPValue.HasValue)
            {
                rsidP = rsidPValue.Value.ToString();
                xmlWrite.WriteAttribute(WordProcessingMLMain.rsidP, rsidP);
            }
            
            // Attribute rsidRDefault, Optional value.
            string rsidRDefault;
            if (rsidRDefaultValue.HasValue)
            {
                rsidRDefault = rsidRDefaultValue.Value.ToString();
                xmlWrite.WriteAttribute(WordProcessingMLMain.rsidRDefault, rsidRDefault);
            }
        }
        #endregion

        #region ReadPict
        /// <summary>
        /// Reads the unsupported element &lt;pict&gt; as per ECMA Specs.
        /// It is highy recommended not to modify this element as it will create a defect in the document and Word may crash while reading the same.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadPictElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement. No attributes of pict
            // are kept.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WritePict
        /// <summary>
        /// Writes the unsupported element &lt;pict&gt; as per ECMA Specs.
        /// It is highy recommended not to modify this element as it will create a defect in the document and Word may crash while reading the same.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WritePictElement(XmlPartManagerBase partManager)
        {
            // This only opens pict. Its content and the closing tag are left to the caller.
            partManager.XmlWriteManager.WriteStartElement(pict, "w");
        }
        #endregion

        #region ReadPosition
        /// <summary>
        /// Reads the element &lt;position&gt; as per ECMA Specs.
        /// Raises (or lowers) the vertical position of the text on the output by specifying the amount to move it.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_SignedHpsMeasure"/> identifying a theoretically unlimited decimal number that represents a measurement in half-points.</param>
        public static void ReadPositionElement(XmlPartManagerBase partManager, out ST_SignedHpsMeasure valValue)
        {
            // The shared signed half-point reader does the parsing. The position constant only
            // chooses the element name.
            ReadCT_SignedHpsMeasureElement(partManager, position, out valValue);
        }
        #endregion

        #region WritePosition
        /// <summary>
        /// Writes the element &lt;position&gt; as per ECMA Specs.
        /// Raises (or lowers) the vertical position of the text on the output by specifying the amount to move it.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_SignedHpsMeasure"/> identifying a theoretically unlimited decimal number that represents a measurement in half-points.</param>
        public static void WritePositionElement(XmlPartManagerBase partManager, ST_SignedHpsMeasure valValue)
        {
            // This is the counterpart of ReadPositionElement through the shared signed half-point
            // writer.
            WriteCT_SignedHpsMeasureElement(partManager, position, valValue);
        }
        #endregion

        #region ReadPPrDefault
        /// <summary>
        /// Reads the element &lt;pPrDefault&gt; as per ECMA Specs.
        /// This element specifies a collection of run property exceptions to be applied by default to any paragraph mark which is contained in any style which reference this same paragraph properties default element.. Note that any paragraph mark properties explicitly resolved as part of the outputting the paragraph this delimits would take precedence over the ones defined at this location.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadPPrDefaultElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement, and nothing from the
            // attributes is returned.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WritePPrDefault
        /// <summary>
        /// Writes the element &lt;pPrDefault&gt; as per ECMA Specs.
        /// This element specifies a collection of run property exceptions to be applied by default to any paragraph mark which is contained in any style which reference this same paragraph properties default element.. Note that any paragraph mark properties explicitly resolved as part of the outputting the paragraph this delimits would take precedence over the ones defined at this location.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WritePPrDefaultElement(XmlPartManagerBase partManager)
        {
            // This only opens pPrDefault. Its children and the closing tag are left to the caller.
            partManager.XmlWriteManager.WriteStartElement(pPrDefault, "w");
        }
        #endregion

        #region ReadPPr
        /// <summary>
        /// Reads the element &lt;pPr&gt; as per ECMA Specs.
        /// This element specifies a collection of run property exceptions to be applied to the paragraph mark token which this element is located within. These same exception properties shall be used to format any numbering symbol which this paragraph is associated with from a list numbering perspective.. Paragraph mark formatting are properties which affect only a single paragraph, but how this content behaves with respect to its neighbors (e.g. contextSpacing ).
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadPPrElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement, and nothing from the
            // attributes is returned.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WritePPr
        /// <summary>
        /// Writes the element &lt;pPr&gt; as per ECMA Specs.
        /// This element specifies a collection of run property exceptions to be applied to the paragraph mark token which this element is located within. These same exception properties shall be used to format any numbering symbol which this paragraph is associated with from a list numbering perspective.. Paragraph mark formatting are properties which affect only a single paragraph, but how this content behaves with respect to its neighbors (e.g. contextSpacing ).
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WritePPrElement(XmlPartManagerBase partManager)
        {
            // This only opens pPr. The paragraph property children and the closing tag are written
            // elsewhere.
            partManager.XmlWriteManager.WriteStartElement(pPr, "w");
        }
        #endregion

        #region ReadPStyle
        /// <summary>
        /// Reads the element &lt;pStyle&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the style to use as the paragraph's style.</param>
        public static void ReadPStyleElement(XmlPartManagerBase partManager, out string valValue)
        {
            // The shared string reader reads val. pStyle only selects the element name.
            ReadCT_StringElement(partManager, pStyle, out valValue);
        }
        #endregion

        #region WritePStyle
        /// <summary>
        /// Writes the element &lt;pStyle&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the style to use as the paragraph's style.</param>
        public static void WritePStyleElement(XmlPartManagerBase partManager, string valValue)
        {
            // This is the counterpart of ReadPStyleElement through the shared string writer.
            WriteCT_StringElement(partManager, pStyle, valValue);
        }
        #endregion

        #region ReadQFormat
        /// <summary>
        /// Reads the element &lt;qFormat&gt; as per ECMA Specs.
        /// Specifies whether the style shall be assigned to a set of styles which the generating application has identified as the most important styles in the document.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent style; that is, whether it is part of a first class set of styles in the current document.</param>
        public static void ReadQFormatElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for qFormat.
            ReadCT_OnOffElement(partManager, qFormat, out valValue);
        }
        #endregion

        #region WriteQFormat
        /// <summary>
        /// Writes the element &lt;qFormat&gt; as per ECMA Specs.
        /// Specifies whether the style shall be assigned to a set of styles which the generating application has identified as the most important styles in the document.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent style; that is, whether it is part of a first class set of styles in the current document.</param>
        public static void WriteQFormatElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadQFormatElement through the shared on/off writer.
            WriteCT_OnOffElement(partManager, qFormat, valValue);
        }
        #endregion

        #region ReadR
        /// <summary>
        /// Reads the element &lt;r&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="rsidRPrValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier associated with the last run mark properties. If there are multiple run proof error in the same run, then the more significant authoring session identifier shall win to dictate which one is the applicable revision identifier .</param>
        /// <param name="rsidDelValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the save occurrence where a save of this WordprocessingML document occurred in a session when this run was deleted.</param>
        /// <param name="rsidRValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the last save occurrence where a save of this WordprocessingML document occurred in the same session as when an insertion was made into a separate mark display region.</param>
        public static void ReadRElement(XmlPartManagerBase partManager, out ST_LongHexNumber? rsidRPrValue, out ST_LongHexNumber? rsidDelValue, out ST_LongHexNumber? rsidRValue)
        {
            // All three values start as null so the caller can tell an absent rsid from a present
            // one.
            rsidRPrValue = null;
            rsidDelValue = null;
            rsidRValue = null;
            // If a name is repeated, the later occurrence wins. Attributes other than the three
            // rsids are ignored.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                var name = attribute.AttributeName;
                switch (name.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case rsidRPr:
                        // Whatever happens on malformed hex text is decided by
                        // ST_LongHexNumber.Parse.
                        rsidRPrValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidDel:
                        rsidDelValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    case rsidR:
                        rsidRValue = ST_LongHexNumber.Parse(attribute.Value);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region WriteR
        /// <summary>
        /// Writes the element &lt;r&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="rsidRPrValue">An instance of <see cref="ST_LongHexNumber"/> specifying the revision identifier associated with the last run mark properties. If there are multiple run proof error in the same run, then the more significant authoring session identifier shall win to dictate which one is the applicable revision identifier .</param>
        /// <param name="rsidDelValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the save occurrence where a save of this WordprocessingML document occurred in a session when this run was deleted.</param>
        /// <param name="rsidRValue">An instance of <see cref="ST_LongHexNumber"/> specifying a unique identifier for the last save occurrence where a save of this WordprocessingML document occurred in the same session as when an insertion was made into a separate mark display region.</param>
        public static void WriteRElement(XmlPartManagerBase partManager, ST_LongHexNumber? rsidRPrValue = null, ST_LongHexNumber? rsidDelValue = null, ST_LongHexNumber? rsidRValue = null)
        {
            // This only opens the run element. Run properties, run content and the closing tag are
            // written by the caller.
            partManager.XmlWriteManager.WriteStartElement(r, "w");
            
            // Attribute rsidRPr, Optional value.
            string rsidRPr;
            // Attributes are written only when a value is present, in the order rsidRPr, rsidDel,
            // rsidR.
            if (rsidRPrValue.HasValue)
            {
                // ToString is called on the nullable itself. When HasValue is true,
                // Nullable<T>.ToString returns the underlying value's ToString, so the text is the
                // same as in WritePElement. The guard keeps the empty string that a null nullable
                // would give from ever reaching WriteAttribute.
                rsidRPr = rsidRPrValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidRPr, rsidRPr);
            }
            
            // Attribute rsidDel, Optional value.
            string rsidDel;
            if (rsidDelValue.HasValue)
            {
                // This is the same nullable ToString behaviour as for rsidRPr. It is only reached
                // when a value is present.
                rsidDel = rsidDelValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidDel, rsidDel);
            }
            
            // Attribute rsidR, Optional value.
            string rsidR;
            if (rsidRValue.HasValue)
            {
                // This is the same nullable ToString behaviour as for rsidRPr. It is only reached
                // when a value is present.
                rsidR = rsidRValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidR, rsidR);
            }
        }
        #endregion

        #region ReadRFonts
        /// <summary>
        /// Reads the element &lt;rFonts&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="hintValue">An instance of <see cref="ST_Hint"/> identifying the kind of script to format when there is ambiguity.</param>
        /// <param name="asciiValue">A string identifying the font to use for western text - byte values 0x00 - 0x7F.</param>
        /// <param name="hAnsiValue">A string identifying the font to use for high ANSI text - byte values 0x80 - 0xFF.</param>
        /// <param name="eastAsiaValue">A string identifying the font to use for East Asian text - byte values.</param>
        /// <param name="csValue">A string identifying the font to use for code point values that are not ASCII or HighAnsi. . The complex set includes right-to-left and Indic language code points.. These characters are right to left including Hebrew, Arabic ,Syriac, Thaana, N'Ko and Indic languages.</param>
        /// <param name="asciiThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) for western text - byte values 0x00 - 0x7F.</param>
        /// <param name="hAnsiThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) for high ansi text - byte values 0x80 - 0xFF.</param>
        /// <param name="eastAsiaThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text(as specified in the theme) for East Asian text - byte values.</param>
        /// <param name="csthemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) when it is a complex script character set. The complex set includes right-to-left and Indic language code points.</param>
        public static void ReadRFontsElement(XmlPartManagerBase partManager, out ST_Hint? hintValue, out string asciiValue, out string hAnsiValue, out string eastAsiaValue, out string csValue, out ST_Theme? asciiThemeValue, out ST_Theme? hAnsiThemeValue, out ST_Theme? eastAsiaThemeValue, out ST_Theme? csthemeValue)
        {
            // All nine outputs start as null, so every font attribute is optional. A missing one
            // stays null instead of taking a default.
            hintValue = null;
            asciiValue = null;
            hAnsiValue = null;
            eastAsiaValue = null;
            csValue = null;
            asciiThemeValue = null;
            hAnsiThemeValue = null;
            eastAsiaThemeValue = null;
            csthemeValue = null;
            // If an attribute name is repeated, the later occurrence wins. Attributes not listed
            // in the switch are ignored.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case hint:
                        // ST_Hint._default is handed to ParseAttributeEnumValue as its fallback
                        // argument for the hint attribute.
                        hintValue = ParseAttributeEnumValue<ST_Hint>(attribute.Value, ST_Hint._default);
                        break;
                    case ascii:
                        // The four font names are kept as raw attribute text, without any lookup
                        // or validation.
                        asciiValue = attribute.Value;
                        break;
                    case hAnsi:
                        hAnsiValue = attribute.Value;
                        break;
                    case eastAsia:
                        eastAsiaValue = attribute.Value;
                        break;
                    case cs:
                        csValue = attribute.Value;
                        break;
                    case asciiTheme:
                        // ST_Theme.majorEastAsia is the fallback argument passed for all four
                        // theme attributes, not only for eastAsiaTheme.
                        asciiThemeValue = ParseAttributeEnumValue<ST_Theme>(attribute.Value, ST_Theme.majorEastAsia);
                        break;
                    case hAnsiTheme:
                        hAnsiThemeValue = ParseAttributeEnumValue<ST_Theme>(attribute.Value, ST_Theme.majorEastAsia);
                        break;
                    case eastAsiaTheme:
                        eastAsiaThemeValue = ParseAttributeEnumValue<ST_Theme>(attribute.Value, ST_Theme.majorEastAsia);
                        break;
                    case cstheme:
                        csthemeValue = ParseAttributeEnumValue<ST_Theme>(attribute.Value, ST_Theme.majorEastAsia);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region WriteRFonts
        /// <summary>
        /// Writes the element &lt;rFonts&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="hintValue">An instance of <see cref="ST_Hint"/> identifying the kind of script to format when there is ambiguity.</param>
        /// <param name="asciiValue">A string identifying the font to use for western text - byte values 0x00 - 0x7F.</param>
        /// <param name="hAnsiValue">A string identifying the font to use for high ANSI text - byte values 0x80 - 0xFF.</param>
        /// <param name="eastAsiaValue">A string identifying the font to use for East Asian text - byte values.</param>
        /// <param name="csValue">A string identifying the font to use for code point values that are not ASCII or HighAnsi. . The complex set includes right-to-left and Indic language code points.. These characters are right to left including Hebrew, Arabic ,Syriac, Thaana, N'Ko and Indic languages.</param>
        /// <param name="asciiThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) for western text - byte values 0x00 - 0x7F.</param>
        /// <param name="hAnsiThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) for high ansi text - byte values 0x80 - 0xFF.</param>
        /// <param name="eastAsiaThemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text(as specified in the theme) for East Asian text - byte values.</param>
        /// <param name="csthemeValue">An instance of <see cref="ST_Theme"/> identifying the theme font to use as the major or minor font for the text (as specified in the theme) when it is a complex script character set. The complex set includes right-to-left and Indic language code points.</param>
        public static void WriteRFontsElement(XmlPartManagerBase partManager, ST_Hint? hintValue = null, string asciiValue = null, string hAnsiValue = null, string eastAsiaValue = null, string csValue = null, ST_Theme? asciiThemeValue = null, ST_Theme? hAnsiThemeValue = null, ST_Theme? eastAsiaThemeValue = null, ST_Theme? csthemeValue = null)
        {
            // This only opens rFonts. Every attribute after this is optional, and the caller must
            // close the element.
            partManager.XmlWriteManager.WriteStartElement(rFonts, "w");
            
            // Attribute hint, Optional value.
            string hint;
            // The hint is written only when it has a value. Its text comes from
            // GetEnumAttributeString, which is meant to match what ParseAttributeEnumValue accepts
            // on reading.
            if (hintValue.HasValue)
            {
                hint = GetEnumAttributeString<ST_Hint>(hintValue.Value);
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.hint, hint);
            }
            
            // Attribute ascii, Optional value.
            string ascii = asciiValue;
            // Each font name is written only when it is not null. The qualified names are required
            // because each local string hides the constant with the same name.
            if(ascii != null)
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.ascii, ascii);
            
            // Attribute hAnsi, Optional value.
            string hAnsi = hAnsiValue;
            if(hAnsi != null)
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.hAnsi, hAnsi);
            
            // Attribute eastAsia, Optional value.
            string eastAsia = eastAsiaValue;
            if(eastAsia != null)
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.eastAsia, eastAsia);
            
            // Attribute cs, Optional value.
            string cs = csValue;
            if(cs != null)
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.cs, cs);
            
            // Attribute asciiTheme, Optional value.
            string asciiTheme;
            // Each theme attribute is written only when it has a value. The output order is hint,
            // ascii, hAnsi, eastAsia, cs, followed by the four theme attributes.
            if (asciiThemeValue.HasValue)
            {
                asciiTheme = GetEnumAttributeString<ST_Theme>(asciiThemeValue.Value);
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.asciiTheme, asciiTheme);
            }
            
            // Attribute hAnsiTheme, Optional value.
            string hAnsiTheme;
            if (hAnsiThemeValue.HasValue)
            {
                hAnsiTheme = GetEnumAttributeString<ST_Theme>(hAnsiThemeValue.Value);
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.hAnsiTheme, hAnsiTheme);
            }
            
            // Attribute eastAsiaTheme, Optional value.
            string eastAsiaTheme;
            if (eastAsiaThemeValue.HasValue)
            {
                eastAsiaTheme = GetEnumAttributeString<ST_Theme>(eastAsiaThemeValue.Value);
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.eastAsiaTheme, eastAsiaTheme);
            }
            
            // Attribute cstheme, Optional value.
            string cstheme;
            if (csthemeValue.HasValue)
            {
                cstheme = GetEnumAttributeString<ST_Theme>(csthemeValue.Value);
                partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.cstheme, cstheme);
            }
        }
        #endregion

        #region ReadRight
        /// <summary>
        /// Reads the element &lt;right&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_Border"/> identifying the kind of border to use for the current border.</param>
        /// <param name="colorValue">An instance of <see cref="ST_HexColor"/> specifying the fallback preset color for this border in case theme colors are unsupported by the implementing application. This is an RGB hex triplet similar to that used in HTML, but without the leading "#" - e.g. "FF0000" is red. In the same way "auto" is used to indicate a lack of a specific default color. For example, on a DXA (twips) barTab, there is no notion of a default  color as defined by the application.</param>
        /// <param name="themeColorValue">An instance of <see cref="ST_ThemeColor"/> specifying the theme color that shall be used when displaying this border color as per the DrawingML Color Scheme. This attribute shall have a valid value if the themeColor attribute is present in this case.</param>
        /// <param name="themeTintValue">An instance of <see cref="ST_UcharHexNumber"/> identifying how to shift the saturation of the themeColor used as the border color, by one byte between 0x00 and 0xFF. This attribute provides a form of shading by "mixing" various amounts of black or white with the theme color.</param>
        /// <param name="themeShadeValue">An instance of <see cref="ST_UcharHexNumber"/> specifying how to shift the saturation of the themeColor attribute used as the border color, by one byte between 0x00 and 0xFF. This attribute provides a form of shading by "mixing" various amounts of black or white with the theme color.</param>
        /// <param name="szValue">An instance of <see cref="ST_EighthPointMeasure"/> identifying the border width to use for the specified border type.</param>
        /// <param name="spaceValue">An instance of <see cref="ST_PointMeasure"/> specifying a one byte unsigned integer that specifies the spacing offset (measured in points) which shall be used by the generating application to determine where to draw this border relative to the contents it is associated with .</param>
        /// <param name="shadowValue">A boolean value specifying whether this border shall display a shadow-like visual effect along its bottom and right sides which makes it appear that this border is "above" the contents it is bordering.</param>
        /// <param name="frameValue">A boolean value specifying whether this border shall have extra visual weight applied to it in addition to what is specified in the rest of the element properties.</param>
        public static void ReadRightElement(XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue, out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue)
        {
            // Border reading is shared through the CT_Border reader. The right constant chooses
            // the element name, and the extra true argument is passed to that helper as it stands.
            ReadCT_BorderElement(partManager, right, out valValue, out colorValue, out themeColorValue, out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, true);
        }
        #endregion

        #region WriteRight
        /// <summary>
        /// Writes the element &lt;right&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="ST_Border"/> identifying the kind of border to use for the current border.</param>
        /// <param name="colorValue">An instance of <see cref="ST_HexColor"/> specifying the fallback preset color for this border in case theme colors are unsupported by the implementing application. This is an RGB hex triplet similar to that used in HTML, but without the leading "#" - e.g. "FF0000" is red. In the same way "auto" is used to indicate a lack of a specific default color. For example, on a DXA (twips) barTab, there is no notion of a default  color as defined by the application.</param>
        /// <param name="themeColorValue">An instance of <see cref="ST_ThemeColor"/> specifying the theme color that shall be used when displaying this border color as per the DrawingML Color Scheme. This attribute shall have a valid value if the themeColor attribute is present in this case.</param>
        /// <param name="themeTintValue">An instance of <see cref="ST_UcharHexNumber"/> identifying how to shift the saturation of the themeColor used as the border color, by one byte between 0x00 and 0xFF. This attribute provides a form of shading by "mixing" various amounts of black or white with the theme color.</param>
        /// <param name="themeShadeValue">An instance of <see cref="ST_UcharHexNumber"/> specifying how to shift the saturation of the themeColor attribute used as the border color, by one byte between 0x00 and 0xFF. This attribute provides a form of shading by "mixing" various amounts of black or white with the theme color.</param>
        /// <param name="szValue">An instance of <see cref="ST_EighthPointMeasure"/> identifying the border width to use for the specified border type.</param>
        /// <param name="spaceValue">An instance of <see cref="ST_PointMeasure"/> specifying a one byte unsigned integer that specifies the spacing offset (measured in points) which shall be used by the generating application to determine where to draw this border relative to the contents it is associated with .</param>
        /// <param name="shadowValue">A boolean value specifying whether this border shall display a shadow-like visual effect along its bottom and right sides which makes it appear that this border is "above" the contents it is bordering.</param>
        /// <param name="frameValue">A boolean value specifying whether this border shall have extra visual weight applied to it in addition to what is specified in the rest of the element properties.</param>
        public static void WriteRightElement(XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue)
        {
            // This is the counterpart of ReadRightElement. No optional parameters are declared
            // here, so every value has to be supplied by the caller, even if it is null.
            WriteCT_BorderElement(partManager, right, valValue, colorValue, themeColorValue, themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
        }
        #endregion

        #region ReadRPrDefault
        /// <summary>
        /// Reads the element &lt;rPrDefault&gt; as per ECMA Specs.
        /// Specifies a collection of run properties to be applied by default to any run which is contained within a style which references this same default properties element..
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadRPrDefaultElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement, and nothing from the
            // attributes is returned.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WriteRPrDefault
        /// <summary>
        /// Writes the element &lt;rPrDefault&gt; as per ECMA Specs.
        /// Specifies a collection of run properties to be applied by default to any run which is contained within a style which references this same default properties element..
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WriteRPrDefaultElement(XmlPartManagerBase partManager)
        {
            // This only opens rPrDefault. Its children and the closing tag are left to the caller.
            partManager.XmlWriteManager.WriteStartElement(rPrDefault, "w");
        }
        #endregion

        #region ReadRPr
        /// <summary>
        /// Reads the element &lt;rPr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadRPrElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement, and nothing from the
            // attributes is returned.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WriteRPr
        /// <summary>
        /// Writes the element &lt;rPr&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WriteRPrElement(XmlPartManagerBase partManager)
        {
            // This only opens rPr. The run property children and the closing tag are written
            // elsewhere.
            partManager.XmlWriteManager.WriteStartElement(rPr, "w");
        }
        #endregion

        #region ReadRStyle
        /// <summary>
        /// Reads the element &lt;rStyle&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the style to use as the run style.</param>
        public static void ReadRStyleElement(XmlPartManagerBase partManager, out string valValue)
        {
            // The shared string reader reads val. rStyle only selects the element name.
            ReadCT_StringElement(partManager, rStyle, out valValue);
        }
        #endregion

        #region WriteRStyle
        /// <summary>
        /// Writes the element &lt;rStyle&gt; as per ECMA Specs.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">An instance of <see cref="String"/> identifying the style to use as the run style.</param>
        public static void WriteRStyleElement(XmlPartManagerBase partManager, string valValue)
        {
            // This is the counterpart of ReadRStyleElement through the shared string writer.
            WriteCT_StringElement(partManager, rStyle, valValue);
        }
        #endregion

        #region ReadRtl
        /// <summary>
        /// Reads the element &lt;rtl&gt; as per ECMA Specs.
        /// Specifies that the parent run of this run properties declaration has right to left language characteristics.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadRtlElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for rtl.
            ReadCT_OnOffElement(partManager, rtl, out valValue);
        }
        #endregion

        #region WriteRtl
        /// <summary>
        /// Writes the element &lt;rtl&gt; as per ECMA Specs.
        /// Specifies that the parent run of this run properties declaration has right to left language characteristics.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WriteRtlElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadRtlElement through the shared on/off writer.
            WriteCT_OnOffElement(partManager, rtl, valValue);
        }
        #endregion

        #region ReadSdt
        /// <summary>
        /// Reads the element &lt;sdt&gt; as per ECMA Specs.
        /// Specific portions of document content may be considered a contiguous block for the purposes of a single operation that occurs to that content. This block is defined by an SdtRun element, which specifies the structured document tags start and end locations, and the associated SdtContentRun element, which contains the affected content to be acted upon.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadSdtElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement. sdt keeps no
            // attributes.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WriteSdt
        /// <summary>
        /// Writes the element &lt;sdt&gt; as per ECMA Specs.
        /// Specific portions of document content may be considered a contiguous block for the purposes of a single operation that occurs to that content. This block is defined by an SdtRun element, which specifies the structured document tags start and end locations, and the associated SdtContentRun element, which contains the affected content to be acted upon.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WriteSdtElement(XmlPartManagerBase partManager)
        {
            // This only opens sdt. Its properties, its content and the closing tag are left to the
            // caller.
            partManager.XmlWriteManager.WriteStartElement(sdt, "w");
        }
        #endregion

        #region ReadSdtContent
        /// <summary>
        /// Reads the element &lt;sdtContent&gt; as per ECMA Specs.
        /// This element specifies the content of the containing structured document tag.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        [Conditional("DEBUG")]
        public static void ReadSdtContentElement(XmlPartManagerBase partManager)
        {
            // This follows the same DEBUG-only pattern as ReadNumPrElement. sdtContent keeps no
            // attributes.
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        #endregion

        #region WriteSdtContent
        /// <summary>
        /// Writes the element &lt;sdtContent&gt; as per ECMA Specs.
        /// This element specifies the content of the containing structured document tag.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        public static void WriteSdtContentElement(XmlPartManagerBase partManager)
        {
            // This only opens sdtContent. The content it wraps and the closing tag are written by
            // the caller.
            partManager.XmlWriteManager.WriteStartElement(sdtContent, "w");
        }
        #endregion

        #region ReadSemiHidden
        /// <summary>
        /// Reads the element &lt;semiHidden&gt; as per ECMA Specs.
        /// Specifies whether a latent style shall appear in the new user interface, or if it shall be an internal-only style.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void ReadSemiHiddenElement(XmlPartManagerBase partManager, out bool valValue)
        {
            // This uses the shared on/off reader for semiHidden.
            ReadCT_OnOffElement(partManager, semiHidden, out valValue);
        }
        #endregion

        #region WriteSemiHidden
        /// <summary>
        /// Writes the element &lt;semiHidden&gt; as per ECMA Specs.
        /// Specifies whether a latent style shall appear in the new user interface, or if it shall be an internal-only style.
        /// </summary>
        /// <param name="partManager">An instance of XmlPartManagerBase, Must Not be null.</param>
        /// <param name="valValue">A boolean value identifying the boolean state of the parent WordprocessingML run.</param>
        public static void WriteSemiHiddenElement(XmlPartManagerBase partManager, bool valValue)
        {
            // This is the counterpart of ReadSemiHiddenElement through the shared on/off writer.
            WriteCT_OnOffElement(partManager, semiHidden, valValue);
        }
        #endregion
    }
}
