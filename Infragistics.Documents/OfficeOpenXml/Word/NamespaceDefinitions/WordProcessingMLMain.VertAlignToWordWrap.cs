/*
 * Reads and writes several WordprocessingML elements in the w namespace that each carry one value:
 * run alignment, cell merge, row widths, on/off flags and text scale. Each writer opens the
 * element with prefix w through the part manager's XmlWriteManager and adds the val attribute.
 * Each reader walks the attributes of the element the XmlReadManager is positioned on. Several
 * pairs only pass an element name to the shared CT_OnOff or CT_TblWidth helpers, so that name is
 * all that tells them apart. Only the text scale depends on the document's conformance class when
 * it is formatted or parsed.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    // CLASS: WordProcessingMLMain
    // -------------------------------------------------------------------------
    // This is a generated class that implements XmlNamespaceDefinitionBase.
    // 
    //     Namespace: http://schemas.openxmlformats.org/wordprocessingml/2006/main
    //         Prefix: w
    // 
    // Date Generated: 10/13/2008 11:45:07
    // 
    // -------------------------------------------------------------------------

    #region WordProcessingMLMain

    internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
    {
        #region Member Variables

        /// <summary>
        /// Single shared instance. WordDocumentManager.Initialize passes this object to
        /// RegisterNamespace.
        /// </summary>
        public readonly static WordProcessingMLMain Instance = new WordProcessingMLMain();

        #endregion // Member Variables

        #region Methods

        #region WriteVertAlignElement

        /// <summary>
        /// Opens vertAlign and writes val as the enum's attribute string. No end-element call is
        /// made here, so the element is still open when this returns.
        /// </summary>
        public static void WriteVertAlignElement(XmlPartManagerBase partManager, ST_VerticalAlignRun valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.vertAlign, "w");

            string valString = WordProcessingMLMain.GetEnumAttributeString<ST_VerticalAlignRun>(valValue);
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, valString);
        }

        #endregion  // WriteVertAlignElement
        #region ReadVMergeElement

        /// <summary>
        /// Starts at ST_Merge._continue, so a vMerge element with no val attribute reads as that
        /// value. Each attribute name is resolved through GetStrictQualifiedName before it is
        /// compared, and any attribute other than val is ignored. When val is present, the current
        /// value is passed to ParseAttributeEnumValue as its second argument and the result
        /// replaces it.
        /// </summary>
        public static void ReadVMergeElement(XmlPartManagerBase partManager, out ST_Merge valValue)
        {
            valValue = ST_Merge._continue;

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;
                string attributeNamespace = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (attributeNamespace)
                {
                    case WordProcessingMLMain.val: valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_Merge>(attribute.Value, valValue); break;
                }
            }
        }

        #endregion  // ReadVMergeElement
        #region WriteVMergeElement

        public static void WriteVMergeElement(XmlPartManagerBase partManager, ST_Merge valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.vMerge, "w");

            string valString = WordProcessingMLMain.GetEnumAttributeString<ST_Merge>(valValue);
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, valString);
        }

        #endregion  // WriteVMergeElement
        #region ReadWAfterElement

        /// <summary>
        /// wAfter and wBefore share the CT_TblWidth shape, so both go through
        /// ReadCT_TblWidthElement and differ only in the element name. The width and its type come
        /// back together.
        /// </summary>
        public static void ReadWAfterElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
        {
            ReadCT_TblWidthElement(partManager, WordProcessingMLMain.wAfter, out wValue, out typeValue, true);
        }

        #endregion  // ReadWAfterElement
        #region WriteWAfterElement

        /// <summary>
        /// Writes through the same CT_TblWidth helper as wBefore, keyed by the wAfter name.
        /// </summary>
        public static void WriteWAfterElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
        {
            WriteCT_TblWidthElement(partManager, WordProcessingMLMain.wAfter, wValue, typeValue);
        }

        #endregion  // WriteWAfterElement
        #region ReadWBeforeElement

        public static void ReadWBeforeElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
        {
            ReadCT_TblWidthElement(partManager, WordProcessingMLMain.wBefore, out wValue, out typeValue, true);
        }

        #endregion  // ReadWBeforeElement
        #region WriteWBeforeElement

        public static void WriteWBeforeElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
        {
            WriteCT_TblWidthElement(partManager, WordProcessingMLMain.wBefore, wValue, typeValue);
        }

        #endregion  // WriteWBeforeElement
        #region ReadWebHiddenElement

        /// <summary>
        /// Reads the flag through the shared CT_OnOff helper keyed by webHidden. widowControl and
        /// wordWrap below use the same helper with their own names.
        /// </summary>
        public static void ReadWebHiddenElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, WordProcessingMLMain.webHidden, out valValue);
        }

        #endregion  // ReadWebHiddenElement
        #region WriteWebHiddenElement

        public static void WriteWebHiddenElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, WordProcessingMLMain.webHidden, valValue);
        }

        #endregion  // WriteWebHiddenElement
        #region ReadWElement

        /// <summary>
        /// Starts from a default ST_TextScale, whose short value is 0, and keeps it when there is
        /// no val attribute. A present val is parsed for the document's conformance: transitional
        /// accepts 150, strict accepts only 150%. Text that fails to parse makes ST_TextScale.Parse
        /// throw rather than leaving the default in place.
        /// </summary>
        public static void ReadWElement(XmlPartManagerBase partManager, out ST_TextScale valValue)
        {
            valValue = new ST_TextScale();

            foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;
                string attributeNamespace = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (attributeNamespace)
                {
                    case WordProcessingMLMain.val: valValue = ST_TextScale.Parse(attribute.Value, partManager.DocumentManager.Conformance); break;
                }
            }
        }

        #endregion  // ReadWElement
        #region WriteWElement

        /// <summary>
        /// Formats the scale for the document's conformance, so 150 is written as 150 under
        /// transitional and 150% under strict. Like the other writers, it leaves the element open.
        /// </summary>
        public static void WriteWElement(XmlPartManagerBase partManager, ST_TextScale valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.w, "w");

            string valString = valValue.ToString(partManager.DocumentManager.Conformance);
            partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, valString);
        }

        #endregion  // WriteWElement
        #region ReadWidowControlElement

        public static void ReadWidowControlElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, WordProcessingMLMain.widowControl, out valValue);
        }

        #endregion  // ReadWidowControlElement
        #region WriteWidowControlElement

        public static void WriteWidowControlElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, WordProcessingMLMain.widowControl, valValue);
        }

        #endregion  // WriteWidowControlElement
        #region ReadWordWrapElement

        public static void ReadWordWrapElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, WordProcessingMLMain.wordWrap, out valValue);
        }

        #endregion  // ReadWordWrapElement
        #region WriteWordWrapElement

        public static void WriteWordWrapElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, WordProcessingMLMain.wordWrap, valValue);
        }

        #endregion  // WriteWordWrapElement

        #endregion // Methods
    }

    #endregion // WordProcessingMLMain

}
