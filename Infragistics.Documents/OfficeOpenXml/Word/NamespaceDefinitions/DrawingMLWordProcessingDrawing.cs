/*
 * Reads and writes the attributes of the wp-prefixed WordprocessingDrawing elements that place a
 * drawing in a document: anchor, inline, extent, effectExtent, effectOffset, docPr,
 * cNvGraphicFramePr and e2oholder. Each Read method first sets its out-parameters to fallback
 * values. It then walks the attributes of the element the XmlReadManager is currently on, matches
 * each resolved strict name against this class's constants, and parses the value. Each Write
 * method opens an element named by its strict-name constant under the prefix "wp" and writes its
 * attributes; nothing here ends an element, so children and the end tag are left to the caller.
 * The single shared Instance also supplies the namespace URI per conformance class and the prefix,
 * through the XmlNamespaceDefinitionBase overrides.
 */
namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions {
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using Infragistics.Documents.OfficeOpenXml.Core;
    using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
    using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
    
    
    /// <summary>
    /// Namespace definition for namespace: http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing
    /// </summary>
    /// <remarks>
    ///   Namespaces:
    ///     Transitional: http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing
    ///     Strict: http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing
    /// </remarks>
    internal sealed partial class DrawingMLWordProcessingDrawing : XmlNamespaceDefinitionBase {
        
        /// <summary>
        /// Returned by GetNamespaceUri for the transitional conformance class and also for any
        /// value it does not recognise.
        /// </summary>
        private const string NamespaceTransitional = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        
        /// <summary>
        /// Returned only for strict conformance; the element-name constants below are built on this
        /// URI, not on the transitional one.
        /// </summary>
        private const string NamespaceStrict = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing";
        
        /// <summary>
        /// Passed to every WriteStartElement call in this class and exposed through the
        /// NamespacePrefix override.
        /// </summary>
        private const string _NamespacePrefix = "wp";
        
        /// <summary>
        /// The only object of this class, because the constructor is private; the static read and
        /// write methods need no instance, but the base-class overrides are reached through this
        /// one.
        /// </summary>
        public static readonly DrawingMLWordProcessingDrawing Instance = new DrawingMLWordProcessingDrawing();
        
        /// <summary>
        /// Each element name is the full strict URI, a slash and the local name; this is the form
        /// the Write methods pass to WriteStartElement. For example, anchor is the strict URI
        /// followed by "/anchor".
        /// </summary>
        public const string anchor = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/anchor";
        
        public const string cNvGraphicFramePr = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/cNvGraphicFramePr";
        
        public const string docPr = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/docPr";
        
        public const string e2oholder = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/e2oholder";
        
        public const string effectExtent = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/effectExtent";
        
        public const string effectOffset = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/effectOffset";
        
        public const string extent = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/extent";
        
        public const string inline = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/inline";
        
        /// <summary>
        /// Attribute names, unlike element names, are bare local names. The Read methods compare
        /// them with the value GetStrictQualifiedName returns, so an attribute is only picked up
        /// when that value is exactly one of these strings.
        /// </summary>
        public const string allowOverlap = "allowOverlap"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        /// <summary>
        /// b, l, r and t serve both effectExtent and effectOffset; one constant can serve both
        /// because each Read method matches only the attributes of the single element it is called
        /// for.
        /// </summary>
        public const string b = "b"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_EffectExtent,CT_EffectOffset
        
        public const string behindDoc = "behindDoc"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        /// <summary>
        /// cx and cy are read with long.Parse and written with long.ToString by the extent methods,
        /// both in the invariant culture.
        /// </summary>
        public const string cx = "cx"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Positive2DSize
        
        public const string cy = "cy"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Positive2DSize
        
        /// <summary>
        /// The four dist names are shared by the anchor and inline read and write methods, which
        /// treat them the same way, as nullable ST_WrapDistance values.
        /// </summary>
        public const string distB = "distB"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor,CT_Inline
        
        public const string distL = "distL"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor,CT_Inline
        
        public const string distR = "distR"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor,CT_Inline
        
        public const string distT = "distT"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor,CT_Inline
        
        public const string hidden = "hidden"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        public const string l = "l"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_EffectExtent,CT_EffectOffset
        
        public const string layoutInCell = "layoutInCell"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        public const string locked = "locked"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        public const string r = "r"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_EffectExtent,CT_EffectOffset
        
        public const string relativeHeight = "relativeHeight"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        public const string simplePos = "simplePos"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_Anchor
        
        public const string t = "t"; // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing, CT_EffectExtent,CT_EffectOffset
        
        /// <summary>
        /// Private, so Instance is the only object of this class that can exist.
        /// </summary>
        private DrawingMLWordProcessingDrawing() {
        }
        
        // ISO/IEC 29500-1 Section 20.4.2.3 anchor (Anchor for Floating DrawingML Object)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/anchor
        //// <complexType name="CT_Anchor">
        ////   <sequence>
        ////     <element name="simplePos" type="CT_Point2D">
        ////       <annotation>
        ////         <documentation xml:lang="en">Simple Pos On</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element name="positionH" type="CT_PosH"/>
        ////     <element name="positionV" type="CT_PosV"/>
        ////     <element name="extent" type="CT_PositiveSize2D"/>
        ////     <element name="effectExtent" type="CT_EffectExtent" minOccurs="0"/>
        ////     <group ref="EG_WrapType"/>
        ////     <element name="docPr" type="CT_NonVisualDrawingProps"/>
        ////     <element name="cNvGraphicFramePr" type="CT_NonVisualGraphicFrameProperties" minOccurs="0"/>
        ////     <element ref="a:graphic"/>
        ////   </sequence>
        ////   <attribute name="distT" type="ST_WrapDistance" use="optional" default="0"/>
        ////   <attribute name="distB" type="ST_WrapDistance" use="optional" default="0"/>
        ////   <attribute name="distL" type="ST_WrapDistance" use="optional" default="114300"/>
        ////   <attribute name="distR" type="ST_WrapDistance" use="optional" default="114300"/>
        ////   <attribute name="simplePos" type="xsd:boolean" use="optional" default="false"/>
        ////   <attribute name="relativeHeight" type="xsd:unsignedInt" use="required"/>
        ////   <attribute name="behindDoc" type="xsd:boolean" use="required"/>
        ////   <attribute name="locked" type="xsd:boolean" use="required"/>
        ////   <attribute name="layoutInCell" type="xsd:boolean" use="required"/>
        ////   <attribute name="hidden" type="xsd:boolean" use="optional"/>
        ////   <attribute name="allowOverlap" type="xsd:boolean" use="required"/>
        //// </complexType>
        public static void ReadAnchorElement(XmlPartManagerBase partManager, out ST_WrapDistance? distTValue, out ST_WrapDistance? distBValue, out ST_WrapDistance? distLValue, out ST_WrapDistance? distRValue, out bool simplePosValue, out uint relativeHeightValue, out bool behindDocValue, out bool lockedValue, out bool layoutInCellValue, out bool? hiddenValue, out bool allowOverlapValue) {
            // initialize all out-parameters
            distTValue = default(ST_WrapDistance?);
            // These fallbacks stand in for absent attributes. The four distances and hidden stay
            // null, so a caller can tell a missing attribute from any given value. The other flags
            // fall back to false and relativeHeight to 0, so a missing required attribute such as
            // behindDoc gives the same result as an explicit false.
            distBValue = default(ST_WrapDistance?);
            distLValue = default(ST_WrapDistance?);
            distRValue = default(ST_WrapDistance?);
            simplePosValue = false;
            relativeHeightValue = 0;
            behindDocValue = false;
            lockedValue = false;
            layoutInCellValue = false;
            // hidden is nullable, unlike the other flags, so a missing attribute stays null and
            // WriteAnchorElement can leave it out again.
            hiddenValue = default(bool?);
            allowOverlapValue = false;
            
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                {
                    // Each attribute name is resolved to its strict qualified form through the
                    // document manager before matching. A name equal to none of the cases falls
                    // through the switch and is ignored. If the same name appears twice, the later
                    // value overwrites the earlier one.
                    switch (attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
                    {
                    // Distances are parsed by ST_WrapDistance.Parse; whatever it throws on bad
                    // text propagates out of this method, leaving the values read so far in the
                    // out-parameters.
                    case DrawingMLWordProcessingDrawing.distT: distTValue = ST_WrapDistance.Parse(attr.Value); break;
                    case DrawingMLWordProcessingDrawing.distB: distBValue = ST_WrapDistance.Parse(attr.Value); break;
                    case DrawingMLWordProcessingDrawing.distL: distLValue = ST_WrapDistance.Parse(attr.Value); break;
                    case DrawingMLWordProcessingDrawing.distR: distRValue = ST_WrapDistance.Parse(attr.Value); break;
                    // The ST_OnOff that Parse returns is turned into a plain bool through the
                    // explicit cast that ST_OnOff supplies; the same pattern serves every flag
                    // below.
                    case DrawingMLWordProcessingDrawing.simplePos: simplePosValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    // Parsed with the invariant culture: "7" gives 7, but "-1" or anything above
                    // 4294967295 makes uint.Parse throw OverflowException, and non-digit text
                    // throws FormatException.
                    case DrawingMLWordProcessingDrawing.relativeHeight: relativeHeightValue = uint.Parse(attr.Value, CultureInfo.InvariantCulture); break;
                    case DrawingMLWordProcessingDrawing.behindDoc: behindDocValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    case DrawingMLWordProcessingDrawing.locked: lockedValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    case DrawingMLWordProcessingDrawing.layoutInCell: layoutInCellValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    // The value is cast to bool first and then stored in the bool?, so a present
                    // hidden attribute always yields a non-null value, whether it reads true or
                    // false.
                    case DrawingMLWordProcessingDrawing.hidden: hiddenValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    // allowOverlap is a required attribute like behindDoc, so when it is missing
                    // it also reads as false.
                    case DrawingMLWordProcessingDrawing.allowOverlap: allowOverlapValue = (bool)ST_OnOff.Parse(attr.Value); break;
                    }
                }
            }
        }
        
        /// <summary>
        /// The arguments mirror the out-parameters of ReadAnchorElement in the same order, so
        /// values that were read can be passed straight back to write the same attributes.
        /// </summary>
        public static void WriteAnchorElement(XmlPartManagerBase partManager, ST_WrapDistance? distTValue, ST_WrapDistance? distBValue, ST_WrapDistance? distLValue, ST_WrapDistance? distRValue, bool simplePosValue, uint relativeHeightValue, bool behindDocValue, bool lockedValue, bool layoutInCellValue, bool? hiddenValue, bool allowOverlapValue) {
            // Opens wp:anchor. The attributes follow in a fixed order: distT, distB, distL, distR,
            // simplePos, relativeHeight, behindDoc, locked, layoutInCell, hidden, allowOverlap.
            // Children such as simplePos, extent and docPr must be written by the caller after
            // this returns.
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.anchor, _NamespacePrefix);
            { string stringValue;
                // A null distance writes no attribute; this matches the null that
                // ReadAnchorElement leaves for a missing one.
                if (distTValue != null)
                {
                    // ToString on a non-null nullable returns the text of the underlying
                    // ST_WrapDistance's own ToString.
                    stringValue = distTValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distT, stringValue);
                }
            }
            { string stringValue;
                // Same pattern for the bottom distance: written only when a value is given.
                if (distBValue != null)
                {
                    stringValue = distBValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distB, stringValue);
                }
            }
            { string stringValue;
                // Same pattern for the left distance.
                if (distLValue != null)
                {
                    stringValue = distLValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distL, stringValue);
                }
            }
            { string stringValue;
                // Same pattern for the right distance.
                if (distRValue != null)
                {
                    stringValue = distRValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distR, stringValue);
                }
            }

                // simplePos is written only when true. Because reading falls back to false,
                // leaving out false gives the same value when the element is read back.
                if (simplePosValue)
                {
                    // The bool is cast to ST_OnOff so that ST_OnOff.ToString produces the
                    // attribute text; the same cast serves every flag below.
                    string stringValue = ST_OnOff.ToString((ST_OnOff)simplePosValue);
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.simplePos, stringValue);
                }
            
            { string stringValue = relativeHeightValue.ToString(CultureInfo.InvariantCulture);
                // Always written, as invariant-culture digits with no group separators; for
                // example, 1500 becomes "1500" in any locale.
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.relativeHeight, stringValue);
            }
            { string stringValue = ST_OnOff.ToString((ST_OnOff)behindDocValue);
                // behindDoc, locked, layoutInCell and allowOverlap are always written, true or
                // false, because a plain bool parameter has no way to mean "absent".
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.behindDoc, stringValue);
            }
            { string stringValue = ST_OnOff.ToString((ST_OnOff)lockedValue);
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.locked, stringValue);
            }
            { string stringValue = ST_OnOff.ToString((ST_OnOff)layoutInCellValue);
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.layoutInCell, stringValue);
            }

                // hidden is written whenever it has a value, even false, unlike simplePos, because
                // here null and false are distinct.
                if (hiddenValue != null)
                {
                    // .Value unwraps the nullable so that the plain bool can be cast to ST_OnOff.
                    string stringValue = ST_OnOff.ToString((ST_OnOff)hiddenValue.Value);
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.hidden, stringValue);
                }
            
            { string stringValue = ST_OnOff.ToString((ST_OnOff)allowOverlapValue);
                // allowOverlap is the last attribute written; after it, the caller can only add
                // child content to the open anchor element.
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.allowOverlap, stringValue);
            }
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.4 cNvGraphicFramePr (DrawingML Object Properties)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/cNvGraphicFramePr
        //// <complexType name="CT_NonVisualGraphicFrameProperties">
        ////   <sequence>
        ////     <element name="graphicFrameLocks" type="a:CT_GraphicalObjectFrameLocking" minOccurs="0"/>
        ////   </sequence>
        //// </complexType>
        [Conditional("DEBUG")]
        public static void ReadCNvGraphicFramePrElement(XmlPartManagerBase partManager) {
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Resolves each attribute's strict name and keeps nothing, so this element yields
                // no values. Because of the Conditional attribute, calls to this method are kept
                // only in builds that define DEBUG.
                attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        
        /// <summary>
        /// Writes only the start of wp:cNvGraphicFramePr, with no attributes; any graphicFrameLocks
        /// child and the end tag are written by the caller.
        /// </summary>
        public static void WriteCNvGraphicFramePrElement(XmlPartManagerBase partManager) {
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.cNvGraphicFramePr, _NamespacePrefix);
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.5 docPr (Drawing Object Non-Visual Properties)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/docPr
        //// <complexType name="CT_NonVisualDrawingProps">
        ////   <annotation>
        ////     <documentation xml:lang="en">WordprocessingDrawing non-visual drawing properties.</documentation>
        ////   </annotation>
        ////   <sequence>
        ////     <element name="hlinkClick" type="CT_Hyperlink" minOccurs="0">
        ////       <annotation>
        ////         <documentation xml:lang="en">Hyperlink on Click</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element name="hlinkHover" type="CT_Hyperlink" minOccurs="0">
        ////       <annotation>
        ////         <documentation xml:lang="en">Hyperlink on Hover</documentation>
        ////       </annotation>
        ////     </element>
        ////   </sequence>
        ////   <attribute name="id" type="ST_DrawingElementId" use="required"/>
        ////   <attribute name="name" type="s:ST_Xstring" use="required"/>
        ////   <attribute name="descr" type="s:ST_Xstring" use="optional"/>
        ////   <attribute name="hidden" type="xsd:boolean" use="optional" default="false"/>
        ////   <attribute name="title" type="s:ST_Xstring" use="optional"/>
        //// </complexType>
        public static void ReadDocPrElement(XmlPartManagerBase partManager, out ST_DrawingElementId idValue, out string nameValue, out string descrValue, out bool hiddenValue, out string titleValue) {
            // Hands the work to the shared CT_NonVisualDrawingProps reader in DrawingMLMain,
            // passing the docPr name; the five out-values come back from there unchanged.
            DrawingMLMain.ReadCT_NonVisualDrawingPropsElement(partManager, DrawingMLWordProcessingDrawing.docPr, out idValue, out nameValue, out descrValue, out hiddenValue, out titleValue);
        }
        
        /// <summary>
        /// Only id and name must be supplied. descr and title default to null and hidden to false,
        /// and all five are passed with the docPr name to DrawingMLMain's shared writer.
        /// </summary>
        public static void WriteDocPrElement(XmlPartManagerBase partManager, ST_DrawingElementId idValue, string nameValue, string descrValue = null, bool hiddenValue = false, string titleValue = null) {
            DrawingMLMain.WriteCT_NonVisualDrawingPropsElement(partManager, DrawingMLWordProcessingDrawing.docPr, idValue, nameValue, descrValue, hiddenValue, titleValue);
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.6 e2oholder (Small DrawingML Located Object - Object Non-Visual Properties Holder)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/e2oholder
        [Conditional("DEBUG")]
        public static void ReadE2oholderElement(XmlPartManagerBase partManager) {
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Like the cNvGraphicFramePr reader, this resolves attribute names and returns
                // nothing, and calls to it are kept only in DEBUG builds.
                attr.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
            }
        }
        
        /// <summary>
        /// Opens wp:e2oholder with no attributes; whatever goes inside it and the end tag are
        /// written by the caller.
        /// </summary>
        public static void WriteE2oholderElement(XmlPartManagerBase partManager) {
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.e2oholder, _NamespacePrefix);
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.7 effectExtent (Extent on Each Side of Rectangular Bounding Box)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/effectExtent
        //// <complexType name="CT_EffectExtent">
        ////   <attribute name="l" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="t" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="r" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="b" type="s:ST_Coordinate" use="required"/>
        //// </complexType>
        public static void ReadEffectExtentElement(XmlPartManagerBase partManager, out ST_Coordinate lValue, out ST_Coordinate tValue, out ST_Coordinate rValue, out ST_Coordinate bValue) {
            // initialize all out-parameters
            lValue = default(ST_Coordinate);
            // All four sides start at default(ST_Coordinate), so a missing side cannot be told
            // apart from one that holds the default value.
            tValue = default(ST_Coordinate);
            rValue = default(ST_Coordinate);
            bValue = default(ST_Coordinate);
            
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Same matching as in the anchor reader: the strict name is resolved, unmatched
                // attributes are ignored and a later duplicate wins.
                QualifiedNameInfo nameInfo = attr.AttributeName;
                switch (nameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                // Each side is parsed by ST_Coordinate.Parse; any exception it throws on bad text
                // ends the read.
                case DrawingMLWordProcessingDrawing.l: lValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.t: tValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.r: rValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.b: bValue = ST_Coordinate.Parse(attr.Value); break;
                }
            }
        }
        
        /// <summary>
        /// All four sides are always written, in the order l, t, r, b, each as the text from its
        /// ST_Coordinate.ToString.
        /// </summary>
        public static void WriteEffectExtentElement(XmlPartManagerBase partManager, ST_Coordinate lValue, ST_Coordinate tValue, ST_Coordinate rValue, ST_Coordinate bValue) {
            // Opens wp:effectExtent; the element takes no children in the schema above, but ending
            // it is still left to the caller.
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.effectExtent, _NamespacePrefix);

            { string stringValue = lValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.l, stringValue);
            }
            { string stringValue = tValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.t, stringValue);
            }
            { string stringValue = rValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.r, stringValue);
            }
            { string stringValue = bValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.b, stringValue);
            }
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.8 effectOffset (Effect Extent Offset)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/effectOffset
        //// <complexType name="CT_EffectOffset">
        ////   <attribute name="l" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="t" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="r" type="s:ST_Coordinate" use="required"/>
        ////   <attribute name="b" type="s:ST_Coordinate" use="required"/>
        //// </complexType>
        public static void ReadEffectOffsetElement(XmlPartManagerBase partManager, out ST_Coordinate lValue, out ST_Coordinate tValue, out ST_Coordinate rValue, out ST_Coordinate bValue) {
            // initialize all out-parameters
            lValue = default(ST_Coordinate);
            // Same structure as ReadEffectExtentElement. Neither method checks the name of the
            // current element, so the caller must call the one that matches the element it is on.
            tValue = default(ST_Coordinate);
            rValue = default(ST_Coordinate);
            bValue = default(ST_Coordinate);
            
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Names are resolved and matched exactly as in the effectExtent reader.
                QualifiedNameInfo nameInfo = attr.AttributeName;
                switch (nameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                case DrawingMLWordProcessingDrawing.l: lValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.t: tValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.r: rValue = ST_Coordinate.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.b: bValue = ST_Coordinate.Parse(attr.Value); break;
                }
            }
        }
        
        /// <summary>
        /// Identical to WriteEffectExtentElement except for the element name: all four sides are
        /// always written, in the order l, t, r, b.
        /// </summary>
        public static void WriteEffectOffsetElement(XmlPartManagerBase partManager, ST_Coordinate lValue, ST_Coordinate tValue, ST_Coordinate rValue, ST_Coordinate bValue) {
            // Opens wp:effectOffset; ending it is left to the caller.
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.effectOffset, _NamespacePrefix);

            { string stringValue = lValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.l, stringValue);
            }
            { string stringValue = tValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.t, stringValue);
            }
            { string stringValue = rValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.r, stringValue);
            }
            { string stringValue = bValue.ToString();
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.b, stringValue);
            }
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.9 extent (Drawing Object Size)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/extent
        //// <complexType name="CT_Positive2DSize">
        ////   <attribute name="cx" type="ST_PositiveCoordinate" use="required"/>
        ////   <attribute name="cy" type="ST_PositiveCoordinate" use="required"/>
        //// </complexType>
        public static void ReadExtentElement(XmlPartManagerBase partManager, out long cxValue, out long cyValue) {
            // initialize all out-parameters
            cxValue = default(long);
            // Both sizes start at 0, so a missing cx or cy reads as a zero size.
            cyValue = default(long);
            
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Same strict-name matching; an attribute other than cx or cy is ignored.
                QualifiedNameInfo nameInfo = attr.AttributeName;
                switch (nameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                // Parsed with the invariant culture, so "5000" gives 5000 in any locale; text
                // outside the long range throws OverflowException and non-numeric text throws
                // FormatException.
                case DrawingMLWordProcessingDrawing.cx: cxValue = long.Parse(attr.Value, CultureInfo.InvariantCulture); break;
                case DrawingMLWordProcessingDrawing.cy: cyValue = long.Parse(attr.Value, CultureInfo.InvariantCulture); break;
                }
            }
        }
        
        /// <summary>
        /// Always writes cx and then cy.
        /// </summary>
        public static void WriteExtentElement(XmlPartManagerBase partManager, long cxValue, long cyValue) {
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.extent, _NamespacePrefix);

            { string stringValue = cxValue.ToString(CultureInfo.InvariantCulture);
                // Formatted with the invariant culture, so 5000 becomes "5000" with no separators,
                // the form long.Parse in ReadExtentElement accepts.
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.cx, stringValue);
            }
            { string stringValue = cyValue.ToString(CultureInfo.InvariantCulture);
                partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.cy, stringValue);
            }
        }
        

        // ISO/IEC 29500-1 Section 20.4.2.8 inline (Inline DrawingML Object)
        // http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/inline
        //// <complexType name="CT_Inline">
        ////   <sequence>
        ////     <element name="extent" type="CT_PositiveSize2D">
        ////       <annotation>
        ////         <documentation xml:lang="en">Object Extents</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element name="effectExtent" type="CT_EffectExtent" minOccurs="0">
        ////       <annotation>
        ////         <documentation xml:lang="en">DrawingML Object Effect Extent</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element name="docPr" type="CT_NonVisualDrawingProps">
        ////       <annotation>
        ////         <documentation xml:lang="en">Non-Visual Drawing Properties</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element name="cNvGraphicFramePr" type="CT_NonVisualGraphicFrameProperties" minOccurs="0">
        ////       <annotation>
        ////         <documentation xml:lang="en">Non-Visual Object File Properties</documentation>
        ////       </annotation>
        ////     </element>
        ////     <element ref="a:graphic">
        ////       <annotation>
        ////         <documentation xml:lang="en">DrawingML Object</documentation>
        ////       </annotation>
        ////     </element>
        ////   </sequence>
        ////   <attribute name="distT" type="ST_WrapDistance" use="optional" default="0">
        ////     <annotation>
        ////       <documentation xml:lang="en">Top Distance</documentation>
        ////     </annotation>
        ////   </attribute>
        ////   <attribute name="distB" type="ST_WrapDistance" use="optional" default="0">
        ////     <annotation>
        ////       <documentation xml:lang="en">Bottom Distance</documentation>
        ////     </annotation>
        ////   </attribute>
        ////   <attribute name="distL" type="ST_WrapDistance" use="optional" default="0">
        ////     <annotation>
        ////       <documentation xml:lang="en">Left Distance</documentation>
        ////     </annotation>
        ////   </attribute>
        ////   <attribute name="distR" type="ST_WrapDistance" use="optional" default="0">
        ////     <annotation>
        ////       <documentation xml:lang="en">Right Distance</documentation>
        ////     </annotation>
        ////   </attribute>
        //// </complexType>
        public static void ReadInlineElement(XmlPartManagerBase partManager, out ST_WrapDistance? distTValue, out ST_WrapDistance? distBValue, out ST_WrapDistance? distLValue, out ST_WrapDistance? distRValue) {
            // initialize all out-parameters
            distTValue = default(ST_WrapDistance?);
            // Inline distances start as null, as they do for anchor, so missing attributes stay
            // distinguishable; none of CT_Inline's attributes is required.
            distBValue = default(ST_WrapDistance?);
            distLValue = default(ST_WrapDistance?);
            distRValue = default(ST_WrapDistance?);
            
            // attributes
            foreach (AttributeValue attr in partManager.XmlReadManager.CurrentElementAttributes) {
                // Same matching as the other readers: the strict name is resolved, unknown
                // attributes are skipped and a later duplicate wins.
                QualifiedNameInfo nameInfo = attr.AttributeName;
                switch (nameInfo.GetStrictQualifiedName(partManager.DocumentManager))
                {
                // Parsed by ST_WrapDistance.Parse, the same way ReadAnchorElement parses its
                // distances.
                case DrawingMLWordProcessingDrawing.distT: distTValue = ST_WrapDistance.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.distB: distBValue = ST_WrapDistance.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.distL: distLValue = ST_WrapDistance.Parse(attr.Value); break;
                case DrawingMLWordProcessingDrawing.distR: distRValue = ST_WrapDistance.Parse(attr.Value); break;
                }
            }
        }
        
        /// <summary>
        /// Takes the same four nullable distances that ReadInlineElement returns, so an element
        /// that was read can be written back with the same attributes present.
        /// </summary>
        public static void WriteInlineElement(XmlPartManagerBase partManager, ST_WrapDistance? distTValue, ST_WrapDistance? distBValue, ST_WrapDistance? distLValue, ST_WrapDistance? distRValue) {
            // Opens wp:inline and writes only the non-null distances, in the order T, B, L, R; the
            // extent, docPr and graphic children and the end tag are written by the caller.
            partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.inline, _NamespacePrefix);

            { string stringValue;
                // A null distance leaves the attribute out.
                if (distTValue != null)
                {
                    stringValue = distTValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distT, stringValue);
                }
            }
            { string stringValue;
                if (distBValue != null)
                {
                    stringValue = distBValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distB, stringValue);
                }
            }
            { string stringValue;
                if (distLValue != null)
                {
                    stringValue = distLValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distL, stringValue);
                }
            }
            { string stringValue;
                if (distRValue != null)
                {
                    stringValue = distRValue.ToString();
                    partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.distR, stringValue);
                }
            }

        }
        
        #region XmlNamespaceDefinitionBase utility methods
        
        /// <summary>
        /// Maps the conformance class to a namespace URI: strict gives the strict URI; transitional
        /// and any other value give the transitional URI.
        /// </summary>
        public override string GetNamespaceUri(ST_ConformanceClass conformance) {
            switch (conformance)
            {
            case ST_ConformanceClass.transitional:
                return NamespaceTransitional;
            case ST_ConformanceClass.strict:
                return NamespaceStrict;
            // Falls back to transitional instead of throwing, so a value outside the two known
            // cases still gets a URI.
            default:
                return NamespaceTransitional;
            }
        }
        
        /// <summary>
        /// Returns "wp", the same prefix that every Write method here passes to WriteStartElement.
        /// </summary>
        public override string NamespacePrefix {
            get {
                return _NamespacePrefix;
            }
        }
        #endregion
    }
}
