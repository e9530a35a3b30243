/*
 * Reads and writes the attributes of a run of SpreadsheetML elements, from ext through
 * firstHeader, against the part manager's XML reader and writer. Each Read method runs while the
 * reader sits on an element. It first sets every out value to its default, then walks
 * CurrentElementAttributes, compares each attribute's strict qualified name with the known names,
 * converts the matching text and skips the rest. Each Write method opens the element through
 * XmlWriteManager and writes its attributes, usually leaving out any that equal the reader's
 * default, so a write followed by a read gives back the same values. The writers never write child
 * content or an end element, so the caller must write those afterwards.
 */
namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    using Infragistics;
    using Infragistics.Documents;
    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
    using System;
    using System.Diagnostics;
    using System.Globalization;

    internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
    {
        /// <summary>
        /// Gives back the uri attribute of an ext element, or null when it is absent. The loop
        /// never stops at a match, so a repeated name leaves the last value, and attributes with
        /// other names are ignored.
        /// </summary>
        public static void ReadExtElement(XmlPartManagerBase partManager, out string uriValue)
        {
            // An out parameter must be assigned on every path, and null here means no uri
            // attribute was found.
            uriValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                // The name is resolved through the document manager rather than compared as raw
                // text, and the resolved form is what the constants must match. A null result
                // skips the attribute.
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if ((strictQualifiedName != null) && (str == uri_Attribute))
                {
                    uriValue = value2.Value;
                }
            }
        }

        /// <summary>
        /// Writes uri exactly as passed, with no null check here. Anything nested inside ext and
        /// the closing tag are written by the caller.
        /// </summary>
        public static void WriteExtElement(XmlPartManagerBase partManager, string uriValue)
        {
            partManager.XmlWriteManager.WriteStartElement(ext, (string)null);
            string attributeValue = uriValue;
            partManager.XmlWriteManager.WriteAttribute(uri_Attribute, attributeValue);
        }

        /// <summary>
        /// Forwards to the shared boolean-property reader with this element's name, so extend
        /// parses its val the same way as other elements of that shape.
        /// </summary>
        public static void ReadExtendElement(XmlPartManagerBase partManager, out bool valValue)
        {
            ReadCT_BooleanPropertyElement(partManager, extend, out valValue);
        }

        /// <summary>
        /// Because the default is true, calling this without a value writes extend as on.
        /// </summary>
        public static void WriteExtendElement(XmlPartManagerBase partManager, bool valValue = true)
        {
            WriteCT_BooleanPropertyElement(partManager, extend, valValue);
        }

        /// <summary>
        /// Reads the relationship id of externalBook, returning null when it is absent. The
        /// attribute is matched by its fully qualified name written inline rather than by a name
        /// constant.
        /// </summary>
        public static void ReadExternalBookElement(XmlPartManagerBase partManager, out string idValue)
        {
            idValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                // This literal must stay identical to the one in WriteExternalBookElement, or ids
                // written by one will not be found by the other.
                if ((strictQualifiedName != null) && (str == "http://purl.oclc.org/ooxml/officeDocument/relationships/id"))
                {
                    idValue = value2.Value;
                }
            }
        }

        /// <summary>
        /// Passes the id straight through, so a null id reaches WriteAttribute unchanged.
        /// </summary>
        public static void WriteExternalBookElement(XmlPartManagerBase partManager, string idValue)
        {
            partManager.XmlWriteManager.WriteStartElement(externalBook, (string)null);
            string attributeValue = idValue;
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
        }

        /// <summary>
        /// Under Conditional("DEBUG"), calls to this method are removed from release builds. In
        /// debug builds it only resolves each attribute name and keeps nothing, because no
        /// externalLink attribute value is returned.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadExternalLinkElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                attributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }

        /// <summary>
        /// Opens externalLink and then declares this definition's namespace (Instance) on it. The
        /// declaration must come right after the start element and before any child is written.
        /// </summary>
        public static void WriteExternalLinkElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(externalLink, (string)null);
            var conformance = partManager.DocumentManager.Conformance;
            partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, false);
        }

        /// <summary>
        /// Same pattern as ReadExternalBookElement: the relationship id, or null, with the last
        /// duplicate winning.
        /// </summary>
        public static void ReadExternalReferenceElement(XmlPartManagerBase partManager, out string idValue)
        {
            idValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if ((strictQualifiedName != null) && (str == "http://purl.oclc.org/ooxml/officeDocument/relationships/id"))
                {
                    idValue = value2.Value;
                }
            }
        }

        /// <summary>
        /// Uses the same inline qualified name as the reader above, so the two must change
        /// together.
        /// </summary>
        public static void WriteExternalReferenceElement(XmlPartManagerBase partManager, string idValue)
        {
            partManager.XmlWriteManager.WriteStartElement(externalReference, (string)null);
            string attributeValue = idValue;
            partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
        }

        /// <summary>
        /// Debug-only, like ReadExternalLinkElement: it walks the attributes without keeping
        /// anything, and release builds drop the call entirely.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadExternalReferencesElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                attributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }

        /// <summary>
        /// Only opens the container. Each child externalReference and the end element come from the
        /// caller.
        /// </summary>
        public static void WriteExternalReferencesElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(externalReferences, (string)null);
        }

        /// <summary>
        /// Debug-only attribute walk; extLst has no attribute values to return.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadExtLstElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                attributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }

        /// <summary>
        /// Opens extLst. Any ext children, written for example with WriteExtElement, and the end
        /// element are the caller's job.
        /// </summary>
        public static void WriteExtLstElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(extLst, (string)null);
        }

        /// <summary>
        /// Reads family's val as an int, or 0 when it is absent. int.Parse with invariant
        /// formatting throws FormatException for non-numeric text and OverflowException beyond the
        /// int range, and neither is caught here, so bad text ends the read.
        /// </summary>
        public static void ReadFamilyElement(XmlPartManagerBase partManager, out int valValue)
        {
            valValue = 0;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if ((strictQualifiedName != null) && (str == val_Attribute))
                {
                    valValue = int.Parse(value2.Value, NumberFormatInfo.InvariantInfo);
                }
            }
        }

        /// <summary>
        /// val is always written, even when it is 0, and invariant formatting keeps the text
        /// culture-neutral. For example, 2 becomes "2".
        /// </summary>
        public static void WriteFamilyElement(XmlPartManagerBase partManager, int valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(family, (string)null);
            string attributeValue = valValue.ToString(NumberFormatInfo.InvariantInfo);
            partManager.XmlWriteManager.WriteAttribute(val_Attribute, attributeValue);
        }

        /// <summary>
        /// Reads a cell formula: twelve attributes plus the formula text. Each boolean defaults to
        /// false, each string to null, t to normal and si to null, and only attributes that are
        /// present overwrite these.
        /// </summary>
        public static void ReadFElement(XmlPartManagerBase partManager, out ST_CellFormulaType tValue, out bool acaValue, out string refValue, out bool dt2DValue, out bool dtrValue, out bool del1Value, out bool del2Value, out string r1Value, out string r2Value, out bool caValue, out uint? siValue, out bool bxValue, out string value)
        {
            tValue = ST_CellFormulaType.normal;
            acaValue = false;
            refValue = null;
            dt2DValue = false;
            dtrValue = false;
            del1Value = false;
            del2Value = false;
            r1Value = null;
            r2Value = null;
            caValue = false;
            siValue = null;
            bxValue = false;
            // Set when xml:space says preserve. After the loop it decides whether the formula text
            // is trimmed.
            bool flag = false;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // A switch on the resolved name. Names that match no case are ignored, and since
                // the loop runs to the end, a repeated attribute keeps its last value.
                switch (value2.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    // t is matched by its bare name rather than a constant. The current value,
                    // normal, is passed to the enum parser along with the text.
                    case "t":
                        tValue = ParseAttributeEnumValue<ST_CellFormulaType>(value2.Value, tValue);
                        break;
                    case aca_Attribute:
                        // ST_OnOff parses the on/off text, and the cast turns the result into a
                        // bool. The other flags below follow the same pattern.
                        acaValue = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    case ref_Attribute:
                        refValue = value2.Value;
                        break;
                    case dt2D_Attribute:
                        dt2DValue = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    case dtr_Attribute:
                        dtrValue = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    case del1_Attribute:
                        del1Value = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    case del2_Attribute:
                        del2Value = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    case r1_Attribute:
                        r1Value = value2.Value;
                        break;
                    case r2_Attribute:
                        r2Value = value2.Value;
                        break;
                    case ca_Attribute:
                        caValue = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    // si stays null when absent, so a missing si differs from si="0". uint.Parse
                    // throws for negative or non-numeric text.
                    case si_Attribute:
                        siValue = new uint?(uint.Parse(value2.Value, NumberFormatInfo.InvariantInfo));
                        break;
                    case bx_Attribute:
                        bxValue = (bool) ST_OnOff.Parse(value2.Value);
                        break;
                    // Matches the xml:space attribute. Any value other than preserve sets flag to
                    // false.
                    case "http://www.w3.org/XML/1998/namespace/space":
                        flag = value2.Value == "preserve";
                        break;
                }
            }
            // The text is read only after all attributes, and the null check below keeps an
            // element with no text as null.
            value = partManager.XmlReadManager.CurrentElementValue;
            // Trims unless preserve was seen. For example, text " A1+B1 " with no xml:space
            // becomes "A1+B1", while with xml:space="preserve" it keeps both spaces.
            if ((value != null) && !flag)
            {
                value = value.Trim();
            }
        }

        /// <summary>
        /// Mirror of ReadFElement. The formula text is the only required argument, and most
        /// attributes are written only when they differ from the reader's defaults. ref, r1 and r2
        /// are handed to WriteAttribute even when null.
        /// </summary>
        public static void WriteFElement(XmlPartManagerBase partManager, string value, ST_CellFormulaType tValue = ST_CellFormulaType.normal, bool acaValue = false, string refValue = null, bool dt2DValue = false, bool dtrValue = false, bool del1Value = false, bool del2Value = false, string r1Value = null, string r2Value = null, bool caValue = false, uint? siValue = null, bool bxValue = false)
        {
            partManager.XmlWriteManager.WriteStartElement(f, (string)null);
            // t is left out for normal, which is the value the reader assumes when t is missing.
            if (tValue != ST_CellFormulaType.normal)
            {
                string enumAttributeString = GetEnumAttributeString<ST_CellFormulaType>(tValue);
                partManager.XmlWriteManager.WriteAttribute("t", enumAttributeString);
            }
            if (acaValue)
            {
                string str2 = ST_OnOff.ToString((ST_OnOff) acaValue);
                partManager.XmlWriteManager.WriteAttribute(aca_Attribute, str2);
            }
            // ref is passed without a null test. Whether a null value produces any output is
            // decided by WriteAttribute.
            string attributeValue = refValue;
            partManager.XmlWriteManager.WriteAttribute(ref_Attribute, attributeValue);
            if (dt2DValue)
            {
                string str3 = ST_OnOff.ToString((ST_OnOff) dt2DValue);
                partManager.XmlWriteManager.WriteAttribute(dt2D_Attribute, str3);
            }
            if (dtrValue)
            {
                string str4 = ST_OnOff.ToString((ST_OnOff) dtrValue);
                partManager.XmlWriteManager.WriteAttribute(dtr_Attribute, str4);
            }
            if (del1Value)
            {
                string str5 = ST_OnOff.ToString((ST_OnOff) del1Value);
                partManager.XmlWriteManager.WriteAttribute(del1_Attribute, str5);
            }
            if (del2Value)
            {
                string str6 = ST_OnOff.ToString((ST_OnOff) del2Value);
                partManager.XmlWriteManager.WriteAttribute(del2_Attribute, str6);
            }
            attributeValue = r1Value;
            partManager.XmlWriteManager.WriteAttribute(r1_Attribute, attributeValue);
            attributeValue = r2Value;
            partManager.XmlWriteManager.WriteAttribute(r2_Attribute, attributeValue);
            if (caValue)
            {
                string str7 = ST_OnOff.ToString((ST_OnOff) caValue);
                partManager.XmlWriteManager.WriteAttribute(ca_Attribute, str7);
            }
            // Written for any non-null si, including 0, so the reader can tell zero apart from a
            // missing si.
            if (siValue != null)
            {
                string str8 = siValue.Value.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(si_Attribute, str8);
            }
            if (bxValue)
            {
                string str9 = ST_OnOff.ToString((ST_OnOff) bxValue);
                partManager.XmlWriteManager.WriteAttribute(bx_Attribute, str9);
            }
            // A null value writes no text at all. An empty string still reaches WriteValue, but it
            // never gets the preserve attribute.
            if (value != null)
            {
                // IsNullOrEmpty keeps value[0] from indexing into an empty string. Only leading or
                // trailing whitespace needs preserve, because the reader's Trim affects only the
                // ends: "SUM(A1) " gets the attribute, but "A1 + B1" does not.
                if (!string.IsNullOrEmpty(value) && (char.IsWhiteSpace(value[0]) || char.IsWhiteSpace(value[value.Length - 1])))
                {
                    // Must come before WriteValue, because attributes belong to the start tag and
                    // cannot follow the element's text.
                    XmlNamespace.WriteSpacePreserveAttribute(partManager.XmlWriteManager);
                }
                partManager.XmlWriteManager.WriteValue(value);
            }
        }

        /// <summary>
        /// fgColor forwards to the shared CT_Color reader under its own element name, so it
        /// converts auto, indexed, rgb, theme and tint just like any other color element.
        /// </summary>
        public static void ReadFgColorElement(XmlPartManagerBase partManager, out bool? autoValue, out uint? indexedValue, out ST_UnsignedIntHex? rgbValue, out uint? themeValue, out double tintValue)
        {
            ReadCT_ColorElement(partManager, fgColor, out autoValue, out indexedValue, out rgbValue, out themeValue, out tintValue);
        }

        /// <summary>
        /// With every argument left at its default, the shared color writer receives no color
        /// attributes set.
        /// </summary>
        public static void WriteFgColorElement(XmlPartManagerBase partManager, bool? autoValue = null, uint? indexedValue = null, ST_UnsignedIntHex? rgbValue = null, uint? themeValue = null, double tintValue = 0.0)
        {
            WriteCT_ColorElement(partManager, fgColor, autoValue, indexedValue, rgbValue, themeValue, tintValue);
        }

        /// <summary>
        /// The fileSharing overload that carries reservationPassword as a ushort read from hex
        /// text. The nested if/else chain works like a switch: each name is tested once, and
        /// unknown names are ignored.
        /// </summary>
        public static void ReadFileSharingElement(XmlPartManagerBase partManager, out string userNameValue, out bool readOnlyRecommendedValue, out ushort reservationPasswordValue)
        {
            readOnlyRecommendedValue = false;
            userNameValue = null;
            reservationPasswordValue = 0;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if (strictQualifiedName != null)
                {
                    if (!(str == readOnlyRecommended_Attribute))
                    {
                        if (!(str == userName_Attribute))
                        {
                            if (str == reservationPassword_Attribute)
                            {
                                // ST_UnsignedShortHex parses the hex text, and the cast narrows
                                // the result to the ushort out value.
                                reservationPasswordValue = (ushort) ST_UnsignedShortHex.Parse(value2.Value);
                            }
                        }
                        else
                        {
                            userNameValue = value2.Value;
                        }
                    }
                    else
                    {
                        readOnlyRecommendedValue = (bool) ST_OnOff.Parse(value2.Value);
                    }
                }
            }
        }

        /// <summary>
        /// readOnlyRecommended is written only when true, and userName is always passed. A
        /// reservationPassword of 0 is left out, which the reader also turns back into 0.
        /// </summary>
        public static void WriteFileSharingElement(XmlPartManagerBase partManager, string userNameValue, bool readOnlyRecommendedValue = false, ushort reservationPasswordValue = 0)
        {
            partManager.XmlWriteManager.WriteStartElement(fileSharing, (string)null);
            if (readOnlyRecommendedValue)
            {
                string str = ST_OnOff.ToString((ST_OnOff) readOnlyRecommendedValue);
                partManager.XmlWriteManager.WriteAttribute(readOnlyRecommended_Attribute, str);
            }
            string attributeValue = userNameValue;
            partManager.XmlWriteManager.WriteAttribute(userName_Attribute, attributeValue);
            if (reservationPasswordValue != 0)
            {
                // Formats the password through ST_UnsignedShortHex so that it reads back through
                // ST_UnsignedShortHex.Parse above.
                string str2 = new ST_UnsignedShortHex(reservationPasswordValue).ToString();
                partManager.XmlWriteManager.WriteAttribute(reservationPassword_Attribute, str2);
            }
        }

        /// <summary>
        /// The fileSharing overload with algorithmName, hashValue, saltValue and spinCount in place
        /// of reservationPassword. It is chosen by its out parameter list, and every value missing
        /// from the element stays null, or false for readOnlyRecommended.
        /// </summary>
        public static void ReadFileSharingElement(XmlPartManagerBase partManager, out string userNameValue, out bool readOnlyRecommendedValue, out string algorithmNameValue, out byte[] hashValueValue, out byte[] saltValueValue, out uint? spinCountValue)
        {
            readOnlyRecommendedValue = false;
            userNameValue = null;
            algorithmNameValue = null;
            hashValueValue = null;
            saltValueValue = null;
            spinCountValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                string strictQualifiedName = value2.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if (strictQualifiedName != null)
                {
                    if (!(str == readOnlyRecommended_Attribute))
                    {
                        if (!(str == userName_Attribute))
                        {
                            if (!(str == algorithmName_Attribute))
                            {
                                if (!(str == hashValue_Attribute))
                                {
                                    if (!(str == saltValue_Attribute))
                                    {
                                        if (str == spinCount_Attribute)
                                        {
                                            // The uint? keeps a missing spinCount as null. No
                                            // format provider is given here, so the current
                                            // culture's number format applies.
                                            spinCountValue = new uint?(uint.Parse(value2.Value));
                                        }
                                    }
                                    else
                                    {
                                        // Convert.FromBase64String decodes the salt and throws
                                        // FormatException if the text is not valid base64.
                                        saltValueValue = Convert.FromBase64String(value2.Value);
                                    }
                                }
                                else
                                {
                                    // The hash is decoded the same way, with the same
                                    // FormatException on bad base64.
                                    hashValueValue = Convert.FromBase64String(value2.Value);
                                }
                            }
                            else
                            {
                                algorithmNameValue = value2.Value;
                            }
                        }
                        else
                        {
                            userNameValue = value2.Value;
                        }
                    }
                    else
                    {
                        readOnlyRecommendedValue = (bool) ST_OnOff.Parse(value2.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Writer for the hash-based overload. userName and algorithmName are always passed, while
        /// the base64 and spinCount attributes are written only when non-null. An empty array is
        /// not null and writes an empty string.
        /// </summary>
        public static void WriteFileSharingElement(XmlPartManagerBase partManager, string userNameValue, bool readOnlyRecommendedValue = false, string algorithmNameValue = null, byte[] hashValueValue = null, byte[] saltValueValue = null, uint? spinCountValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(fileSharing, (string)null);
            if (readOnlyRecommendedValue)
            {
                string str = ST_OnOff.ToString((ST_OnOff) readOnlyRecommendedValue);
                partManager.XmlWriteManager.WriteAttribute(readOnlyRecommended_Attribute, str);
            }
            string attributeValue = userNameValue;
            partManager.XmlWriteManager.WriteAttribute(userName_Attribute, attributeValue);
            attributeValue = algorithmNameValue;
            partManager.XmlWriteManager.WriteAttribute(algorithmName_Attribute, attributeValue);
            if (hashValueValue != null)
            {
                string str2 = Convert.ToBase64String(hashValueValue);
                partManager.XmlWriteManager.WriteAttribute(hashValue_Attribute, str2);
            }
            if (saltValueValue != null)
            {
                string str3 = Convert.ToBase64String(saltValueValue);
                partManager.XmlWriteManager.WriteAttribute(saltValue_Attribute, str3);
            }
            if (spinCountValue != null)
            {
                // As in the reader, spinCount is formatted with no format provider, so the current
                // culture applies.
                string str4 = spinCountValue.Value.ToString();
                partManager.XmlWriteManager.WriteAttribute(spinCount_Attribute, str4);
            }
        }

        /// <summary>
        /// Reads fileVersion's five attributes as raw strings with no conversion. Each one stays
        /// null when absent, and the last duplicate wins.
        /// </summary>
        public static void ReadFileVersionElement(XmlPartManagerBase partManager, out string appNameValue, out string lastEditedValue, out string lowestEditedValue, out string rupBuildValue, out string codeNameValue)
        {
            appNameValue = null;
            lastEditedValue = null;
            lowestEditedValue = null;
            rupBuildValue = null;
            codeNameValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if (strictQualifiedName != null)
                {
                    if (!(str == appName_Attribute))
                    {
                        if (!(str == lastEdited_Attribute))
                        {
                            if (!(str == lowestEdited_Attribute))
                            {
                                if (!(str == rupBuild_Attribute))
                                {
                                    if (str == codeName_Attribute)
                                    {
                                        codeNameValue = value2.Value;
                                    }
                                }
                                else
                                {
                                    rupBuildValue = value2.Value;
                                }
                            }
                            else
                            {
                                lowestEditedValue = value2.Value;
                            }
                        }
                        else
                        {
                            lastEditedValue = value2.Value;
                        }
                    }
                    else
                    {
                        appNameValue = value2.Value;
                    }
                }
            }
        }

        /// <summary>
        /// All five attributes are passed to WriteAttribute unconditionally, so a null argument
        /// relies on WriteAttribute's handling of null.
        /// </summary>
        public static void WriteFileVersionElement(XmlPartManagerBase partManager, string appNameValue = null, string lastEditedValue = null, string lowestEditedValue = null, string rupBuildValue = null, string codeNameValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(fileVersion, (string)null);
            string attributeValue = appNameValue;
            partManager.XmlWriteManager.WriteAttribute(appName_Attribute, attributeValue);
            attributeValue = lastEditedValue;
            partManager.XmlWriteManager.WriteAttribute(lastEdited_Attribute, attributeValue);
            attributeValue = lowestEditedValue;
            partManager.XmlWriteManager.WriteAttribute(lowestEdited_Attribute, attributeValue);
            attributeValue = rupBuildValue;
            partManager.XmlWriteManager.WriteAttribute(rupBuild_Attribute, attributeValue);
            attributeValue = codeNameValue;
            partManager.XmlWriteManager.WriteAttribute(codeName_Attribute, attributeValue);
        }

        /// <summary>
        /// Debug-only attribute walk; fill has no attribute values to return.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadFillElement(XmlPartManagerBase partManager)
        {
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                attributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }

        /// <summary>
        /// Opens fill only. The pattern or gradient child and the end element are written by the
        /// caller.
        /// </summary>
        public static void WriteFillElement(XmlPartManagerBase partManager)
        {
            partManager.XmlWriteManager.WriteStartElement(fill, (string)null);
        }

        /// <summary>
        /// Reads the optional count as uint? with invariant parsing, so a missing count stays null
        /// rather than 0.
        /// </summary>
        public static void ReadFillsElement(XmlPartManagerBase partManager, out uint? countValue)
        {
            countValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if ((strictQualifiedName != null) && (str == count_Attribute))
                {
                    countValue = new uint?(uint.Parse(value2.Value, NumberFormatInfo.InvariantInfo));
                }
            }
        }

        /// <summary>
        /// count is written only when a value is given, so null round-trips as absent.
        /// </summary>
        public static void WriteFillsElement(XmlPartManagerBase partManager, uint? countValue = null)
        {
            partManager.XmlWriteManager.WriteStartElement(fills, (string)null);
            if (countValue != null)
            {
                string attributeValue = countValue.Value.ToString(NumberFormatInfo.InvariantInfo);
                partManager.XmlWriteManager.WriteAttribute(count_Attribute, attributeValue);
            }
        }

        /// <summary>
        /// Reads filterColumn. colId falls back to 0 and hiddenButton to false, but showButton
        /// falls back to true, so a missing showButton means the button is shown.
        /// </summary>
        public static void ReadFilterColumnElement(XmlPartManagerBase partManager, out uint colIdValue, out bool hiddenButtonValue, out bool showButtonValue)
        {
            colIdValue = 0;
            hiddenButtonValue = false;
            // This true default must match the writer, which leaves out showButton exactly when it
            // is true.
            showButtonValue = true;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if (strictQualifiedName != null)
                {
                    if (!(str == colId_Attribute))
                    {
                        if (!(str == hiddenButton_Attribute))
                        {
                            if (str == showButton_Attribute)
                            {
                                showButtonValue = (bool) ST_OnOff.Parse(value2.Value);
                            }
                        }
                        else
                        {
                            hiddenButtonValue = (bool) ST_OnOff.Parse(value2.Value);
                        }
                    }
                    else
                    {
                        colIdValue = uint.Parse(value2.Value, NumberFormatInfo.InvariantInfo);
                    }
                }
            }
        }

        /// <summary>
        /// colId is always written, even 0. hiddenButton is written only when true, and showButton
        /// only when false.
        /// </summary>
        public static void WriteFilterColumnElement(XmlPartManagerBase partManager, uint colIdValue, bool hiddenButtonValue = false, bool showButtonValue = true)
        {
            partManager.XmlWriteManager.WriteStartElement(filterColumn, (string)null);
            string attributeValue = colIdValue.ToString(NumberFormatInfo.InvariantInfo);
            partManager.XmlWriteManager.WriteAttribute(colId_Attribute, attributeValue);
            if (hiddenButtonValue)
            {
                string str3 = ST_OnOff.ToString((ST_OnOff) hiddenButtonValue);
                partManager.XmlWriteManager.WriteAttribute(hiddenButton_Attribute, str3);
            }
            // The test is inverted because the default here is true. For example, false writes
            // showButton as off, while true writes nothing and the reader restores true.
            if (!showButtonValue)
            {
                string str4 = ST_OnOff.ToString((ST_OnOff) showButtonValue);
                partManager.XmlWriteManager.WriteAttribute(showButton_Attribute, str4);
            }
        }

        /// <summary>
        /// Reads filter's val as raw text, null when absent. No conversion is done here.
        /// </summary>
        public static void ReadFilterElement(XmlPartManagerBase partManager, out string valValue)
        {
            valValue = null;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if ((strictQualifiedName != null) && (str == val_Attribute))
                {
                    valValue = value2.Value;
                }
            }
        }

        public static void WriteFilterElement(XmlPartManagerBase partManager, string valValue)
        {
            partManager.XmlWriteManager.WriteStartElement(filter, (string)null);
            string attributeValue = valValue;
            partManager.XmlWriteManager.WriteAttribute(val_Attribute, attributeValue);
        }

        /// <summary>
        /// Reads filters, defaulting blank to false and calendarType to none. The current default
        /// is passed to the enum parser along with the text.
        /// </summary>
        public static void ReadFiltersElement(XmlPartManagerBase partManager, out bool blankValue, out ST_CalendarType calendarTypeValue)
        {
            blankValue = false;
            calendarTypeValue = ST_CalendarType.none;
            foreach (AttributeValue value2 in partManager.XmlReadManager.CurrentElementAttributes)
            {
                QualifiedNameInfo attributeName = value2.AttributeName;
                string strictQualifiedName = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
                string str = strictQualifiedName;
                if (strictQualifiedName != null)
                {
                    if (!(str == blank_Attribute))
                    {
                        if (str == calendarType_Attribute)
                        {
                            calendarTypeValue = ParseAttributeEnumValue<ST_CalendarType>(value2.Value, calendarTypeValue);
                        }
                    }
                    else
                    {
                        blankValue = (bool) ST_OnOff.Parse(value2.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Each attribute is left out when it equals the reader's default, so blank false and
        /// calendarType none produce a bare start element.
        /// </summary>
        public static void WriteFiltersElement(XmlPartManagerBase partManager, bool blankValue = false, ST_CalendarType calendarTypeValue = ST_CalendarType.none)
        {
            partManager.XmlWriteManager.WriteStartElement(filters, (string)null);
            if (blankValue)
            {
                string str = ST_OnOff.ToString((ST_OnOff) blankValue);
                partManager.XmlWriteManager.WriteAttribute(blank_Attribute, str);
            }
            if (calendarTypeValue != ST_CalendarType.none)
            {
                string enumAttributeString = GetEnumAttributeString<ST_CalendarType>(calendarTypeValue);
                partManager.XmlWriteManager.WriteAttribute(calendarType_Attribute, enumAttributeString);
            }
        }

        /// <summary>
        /// Uses the shared string-element reader with PreserveSpaceMode.None, so any whitespace
        /// handling of the footer text is set by that helper for that mode.
        /// </summary>
        public static void ReadFirstFooterElement(XmlPartManagerBase partManager, out string value)
        {
            ReadXmlStringElement(partManager, firstFooter, out value, PreserveSpaceMode.None);
        }

        /// <summary>
        /// Passes null for the helper's two other optional inputs and the same
        /// PreserveSpaceMode.None as the reader, so write and read treat whitespace alike.
        /// </summary>
        public static void WriteFirstFooterElement(XmlPartManagerBase partManager, string value)
        {
            WriteXmlStringElement(partManager, firstFooter, null, value, null, PreserveSpaceMode.None);
        }

        /// <summary>
        /// Same shared helper and mode as firstFooter, under the firstHeader element name.
        /// </summary>
        public static void ReadFirstHeaderElement(XmlPartManagerBase partManager, out string value)
        {
            ReadXmlStringElement(partManager, firstHeader, out value, PreserveSpaceMode.None);
        }
    }
}
