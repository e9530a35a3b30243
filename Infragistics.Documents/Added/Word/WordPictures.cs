/*
 * Holds a picture's PNG bytes and display size in points, and a VML line's size and colour, and
 * writes them as the content of a run. WordDocumentWriter builds pictures from a BitmapSource,
 * clones each picture or shape when it is added, and records a run whose action calls Write at
 * save time. Picture.Write creates the image part, then writes w:drawing with an inline or
 * anchored DrawingML picture that points at that part. Both Write methods leave their outer
 * element (w:drawing, w:pict) open, because AddRun ends it and then the run.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;

namespace Infragistics.Documents.Word
{
	#region Picture

	/// <summary>
	/// A PNG picture and the size it is shown at, in points (by default its size at 96 dpi).
	/// </summary>
	public abstract class Picture
	{
		/// <summary>
		/// There are 12700 EMUs in a point. For example, a picture 150 pt wide gets cx = 1905000.
		/// </summary>
		private const long EmusPerPoint = 12700;

		/// <summary>
		/// MemberwiseClone copies only the reference, so every clone of a picture shares this byte
		/// array.
		/// </summary>
		private readonly byte[] _png;
		private double _width;
		private double _height;

		/// <summary>
		/// Width and height are in points. The WordDocumentWriter factories pass the bitmap's width
		/// and height times 0.75, so 200 by 100 becomes 150 by 75.
		/// </summary>
		internal Picture(byte[] png, double width, double height)
		{
			_png = png;
			_width = width;
			_height = height;
		}

		/// <summary>
		/// Changes after the picture is added have no effect, because AddPicture records a clone
		/// taken at that moment.
		/// </summary>
		public Size Size
		{
			get { return new Size(_width, _height); }
			set
			{
				_width = value.Width;
				_height = value.Height;
			}
		}

		internal Picture Clone()
		{
			return (Picture)this.MemberwiseClone();
		}

		/// <summary>
		/// Creates the image part and starts w:drawing with the picture, inline or anchored at the start of the paragraph's
		/// column with text wrapped around it, drawn through the DrawingML elements (pic:pic in a:graphic).
		/// </summary>
		internal void Write(XmlPartManagerBase partManager, uint id, bool isAnchored)
		{
			// The relationship id that CreatePart gives back is what the blip's embed attribute
			// points at.
			string relationshipId;
			partManager.DocumentManager.CreatePart(PngPartManager.Instance, _png, out relationshipId);

			// Rounded to whole EMUs. For example, 10.5 pt gives 133350.
			long cx = (long)Math.Round(_width * EmusPerPoint);
			long cy = (long)Math.Round(_height * EmusPerPoint);
			// With id 3 the name is "Picture 3". wp:docPr and pic:cNvPr carry the same id and
			// name.
			string name = "Picture " + id.ToString(CultureInfo.InvariantCulture);

			WordProcessingMLMain.WriteDrawingElement(partManager);

			if (isAnchored)
			{
				// Each position element needs two Ends, one for wp:posOffset and one for
				// wp:positionH or wp:positionV. The result places the picture at offset 0 from the
				// column and from the paragraph.
				DrawingMLWordProcessingDrawing.WriteAnchorElement(partManager, null, null, null, null, false, id, false, false, true, null, true);
				DrawingMLWordProcessingDrawing.WriteSimplePosElement(partManager, 0, 0);
				WordContentWriter.End(partManager);
				DrawingMLWordProcessingDrawing.WritePositionHElement(partManager, ST_RelFromH.column);
				DrawingMLWordProcessingDrawing.WritePosOffsetElement(partManager, 0);
				WordContentWriter.End(partManager);
				WordContentWriter.End(partManager);
				DrawingMLWordProcessingDrawing.WritePositionVElement(partManager, ST_RelFromV.paragraph);
				DrawingMLWordProcessingDrawing.WritePosOffsetElement(partManager, 0);
				WordContentWriter.End(partManager);
				WordContentWriter.End(partManager);
			}
			else
			{
				DrawingMLWordProcessingDrawing.WriteInlineElement(partManager, null, null, null, null);
			}

			// The extent uses the same cx and cy as the picture's a:xfrm, so the graphic fills the
			// drawing frame.
			DrawingMLWordProcessingDrawing.WriteExtentElement(partManager, cx, cy);
			WordContentWriter.End(partManager);

			// The wrap element comes after wp:extent and before wp:docPr, and only wp:anchor takes
			// it.
			if (isAnchored)
			{
				DrawingMLWordProcessingDrawing.WriteWrapSquareElement(partManager, ST_WrapText.bothSides);
				WordContentWriter.End(partManager);
			}

			DrawingMLWordProcessingDrawing.WriteDocPrElement(partManager, id, name);
			WordContentWriter.End(partManager);

			// The picture stretches the blip over its full rectangle, with a rect preset geometry
			// placed at offset 0,0 and sized cx by cy.
			CT_Picture picture = new CT_Picture
			{
				NvPicPr = new CT_PictureNonVisual
				{
					CNvPr = new CT_NonVisualDrawingProps { Id = id, Name = name },
					CNvPicPr = new CT_NonVisualPictureProperties()
				},
				BlipFill = new CT_BlipFillProperties
				{
					Blip = new CT_Blip { Embed = relationshipId },
					FillMode = new CT_StretchInfoProperties { FillRect = new CT_RelativeRect() }
				},
				SpPr = new CT_ShapeProperties
				{
					Xfrm = new CT_Transform2D { Offset = new CT_Point2D { X = 0, Y = 0 }, Extents = new CT_PositiveSize2D { CX = cx, CY = cy } },
					Geom = new CT_PresetGeometry2D { Prst = ST_ShapeType.rect, AvLst = new CT_GeomGuideList() }
				}
			};
			// The graphicData uri is the picture namespace for the document's conformance class,
			// and the content is keyed by the picture element's strict name.
			CT_GraphicalObjectData graphicData = new CT_GraphicalObjectData { Uri = DrawingMLPicture.Instance.GetNamespaceUri(partManager.DocumentManager.Conformance) };
			graphicData.ContentByStrictElementName.Add(Tuple.Create(DrawingMLPicture.Instance.pic, (object)picture));
			partManager.SaveGraphicElement(new CT_GraphicalObject { GraphicData = graphicData });

			// Ends wp:anchor or wp:inline. w:drawing stays open for AddRun to end along with the
			// run.
			WordContentWriter.End(partManager);
		}
	}

	/// <summary>
	/// Only AddAnchoredPicture of a header or footer writer takes this type, and it writes the
	/// picture with isAnchored set to true.
	/// </summary>
	public sealed class AnchoredPicture : Picture
	{
		internal AnchoredPicture(byte[] png, double width, double height)
			: base(png, width, height)
		{
		}
	}

	/// <summary>
	/// AddInlinePicture takes this type and writes it with isAnchored set to false.
	/// </summary>
	public sealed class InlinePicture : Picture
	{
		internal InlinePicture(byte[] png, double width, double height)
			: base(png, width, height)
		{
		}
	}

	#endregion // Picture

	#region VmlShape

	/// <summary>
	/// A VML shape shown inline: a line across its size, in points.
	/// </summary>
	public sealed class VmlShape
	{
		/// <summary>
		/// The VML line element name, written with the VML namespace's prefix.
		/// </summary>
		private const string Line = "urn:schemas-microsoft-com:vml/line";

		/// <summary>
		/// Null means no strokecolor attribute is written, and LineColor then reports black.
		/// </summary>
		private ST_HexColor? _lineColor;
		private double _width;
		private double _height;

		private VmlShape()
		{
		}

		public static VmlShape Create(WordDocumentWriter writer, ShapeType shapeType)
		{
			return new VmlShape();
		}

		public Color LineColor
		{
			// The cast holds because the setter only ever stores an ST_HexColorRGB.
			get { return _lineColor == null ? Colors.Black : ((ST_HexColorRGB)_lineColor.Value).Color; }
			// Only the red, green and blue channels are kept, so the alpha of the given colour is
			// dropped.
			set { _lineColor = new ST_HexColorRGB(value.R, value.G, value.B); }
		}

		public Size Size
		{
			get { return new Size(_width, _height); }
			set
			{
				_width = value.Width;
				_height = value.Height;
			}
		}

		/// <summary>
		/// AddInlineShape records a clone, so the size and colour at that moment are the ones
		/// written.
		/// </summary>
		internal VmlShape Clone()
		{
			return (VmlShape)this.MemberwiseClone();
		}

		/// <summary>
		/// Starts w:pict and writes the v:line in it.
		/// </summary>
		internal void Write(XmlPartManagerBase partManager)
		{
			// Starts w:pict and leaves it open for AddRun to end.
			WordProcessingMLMain.WritePictElement(partManager);
			partManager.XmlWriteManager.WriteStartElement(Line, VmlNamespace.Instance.NamespacePrefix);
			partManager.XmlWriteManager.WriteAttributeLocal("from", "0,0");
			// The invariant culture keeps a decimal point in the values. For example, a size of
			// 300 by 0 gives "300pt,0pt", a horizontal line from the origin.
			partManager.XmlWriteManager.WriteAttributeLocal("to", string.Format(CultureInfo.InvariantCulture, "{0}pt,{1}pt", _width, _height));

			if (_lineColor != null)
				partManager.XmlWriteManager.WriteAttributeLocal("strokecolor", "#" + _lineColor.Value.ToString());

			// Ends v:line only.
			WordContentWriter.End(partManager);
		}
	}

	#endregion // VmlShape
}
