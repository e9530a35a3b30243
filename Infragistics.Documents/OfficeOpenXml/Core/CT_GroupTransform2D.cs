/*
 * Extends CT_Transform2D with a child offset and child extents.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupTransform2D: CT_Transform2D
    {
        public CT_PositiveSize2D ChildExtents { get; set; }
        public CT_Point2D ChildOffset { get; set; }
    }
}
