// Stands in for Infragistics.Documents.Reports.Report.Text as the PDF report uses it: a paragraph of styled runs
// and line breaks, and the styles (font, brush, sub- or superscript). Written from our callers.
using System.Collections.Generic;
using Infragistics.Documents.Reports.Graphics;

namespace Infragistics.Documents.Reports.Report.Text
{
    public enum FontVariant
    {
        Normal,
        Subscript,
        Superscript
    }

    public class Style
    {
        public Style(Font font, Brush brush) { Font = font; Brush = brush; }

        public Font Font { get; }
        public Brush Brush { get; }
        public FontVariant FontVariant { get; set; }
    }

    public interface IText
    {
        /// <summary>The style of the content added without one.</summary>
        Style Style { get; set; }
        TextAlignment Alignment { get; set; }
        void AddContent(string text);
        void AddContent(string text, Style style);
        void AddLineBreak();
    }

    /// <summary>Named by an alias of the report; nothing of it is used.</summary>
    public class Paragraph
    {
    }

    internal class TextContent : IText
    {
        /// <summary>The runs in order; a null text is a line break, a null style the paragraph's own.</summary>
        internal readonly List<(string Text, Style Style)> Runs = new List<(string, Style)>();
        internal bool KeepWithNext;
        internal float X, Y;

        public Style Style { get; set; }
        public TextAlignment Alignment { get; set; }

        public void AddContent(string text) => Runs.Add((text, null));

        public void AddContent(string text, Style style) => Runs.Add((text, style));

        public void AddLineBreak() => Runs.Add((null, null));
    }
}
