/*
 * Classes for DrawingML elements that the load callbacks fill in and the Save methods read back,
 * with one property per attribute or child of the schema type. Drawing content types implement
 * IGraphicalObjectContent: a writer reaches the right Visit method through Accept and asks each
 * object for its strict element name. Fill types dispatch the same way through IEG_FillProperties.
 * AlternateGraphicalObjectContent holds several candidate contents, each with the namespaces it
 * needs, plus a fallback.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// DrawingML elements (CT_*) that no file of the drawing code holds, with the members its load callbacks and Save
	// methods use.

	/// <summary>
	/// mc:AlternateContent holding drawing content: the choices, each with the namespaces it requires, and the fallback.
	/// </summary>
	internal class AlternateGraphicalObjectContent : IGraphicalObjectContent
	{
		/// <summary>
		/// Each entry pairs the namespaces an mc:Choice requires with the content inside it. The
		/// list is built once here and exposed only through a getter, so choices are added to it in
		/// place and keep the order they were added.
		/// </summary>
		private List<Tuple<IEnumerable<XmlNamespaceDefinitionBase>, IGraphicalObjectContent>> _choicesByRequiredNamespaces =
			new List<Tuple<IEnumerable<XmlNamespaceDefinitionBase>, IGraphicalObjectContent>>();

		public List<Tuple<IEnumerable<XmlNamespaceDefinitionBase>, IGraphicalObjectContent>> ChoicesByRequiredNamespaces
		{
			get { return _choicesByRequiredNamespaces; }
		}

		/// <summary>
		/// The content of mc:Fallback; null until set.
		/// </summary>
		public IGraphicalObjectContent FallbackContent { get; set; }

		TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitAlternateGraphicalObjectContent(this, argument);
		}

		/// <summary>
		/// Unlike the other content types, the name does not depend on the manager's drawing
		/// namespace: it is always the markup-compatibility element.
		/// </summary>
		string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
		{
			return MarkupCompatibility2006.AlternateContent;
		}
	}

	internal class CT_AdjPoint2D
	{
	}

	internal class CT_Blip
	{
		/// <summary>
		/// Not nullable: a blip whose compression was never set holds ST_BlipCompression.none, the
		/// enum's first member.
		/// </summary>
		public ST_BlipCompression CState { get; set; }

		public string Embed { get; set; }

		public string Link { get; set; }
	}

	internal class CT_BlipFillProperties : IEG_FillProperties
	{
		public CT_Blip Blip { get; set; }

		/// <summary>
		/// Nullable, so an absent attribute (null) stays distinct from an explicit 0; RotWithShape
		/// follows the same rule.
		/// </summary>
		public uint? Dpi { get; set; }

		public IEG_FillModeProperties FillMode { get; set; }

		public bool? RotWithShape { get; set; }

		public CT_RelativeRect SrcRect { get; set; }

		TResult IEG_FillProperties.Accept<TArg, TResult>(IEG_FillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitCT_BlipFillProperties(this, argument);
		}
	}

	internal class CT_Color
	{
		public EG_ColorChoice Value { get; set; }
	}

	internal class CT_Connection
	{
		public uint Id { get; set; }

		public uint Idx { get; set; }
	}

	internal class CT_Connector : IGraphicalObjectContent, ICT_ShapePropertiesOwner, ICT_ShapeStyleOwner
	{
		/// <summary>
		/// A plain bool that starts false, so an attribute that was never read and an explicit
		/// false look the same.
		/// </summary>
		public bool FPublished { get; set; }

		public string Macro { get; set; }

		public CT_ConnectorNonVisual NvCxnSpPr { get; set; }

		public CT_ShapeProperties SpPr { get; set; }

		public CT_ShapeStyle Style { get; set; }

		TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitCT_Connector(this, argument);
		}

		/// <summary>
		/// Asks the manager, so the qualified name follows the drawing namespace the document uses.
		/// </summary>
		string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
		{
			return manager.DrawingPropertiesNamespace.cxnSp;
		}
	}

	internal class CT_ConnectorLocking
	{
		/// <summary>
		/// Every flag here is a plain bool that starts false, so a new instance has every lock
		/// cleared.
		/// </summary>
		public bool NoAdjustHandles { get; set; }

		public bool NoChangeArrowheads { get; set; }

		public bool NoChangeAspect { get; set; }

		public bool NoChangeShapeType { get; set; }

		public bool NoEditPoints { get; set; }

		public bool NoGrp { get; set; }

		public bool NoMove { get; set; }

		public bool NoResize { get; set; }

		public bool NoRot { get; set; }

		public bool NoSelect { get; set; }
	}

	internal class CT_ConnectorNonVisual : CT_NonVisualBase
	{
		public CT_NonVisualConnectorProperties CNvCxnSpPr { get; set; }
	}

	internal class CT_CustomGeometry2D
	{
	}

	internal class CT_DashStopList
	{
	}

	internal class CT_EmbeddedWAVAudioFile
	{
	}

	internal class CT_FontReference
	{
		public EG_ColorChoice Color { get; set; }

		/// <summary>
		/// Not nullable, so an unset index holds major (0), not none.
		/// </summary>
		public ST_FontCollectionIndex Idx { get; set; }
	}

	internal class CT_GeomGuide
	{
		public string Fmla { get; set; }

		public string Name { get; set; }
	}

	/// <summary>
	/// a:graphic: the graphic data of a graphic frame.
	/// </summary>
	internal class CT_GraphicalObject
	{
		public CT_GraphicalObjectData GraphicData { get; set; }
	}

	/// <summary>
	/// The non-visual properties of a shape, picture, group, connector or graphic frame: all hold cNvPr.
	/// </summary>
	internal abstract class CT_NonVisualBase
	{
		public CT_NonVisualDrawingProps CNvPr { get; set; }
	}

	internal class CT_TextParagraphProperties
	{
		/// <summary>
		/// Every property here is nullable, so each unset attribute stays null and can be told
		/// apart from a set default value.
		/// </summary>
		public ST_TextAlignType? Algn { get; set; }

		public ST_Coordinate32? DefTabSz { get; set; }

		public bool? EaLnBrk { get; set; }

		public ST_TextFontAlignType? FontAlgn { get; set; }

		public bool? HangingPunct { get; set; }

		public ST_TextIndent? Indent { get; set; }

		public bool? LatinLnBrk { get; set; }

		public ST_TextIndentLevelType? Lvl { get; set; }

		public ST_TextMargin? MarL { get; set; }

		public ST_TextMargin? MarR { get; set; }

		public bool? Rtl { get; set; }
	}

	internal class CT_TileInfoProperties
	{
	}

	/// <summary>
	/// Pushed on the context stack for an element whose children are not loaded into the drawing objects (a:extLst).
	/// </summary>
	internal sealed class IgnoreChildrenMarker
	{
		/// <summary>
		/// The constructor is private, so this is the only instance, and a stack entry can be
		/// tested against it by reference.
		/// </summary>
		public static readonly IgnoreChildrenMarker Instance = new IgnoreChildrenMarker();

		private IgnoreChildrenMarker()
		{
		}
	}
}
