/*
 * Reads and writes a run of SpreadsheetML elements, from definedName through evenHeader, as pairs
 * of static helpers on the partial SpreadsheetMLMain class. Each Read method first sets its out
 * values to null or a default. It then walks the attributes of the element the part manager's
 * XmlReadManager is on, resolves each name through the DocumentManager, and keeps only the names
 * it has a case for, parsing numbers and dates with the invariant culture. Each Write method opens
 * its element on the part manager's XmlWriteManager, writes required attributes unconditionally
 * and optional ones only when they carry a value, and does not close the element itself. Border,
 * header and footer elements are passed to shared helpers of the class, with only the element name
 * changing.
 */
using System;


using System.Xml.Serialization;

using System.Diagnostics;
using System.Xml.Schema;

using System.Globalization;
using System.Security.Permissions;

using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
    /// <summary>
    /// XML namespace definition for the Microsoft SpreadsheetML schema.
    /// </summary>
	internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
	{
	

        #region DefinedName

        /// <summary>
        /// Writes a definedName element with its full optional attribute set. name is always
        /// written. Every other string or number is written only when non-null, and each flag only
        /// when true, so a false flag is expressed by leaving the attribute out. The text value
        /// comes last, after every attribute, because in XML all attributes belong to the start tag
        /// and must be written before any content.
        /// </summary>
        public static void WriteDefinedNameElement(
            XmlPartManagerBase partManager,
            string value,
            string nameValue,
            string commentValue = null,
            string customMenuValue = null,
            string descriptionValue = null,
            string helpValue = null,
            string statusBarValue = null,
            uint? localSheetIdValue = null,
            bool hiddenValue = false,
            bool functionValue = false,
            bool vbProcedureValue = false,
            bool xlmValue = false,
            uint? functionGroupIdValue = null,
            string shortcutKeyValue = null,
            bool publishToServerValue = false,
            bool workbookParameterValue = false)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.definedName);

            // attributeValue is one scratch string reused by every branch. Each branch overwrites
            // it right before its WriteAttribute call, so when moving a branch, keep the
            // assignment and the write together.
            string attributeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, attributeValue);
            
            // Passing null is how a caller leaves an optional string attribute out. The branches
            // run in a fixed order, which sets the order of the attributes in the output.
            if (commentValue != null)
            {
                attributeValue = commentValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.comment_Attribute, attributeValue);
            }

            if (customMenuValue != null)
            {
                attributeValue = customMenuValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.customMenu_Attribute, attributeValue);
            }

            if (descriptionValue != null)
            {
                attributeValue = descriptionValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.description_Attribute, attributeValue);
            }

            if (helpValue != null)
            {
                attributeValue = helpValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.help_Attribute, attributeValue);
            }

            if (statusBarValue != null)
            {
                attributeValue = statusBarValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.statusBar_Attribute, attributeValue);
            }

            if (localSheetIdValue != null)
            {
                // The sheet index is formatted with the invariant culture so the text is always
                // plain digits: for example, 3 becomes "3" whatever the thread culture is.
                uint localValValue = localSheetIdValue.Value;
                attributeValue = localValValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.localSheetId_Attribute, attributeValue);
            }

            // Flags default to false and are written only when true, so ST_OnOff.ToString only
            // ever receives true here. A false flag read back from this output shows up as a
            // missing attribute, not as an explicit off value.
            if (hiddenValue)
            {
                attributeValue = ST_OnOff.ToString(hiddenValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.hidden_Attribute, attributeValue);
            }

            if (functionValue)
            {
                attributeValue = ST_OnOff.ToString(functionValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.function_Attribute, attributeValue);
            }

            if (vbProcedureValue)
            {
                attributeValue = ST_OnOff.ToString(vbProcedureValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.vbProcedure_Attribute, attributeValue);
            }

            if (xlmValue)
            {
                attributeValue = ST_OnOff.ToString(xlmValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.xlm_Attribute, attributeValue);
            }

            // Formatted the same way as localSheetId: null omits the attribute, and any value,
            // including 0, is written as invariant digits.
            if (functionGroupIdValue != null)
            {
                attributeValue = functionGroupIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.functionGroupId_Attribute, attributeValue);
            }

            if (shortcutKeyValue != null)
            {
                attributeValue = shortcutKeyValue;
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.shortcutKey_Attribute, attributeValue);
            }

            if (publishToServerValue)
            {
                attributeValue = ST_OnOff.ToString(publishToServerValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.publishToServer_Attribute, attributeValue);
            }

            if (workbookParameterValue)
            {
                attributeValue = ST_OnOff.ToString(workbookParameterValue);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.workbookParameter_Attribute, attributeValue);
            }

            // The value is passed through EscapeVString before WriteValue. A null value leaves the
            // element without text content, while its attributes are still written.
            if (value != null)
            {
                partManager.XmlWriteManager.WriteValue(EscapeVString(value));
            }
        }

        /// <summary>
        /// Reads the name, refersTo and sheetId attributes of the current definedName element. This
        /// set matches the short WriteDefinedNameElement overload below, not the long one above.
        /// Attributes such as hidden, comment or localSheetId have no case here and are ignored.
        /// </summary>
        public static void ReadDefinedNameElement(
            XmlPartManagerBase partManager,
            out string nameValue,
            out string refersToValue,
            out uint? sheetIdValue)
        {
			// All outs start as null, so any attribute missing from the element stays null for the
			// caller.
			nameValue = null;
            refersToValue = null;
            sheetIdValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // The resolved name is compared with the class's attribute constants. An attribute
                // without a matching case falls out of the switch and is ignored without error. If
                // the same name appeared twice, the later value would overwrite the earlier one.
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.name_Attribute:
                        nameValue = attributeAndValue.Value;
                        break;
                    case SpreadsheetMLMain.refersTo_Attribute:
                        refersToValue = attributeAndValue.Value;
                        break;
                    case SpreadsheetMLMain.sheetId_Attribute:
                        // uint.Parse with the invariant culture accepts only unsigned decimal text
                        // that fits in 32 bits. For example, "-1" or "4294967296" raises
                        // OverflowException, and non-numeric text raises FormatException, which
                        // propagates out of this method.
                        sheetIdValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        /// <summary>
        /// Short form of the definedName writer. name and refersTo are written on every call with
        /// no null check, even when refersTo is left at its default, while sheetId is written only
        /// when it has a value.
        /// </summary>
        public static void WriteDefinedNameElement(
            XmlPartManagerBase partManager,
            string nameValue,
            string refersToValue = null,
            uint? sheetIdValue = null)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.definedName);

            string attributeValue = nameValue;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, attributeValue);

            attributeValue = refersToValue;
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.refersTo_Attribute, attributeValue);

            if (sheetIdValue != null)
            {
                // Written as invariant digits, so the ReadDefinedNameElement overload above can
                // parse it back with uint.Parse, e.g. 5 becomes "5".
                attributeValue = sheetIdValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.sheetId_Attribute, attributeValue);
            }
        }

        #endregion //DefinedName

        #region DefinedNames

        /// <summary>
        /// Conditional("DEBUG") makes the compiler drop every call to this method in builds without
        /// the DEBUG symbol. In DEBUG builds it walks the attributes, but the switch has only a
        /// default case, so it reads nothing and produces no values.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadDefinedNamesElement(
            XmlPartManagerBase partManager)
        {
            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens definedNames with no attributes. Since nothing here closes it, the definedName
        /// elements written next on the same writer end up inside it.
        /// </summary>
        public static void WriteDefinedNamesElement(
            XmlPartManagerBase partManager)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.definedNames);
		}

        #endregion //DefinedNames

        #region Diagonal

        /// <summary>
        /// Delegates to the shared CT_BorderPr reader, passing the diagonal element name. The End
        /// pair below uses the same helpers, so the two elements differ only in that name.
        /// </summary>
        public static void ReadDiagonalElement(
            XmlPartManagerBase partManager,
            out ST_BorderStyle styleValue)
        {
            SpreadsheetMLMain.ReadCT_BorderPrElement(
                partManager,
                SpreadsheetMLMain.diagonal,
                out styleValue);
        }

        /// <summary>
        /// When the caller omits the style, ST_BorderStyle.none is passed to the shared writer.
        /// </summary>
        public static void WriteDiagonalElement(
            XmlPartManagerBase partManager,
            ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            SpreadsheetMLMain.WriteCT_BorderPrElement(
                partManager,
                SpreadsheetMLMain.diagonal,
                styleValue);
        }

        #endregion //Diagonal

        #region Dimension

        /// <summary>
        /// Only ref is recognized, and refValue stays null if the element has no ref attribute.
        /// </summary>
        public static void ReadDimensionElement(
            XmlPartManagerBase partManager,
            out string refValue)
        {
			refValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.ref_Attribute:
                        refValue = attributeAndValue.Value;
                        break;
                }
            }
        }

        public static void WriteDimensionElement(
            XmlPartManagerBase partManager,
            string refValue)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dimension);

			// ref is written without a null check, unlike the optional attributes elsewhere in
			// this class.
			string attributeValue = refValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.ref_Attribute, attributeValue);
		}

        #endregion //Dimension

        #region Drawing

        /// <summary>
        /// Reads only the relationship id attribute of drawing and ignores every other attribute.
        /// idValue stays null when the attribute is absent.
        /// </summary>
        public static void ReadDrawingElement(
            XmlPartManagerBase partManager,
            out string idValue)
        {
			idValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {    
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    //Office Open XML Part 1 Section 3.2.3
                    //http://www.ecma-international.org/publications/standards/Ecma-376.htm

                    //In normative portions of this standard, when specifying the values of the namespace part of a qualified name, 
                    //the term "[Namespace:] " shall be used to represent the namespace URI part of the qualified name.
                    //So, since the Office Open XML has no prefix later in that section, they use the full name space. 
                    case @"http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        //Namespace: http://purl.oclc.org/ooxml/officeDocument/relationships/id
                        idValue = attributeAndValue.Value;
                        break;
                }
            }
		}

        /// <summary>
        /// Writes the relationship id using the same full namespace-qualified literal that
        /// ReadDrawingElement matches, not a class constant. Changing the literal in one place and
        /// not the other would make the reader stop finding the id.
        /// </summary>
        public static void WriteDrawingElement(
            XmlPartManagerBase partManager,
            string idValue)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.drawing);

			string attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute(
                //Office Open XML Part 1 Section 3.2.3
                //http://www.ecma-international.org/publications/standards/Ecma-376.htm
                //
                //In normative portions of this standard, when specifying the values of the namespace part of a qualified name, 
                //the term "[Namespace:] " shall be used to represent the namespace URI part of the qualified name.
                //So, since the Office Open XML has no prefix later in that section, they use the full name space.
                //Namespace: http://purl.oclc.org/ooxml/officeDocument/relationships/id
                @"http://purl.oclc.org/ooxml/officeDocument/relationships/id",
				attributeValue);
		}

        #endregion //Drawing
        
        #region DrawingHF

        /// <summary>
        /// Reads the relationship id plus eighteen optional unsigned attributes of drawingHF. Each
        /// out is null unless its attribute is present. Each present numeric value must parse as a
        /// uint, or the call throws.
        /// </summary>
        public static void ReadDrawingHFElement(
            XmlPartManagerBase partManager,
            out string idValue,
            out uint? lhoValue,
            out uint? lheValue,
            out uint? lhfValue,
            out uint? choValue,
            out uint? cheValue,
            out uint? chfValue,
            out uint? rhoValue,
            out uint? rheValue,
            out uint? rhfValue,
            out uint? lfoValue,
            out uint? lfeValue,
            out uint? lffValue,
            out uint? cfoValue,
            out uint? cfeValue,
            out uint? cffValue,
            out uint? rfoValue,
            out uint? rfeValue,
            out uint? rffValue)
        {
			// All nineteen outs are cleared first. C# requires every out parameter to be assigned
			// before return, and this also makes any absent attribute come back as null.
			idValue = null;
            lhoValue = null;
            lheValue = null;
            lhfValue = null;
            choValue = null;
            cheValue = null;
            chfValue = null;
            rhoValue = null;
            rheValue = null;
            rhfValue = null;
            lfoValue = null;
            lfeValue = null;
            lffValue = null;
            cfoValue = null;
            cfeValue = null;
            cffValue = null;
            rfoValue = null;
            rfeValue = null;
            rffValue = null;
            
            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                // The resolved name is kept in a local before the switch; the lookup is the same
                // as in the other readers.
                string name = attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
                
                switch (name)
                {
                    //Office Open XML Part 1 Section 3.2.3
                    //http://www.ecma-international.org/publications/standards/Ecma-376.htm

                    //In normative portions of this standard, when specifying the values of the namespace part of a qualified name, 
                    //the term "[Namespace:] " shall be used to represent the namespace URI part of the qualified name.
                    //So, since the Office Open XML has no prefix later in that section, they use the full name space. 
                    case @"http://purl.oclc.org/ooxml/officeDocument/relationships/id":
                        //Namespace: http://purl.oclc.org/ooxml/officeDocument/relationships/id
                        idValue = attributeAndValue.Value;
                        break;
                    case SpreadsheetMLMain.lho_Attribute:
                        lhoValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.lhe_Attribute:
                        lheValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.lhf_Attribute:
                        lhfValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.cho_Attribute:
                        choValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.che_Attribute:
                        cheValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.chf_Attribute:
                        chfValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rho_Attribute:
                        rhoValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rhe_Attribute:
                        rheValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rhf_Attribute:
                        rhfValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.lfo_Attribute:
                        lfoValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.lfe_Attribute:
                        lfeValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.lff_Attribute:
                        lffValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.cfo_Attribute:
                        cfoValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.cfe_Attribute:
                        cfeValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.cff_Attribute:
                        cffValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rfo_Attribute:
                        rfoValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rfe_Attribute:
                        rfeValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.rff_Attribute:
                        rffValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
		}

        /// <summary>
        /// The id is written first and unconditionally. Each of the eighteen numeric attributes
        /// follows in parameter order, and only when it has a value. For example, passing only
        /// lhoValue: 0 and rffValue: 7 produces the id, then lho="0", then rff="7".
        /// </summary>
        public static void WriteDrawingHFElement(
            XmlPartManagerBase partManager, string idValue,
            uint? lhoValue = null,
            uint? lheValue = null,
            uint? lhfValue = null,
            uint? choValue = null,
            uint? cheValue = null,
            uint? chfValue = null,
            uint? rhoValue = null,
            uint? rheValue = null,
            uint? rhfValue = null,
            uint? lfoValue = null,
            uint? lfeValue = null,
            uint? lffValue = null,
            uint? cfoValue = null,
            uint? cfeValue = null,
            uint? cffValue = null,
            uint? rfoValue = null,
            uint? rfeValue = null,
            uint? rffValue = null)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.drawingHF);

			string attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute(
                //Office Open XML Part 1 Section 3.2.3
                //http://www.ecma-international.org/publications/standards/Ecma-376.htm
                //
                //In normative portions of this standard, when specifying the values of the namespace part of a qualified name, 
                //the term "[Namespace:] " shall be used to represent the namespace URI part of the qualified name.
                //So, since the Office Open XML has no prefix later in that section, they use the full name space.
                //Namespace: http://purl.oclc.org/ooxml/officeDocument/relationships/id
                @"http://purl.oclc.org/ooxml/officeDocument/relationships/id",
				attributeValue);

            // HasValue, not a zero test, decides whether an attribute is written, so an explicit 0
            // is still written.
            if (lhoValue.HasValue)
            {
                attributeValue = lhoValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lho_Attribute, attributeValue);
            }

            if (lheValue.HasValue)
            {
                attributeValue = lheValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lhe_Attribute, attributeValue);
            }

            if (lhfValue.HasValue)
            {
                attributeValue = lhfValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lhf_Attribute, attributeValue);
            }

            if (choValue.HasValue)
            {
                attributeValue = choValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.cho_Attribute, attributeValue);
            }

            if (cheValue.HasValue)
            {
                attributeValue = cheValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.che_Attribute, attributeValue);
            }

            if (chfValue.HasValue)
            {
                attributeValue = chfValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.chf_Attribute, attributeValue);
            }

            if (rhoValue.HasValue)
            {
                attributeValue = rhoValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rho_Attribute, attributeValue);
            }

            if (rheValue.HasValue)
            {
                attributeValue = rheValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rhe_Attribute, attributeValue);
            }

            if (rhfValue.HasValue)
            {
                attributeValue = rhfValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rhf_Attribute, attributeValue);
            }

            if (lfoValue.HasValue)
            {
                attributeValue = lfoValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lfo_Attribute, attributeValue);
            }

            if (lfeValue.HasValue)
            {
                attributeValue = lfeValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lfe_Attribute, attributeValue);
            }

            if (lffValue.HasValue)
            {
                attributeValue = lffValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.lff_Attribute, attributeValue);
            }

            if (cfoValue.HasValue)
            {
                attributeValue = cfoValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.cfo_Attribute, attributeValue);
            }

            if (cfeValue.HasValue)
            {
                attributeValue = cfeValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.cfe_Attribute, attributeValue);
            }

            if (cffValue.HasValue)
            {
                attributeValue = cffValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.cff_Attribute, attributeValue);
            }

            if (rfoValue.HasValue)
            {
                attributeValue = rfoValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rfo_Attribute, attributeValue);
            }

            if (rfeValue.HasValue)
            {
                attributeValue = rfeValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rfe_Attribute, attributeValue);
            }

            if (rffValue.HasValue)
            {
                attributeValue = rffValue.Value.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.rff_Attribute, attributeValue);
            }
        }

        #endregion //DrawingHF

        #region Dxf

        /// <summary>
        /// Like ReadDefinedNamesElement, calls are removed outside DEBUG builds. Here the switch
        /// also has only a default case, so it returns nothing.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ReadDxfElement(
            XmlPartManagerBase partManager)
        {
            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens dxf with no attributes. Whatever the caller writes next on the writer nests inside
        /// it, because the element is not closed here.
        /// </summary>
        public static void WriteDxfElement(
            XmlPartManagerBase partManager)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dxf);
		}

        #endregion //Dxf

        #region Dxfs

        /// <summary>
        /// countValue stays null when count is absent. A present count must be valid uint text, or
        /// uint.Parse throws.
        /// </summary>
        public static void ReadDxfsElement(
            XmlPartManagerBase partManager,
            out uint? countValue)
        {
			countValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case  SpreadsheetMLMain.count_Attribute:
                        countValue = uint.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
					    break;
                }
            }
        }

        /// <summary>
        /// count is optional; when given, it is written in invariant digits, e.g. 12 becomes "12".
        /// Nothing here checks it against the number of dxf children written afterwards.
        /// </summary>
        public static void WriteDxfsElement(
            XmlPartManagerBase partManager,
            uint? countValue = null)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dxfs);
            
            if (countValue.HasValue)
            {
				string attributeValue = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.count_Attribute, attributeValue);
			}
		}

        #endregion //Dxfs

        #region DynamicFilter

        /// <summary>
        /// Numeric form of the dynamicFilter reader: recognizes type, plus val and maxVal as
        /// doubles. typeValue starts at ST_DynamicFilterType._null and keeps that value when no
        /// type attribute is present. That starting value is also passed to ParseAttributeEnumValue
        /// as its second argument.
        /// </summary>
        public static void ReadDynamicFilterElement(
            XmlPartManagerBase partManager,
            out ST_DynamicFilterType typeValue,
            out double? valValue,
            out double? maxValValue)
        {
			typeValue = ST_DynamicFilterType._null;
            valValue = null;
            maxValValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.type_Attribute:
                        typeValue = SpreadsheetMLMain.ParseAttributeEnumValue<ST_DynamicFilterType>(
                            attributeAndValue.Value, 
                            typeValue);
                        break;
                    case SpreadsheetMLMain.val_Attribute:
                        // The invariant culture fixes the period as the decimal separator
                        // regardless of the thread culture, so "0.5" reads as 0.5 on any machine.
                        valValue = double.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.maxVal_Attribute:
                        maxValValue = double.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }
        
        /// <summary>
        /// type is always written, converted to text by GetEnumAttributeString. val and maxVal are
        /// written only when non-null.
        /// </summary>
        public static void WriteDynamicFilterElement(
            XmlPartManagerBase partManager,
            ST_DynamicFilterType typeValue,
            double? valValue = null,
            double? maxValValue = null)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dynamicFilter);
            
			string attributeValue = SpreadsheetMLMain.GetEnumAttributeString(typeValue);
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.type_Attribute, attributeValue);

            if (valValue != null)
            {
                // The "R" format produces text that double.Parse turns back into the same double,
                // so reading after writing returns the exact value. For example, 0.1 is written as
                // "0.1".
                attributeValue = valValue.Value.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.val_Attribute, attributeValue);
            }

            if (maxValValue != null)
            {
                attributeValue = maxValValue.Value.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.maxVal_Attribute, attributeValue);
            }
        }

        /// <summary>
        /// Date form of the dynamicFilter reader: recognizes val as a double and valIso and
        /// maxValIso as DateTime, with no maxVal case. The caller picks which attribute set is read
        /// by choosing the overload, and any attribute outside that set is ignored.
        /// </summary>
        public static void ReadDynamicFilterElement(
            XmlPartManagerBase partManager,
            out ST_DynamicFilterType typeValue,
            out double? valValue,
            out DateTime? valIsoValue,
            out DateTime? maxValIsoValue)
        {
			typeValue = ST_DynamicFilterType._null;
            valValue = null;
            valIsoValue = null;
            maxValIsoValue = null;

            foreach (AttributeValue attributeAndValue in partManager.XmlReadManager.CurrentElementAttributes)
            {
                switch (attributeAndValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                {
                    case SpreadsheetMLMain.type_Attribute:
                        typeValue = SpreadsheetMLMain.ParseAttributeEnumValue<ST_DynamicFilterType>(
                            attributeAndValue.Value,
                            typeValue);
                        break;
                    case SpreadsheetMLMain.val_Attribute:
                        valValue = double.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.valIso_Attribute:
                        // DateTime.Parse uses the invariant culture, so the result does not depend
                        // on the machine's locale. Text it cannot interpret raises
                        // FormatException, which propagates out of this method.
                        valIsoValue = DateTime.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                    case SpreadsheetMLMain.maxValIso_Attribute:
                        maxValIsoValue = DateTime.Parse(attributeAndValue.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        /// <summary>
        /// Date counterpart of the writer above: type always, then val, valIso and maxValIso, each
        /// only when non-null.
        /// </summary>
        public static void WriteDynamicFilterElement(
            XmlPartManagerBase partManager,
            ST_DynamicFilterType typeValue,
            double? valValue = null,
            DateTime? valIsoValue = null,
            DateTime? maxValIsoValue = null)
        {
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.dynamicFilter);

            string attributeValue = SpreadsheetMLMain.GetEnumAttributeString(typeValue);
            partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.type_Attribute, attributeValue);

            if (valValue != null)
            {
                attributeValue = valValue.Value.ToString("R", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.val_Attribute, attributeValue);
            }

            if (valIsoValue != null)
            {
                // The "s" format writes the invariant sortable pattern
                // year-month-dayThour:minute:second, with no fraction of a second and no time-zone
                // suffix. Sub-second parts and the DateTime kind are therefore lost in the written
                // text.
                attributeValue = valIsoValue.Value.ToString("s", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.valIso_Attribute, attributeValue);
            }


			if (maxValIsoValue != null)
            {
                attributeValue = maxValIsoValue.Value.ToString("s", CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.maxValIso_Attribute, attributeValue);
            }
        }

        #endregion //DynamicFilter

        #region End

        /// <summary>
        /// Same shared CT_BorderPr reader as ReadDiagonalElement, with the end element name.
        /// </summary>
        public static void ReadEndElement(
            XmlPartManagerBase partManager,
            out ST_BorderStyle styleValue)
        {
            SpreadsheetMLMain.ReadCT_BorderPrElement(
                partManager,
                SpreadsheetMLMain.end,
                out styleValue);
        }

        /// <summary>
        /// Same shared writer as WriteDiagonalElement; the style also defaults to
        /// ST_BorderStyle.none when omitted.
        /// </summary>
        public static void WriteEndElement(
            XmlPartManagerBase partManager,
            ST_BorderStyle styleValue = ST_BorderStyle.none)
        {
            SpreadsheetMLMain.WriteCT_BorderPrElement(
                partManager,
                SpreadsheetMLMain.end,
                styleValue);
        }

        #endregion //End

        #region EvenFooter

        /// <summary>
        /// Reads the element's text through the shared string-element reader with
        /// PreserveSpaceMode.None. evenHeader below uses the same call, with only the element name
        /// changed.
        /// </summary>
        public static void ReadEvenFooterElement(
            XmlPartManagerBase partManager,
            out string value)
        {
            ReadXmlStringElement(
                partManager,
                SpreadsheetMLMain.evenFooter,
                out value,
                PreserveSpaceMode.None);
        }

        /// <summary>
        /// Passes null for the arguments on either side of value, and the same
        /// PreserveSpaceMode.None as ReadEvenFooterElement, so both directions use one mode.
        /// </summary>
        public static void WriteEvenFooterElement(
            XmlPartManagerBase partManager,
            string value)
        {
            WriteXmlStringElement(
                partManager,
                SpreadsheetMLMain.evenFooter,
                null, value, null,
                PreserveSpaceMode.None);
        }
   
        #endregion //EvenFooter

        #region EvenHeader

        /// <summary>
        /// Identical to ReadEvenFooterElement apart from the evenHeader element name.
        /// </summary>
        public static void ReadEvenHeaderElement(
            XmlPartManagerBase partManager,
            out string value)
        {
            ReadXmlStringElement(
                partManager,
                SpreadsheetMLMain.evenHeader,
                out value,
                PreserveSpaceMode.None);
        }

        /// <summary>
        /// Identical to WriteEvenFooterElement apart from the evenHeader element name, including
        /// the null arguments and PreserveSpaceMode.None.
        /// </summary>
        public static void WriteEvenHeaderElement(
            XmlPartManagerBase partManager,
            string value)
        {
            WriteXmlStringElement(
                partManager,
                SpreadsheetMLMain.evenHeader,
                null, value, null,
                PreserveSpaceMode.None);
        }
     
        #endregion //EvenHeader
    }
}
