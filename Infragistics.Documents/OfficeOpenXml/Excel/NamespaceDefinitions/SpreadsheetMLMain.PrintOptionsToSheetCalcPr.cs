/*
 * Static readers and writers for a run of SpreadsheetML elements, from printOptions through
 * sheetCalcPr. Each reader first sets every out parameter to a default, then loops over
 * partManager.XmlReadManager.CurrentElementAttributes. It resolves each attribute name through the
 * document manager and switches on the result, so attributes it does not recognise are skipped or
 * only traced. Each writer opens its element with XmlWriteManager.WriteStartElement and adds
 * attributes, usually leaving out any that hold the reader's default, so reading back an omitted
 * attribute gives the same value. None of the bodies written here closes its element, so the
 * caller must add any children and end it. A few elements hand off to shared CT_ helpers and pass
 * their own element name.
 */
using System;
using System.Collections.Generic;
using DocPackage = Infragistics.Documents.OfficeOpenXml.Core;
using DocNS = Infragistics.Documents.OfficeOpenXml;
using System.Diagnostics;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    internal sealed partial class SpreadsheetMLMain : Core.NamespaceDefinitions.XmlNamespaceDefinitionBase
    {
    #region Methods for reading and writing the printOptions element.

        /// <summary>
        /// Fills five flags from the attributes of the current printOptions element. The defaults
        /// set first are the same values the writer leaves out: false for the four display flags
        /// and true for gridLinesSet. An attribute that is absent therefore reads back as the value
        /// that caused the writer to skip it.
        /// </summary>
        public static void ReadPrintOptionsElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out bool horizontalCenteredValue,
            out bool verticalCenteredValue,
            out bool headingsValue,
            out bool gridLinesValue,
            out bool gridLinesSetValue)
        {
            horizontalCenteredValue = false;
            verticalCenteredValue = false;
            headingsValue = false;
            gridLinesValue = false;
            // gridLinesSet is the only flag that defaults to true, so a missing attribute means
            // true rather than false.
            gridLinesSetValue = true;

            // Each attribute overwrites its own output, so if the same resolved name appears more
            // than once, the last occurrence wins.
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;

                // The name is resolved against the document manager before it is compared with the
                // attribute constants. A name that matches no case label leaves every output
                // unchanged.
                switch (attrName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.horizontalCentered_Attribute:
                        // The parsed on/off text is cast to bool, so whatever ST_OnOff.Parse
                        // returns must convert to a plain bool here.
                        horizontalCenteredValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.verticalCentered_Attribute:
                        verticalCenteredValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.headings_Attribute:
                        headingsValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.gridLines_Attribute:
                        gridLinesValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.gridLinesSet_Attribute:
                        gridLinesSetValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Opens printOptions and writes an attribute only when its value differs from the reader's
        /// default. With every argument at its default, the element is opened with no attributes.
        /// With only gridLinesSetValue false, just the gridLinesSet attribute is written.
        /// </summary>
        public static void WritePrintOptionsElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            bool horizontalCenteredValue = false,
            bool verticalCenteredValue = false,
            bool headingsValue = false,
            bool gridLinesValue = false,
            bool gridLinesSetValue = true)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.printOptions);

            string attrValue;

            if (horizontalCenteredValue)
            {
                attrValue = DocPackage.ST_OnOff.ToString(horizontalCenteredValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.horizontalCentered_Attribute, attrValue);
            }

            if (verticalCenteredValue)
            {
                attrValue = DocPackage.ST_OnOff.ToString(verticalCenteredValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.verticalCentered_Attribute, attrValue);
            }

            if (headingsValue)
            {
                attrValue = DocPackage.ST_OnOff.ToString(headingsValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.headings_Attribute, attrValue);
            }

            if (gridLinesValue)
            {
                attrValue = DocPackage.ST_OnOff.ToString(gridLinesValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.gridLines_Attribute, attrValue);
            }

            // The test is inverted compared with the other flags because gridLinesSet defaults to
            // true, so only an explicit false needs to be stored.
            if ( gridLinesSetValue == false )
            {
                attrValue = DocPackage.ST_OnOff.ToString(gridLinesSetValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.gridLinesSet_Attribute, attrValue);
            }

        }

    #endregion //Methods for reading and writing the printOptions element.

        #region Methods for writing the protectedRange element.


        /// <summary>
        /// Reads a protectedRange that uses the two-byte hex password form. Each output stays null
        /// when its attribute is absent. This overload has no cases for algorithmName, hashValue,
        /// saltValue or spinCount, so those attributes are dropped here.
        /// </summary>
        public static void ReadProtectedRangeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out string securityDescriptor,
            out string sqref,
            out string name,
            out DocPackage.ST_UnsignedShortHex? passwordValue)
        {
            securityDescriptor = null;
            sqref = null;
            name = null;
            passwordValue = null;

            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;

                switch (attrName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.password_Attribute:
                        // The hex text is turned into an ST_UnsignedShortHex, and the nullable
                        // output lets callers tell a missing password from a parsed one.
                        passwordValue = DocPackage.ST_UnsignedShortHex.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.sqref_Attribute:
                        sqref = attr.Value;
                        break;

                    case SpreadsheetMLMain.name_Attribute:
                        name = attr.Value;
                        break;

                    case SpreadsheetMLMain.securityDescriptor_Attribute:
                        securityDescriptor = attr.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads a protectedRange that uses the hashed form, with algorithm, hash, salt and spin
        /// count. This overload has no password case, so a legacy password attribute is ignored.
        /// Missing attributes leave their outputs null.
        /// </summary>
        public static void ReadProtectedRangeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out string securityDescriptor,
            out string sqref,
            out string name,
            out string algorithmNameValue,
            out string hashValueValue,
            out string saltValueValue,
            out uint? spinCountValue)
        {
            securityDescriptor = null;
            sqref = null;
            name = null;
            algorithmNameValue = null;
            hashValueValue = null;
            saltValueValue = null;
            spinCountValue = null;

            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attr.AttributeName.GetStrictQualifiedName( partManager.DocumentManager ))
                {
                    case SpreadsheetMLMain.algorithmName_Attribute:
                        algorithmNameValue = attr.Value;
                        break;

                    case SpreadsheetMLMain.hashValue_Attribute:
                        hashValueValue = attr.Value;
                        break;

                    case SpreadsheetMLMain.saltValue_Attribute:
                        saltValueValue = attr.Value;
                        break;

                    case SpreadsheetMLMain.spinCount_Attribute:
                        // uint.Parse with the invariant culture accepts only unsigned decimal
                        // digits. For example, "100000" gives 100000, but "-1" throws
                        // OverflowException and "abc" throws FormatException, and there is no
                        // fallback.
                        spinCountValue = uint.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.sqref_Attribute:
                        sqref = attr.Value;
                        break;

                    case SpreadsheetMLMain.name_Attribute:
                        name = attr.Value;
                        break;

                    case SpreadsheetMLMain.securityDescriptor_Attribute:
                        securityDescriptor = attr.Value;
                        break;
                }
            }
        }


        /// <summary>
        /// Writes a protectedRange in the password form. The order is password (only when it has a
        /// value), then sqref and name, then securityDescriptor. The title parameter supplies the
        /// name attribute, which the reader returns as name.
        /// </summary>
        public static void WriteProtectedRangeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            string securityDescriptor,
            string sqref,
            string title,
            DocPackage.ST_UnsignedShortHex? passwordValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.protectedRange);

            string attrValue;

            if (passwordValue != null)
            {
                // The password text comes from ST_UnsignedShortHex.ToString, which is the
                // counterpart of the Parse call the reader uses.
                attrValue = passwordValue.Value.ToString();
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.password_Attribute, attrValue);
            }

            // sqref and name are passed to WriteAttribute with no null or empty check, unlike the
            // optional attributes around them.
            attrValue = sqref;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.sqref_Attribute, attrValue);

            attrValue = title;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, attrValue);

            // An empty or null descriptor is left out entirely, and the reader then returns null
            // for it.
            if (string.IsNullOrEmpty(securityDescriptor) == false)
            {
                attrValue = securityDescriptor;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.securityDescriptor_Attribute, attrValue);
            }

        }


        /// <summary>
        /// Writes a protectedRange in the hashed form. This overload puts securityDescriptor first,
        /// before sqref and name, and the password overload puts it last. The string-valued hash
        /// attributes are written only when they are non-empty.
        /// </summary>
        public static void WriteProtectedRangeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            string securityDescriptor,
            string sqref,
            string title,
            string algorithmNameValue = null,
            string hashValueValue = null,
            string saltValueValue = null,
            uint? spinCountValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.protectedRange);

            string attrValue;

            if (string.IsNullOrEmpty(securityDescriptor) == false)
            {
                attrValue = securityDescriptor;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.securityDescriptor_Attribute, attrValue);
            }

            attrValue = sqref;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.sqref_Attribute, attrValue);

            attrValue = title;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, attrValue);

            if (string.IsNullOrEmpty(algorithmNameValue) == false)
            {
                attrValue = algorithmNameValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.algorithmName_Attribute, attrValue);
            }

            if (string.IsNullOrEmpty(hashValueValue) == false)
            {
                attrValue = hashValueValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.hashValue_Attribute, attrValue);
            }

            if (string.IsNullOrEmpty(saltValueValue) == false)
            {
                attrValue = saltValueValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.saltValue_Attribute, attrValue);
            }

            // spinCount is tested for null rather than zero, so an explicit 0 is still written as
            // "0". The invariant culture keeps the digits free of any locale grouping.
            if (spinCountValue != null)
            {
                attrValue = spinCountValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.spinCount_Attribute, attrValue);
            }

        }

        #endregion //Methods for writing the protectedRange element.

        #region Methods for reading and writing the protectedRanges element.

        /// <summary>
        /// Conditional("DEBUG") makes the compiler drop calls to this method in builds without
        /// DEBUG defined. The switch has only a default branch, so every attribute on
        /// protectedRanges goes to the verbose load trace as ignored.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadProtectedRangesElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    default:
                        // The message is formatted with the invariant culture, and the trace line
                        // is emitted only when the verbose load tracing switch is on.
                        Debug.WriteLineIf(Core.XmlTracing.Load.TraceVerbose, 
                            string.Format( CultureInfo.InvariantCulture, "Ignored attribute on element protectedRanges. Name=\'{0}\'", nameValue ) );
                        break;
                }
            }

        }

        /// <summary>
        /// Opens protectedRanges with no attributes. The caller writes the child elements and
        /// closes it.
        /// </summary>
        public static void WriteProtectedRangesElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.protectedRanges);

        }

        #endregion //Methods for reading and writing the protectedRanges element.

        #region Methods for writing the protection element.


        /// <summary>
        /// Uses nullable outputs so that a missing locked or hidden attribute (null) stays distinct
        /// from an explicit false. Any other attribute is reported to the verbose load trace and
        /// then skipped.
        /// </summary>
        public static void ReadProtectionElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out bool? lockedValue,
            out bool? hiddenValue)
        {
            lockedValue = null;
            hiddenValue = null;

            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case SpreadsheetMLMain.locked_Attribute:
                        lockedValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.hidden_Attribute:
                        hiddenValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    default:
                        Debug.WriteLineIf(DocPackage.XmlTracing.Load.TraceVerbose, 
                            string.Format( CultureInfo.InvariantCulture, "Ignored attribute on element protection. Name=\'{0}\'", nameValue ) );
                        break;
                }
            }
        }


        /// <summary>
        /// Writes locked and hidden only when they have a value, and an explicit false is written
        /// as well. For example, lockedValue false with hiddenValue null writes only a locked
        /// attribute holding ST_OnOff's text for false.
        /// </summary>
        public static void WriteProtectionElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            bool? lockedValue = null,
            bool? hiddenValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.protection);

            string attrValue;

            if (lockedValue != null)
            {
                attrValue = DocPackage.ST_OnOff.ToString(lockedValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.locked_Attribute, attrValue);
            }

            if (hiddenValue != null)
            {
                attrValue = DocPackage.ST_OnOff.ToString(hiddenValue.Value);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.hidden_Attribute, attrValue);
            }

        }

        #endregion //Methods for writing the protection element.

        #region Methods for reading and writing the r element.

        /// <summary>
        /// Has an empty body and carries Conditional("DEBUG"), so no attributes of the r element
        /// are read, and non-DEBUG builds drop the calls.
        /// </summary>
        [Conditional( "DEBUG" )]
        public static void ReadRElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
        }

        /// <summary>
        /// Writes the start 'r' element, which preceeds a <see cref="Excel.RichTextRun"/>
        /// </summary>
        /// <param name="partManager">The Excel WorkbookPartManager, representing the
        /// PartManager associated with the Part in which this namespace resides.</param>
        public static void WriteRElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.r);

        }
        #endregion //Methods for reading and writing the r element.

        #region Methods for reading and writing the rFont element.

        /// <summary>
        /// Returns the val attribute of rFont as raw text, or null when it is absent. Every other
        /// attribute is ignored.
        /// </summary>
        public static void ReadRFontElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out String valValue)
        {
            valValue = null;
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case SpreadsheetMLMain.val_Attribute:
                        valValue = attr.Value;
                        break;
                }
            }

        }

        /// <summary>
        /// Writes the start 'rFont' element, which preceeds a anything related to the <see cref="Excel.FontName"/> object
        /// </summary>
        /// <param name="partManager">The Excel WorkbookPartManager, representing the
        /// PartManager associated with the Part in which this namespace resides.</param>
        public static void WriteRFontElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            string valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.rFont);

            // val is written unconditionally, so the caller is expected to supply the font name.
            string attrValue = valValue;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.val_Attribute, attrValue);

        }
        #endregion //Methods for reading and writing the rFont element.

        #region Methods for reading and writing the rgbColor element.

        /// <summary>
        /// Returns the rgb attribute parsed as an ST_UnsignedIntHex, or null when the element has
        /// no rgb attribute.
        /// </summary>
        public static void ReadRgbColorElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out DocPackage.ST_UnsignedIntHex? rgbValue)
        {
            rgbValue = null;
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case SpreadsheetMLMain.rgb_Attribute:
                        rgbValue = DocPackage.ST_UnsignedIntHex.Parse(attr.Value);
                        break;
                }
            }

        }

        /// <summary>
        /// Writes the start 'rgbColor' element, which preceeds a anything related to the <see cref="Excel.FontColor"/> object
        /// </summary>
        /// <param name="partManager">The Excel WorkbookPartManager, representing the
        /// PartManager associated with the Part in which this namespace resides.</param>
        public static void WriteRgbColorElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            DocPackage.ST_UnsignedIntHex? rgbValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.rgbColor);

            string attrValue;
            // A null rgbValue still opens the rgbColor element but gives it no rgb attribute,
            // which the reader turns back into null.
            if (rgbValue != null)
            {
                attrValue = rgbValue.Value.ToString();
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rgb_Attribute, attrValue);
            }
        }
        #endregion //Methods for reading and writing the rgbColor element.

        #region Methods for reading and writing the right element.

        /// <summary>
        /// Delegates to the shared CT_BorderPr reader and passes the right element name, so the
        /// helper knows which border side it is reading.
        /// </summary>
        public static void ReadRightElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out ST_BorderStyle styleValue)
        {
            SpreadsheetMLMain.ReadCT_BorderPrElement(partManager, SpreadsheetMLMain.right, out styleValue);
        }


        /// <summary>
        /// Delegates to the shared CT_BorderPr writer for the right edge, with none as the default
        /// style.
        /// </summary>
        public static void WriteRightElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            SpreadsheetMLMain.WriteCT_BorderPrElement(partManager, SpreadsheetMLMain.right, styleValue);
        }

        #endregion //Methods for reading and writing the right element.

        #region Methods for reading and writing the rowBreaks element.

        /// <summary>
        /// Delegates to the shared CT_PageBreak reader and passes rowBreaks as the element name.
        /// Both counts come back from that helper.
        /// </summary>
        public static void ReadRowBreaksElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out uint countValue,
            out uint manualBreakCountValue)
        {
            SpreadsheetMLMain.ReadCT_PageBreakElement(partManager, SpreadsheetMLMain.rowBreaks, out countValue, out manualBreakCountValue);
        }


        /// <summary>
        /// Delegates to the shared CT_PageBreak writer and passes both counts through unchanged.
        /// </summary>
        public static void WriteRowBreaksElement(DocPackage.PartManagers.XmlPartManagerBase partManager, uint countValue, uint manualBreakCountValue)
        {
            SpreadsheetMLMain.WriteCT_PageBreakElement(partManager, SpreadsheetMLMain.rowBreaks, countValue, manualBreakCountValue);
        }

        #endregion //Methods for reading and writing the rowBreaks element.

        #region Methods for reading and writing the row element.

        /// <summary>
        /// This short overload reads only the row number and returns 0 when r is absent. It
        /// compares against the literal "r" rather than a named constant, and every other attribute
        /// falls to the empty default branch.
        /// </summary>
        public static void ReadRowElement(DocPackage.PartManagers.XmlPartManagerBase partManager, out uint rValue)
        {
            rValue = 0;
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case "r":
                        // A non-numeric or negative r throws from uint.Parse. Nothing catches that
                        // here.
                        rValue = uint.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Writes a row element that carries only its r attribute, which is always present.
        /// </summary>
        public static void WriteRowElement(DocPackage.PartManagers.XmlPartManagerBase partManager, uint rValue)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.row);

            string attrValue = rValue.ToString(CultureInfo.InvariantCulture);
            partManager.XmlWriteManager.WriteAttribute("r", attrValue);

        }

        /// <summary>
        /// This full overload returns every row attribute the switch knows. Values that may be
        /// absent use nullable types (r and ht) or a null list (spans), and the rest default to 0
        /// or false, which are the same values the full writer omits.
        /// </summary>
        public static void ReadRowElement( DocPackage.PartManagers.XmlPartManagerBase partManager,
            out uint? rValue,
            out List<string> spansValue,
            out uint sValue,
            out bool customFormatValue,
            out double? htValue,
            out bool hiddenValue,
            out bool customHeightValue,
            out byte outlineLevelValue,
            out bool collapsedValue,
            out bool thickTopValue,
            out bool thickBotValue,
            out bool phValue,
            bool ignoreSpansValue = false )
        {
            // r starts as null rather than 0, so a caller can tell a row with no explicit number
            // from one that has a number.
            rValue = null;
            spansValue = null;
            sValue = 0;
            customFormatValue = false;
            htValue = null;
            hiddenValue = false;
            customHeightValue = false;
            outlineLevelValue = 0;
            collapsedValue = false;
            thickTopValue = false;
            thickBotValue = false;
            phValue = false;

            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                string nameValue = attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case "r":
                        rValue = uint.Parse( attr.Value, CultureInfo.InvariantCulture );
                        break;

                    case spans_Attribute:
                        // When the caller sets ignoreSpansValue, the spans text is not parsed and
                        // spansValue stays null, just as if the attribute were missing.
                        if ( ignoreSpansValue )
                            break;

                        // ParseList turns the attribute text into a list. The identity selector
                        // keeps each item as the original string rather than converting it.
                        spansValue = Core.NamespaceDefinitions.XmlNamespaceDefinitionBase.ParseList<string>(attr.Value, s => s);
                        break;

                    case "s":
                        sValue = uint.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;

                    case customFormat_Attribute:
                        customFormatValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case ht_Attribute:
                        // The invariant culture makes "15.75" read as 15.75 on any machine locale.
                        // Malformed text throws FormatException.
                        htValue = double.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.hidden_Attribute:
                        hiddenValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.customHeight_Attribute:
                        customHeightValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.outlineLevel_Attribute:
                        // outlineLevel is parsed into a byte, so any value above 255 throws
                        // OverflowException.
                        outlineLevelValue = byte.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.collapsed_Attribute:
                        collapsedValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.thickTop_Attribute:
                        thickTopValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.thickBot_Attribute:
                        thickBotValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;

                    case SpreadsheetMLMain.ph_Attribute:
                        phValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a row and omits each attribute that holds the full reader's default. r and ht are
        /// written only when they have values, and spans only when the list is non-null. s and
        /// outlineLevel are written only when non-zero, and each boolean only when true.
        /// </summary>
        public static void WriteRowElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            uint? rValue = null,
            List<string> spansValue = null,
            uint sValue = 0,
            bool customFormatValue = false,
            double? htValue = null,
            bool hiddenValue = false,
            bool customHeightValue = false,
            byte outlineLevelValue = 0,
            bool collapsedValue = false,
            bool thickTopValue = false,
            bool thickBotValue = false,
            bool phValue = false)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.row);

            string attrValue;
            if (rValue != null)
            {
                attrValue = rValue.Value.ToString( CultureInfo.InvariantCulture );
                partManager.XmlWriteManager.WriteAttribute("r", attrValue);
            }

            if ( spansValue != null )
            {
                // The spans items are joined with single spaces, so ["1:3", "5:8"] becomes "1:3
                // 5:8". An empty, non-null list still writes the attribute as an empty string.
                attrValue = string.Join(" ", spansValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.spans_Attribute, attrValue);
            }

            // A style index of 0 is left out, and the full reader then returns 0 for it again.
            if ( sValue != 0 )
            {
                attrValue = sValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute("s", attrValue);
            }

            if ( customFormatValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(customFormatValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.customFormat_Attribute, attrValue);
            }

            if ( htValue.HasValue )
            {
                // The "R" round-trip format keeps enough digits for double.Parse to rebuild the
                // same value. For example, 15.75 is written as "15.75", and the invariant culture
                // keeps the decimal point.
                attrValue = htValue.Value.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.ht_Attribute, attrValue);
            }

            if ( hiddenValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(hiddenValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.hidden_Attribute, attrValue);
            }

            if ( customHeightValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(customHeightValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.customHeight_Attribute, attrValue);
            }

            // outlineLevel 0 is the default and is skipped, and levels 1 to 255 are written as
            // plain invariant digits.
            if (outlineLevelValue != 0)
            {
                attrValue = outlineLevelValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.outlineLevel_Attribute, attrValue);
            }

            if ( collapsedValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(collapsedValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.collapsed_Attribute, attrValue);
            }

            if ( thickTopValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(thickTopValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.thickTop_Attribute, attrValue);
            }

            if ( thickBotValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(thickBotValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.thickBot_Attribute, attrValue);
            }

            if ( phValue )
            {
                attrValue = DocPackage.ST_OnOff.ToString(phValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.ph_Attribute, attrValue);
            }
        }

        #endregion //Methods for reading and writing the row element.

        #region Methods for reading and writing the rPr element.

        /// <summary>
        /// Conditional("DEBUG") makes the compiler drop calls to this method in builds without
        /// DEBUG defined. No rPr attribute values are returned to the caller.
        /// </summary>
        [Conditional( "DEBUG" )]
        public static void ReadRPrElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
            }

        }

        /// <summary>
        /// Writes the start 'rPr' element, which preceeds anything related to the <see cref="Excel.FontFormatRun"/> object
        /// </summary>
        /// <param name="partManager">The Excel WorkbookPartManager, representing the
        /// PartManager associated with the Part in which this namespace resides.</param>
        public static void WriteRPrElement(DocPackage.PartManagers.XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.rPr);

        }
        #endregion //Methods for reading and writing the rPr element.

        #region Methods for reading and writing the scheme element.

        /// <summary>
        /// Returns the val attribute of scheme as an ST_FontScheme, starting from none. The current
        /// value, none, is passed to ParseAttributeEnumValue as its second argument along with the
        /// attribute text.
        /// </summary>
        public static void ReadSchemeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out ST_FontScheme valValue)
        {
            valValue = ST_FontScheme.none;
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case SpreadsheetMLMain.val_Attribute:
                        valValue = SpreadsheetMLMain.ParseAttributeEnumValue<ST_FontScheme>(attr.Value, valValue);
                        break;
                }
            }
        }


        /// <summary>
        /// Unlike most writers here, scheme always writes val, including when it is none.
        /// GetEnumAttributeString produces the attribute text for the enum member.
        /// </summary>
        public static void WriteSchemeElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            ST_FontScheme valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.scheme);

            string attrValue = SpreadsheetMLMain.GetEnumAttributeString<ST_FontScheme>(valValue);
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.val_Attribute, attrValue);
        }

        #endregion //Methods for reading and writing the scheme element.

        #region Methods for reading and writing the selection element.


        /// <summary>
        /// Reads selection attributes. pane starts at topLeft, activeCellId at 0, and activeCell
        /// and sqref at null. sqref is returned as a list of range strings produced by ParseList
        /// with an identity selector.
        /// </summary>
        public static void ReadSelectionElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out ST_Pane paneValue,
            out string activeCellValue,
            out uint activeCellIdValue,
            out List<string> sqrefValue)
        {
            paneValue = ST_Pane.topLeft;
            activeCellValue = null;
            activeCellIdValue = 0;
            sqrefValue = null;

            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;

                switch (attrName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.pane_Attribute:
                        // The current paneValue (topLeft) is passed to ParseAttributeEnumValue as
                        // its second argument together with the pane text.
                        paneValue = SpreadsheetMLMain.ParseAttributeEnumValue<ST_Pane>(attr.Value, paneValue);
                        break;

                    case SpreadsheetMLMain.activeCell_Attribute:
                        activeCellValue = attr.Value;
                        break;

                    case SpreadsheetMLMain.activeCellId_Attribute:
                        activeCellIdValue = uint.Parse(attr.Value, CultureInfo.InvariantCulture);
                        break;

                    case SpreadsheetMLMain.sqref_Attribute:
                        sqrefValue = SpreadsheetMLMain.ParseList<string>(attr.Value, r => r);
                        break;
                }
            }
        }


        /// <summary>
        /// Writes selection. pane is written only when it is not topLeft, activeCellId only when it
        /// is non-zero, and sqref only when the list is non-null. activeCell is passed to
        /// WriteAttribute with no check.
        /// </summary>
        public static void WriteSelectionElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            ST_Pane paneValue = ST_Pane.topLeft,
            string activeCellValue = null,
            uint activeCellIdValue = 0,
            List<string> sqrefValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.selection);

            string attrValue;

            // topLeft is the reader's default, so omitting it still reads back as topLeft.
            if (paneValue != ST_Pane.topLeft)
            {
                attrValue = SpreadsheetMLMain.GetEnumAttributeString<ST_Pane>(paneValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.pane_Attribute, attrValue);
            }

            attrValue = activeCellValue;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.activeCell_Attribute, attrValue);

            if (activeCellIdValue != 0)
            {
                attrValue = activeCellIdValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.activeCellId_Attribute, attrValue);
            }

            if (sqrefValue != null)
            {
                // Range strings are space-separated, so ["A1", "C3:D5"] is written as "A1 C3:D5".
                attrValue = string.Join(" ", sqrefValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.sqref_Attribute, attrValue);
            }

        }

        #endregion //Methods for reading and writing the selection element.

        #region Methods for reading and writing the shadow element.

        /// <summary>
        /// Delegates to the shared CT_BooleanProperty reader and passes the shadow element name.
        /// </summary>
        public static void ReadShadowElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out bool valValue )
        {
            SpreadsheetMLMain.ReadCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.shadow, out valValue);
        }


        /// <summary>
        /// The writer's default is true, so a call with no value writes shadow as switched on.
        /// </summary>
        public static void WriteShadowElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            bool valValue = true)
        {
            SpreadsheetMLMain.WriteCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.shadow, valValue);
        }

        #endregion //Methods for reading and writing the shadow element.

        #region Methods for reading and writing the sheetCalcPr element.

        /// <summary>
        /// Returns fullCalcOnLoad from sheetCalcPr, which is false when the attribute is absent.
        /// Every other attribute matches no case and is skipped.
        /// </summary>
        public static void ReadSheetCalcPrElement(DocPackage.PartManagers.XmlPartManagerBase partManager,
            out bool fullCalcOnLoadValue)
        {
            fullCalcOnLoadValue = false;
            foreach (DocPackage.AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes)
            {
                DocPackage.QualifiedNameInfo attrName = attr.AttributeName;
                string nameValue = attrName.GetStrictQualifiedName(partManager.DocumentManager);
                switch (nameValue)
                {
                    case SpreadsheetMLMain.fullCalcOnLoad_Attribute:
                        fullCalcOnLoadValue = (bool)DocPackage.ST_OnOff.Parse(attr.Value);
                        break;
                }
            }
        }

        #endregion //Methods for reading and writing the sheetCalcPr element.
    }
}
