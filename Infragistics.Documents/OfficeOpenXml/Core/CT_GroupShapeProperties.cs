/*
 * Shape properties for a group, using a transform that adds a child offset and child extents.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupShapeProperties : CT_ShapePropertiesBase
    {
        public CT_GroupTransform2D Xfrm { get; set; }
    }
}
