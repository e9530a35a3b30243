/*
 * Converts DrawingML elements of a drawing part into an in-memory object model and writes that
 * model back out. When loading, RegisterLoadCallbacks binds each strict element name to a
 * Load*Element handler. Each handler reads the element's attributes through DrawingMLMain,
 * DrawingMLChart, Drawing2010Slicer or the document's DrawingPropertiesNamespace, finds its parent
 * model object on the part manager's ContextStack, attaches a new child and usually pushes it so
 * nested elements can find it. When saving, Save*Element methods walk the model top-down: they
 * open each element with a Write* call, write its children in schema order and close it with
 * WriteEndElement. Polymorphic members such as fills, colours, colour transforms, geometry, text
 * runs and shapes are routed through the DrawingSerializationHelper visitor singleton.
 */
using System;
using System.Linq;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
    /// <summary>
    /// The class has only static members and keeps no state of its own. Everything a load handler
    /// needs is on the XmlPartManagerBase passed in, mainly its ContextStack, XmlReadManager and
    /// DocumentManager. The Save* methods are extension methods on XmlPartManagerBase, so they can
    /// be handed as method groups such as partManager.SaveGdElement to ForEach.
    /// </summary>
    internal static class DrawingPartManagerHelpers
    {
        #region Apply* methods

        #region private static void ApplyColoChoiceToCurrent(XmlPartManagerBase partManager, EG_ColorChoice colorChoice)

        /// <summary>
        /// Gives a colour that has just been read to the first owner found, tested in a fixed
        /// order: a CT_Color wrapper, then solid fill properties, then a style matrix reference
        /// (lnRef, fillRef, effectRef), then a font reference. The first match takes the colour and
        /// the method returns, so at most one owner is set. If none is found, the colour stays on
        /// the stack but is referenced by nothing, so nothing writes it on save. The colour loaders
        /// push the colour before calling this, so its transform children can find it either way.
        /// </summary>
        private static void ApplyColoChoiceToCurrent(XmlPartManagerBase partManager, EG_ColorChoice colorChoice)
        {
            var color = partManager.ContextStack.Get<CT_Color>();

            if (color != null)
            {
                // A colour inside a CT_Color wrapper becomes the wrapper's Value. Because of the
                // early return, no fill or style reference further up is also given this colour.
                color.Value = colorChoice;
                return;
            }

            var solidFillProperties = partManager.ContextStack.Get<CT_SolidFillProperties>();

            if (solidFillProperties != null)
            {
                solidFillProperties.Value = colorChoice;
                return;
            }

            // Style references hold their colour in Color rather than Value. lnRef, fillRef and
            // effectRef all produce a CT_StyleMatrixReference, so one test covers all three.
            var styleMatrixReference = partManager.ContextStack.Get<CT_StyleMatrixReference>();

            if (styleMatrixReference != null)
            {
                styleMatrixReference.Color = colorChoice;
                return;
            }

            var fontReference = partManager.ContextStack.Get<CT_FontReference>();

            if (fontReference != null)
                fontReference.Color = colorChoice;
        }

        #endregion // #region private static void ApplyColoChoiceToCurrent(XmlPartManagerBase partManager, EG_ColorChoice colorChoice)

        #region private static void ApplyFillOrLineFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)

        /// <summary>
        /// Handles fills that are valid both as a shape fill and as a line fill (solidFill and
        /// noFill). The generic constraint requires T to implement both fill interfaces, so the
        /// same object can be assigned to the Fill property of a line, a shape or a text run.
        /// </summary>
        private static void ApplyFillOrLineFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)
            where T : IEG_FillProperties, IEG_LineFillProperties
        {
            // This looks only at ContextStack.Current, not at Get<T>. It runs before the fill
            // itself is pushed, so Current is still the element that directly encloses the fill.
            // The fill attaches only when that element is line properties, shape-properties base
            // or text character properties.
            var lineProperties = partManager.ContextStack.Current as CT_LineProperties;

            if (lineProperties != null)
            {
                lineProperties.Fill = fillProperties;
                return;
            }

            var shapeProperties = partManager.ContextStack.Current as CT_ShapePropertiesBase;

            if (shapeProperties != null)
            {
                shapeProperties.Fill = fillProperties;
                return;
            }

            // A text run's properties can also own a fill directly. SaveRPrElement writes it back
            // through the visitor between ln and the font elements.
            var textCharacterProperties = partManager.ContextStack.Current as CT_TextCharacterProperties;

            if (textCharacterProperties != null)
                textCharacterProperties.Fill = fillProperties;
        }

        #endregion // #region private static void ApplyFillOrLineFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)

        #region private static void ApplyFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)

        /// <summary>
        /// Handles fills that only shape properties can own: blipFill outside a picture, and
        /// grpFill. If the element directly enclosing the fill is not a CT_ShapePropertiesBase, the
        /// caller still builds and pushes the fill, but it is attached to nothing.
        /// </summary>
        private static void ApplyFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)
            where T : IEG_FillProperties
        {
            var shapeProperties = partManager.ContextStack.Current as CT_ShapePropertiesBase;

            if (shapeProperties != null)
                shapeProperties.Fill = fillProperties;
        }

        #endregion // #region private static void ApplyFillProperties<T>(XmlPartManagerBase partManager, T fillProperties)

        #endregion // #region Apply* methods

        #region Load*Element methods

        #region private static void LoadAlphaElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Colour transform handlers all follow one pattern. Each finds the colour being read,
        /// reads its single val attribute and appends a transform object to that colour's
        /// ColorTransforms list. Every transform is appended in document order and the colour
        /// savers replay the list with ForEach, so the order of transforms survives a load and
        /// save. If no colour is in context, the element is ignored and its attribute is never
        /// read.
        /// </summary>
        private static void LoadAlphaElement(XmlPartManagerBase partManager)
        {
            // The colour is in context because LoadSchemeClrElement, LoadSrgbClrElement and
            // LoadSysClrElement push it before its child elements are read.
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositiveFixedPercentage val;
            DrawingMLMain.ReadAlphaElement(partManager, out val);

            // Transforms are never pushed. They have no child elements handled here, so nothing
            // needs them as a parent.
            colorChoice.ColorTransforms.Add(
                new ColorTransform_Alpha
                {
                    Value = val,
                }
            );
        }

        #endregion // #region private static void LoadAlphaElement(XmlPartManagerBase partManager)

        #region private static void LoadAlphaModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Works like LoadAlphaElement and differs only in its reader and in the value type,
        /// ST_PositivePercentage. The resulting ColorTransform_AlphaMod is written back by
        /// SaveAlphaModElement.
        /// </summary>
        private static void LoadAlphaModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositivePercentage val;
            DrawingMLMain.ReadAlphaModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_AlphaMod
                {
                    Value = val,
                }
            );
        }

        #endregion // #region private static void LoadAlphaModElement(XmlPartManagerBase partManager)

        #region private static void LoadAlphaOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_FixedPercentage and appends a ColorTransform_AlphaOff. As with every
        /// transform handler, it does nothing when no colour is in context.
        /// </summary>
        private static void LoadAlphaOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_FixedPercentage val;
            DrawingMLMain.ReadAlphaOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_AlphaOff
                {
                    Value = val,
                }
            );
        }

        #endregion // #region private static void LoadAlphaOffElement(XmlPartManagerBase partManager)

        #region private static void LoadAvLstElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the adjust-value list for a preset geometry and pushes it, so each following gd
        /// element can add its guide through LoadGdElement. AvLst is assigned, not merged, so a
        /// second avLst under the same geometry replaces the first list. Without an enclosing
        /// CT_PresetGeometry2D, nothing is created or pushed.
        /// </summary>
        private static void LoadAvLstElement(XmlPartManagerBase partManager)
        {
            var presetGeometry2D = partManager.ContextStack.Get<CT_PresetGeometry2D>();

            if (presetGeometry2D == null)
                return;

            var geomGuideList = new CT_GeomGuideList();
            presetGeometry2D.AvLst = geomGuideList;

            partManager.ContextStack.Push(geomGuideList);
        }

        #endregion // #region private static void LoadAvLstElement(XmlPartManagerBase partManager)

        #region private static void LoadBlipElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the embed and link relationship ids and the compression state, stores them on a
        /// new CT_Blip owned by the enclosing blip fill, and pushes the blip as the context for its
        /// children. The ids are kept as plain strings and are not resolved here. SaveBlipElement
        /// writes them back as they were read.
        /// </summary>
        private static void LoadBlipElement(XmlPartManagerBase partManager)
        {
            var blipFillProperties = partManager.ContextStack.Get<CT_BlipFillProperties>();

            if (blipFillProperties == null)
                return;

            string rEmbed;
            string rLink;
            ST_BlipCompression cstate;
            DrawingMLMain.ReadBlipElement(partManager, out rEmbed, out rLink, out cstate);

            var blip = new CT_Blip
            {
                Embed = rEmbed,
                Link = rLink,
                CState = cstate
            };

            blipFillProperties.Blip = blip;
            partManager.ContextStack.Push(blip);
        }

        #endregion // #region private static void LoadBlipElement(XmlPartManagerBase partManager)

        #region private static void LoadBlipFillElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Takes one of two reader paths. Inside a picture, the attributes come from the
        /// drawing-properties namespace reader and the fill becomes the picture's BlipFill.
        /// Otherwise DrawingMLMain reads them and ApplyFillProperties offers the fill to the
        /// enclosing shape properties. Both paths push the fill so that blip, srcRect and stretch
        /// can attach to it. SaveBlipFillElement mirrors this split with its isForCT_Picture flag.
        /// </summary>
        private static void LoadBlipFillElement(XmlPartManagerBase partManager)
        {
            // The picture test comes first. When a CT_Picture is found in context, its reader and
            // its BlipFill property take precedence over the shape-properties route.
            var picture = partManager.ContextStack.Get<CT_Picture>();

            if (picture != null)
            {
                uint? dpi;
                bool? rotWithShape;
                // dpi and rotWithShape are nullable, so an absent attribute stays null on the
                // model rather than taking a default.
                partManager.DocumentManager.DrawingPropertiesNamespace.ReadBlipFillElement(partManager, out dpi, out rotWithShape);

                var blipFillProperties = new CT_BlipFillProperties
                {
                    Dpi = dpi,
                    RotWithShape = rotWithShape
                };

                picture.BlipFill = blipFillProperties;
                partManager.ContextStack.Push(blipFillProperties);
            }
            else
            {
                uint? dpi;
                bool? rotWithShape;
                DrawingMLMain.ReadBlipFillElement(partManager, out dpi, out rotWithShape);

                var blipFillProperties = new CT_BlipFillProperties
                {
                    Dpi = dpi,
                    RotWithShape = rotWithShape
                };

                // The explicit type argument makes the constraint of ApplyFillProperties check
                // that CT_BlipFillProperties is a valid shape fill.
                DrawingPartManagerHelpers.ApplyFillProperties<CT_BlipFillProperties>(partManager, blipFillProperties);

                partManager.ContextStack.Push(blipFillProperties);
            }
        }

        #endregion // #region private static void LoadBlipFillElement(XmlPartManagerBase partManager)

        #region private static void LoadBlueElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_Percentage and appends a ColorTransform_Blue to the current colour. The
        /// blue, blueMod and blueOff handlers differ only in their reader and their transform
        /// class.
        /// </summary>
        private static void LoadBlueElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadBlueElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Blue
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadBlueElement(XmlPartManagerBase partManager)

        #region private static void LoadBlueModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_BlueMod built from an ST_Percentage. It is ignored when no
        /// colour is in context.
        /// </summary>
        private static void LoadBlueModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadBlueModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_BlueMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadBlueModElement(XmlPartManagerBase partManager)

        #region private static void LoadBlueOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_BlueOff built from an ST_Percentage. It is ignored when no
        /// colour is in context.
        /// </summary>
        private static void LoadBlueOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadBlueOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_BlueOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadBlueOffElement(XmlPartManagerBase partManager)

        #region private static void LoadBodyPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies all nineteen bodyPr attributes one to one into a new CT_TextBodyProperties,
        /// assigns it to the enclosing text body and pushes it. Every output except upright is
        /// nullable, so an absent attribute stays null and SaveBodyPrElement passes null back to
        /// the writer. upright is a plain bool, so whatever the reader returns for it is stored as
        /// a definite value.
        /// </summary>
        private static void LoadBodyPrElement(XmlPartManagerBase partManager)
        {
            var textBody = partManager.ContextStack.Get<CT_TextBody>();

            if (textBody == null)
                return;

            int? rot;
            bool? spcFirstLastPara;
            ST_TextVertOverflowType? vertOverflow;
            ST_TextHorzOverflowType? horzOverflow;
            ST_TextVerticalType? vert;
            ST_TextWrappingType? wrap;
            ST_Coordinate32? lIns;
            ST_Coordinate32? tIns;
            ST_Coordinate32? rIns;
            ST_Coordinate32? bIns;
            int? numCol;
            int? spcCol;
            bool? rtlCol;
            bool? fromWordArt;
            ST_TextAnchoringType? anchor;
            bool? anchorCtr;
            bool? forceAA;
            bool upright;
            bool? compatLnSpc;

            DrawingMLMain.ReadBodyPrElement(partManager,
                out rot,
                out spcFirstLastPara,
                out vertOverflow,
                out horzOverflow,
                out vert,
                out wrap,
                out lIns,
                out tIns,
                out rIns,
                out bIns,
                out numCol,
                out spcCol,
                out rtlCol,
                out fromWordArt,
                out anchor,
                out anchorCtr,
                out forceAA,
                out upright,
                out compatLnSpc);

            // The model names differ from the attribute names: rot becomes Rotation,
            // spcFirstLastPara becomes ParagraphSpacing, lIns becomes LeftInset, and so on.
            // SaveBodyPrElement passes these properties back in the same positional order, so the
            // two argument lists must stay aligned.
            textBody.BodyProperties = new CT_TextBodyProperties
            {
                Rotation = rot,
                ParagraphSpacing = spcFirstLastPara,
                TextVerticalOverflow = vertOverflow,
                TextHorizontalOverflow = horzOverflow,
                VerticalText = vert,
                TextWrappingType = wrap,
                LeftInset = lIns,
                TopInset = tIns,
                RightInset = rIns,
                BottomInset = bIns,
                NumberOfColumns = numCol,
                SpaceBetweenColumns = spcCol,
                ColumnsRightToLeft = rtlCol,
                FromWordArt = fromWordArt,
                Anchor = anchor,
                AnchorCenter = anchorCtr,
                ForceAntiAlias = forceAA,
                TextUpright = upright,
                CompatibleLineSpacing = compatLnSpc,
            };

            partManager.ContextStack.Push(textBody.BodyProperties);
        }

        #endregion // #region private static void LoadBodyPrElement(XmlPartManagerBase partManager)

        #region private static void LoadChartElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Stores a chart reference inside graphicData as a CT_RelId, keyed by the strict chart
        /// element name, instead of as a typed child. SaveGraphicDataContent switches on that exact
        /// key string to write the chart element back, so the two strings must match. Nothing is
        /// pushed.
        /// </summary>
        private static void LoadChartElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectData = partManager.ContextStack.Get<CT_GraphicalObjectData>();

            if (graphicalObjectData == null)
                return;

            string rId;
            DrawingMLChart.ReadChartElement(partManager, out rId);

            // Only the relationship id is kept. The chart itself lives in another part reached
            // through that id.
            var relId = new CT_RelId { Id = rId };
            graphicalObjectData.ContentByStrictElementName.Add(
                Tuple.Create("http://purl.oclc.org/ooxml/drawingml/chart/chart", (object)relId));
        }

        #endregion // #region private static void LoadChartElement(XmlPartManagerBase partManager)

        #region private static void LoadChExtElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Child extents exist only on a group transform, so the lookup is for CT_GroupTransform2D.
        /// cx and cy become a CT_PositiveSize2D in ChildExtents, which the group overload of
        /// SaveXfrmElement writes last, after chOff.
        /// </summary>
        private static void LoadChExtElement(XmlPartManagerBase partManager)
        {
            var groupTransform2D = partManager.ContextStack.Get<CT_GroupTransform2D>();

            if (groupTransform2D == null)
                return;

            ST_PositiveCoordinate cx;
            ST_PositiveCoordinate cy;
            DrawingMLMain.ReadChExtElement(partManager, out cx, out cy);

            var positiveSize2D = new CT_PositiveSize2D() { CX = cx, CY = cy };
            groupTransform2D.ChildExtents = positiveSize2D;
            partManager.ContextStack.Push(positiveSize2D);
        }

        #endregion // #region private static void LoadChExtElement(XmlPartManagerBase partManager)

        #region private static void LoadChOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the x and y child offset into a CT_Point2D on the group transform's ChildOffset.
        /// SaveXfrmElement writes it after off and ext and before chExt.
        /// </summary>
        private static void LoadChOffElement(XmlPartManagerBase partManager)
        {
            var groupTransform2D = partManager.ContextStack.Get<CT_GroupTransform2D>();

            if (groupTransform2D == null)
                return;

            ST_Coordinate x;
            ST_Coordinate y;
            DrawingMLMain.ReadChOffElement(partManager, out x, out y);

            var point2D = new CT_Point2D() { X = x, Y = y };
            groupTransform2D.ChildOffset = point2D;
            partManager.ContextStack.Push(point2D);
        }

        #endregion // #region private static void LoadChOffElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvCxnSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the connector's non-visual properties and pushes them so that cxnSpLocks, stCxn
        /// and endCxn can attach their objects. No attributes of this element are read.
        /// </summary>
        private static void LoadCNvCxnSpPrElement(XmlPartManagerBase partManager)
        {
            var connector = partManager.ContextStack.Get<CT_ConnectorNonVisual>();

            if (connector == null)
                return;

            var nonVisualConnectorProperties = new CT_NonVisualConnectorProperties();
            connector.CNvCxnSpPr = nonVisualConnectorProperties;
            partManager.ContextStack.Push(nonVisualConnectorProperties);
        }

        #endregion // #region private static void LoadCNvCxnSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvGraphicFramePrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the non-visual graphic frame properties under the frame's non-visual container
        /// and pushes them. No attributes are read. On save, their GraphicFrameLocks child is
        /// written through SaveGraphicFrameLocksElement.
        /// </summary>
        private static void LoadCNvGraphicFramePrElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectFrame = partManager.ContextStack.Get<CT_GraphicalObjectFrameNonVisual>();

            if (graphicalObjectFrame == null)
                return;

            var nonVisualGraphicFrameProperties = new CT_NonVisualGraphicFrameProperties();
            graphicalObjectFrame.CNvGraphicFramePr = nonVisualGraphicFrameProperties;
            partManager.ContextStack.Push(nonVisualGraphicFrameProperties);
        }

        #endregion // #region private static void LoadCNvGraphicFramePrElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvGrpSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the group's non-visual drawing properties and pushes them so that grpSpLocks can
        /// attach its locking flags. No attributes are read.
        /// </summary>
        private static void LoadCNvGrpSpPrElement(XmlPartManagerBase partManager)
        {
            var groupShapeNonVisual = partManager.ContextStack.Get<CT_GroupShapeNonVisual>();

            if (groupShapeNonVisual == null)
                return;

            var nonVisualGroupDrawingShapeProps = new CT_NonVisualGroupDrawingShapeProps();
            groupShapeNonVisual.CNvGrpSpPr = nonVisualGroupDrawingShapeProps;
            partManager.ContextStack.Push(nonVisualGroupDrawingShapeProps);
        }

        #endregion // #region private static void LoadCNvGrpSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvPicPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads preferRelativeResize through the drawing-properties namespace reader and pushes
        /// the result so picLocks can attach. The flag is a non-nullable bool, so
        /// SaveCNvPicPrElement always writes back the stored value.
        /// </summary>
        private static void LoadCNvPicPrElement(XmlPartManagerBase partManager)
        {
            var pictureNonVisual = partManager.ContextStack.Get<CT_PictureNonVisual>();

            if (pictureNonVisual == null)
                return;

            bool preferRelativeResize;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadCNvPicPrElement(partManager, out preferRelativeResize);

            var nonVisualPictureProperties = new CT_NonVisualPictureProperties
            {
                PreferRelativeResize = preferRelativeResize,
            };

            pictureNonVisual.CNvPicPr = nonVisualPictureProperties;

            partManager.ContextStack.Push(nonVisualPictureProperties);
        }

        #endregion // #region private static void LoadCNvPicPrElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Looks up CT_NonVisualBase instead of a concrete container. Any object of that type found
        /// in context receives the id, name, description, hidden flag and title, so one handler
        /// serves every cNvPr.
        /// </summary>
        private static void LoadCNvPrElement(XmlPartManagerBase partManager)
        {
            var nonVisualBase = partManager.ContextStack.Get<CT_NonVisualBase>();

            if (nonVisualBase == null)
                return;

            ST_DrawingElementId id;
            string name;
            string descr;
            bool hidden;
            string title;

            // hidden is a plain bool while descr and title are strings that may come back null.
            // SaveCNvPrElement passes all five back unchanged.
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadCNvPrElement(partManager, out id, out name, out descr, out hidden, out title);

            var nonVisualDrawingProps = new CT_NonVisualDrawingProps
            {
                Id = id,
                Name = name,
                Descr = descr,
                Hidden = hidden,
                Title = title
            };

            nonVisualBase.CNvPr = nonVisualDrawingProps;
            partManager.ContextStack.Push(nonVisualDrawingProps);
        }

        #endregion // #region private static void LoadCNvPrElement(XmlPartManagerBase partManager)

        #region private static void LoadCNvSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the txBox flag, which marks a shape as a text box, stores it on new non-visual
        /// shape properties and pushes them so that spLocks can attach.
        /// </summary>
        private static void LoadCNvSpPrElement(XmlPartManagerBase partManager)
        {
            var shapeNonVisual = partManager.ContextStack.Get<CT_ShapeNonVisual>();

            if (shapeNonVisual == null)
                return;

            bool txBox;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadCNvSpPrElement(partManager, out txBox);

            var nonVisualDrawingShapeProps = new CT_NonVisualDrawingShapeProps { TxBox = txBox };

            shapeNonVisual.CNvSpPr = nonVisualDrawingShapeProps;
            partManager.ContextStack.Push(nonVisualDrawingShapeProps);
        }

        #endregion // #region private static void LoadCNvSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadCxnSpElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Builds a connector from macro and fPublished and adds it to the IShapesOwner found in
        /// context through AddShape, which also receives the document manager. The connector is
        /// pushed even when no owner is found, so its nvCxnSpPr, spPr and style children are still
        /// read and attached to it; it is just not added to any owner.
        /// </summary>
        private static void LoadCxnSpElement(XmlPartManagerBase partManager)
        {
            var shapesOwner = partManager.ContextStack.Get<IShapesOwner>();

            string macro;
            bool fPublished;

            // Attributes are read before the owner test, so reading happens whether or not the
            // connector is added.
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadCxnSpElement(partManager, out macro, out fPublished);

            var connector = new CT_Connector
            {
                Macro = macro,
                FPublished = fPublished
            };

            if (shapesOwner != null)
                shapesOwner.AddShape(partManager.DocumentManager, connector);

            partManager.ContextStack.Push(connector);
        }

        #endregion // #region private static void LoadCxnSpElement(XmlPartManagerBase partManager)

        #region private static void LoadCompElement(XmlPartManagerBase partManager)

        /// <summary>
        /// comp has no attribute, so only an empty ColorTransform_Comp is appended. gray and inv
        /// work the same way.
        /// </summary>
        private static void LoadCompElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            colorChoice.ColorTransforms.Add(new ColorTransform_Comp());
        }

        #endregion // #region private static void LoadCompElement(XmlPartManagerBase partManager)

        #region private static void LoadCsElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the complex-script font (typeface, panose, pitch family, charset) into a
        /// CT_TextFont stored in Cs. The reader outputs are the same as for latin and ea.
        /// pitchFamily is nullable while charset is a plain sbyte, matching the reader's signature.
        /// </summary>
        private static void LoadCsElement(XmlPartManagerBase partManager)
        {
            var textCharacterProperties = partManager.ContextStack.Get<CT_TextCharacterProperties>();

            if (textCharacterProperties == null)
                return;

            string typeface;
            ST_Panose panose;
            sbyte? pitchFamily;
            sbyte charset;
            DrawingMLMain.ReadCsElement(partManager,
                out typeface,
                out panose,
                out pitchFamily,
                out charset);

            var textFont = new CT_TextFont
            {
                Typeface = typeface,
                Panose = panose,
                PitchFamily = pitchFamily,
                CharsetValue = charset,
            };

            textCharacterProperties.Cs = textFont;
            partManager.ContextStack.Push(textFont);
        }

        #endregion // #region private static void LoadCsElement(XmlPartManagerBase partManager)

        #region private static void LoadCxnSpLocksElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies ten plain bool lock flags by name into CT_ConnectorLocking on the connector's
        /// non-visual properties. SaveCxnSpLocksElement writes them back in the same positional
        /// order, so the two argument lists must stay aligned.
        /// </summary>
        private static void LoadCxnSpLocksElement(XmlPartManagerBase partManager)
        {
            var nonVisualConnectorProperties = partManager.ContextStack.Get<CT_NonVisualConnectorProperties>();

            if (nonVisualConnectorProperties == null)
                return;

            bool noGrp;
            bool noSelect;
            bool noRot;
            bool noChangeAspect;
            bool noMove;
            bool noResize;
            bool noEditPoints;
            bool noAdjustHandles;
            bool noChangeArrowheads;
            bool noChangeShapeType;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadCxnSpLocksElement(partManager,
                out noGrp,
                out noSelect,
                out noRot,
                out noChangeAspect,
                out noMove,
                out noResize,
                out noEditPoints,
                out noAdjustHandles,
                out noChangeArrowheads,
                out noChangeShapeType);

            var connectorLocking = new CT_ConnectorLocking
            {
                NoGrp = noGrp,
                NoSelect = noSelect,
                NoRot = noRot,
                NoChangeAspect = noChangeAspect,
                NoMove = noMove,
                NoResize = noResize,
                NoEditPoints = noEditPoints,
                NoAdjustHandles = noAdjustHandles,
                NoChangeArrowheads = noChangeArrowheads,
                NoChangeShapeType = noChangeShapeType
            };

            nonVisualConnectorProperties.CxnSpLocks = connectorLocking;
            partManager.ContextStack.Push(connectorLocking);
        }

        #endregion // #region private static void LoadCxnSpLocksElement(XmlPartManagerBase partManager)

        #region private static void LoadEaElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the East Asian font into a CT_TextFont stored in Ea and pushes it. Apart from the
        /// reader and the target property, it is the same as the cs and latin handlers.
        /// </summary>
        private static void LoadEaElement(XmlPartManagerBase partManager)
        {
            var textCharacterProperties = partManager.ContextStack.Get<CT_TextCharacterProperties>();

            if (textCharacterProperties == null)
                return;

            string typeface;
            ST_Panose panose;
            sbyte? pitchFamily;
            sbyte charset;
            DrawingMLMain.ReadEaElement(partManager,
                out typeface,
                out panose,
                out pitchFamily,
                out charset);

            var textFont = new CT_TextFont
            {
                Typeface = typeface,
                Panose = panose,
                PitchFamily = pitchFamily,
                CharsetValue = charset,
            };

            textCharacterProperties.Ea = textFont;
            partManager.ContextStack.Push(textFont);
        }

        #endregion // #region private static void LoadEaElement(XmlPartManagerBase partManager)

        #region private static void LoadEffectRefElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Style references share one shape. Each reads idx, stores a CT_StyleMatrixReference on
        /// the shape style and pushes it, so a colour child can land in its Color property through
        /// ApplyColoChoiceToCurrent. fontRef differs by using CT_FontReference with an
        /// ST_FontCollectionIndex.
        /// </summary>
        private static void LoadEffectRefElement(XmlPartManagerBase partManager)
        {
            var shapeStyle = partManager.ContextStack.Get<CT_ShapeStyle>();

            if (shapeStyle == null)
                return;

            uint idx;
            DrawingMLMain.ReadEffectRefElement(partManager, out idx);

            var styleMatrixReference = new CT_StyleMatrixReference
            {
                Idx = idx,
            };

            shapeStyle.EffectRef = styleMatrixReference;
            partManager.ContextStack.Push(styleMatrixReference);
        }

        #endregion // #region private static void LoadEffectRefElement(XmlPartManagerBase partManager)

        #region private static void LoadEndCxnElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads id and idx as uint into a CT_Connection assigned to EndCxn. stCxn uses the same
        /// type through LoadStCxnElement but sets StCxn, and SaveCNvCxnSpPrElement writes stCxn
        /// before endCxn.
        /// </summary>
        private static void LoadEndCxnElement(XmlPartManagerBase partManager)
        {
            var nonVisualConnectorProperties = partManager.ContextStack.Get<CT_NonVisualConnectorProperties>();

            if (nonVisualConnectorProperties == null)
                return;

            uint id;
            uint idx;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadEndCxnElement(partManager,
                out id,
                out idx);

            var connection = new CT_Connection
            {
                Id = id,
                Idx = idx
            };

            nonVisualConnectorProperties.EndCxn = connection;
            partManager.ContextStack.Push(connection);
        }

        #endregion // #region private static void LoadEndCxnElement(XmlPartManagerBase partManager)

        #region private static void LoadExtElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Extents of an ordinary transform. The Get&lt;CT_Transform2D&gt; lookup ties ext to the
        /// transform LoadXfrmElement pushed for a shape or a graphic frame. cx and cy become a
        /// CT_PositiveSize2D in Extents.
        /// </summary>
        private static void LoadExtElement(XmlPartManagerBase partManager)
        {
            var transform2D = partManager.ContextStack.Get<CT_Transform2D>();

            if (transform2D == null)
                return;

            ST_PositiveCoordinate cx;
            ST_PositiveCoordinate cy;
            DrawingMLMain.ReadExtElement(partManager, out cx, out cy);

            var positiveSize2D = new CT_PositiveSize2D() { CX = cx, CY = cy };
            transform2D.Extents = positiveSize2D;
            partManager.ContextStack.Push(positiveSize2D);
        }

        #endregion // #region private static void LoadExtElement(XmlPartManagerBase partManager)

        #region private static void LoadExtLstElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Pushes the marker so the children of extLst have a context of their own. No model object
        /// is created, and no Save* method here writes an extLst back.
        /// </summary>
        private static void LoadExtLstElement(XmlPartManagerBase partManager)
        {
            // pretty sure we don't need to instantiate EG_OfficeArtExtension and we don't actually need the contents right now.
            partManager.ContextStack.Push(IgnoreChildrenMarker.Instance);
        }

        #endregion // #region private static void LoadExtLstElement(XmlPartManagerBase partManager)

        #region private static void LoadFillRectElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the four percentage insets l, t, r and b of a stretch fill into a CT_RelativeRect
        /// on the CT_StretchInfoProperties pushed by LoadStretchElement. srcRect uses the same type
        /// and shares the save helper SaveCT_RelativeRectElement.
        /// </summary>
        private static void LoadFillRectElement(XmlPartManagerBase partManager)
        {
            var stretchInfoProperties = partManager.ContextStack.Get<CT_StretchInfoProperties>();

            if (stretchInfoProperties == null)
                return;

            ST_Percentage l;
            ST_Percentage t;
            ST_Percentage r;
            ST_Percentage b;

            DrawingMLMain.ReadFillRectElement(partManager, out l, out t, out r, out b);

            var relativeRect = new CT_RelativeRect
            {
                L = l,
                T = t,
                R = r,
                B = b
            };

            stretchInfoProperties.FillRect = relativeRect;

            partManager.ContextStack.Push(relativeRect);
        }

        #endregion // #region private static void LoadFillRectElement(XmlPartManagerBase partManager)

        #region private static void LoadFillRefElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the fill style index into a CT_StyleMatrixReference in FillRef and pushes it, so a
        /// following colour element becomes its Color.
        /// </summary>
        private static void LoadFillRefElement(XmlPartManagerBase partManager)
        {
            var shapeStyle = partManager.ContextStack.Get<CT_ShapeStyle>();

            if (shapeStyle == null)
                return;

            uint idx;
            DrawingMLMain.ReadFillRefElement(partManager, out idx);

            var styleMatrixReference = new CT_StyleMatrixReference
            {
                Idx = idx,
            };

            shapeStyle.FillRef = styleMatrixReference;
            partManager.ContextStack.Push(styleMatrixReference);
        }

        #endregion // #region private static void LoadFillRefElement(XmlPartManagerBase partManager)

        #region private static void LoadFontRefElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Uses CT_FontReference with an ST_FontCollectionIndex instead of a numeric matrix index.
        /// It is pushed so ApplyColoChoiceToCurrent can give it a colour; that owner is tested
        /// last, after CT_Color, solid fill and style matrix references.
        /// </summary>
        private static void LoadFontRefElement(XmlPartManagerBase partManager)
        {
            var shapeStyle = partManager.ContextStack.Get<CT_ShapeStyle>();

            if (shapeStyle == null)
                return;

            ST_FontCollectionIndex idx;
            DrawingMLMain.ReadFontRefElement(partManager, out idx);

            var fontReference = new CT_FontReference
            {
                Idx = idx,
            };

            shapeStyle.FontRef = fontReference;
            partManager.ContextStack.Push(fontReference);
        }

        #endregion // #region private static void LoadFontRefElement(XmlPartManagerBase partManager)

        #region private static void LoadGdElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a named guide with its formula to the list pushed by LoadAvLstElement, so guides
        /// keep document order, and SaveAvLstElement writes them back in that order. Names are not
        /// checked for duplicates. The guide is pushed although nothing here looks it up.
        /// </summary>
        private static void LoadGdElement(XmlPartManagerBase partManager)
        {
            var geomGuideList = partManager.ContextStack.Get<CT_GeomGuideList>();

            if (geomGuideList == null)
                return;

            string name;
            string fmla;
            DrawingMLMain.ReadGdElement(partManager, out name, out fmla);

            var geomGuide = new CT_GeomGuide { Name = name, Fmla = fmla };
            geomGuideList.Gd.Add(geomGuide);

            partManager.ContextStack.Push(geomGuide);
        }

        #endregion // #region private static void LoadGdElement(XmlPartManagerBase partManager)

        #region private static void LoadGraphicElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Unlike most handlers, this one creates and pushes the graphic object even when there is
        /// no enclosing graphic frame. graphicData below it then still has a parent to attach to.
        /// </summary>
        private static void LoadGraphicElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectFrame = partManager.ContextStack.Get<CT_GraphicalObjectFrame>();
            
            var graphicalObject = new CT_GraphicalObject();

            if (graphicalObjectFrame != null)
                graphicalObjectFrame.Graphic = graphicalObject;
            
            partManager.ContextStack.Push(graphicalObject);
        }

        #endregion // #region private static void LoadGraphicElement(XmlPartManagerBase partManager)

        #region private static void LoadGraphicDataElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Stores the uri attribute, which identifies the kind of content, and pushes the data
        /// container. The chart and slicer handlers later add entries to its
        /// ContentByStrictElementName list.
        /// </summary>
        private static void LoadGraphicDataElement(XmlPartManagerBase partManager)
        {
            var graphicalObject = partManager.ContextStack.Get<CT_GraphicalObject>();

            if (graphicalObject == null)
                return;

            string uri;
            DrawingMLMain.ReadGraphicDataElement(partManager, out uri);

            var graphicalObjectData = new CT_GraphicalObjectData
            {
                Uri = uri,
            };

            graphicalObject.GraphicData = graphicalObjectData;

            partManager.ContextStack.Push(graphicalObjectData);
        }

        #endregion // #region private static void LoadGraphicDataElement(XmlPartManagerBase partManager)

        #region private static void LoadGraphicFrameElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Builds a graphic frame from macro and fPublished, adds it to the IShapesOwner found in
        /// context, and always pushes it so nvGraphicFramePr, xfrm and graphic can attach.
        /// LoadXfrmElement checks for this frame first to pick its reader.
        /// </summary>
        private static void LoadGraphicFrameElement(XmlPartManagerBase partManager)
        {
            var shapesOwner = partManager.ContextStack.Get<IShapesOwner>();

            string macro;
            bool fPublished;

            partManager.DocumentManager.DrawingPropertiesNamespace.ReadGraphicFrameElement(partManager,
                out macro, out fPublished);

            var graphicalObjectFrame = new CT_GraphicalObjectFrame
            {
                Macro = macro,
                FPublished = fPublished,
            };

            if (shapesOwner != null)
                shapesOwner.AddShape(partManager.DocumentManager, graphicalObjectFrame);

            partManager.ContextStack.Push(graphicalObjectFrame);
        }

        #endregion // #region private static void LoadGraphicFrameElement(XmlPartManagerBase partManager)

        #region private static void LoadGraphicFrameLocksElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates no model object and pushes nothing. It only inspects the isSupported extension
        /// attribute on the element and, when that attribute is absent or false, tells the document
        /// manager that unsupported content was found.
        /// </summary>
        private static void LoadGraphicFrameLocksElement(XmlPartManagerBase partManager)
        {
            // Matches on GetStrictQualifiedName with the document manager, the same naming scheme
            // the callback registrations use. A value such as 0 or false parses to false through
            // ST_OnOff and triggers the notification, as does a missing attribute.
            var attribute = partManager.XmlReadManager.CurrentElementAttributes.FirstOrDefault(
                v => v.AttributeName.GetStrictQualifiedName(partManager.DocumentManager) == "http://schemas.infragistics.com/officeExtensions/isSupported");

            // if the file contains extended locking that we don't understand, then don't modify the file when we re-save it
            // there is currently no api that would provide us with this information, and unfortunately we can't just count the
            // number of attributes on the element since the isSupported attribute is required even though the default value is
            // true and thus will serialize with it's default true value when there is no attribute on the element
            if (attribute.Value == null || !(bool)ST_OnOff.Parse(attribute.Value))
                partManager.DocumentManager.OnUnsupportedContentDetected();
        }

        #endregion // #region private static void LoadGraphicFrameLocksElement(XmlPartManagerBase partManager)

        #region private static void LoadGrayElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends an empty ColorTransform_Gray, since gray has no attributes. It is ignored when
        /// no colour is in context.
        /// </summary>
        private static void LoadGrayElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            colorChoice.ColorTransforms.Add(new ColorTransform_Gray());
        }

        #endregion // #region private static void LoadGrayElement(XmlPartManagerBase partManager)

        #region private static void LoadGreenElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_Green read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadGreenElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadGreenElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Green
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadGreenElement(XmlPartManagerBase partManager)

        #region private static void LoadGreenModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_GreenMod read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadGreenModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadGreenModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_GreenMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadGreenModElement(XmlPartManagerBase partManager)

        #region private static void LoadGreenOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_GreenOff read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadGreenOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadGreenOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_GreenOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadGreenOffElement(XmlPartManagerBase partManager)

        #region private static void LoadGroupFillElement(XmlPartManagerBase partManager)

        /// <summary>
        /// grpFill has no attributes. It goes through ApplyFillProperties, so it attaches only to
        /// shape properties, never to a line or a text run.
        /// </summary>
        private static void LoadGroupFillElement(XmlPartManagerBase partManager)
        {
            var groupFillProperties = new CT_GroupFillProperties();

            DrawingPartManagerHelpers.ApplyFillProperties<CT_GroupFillProperties>(partManager, groupFillProperties);

            partManager.ContextStack.Push(groupFillProperties);
        }

        #endregion // #region private static void LoadGroupFillElement(XmlPartManagerBase partManager)

        #region private static void LoadGrpSpElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates a group shape, adds it to the IShapesOwner found in context if there is one, and
        /// always pushes it so nvGrpSpPr and grpSpPr can attach. SaveGrpSpElement later writes
        /// those two and then every entry of Shapes.
        /// </summary>
        private static void LoadGrpSpElement(XmlPartManagerBase partManager)
        {
            var shapesOwner = partManager.ContextStack.Get<IShapesOwner>();

            var groupShape = new CT_GroupShape();

            if (shapesOwner != null)
                shapesOwner.AddShape(partManager.DocumentManager, groupShape);

            partManager.ContextStack.Push(groupShape);
        }

        #endregion // #region private static void LoadGrpSpElement(XmlPartManagerBase partManager)

        #region private static void LoadGrpSpLocksElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies seven plain bool flags into CT_GroupLocking; noUngrp applies only to groups.
        /// SaveGrpSpLocksElement passes them back in the same positional order.
        /// </summary>
        private static void LoadGrpSpLocksElement(XmlPartManagerBase partManager)
        {
            var nonVisualGroupDrawingShapeProps = partManager.ContextStack.Get<CT_NonVisualGroupDrawingShapeProps>();

            if (nonVisualGroupDrawingShapeProps == null)
                return;

            bool noGrp;
            bool noUngrp;
            bool noSelect;
            bool noRot;
            bool noChangeAspect;
            bool noMove;
            bool noResize;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadGrpSpLocksElement(partManager,
                out noGrp,
                out noUngrp,
                out noSelect,
                out noRot,
                out noChangeAspect,
                out noMove,
                out noResize);

            var groupLocking = new CT_GroupLocking 
            {
                NoGrp = noGrp,
                NoUngrp = noUngrp,
                NoSelect = noSelect,
                NoRot = noRot,
                NoChangeAspect = noChangeAspect,
                NoMove = noMove,
                NoResize = noResize,
            };

            nonVisualGroupDrawingShapeProps.GrpSpLocks = groupLocking;
            partManager.ContextStack.Push(groupLocking);
        }

        #endregion // #region private static void LoadGrpSpLocksElement(XmlPartManagerBase partManager)

        #region private static void LoadGrpSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the nullable black-and-white mode into new group shape properties and pushes them.
        /// LoadXfrmElement falls back to these properties to create a CT_GroupTransform2D.
        /// </summary>
        private static void LoadGrpSpPrElement(XmlPartManagerBase partManager)
        {
            var groupShape = partManager.ContextStack.Get<CT_GroupShape>();

            if (groupShape == null)
                return;

            ST_BlackWhiteMode? bwMode;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadGrpSpPrElement(partManager, out bwMode);

            var groupShapeProperties = new CT_GroupShapeProperties
            {
                BwMode = bwMode,
            };

            groupShape.GrpSpPr = groupShapeProperties;
            partManager.ContextStack.Push(groupShapeProperties);
        }

        #endregion // #region private static void LoadGrpSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadHeadEndElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the nullable type, width and length of the line's start decoration into a
        /// CT_LineEndProperties in HeadEnd. tailEnd uses the same type and fills TailEnd.
        /// </summary>
        private static void LoadHeadEndElement(XmlPartManagerBase partManager)
        {
            var lineProperties = partManager.ContextStack.Get<CT_LineProperties>();

            if (lineProperties == null)
                return;

            ST_LineEndType? type;
            ST_LineEndWidth? width;
            ST_LineEndLength? length;
            DrawingMLMain.ReadHeadEndElement(partManager,
                out type,
                out width,
                out length);

            var lineEndProperties = new CT_LineEndProperties
            {
                Type = type,
                W = width,
                Len = length,
            };

            lineProperties.HeadEnd = lineEndProperties;
            partManager.ContextStack.Push(lineEndProperties);
        }

        #endregion // #region private static void LoadHeadEndElement(XmlPartManagerBase partManager)

        #region private static void LoadHueElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_PositiveFixedAngle and appends a ColorTransform_Hue to the current
        /// colour.
        /// </summary>
        private static void LoadHueElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositiveFixedAngle val;
            DrawingMLMain.ReadHueElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Hue
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadHueElement(XmlPartManagerBase partManager)

        #region private static void LoadHueModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_PositivePercentage and appends a ColorTransform_HueMod to the current
        /// colour.
        /// </summary>
        private static void LoadHueModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositivePercentage val;
            DrawingMLMain.ReadHueModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_HueMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadHueModElement(XmlPartManagerBase partManager)

        #region private static void LoadHueOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_Angle, which unlike hue is not limited to positive values, and appends a
        /// ColorTransform_HueOff.
        /// </summary>
        private static void LoadHueOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Angle val;
            DrawingMLMain.ReadHueOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_HueOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadHueOffElement(XmlPartManagerBase partManager)

        #region private static void LoadInvElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends an empty ColorTransform_Inv, since inv has no attributes. It is ignored when no
        /// colour is in context.
        /// </summary>
        private static void LoadInvElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            colorChoice.ColorTransforms.Add(new ColorTransform_Inv());
        }

        #endregion // #region private static void LoadInvElement(XmlPartManagerBase partManager)

        #region private static void LoadLatinElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the Latin font into a CT_TextFont stored in Latin and pushes it. SaveRPrElement
        /// writes latin before ea and cs.
        /// </summary>
        private static void LoadLatinElement(XmlPartManagerBase partManager)
        {
            var textCharacterProperties = partManager.ContextStack.Get<CT_TextCharacterProperties>();

            if (textCharacterProperties == null)
                return;

            string typeface;
            ST_Panose panose;
            sbyte? pitchFamily;
            sbyte charset;

            DrawingMLMain.ReadLatinElement(partManager,
                out typeface,
                out panose,
                out pitchFamily,
                out charset);

            var textFont = new CT_TextFont
            {
                Typeface = typeface,
                Panose = panose,
                PitchFamily = pitchFamily,
                CharsetValue = charset,
            };

            textCharacterProperties.Latin = textFont;

            partManager.ContextStack.Push(textFont);
        }

        #endregion // #region private static void LoadLatinElement(XmlPartManagerBase partManager)

        #region private static void LoadLnElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Line properties attach only to a CT_ShapeProperties found in context. The pushed
        /// CT_LineProperties is what solidFill and noFill see as Current, and what headEnd and
        /// tailEnd look up.
        /// </summary>
        private static void LoadLnElement(XmlPartManagerBase partManager)
        {
            var shapeProperties = partManager.ContextStack.Get<CT_ShapeProperties>();

            if (shapeProperties == null)
                return;

            // All four line attributes are nullable, so an absent width, cap, compound type or
            // alignment stays null and is passed back as null by SaveLnElement.
            ST_LineWidth? w;
            ST_LineCap? cap;
            ST_CompoundLine? cmpd;
            ST_PenAlignment? algn;
            DrawingMLMain.ReadLnElement(partManager,
                out w,
                out cap,
                out cmpd,
                out algn);

            var lineProperties = new CT_LineProperties
            {
                W = w,
                Cap = cap,
                Cmpd = cmpd,
                Algn = algn,
            };

            shapeProperties.Ln = lineProperties;
            partManager.ContextStack.Push(lineProperties);
        }

        #endregion // #region private static void LoadLnElement(XmlPartManagerBase partManager)

        #region private static void LoadLnRefElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the line style index into a CT_StyleMatrixReference in LnRef and pushes it so a
        /// colour can attach. SaveStyleElement writes lnRef first among the four references.
        /// </summary>
        private static void LoadLnRefElement(XmlPartManagerBase partManager)
        {
            var shapeStyle = partManager.ContextStack.Get<CT_ShapeStyle>();

            if (shapeStyle == null)
                return;

            uint idx;
            DrawingMLMain.ReadLnRefElement(partManager, out idx);

            var styleMatrixReference = new CT_StyleMatrixReference
            {
                Idx = idx,
            };

            shapeStyle.LnRef = styleMatrixReference;
            partManager.ContextStack.Push(styleMatrixReference);
        }

        #endregion // #region private static void LoadLnRefElement(XmlPartManagerBase partManager)

        #region private static void LoadLumElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_Lum read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadLumElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadLumElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Lum
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadLumElement(XmlPartManagerBase partManager)

        #region private static void LoadLumModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_LumMod read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadLumModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadLumModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_LumMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadLumModElement(XmlPartManagerBase partManager)

        #region private static void LoadLumOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_LumOff read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadLumOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadLumOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_LumOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadLumOffElement(XmlPartManagerBase partManager)

        #region private static void LoadNoFillElement(XmlPartManagerBase partManager)

        /// <summary>
        /// noFill has no attributes. It goes through ApplyFillOrLineFillProperties, so it can mark
        /// a shape, a line or a text run as unfilled.
        /// </summary>
        private static void LoadNoFillElement(XmlPartManagerBase partManager)
        {
            var noFillProperties = new CT_NoFillProperties();

            DrawingPartManagerHelpers.ApplyFillOrLineFillProperties<CT_NoFillProperties>(partManager, noFillProperties);

            partManager.ContextStack.Push(noFillProperties);
        }

        #endregion // #region private static void LoadNoFillElement(XmlPartManagerBase partManager)

        #region private static void LoadNvCxnSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the connector's non-visual container and pushes it, so cNvPr and cNvCxnSpPr can
        /// attach to it.
        /// </summary>
        private static void LoadNvCxnSpPrElement(XmlPartManagerBase partManager)
        {
            var connector = partManager.ContextStack.Get<CT_Connector>();

            if (connector == null)
                return;

            var connectorNonVisual = new CT_ConnectorNonVisual();

            connector.NvCxnSpPr = connectorNonVisual;

            partManager.ContextStack.Push(connectorNonVisual);
        }

        #endregion // #region private static void LoadNvCxnSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadNvGraphicFramePrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the graphic frame's non-visual container and pushes it, so cNvPr and
        /// cNvGraphicFramePr can attach to it.
        /// </summary>
        private static void LoadNvGraphicFramePrElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectFrame = partManager.ContextStack.Get<CT_GraphicalObjectFrame>();

            if (graphicalObjectFrame == null)
                return;

            var graphicalObjectFrameNonVisual = new CT_GraphicalObjectFrameNonVisual();
            graphicalObjectFrame.NvGraphicFramePr = graphicalObjectFrameNonVisual;
            partManager.ContextStack.Push(graphicalObjectFrameNonVisual);
        }

        #endregion // #region private static void LoadNvGraphicFramePrElement(XmlPartManagerBase partManager)

        #region private static void LoadNvGrpSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the group's non-visual container and pushes it, so cNvPr and cNvGrpSpPr can
        /// attach to it.
        /// </summary>
        private static void LoadNvGrpSpPrElement(XmlPartManagerBase partManager)
        {
            var groupShape = partManager.ContextStack.Get<CT_GroupShape>();

            if (groupShape == null)
                return;

            var groupShapeNonVisual = new CT_GroupShapeNonVisual();
            groupShape.NvGrpSpPr = groupShapeNonVisual;
            partManager.ContextStack.Push(groupShapeNonVisual);
        }

        #endregion // #region private static void LoadNvGrpSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadNvPicPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the picture's non-visual container and pushes it, so cNvPr and cNvPicPr can
        /// attach to it.
        /// </summary>
        private static void LoadNvPicPrElement(XmlPartManagerBase partManager)
        {
            var picture = partManager.ContextStack.Get<CT_Picture>();

            if (picture == null)
                return;

            var pictureNonVisual = new CT_PictureNonVisual();
            picture.NvPicPr = pictureNonVisual;
            partManager.ContextStack.Push(pictureNonVisual);
        }

        #endregion // #region private static void LoadNvPicPrElement(XmlPartManagerBase partManager)

        #region private static void LoadNvSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the shape's non-visual container and pushes it, so cNvPr and cNvSpPr can attach
        /// to it.
        /// </summary>
        private static void LoadNvSpPrElement(XmlPartManagerBase partManager)
        {
            var shape = partManager.ContextStack.Get<CT_Shape>();

            if (shape == null)
                return;

            var shapeNonVisual = new CT_ShapeNonVisual();
            shape.NvSpPr = shapeNonVisual;
            partManager.ContextStack.Push(shapeNonVisual);
        }

        #endregion // #region private static void LoadNvSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the x and y offset into a CT_Point2D in the Offset of the CT_Transform2D found in
        /// context. SaveXfrmElement writes off before ext.
        /// </summary>
        private static void LoadOffElement(XmlPartManagerBase partManager)
        {
            var transform2D = partManager.ContextStack.Get<CT_Transform2D>();

            if (transform2D == null)
                return;

            ST_Coordinate x;
            ST_Coordinate y;
            DrawingMLMain.ReadOffElement(partManager, out x, out y);

            var point2D = new CT_Point2D() { X = x, Y = y };
            transform2D.Offset = point2D;
            partManager.ContextStack.Push(point2D);
        }

        #endregion // #region private static void LoadOffElement(XmlPartManagerBase partManager)

        #region private static void LoadPElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a new paragraph to the text body, so paragraphs keep document order, and pushes
        /// it so pPr and r can attach.
        /// </summary>
        private static void LoadPElement(XmlPartManagerBase partManager)
        {
            var textBody = partManager.ContextStack.Get<CT_TextBody>();

            if (textBody == null)
                return;

            var textParagraph = new CT_TextParagraph();
            textBody.P.Add(textParagraph);
            partManager.ContextStack.Push(textParagraph);
        }

        #endregion // #region private static void LoadPElement(XmlPartManagerBase partManager)

        #region private static void LoadPicElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Builds a picture from macro and fPublished, adds it to the IShapesOwner found in
        /// context, and always pushes it. Its blipFill child then takes the picture branch of
        /// LoadBlipFillElement.
        /// </summary>
        private static void LoadPicElement(XmlPartManagerBase partManager)
        {
            var shapesOwner = partManager.ContextStack.Get<IShapesOwner>();

            string macro;
            bool fPublished;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadPicElement(partManager, out macro, out fPublished);

            var picture = new CT_Picture
            {
                Macro = macro,
                FPublished = fPublished
            };

            if (shapesOwner != null)
                shapesOwner.AddShape(partManager.DocumentManager, picture);

            partManager.ContextStack.Push(picture);
        }

        #endregion // #region private static void LoadPicElement(XmlPartManagerBase partManager)

        #region private static void LoadPicLocksElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies eleven plain bool flags into CT_PictureLocking; noCrop is the flag that connector
        /// locks lack. This is read through DrawingMLMain, not the drawing-properties reader, and
        /// SavePicLocksElement writes it the same way.
        /// </summary>
        private static void LoadPicLocksElement(XmlPartManagerBase partManager)
        {
            var nonVisualPictureProperties = partManager.ContextStack.Get<CT_NonVisualPictureProperties>();

            if (nonVisualPictureProperties == null)
                return;

            bool noGrp;
            bool noSelect;
            bool noRot;
            bool noChangeAspect;
            bool noMove;
            bool noResize;
            bool noEditPoints;
            bool noAdjustHandles;
            bool noChangeArrowheads;
            bool noChangeShapeType;
            bool noCrop;
            DrawingMLMain.ReadPicLocksElement(partManager,
                out noGrp,
                out noSelect,
                out noRot,
                out noChangeAspect,
                out noMove,
                out noResize,
                out noEditPoints,
                out noAdjustHandles,
                out noChangeArrowheads,
                out noChangeShapeType,
                out noCrop);

            var pictureLocking = new CT_PictureLocking
            {
                NoGrp = noGrp,
                NoSelect = noSelect,
                NoRot = noRot,
                NoChangeAspect = noChangeAspect,
                NoMove = noMove,
                NoResize = noResize,
                NoEditPoints = noEditPoints,
                NoAdjustHandles = noAdjustHandles,
                NoChangeArrowheads = noChangeArrowheads,
                NoChangeShapeType = noChangeShapeType,
                NoCrop = noCrop,
            };

            nonVisualPictureProperties.PicLocks = pictureLocking;
            partManager.ContextStack.Push(pictureLocking);
        }

        #endregion // #region private static void LoadPicLocksElement(XmlPartManagerBase partManager)

        #region private static void LoadPPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies eleven nullable paragraph attributes into CT_TextParagraphProperties on the
        /// paragraph and pushes it. Absent attributes stay null, and SavePPrElement passes them
        /// back in the same positional order.
        /// </summary>
        private static void LoadPPrElement(XmlPartManagerBase partManager)
        {
            var textParagraph = partManager.ContextStack.Get<CT_TextParagraph>();

            if (textParagraph == null)
                return;

            ST_TextMargin? marL;
            ST_TextMargin? marR;
            ST_TextIndentLevelType? lvl;
            ST_TextIndent? indent;
            ST_TextAlignType? algn;
            ST_Coordinate32? defTabSz;
            bool? rtl;
            bool? eaLnBrk;
            ST_TextFontAlignType? fontAlgn;
            bool? latinLnBrk;
            bool? hangingPunct;
            DrawingMLMain.ReadPPrElement(partManager,
                out marL,
                out marR,
                out lvl,
                out indent,
                out algn,
                out defTabSz,
                out rtl,
                out eaLnBrk,
                out fontAlgn,
                out latinLnBrk,
                out hangingPunct);

            var textParagraphProperties = new CT_TextParagraphProperties
            {
                MarL = marL,
                MarR = marR,
                Lvl = lvl,
                Indent = indent,
                Algn = algn,
                DefTabSz = defTabSz,
                Rtl = rtl,
                EaLnBrk = eaLnBrk,
                FontAlgn = fontAlgn,
                LatinLnBrk = latinLnBrk,
                HangingPunct = hangingPunct,
            };

            textParagraph.PPr = textParagraphProperties;
            partManager.ContextStack.Push(textParagraphProperties);
        }

        #endregion // #region private static void LoadPPrElement(XmlPartManagerBase partManager)

        #region private static void LoadPrstGeomElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the preset shape type into a CT_PresetGeometry2D assigned to the shape's Geom slot
        /// and pushes it so avLst can find it. On save, Geom is written through the visitor, which
        /// sends presets to SavePrstGeomElement.
        /// </summary>
        private static void LoadPrstGeomElement(XmlPartManagerBase partManager)
        {
            var shapeProperties = partManager.ContextStack.Get<CT_ShapeProperties>();

            if (shapeProperties == null)
                return;

            ST_ShapeType prst;
            DrawingMLMain.ReadPrstGeomElement(partManager, out prst);

            var presetGeometry2D = new CT_PresetGeometry2D
            {
                Prst = prst,
            };

            shapeProperties.Geom = presetGeometry2D;
            partManager.ContextStack.Push(presetGeometry2D);
        }

        #endregion // #region private static void LoadPrstGeomElement(XmlPartManagerBase partManager)

        #region private static void LoadRedElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_Red read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadRedElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadRedElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Red
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadRedElement(XmlPartManagerBase partManager)

        #region private static void LoadRedModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_RedMod read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadRedModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadRedModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_RedMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadRedModElement(XmlPartManagerBase partManager)

        #region private static void LoadRedOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_RedOff read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadRedOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadRedOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_RedOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadRedOffElement(XmlPartManagerBase partManager)

        #region private static void LoadRElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a run to the paragraph's R list, keeping document order, and pushes it so rPr
        /// and t can attach. Runs are saved through the visitor, which calls SaveRElement.
        /// </summary>
        private static void LoadRElement(XmlPartManagerBase partManager)
        {
            var textParagraph = partManager.ContextStack.Get<CT_TextParagraph>();

            if (textParagraph == null)
                return;

            var regularTextRun = new CT_RegularTextRun();
            textParagraph.R.Add(regularTextRun);
            partManager.ContextStack.Push(regularTextRun);
        }

        #endregion // #region private static void LoadRElement(XmlPartManagerBase partManager)

        #region private static void LoadRPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies nineteen run attributes into CT_TextCharacterProperties on the run and pushes
        /// them, so fills, ln and fonts can attach. dirty, err, smtClean and smtId are plain
        /// values, so they are always written back. The rest are nullable and stay null when
        /// absent.
        /// </summary>
        private static void LoadRPrElement(XmlPartManagerBase partManager)
        {
            var regularTextRun = partManager.ContextStack.Get<CT_RegularTextRun>();

            if (regularTextRun == null)
                return;

            bool? kumimoji;
            string lang;
            string altLang;
            ST_TextFontSize? sz;
            bool? b;
            bool? i;
            ST_TextUnderlineType? u;
            ST_TextStrikeType? strike;
            int? kern;
            ST_TextCapsType? cap;
            ST_TextPoint? spc;
            bool? normalizeH;
            ST_Percentage? baseline;
            bool? noProof;
            bool dirty;
            bool err;
            bool smtClean;
            uint smtId;
            string bmk;

            DrawingMLMain.ReadRPrElement(partManager,
                out kumimoji,
                out lang,
                out altLang,
                out sz,
                out b,
                out i,
                out u,
                out strike,
                out kern,
                out cap,
                out spc,
                out normalizeH,
                out baseline,
                out noProof,
                out dirty,
                out err,
                out smtClean,
                out smtId,
                out bmk);

            var textCharacterProperties = new CT_TextCharacterProperties
            {
                Kumimoji = kumimoji,
                Lang = lang,
                AltLang = altLang,
                Sz = (int?)sz,
                B = b,
                I = i,
                U = u,
                Strike = strike,
                Kern = kern,
                Cap = cap,
                Spc = spc,
                NormalizeH = normalizeH,
                Baseline = baseline,
                NoProof = noProof,
                Dirty = dirty,
                Err = err,
                SmtClean = smtClean,
                SmtId = smtId,
                Bmk = bmk,
            };

            regularTextRun.RPr = textCharacterProperties;

            partManager.ContextStack.Push(textCharacterProperties);
        }

        #endregion // #region private static void LoadRPrElement(XmlPartManagerBase partManager)

        #region private static void LoadSatElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_Sat read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadSatElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadSatElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Sat
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadSatElement(XmlPartManagerBase partManager)

        #region private static void LoadSatModElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_SatMod read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadSatModElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadSatModElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_SatMod
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadSatModElement(XmlPartManagerBase partManager)

        #region private static void LoadSatOffElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Appends a ColorTransform_SatOff read as ST_Percentage to the current colour.
        /// </summary>
        private static void LoadSatOffElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_Percentage val;
            DrawingMLMain.ReadSatOffElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_SatOff
                {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadSatOffElement(XmlPartManagerBase partManager)

        #region private static void LoadSchemeClrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Colour elements need no parent lookup of their own. The colour is pushed first, so it is
        /// already the context for its transform children, and then ApplyColoChoiceToCurrent hands
        /// it to whichever owner it finds.
        /// </summary>
        private static void LoadSchemeClrElement(XmlPartManagerBase partManager)
        {
            ST_SchemeColorVal val;
            DrawingMLMain.ReadSchemeClrElement(partManager, out val);

            var solidFillColor = new CT_SchemeColor
            {
                Value = val
            };

            partManager.ContextStack.Push(solidFillColor);
            DrawingPartManagerHelpers.ApplyColoChoiceToCurrent(partManager, solidFillColor);
        }

        #endregion // #region private static void LoadSchemeClrElement(XmlPartManagerBase partManager)

        #region private static void LoadShadeElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_PositiveFixedPercentage and appends a ColorTransform_Shade to the
        /// current colour.
        /// </summary>
        private static void LoadShadeElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositiveFixedPercentage val;
            DrawingMLMain.ReadShadeElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Shade
                {
                    Value = val,
                }
            );
        }

        #endregion // #region private static void LoadShadeElement(XmlPartManagerBase partManager)

        #region private static void LoadSlicerElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Works like the chart handler: it stores the slicer name under the strict slicer element
        /// name in ContentByStrictElementName. SaveGraphicDataContent writes it back only when the
        /// object is a CT_Slicer and this exact key matches.
        /// </summary>
        private static void LoadSlicerElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectData = partManager.ContextStack.Get<CT_GraphicalObjectData>();

            if (graphicalObjectData == null)
                return;

            string name;
            Drawing2010Slicer.ReadSlicerElement(partManager, out name);

            var relId = new CT_Slicer { Name = name };
            graphicalObjectData.ContentByStrictElementName.Add(
                Tuple.Create("http://schemas.microsoft.com/office/drawing/2010/slicer/slicer", (object)relId));
        }

        #endregion // #region private static void LoadSlicerElement(XmlPartManagerBase partManager)

        #region private static void LoadSolidFillElement(XmlPartManagerBase partManager)

        /// <summary>
        /// The fill is pushed after being attached, so the colour element inside it finds
        /// CT_SolidFillProperties and becomes its Value.
        /// </summary>
        private static void LoadSolidFillElement(XmlPartManagerBase partManager)
        {
            var solidFillProperties = new CT_SolidFillProperties();

            DrawingPartManagerHelpers.ApplyFillOrLineFillProperties<CT_SolidFillProperties>(partManager, solidFillProperties);

            partManager.ContextStack.Push(solidFillProperties);
        }

        #endregion // #region private static void LoadSolidFillElement(XmlPartManagerBase partManager)

        #region private static void LoadSpElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Builds a shape from macro, textlink, fLocksText and fPublished, adds it to the
        /// IShapesOwner found in context, and always pushes it so nvSpPr, spPr, style and txBody
        /// can attach.
        /// </summary>
        private static void LoadSpElement(XmlPartManagerBase partManager)
        {
            var shapesOwner = partManager.ContextStack.Get<IShapesOwner>();

            string macro;
            string textlink;
            bool fLocksText;
            bool fPublished;

            partManager.DocumentManager.DrawingPropertiesNamespace.ReadSpElement(partManager,
                out macro,
                out textlink,
                out fLocksText,
                out fPublished);

            var shape = new CT_Shape
            {
                Macro = macro,
                Textlink = textlink,
                FLocksText = fLocksText,
                FPublished = fPublished,
            };

            if (shapesOwner != null)
                shapesOwner.AddShape(partManager.DocumentManager, shape);

            partManager.ContextStack.Push(shape);
        }

        #endregion // #region private static void LoadSpElement(XmlPartManagerBase partManager)

        #region private static void LoadSpLocksElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Copies eleven plain bool flags into CT_ShapeLocking; noTextEdit is specific to shapes.
        /// SaveSpLocksElement writes them back in the same positional order.
        /// </summary>
        private static void LoadSpLocksElement(XmlPartManagerBase partManager)
        {
            var nonVisualDrawingShapeProps = partManager.ContextStack.Get<CT_NonVisualDrawingShapeProps>();

            if (nonVisualDrawingShapeProps == null)
                return;

            bool noGrp;
            bool noSelect;
            bool noRot;
            bool noChangeAspect;
            bool noMove;
            bool noResize;
            bool noEditPoints;
            bool noAdjustHandles;
            bool noChangeArrowheads;
            bool noChangeShapeType;
            bool noTextEdit;

            DrawingMLMain.ReadSpLocksElement(partManager,
                out noGrp,
                out noSelect,
                out noRot,
                out noChangeAspect,
                out noMove,
                out noResize,
                out noEditPoints,
                out noAdjustHandles,
                out noChangeArrowheads,
                out noChangeShapeType,
                out noTextEdit);

            var shapeLocking = new CT_ShapeLocking
            {
                NoGrp = noGrp,
                NoSelect = noSelect,
                NoRot = noRot,
                NoChangeAspect = noChangeAspect,
                NoMove = noMove,
                NoResize = noResize,
                NoEditPoints = noEditPoints,
                NoAdjustHandles = noAdjustHandles,
                NoChangeArrowheads = noChangeArrowheads,
                NoChangeShapeType = noChangeShapeType,
                NoTextEdit = noTextEdit
            };

            nonVisualDrawingShapeProps.SpLocks = shapeLocking;
            partManager.ContextStack.Push(shapeLocking);
        }

        #endregion // #region private static void LoadSpLocksElement(XmlPartManagerBase partManager)

        #region private static void LoadSpPrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Looks up the ICT_ShapePropertiesOwner interface, so any owner in context that implements
        /// it receives SpPr. The new CT_ShapeProperties is pushed and becomes the Current that
        /// fills check and the parent that ln, prstGeom and xfrm look up.
        /// </summary>
        private static void LoadSpPrElement(XmlPartManagerBase partManager)
        {
            var shapePropertiesOwner =
                partManager.ContextStack.Get<ICT_ShapePropertiesOwner>();

            if (shapePropertiesOwner == null)
                return;

            ST_BlackWhiteMode? bwMode;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadSpPrElement(partManager, out bwMode);

            var shapeProperties = new CT_ShapeProperties
            {
                BwMode = bwMode
            };

            shapePropertiesOwner.SpPr = shapeProperties;
            partManager.ContextStack.Push(shapeProperties);
        }

        #endregion // #region private static void LoadSpPrElement(XmlPartManagerBase partManager)

        #region private static void LoadSrcRectElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the source crop rectangle of a blip fill into a CT_RelativeRect on SrcRect.
        /// SaveBlipFillElement writes it after blip and before the fill mode.
        /// </summary>
        private static void LoadSrcRectElement(XmlPartManagerBase partManager)
        {
            var blipFillProperties = partManager.ContextStack.Get<CT_BlipFillProperties>();

            if (blipFillProperties == null)
                return;

            ST_Percentage l;
            ST_Percentage t;
            ST_Percentage r;
            ST_Percentage b;

            DrawingMLMain.ReadSrcRectElement(partManager, out l, out t, out r, out b);

            var relativeRect = new CT_RelativeRect
            {
                L = l,
                T = t,
                R = r,
                B = b
            };

            blipFillProperties.SrcRect = relativeRect;
            partManager.ContextStack.Push(relativeRect);
        }

        #endregion // #region private static void LoadSrcRectElement(XmlPartManagerBase partManager)
        
        #region private static void LoadSrgbClrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the hex RGB value into a CT_SRgbColor. As with the other colour elements, it is
        /// pushed before ApplyColoChoiceToCurrent so its transforms can attach.
        /// </summary>
        private static void LoadSrgbClrElement(XmlPartManagerBase partManager)
        {
            ST_HexColorRGB val;
            DrawingMLMain.ReadSrgbClrElement(partManager, out val);

            var solidFillColor = new CT_SRgbColor
            {
                Value = val
            };

            partManager.ContextStack.Push(solidFillColor);
            DrawingPartManagerHelpers.ApplyColoChoiceToCurrent(partManager, solidFillColor);
        }

        #endregion // #region private static void LoadSrgbClrElement(XmlPartManagerBase partManager)
        
        #region private static void LoadStCxnElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads id and idx into a CT_Connection assigned to StCxn. SaveCNvCxnSpPrElement writes it
        /// after cxnSpLocks and before endCxn.
        /// </summary>
        private static void LoadStCxnElement(XmlPartManagerBase partManager)
        {
            var nonVisualConnectorProperties = partManager.ContextStack.Get<CT_NonVisualConnectorProperties>();

            if (nonVisualConnectorProperties == null)
                return;

            uint id;
            uint idx;
            partManager.DocumentManager.DrawingPropertiesNamespace.ReadStCxnElement(partManager,
                out id, out idx);

            var connection = new CT_Connection
            {
                Id = id,
                Idx = idx
            };

            nonVisualConnectorProperties.StCxn = connection;
            partManager.ContextStack.Push(connection);
        }

        #endregion // #region private static void LoadStCxnElement(XmlPartManagerBase partManager)
        
        #region private static void LoadStretchElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Sets the blip fill's polymorphic FillMode slot to a stretch object and pushes it so
        /// fillRect can attach. On save, FillMode is written through the visitor.
        /// </summary>
        private static void LoadStretchElement(XmlPartManagerBase partManager)
        {
            var blipFillProperties = partManager.ContextStack.Get<CT_BlipFillProperties>();

            if (blipFillProperties == null)
                return;

            var stretchInfoProperties = new CT_StretchInfoProperties();
            blipFillProperties.FillMode = stretchInfoProperties;
            partManager.ContextStack.Push(stretchInfoProperties);
        }

        #endregion // #region private static void LoadStretchElement(XmlPartManagerBase partManager)
        
        #region private static void LoadStyleElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Creates the shape style on whatever ICT_ShapeStyleOwner is in context and pushes it, so
        /// lnRef, fillRef, effectRef and fontRef can attach.
        /// </summary>
        private static void LoadStyleElement(XmlPartManagerBase partManager)
        {
            var shapeStyleOwner = partManager.ContextStack.Get<ICT_ShapeStyleOwner>();

            if (shapeStyleOwner == null)
                return;

            var shapeStyle = new CT_ShapeStyle();
            shapeStyleOwner.Style = shapeStyle; 
            partManager.ContextStack.Push(shapeStyle);
        }

        #endregion // #region private static void LoadStyleElement(XmlPartManagerBase partManager)
        
        #region private static void LoadSysClrElement(XmlPartManagerBase partManager)

        /// <summary>
        /// A system colour also carries lastClr, the RGB value last resolved for it. Both are kept
        /// on CT_SysColor and written back by SaveSysClrElement.
        /// </summary>
        private static void LoadSysClrElement(XmlPartManagerBase partManager)
        {
            ST_SystemColorVal val;
            ST_HexColorRGB lastClr;
            DrawingMLMain.ReadSysClrElement(partManager, out val, out lastClr);

            var solidFillColor = new CT_SysColor
            {
                Value = val,
                LastColor = lastClr
            };

            partManager.ContextStack.Push(solidFillColor);
            DrawingPartManagerHelpers.ApplyColoChoiceToCurrent(partManager, solidFillColor);
        }

        #endregion // #region private static void LoadSysClrElement(XmlPartManagerBase partManager)
        
        #region private static void LoadTailEndElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads the nullable type, width and length of the line's end decoration into TailEnd.
        /// SaveLnElement writes tailEnd after headEnd.
        /// </summary>
        private static void LoadTailEndElement(XmlPartManagerBase partManager)
        {
            var lineProperties = partManager.ContextStack.Get<CT_LineProperties>();

            if (lineProperties == null)
                return;

            ST_LineEndType? type;
            ST_LineEndWidth? width;
            ST_LineEndLength? length;
            DrawingMLMain.ReadTailEndElement(partManager,
                out type,
                out width,
                out length);

            var lineEndProperties = new CT_LineEndProperties
            {
                Type = type,
                W = width,
                Len = length,
            };

            lineProperties.TailEnd = lineEndProperties;
            partManager.ContextStack.Push(lineEndProperties);
        }

        #endregion // #region private static void LoadTailEndElement(XmlPartManagerBase partManager)
        
        #region private static void LoadTElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Nothing is pushed, because t holds only text content. A null read is stored as an empty
        /// string, so T is never null on a loaded run.
        /// </summary>
        private static void LoadTElement(XmlPartManagerBase partManager)
        {
            var regularTextRun = partManager.ContextStack.Get<CT_RegularTextRun>();

            if (regularTextRun == null)
                return;

            string text;
            DrawingMLMain.ReadTElement(partManager, out text);
            regularTextRun.T = text ?? string.Empty;
        }

        #endregion // #region private static void LoadTElement(XmlPartManagerBase partManager)
        
        #region private static void LoadTintElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Reads val as ST_PositiveFixedPercentage and appends a ColorTransform_Tint to the current
        /// colour.
        /// </summary>
        private static void LoadTintElement(XmlPartManagerBase partManager)
        {
            var colorChoice = partManager.ContextStack.Get<EG_ColorChoice>();

            if (colorChoice == null)
                return;

            ST_PositiveFixedPercentage val;
            DrawingMLMain.ReadTintElement(partManager, out val);

            colorChoice.ColorTransforms.Add(
                new ColorTransform_Tint {
                    Value = val
                }
            );
        }

        #endregion // #region private static void LoadTintElement(XmlPartManagerBase partManager)
        
        #region private static void LoadTxBodyElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Only a CT_Shape owns a text body here. The body is pushed so bodyPr and p can attach.
        /// </summary>
        private static void LoadTxBodyElement(XmlPartManagerBase partManager)
        {
            var shape = partManager.ContextStack.Get<CT_Shape>();

            if (shape == null)
                return;

            var textBody = new CT_TextBody();
            shape.TxBody = textBody;
            partManager.ContextStack.Push(textBody);
        }

        #endregion // #region private static void LoadTxBodyElement(XmlPartManagerBase partManager)
        
        #region private static void LoadXfrmElement(XmlPartManagerBase partManager)

        /// <summary>
        /// Chooses a transform owner by context. Inside a graphic frame, the drawing-properties
        /// reader is used and a CT_Transform2D goes to the frame. Otherwise DrawingMLMain reads the
        /// attributes: under shape properties a CT_Transform2D becomes ShapeProperties.Xfrm, and
        /// under group shape properties a CT_GroupTransform2D is created so chOff and chExt can
        /// attach. With none of these in context, the attributes are read and discarded and nothing
        /// is pushed.
        /// </summary>
        private static void LoadXfrmElement(XmlPartManagerBase partManager)
        {
            var graphicalObjectFrame = partManager.ContextStack.Get<CT_GraphicalObjectFrame>();

            if (graphicalObjectFrame != null)
            {
                ST_Angle rot;
                bool flipH;
                bool flipV;

                partManager.DocumentManager.DrawingPropertiesNamespace.ReadXfrmElement(partManager,
                    out rot, out flipH, out flipV);

                var transform2D = new CT_Transform2D
                {
                    Rotation = rot,
                    HorizontalFlip = flipH,
                    VerticalFlip = flipV
                };

                graphicalObjectFrame.Xfrm = transform2D;
                partManager.ContextStack.Push(transform2D);
            }
            else
            {
                ST_Angle rot;
                bool flipH;
                bool flipV;
                DrawingMLMain.ReadXfrmElement(partManager,
                    out rot, out flipH, out flipV);
                
                // Shape properties are tried before group shape properties. This lookup happens
                // only after the attributes have already been read.
                var shapePr = partManager.ContextStack.Get<CT_ShapeProperties>();

                if (shapePr != null)
                {
                    var transform2D = new CT_Transform2D
                    {
                        Rotation = rot,
                        HorizontalFlip = flipH,
                        VerticalFlip = flipV
                    };

                    shapePr.Xfrm = transform2D;
                    partManager.ContextStack.Push(transform2D);
                }
                else
                {
                    var groupShapePr = partManager.ContextStack.Get<CT_GroupShapeProperties>();

                    if (groupShapePr != null)
                    {
                        // A group transform is a distinct type carrying child offset and extents,
                        // which the group overload of SaveXfrmElement writes after off and ext.
                        var transform2D = new CT_GroupTransform2D
                        {
                            Rotation = rot,
                            HorizontalFlip = flipH,
                            VerticalFlip = flipV
                        };

                        groupShapePr.Xfrm = transform2D;
                        partManager.ContextStack.Push(transform2D);
                    }
                }
            }
        }

        #endregion // #region private static void LoadXfrmElement(XmlPartManagerBase partManager)
        
        #endregion // #region Load*Element methods

        #region RegisterLoadCallbacks(XmlPartManagerBase partManager)

        /// <summary>
        /// Keys every handled element by its strict namespace name plus local name. DrawingML main
        /// elements and the chart and slicer elements use fixed keys. The shape-tree elements use
        /// names taken from DrawingPropertiesNamespace, so the same handlers serve whichever
        /// drawing namespace the document manager uses. blipFill and xfrm appear in both groups,
        /// and their shared handlers choose a reader by context.
        /// </summary>
        public static void RegisterLoadCallbacks(XmlPartManagerBase partManager)
        {
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/alpha", LoadAlphaElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/alphaMod", LoadAlphaModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/alphaOff", LoadAlphaOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/avLst", LoadAvLstElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/blip", LoadBlipElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/blipFill", LoadBlipFillElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/blue", LoadBlueElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/blueMod", LoadBlueModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/blueOff", LoadBlueOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/bodyPr", LoadBodyPrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/chExt", LoadChExtElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/chOff", LoadChOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/comp", LoadCompElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/cs", LoadCsElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/ea", LoadEaElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/effectRef", LoadEffectRefElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/ext", LoadExtElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/extLst", LoadExtLstElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/fillRect", LoadFillRectElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/fillRef", LoadFillRefElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/fontRef", LoadFontRefElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/gd", LoadGdElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/graphic", LoadGraphicElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/graphicData", LoadGraphicDataElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/graphicFrameLocks", LoadGraphicFrameLocksElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/gray", LoadGrayElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/green", LoadGreenElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/greenMod", LoadGreenModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/greenOff", LoadGreenOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/grpFill", LoadGroupFillElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/headEnd", LoadHeadEndElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/hue", LoadHueElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/hueMod", LoadHueModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/hueOff", LoadHueOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/inv", LoadInvElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/latin", LoadLatinElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/ln", LoadLnElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/lnRef", LoadLnRefElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/lum", LoadLumElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/lumMod", LoadLumModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/lumOff", LoadLumOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/noFill", LoadNoFillElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/off", LoadOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/p", LoadPElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/picLocks", LoadPicLocksElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/pPr", LoadPPrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/prstGeom", LoadPrstGeomElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/r", LoadRElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/red", LoadRedElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/redMod", LoadRedModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/redOff", LoadRedOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/rPr", LoadRPrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/sat", LoadSatElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/satMod", LoadSatModElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/satOff", LoadSatOffElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/schemeClr", LoadSchemeClrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/shade", LoadShadeElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/solidFill", LoadSolidFillElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/spLocks", LoadSpLocksElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/srcRect", LoadSrcRectElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/srgbClr", LoadSrgbClrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/stretch", LoadStretchElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/sysClr", LoadSysClrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/t", LoadTElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/tailEnd", LoadTailEndElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/tint", LoadTintElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/main/xfrm", LoadXfrmElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/drawingml/chart/chart", LoadChartElement);
            partManager.RegisterOnElementLoadedCallback("http://schemas.microsoft.com/office/drawing/2010/slicer/slicer", LoadSlicerElement);

            // When the document manager has no drawing-properties namespace, the second group is
            // skipped entirely and only the fixed-key handlers run.
            var drawingPropertiesNamespace = partManager.DocumentManager.DrawingPropertiesNamespace;
            if (drawingPropertiesNamespace != null)
            {
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.blipFill, LoadBlipFillElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvCxnSpPr, LoadCNvCxnSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvGraphicFramePr, LoadCNvGraphicFramePrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvGrpSpPr, LoadCNvGrpSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvPicPr, LoadCNvPicPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvPr, LoadCNvPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cNvSpPr, LoadCNvSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cxnSp, LoadCxnSpElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.cxnSpLocks, LoadCxnSpLocksElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.endCxn, LoadEndCxnElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.graphicFrame, LoadGraphicFrameElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.grpSp, LoadGrpSpElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.grpSpLocks, LoadGrpSpLocksElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.grpSpPr, LoadGrpSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.nvCxnSpPr, LoadNvCxnSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.nvGraphicFramePr, LoadNvGraphicFramePrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.nvGrpSpPr, LoadNvGrpSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.nvPicPr, LoadNvPicPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.nvSpPr, LoadNvSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.pic, LoadPicElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.sp, LoadSpElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.spPr, LoadSpPrElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.stCxn, LoadStCxnElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.style, LoadStyleElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.txBody, LoadTxBodyElement);
                partManager.RegisterOnElementLoadedCallback(drawingPropertiesNamespace.xfrm, LoadXfrmElement);
            }
        }

        #endregion // #region RegisterLoadCallbacks(XmlPartManagerBase partManager)

        #region Save*Element methods

        #region private static void SaveAlphaElement(this XmlPartManagerBase partManager, ColorTransform_Alpha alpha)

        /// <summary>
        /// Every Save* method returns without writing anything when given null, so callers can pass
        /// optional members directly. The Write*Element call opens the element with its attributes
        /// and leaves it open, and WriteEndElement closes it. Colour transforms are reached from
        /// the colour savers through the visitor.
        /// </summary>
        private static void SaveAlphaElement(this XmlPartManagerBase partManager, ColorTransform_Alpha alpha)
        {
            if (alpha == null)
                return;

            DrawingMLMain.WriteAlphaElement(partManager,
                alpha.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveAlphaElement(this XmlPartManagerBase partManager, ColorTransform_Alpha alpha)

        #region private static void SaveAlphaModElement(this XmlPartManagerBase partManager, ColorTransform_AlphaMod alphaMod)

        /// <summary>
        /// Writes alphaMod with its single val and closes it at once, since transforms have no
        /// children.
        /// </summary>
        private static void SaveAlphaModElement(this XmlPartManagerBase partManager, ColorTransform_AlphaMod alphaMod)
        {
            if (alphaMod == null)
                return;

            DrawingMLMain.WriteAlphaModElement(partManager,
                alphaMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveAlphaModElement(this XmlPartManagerBase partManager, ColorTransform_AlphaMod alphaMod)

        #region private static void SaveAlphaOffElement(this XmlPartManagerBase partManager, ColorTransform_AlphaOff alphaOff)

        /// <summary>
        /// Writes alphaOff with its single val and closes it at once.
        /// </summary>
        private static void SaveAlphaOffElement(this XmlPartManagerBase partManager, ColorTransform_AlphaOff alphaOff)
        {
            if (alphaOff == null)
                return;

            DrawingMLMain.WriteAlphaOffElement(partManager,
                alphaOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveAlphaOffElement(this XmlPartManagerBase partManager, ColorTransform_AlphaOff alphaOff)

        #region private static void SaveAlternateContentElement(this XmlPartManagerBase partManager, AlternateGraphicalObjectContent alternateContent)

        /// <summary>
        /// Each choice pairs its required namespaces, Item1, with a deferred action that writes
        /// Item2 through the visitor when the writer invokes it. The fallback action is null when
        /// there is no fallback content. The Select projection is lazy, so no content is written
        /// until WriteAlternateContentElement enumerates the choices.
        /// </summary>
        private static void SaveAlternateContentElement(this XmlPartManagerBase partManager, AlternateGraphicalObjectContent alternateContent)
        {
            if (alternateContent == null)
                return;

            partManager.XmlWriteManager.WriteAlternateContentElement(
                alternateContent.ChoicesByRequiredNamespaces.Select(c => new AlternateContentChoice(c.Item1, () =>
                {
                    c.Item2.Accept(DrawingSerializationHelper.Instance, partManager);
                })),
                alternateContent.FallbackContent == null ? null : (Action)(() =>
                {
                    alternateContent.FallbackContent.Accept(DrawingSerializationHelper.Instance, partManager);
                })
            );
        }

        #endregion // #region private static void SaveAlternateContentElement(this XmlPartManagerBase partManager, AlternateGraphicalObjectContent alternateContent)

        #region private static void SaveAvLstElement(this XmlPartManagerBase partManager, CT_GeomGuideList geomGuideList)

        /// <summary>
        /// Opens avLst, writes each guide in list order through SaveGdElement, then closes it. An
        /// empty Gd list still produces an empty avLst element.
        /// </summary>
        private static void SaveAvLstElement(this XmlPartManagerBase partManager, CT_GeomGuideList geomGuideList)
        {
            if (geomGuideList == null)
                return;

            DrawingMLMain.WriteAvLstElement(partManager);

            geomGuideList.Gd.ForEach(partManager.SaveGdElement);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveAvLstElement(this XmlPartManagerBase partManager, CT_GeomGuideList geomGuideList)

        #region private static void SaveBlipElement(this XmlPartManagerBase partManager, CT_Blip blip)

        /// <summary>
        /// Writes the embed and link relationship ids and the compression state exactly as loaded.
        /// No child elements of blip are written.
        /// </summary>
        private static void SaveBlipElement(this XmlPartManagerBase partManager, CT_Blip blip)
        {
            if (blip == null)
                return;

            DrawingMLMain.WriteBlipElement(partManager,
                blip.Embed,
                blip.Link,
                blip.CState
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBlipElement(this XmlPartManagerBase partManager, CT_Blip blip)

        #region private static void SaveBlipFillElement(this XmlPartManagerBase partManager, CT_BlipFillProperties blipFillProperties, bool isForCT_Picture = false)

        /// <summary>
        /// Writes blipFill with the picture's namespace writer when isForCT_Picture is true (only
        /// SavePicElement passes true) and with DrawingMLMain otherwise, mirroring
        /// LoadBlipFillElement. Children follow in schema order: blip, srcRect, then the fill mode
        /// through the visitor.
        /// </summary>
        private static void SaveBlipFillElement(
            this XmlPartManagerBase partManager,
            CT_BlipFillProperties blipFillProperties,
            bool isForCT_Picture = false)
        {
            if (blipFillProperties == null)
                return;

            if (isForCT_Picture)
            {
                // A zero dpi and a false rotWithShape are passed as null. For example, Dpi 0 is
                // handed over as null while Dpi 96 is passed as 96, and RotWithShape false becomes
                // null while true stays true.
                partManager.DocumentManager.DrawingPropertiesNamespace.WriteBlipFillElement(partManager,
                    blipFillProperties.Dpi != 0 ? blipFillProperties.Dpi : null,
                    blipFillProperties.RotWithShape == false ? null : blipFillProperties.RotWithShape);
            }
            else
            {
                DrawingMLMain.WriteBlipFillElement(partManager,
                    blipFillProperties.Dpi != 0 ? blipFillProperties.Dpi : null,
                    blipFillProperties.RotWithShape == false ? null : blipFillProperties.RotWithShape);
            }

            SaveBlipElement(partManager, blipFillProperties.Blip);
            SaveSrcRectElement(partManager, blipFillProperties.SrcRect);

            if (blipFillProperties.FillMode != null)
                blipFillProperties.FillMode.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBlipFillElement(this XmlPartManagerBase partManager, CT_BlipFillProperties blipFillProperties, bool isForCT_Picture = false)

        #region private static void SaveBlueElement(this XmlPartManagerBase partManager, ColorTransform_Blue blue)

        /// <summary>
        /// Writes blue with its ST_Percentage val.
        /// </summary>
        private static void SaveBlueElement(this XmlPartManagerBase partManager, ColorTransform_Blue blue)
        {
            if (blue == null)
                return;

            DrawingMLMain.WriteBlueElement(partManager,
                blue.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBlueElement(this XmlPartManagerBase partManager, ColorTransform_Blue blue)

        #region private static void SaveBlueModElement(this XmlPartManagerBase partManager, ColorTransform_BlueMod blueMod)

        /// <summary>
        /// Writes blueMod with its ST_Percentage val.
        /// </summary>
        private static void SaveBlueModElement(this XmlPartManagerBase partManager, ColorTransform_BlueMod blueMod)
        {
            if (blueMod == null)
                return;

            DrawingMLMain.WriteBlueModElement(partManager,
                blueMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBlueModElement(this XmlPartManagerBase partManager, ColorTransform_BlueMod blueMod)

        #region private static void SaveBlueOffElement(this XmlPartManagerBase partManager, ColorTransform_BlueOff blueOff)

        /// <summary>
        /// Writes blueOff with its ST_Percentage val.
        /// </summary>
        private static void SaveBlueOffElement(this XmlPartManagerBase partManager, ColorTransform_BlueOff blueOff)
        {
            if (blueOff == null)
                return;

            DrawingMLMain.WriteBlueOffElement(partManager,
                blueOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBlueOffElement(this XmlPartManagerBase partManager, ColorTransform_BlueOff blueOff)

        #region private static void SaveBodyPrElement(this XmlPartManagerBase partManager, CT_TextBodyProperties textBodyProperties)

        /// <summary>
        /// Passes the nineteen body properties back positionally, in the same order
        /// LoadBodyPrElement reads them. Nullable ones that were absent are passed as null.
        /// </summary>
        private static void SaveBodyPrElement(
            this XmlPartManagerBase partManager,
            CT_TextBodyProperties textBodyProperties)
        {
            if (textBodyProperties == null)
                return;

            DrawingMLMain.WriteBodyPrElement(partManager,
                textBodyProperties.Rotation,
                textBodyProperties.ParagraphSpacing,
                textBodyProperties.TextVerticalOverflow,
                textBodyProperties.TextHorizontalOverflow,
                textBodyProperties.VerticalText,
                textBodyProperties.TextWrappingType,
                textBodyProperties.LeftInset,
                textBodyProperties.TopInset,
                textBodyProperties.RightInset,
                textBodyProperties.BottomInset,
                textBodyProperties.NumberOfColumns,
                textBodyProperties.SpaceBetweenColumns,
                textBodyProperties.ColumnsRightToLeft,
                textBodyProperties.FromWordArt,
                textBodyProperties.Anchor,
                textBodyProperties.AnchorCenter,
                textBodyProperties.ForceAntiAlias,
                textBodyProperties.TextUpright,
                textBodyProperties.CompatibleLineSpacing
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveBodyPrElement(this XmlPartManagerBase partManager, CT_TextBodyProperties textBodyProperties)

        #region private static void SaveChExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)

        /// <summary>
        /// Writes the group's child extents cx and cy.
        /// </summary>
        private static void SaveChExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)
        {
            if (positiveSize2D == null)
                return;

            DrawingMLMain.WriteChExtElement(partManager,
                positiveSize2D.CX,
                positiveSize2D.CY
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveChExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)

        #region private static void SaveChOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)

        /// <summary>
        /// Writes the group's child offset x and y.
        /// </summary>
        private static void SaveChOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)
        {
            if (point2D == null)
                return;

            DrawingMLMain.WriteChOffElement(partManager,
                point2D.X,
                point2D.Y
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveChOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)

        #region private static void SaveCNvCxnSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualConnectorProperties nonVisualConnectorProperties)

        /// <summary>
        /// Writes the locks, then the start connection, then the end connection, the order the
        /// DrawingML schema sequence lists them.
        /// </summary>
        private static void SaveCNvCxnSpPrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualConnectorProperties nonVisualConnectorProperties)
        {
            if (nonVisualConnectorProperties == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvCxnSpPrElement(partManager);

            SaveCxnSpLocksElement(partManager, nonVisualConnectorProperties.CxnSpLocks);
            SaveStCxnElement(partManager, nonVisualConnectorProperties.StCxn);
            SaveEndCxnElement(partManager, nonVisualConnectorProperties.EndCxn);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvCxnSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualConnectorProperties nonVisualConnectorProperties)

        #region private static void SaveCNvGraphicFramePrElement(this XmlPartManagerBase partManager, CT_NonVisualGraphicFrameProperties nonVisualGraphicFrameProperties)

        /// <summary>
        /// Writes the non-visual graphic frame properties with their locks as the only child.
        /// </summary>
        private static void SaveCNvGraphicFramePrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualGraphicFrameProperties nonVisualGraphicFrameProperties)
        {
            if (nonVisualGraphicFrameProperties == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvGraphicFramePrElement(partManager);

            SaveGraphicFrameLocksElement(partManager, nonVisualGraphicFrameProperties.GraphicFrameLocks);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvGraphicFramePrElement(this XmlPartManagerBase partManager, CT_NonVisualGraphicFrameProperties nonVisualGraphicFrameProperties)

        #region private static void SaveCNvGrpSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualGroupDrawingShapeProps nonVisualGroupDrawingShapeProps)

        /// <summary>
        /// Writes the non-visual group properties with grpSpLocks as the only child.
        /// </summary>
        private static void SaveCNvGrpSpPrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualGroupDrawingShapeProps nonVisualGroupDrawingShapeProps)
        {
            if (nonVisualGroupDrawingShapeProps == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvGrpSpPrElement(partManager);

            SaveGrpSpLocksElement(partManager, nonVisualGroupDrawingShapeProps.GrpSpLocks);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvGrpSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualGroupDrawingShapeProps nonVisualGroupDrawingShapeProps)

        #region private static void SaveCNvPicPrElement(this XmlPartManagerBase partManager, CT_NonVisualPictureProperties nonVisualPictureProperties)

        /// <summary>
        /// Writes preferRelativeResize as an attribute, then picLocks as the only child.
        /// </summary>
        private static void SaveCNvPicPrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualPictureProperties nonVisualPictureProperties)
        {
            if (nonVisualPictureProperties == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvPicPrElement(
                partManager, 
                nonVisualPictureProperties.PreferRelativeResize
            );

            SavePicLocksElement(partManager, nonVisualPictureProperties.PicLocks);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvPicPrElement(this XmlPartManagerBase partManager, CT_NonVisualPictureProperties nonVisualPictureProperties)

        #region private static void SaveCNvPrElement(this XmlPartManagerBase partManager, CT_NonVisualDrawingProps nonVisualDrawingProps)

        /// <summary>
        /// Writes id, name, descr, hidden and title as attributes. cNvPr gets no children here.
        /// </summary>
        private static void SaveCNvPrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualDrawingProps nonVisualDrawingProps)
        {
            if (nonVisualDrawingProps == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvPrElement(partManager,
                nonVisualDrawingProps.Id,
                nonVisualDrawingProps.Name,
                nonVisualDrawingProps.Descr,
                nonVisualDrawingProps.Hidden,
                nonVisualDrawingProps.Title
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvPrElement(this XmlPartManagerBase partManager, CT_NonVisualDrawingProps nonVisualDrawingProps)

        #region private static void SaveCNvSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualDrawingShapeProps nonVisualDrawingShapeProps)

        /// <summary>
        /// Writes txBox as an attribute, then spLocks as the only child.
        /// </summary>
        private static void SaveCNvSpPrElement(
            this XmlPartManagerBase partManager,
            CT_NonVisualDrawingShapeProps nonVisualDrawingShapeProps)
        {
            if (nonVisualDrawingShapeProps == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCNvSpPrElement(partManager,
                nonVisualDrawingShapeProps.TxBox
            );

            SaveSpLocksElement(partManager, nonVisualDrawingShapeProps.SpLocks);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCNvSpPrElement(this XmlPartManagerBase partManager, CT_NonVisualDrawingShapeProps nonVisualDrawingShapeProps)

        #region private static void SaveCompElement(this XmlPartManagerBase partManager, ColorTransform_Comp comp)

        /// <summary>
        /// Writes an attribute-free comp element; the transform object carries no data.
        /// </summary>
        private static void SaveCompElement(this XmlPartManagerBase partManager, ColorTransform_Comp comp)
        {
            if (comp == null)
                return;

            DrawingMLMain.WriteCompElement(partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCompElement(this XmlPartManagerBase partManager, ColorTransform_Comp comp)

        #region private static void SaveCsElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        /// <summary>
        /// Writes the complex-script font's typeface, panose, pitch family and charset.
        /// </summary>
        private static void SaveCsElement(this XmlPartManagerBase partManager, CT_TextFont textFont)
        {
            if (textFont == null)
                return;

            DrawingMLMain.WriteCsElement(partManager,
                textFont.Typeface,
                textFont.Panose,
                textFont.PitchFamily,
                textFont.CharsetValue
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCsElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        #region private static void SaveCT_LineEndPropertiesElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties, Action<XmlPartManagerBase, ST_LineEndType?, ST_LineEndWidth?, ST_LineEndLength?> saveElementCallback)

        /// <summary>
        /// Shared by headEnd and tailEnd. The caller supplies the Write* method for the element
        /// name, and this helper handles the null check, the three arguments and the closing
        /// WriteEndElement.
        /// </summary>
        private static void SaveCT_LineEndPropertiesElement(
            this XmlPartManagerBase partManager,
            CT_LineEndProperties lineEndProperties,
            Action<XmlPartManagerBase,
                ST_LineEndType?,
                ST_LineEndWidth?,
                ST_LineEndLength?> saveElementCallback)
        {
            if (lineEndProperties == null)
                return;

            saveElementCallback(partManager,
                lineEndProperties.Type,
                lineEndProperties.W,
                lineEndProperties.Len
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCT_LineEndPropertiesElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties, Action<XmlPartManagerBase, ST_LineEndType?, ST_LineEndWidth?, ST_LineEndLength?> saveElementCallback)

        #region private static void SaveCT_RelativeRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect, Action<XmlPartManagerBase, ST_Percentage, ST_Percentage, ST_Percentage, ST_Percentage> saveElementCallback)

        /// <summary>
        /// Shared by fillRect and srcRect. The caller supplies the writer for the element name, and
        /// the four insets are passed in l, t, r, b order.
        /// </summary>
        private static void SaveCT_RelativeRectElement(
            this XmlPartManagerBase partManager,
            CT_RelativeRect relativeRect,
            Action<XmlPartManagerBase,
                ST_Percentage,
                ST_Percentage,
                ST_Percentage,
                ST_Percentage> saveElementCallback)
        {
            if (relativeRect == null)
                return;

            saveElementCallback(partManager,
                relativeRect.L,
                relativeRect.T,
                relativeRect.R,
                relativeRect.B
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCT_RelativeRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect, Action<XmlPartManagerBase, ST_Percentage, ST_Percentage, ST_Percentage, ST_Percentage> saveElementCallback)

        #region private static void SaveCxnSpElement(this XmlPartManagerBase partManager, CT_Connector connector)

        /// <summary>
        /// Writes the connector's attributes, then nvCxnSpPr, spPr and style in schema order.
        /// SaveSpPrElement and SaveStyleElement are shared with shapes, and SaveSpPrElement also
        /// with pictures.
        /// </summary>
        private static void SaveCxnSpElement(this XmlPartManagerBase partManager, CT_Connector connector)
        {
            if (connector == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCxnSpElement(partManager, connector.Macro, connector.FPublished);

            SaveNvCxnSpPrElement(partManager, connector.NvCxnSpPr);
            SaveSpPrElement(partManager, connector.SpPr);
            SaveStyleElement(partManager, connector.Style);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCxnSpElement(this XmlPartManagerBase partManager, CT_Connector connector)

        #region private static void SaveCxnSpLocksElement(this XmlPartManagerBase partManager, CT_ConnectorLocking connectorLocking)

        /// <summary>
        /// Passes the ten lock flags back in the order LoadCxnSpLocksElement reads them.
        /// </summary>
        private static void SaveCxnSpLocksElement(this XmlPartManagerBase partManager, CT_ConnectorLocking connectorLocking)
        {
            if (connectorLocking == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteCxnSpLocksElement(partManager,
                connectorLocking.NoGrp,
                connectorLocking.NoSelect,
                connectorLocking.NoRot,
                connectorLocking.NoChangeAspect,
                connectorLocking.NoMove,
                connectorLocking.NoResize,
                connectorLocking.NoEditPoints,
                connectorLocking.NoAdjustHandles,
                connectorLocking.NoChangeArrowheads,
                connectorLocking.NoChangeShapeType
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveCxnSpLocksElement(this XmlPartManagerBase partManager, CT_ConnectorLocking connectorLocking)

        #region private static void SaveEaElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        /// <summary>
        /// Writes the East Asian font's typeface, panose, pitch family and charset.
        /// </summary>
        private static void SaveEaElement(this XmlPartManagerBase partManager, CT_TextFont textFont)
        {
            if (textFont == null)
                return;

            DrawingMLMain.WriteEaElement(partManager,
                textFont.Typeface,
                textFont.Panose,
                textFont.PitchFamily,
                textFont.CharsetValue
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveEaElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        #region private static void SaveEffectRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        /// <summary>
        /// Writes idx and then, when present, the reference's colour through the visitor, which
        /// routes it to the scheme, RGB or system colour saver.
        /// </summary>
        private static void SaveEffectRefElement(
            this XmlPartManagerBase partManager,
            CT_StyleMatrixReference styleMatrixReference)
        {
            if (styleMatrixReference == null)
                return;

            DrawingMLMain.WriteEffectRefElement(partManager,
                styleMatrixReference.Idx
            );

            if (styleMatrixReference.Color != null)
                styleMatrixReference.Color.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveEffectRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        #region private static void SaveEndCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)

        /// <summary>
        /// Writes the end connection's id and idx.
        /// </summary>
        private static void SaveEndCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)
        {
            if (connection == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteEndCxnElement(partManager,
                connection.Id,
                connection.Idx
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveEndCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)

        #region private static void SaveExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)

        /// <summary>
        /// Writes the extents cx and cy of a transform.
        /// </summary>
        private static void SaveExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)
        {
            if (positiveSize2D == null)
                return;

            DrawingMLMain.WriteExtElement(partManager,
                positiveSize2D.CX,
                positiveSize2D.CY
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveExtElement(this XmlPartManagerBase partManager, CT_PositiveSize2D positiveSize2D)

        #region private static void SaveFillRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)

        /// <summary>
        /// Delegates to SaveCT_RelativeRectElement with the fillRect writer.
        /// </summary>
        private static void SaveFillRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)
        {
            partManager.SaveCT_RelativeRectElement(relativeRect,
                DrawingMLMain.WriteFillRectElement);
        }

        #endregion // #region private static void SaveFillRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)

        #region private static void SaveFillRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        /// <summary>
        /// Writes the fill style index, then the optional colour through the visitor.
        /// </summary>
        private static void SaveFillRefElement(
            this XmlPartManagerBase partManager,
            CT_StyleMatrixReference styleMatrixReference)
        {
            if (styleMatrixReference == null)
                return;

            DrawingMLMain.WriteFillRefElement(partManager,
                styleMatrixReference.Idx
            );

            if (styleMatrixReference.Color != null)
                styleMatrixReference.Color.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveFillRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        #region private static void SaveFontRefElement(this XmlPartManagerBase partManager, CT_FontReference fontReference)

        /// <summary>
        /// Writes the font collection index, then the optional colour through the visitor.
        /// </summary>
        private static void SaveFontRefElement(this XmlPartManagerBase partManager, CT_FontReference fontReference)
        {
            if (fontReference == null)
                return;

            DrawingMLMain.WriteFontRefElement(partManager,
                fontReference.Idx
            );

            if (fontReference.Color != null)
                fontReference.Color.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveFontRefElement(this XmlPartManagerBase partManager, CT_FontReference fontReference)

        #region private static void SaveGdElement(this XmlPartManagerBase partManager, CT_GeomGuide geomGuide)

        /// <summary>
        /// Writes one guide's name and formula.
        /// </summary>
        private static void SaveGdElement(this XmlPartManagerBase partManager, CT_GeomGuide geomGuide)
        {
            if (geomGuide == null)
                return;

            DrawingMLMain.WriteGdElement(partManager,
                geomGuide.Name,
                geomGuide.Fmla
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGdElement(this XmlPartManagerBase partManager, CT_GeomGuide geomGuide)
        
        #region public static void SaveGraphicDataContent(this XmlPartManagerBase partManager, Tuple<string, object> contentByStrictElementName)

        /// <summary>
        /// Dispatches one graphicData entry by the type of Item2. Content objects go through the
        /// visitor. A CT_RelId is written only when its key is the chart element name, and a
        /// CT_Slicer only when its key is the slicer element name. Anything else writes nothing.
        /// </summary>
        public static void SaveGraphicDataContent(this XmlPartManagerBase partManager, Tuple<string, object> contentByStrictElementName)
        {
            var content = contentByStrictElementName.Item2 as IGraphicalObjectContent;
            if (content != null)
            {
                content.Accept(DrawingSerializationHelper.Instance, partManager);
                return;
            }

            var relId = contentByStrictElementName.Item2 as CT_RelId;
            // Any CT_RelId returns here whether or not its key matched, so it never reaches the
            // slicer test below.
            if (relId != null)
            {
                switch (contentByStrictElementName.Item1)
                {
                    case "http://purl.oclc.org/ooxml/drawingml/chart/chart":
                        // The chart writer opens the element with the relationship id, and the end
                        // element follows immediately because a chart reference has no children.
                        DrawingMLChart.WriteChartElement(partManager, relId.Id);
                        partManager.XmlWriteManager.WriteEndElement();
                        break;
                }
                return;
            }

            var slicer = contentByStrictElementName.Item2 as CT_Slicer;
            if (slicer != null)
            {
                switch (contentByStrictElementName.Item1)
                {
                    case "http://schemas.microsoft.com/office/drawing/2010/slicer/slicer":
                    Drawing2010Slicer.WriteSlicerElement(partManager, slicer.Name);
                    partManager.XmlWriteManager.WriteEndElement();
                    break;
                }
            }
        }

        #endregion // #region public static void SaveGraphicDataContent(this XmlPartManagerBase partManager, Tuple<string, object> contentByStrictElementName)

        #region private static void SaveGraphicDataElement(this XmlPartManagerBase partManager, CT_GraphicalObjectData graphicalObjectData)

        /// <summary>
        /// Writes the uri, then every entry of ContentByStrictElementName in list order, which
        /// keeps the order the loaders added them in.
        /// </summary>
        private static void SaveGraphicDataElement(
            this XmlPartManagerBase partManager,
            CT_GraphicalObjectData graphicalObjectData)
        {
            if (graphicalObjectData == null)
                return;

            DrawingMLMain.WriteGraphicDataElement(partManager,
                graphicalObjectData.Uri
            );

            graphicalObjectData.ContentByStrictElementName.ForEach(partManager.SaveGraphicDataContent);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGraphicDataElement(this XmlPartManagerBase partManager, CT_GraphicalObjectData graphicalObjectData)

        #region public static void SaveGraphicElement(this XmlPartManagerBase partManager, CT_GraphicalObject graphicalObject)

        /// <summary>
        /// Writes the graphic element around its single graphicData child.
        /// </summary>
        public static void SaveGraphicElement(this XmlPartManagerBase partManager, CT_GraphicalObject graphicalObject)
        {
            if (graphicalObject == null)
                return;

            DrawingMLMain.WriteGraphicElement(partManager);

            SaveGraphicDataElement(partManager, graphicalObject.GraphicData);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region public static void SaveGraphicElement(this XmlPartManagerBase partManager, CT_GraphicalObject graphicalObject)

        #region private static void SaveGraphicFrameElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrame graphicalObjectFrame)

        /// <summary>
        /// Writes nvGraphicFramePr, xfrm and graphic in that order. The xfrm uses the
        /// drawing-properties writer, matching the reader LoadXfrmElement uses for frames.
        /// </summary>
        private static void SaveGraphicFrameElement(
            this XmlPartManagerBase partManager,
            CT_GraphicalObjectFrame graphicalObjectFrame)
        {
            if (graphicalObjectFrame == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteGraphicFrameElement(partManager,
                graphicalObjectFrame.Macro,
                graphicalObjectFrame.FPublished
            );

            SaveNvGraphicFramePrElement(partManager, graphicalObjectFrame.NvGraphicFramePr);
            SaveXfrmElement(partManager, graphicalObjectFrame.Xfrm, partManager.DocumentManager.DrawingPropertiesNamespace.WriteXfrmElement);
            SaveGraphicElement(partManager, graphicalObjectFrame.Graphic);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGraphicFrameElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrame graphicalObjectFrame)

        #region private static void SaveGraphicFrameLocksElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrameLocking graphicalObjectFrameLocking)

        /// <summary>
        /// Writes six lock flags, including noDrilldown. The element is written through
        /// DrawingMLMain.
        /// </summary>
        private static void SaveGraphicFrameLocksElement(
            this XmlPartManagerBase partManager,
            CT_GraphicalObjectFrameLocking graphicalObjectFrameLocking)
        {
            if (graphicalObjectFrameLocking == null)
                return;

            DrawingMLMain.WriteGraphicFrameLocksElement(partManager,
                graphicalObjectFrameLocking.NoGrp,
                graphicalObjectFrameLocking.NoDrilldown,
                graphicalObjectFrameLocking.NoSelect,
                graphicalObjectFrameLocking.NoChangeAspect,
                graphicalObjectFrameLocking.NoMove,
                graphicalObjectFrameLocking.NoResize
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGraphicFrameLocksElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrameLocking graphicalObjectFrameLocking)

        #region private static void SaveGrayElement(this XmlPartManagerBase partManager, ColorTransform_Gray gray)

        /// <summary>
        /// Writes an attribute-free gray element.
        /// </summary>
        private static void SaveGrayElement(this XmlPartManagerBase partManager, ColorTransform_Gray gray)
        {
            if (gray == null)
                return;

            DrawingMLMain.WriteGrayElement(partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGrayElement(this XmlPartManagerBase partManager, ColorTransform_Gray gray)

        #region private static void SaveGreenElement(this XmlPartManagerBase partManager, ColorTransform_Green green)

        /// <summary>
        /// Writes green with its ST_Percentage val.
        /// </summary>
        private static void SaveGreenElement(this XmlPartManagerBase partManager, ColorTransform_Green green)
        {
            if (green == null)
                return;

            DrawingMLMain.WriteGreenElement(partManager,
                green.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGreenElement(this XmlPartManagerBase partManager, ColorTransform_Green green)

        #region private static void SaveGreenModElement(this XmlPartManagerBase partManager, ColorTransform_GreenMod greenMod)

        /// <summary>
        /// Writes greenMod with its ST_Percentage val.
        /// </summary>
        private static void SaveGreenModElement(this XmlPartManagerBase partManager, ColorTransform_GreenMod greenMod)
        {
            if (greenMod == null)
                return;

            DrawingMLMain.WriteGreenModElement(partManager,
                greenMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGreenModElement(this XmlPartManagerBase partManager, ColorTransform_GreenMod greenMod)

        #region private static void SaveGreenOffElement(this XmlPartManagerBase partManager, ColorTransform_GreenOff greenOff)

        /// <summary>
        /// Writes greenOff with its ST_Percentage val.
        /// </summary>
        private static void SaveGreenOffElement(this XmlPartManagerBase partManager, ColorTransform_GreenOff greenOff)
        {
            if (greenOff == null)
                return;

            DrawingMLMain.WriteGreenOffElement(partManager,
                greenOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGreenOffElement(this XmlPartManagerBase partManager, ColorTransform_GreenOff greenOff)

        #region private static void SaveGrpSpElement(this XmlPartManagerBase partManager, CT_GroupShape groupShape)

        /// <summary>
        /// Writes the group's non-visual part and properties first, then every entry of Shapes
        /// through the visitor. Nested groups recurse back into this method, so the depth of the
        /// written tree follows the model.
        /// </summary>
        private static void SaveGrpSpElement(this XmlPartManagerBase partManager, CT_GroupShape groupShape)
        {
            if (groupShape == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteGrpSpElement(partManager);

            SaveNvGrpSpPrElement(partManager, groupShape.NvGrpSpPr);
            SaveGrpSpPrElement(partManager, groupShape.GrpSpPr);

            groupShape.Shapes.ForEach(s => s.Accept(DrawingSerializationHelper.Instance, partManager));

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGrpSpElement(this XmlPartManagerBase partManager, CT_GroupShape groupShape)

        #region private static void SaveGrpSpLocksElement(this XmlPartManagerBase partManager, CT_GroupLocking groupLocking)

        /// <summary>
        /// Passes the seven group lock flags back in the order LoadGrpSpLocksElement reads them.
        /// </summary>
        private static void SaveGrpSpLocksElement(this XmlPartManagerBase partManager, CT_GroupLocking groupLocking)
        {
            if (groupLocking == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteGrpSpLocksElement(partManager,
                groupLocking.NoGrp,
                groupLocking.NoUngrp,
                groupLocking.NoSelect,
                groupLocking.NoRot,
                groupLocking.NoChangeAspect,
                groupLocking.NoMove,
                groupLocking.NoResize
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGrpSpLocksElement(this XmlPartManagerBase partManager, CT_GroupLocking groupLocking)

        #region private static void SaveGrpSpPrElement(this XmlPartManagerBase partManager, CT_GroupShapeProperties groupShapeProperties)

        /// <summary>
        /// Writes bwMode, then the group transform and then the fill, the order the schema sequence
        /// gives.
        /// </summary>
        private static void SaveGrpSpPrElement(
            this XmlPartManagerBase partManager,
            CT_GroupShapeProperties groupShapeProperties)
        {
            if (groupShapeProperties == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteGrpSpPrElement(partManager,
                groupShapeProperties.BwMode
            );

            // Xfrm here resolves to the CT_GroupTransform2D overload, which also writes chOff and
            // chExt.
            SaveXfrmElement(partManager, groupShapeProperties.Xfrm);

            if (groupShapeProperties.Fill != null)
                groupShapeProperties.Fill.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveGrpSpPrElement(this XmlPartManagerBase partManager, CT_GroupShapeProperties groupShapeProperties)

        #region private static void SaveHeadEndElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties)

        /// <summary>
        /// Delegates to the shared line-end helper with the headEnd writer.
        /// </summary>
        private static void SaveHeadEndElement(
            this XmlPartManagerBase partManager,
            CT_LineEndProperties lineEndProperties)
        {
            partManager.SaveCT_LineEndPropertiesElement(lineEndProperties,
                DrawingMLMain.WriteHeadEndElement);
        }

        #endregion // #region private static void SaveHeadEndElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties)

        #region private static void SaveHueElement(this XmlPartManagerBase partManager, ColorTransform_Hue hue)

        /// <summary>
        /// Writes hue with its angle val.
        /// </summary>
        private static void SaveHueElement(this XmlPartManagerBase partManager, ColorTransform_Hue hue)
        {
            if (hue == null)
                return;

            DrawingMLMain.WriteHueElement(partManager,
                hue.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveHueElement(this XmlPartManagerBase partManager, ColorTransform_Hue hue)

        #region private static void SaveHueModElement(this XmlPartManagerBase partManager, ColorTransform_HueMod hueMod)

        /// <summary>
        /// Writes hueMod with its percentage val.
        /// </summary>
        private static void SaveHueModElement(this XmlPartManagerBase partManager, ColorTransform_HueMod hueMod)
        {
            if (hueMod == null)
                return;

            DrawingMLMain.WriteHueModElement(partManager,
                hueMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveHueModElement(this XmlPartManagerBase partManager, ColorTransform_HueMod hueMod)

        #region private static void SaveHueOffElement(this XmlPartManagerBase partManager, ColorTransform_HueOff hueOff)

        /// <summary>
        /// Writes hueOff with its angle val.
        /// </summary>
        private static void SaveHueOffElement(this XmlPartManagerBase partManager, ColorTransform_HueOff hueOff)
        {
            if (hueOff == null)
                return;

            DrawingMLMain.WriteHueOffElement(partManager,
                hueOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveHueOffElement(this XmlPartManagerBase partManager, ColorTransform_HueOff hueOff)

        #region private static void SaveInvElement(this XmlPartManagerBase partManager, ColorTransform_Inv inv)

        /// <summary>
        /// Writes an attribute-free inv element.
        /// </summary>
        private static void SaveInvElement(this XmlPartManagerBase partManager, ColorTransform_Inv inv)
        {
            if (inv == null)
                return;

            DrawingMLMain.WriteInvElement(partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveInvElement(this XmlPartManagerBase partManager, ColorTransform_Inv inv)

        #region private static void SaveLatinElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        /// <summary>
        /// Writes the Latin font's typeface, panose, pitch family and charset.
        /// </summary>
        private static void SaveLatinElement(this XmlPartManagerBase partManager, CT_TextFont textFont)
        {
            if (textFont == null)
                return;

            DrawingMLMain.WriteLatinElement(partManager,
                textFont.Typeface,
                textFont.Panose,
                textFont.PitchFamily,
                textFont.CharsetValue
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLatinElement(this XmlPartManagerBase partManager, CT_TextFont textFont)

        #region private static void SaveLnElement(this XmlPartManagerBase partManager, CT_LineProperties lineProperties)
        
        /// <summary>
        /// Writes the line attributes, then the fill, dash, join, headEnd and tailEnd in the order
        /// the schema sequence gives for line properties. The three polymorphic members go through
        /// the visitor.
        /// </summary>
        private static void SaveLnElement(this XmlPartManagerBase partManager, CT_LineProperties lineProperties)
        {
            if (lineProperties == null)
                return;

            DrawingMLMain.WriteLnElement(partManager,
                lineProperties.W,
                lineProperties.Cap,
                lineProperties.Cmpd,
                lineProperties.Algn
            );

            if (lineProperties.Fill != null)
                lineProperties.Fill.Accept(DrawingSerializationHelper.Instance, partManager);

            if (lineProperties.LineDash != null)
                lineProperties.LineDash.Accept(DrawingSerializationHelper.Instance, partManager);

            if (lineProperties.LineJoin != null)
                lineProperties.LineJoin.Accept(DrawingSerializationHelper.Instance, partManager);

            SaveHeadEndElement(partManager, lineProperties.HeadEnd);
            SaveTailEndElement(partManager, lineProperties.TailEnd);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLnElement(this XmlPartManagerBase partManager, CT_LineProperties lineProperties)

        #region private static void SaveLnRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        /// <summary>
        /// Writes the line style index, then the optional colour through the visitor.
        /// </summary>
        private static void SaveLnRefElement(
            this XmlPartManagerBase partManager,
            CT_StyleMatrixReference styleMatrixReference)
        {
            if (styleMatrixReference == null)
                return;

            DrawingMLMain.WriteLnRefElement(partManager,
                styleMatrixReference.Idx
            );

            if (styleMatrixReference.Color != null)
                styleMatrixReference.Color.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLnRefElement(this XmlPartManagerBase partManager, CT_StyleMatrixReference styleMatrixReference)

        #region private static void SaveLumElement(this XmlPartManagerBase partManager, ColorTransform_Lum lum)

        /// <summary>
        /// Writes lum with its ST_Percentage val.
        /// </summary>
        private static void SaveLumElement(this XmlPartManagerBase partManager, ColorTransform_Lum lum)
        {
            if (lum == null)
                return;

            DrawingMLMain.WriteLumElement(partManager,
                lum.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLumElement(this XmlPartManagerBase partManager, ColorTransform_Lum lum)

        #region private static void SaveLumModElement(this XmlPartManagerBase partManager, ColorTransform_LumMod lumMod)

        /// <summary>
        /// Writes lumMod with its ST_Percentage val.
        /// </summary>
        private static void SaveLumModElement(this XmlPartManagerBase partManager, ColorTransform_LumMod lumMod)
        {
            if (lumMod == null)
                return;

            DrawingMLMain.WriteLumModElement(partManager,
                lumMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLumModElement(this XmlPartManagerBase partManager, ColorTransform_LumMod lumMod)

        #region private static void SaveLumOffElement(this XmlPartManagerBase partManager, ColorTransform_LumOff lumOff)

        /// <summary>
        /// Writes lumOff with its ST_Percentage val.
        /// </summary>
        private static void SaveLumOffElement(this XmlPartManagerBase partManager, ColorTransform_LumOff lumOff)
        {
            if (lumOff == null)
                return;

            DrawingMLMain.WriteLumOffElement(partManager,
                lumOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveLumOffElement(this XmlPartManagerBase partManager, ColorTransform_LumOff lumOff)

        #region private static void SaveNoFillElement(this XmlPartManagerBase partManager, CT_NoFillProperties noFillProperties)

        /// <summary>
        /// Writes an empty noFill element. The object is only a marker and carries no data.
        /// </summary>
        private static void SaveNoFillElement(
            this XmlPartManagerBase partManager,
            CT_NoFillProperties noFillProperties)
        {
            if (noFillProperties == null)
                return;

            DrawingMLMain.WriteNoFillElement(partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNoFillElement(this XmlPartManagerBase partManager, CT_NoFillProperties noFillProperties)

        #region private static void SaveNvCxnSpPrElement(this XmlPartManagerBase partManager, CT_ConnectorNonVisual connectorNonVisual)

        /// <summary>
        /// Writes cNvPr and then cNvCxnSpPr inside the connector's non-visual container.
        /// </summary>
        private static void SaveNvCxnSpPrElement(
            this XmlPartManagerBase partManager,
            CT_ConnectorNonVisual connectorNonVisual)
        {
            if (connectorNonVisual == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteNvCxnSpPrElement(partManager);

            SaveCNvPrElement(partManager, connectorNonVisual.CNvPr);
            SaveCNvCxnSpPrElement(partManager, connectorNonVisual.CNvCxnSpPr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNvCxnSpPrElement(this XmlPartManagerBase partManager, CT_ConnectorNonVisual connectorNonVisual)

        #region private static void SaveNvGraphicFramePrElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrameNonVisual graphicalObjectFrameNonVisual)

        /// <summary>
        /// Writes cNvPr and then cNvGraphicFramePr inside the frame's non-visual container.
        /// </summary>
        private static void SaveNvGraphicFramePrElement(
            this XmlPartManagerBase partManager,
            CT_GraphicalObjectFrameNonVisual graphicalObjectFrameNonVisual)
        {
            if (graphicalObjectFrameNonVisual == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteNvGraphicFramePrElement(partManager);

            SaveCNvPrElement(partManager, graphicalObjectFrameNonVisual.CNvPr);
            SaveCNvGraphicFramePrElement(partManager, graphicalObjectFrameNonVisual.CNvGraphicFramePr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNvGraphicFramePrElement(this XmlPartManagerBase partManager, CT_GraphicalObjectFrameNonVisual graphicalObjectFrameNonVisual)

        #region private static void SaveNvGrpSpPrElement(this XmlPartManagerBase partManager, CT_GroupShapeNonVisual groupShapeNonVisual)

        /// <summary>
        /// Writes cNvPr and then cNvGrpSpPr inside the group's non-visual container.
        /// </summary>
        private static void SaveNvGrpSpPrElement(
            this XmlPartManagerBase partManager,
            CT_GroupShapeNonVisual groupShapeNonVisual)
        {
            if (groupShapeNonVisual == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteNvGrpSpPrElement(partManager);

            SaveCNvPrElement(partManager, groupShapeNonVisual.CNvPr);
            SaveCNvGrpSpPrElement(partManager, groupShapeNonVisual.CNvGrpSpPr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNvGrpSpPrElement(this XmlPartManagerBase partManager, CT_GroupShapeNonVisual groupShapeNonVisual)

        #region private static void SaveNvPicPrElement(this XmlPartManagerBase partManager, CT_PictureNonVisual pictureNonVisual)

        /// <summary>
        /// Writes cNvPr and then cNvPicPr inside the picture's non-visual container.
        /// </summary>
        private static void SaveNvPicPrElement(
            this XmlPartManagerBase partManager,
            CT_PictureNonVisual pictureNonVisual)
        {
            if (pictureNonVisual == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteNvPicPrElement(partManager);

            SaveCNvPrElement(partManager, pictureNonVisual.CNvPr);
            SaveCNvPicPrElement(partManager, pictureNonVisual.CNvPicPr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNvPicPrElement(this XmlPartManagerBase partManager, CT_PictureNonVisual pictureNonVisual)

        #region private static void SaveNvSpPrElement(this XmlPartManagerBase partManager, CT_ShapeNonVisual shapeNonVisual)

        /// <summary>
        /// Writes cNvPr and then cNvSpPr inside the shape's non-visual container.
        /// </summary>
        private static void SaveNvSpPrElement(
            this XmlPartManagerBase partManager,
            CT_ShapeNonVisual shapeNonVisual)
        {
            if (shapeNonVisual == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteNvSpPrElement(partManager);

            SaveCNvPrElement(partManager, shapeNonVisual.CNvPr);
            SaveCNvSpPrElement(partManager, shapeNonVisual.CNvSpPr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveNvSpPrElement(this XmlPartManagerBase partManager, CT_ShapeNonVisual shapeNonVisual)

        #region private static void SaveOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)

        /// <summary>
        /// Writes the offset x and y of a transform.
        /// </summary>
        private static void SaveOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)
        {
            if (point2D == null)
                return;

            DrawingMLMain.WriteOffElement(partManager,
                point2D.X,
                point2D.Y
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveOffElement(this XmlPartManagerBase partManager, CT_Point2D point2D)

        #region private static void SavePElement(this XmlPartManagerBase partManager, CT_TextParagraph textParagraph)

        /// <summary>
        /// Writes pPr first, then each run in list order through the visitor.
        /// </summary>
        private static void SavePElement(this XmlPartManagerBase partManager, CT_TextParagraph textParagraph)
        {
            if (textParagraph == null)
                return;

            DrawingMLMain.WritePElement(partManager);

            SavePPrElement(partManager, textParagraph.PPr);

            textParagraph.R.ForEach(r => r.Accept(DrawingSerializationHelper.Instance, partManager));

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SavePElement(this XmlPartManagerBase partManager, CT_TextParagraph textParagraph)

        #region private static void SavePicElement(this XmlPartManagerBase partManager, CT_Picture picture)

        /// <summary>
        /// Writes nvPicPr, blipFill and spPr in order. Passing true selects the picture's namespace
        /// writer for blipFill, matching the picture branch of LoadBlipFillElement.
        /// </summary>
        private static void SavePicElement(this XmlPartManagerBase partManager, CT_Picture picture)
        {
            if (picture == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WritePicElement(partManager, picture.Macro, picture.FPublished);

            SaveNvPicPrElement(partManager, picture.NvPicPr);
            SaveBlipFillElement(partManager, picture.BlipFill, true);
            SaveSpPrElement(partManager, picture.SpPr);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SavePicElement(this XmlPartManagerBase partManager, CT_Picture picture)

        #region private static void SavePicLocksElement(this XmlPartManagerBase partManager, CT_PictureLocking pictureLocking)

        /// <summary>
        /// Passes the eleven picture lock flags back in the order LoadPicLocksElement reads them.
        /// </summary>
        private static void SavePicLocksElement(this XmlPartManagerBase partManager, CT_PictureLocking pictureLocking)
        {
            if (pictureLocking == null)
                return;

            DrawingMLMain.WritePicLocksElement(partManager,
                pictureLocking.NoGrp,
                pictureLocking.NoSelect,
                pictureLocking.NoRot,
                pictureLocking.NoChangeAspect,
                pictureLocking.NoMove,
                pictureLocking.NoResize,
                pictureLocking.NoEditPoints,
                pictureLocking.NoAdjustHandles,
                pictureLocking.NoChangeArrowheads,
                pictureLocking.NoChangeShapeType,
                pictureLocking.NoCrop
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SavePicLocksElement(this XmlPartManagerBase partManager, CT_PictureLocking pictureLocking)

        #region private static void SavePPrElement(this XmlPartManagerBase partManager, CT_TextParagraphProperties textParagraphProperties)

        /// <summary>
        /// Passes the eleven paragraph properties back in the order LoadPPrElement reads them.
        /// </summary>
        private static void SavePPrElement(
            this XmlPartManagerBase partManager,
            CT_TextParagraphProperties textParagraphProperties)
        {
            if (textParagraphProperties == null)
                return;

            DrawingMLMain.WritePPrElement(partManager,
                textParagraphProperties.MarL,
                textParagraphProperties.MarR,
                textParagraphProperties.Lvl,
                textParagraphProperties.Indent,
                textParagraphProperties.Algn,
                textParagraphProperties.DefTabSz,
                textParagraphProperties.Rtl,
                textParagraphProperties.EaLnBrk,
                textParagraphProperties.FontAlgn,
                textParagraphProperties.LatinLnBrk,
                textParagraphProperties.HangingPunct
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SavePPrElement(this XmlPartManagerBase partManager, CT_TextParagraphProperties textParagraphProperties)

        #region private static void SavePrstGeomElement(this XmlPartManagerBase partManager, CT_PresetGeometry2D presetGeometry2D)

        /// <summary>
        /// Writes the preset type, then its avLst if one exists.
        /// </summary>
        private static void SavePrstGeomElement(this XmlPartManagerBase partManager, CT_PresetGeometry2D presetGeometry2D)
        {
            if (presetGeometry2D == null)
                return;

            DrawingMLMain.WritePrstGeomElement(partManager,
                presetGeometry2D.Prst
            );

            SaveAvLstElement(partManager, presetGeometry2D.AvLst);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SavePrstGeomElement(this XmlPartManagerBase partManager, CT_PresetGeometry2D presetGeometry2D)

        #region private static void SaveRedElement(this XmlPartManagerBase partManager, ColorTransform_Red red)

        /// <summary>
        /// Writes red with its ST_Percentage val.
        /// </summary>
        private static void SaveRedElement(this XmlPartManagerBase partManager, ColorTransform_Red red)
        {
            if (red == null)
                return;

            DrawingMLMain.WriteRedElement(partManager,
                red.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveRedElement(this XmlPartManagerBase partManager, ColorTransform_Red red)

        #region private static void SaveRedModElement(this XmlPartManagerBase partManager, ColorTransform_RedMod redMod)

        /// <summary>
        /// Writes redMod with its ST_Percentage val.
        /// </summary>
        private static void SaveRedModElement(this XmlPartManagerBase partManager, ColorTransform_RedMod redMod)
        {
            if (redMod == null)
                return;

            DrawingMLMain.WriteRedModElement(partManager,
                redMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveRedModElement(this XmlPartManagerBase partManager, ColorTransform_RedMod redMod)

        #region private static void SaveRedOffElement(this XmlPartManagerBase partManager, ColorTransform_RedOff redOff)

        /// <summary>
        /// Writes redOff with its ST_Percentage val.
        /// </summary>
        private static void SaveRedOffElement(this XmlPartManagerBase partManager, ColorTransform_RedOff redOff)
        {
            if (redOff == null)
                return;

            DrawingMLMain.WriteRedOffElement(partManager,
                redOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveRedOffElement(this XmlPartManagerBase partManager, ColorTransform_RedOff redOff)

        #region private static void SaveRElement(this XmlPartManagerBase partManager, CT_RegularTextRun regularTextRun)

        /// <summary>
        /// Writes r, its optional rPr, then a t element holding the text. t is opened by
        /// WriteTElement, so it needs its own end element before the run's.
        /// </summary>
        private static void SaveRElement(this XmlPartManagerBase partManager, CT_RegularTextRun regularTextRun)
        {
            if (regularTextRun == null)
                return;

            DrawingMLMain.WriteRElement(partManager);

            SaveRPrElement(partManager, regularTextRun.RPr);
            DrawingMLMain.WriteTElement(partManager,
                regularTextRun.T
            );

            // This first end element closes t; the next one closes r.
            partManager.XmlWriteManager.WriteEndElement();

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveRElement(this XmlPartManagerBase partManager, CT_RegularTextRun regularTextRun)

        #region private static void SaveRPrElement(this XmlPartManagerBase partManager, CT_TextCharacterProperties textCharacterProperties)

        /// <summary>
        /// Writes the nineteen run attributes, then ln, fill, latin, ea and cs in the order the
        /// schema sequence gives for run properties.
        /// </summary>
        private static void SaveRPrElement(
            this XmlPartManagerBase partManager,
            CT_TextCharacterProperties textCharacterProperties)
        {
            if (textCharacterProperties == null)
                return;

            DrawingMLMain.WriteRPrElement(partManager,
                textCharacterProperties.Kumimoji,
                textCharacterProperties.Lang,
                textCharacterProperties.AltLang,
                textCharacterProperties.Sz != null ? (ST_TextFontSize?)textCharacterProperties.Sz : null,
                textCharacterProperties.B,
                textCharacterProperties.I,
                textCharacterProperties.U,
                textCharacterProperties.Strike,
                textCharacterProperties.Kern,
                textCharacterProperties.Cap,
                textCharacterProperties.Spc,
                textCharacterProperties.NormalizeH,
                textCharacterProperties.Baseline,
                textCharacterProperties.NoProof,
                textCharacterProperties.Dirty,
                textCharacterProperties.Err,
                textCharacterProperties.SmtClean,
                textCharacterProperties.SmtId,
                textCharacterProperties.Bmk
            );

            SaveLnElement(partManager, textCharacterProperties.Ln);
            if (textCharacterProperties.Fill != null)
                textCharacterProperties.Fill.Accept(DrawingSerializationHelper.Instance, partManager);
            SaveLatinElement(partManager, textCharacterProperties.Latin);
            SaveEaElement(partManager, textCharacterProperties.Ea);
            SaveCsElement(partManager, textCharacterProperties.Cs);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveRPrElement(this XmlPartManagerBase partManager, CT_TextCharacterProperties textCharacterProperties)

        #region private static void SaveSatElement(this XmlPartManagerBase partManager, ColorTransform_Sat sat)

        /// <summary>
        /// Writes sat with its ST_Percentage val.
        /// </summary>
        private static void SaveSatElement(this XmlPartManagerBase partManager, ColorTransform_Sat sat)
        {
            if (sat == null)
                return;

            DrawingMLMain.WriteSatElement(partManager,
                sat.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSatElement(this XmlPartManagerBase partManager, ColorTransform_Sat sat)

        #region private static void SaveSatModElement(this XmlPartManagerBase partManager, ColorTransform_SatMod satMod)

        /// <summary>
        /// Writes satMod with its ST_Percentage val.
        /// </summary>
        private static void SaveSatModElement(this XmlPartManagerBase partManager, ColorTransform_SatMod satMod)
        {
            if (satMod == null)
                return;

            DrawingMLMain.WriteSatModElement(partManager,
                satMod.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSatModElement(this XmlPartManagerBase partManager, ColorTransform_SatMod satMod)

        #region private static void SaveSatOffElement(this XmlPartManagerBase partManager, ColorTransform_SatOff satOff)

        /// <summary>
        /// Writes satOff with its ST_Percentage val.
        /// </summary>
        private static void SaveSatOffElement(this XmlPartManagerBase partManager, ColorTransform_SatOff satOff)
        {
            if (satOff == null)
                return;

            DrawingMLMain.WriteSatOffElement(partManager,
                satOff.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSatOffElement(this XmlPartManagerBase partManager, ColorTransform_SatOff satOff)

        #region private static void SaveSchemeClrElement(this XmlPartManagerBase partManager, CT_SchemeColor solidSchemeColor)

        /// <summary>
        /// Writes the scheme colour value, then each transform in list order through the visitor,
        /// so the transforms keep their load order.
        /// </summary>
        private static void SaveSchemeClrElement(
            this XmlPartManagerBase partManager,
            CT_SchemeColor solidSchemeColor)
        {
            if (solidSchemeColor == null)
                return;

            DrawingMLMain.WriteSchemeClrElement(partManager,
                solidSchemeColor.Value
            );

            solidSchemeColor.ColorTransforms.ForEach(t => t.Accept(DrawingSerializationHelper.Instance, partManager));

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSchemeClrElement(this XmlPartManagerBase partManager, CT_SchemeColor solidSchemeColor)

        #region public static void SaveGraphicalObjectContent(this XmlPartManagerBase partManager, IGraphicalObjectContent content)
            
        /// <summary>
        /// Public entry point that writes any graphical content, such as a shape, picture, group,
        /// connector, frame or alternate content, through the visitor. null writes nothing.
        /// </summary>
        public static void SaveGraphicalObjectContent(this XmlPartManagerBase partManager, IGraphicalObjectContent content)
        {
            if (content == null)
                return;

            content.Accept(DrawingSerializationHelper.Instance, partManager);
        }

        #endregion // #region public static void SaveGraphicalObjectContent(this XmlPartManagerBase partManager, IGraphicalObjectContent content)
        
        #region private static void SaveSolidFillElement(this XmlPartManagerBase partManager, CT_SolidFillProperties solidFillProperties)

        /// <summary>
        /// Writes solidFill around its optional colour, which the visitor sends to the matching
        /// colour saver.
        /// </summary>
        private static void SaveSolidFillElement(
            this XmlPartManagerBase partManager,
            CT_SolidFillProperties solidFillProperties)
        {
            if (solidFillProperties == null)
                return;

            DrawingMLMain.WriteSolidFillElement(partManager);

            if (solidFillProperties.Value != null)
                solidFillProperties.Value.Accept(DrawingSerializationHelper.Instance, partManager);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSolidFillElement(this XmlPartManagerBase partManager, CT_SolidFillProperties solidFillProperties)
        
        #region private static void SaveSpElement(this XmlPartManagerBase partManager, CT_Shape shape)

        /// <summary>
        /// Writes the shape's attributes, then nvSpPr, spPr, style and txBody in that order.
        /// </summary>
        private static void SaveSpElement(this XmlPartManagerBase partManager, CT_Shape shape)
        {
            if (shape == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteSpElement(partManager,
                shape.Macro,
                shape.Textlink,
                shape.FLocksText,
                shape.FPublished
            );

            SaveNvSpPrElement(partManager, shape.NvSpPr);
            SaveSpPrElement(partManager, shape.SpPr);
            SaveStyleElement(partManager, shape.Style);
            SaveTxBodyElement(partManager, shape.TxBody);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSpElement(this XmlPartManagerBase partManager, CT_Shape shape)
        
        #region private static void SaveSpLocksElement(this XmlPartManagerBase partManager, CT_ShapeLocking shapeLocking)

        /// <summary>
        /// Passes the eleven shape lock flags back in the order LoadSpLocksElement reads them.
        /// </summary>
        private static void SaveSpLocksElement(this XmlPartManagerBase partManager, CT_ShapeLocking shapeLocking)
        {
            if (shapeLocking == null)
                return;

            DrawingMLMain.WriteSpLocksElement(partManager,
                shapeLocking.NoGrp,
                shapeLocking.NoSelect,
                shapeLocking.NoRot,
                shapeLocking.NoChangeAspect,
                shapeLocking.NoMove,
                shapeLocking.NoResize,
                shapeLocking.NoEditPoints,
                shapeLocking.NoAdjustHandles,
                shapeLocking.NoChangeArrowheads,
                shapeLocking.NoChangeShapeType,
                shapeLocking.NoTextEdit
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSpLocksElement(this XmlPartManagerBase partManager, CT_ShapeLocking shapeLocking)

        #region private static void SaveSpPrElement(this XmlPartManagerBase partManager, CT_ShapeProperties shapeProperties)

        /// <summary>
        /// Writes bwMode, then xfrm through DrawingMLMain, geometry, fill and ln in schema order.
        /// Geometry and fill go through the visitor.
        /// </summary>
        private static void SaveSpPrElement(
            this XmlPartManagerBase partManager,
            CT_ShapeProperties shapeProperties)
        {
            if (shapeProperties == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteSpPrElement(partManager,
                shapeProperties.BwMode
            );

            SaveXfrmElement(partManager, shapeProperties.Xfrm, DrawingMLMain.WriteXfrmElement);

            if (shapeProperties.Geom != null)
                shapeProperties.Geom.Accept(DrawingSerializationHelper.Instance, partManager);

            if (shapeProperties.Fill != null)
                shapeProperties.Fill.Accept(DrawingSerializationHelper.Instance, partManager);

            SaveLnElement(partManager, shapeProperties.Ln);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSpPrElement(this XmlPartManagerBase partManager, CT_ShapeProperties shapeProperties)

        #region private static void SaveSrcRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)

        /// <summary>
        /// Delegates to SaveCT_RelativeRectElement with the srcRect writer.
        /// </summary>
        private static void SaveSrcRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)
        {
            partManager.SaveCT_RelativeRectElement(relativeRect,
                DrawingMLMain.WriteSrcRectElement);
        }

        #endregion // #region private static void SaveSrcRectElement(this XmlPartManagerBase partManager, CT_RelativeRect relativeRect)

        #region private static void SaveShadeElement(this XmlPartManagerBase partManager, ColorTransform_Shade shade)

        /// <summary>
        /// Writes shade with its val.
        /// </summary>
        private static void SaveShadeElement(this XmlPartManagerBase partManager, ColorTransform_Shade shade)
        {
            if (shade == null)
                return;

            DrawingMLMain.WriteShadeElement(partManager,
                shade.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveShadeElement(this XmlPartManagerBase partManager, ColorTransform_Shade shade)
        
        #region private static void SaveSrgbClrElement(this XmlPartManagerBase partManager, CT_SRgbColor srgbColor)

        /// <summary>
        /// Writes the hex RGB value, then each transform in list order.
        /// </summary>
        private static void SaveSrgbClrElement(this XmlPartManagerBase partManager, CT_SRgbColor srgbColor)
        {
            if (srgbColor == null)
                return;

            DrawingMLMain.WriteSrgbClrElement(partManager,
                srgbColor.Value
            );

            srgbColor.ColorTransforms.ForEach(t => t.Accept(DrawingSerializationHelper.Instance, partManager));

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSrgbClrElement(this XmlPartManagerBase partManager, CT_SRgbColor srgbColor)
        
        #region private static void SaveStCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)

        /// <summary>
        /// Writes the start connection's id and idx.
        /// </summary>
        private static void SaveStCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)
        {
            if (connection == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteStCxnElement(partManager,
                connection.Id,
                connection.Idx
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveStCxnElement(this XmlPartManagerBase partManager, CT_Connection connection)
        
        #region private static void SaveStretchElement(this XmlPartManagerBase partManager, CT_StretchInfoProperties stretchInfoProperties)

        /// <summary>
        /// Writes stretch around its optional fillRect.
        /// </summary>
        private static void SaveStretchElement(
            this XmlPartManagerBase partManager,
            CT_StretchInfoProperties stretchInfoProperties)
        {
            if (stretchInfoProperties == null)
                return;

            DrawingMLMain.WriteStretchElement(partManager);

            SaveFillRectElement(partManager, stretchInfoProperties.FillRect);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveStretchElement(this XmlPartManagerBase partManager, CT_StretchInfoProperties stretchInfoProperties)
        
        #region private static void SaveStyleElement(this XmlPartManagerBase partManager, CT_ShapeStyle shapeStyle)

        /// <summary>
        /// Writes lnRef, fillRef, effectRef and fontRef in the order the schema sequence gives. Any
        /// of them may be null and is then skipped.
        /// </summary>
        private static void SaveStyleElement(this XmlPartManagerBase partManager, CT_ShapeStyle shapeStyle)
        {
            if (shapeStyle == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteStyleElement(partManager);

            SaveLnRefElement(partManager, shapeStyle.LnRef);
            SaveFillRefElement(partManager, shapeStyle.FillRef);
            SaveEffectRefElement(partManager, shapeStyle.EffectRef);
            SaveFontRefElement(partManager, shapeStyle.FontRef);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveStyleElement(this XmlPartManagerBase partManager, CT_ShapeStyle shapeStyle)
        
        #region private static void SaveSysClrElement(this XmlPartManagerBase partManager, CT_SysColor sysColor)

        /// <summary>
        /// Writes the system colour value with lastClr, then each transform in list order.
        /// </summary>
        private static void SaveSysClrElement(this XmlPartManagerBase partManager, CT_SysColor sysColor)
        {
            if (sysColor == null)
                return;

            DrawingMLMain.WriteSysClrElement(partManager,
                sysColor.Value,
                sysColor.LastColor
            );

            sysColor.ColorTransforms.ForEach(t => t.Accept(DrawingSerializationHelper.Instance, partManager));

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveSysClrElement(this XmlPartManagerBase partManager, CT_SysColor sysColor)
        
        #region private static void SaveTailEndElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties)

        /// <summary>
        /// Delegates to the shared line-end helper with the tailEnd writer.
        /// </summary>
        private static void SaveTailEndElement(
            this XmlPartManagerBase partManager,
            CT_LineEndProperties lineEndProperties)
        {
            partManager.SaveCT_LineEndPropertiesElement(lineEndProperties,
                DrawingMLMain.WriteTailEndElement);
        }

        #endregion // #region private static void SaveTailEndElement(this XmlPartManagerBase partManager, CT_LineEndProperties lineEndProperties)

        #region private static void SaveTintElement(this XmlPartManagerBase partManager, ColorTransform_Tint tint)

        /// <summary>
        /// Writes tint with its val.
        /// </summary>
        private static void SaveTintElement(this XmlPartManagerBase partManager, ColorTransform_Tint tint)
        {
            if (tint == null)
                return;

            DrawingMLMain.WriteTintElement(partManager,
                tint.Value
            );

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveTintElement(this XmlPartManagerBase partManager, ColorTransform_Tint tint)
        
        #region private static void SaveTxBodyElement(this XmlPartManagerBase partManager, CT_TextBody textBody)

        /// <summary>
        /// Writes bodyPr and then every paragraph in list order.
        /// </summary>
        private static void SaveTxBodyElement(this XmlPartManagerBase partManager, CT_TextBody textBody)
        {
            if (textBody == null)
                return;

            partManager.DocumentManager.DrawingPropertiesNamespace.WriteTxBodyElement(partManager);

            SaveBodyPrElement(partManager, textBody.BodyProperties);

            textBody.P.ForEach(partManager.SavePElement);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveTxBodyElement(this XmlPartManagerBase partManager, CT_TextBody textBody)
        
        #region private static void SaveXfrmElement(this XmlPartManagerBase partManager, CT_Transform2D transform2D, Action<XmlPartManagerBase, ST_Angle, bool, bool> writeElementCallback)

        /// <summary>
        /// Writes an ordinary transform with the writer the caller passes: the drawing-properties
        /// writer for graphic frames, DrawingMLMain for shape properties. Offset is written before
        /// extents.
        /// </summary>
        private static void SaveXfrmElement(
            this XmlPartManagerBase partManager,
            CT_Transform2D transform2D,
            Action<XmlPartManagerBase,
            ST_Angle,
            bool,
            bool> writeElementCallback)
        {
            if (transform2D == null)
                return;

            writeElementCallback(partManager,
                transform2D.Rotation,
                transform2D.HorizontalFlip,
                transform2D.VerticalFlip);

            SaveOffElement(partManager, transform2D.Offset);
            SaveExtElement(partManager, transform2D.Extents);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveXfrmElement(this XmlPartManagerBase partManager, CT_Transform2D transform2D, Action<XmlPartManagerBase, ST_Angle, bool, bool> writeElementCallback)
        
        #region private static void SaveXfrmElement(this XmlPartManagerBase partManager, CT_GroupTransform2D groupTransform2D)

        /// <summary>
        /// Writes a group transform with DrawingMLMain: off, ext, chOff and chExt, in that order.
        /// </summary>
        private static void SaveXfrmElement(
            this XmlPartManagerBase partManager,
            CT_GroupTransform2D groupTransform2D)
        {
            if (groupTransform2D == null)
                return;

            DrawingMLMain.WriteXfrmElement(
                partManager,
                groupTransform2D.Rotation,
                groupTransform2D.HorizontalFlip,
                groupTransform2D.VerticalFlip);

            SaveOffElement(partManager, groupTransform2D.Offset);
            SaveExtElement(partManager, groupTransform2D.Extents);
            SaveChOffElement(partManager, groupTransform2D.ChildOffset);
            SaveChExtElement(partManager, groupTransform2D.ChildExtents);

            partManager.XmlWriteManager.WriteEndElement();
        }

        #endregion // #region private static void SaveXfrmElement(this XmlPartManagerBase partManager, CT_GroupTransform2D groupTransform2D)

        #endregion // #region Save*Element methods
        
        /// <summary>
        /// Stateless visitor that turns a polymorphic model member into a call to the matching
        /// Save* method, passing the part manager as the visit argument. Colour transform visits
        /// return false, most other visits return true, and no Accept call in this file reads the
        /// result.
        /// </summary>
        private class DrawingSerializationHelper : IEG_ColorChoiceVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_ColorTransformVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_FillModePropertiesVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_FillPropertiesVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_GeometryVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_LineDashPropertiesVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_LineFillPropertiesVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_LineJoinPropertiesVisitor<XmlPartManagerBase, bool>,
                                                                   IEG_TextRunVisitor<XmlPartManagerBase, bool>,
                                                                   IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>
        {
            /// <summary>
            /// One shared instance serves every save. The class holds no fields, so sharing it
            /// carries no state between calls.
            /// </summary>
            public static readonly DrawingSerializationHelper Instance = new DrawingSerializationHelper();

            #region constructor - DrawingSerializationHelper()

            /// <summary>
            /// The private constructor leaves Instance as the only instance.
            /// </summary>
            private DrawingSerializationHelper()
            {
            }

            #endregion // #region constructor - DrawingSerializationHelper()

            /// <summary>
            /// A scheme colour inside a fill or a style reference is written by
            /// SaveSchemeClrElement.
            /// </summary>
            bool IEG_ColorChoiceVisitor<XmlPartManagerBase, bool>.VisitCT_SchemeColor(CT_SchemeColor value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSchemeClrElement(partManager, value);
                return true;
            }

            /// <summary>
            /// An RGB colour is written by SaveSrgbClrElement.
            /// </summary>
            bool IEG_ColorChoiceVisitor<XmlPartManagerBase, bool>.VisitCT_SRgbColor(CT_SRgbColor value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSrgbClrElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A system colour is written by SaveSysClrElement.
            /// </summary>
            bool IEG_ColorChoiceVisitor<XmlPartManagerBase, bool>.VisitCT_SysColor(CT_SysColor value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSysClrElement(partManager, value);
                return true;
            }

            /// <summary>
            /// Reached from a colour saver's ForEach over its transforms.
            /// </summary>
            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Alpha(ColorTransform_Alpha value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveAlphaElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_AlphaMod(ColorTransform_AlphaMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveAlphaModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_AlphaOff(ColorTransform_AlphaOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveAlphaOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Blue(ColorTransform_Blue value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveBlueElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_BlueMod(ColorTransform_BlueMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveBlueModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_BlueOff(ColorTransform_BlueOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveBlueOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Comp(ColorTransform_Comp value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveCompElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Gray(ColorTransform_Gray value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGrayElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Green(ColorTransform_Green value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGreenElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_GreenMod(ColorTransform_GreenMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGreenModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_GreenOff(ColorTransform_GreenOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGreenOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Hue(ColorTransform_Hue value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveHueElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_HueMod(ColorTransform_HueMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveHueModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_HueOff(ColorTransform_HueOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveHueOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Inv(ColorTransform_Inv value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveInvElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Lum(ColorTransform_Lum value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveLumElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_LumMod(ColorTransform_LumMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveLumModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_LumOff(ColorTransform_LumOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveLumOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Red(ColorTransform_Red value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveRedElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_RedMod(ColorTransform_RedMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveRedModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_RedOff(ColorTransform_RedOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveRedOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Sat(ColorTransform_Sat value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSatElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_SatMod(ColorTransform_SatMod value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSatModElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_SatOff(ColorTransform_SatOff value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSatOffElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Shade(ColorTransform_Shade value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveShadeElement(partManager, value);
                return false;
            }

            bool IEG_ColorTransformVisitor<XmlPartManagerBase, bool>.VisitColorTransform_Tint(ColorTransform_Tint value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveTintElement(partManager, value);
                return false;
            }

            /// <summary>
            /// A stretch fill mode is written by SaveStretchElement from within
            /// SaveBlipFillElement.
            /// </summary>
            bool IEG_FillModePropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_StretchInfoProperties(CT_StretchInfoProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveStretchElement(partManager, value);
                return true;
            }

            bool IEG_FillModePropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_TileInfoProperties(CT_TileInfoProperties value, XmlPartManagerBase partManager)
            {
                return true;
            }

            /// <summary>
            /// Called with isForCT_Picture left false, so blip fills reached through shape
            /// properties use the DrawingMLMain writer.
            /// </summary>
            bool IEG_FillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_BlipFillProperties(CT_BlipFillProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveBlipFillElement(partManager, value);
                return true;
            }

            bool IEG_FillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_GroupFillProperties(CT_GroupFillProperties value, XmlPartManagerBase partManager)
            {
                return true;
            }

            /// <summary>
            /// Used for a noFill held as a shape fill or a text fill.
            /// </summary>
            bool IEG_FillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_NoFillProperties(CT_NoFillProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveNoFillElement(partManager, value);
                return true;
            }

            /// <summary>
            /// Used for a solidFill held as a shape fill or a text fill.
            /// </summary>
            bool IEG_FillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_SolidFillProperties(CT_SolidFillProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSolidFillElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A preset geometry in the shape's Geom slot is written by SavePrstGeomElement.
            /// </summary>
            bool IEG_GeometryVisitor<XmlPartManagerBase, bool>.VisitCT_PresetGeometry2D(CT_PresetGeometry2D value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SavePrstGeomElement(partManager, value);
                return true;
            }

            bool IEG_GeometryVisitor<XmlPartManagerBase, bool>.VisitCT_CustomGeometry2D(CT_CustomGeometry2D value, XmlPartManagerBase partManager)
            {
                return false;
            }

            bool IEG_LineDashPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_DashStopList(CT_DashStopList value, XmlPartManagerBase partManager)
            {
                return true;
            }

            bool IEG_LineDashPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_PresetLineDashProperties(CT_PresetLineDashProperties value, XmlPartManagerBase partManager)
            {
                return true;
            }

            /// <summary>
            /// Same saver as the shape-fill version, reached when the fill sits on line properties.
            /// </summary>
            bool IEG_LineFillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_NoFillProperties(CT_NoFillProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveNoFillElement(partManager, value);
                return true;
            }

            /// <summary>
            /// Same saver as the shape-fill version, reached from SaveLnElement.
            /// </summary>
            bool IEG_LineFillPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_SolidFillProperties(CT_SolidFillProperties value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSolidFillElement(partManager, value);
                return true;
            }

            bool IEG_LineJoinPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_LineJoinBevel(CT_LineJoinBevel value, XmlPartManagerBase partManager)
            {
                return true;
            }

            bool IEG_LineJoinPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_LineJoinMiterProperties(CT_LineJoinMiterProperties value, XmlPartManagerBase partManager)
            {
                return true;
            }

            bool IEG_LineJoinPropertiesVisitor<XmlPartManagerBase, bool>.VisitCT_LineJoinRound(CT_LineJoinRound value, XmlPartManagerBase partManager)
            {
                return true;
            }

            /// <summary>
            /// Each run in a paragraph's R list is written by SaveRElement.
            /// </summary>
            bool IEG_TextRunVisitor<XmlPartManagerBase, bool>.VisitCT_RegularTextRun(CT_RegularTextRun value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveRElement(partManager, value);
                return true;
            }

            /// <summary>
            /// Alternate content is written by SaveAlternateContentElement, which sends its choices
            /// and fallback back through this visitor.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitAlternateGraphicalObjectContent(AlternateGraphicalObjectContent value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveAlternateContentElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A connector in a shape list is written by SaveCxnSpElement.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitCT_Connector(CT_Connector value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveCxnSpElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A graphic frame in a shape list is written by SaveGraphicFrameElement.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitCT_GraphicalObjectFrame(CT_GraphicalObjectFrame value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGraphicFrameElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A nested group is written by SaveGrpSpElement, which comes back here for its own
            /// children.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitCT_GroupShape(CT_GroupShape value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveGrpSpElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A picture in a shape list is written by SavePicElement.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitCT_Picture(CT_Picture value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SavePicElement(partManager, value);
                return true;
            }

            /// <summary>
            /// A shape in a shape list is written by SaveSpElement.
            /// </summary>
            bool IGraphicalObjectContentVisitor<XmlPartManagerBase, bool>.VisitCT_Shape(CT_Shape value, XmlPartManagerBase partManager)
            {
                DrawingPartManagerHelpers.SaveSpElement(partManager, value);
                return true;
            }
        }
    }
}
