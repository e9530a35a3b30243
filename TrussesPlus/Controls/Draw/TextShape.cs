using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// A text drawn on a canvas with its top left corner at (X, Y).
    /// </summary>
    public class TextShape : FrameworkElement
    {
        public string Text { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public Color TextColor { get; set; } = Colors.Black;
        public double TextHeight { get; set; } = 11d;

        protected override void OnRender(DrawingContext drawingContext)
        {
            // A null Text is drawn as empty. PixelsPerDip comes from this element's DPI, so text
            // stays sharp on scaled displays. The properties are plain, so changing them does not
            // render again by itself.
            FormattedText text = new FormattedText(Text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), TextHeight, new SolidColorBrush(TextColor), VisualTreeHelper.GetDpi(this).PixelsPerDip);
            drawingContext.DrawText(text, new Point(X, Y));
        }
    }

    /// <summary>
    /// A text block on a canvas that keeps the angle it is rotated by.
    /// </summary>
    public class CanvasTextBlock : TextBlock
    {
        /// <summary>
        /// In degrees, as AddText sets it from the label angle in radians.
        /// </summary>
        public double Angle { get; set; }
    }
}
