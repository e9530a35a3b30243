/*
 * Interfaces that let the drawing model hold a choice of element types behind one property type,
 * and let writers act on the concrete type without type tests. Each group interface has a generic
 * Accept that an element implements by calling the one Visit method for its own type; the argument
 * is passed through and the visitor's result is returned. The matching visitor interface lists one
 * method per allowed element. Adding an element type to a choice therefore means a new Visit
 * method, an implementation of it in each visitor, and an Accept in the new class. The owner
 * interfaces let shared code set shape properties, style or child shapes on any element that has
 * them.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// The DrawingML element groups (EG_*) and choices: each kind of element that can stand in a choice implements the
	// group's interface and dispatches to the matching Visit method of its visitor (DrawingSerializationHelper writes them).

	internal interface IAdjustHandle
	{
	}

	/// <summary>
	/// Lets code set or replace spPr on any element that carries it, such as CT_Connector, through
	/// one reference type.
	/// </summary>
	internal interface ICT_ShapePropertiesOwner
	{
		CT_ShapeProperties SpPr { get; set; }
	}

	/// <summary>
	/// The same for the style element; CT_Connector implements both.
	/// </summary>
	internal interface ICT_ShapeStyleOwner
	{
		CT_ShapeStyle Style { get; set; }
	}

	internal interface IEG_ColorChoice
	{
		/// <summary>
		/// TArg carries caller state into the visit and TResult carries its outcome, so one
		/// interface serves visitors with different inputs and outputs.
		/// </summary>
		TResult Accept<TArg, TResult>(IEG_ColorChoiceVisitor<TArg, TResult> visitor, TArg argument);
	}

	internal interface IEG_ColorChoiceVisitor<TArg, TResult>
	{
		TResult VisitCT_SchemeColor(CT_SchemeColor value, TArg argument);
		TResult VisitCT_SRgbColor(CT_SRgbColor value, TArg argument);
		TResult VisitCT_SysColor(CT_SysColor value, TArg argument);
	}

	internal interface IEG_ColorTransform
	{
		TResult Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument);
	}

	/// <summary>
	/// A transform class calls exactly one of these from its Accept. A visitor must implement every
	/// method, even for transforms it ignores.
	/// </summary>
	internal interface IEG_ColorTransformVisitor<TArg, TResult>
	{
		TResult VisitColorTransform_Alpha(ColorTransform_Alpha value, TArg argument);
		TResult VisitColorTransform_AlphaMod(ColorTransform_AlphaMod value, TArg argument);
		TResult VisitColorTransform_AlphaOff(ColorTransform_AlphaOff value, TArg argument);
		TResult VisitColorTransform_Blue(ColorTransform_Blue value, TArg argument);
		TResult VisitColorTransform_BlueMod(ColorTransform_BlueMod value, TArg argument);
		TResult VisitColorTransform_BlueOff(ColorTransform_BlueOff value, TArg argument);
		TResult VisitColorTransform_Comp(ColorTransform_Comp value, TArg argument);
		TResult VisitColorTransform_Gray(ColorTransform_Gray value, TArg argument);
		TResult VisitColorTransform_Green(ColorTransform_Green value, TArg argument);
		TResult VisitColorTransform_GreenMod(ColorTransform_GreenMod value, TArg argument);
		TResult VisitColorTransform_GreenOff(ColorTransform_GreenOff value, TArg argument);
		TResult VisitColorTransform_Hue(ColorTransform_Hue value, TArg argument);
		TResult VisitColorTransform_HueMod(ColorTransform_HueMod value, TArg argument);
		TResult VisitColorTransform_HueOff(ColorTransform_HueOff value, TArg argument);
		TResult VisitColorTransform_Inv(ColorTransform_Inv value, TArg argument);
		TResult VisitColorTransform_Lum(ColorTransform_Lum value, TArg argument);
		TResult VisitColorTransform_LumMod(ColorTransform_LumMod value, TArg argument);
		TResult VisitColorTransform_LumOff(ColorTransform_LumOff value, TArg argument);
		TResult VisitColorTransform_Red(ColorTransform_Red value, TArg argument);
		TResult VisitColorTransform_RedMod(ColorTransform_RedMod value, TArg argument);
		TResult VisitColorTransform_RedOff(ColorTransform_RedOff value, TArg argument);
		TResult VisitColorTransform_Sat(ColorTransform_Sat value, TArg argument);
		TResult VisitColorTransform_SatMod(ColorTransform_SatMod value, TArg argument);
		TResult VisitColorTransform_SatOff(ColorTransform_SatOff value, TArg argument);
		TResult VisitColorTransform_Shade(ColorTransform_Shade value, TArg argument);
		TResult VisitColorTransform_Tint(ColorTransform_Tint value, TArg argument);
	}

	internal interface IEG_FillModeProperties
	{
		TResult Accept<TArg, TResult>(IEG_FillModePropertiesVisitor<TArg, TResult> visitor, TArg argument);
	}

	internal interface IEG_FillModePropertiesVisitor<TArg, TResult>
	{
		TResult VisitCT_StretchInfoProperties(CT_StretchInfoProperties value, TArg argument);
		TResult VisitCT_TileInfoProperties(CT_TileInfoProperties value, TArg argument);
	}

	internal interface IEG_FillProperties
	{
		TResult Accept<TArg, TResult>(IEG_FillPropertiesVisitor<TArg, TResult> visitor, TArg argument);
	}

	/// <summary>
	/// Four fill kinds can stand as a fill; blip fill is one of them, and CT_BlipFillProperties
	/// dispatches here.
	/// </summary>
	internal interface IEG_FillPropertiesVisitor<TArg, TResult>
	{
		TResult VisitCT_BlipFillProperties(CT_BlipFillProperties value, TArg argument);
		TResult VisitCT_GroupFillProperties(CT_GroupFillProperties value, TArg argument);
		TResult VisitCT_NoFillProperties(CT_NoFillProperties value, TArg argument);
		TResult VisitCT_SolidFillProperties(CT_SolidFillProperties value, TArg argument);
	}

	internal interface IEG_Geometry
	{
		/// <summary>
		/// Geometry is either preset or custom; both come through one property of this type.
		/// </summary>
		TResult Accept<TArg, TResult>(IEG_GeometryVisitor<TArg, TResult> visitor, TArg argument);
	}

	internal interface IEG_GeometryVisitor<TArg, TResult>
	{
		TResult VisitCT_CustomGeometry2D(CT_CustomGeometry2D value, TArg argument);
		TResult VisitCT_PresetGeometry2D(CT_PresetGeometry2D value, TArg argument);
	}

	internal interface IEG_LineDashProperties
	{
		TResult Accept<TArg, TResult>(IEG_LineDashPropertiesVisitor<TArg, TResult> visitor, TArg argument);
	}

	internal interface IEG_LineDashPropertiesVisitor<TArg, TResult>
	{
		TResult VisitCT_DashStopList(CT_DashStopList value, TArg argument);
		TResult VisitCT_PresetLineDashProperties(CT_PresetLineDashProperties value, TArg argument);
	}

	internal interface IEG_LineFillProperties
	{
		TResult Accept<TArg, TResult>(IEG_LineFillPropertiesVisitor<TArg, TResult> visitor, TArg argument);
	}

	/// <summary>
	/// Narrower than the fill visitor: only no fill and solid fill, so a blip or group fill cannot
	/// be held as a line fill.
	/// </summary>
	internal interface IEG_LineFillPropertiesVisitor<TArg, TResult>
	{
		TResult VisitCT_NoFillProperties(CT_NoFillProperties value, TArg argument);
		TResult VisitCT_SolidFillProperties(CT_SolidFillProperties value, TArg argument);
	}

	internal interface IEG_LineJoinProperties
	{
		TResult Accept<TArg, TResult>(IEG_LineJoinPropertiesVisitor<TArg, TResult> visitor, TArg argument);
	}

	internal interface IEG_LineJoinPropertiesVisitor<TArg, TResult>
	{
		TResult VisitCT_LineJoinBevel(CT_LineJoinBevel value, TArg argument);
		TResult VisitCT_LineJoinMiterProperties(CT_LineJoinMiterProperties value, TArg argument);
		TResult VisitCT_LineJoinRound(CT_LineJoinRound value, TArg argument);
	}

	internal interface IEG_TextRun
	{
		TResult Accept<TArg, TResult>(IEG_TextRunVisitor<TArg, TResult> visitor, TArg argument);
	}

	/// <summary>
	/// Only regular runs can be visited; a run of any other type has no Visit method here to reach.
	/// </summary>
	internal interface IEG_TextRunVisitor<TArg, TResult>
	{
		TResult VisitCT_RegularTextRun(CT_RegularTextRun value, TArg argument);
	}

	/// <summary>
	/// A shape, picture, group, connector or graphic frame (or an mc:AlternateContent of them) in a drawing.
	/// </summary>
	internal interface IGraphicalObjectContent
	{
		/// <summary>
		/// A CT_Connector, for example, lands in VisitCT_Connector with the argument passed on
		/// unchanged.
		/// </summary>
		TResult Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument);

		/// <summary>
		/// The strict qualified name of the element that holds the content in the document's drawing namespace.
		/// </summary>
		string GetStrictElementName(OfficeDocumentManager manager);
	}

	/// <summary>
	/// Six content kinds: the five drawing elements plus the AlternateContent wrapper, whose
	/// choices are themselves IGraphicalObjectContent and can be visited in turn.
	/// </summary>
	internal interface IGraphicalObjectContentVisitor<TArg, TResult>
	{
		TResult VisitAlternateGraphicalObjectContent(AlternateGraphicalObjectContent value, TArg argument);
		TResult VisitCT_Connector(CT_Connector value, TArg argument);
		TResult VisitCT_GraphicalObjectFrame(CT_GraphicalObjectFrame value, TArg argument);
		TResult VisitCT_GroupShape(CT_GroupShape value, TArg argument);
		TResult VisitCT_Picture(CT_Picture value, TArg argument);
		TResult VisitCT_Shape(CT_Shape value, TArg argument);
	}

	internal interface IPath2DCommand
	{
		TResult Accept<TArg, TResult>(IPath2DCommandVisitor<TArg, TResult> visitor, TArg argument);
	}

	/// <summary>
	/// One method per path command, so a visitor walking a path handles moves, lines, arcs, both
	/// Bézier kinds and close.
	/// </summary>
	internal interface IPath2DCommandVisitor<TArg, TResult>
	{
		TResult VisitCT_Path2DArcTo(CT_Path2DArcTo value, TArg argument);
		TResult VisitCT_Path2DClose(CT_Path2DClose value, TArg argument);
		TResult VisitCT_Path2DCubicBezierTo(CT_Path2DCubicBezierTo value, TArg argument);
		TResult VisitCT_Path2DLineTo(CT_Path2DLineTo value, TArg argument);
		TResult VisitCT_Path2DMoveTo(CT_Path2DMoveTo value, TArg argument);
		TResult VisitCT_Path2DQuadBezierTo(CT_Path2DQuadBezierTo value, TArg argument);
	}

	/// <summary>
	/// An element that holds shapes (a group shape, or graphic data): the load callbacks add each shape read inside it.
	/// </summary>
	internal interface IShapesOwner
	{
		/// <summary>
		/// The manager is passed on each call rather than stored in the owner.
		/// </summary>
		void AddShape(OfficeDocumentManager manager, IGraphicalObjectContent content);
	}
}
