/*
 * Shape locks plus TxBox, a flag that defaults to false.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualDrawingShapeProps
    {
        public CT_ShapeLocking SpLocks { get; set; }

        public bool TxBox { get; set; }
    }
}
