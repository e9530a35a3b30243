/*
 * Extends CT_NonVisualBase with group-specific non-visual properties, which include the group
 * locks.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupShapeNonVisual : CT_NonVisualBase
    {
        public CT_NonVisualGroupDrawingShapeProps CNvGrpSpPr { get; set; }
    }
}
