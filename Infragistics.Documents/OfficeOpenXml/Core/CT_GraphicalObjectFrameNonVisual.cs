/*
 * Extends CT_NonVisualBase with the non-visual properties of a graphic frame.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GraphicalObjectFrameNonVisual : CT_NonVisualBase
    {
        public CT_NonVisualGraphicFrameProperties CNvGraphicFramePr { get; set; }
    }
}
