// Stands in for Infragistics.Documents.Reports.Graphics as the PDF report uses it: colours, brushes, pens, fonts
// and pictures. Written from our callers.
using System;
using System.IO;

namespace Infragistics.Documents.Reports.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public static class Colors
    {
        public static Color Black => new Color(0, 0, 0);
        public static Color Red => new Color(255, 0, 0);
        public static Color Green => new Color(0, 128, 0);
        public static Color DarkBlue => new Color(0, 0, 139);
        public static Color LightGray => new Color(211, 211, 211);
    }

    public abstract class Brush
    {
        internal abstract Color Color { get; }
    }

    public class SolidColorBrush : Brush
    {
        private readonly Color m_Color;

        public SolidColorBrush(Color color) { m_Color = color; }

        internal override Color Color => m_Color;
    }

    public class Pen
    {
        public Pen(Color color, float width) { Color = color; Width = width; }

        public Color Color { get; }
        public float Width { get; }
    }

    public static class Pens
    {
        public static Pen Black => new Pen(Colors.Black, 0.5f);
    }

    [Flags]
    public enum FontStyle
    {
        Regular = 0,
        Bold = 1,
        Italic = 2
    }

    public class Font
    {
        public Font(string name, float size) : this(name, size, FontStyle.Regular) { }

        public Font(string name, float size, FontStyle style) { Name = name; Size = size; Style = style; }

        public string Name { get; }
        public float Size { get; }
        public FontStyle Style { get; }
    }

    /// <summary>A picture of the report, kept as PNG bytes.</summary>
    public class Image
    {
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public Image(System.Drawing.Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                Png = stream.ToArray();
            }
        }

        internal byte[] Png { get; }
    }

    /// <summary>Named by an alias of the report; nothing of it is used.</summary>
    public struct Size
    {
    }
}
