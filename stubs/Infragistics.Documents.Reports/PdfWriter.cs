// The writer of the stand-in for Infragistics.Documents.Reports: turns the report's model into a MigraDoc document
// and renders it to PDF with PdfSharpCore. Tables nested in a cell are written into the outer table, on a grid of
// columns made of every cell edge.
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Shapes;
using Infragistics.Documents.Reports.Report.Table;
using Infragistics.Documents.Reports.Report.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Utils;
using SixLabors.ImageSharp.PixelFormats;
using Paragraph = MigraDocCore.DocumentObjectModel.Paragraph;
using Pen = Infragistics.Documents.Reports.Graphics.Pen;
using Style = Infragistics.Documents.Reports.Report.Text.Style;

namespace Infragistics.Documents.Reports.Report
{
    internal static class PdfWriter
    {
        private const float PageMargin = 22.5f;
        private const float EdgeDistance = 20;
        private const float Gap = 10;

        internal static void Write(Report report, string fileName)
        {
            if (ImageSource.ImageSourceImpl == null)
                ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();

            var document = new MigraDocCore.DocumentObjectModel.Document();
            foreach (SectionContent content in report.Sections)
            {
                MigraDocCore.DocumentObjectModel.Section section = document.AddSection();
                PageSetup setup = document.DefaultPageSetup.Clone();
                setup.PageFormat = PageFormat.A4;
                PageSetup.GetPageSize(PageFormat.A4, out Unit pageWidth, out Unit pageHeight);
                setup.PageWidth = pageWidth;
                setup.PageHeight = pageHeight;
                setup.LeftMargin = setup.RightMargin = Unit.FromPoint(PageMargin);
                setup.HeaderDistance = setup.FooterDistance = Unit.FromPoint(EdgeDistance);
                setup.TopMargin = Unit.FromPoint(EdgeDistance + Gap + (content.Header?.Height ?? Gap));
                setup.BottomMargin = Unit.FromPoint(EdgeDistance + Gap + (content.Footer?.Height ?? Gap));
                section.PageSetup = setup;

                float width = (float)pageWidth.Point - 2 * PageMargin;
                WriteItems(section.Elements, content.Items, width);
                // The header and footer go into the section's primary header and footer, so they
                // are written on every page whatever Repeat is set to; in the library, Repeat
                // decides whether a header or footer is written again on the pages after the
                // first.
                if (content.Header != null) WriteItems(section.Headers.Primary.Elements, content.Header.Items, width);
                if (content.Footer != null) WriteItems(section.Footers.Primary.Elements, content.Footer.Items, width);
            }

            var renderer = new PdfDocumentRenderer(true) { Document = document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(fileName);
        }

        private static void WriteItems(DocumentElements target, List<object> items, float width)
        {
            foreach (object item in items)
            {
                switch (item)
                {
                    case Container chain: WriteItems(target, chain.Items, width); break;
                    case TextContent text: WriteText(target.AddParagraph(), text); break;
                    case TableContent table: WriteTable(target, table, width); break;
                    case ImageContent image: WriteImage(target, image, width); break;
                    case SiteContent site: WriteSite(target, site, width); break;
                    case PageBreak _: target.AddPageBreak(); break;
                }
            }
        }

        private static void WriteText(Paragraph paragraph, TextContent text)
        {
            paragraph.Format.Alignment = Align(text.Alignment);
            paragraph.Format.KeepWithNext = text.KeepWithNext;
            paragraph.Format.LeftIndent = Unit.FromPoint(text.X);
            paragraph.Format.SpaceBefore = Unit.FromPoint(text.Y);
            if (text.Style != null) SetFont(paragraph.Format.Font, text.Style);
            foreach (var (run, style) in text.Runs)
            {
                if (run == null) paragraph.AddLineBreak();
                else SetFont(paragraph.AddFormattedText(run).Font, style ?? text.Style);
            }
        }

        private static void SetFont(MigraDocCore.DocumentObjectModel.Font font, Style style)
        {
            if (style == null) return;
            font.Name = style.Font.Name;
            font.Size = Unit.FromPoint(style.Font.Size);
            font.Bold = style.Font.Style.HasFlag(Graphics.FontStyle.Bold);
            font.Italic = style.Font.Style.HasFlag(Graphics.FontStyle.Italic);
            if (style.Brush != null) font.Color = ToColor(style.Brush.Color);
            if (style.FontVariant == FontVariant.Subscript) font.Subscript = true;
            if (style.FontVariant == FontVariant.Superscript) font.Superscript = true;
        }

        private static MigraDocCore.DocumentObjectModel.Color ToColor(Graphics.Color color) =>
            new MigraDocCore.DocumentObjectModel.Color(color.R, color.G, color.B);

        private static ParagraphAlignment Align(TextAlignment alignment) =>
            alignment == TextAlignment.Center ? ParagraphAlignment.Center :
            alignment == TextAlignment.Right ? ParagraphAlignment.Right : ParagraphAlignment.Left;

        private static void WriteImage(DocumentElements target, ImageContent content, float width)
        {
            byte[] png = content.Image.Png;
            var info = SixLabors.ImageSharp.Image.Identify(png);
            ImageSource.IImageSource source = ImageSource.FromBinary(Guid.NewGuid().ToString("N") + ".png", () => png, 100);
            Image image;
            if (content.Placed)
            {
                // placed on the header, over its text
                image = target.AddImage(source);
                image.WrapFormat.Style = WrapStyle.Through;
                image.Left = Unit.FromPoint(content.X);
                image.Top = Unit.FromPoint(content.Y);
            }
            else
            {
                Paragraph paragraph = target.AddParagraph();
                paragraph.Format.LeftIndent = Unit.FromPoint(content.Margins.Left);
                paragraph.Format.SpaceBefore = Unit.FromPoint(content.Margins.Top);
                paragraph.Format.SpaceAfter = Unit.FromPoint(content.Margins.Bottom);
                if (content.Margins.Left == 0) paragraph.Format.Alignment = ParagraphAlignment.Center;
                image = paragraph.AddImage(source);
            }
            // the picture keeps its proportions inside the box it is given
            float boxWidth = content.Width?.Of(width - content.Margins.Left - content.Margins.Right) ?? info.Width;
            float boxHeight = content.Height?.Points ?? float.MaxValue;
            float scale = Math.Min(boxWidth / info.Width, boxHeight / info.Height);
            image.Width = Unit.FromPoint(info.Width * scale);
            image.Height = Unit.FromPoint(info.Height * scale);
        }

        private static void WriteSite(DocumentElements target, SiteContent site, float width)
        {
            // each line and label in turn from the top: a line is a paragraph's bottom border, a label its text
            float y = 0;
            Paragraph paragraph = null;
            // Unlike the library, which draws each shape at its own coordinates, this stub stacks
            // the shapes top to bottom as paragraphs. A line becomes a flat bottom border across
            // its X range, so a sloped line is drawn level, and shapes at the same height come out
            // one under the other.
            foreach (object shape in site.Items.OrderBy(s => s is LineShape l ? Math.Min(l.Y1, l.Y2) : ((LabelShape)s).Y))
            {
                paragraph = target.AddParagraph();
                if (shape is LineShape line)
                {
                    float top = Math.Min(line.Y1, line.Y2);
                    paragraph.Format.SpaceBefore = Unit.FromPoint(Math.Max(0, top - y) + (y == 0 ? site.Paddings.Top : 0));
                    paragraph.Format.LeftIndent = Unit.FromPoint(site.Paddings.Left + Math.Min(line.X1, line.X2));
                    paragraph.Format.RightIndent = Unit.FromPoint(Math.Max(0, width - site.Paddings.Left - Math.Max(line.X1, line.X2)));
                    paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
                    paragraph.Format.LineSpacing = Unit.FromPoint(1);
                    SetBorder(paragraph.Format.Borders.Bottom, line.Pen);
                    y = top + 1;
                }
                else
                {
                    var label = (LabelShape)shape;
                    paragraph.Format.SpaceBefore = Unit.FromPoint(Math.Max(0, label.Y - y) + (y == 0 ? site.Paddings.Top : 0));
                    paragraph.Format.LeftIndent = Unit.FromPoint(site.Paddings.Left + label.X);
                    SetFont(paragraph.AddFormattedText(label.Text ?? string.Empty).Font, new Style(label.Font, label.Brush));
                    y = label.Y + label.Font.Size * 1.2f;
                }
            }
            if (paragraph != null && site.Height != null)
                paragraph.Format.SpaceAfter = Unit.FromPoint(Math.Max(0, site.Height.Points - y) + site.Paddings.Bottom);
        }

        private static void SetBorder(Border border, Pen pen)
        {
            border.Visible = pen != null;
            if (pen == null) return;
            border.Width = Unit.FromPoint(pen.Width);
            border.Color = ToColor(pen.Color);
        }

        /// <summary>A cell of the written table: its span in points across the table, and the borders it takes.</summary>
        private class Placed
        {
            internal float Start, End;
            internal CellContent Cell;
            internal Borders Borders;
        }

        private static void WriteTable(DocumentElements target, TableContent content, float pageWidth)
        {
            float width = content.Width?.Of(pageWidth) ?? pageWidth;
            if (width <= 0) width = pageWidth;
            var rows = new List<(List<Placed> Cells, bool IsHeader)>();
            Place(content, 0, width, rows);
            if (rows.Count == 0) return;

            if (content.Margins.Top > 0) Spacer(target, content.Margins.Top);
            // the grid: every cell edge of every row
            List<float> edges = rows.SelectMany(r => r.Cells.SelectMany(c => new[] { c.Start, c.End }))
                .Select(e => (float)Math.Round(e, 1)).Distinct().OrderBy(e => e).ToList();
            MigraDocCore.DocumentObjectModel.Tables.Table table = target.AddTable();
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromPoint(content.Margins.Left > 0 ? content.Margins.Left : (pageWidth - width) / 2);
            for (int i = 1; i < edges.Count; i++) table.AddColumn(Unit.FromPoint(edges[i] - edges[i - 1]));

            bool heading = true;
            foreach (var (cells, isHeader) in rows)
            {
                Row row = table.AddRow();
                heading = heading && isHeader;
                row.HeadingFormat = heading;
                row.VerticalAlignment = VerticalAlignment.Center;
                foreach (Placed placed in cells)
                {
                    int first = edges.IndexOf((float)Math.Round(placed.Start, 1));
                    int last = edges.IndexOf((float)Math.Round(placed.End, 1));
                    if (last <= first) continue;
                    Cell cell = row.Cells[first];
                    cell.MergeRight = last - first - 1;
                    Borders borders = placed.Cell.Borders ?? placed.Borders ?? new Borders(Graphics.Pens.Black);
                    SetBorder(cell.Borders.Left, borders.Left);
                    SetBorder(cell.Borders.Right, borders.Right);
                    SetBorder(cell.Borders.Top, borders.Top);
                    SetBorder(cell.Borders.Bottom, borders.Bottom);
                    if (placed.Cell.Background != null) cell.Shading.Color = ToColor(placed.Cell.Background.Color);
                    // Only the cell's texts are written here. A cell that also holds a table never
                    // reaches this point, because Place replaces it with that table's rows.
                    foreach (TextContent text in placed.Cell.Items.OfType<TextContent>()) WriteText(cell.AddParagraph(), text);
                }
            }
            if (content.Margins.Bottom > 0) Spacer(target, content.Margins.Bottom);
        }

        /// <summary>Lays the table's rows out between start and end; a cell holding a table gives way to its rows.</summary>
        private static void Place(TableContent table, float start, float end, List<(List<Placed>, bool)> rows)
        {
            foreach (var (row, isHeader) in table.AllRows())
            {
                float whole = end - start;
                var widths = row.Cells.Select(c => c.Width?.Of(whole) ?? 0).ToList();
                float given = widths.Sum();
                int open = widths.Count(w => w <= 0);
                float share = open > 0 ? Math.Max(0, whole - given) / open : 0;
                widths = widths.Select(w => w > 0 ? w : share).ToList();
                float scale = widths.Sum() > 0 ? whole / widths.Sum() : 0;

                var placed = new List<Placed>();
                float x = start;
                for (int i = 0; i < row.Cells.Count; i++)
                {
                    float w = widths[i] * scale;
                    // Unlike the library, which draws a nested table inside its cell, this stub
                    // moves the first table of a cell onto the outer grid within the cell's span.
                    // The cell's texts, background, borders and any later tables are left out. The
                    // nested rows are added before the outer row they came from, so that row's
                    // other cells come out on a row of their own below them.
                    TableContent nested = row.Cells[i].Items.OfType<TableContent>().FirstOrDefault();
                    if (nested != null) Place(nested, x, x + w, rows);
                    else placed.Add(new Placed { Start = x, End = x + w, Cell = row.Cells[i], Borders = table.Borders });
                    x += w;
                }
                if (placed.Count > 0) rows.Add((placed, isHeader));
            }
        }

        private static void Spacer(DocumentElements target, float height)
        {
            Paragraph paragraph = target.AddParagraph();
            paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
            paragraph.Format.LineSpacing = Unit.FromPoint(height);
        }
    }
}
