// Stands in for Infragistics.Documents.Reports.Report.Section as the PDF report uses it: a section's content, its
// chains, pictures, site and page breaks, and the header and footer written on each of its pages. Written from our
// callers.
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;

namespace Infragistics.Documents.Reports.Report.Section
{
    public interface ISection
    {
        IChain AddChain();
        IText AddText();
        ITable AddTable();
        IImage AddImage(Image image);
        ISite AddSite();
        ISectionHeader AddHeader();
        ISectionFooter AddFooter();
        void AddPageBreak();
    }

    public interface ISectionHeader
    {
        float Height { get; set; }
        bool Repeat { get; set; }
        IImage AddImage(Image image, float x, float y);
        ITable AddTable(float x, float y);
    }

    public interface ISectionFooter
    {
        float Height { get; set; }
        bool Repeat { get; set; }
        IText AddText(float x, float y);
    }

    internal class SectionContent : Container, ISection
    {
        internal HeaderFooterContent Header, Footer;

        public IChain AddChain()
        {
            var chain = new Container { KeepWithNext = true };
            Items.Add(chain);
            return chain;
        }

        public IImage AddImage(Image image)
        {
            var content = new ImageContent(image);
            Items.Add(content);
            return content;
        }

        public ISite AddSite()
        {
            var site = new SiteContent();
            Items.Add(site);
            return site;
        }

        public ISectionHeader AddHeader() => Header = new HeaderFooterContent();

        public ISectionFooter AddFooter() => Footer = new HeaderFooterContent();

        public void AddPageBreak() => Items.Add(new PageBreak());
    }

    /// <summary>A header or footer: pictures and tables placed at (x, y) from its top left corner, and texts.</summary>
    internal class HeaderFooterContent : Container, ISectionHeader, ISectionFooter
    {
        public float Height { get; set; }
        /// <summary>
        /// Kept but never read by PdfWriter, which writes the header or footer on every page,
        /// unlike Infragistics, where Repeat chooses whether they repeat.
        /// </summary>
        public bool Repeat { get; set; }

        public IImage AddImage(Image image, float x, float y)
        {
            var content = new ImageContent(image) { Placed = true, X = x, Y = y };
            Items.Add(content);
            return content;
        }

        public ITable AddTable(float x, float y)
        {
            var table = (TableContent)AddTable();
            table.Margins.Left = x;
            table.Margins.Top = y;
            return table;
        }

        public IText AddText(float x, float y)
        {
            var text = (TextContent)AddText();
            text.X = x;
            text.Y = y;
            return text;
        }
    }
}
