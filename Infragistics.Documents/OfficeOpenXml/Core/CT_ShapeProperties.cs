/*
 * The base class holds BwMode and Fill, which shape properties and group properties share; this
 * subclass adds geometry, line and transform.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal abstract class CT_ShapePropertiesBase
    {
        public ST_BlackWhiteMode? BwMode { get; set; }

        public IEG_FillProperties Fill { get; set; }
    }

    internal class CT_ShapeProperties : CT_ShapePropertiesBase
    {
        public IEG_Geometry Geom { get; set; }

        public CT_LineProperties Ln { get; set; }

        public CT_Transform2D Xfrm { get; set; }
    }
}
