// Stands in for Infragistics.Documents.Reports.Report.Shapes as the PDF report uses it: the lines and labels of the
// title site, placed in points from the site's top left corner. Written from our callers.
using Infragistics.Documents.Reports.Graphics;

namespace Infragistics.Documents.Reports.Report.Shapes
{
    public interface IShapes
    {
        ILine AddLine();
        ILabel AddLabel();
    }

    public interface ILine
    {
        Pen Pen { get; set; }
        float X1 { get; set; }
        float Y1 { get; set; }
        float X2 { get; set; }
        float Y2 { get; set; }
    }

    public interface ILabel
    {
        Font Font { get; set; }
        Brush Brush { get; set; }
        string Text { get; set; }
        float X { get; set; }
        float Y { get; set; }
    }

    internal class LineShape : ILine
    {
        public Pen Pen { get; set; }
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }
    }

    internal class LabelShape : ILabel
    {
        public Font Font { get; set; }
        public Brush Brush { get; set; }
        public string Text { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
    }
}
