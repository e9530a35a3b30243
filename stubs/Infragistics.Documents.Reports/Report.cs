// Stands in for Infragistics.Documents.Reports.Report as the PDF report uses it: the report and its sections,
// chains, pictures, the title site, sizes, borders and margins. Written from our callers; Publish writes the PDF.
using System.Collections.Generic;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Shapes;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report
{
    public enum FileFormat
    {
        PDF
    }

    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    public class Report
    {
        internal readonly List<SectionContent> Sections = new List<SectionContent>();

        public ISection AddSection()
        {
            var section = new SectionContent();
            Sections.Add(section);
            return section;
        }

        /// <summary>Writes the report to the file; PDF is the one format.</summary>
        public void Publish(string fileName, FileFormat format)
        {
            PdfWriter.Write(this, fileName);
        }
    }

    /// <summary>Content that is kept together: its texts stay with what follows them.</summary>
    public interface IChain
    {
        IText AddText();
        ITable AddTable();
    }

    public interface IImage
    {
        Width Width { get; set; }
        Height Height { get; set; }
        Margins Margins { get; }
    }

    public interface ISite
    {
        Paddings Paddings { get; }
        Height Height { get; set; }
        IShapes Shapes { get; }
    }

    public abstract class Width
    {
        /// <summary>The width in points, out of the whole width available.</summary>
        internal abstract float Of(float whole);
    }

    public class FixedWidth : Width
    {
        private readonly float m_Value;

        public FixedWidth(float value) { m_Value = value; }

        internal override float Of(float whole) => m_Value;
    }

    /// <summary>A share of the whole, in percent.</summary>
    public class RelativeWidth : Width
    {
        private readonly float m_Percent;

        public RelativeWidth(float percent) { m_Percent = percent; }

        internal override float Of(float whole) => whole * m_Percent / 100;
    }

    public abstract class Height
    {
        internal abstract float Points { get; }
    }

    public class FixedHeight : Height
    {
        private readonly float m_Value;

        public FixedHeight(float value) { m_Value = value; }

        internal override float Points => m_Value;
    }

    /// <summary>The four sides of a border; a null pen draws no line on that side.</summary>
    public class Borders
    {
        public Borders(Pen pen) : this(pen, pen, pen, pen) { }

        public Borders(Pen left, Pen right, Pen top, Pen bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        internal Pen Left { get; }
        internal Pen Right { get; }
        internal Pen Top { get; }
        internal Pen Bottom { get; }
    }

    public class Margins
    {
        public float All { set { Left = Right = Top = Bottom = value; } }
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }
    }

    public class Paddings : Margins
    {
    }

    internal class Container : IChain
    {
        internal readonly List<object> Items = new List<object>();
        internal bool KeepWithNext;

        public IText AddText()
        {
            var text = new TextContent { KeepWithNext = KeepWithNext };
            Items.Add(text);
            return text;
        }

        public ITable AddTable()
        {
            var table = new TableContent();
            Items.Add(table);
            return table;
        }
    }

    internal class ImageContent : IImage
    {
        internal ImageContent(Image image) { Image = image; }

        internal Image Image { get; }
        /// <summary>Placed at (X, Y) over the text, as on a header.</summary>
        internal bool Placed;
        internal float X, Y;
        public Width Width { get; set; }
        public Height Height { get; set; }
        public Margins Margins { get; } = new Margins();
    }

    internal class SiteContent : ISite, IShapes
    {
        internal readonly List<object> Items = new List<object>();

        public Paddings Paddings { get; } = new Paddings();
        public Height Height { get; set; }
        public IShapes Shapes => this;

        public ILine AddLine()
        {
            var line = new LineShape();
            Items.Add(line);
            return line;
        }

        public ILabel AddLabel()
        {
            var label = new LabelShape();
            Items.Add(label);
            return label;
        }
    }

    internal class PageBreak
    {
    }
}
