namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
    using Infragistics.Documents.OfficeOpenXml.Word;
    using Infragistics.Documents.OfficeOpenXml.Word.PartManagers;

    /// <summary>
    /// Represents the namespace definition for the WordProcessingML Main namespace - http://schemas.openxmlformats.org/wordprocessingml/2006/main
    /// </summary>
    /// <remarks>
    /// Element and attribute information was taken from the following sources:
    /// <para/>
    /// "Office Open XML Part 1 - Fundamentals.pdf"
    /// From: http://www.ecma-international.org/news/TC45_currentwork/TC45_available_docs.htm
    /// <para/>
    /// "Open XML.chm" file
    /// From: http://www.microsoft.com/downloads/details.aspx?FamilyID=4C490BD9-11B2-4E3B-B3B3-DA82E73B7830&amp;displaylang=en
    /// the Overview page in this help file says that it documents the following:
    ///     All 847 elements defined in ECMA-376
    ///     The attributes for those elements with respective valid values
    ///     The element lists, or groups, used by ECMA-376
    /// <para/>
    /// The latest schemas supposedly available with Office 2010 Beta - http://msdn.microsoft.com/en-us/library/aa338204(v=office.12).aspx
    /// This is where we get the list of the actual namespaces being used - there are additional elements besides the 847 in ECMA-376
    /// </remarks>
    internal sealed partial class WordProcessingMLMain
        : XmlNamespaceDefinitionBase
    {

        #region WriteBackgroundElement

        /// <summary>
        /// Writes the &lt;w:background&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        public static void WriteBackgroundElement(XmlPartManagerBase partManager,
            ST_HexColor? colorValue = null,
            ST_ThemeColor? themeColorValue = null,
            ST_UcharHexNumber? themeTintValue = null,
            ST_UcharHexNumber? themeShadeValue = null)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(background, "w");

            // Write the attributes
            string value;
            if (colorValue != null)
            {
                value = colorValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(color, value);
            }

            if (themeColorValue != null)
            {
                value = GetEnumAttributeString(themeColorValue.Value);
                partManager.XmlWriteManager.WriteAttribute(themeColor, value);
            }

            if ((int?)themeTintValue != null)
            {
                value = themeTintValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(themeTint, value);
            }

            if ((int?)themeShadeValue != null)
            {
                value = themeShadeValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(themeShade, value);
            }
        }

        #endregion //WriteBackgroundElement

        #region WriteBasedOnElement

        /// <summary>
        /// Reads the &lt;w:basedOn&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadBasedOnElement(XmlPartManagerBase partManager, out string valValue)
        {
            ReadCT_StringElement(partManager, basedOn, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:basedOn&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteBasedOnElement(XmlPartManagerBase partManager, string valValue)
        {
            WriteCT_StringElement(partManager, basedOn, valValue);
        }

        #endregion //WriteBasedOnElement

        #region WriteBdrElement

        /// <summary>
        /// Reads the &lt;w:bdr&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void ReadBdrElement(XmlPartManagerBase partManager,
            out ST_Border valValue,
            out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue,
            out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
            out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue,
            out bool? shadowValue, out bool? frameValue)
        {
            ReadCT_BorderElement(partManager, bdr, out valValue, out colorValue, out themeColorValue,
                out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue);
        }

        /// <summary>
        /// Writes the &lt;w:bdr&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void WriteBdrElement(XmlPartManagerBase partManager,
            ST_Border valValue,
            ST_HexColor? colorValue, ST_ThemeColor? themeColorValue,
            ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue,
            ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue,
            bool? shadowValue, bool? frameValue)
        {
            WriteCT_BorderElement(partManager, bdr,
                valValue, colorValue, themeColorValue,
                themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
        }

        #endregion //WriteBdrElement

        #region WriteBCsElement

        /// <summary>
        /// Reads the &lt;w:bCs&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadBCsElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, bCs, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:bCs&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteBCsElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, bCs, valValue);
        }

        #endregion //WriteBCsElement

        #region WriteBElement

        /// <summary>
        /// Reads the &lt;w:b&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadBElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, b, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:b&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteBElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, b, valValue);
        }

        #endregion //WriteBElement

        #region WriteBetweenElement

        /// <summary>
        /// Reads the &lt;w:between&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void ReadBetweenElement(XmlPartManagerBase partManager,
            out ST_Border valValue,
            out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue,
            out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
            out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue,
            out bool? shadowValue, out bool? frameValue)
        {
            ReadCT_BorderElement(partManager, between, out valValue, out colorValue, out themeColorValue,
                out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue);
        }

        /// <summary>
        /// Writes the &lt;w:between&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void WriteBetweenElement(XmlPartManagerBase partManager,
            ST_Border valValue,
            ST_HexColor? colorValue, ST_ThemeColor? themeColorValue,
            ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue,
            ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue,
            bool? shadowValue, bool? frameValue)
        {
            WriteCT_BorderElement(partManager, between,
                valValue, colorValue, themeColorValue,
                themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
        }

        #endregion //WriteBetweenElement

        #region WriteBidiElement

        /// <summary>
        /// Reads the &lt;w:bidi&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadBidiElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, bidi, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:bidi&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteBidiElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, bidi, valValue);
        }

        #endregion //WriteBidiElement

        #region WriteBidVisualElement

        /// <summary>
        /// Reads the &lt;w:bidiVisual&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadBidiVisualElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, bidiVisual, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:bidiVisual&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteBidVisualElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, bidiVisual, valValue);
        }

        #endregion //WriteBidVisualElement

        #region WriteBodyElement

        /// <summary>
        /// Reads the &lt;w:body&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        [Conditional("DEBUG")]
        public static void ReadBodyElement(XmlPartManagerBase partManager)
        {
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                string currentElementName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentElementName)
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:body&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        public static void WriteBodyElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(body, "w");
        }

        #endregion //WriteBodyElement

        #region WriteBottomElement

        /// <summary>
        /// Reads the &lt;w:bottom&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="wValue">A value for the '<em>w:w</em>' attribute</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        public static void ReadBottomElement(XmlPartManagerBase partManager,
            out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
        {
            ReadCT_TblWidthElement(partManager, bottom, out wValue, out typeValue);
        }

        /// <summary>
        /// Writes the &lt;w:bottom&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="wValue">A value for the '<em>w:w</em>' attribute</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        public static void WriteBottomElement(XmlPartManagerBase partManager,
            ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
        {
            WriteCT_TblWidthElement(partManager, bottom, wValue, typeValue);
        }

        /// <summary>
        /// Reads the &lt;w:bottom&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void ReadBottomElement(XmlPartManagerBase partManager,
            out ST_Border valValue,
            out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue,
            out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
            out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue,
            out bool? shadowValue, out bool? frameValue)
        {
            ReadCT_BorderElement(partManager, bottom, out valValue, out colorValue, out themeColorValue,
                out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue);
        }

        /// <summary>
        /// Writes the &lt;w:bottom&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void WriteBottomElement(XmlPartManagerBase partManager,
            ST_Border valValue,
            ST_HexColor? colorValue, ST_ThemeColor? themeColorValue,
            ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue,
            ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue,
            bool? shadowValue, bool? frameValue)
        {
            WriteCT_BorderElement(partManager, bottom,
                valValue, colorValue, themeColorValue,
                themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
        }

        #endregion //WriteBottomElement

        #region WriteBrElement

        /// <summary>
        /// Reads the &lt;w:br&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        /// <param name="clearValue">A value for the '<em>w:clear</em>' attribute</param>
        public static void ReadBrElement(XmlPartManagerBase partManager,
            out ST_BrType typeValue, out ST_BrClear clearValue)
        {
            typeValue = ST_BrType.textWrapping;
            clearValue = ST_BrClear.none;

            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;

                string currentAttributeName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentAttributeName)
                {
                    case type:
                        typeValue = ParseAttributeEnumValue<ST_BrType>(attribute.Value, typeValue);
                        break;
                    case clear:
                        clearValue = ParseAttributeEnumValue<ST_BrClear>(attribute.Value, clearValue);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:br&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        /// <param name="clearValue">A value for the '<em>w:clear</em>' attribute</param>
        public static void WriteBrElement(XmlPartManagerBase partManager,
            ST_BrType typeValue, ST_BrClear clearValue)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(br, "w");

            // Write the attributes
            string value = GetEnumAttributeString(typeValue, ST_BrType.textWrapping, false);
            partManager.XmlWriteManager.WriteAttribute(type, value);

            value = GetEnumAttributeString(clearValue, ST_BrClear.none, false);
            partManager.XmlWriteManager.WriteAttribute(clear, value);
        }

        #endregion //WriteBrElement

        #region WriteCantSplitElement

        /// <summary>
        /// Reads the &lt;w:cantSplit&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadCantSplitElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, cantSplit, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:cantSplit&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteCantSplitElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, cantSplit, valValue);
        }

        #endregion //WriteCantSplitElement

        #region WriteCapsElement

        /// <summary>
        /// Reads the &lt;w:caps&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadCapsElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, caps, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:caps&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteCapsElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, caps, valValue);
        }

        #endregion //WriteCapsElement

        #region WriteColorElement

        /// <summary>
        /// Reads the &lt;w:color&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        public static void ReadColorElement(XmlPartManagerBase partManager,
            out ST_HexColor? valValue, out ST_ThemeColor? themeColorValue,
            out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue)
        {
            valValue = null;
            themeColorValue = null;
            themeTintValue = null;
            themeShadeValue = null;

            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;

                string currentAttributeName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentAttributeName)
                {
                    case val:
                        valValue = ST_HexColor.Parse(attribute.Value);
                        break;
                    case themeColor:
                        themeColorValue = ParseAttributeEnumValue<ST_ThemeColor>(attribute.Value, ST_ThemeColor.none);
                        break;
                    case themeTint:
                        themeTintValue = ST_UcharHexNumber.Parse(attribute.Value);
                        break;
                    case themeShade:
                        themeShadeValue = ST_UcharHexNumber.Parse(attribute.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:color&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        public static void WriteColorElement(XmlPartManagerBase partManager,
            ST_HexColor? valValue, ST_ThemeColor? themeColorValue,
            ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(color, "w");

            // Write the attributes
            string value;
            if (valValue != null)
            {
                value = valValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(val, value);
            }

            if (themeColorValue != null)
            {
                value = GetEnumAttributeString(themeColorValue.GetValueOrDefault());
                partManager.XmlWriteManager.WriteAttribute(themeColor, value);
            }

            if ((int?)themeTintValue != null)
            {
                value = themeTintValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(themeTint, value);
            }

            if ((int?)themeShadeValue != null)
            {
                value = themeShadeValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(themeShade, value);
            }
        }

        #endregion //WriteColorElement

        #region WriteContextualSpacingElement

        /// <summary>
        /// Reads the &lt;w:contextualSpacing&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadContextualSpacingElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, contextualSpacing, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:contextualSpacing&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteContextualSpacingElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, contextualSpacing, valValue);
        }

        #endregion //WriteContextualSpacingElement

        #region WriteCsElement

        /// <summary>
        /// Reads the &lt;w:cs&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadCsElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, cs, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:cs&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteCsElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, cs, valValue);
        }

        #endregion //WriteCsElement

        #region WriteDefaultTabStopElement

        /// <summary>
        /// Reads the &lt;w:defaultTabStop&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadDefaultTabStopElement(XmlPartManagerBase partManager, out ST_TwipsMeasure valValue)
        {
            valValue = default(ST_TwipsMeasure);

            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;

                string currentAttributeName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentAttributeName)
                {
                    case val:
                        valValue = ST_TwipsMeasure.Parse(attribute.Value);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:defaultTabStop&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteDefaultTabStopElement(XmlPartManagerBase partManager, ST_TwipsMeasure valValue)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(defaultTabStop, "w");

            // Write the attributes
            string value = valValue.ToString();
            partManager.XmlWriteManager.WriteAttribute(val, value);
        }

        #endregion //WriteDefaultTabStopElement

        #region WriteDocDefaultsElement

        /// <summary>
        /// Reads the &lt;w:docDefaults&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        [Conditional("DEBUG")]
        public static void ReadDocDefaultsElement(XmlPartManagerBase partManager)
        {
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                string currentElementName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentElementName)
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:docDefaults&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        public static void WriteDocDefaultsElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(docDefaults, "w");
        }

        #endregion //WriteDocDefaultsElement

        #region WriteDocumentElement

        /// <summary>
        /// Reads the &lt;w:document&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="conformanceValue">A value for the '<em>w:conformance</em>' attribute</param>
        public static void ReadDocumentElement(XmlPartManagerBase partManager, out ST_ConformanceClass conformanceValue)
        {
            conformanceValue = ST_ConformanceClass.transitional;

            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;

                string currentElementName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentElementName)
                {
                    case conformance:
                        conformanceValue = ParseAttributeEnumValue<ST_ConformanceClass>(attribute.Value, conformanceValue);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:document&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="conformanceValue">A value for the '<em>w:conformance</em>' attribute</param>
        public static void WriteDocumentElement(XmlPartManagerBase partManager, ST_ConformanceClass conformanceValue = ST_ConformanceClass.transitional)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(document, "w");
            partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, false);
            partManager.XmlWriteManager.WriteNamespaceDeclaration(OfficeDocumentRelationships.Instance, false);
            partManager.XmlWriteManager.WriteNamespaceDeclaration(DrawingMLWordProcessingDrawing.Instance, false);

            // Write the attributes
            string value = GetEnumAttributeString(conformanceValue, ST_ConformanceClass.strict, false);
            partManager.XmlWriteManager.WriteAttribute(conformance, value);
        }

        #endregion //WriteDocumentElement

        #region WriteDrawingElement

        /// <summary>
        /// Reads the &lt;w:drawing&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        [Conditional("DEBUG")]
        public static void ReadDrawingElement(XmlPartManagerBase partManager)
        {
            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                string currentElementName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentElementName)
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:drawing&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        public static void WriteDrawingElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(drawing, "w");
        }

        #endregion //WriteDrawingElement

        #region WriteDstrikeElement

        /// <summary>
        /// Reads the &lt;w:dstrike&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadDstrikeElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, dstrike, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:dstrike&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteDstrikeElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, dstrike, valValue);
        }

        #endregion //WriteDstrikeElement

        #region WriteEmbossElement

        /// <summary>
        /// Reads the &lt;w:emboss&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadEmbossElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_OnOffElement(partManager, emboss, out valValue);
        }

        /// <summary>
        /// Writes the &lt;w:emboss&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteEmbossElement(XmlPartManagerBase partManager, bool valValue)
        {
            WriteCT_OnOffElement(partManager, emboss, valValue);
        }

        #endregion //WriteEmbossElement

        #region WriteEmElement

        /// <summary>
        /// Reads the &lt;w:em&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void ReadEmElement(XmlPartManagerBase partManager, out ST_Em valValue)
        {
            valValue = ST_Em.none;

            foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = attribute.AttributeName;

                string currentAttributeName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);

                switch (currentAttributeName)
                {
                    case val:
                        valValue = ParseAttributeEnumValue<ST_Em>(attribute.Value, valValue);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the &lt;w:em&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        public static void WriteEmElement(XmlPartManagerBase partManager, ST_Em valValue)
        {
            // Start the element
            partManager.XmlWriteManager.WriteStartElement(em, "w");

            // Write the attributes
            string value = GetEnumAttributeString(valValue);
            partManager.XmlWriteManager.WriteAttribute(val, value);
        }

        #endregion //WriteEmElement

        #region WriteEndElement

        /// <summary>
        /// Reads the &lt;w:end&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="wValue">A value for the '<em>w:w</em>' attribute</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        /// <param name="verifyElementName">When <b>true</b> this function will verify that the current element's &lt;w:end&gt;</param>
        public static void ReadEndElement(XmlPartManagerBase partManager,
            out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue,
            bool verifyElementName = true)
        {
            ReadCT_TblWidthElement(partManager, end, out wValue, out typeValue, verifyElementName);
        }

        /// <summary>
        /// Writes the &lt;w:end&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="wValue">A value for the '<em>w:w</em>' attribute</param>
        /// <param name="typeValue">A value for the '<em>w:type</em>' attribute</param>
        public static void WriteEndElement(XmlPartManagerBase partManager,
            ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
        {
            WriteCT_TblWidthElement(partManager, end, wValue, typeValue);
        }

        /// <summary>
        /// Reads the &lt;w:end&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently reading from the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        /// <param name="verifyElementName">When <b>true</b> this function will verify that the current element's &lt;w:end&gt;</param>
        public static void ReadEndElement(XmlPartManagerBase partManager,
            out ST_Border valValue,
            out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue,
            out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
            out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue,
            out bool? shadowValue, out bool? frameValue,
            bool verifyElementName = true)
        {
            ReadCT_BorderElement(partManager, end, out valValue, out colorValue, out themeColorValue,
                out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, verifyElementName);
        }

        /// <summary>
        /// Writes the &lt;w:end&gt; element
        /// </summary>
        /// <param name="partManager">The part manager that's currently writing to the XML stream</param>
        /// <param name="valValue">A value for the '<em>w:val</em>' attribute</param>
        /// <param name="colorValue">A value for the '<em>w:color</em>' attribute</param>
        /// <param name="themeColorValue">A value for the '<em>w:themeColor</em>' attribute</param>
        /// <param name="themeTintValue">A value for the '<em>w:themeTint</em>' attribute</param>
        /// <param name="themeShadeValue">A value for the '<em>w:themeShade</em>' attribute</param>
        /// <param name="szValue">A value for the '<em>w:sz</em>' attribute</param>
        /// <param name="spaceValue">A value for the '<em>w:space</em>' attribute</param>
        /// <param name="shadowValue">A value for the '<em>w:shadow</em>' attribute</param>
        /// <param name="frameValue">A value for the '<em>w:frame</em>' attribute</param>
        public static void WriteEndElement(XmlPartManagerBase partManager,
            ST_Border valValue,
            ST_HexColor? colorValue, ST_ThemeColor? themeColorValue,
            ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue,
            ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue,
            bool? shadowValue, bool? frameValue)
        {
            string elementName;
            if (partManager.DocumentManager.Conformance == ST_ConformanceClass.transitional)
            {
                // Documentation says that we want to use the right element instead of end in Transitional mode
                elementName = right;
            }
            else
            {
                elementName = end;
            }

            WriteCT_BorderElement(partManager, elementName,
                valValue, colorValue, themeColorValue,
                themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
        }

        #endregion //WriteEndElement
    }
}
