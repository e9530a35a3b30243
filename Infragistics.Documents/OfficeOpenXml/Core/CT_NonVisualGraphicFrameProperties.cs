/*
 * Wraps the graphic frame locking flags; GraphicFrameLocks stays null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualGraphicFrameProperties
    {
        public CT_GraphicalObjectFrameLocking GraphicFrameLocks { get; set; }
    }
}
