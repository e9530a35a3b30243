/*
 * Writes the start tags of the wp:anchor children that place a floating drawing, each with its
 * attributes, through the part manager's XmlWriteManager. None of the methods ends its element, so
 * the caller writes any content, such as wp:posOffset inside wp:positionH or wp:positionV, and
 * then closes each element itself.
 */
using System.Globalization;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	// The children of wp:anchor that place a floating drawing (ISO/IEC 29500-1 20.4.2.3): its simple position, its
	// horizontal and vertical positions as offsets from what they are relative to, and the square text wrapping.
	internal sealed partial class DrawingMLWordProcessingDrawing
	{
		/// <summary>
		/// Each element name is the namespace URI joined to the local name; WriteStartElement gets
		/// the prefix to write separately.
		/// </summary>
		public const string positionH = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/positionH";
		public const string positionV = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/positionV";
		public const string posOffset = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/posOffset";
		public const string wrapSquare = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/wrapSquare";
		private const string simplePosElement = "http://purl.oclc.org/ooxml/drawingml/wordprocessingDrawing/simplePos";

		/// <summary>
		/// Attribute names are unqualified local names, shared by the element types noted beside
		/// them.
		/// </summary>
		public const string relativeFrom = "relativeFrom"; // CT_PosH, CT_PosV
		public const string wrapText = "wrapText"; // CT_WrapSquare
		public const string x = "x"; // CT_Point2D
		public const string y = "y"; // CT_Point2D

		public static void WritePositionHElement(XmlPartManagerBase partManager, ST_RelFromH relativeFromValue) {
			partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.positionH, _NamespacePrefix);
			// relativeFrom is written as the enum member's name through GetEnumAttributeString;
			// for example, ST_RelFromH.column writes "column".
			partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.relativeFrom, GetEnumAttributeString(relativeFromValue));
		}

		public static void WritePositionVElement(XmlPartManagerBase partManager, ST_RelFromV relativeFromValue) {
			partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.positionV, _NamespacePrefix);
			partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.relativeFrom, GetEnumAttributeString(relativeFromValue));
		}

		/// <summary>
		/// Writes wp:posOffset with its value (an ST_PositionOffset, in EMUs).
		/// </summary>
		public static void WritePosOffsetElement(XmlPartManagerBase partManager, int value) {
			partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.posOffset, _NamespacePrefix);
			// The invariant culture keeps a negative offset's minus sign as '-' whatever the
			// current culture; for example, -914400 writes as "-914400".
			partManager.XmlWriteManager.WriteValue(value.ToString(CultureInfo.InvariantCulture));
		}

		public static void WriteSimplePosElement(XmlPartManagerBase partManager, ST_Coordinate xValue, ST_Coordinate yValue) {
			partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.simplePosElement, _NamespacePrefix);
			partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.x, xValue.ToString());
			partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.y, yValue.ToString());
		}

		public static void WriteWrapSquareElement(XmlPartManagerBase partManager, ST_WrapText wrapTextValue) {
			partManager.XmlWriteManager.WriteStartElement(DrawingMLWordProcessingDrawing.wrapSquare, _NamespacePrefix);
			// wrapText is written by member name in the same way; for example,
			// ST_WrapText.bothSides writes "bothSides".
			partManager.XmlWriteManager.WriteAttribute(DrawingMLWordProcessingDrawing.wrapText, GetEnumAttributeString(wrapTextValue));
		}
	}
}
