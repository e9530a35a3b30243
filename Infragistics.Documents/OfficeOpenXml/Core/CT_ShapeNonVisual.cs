/*
 * Extends CT_NonVisualBase with the non-visual properties of a shape.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_ShapeNonVisual : CT_NonVisualBase
    {
        public CT_NonVisualDrawingShapeProps CNvSpPr { get; set; }
    }
}
