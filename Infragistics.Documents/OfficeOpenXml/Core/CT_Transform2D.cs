/*
 * Position, size, rotation and flips of a drawing element; Offset and Extents stay null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Transform2D
    {
        public CT_Transform2D()
        {
            this.HorizontalFlip = false;
            this.VerticalFlip = false;
            // Rotation starts at ST_Angle 0 and both flips start at false.
            this.Rotation = (ST_Angle)0;
        }

        public CT_PositiveSize2D Extents { get; set; }

        public bool HorizontalFlip { get; set; }

        public CT_Point2D Offset { get; set; }

        public ST_Angle Rotation { get; set; }

        public bool VerticalFlip { get; set; }
    }
}
