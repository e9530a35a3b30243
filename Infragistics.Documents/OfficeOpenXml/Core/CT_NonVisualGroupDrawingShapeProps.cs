/*
 * Wraps the group locking flags; GrpSpLocks stays null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualGroupDrawingShapeProps
    {
        public CT_GroupLocking GrpSpLocks { get; set; }
    }
}
