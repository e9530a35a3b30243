using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Point = System.Windows.Point;
using Geometry = MathLib.Geom.Geometry;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// Static helpers that place text blocks on a canvas, either along a member from p1 to p2 or at
    /// a point.
    /// </summary>
    public class TextToCanvas
    {
        #region Enums
        /// <summary>
        /// Alignment of text on the element(right or left or center)
        /// </summary>
        public enum Alignment { Left, Center, Right };
        #endregion

        /// <summary>
        /// Sets the text on canvas with correct angle and position
        /// </summary>
        /// <param name="canvas">The canvas to draw text on</param>
        /// <param name="Text">required text content</param>
        /// <param name="FontSize">required FontSize</param>
        /// <param name="p1">start of the element</param>
        /// <param name="p2">end of the element</param>
        /// <param name="fontColor">required font color</param>
        /// <param name="align">Text alignment relative to element</param>
        /// <param name="isUp">if is true , we need to move the text above the element</param>
        /// <param name="padding">distance of text from the element</param>
        /// <param name="marginX">Horizontal moving of the text</param>
        /// <param name="marginY">Vertical alignment of the text</param>
        public static void AddText(Canvas canvas, string Text, double FontSize, Point p1, Point p2, Color fontColor,
            Alignment align = Alignment.Center, bool isUp = true, double padding = 0, double marginX = 0, double marginY = 0)
        {
            CanvasTextBlock txtBlock = new CanvasTextBlock()
            {
                FontSize = FontSize,
                Text = Text,
                Foreground = new SolidColorBrush(fontColor)
            };
            double dX, dY, angle;
            // drawLabel may shorten the text to fit the member, so it must run before anything
            // measures the block. Its angle is in radians, but RotateTransform takes degrees.
            drawLabel(txtBlock, p1, p2, align, padding, isUp, out dX, out dY, out angle);
            txtBlock.Angle = Geometry.RadianToDegree(angle);
            // The rotation turns about the block's top left corner, which is the point drawLabel
            // computes, so Left and Top stay on the pivot.
            txtBlock.RenderTransform = new RotateTransform(txtBlock.Angle);
            // Labels take no mouse input, so clicks over a member reach the member.
            txtBlock.IsHitTestVisible = false;
            canvas.Children.Add(txtBlock);
            Canvas.SetLeft(txtBlock, dX + marginX);
            Canvas.SetTop(txtBlock, dY + marginY);
        }
        /// <summary>
        /// Sets the text on canvas without any angle
        /// </summary>
        /// <param name="canvas">The canvas to draw text on</param>
        /// <param name="Text">required text content</param>
        /// <param name="FontSize">required FontSize</param>
        /// <param name="p1">start of the element</param>
        /// <param name="p2">end of the element</param>
        /// <param name="fontColor">required font color</param>
        /// <param name="align">Text alignment relative to element</param>
        /// <param name="padding">distance of text from the element</param>
        /// <param name="marginX">Horizontal moving of the text</param>
        /// <param name="marginY">Vertical alignment of the text</param>
        public static void AddTextNoAngle(Canvas canvas, string Text, double FontSize, Point p1, Point p2, Color fontColor,
            Alignment align = Alignment.Center, double padding = 0, double marginX = 0, double marginY = 0)
        {
            TextBlock txtBlock = new TextBlock()
            {
                FontSize = FontSize,
                Text = Text,
                Foreground = new SolidColorBrush(fontColor)
            };
            double dX, dY, angle = 0;
            // With isUp false the text gets no sideways shift, and the angle is ignored, so the
            // text stays level.
            drawLabel(txtBlock, p1, p2, align, padding, false, out dX, out dY, out angle);
            canvas.Children.Add(txtBlock);
            Canvas.SetLeft(txtBlock, dX + marginX);
            Canvas.SetTop(txtBlock, dY + marginY);
        }
        /// <summary>
        /// Sets the text on canvas for point type
        /// </summary>
        /// <param name="canvas">The canvas to draw text on</param>
        /// <param name="Text">required text content</param>
        /// <param name="FontSize">required FontSize</param>
        /// <param name="p">start of the element</param>
        /// <param name="isBelow">the text must be below the element</param>
        public static void AddTextPoint(Canvas canvas, string Text, double FontSize, Point p, Boolean isBelow)
        {
            double dY, angle;
            TextBlock txtBlock = new TextBlock()
            {
                FontSize = FontSize,
                Text = Text
            };
            // With isvertical and isopposite both false, the angle is always 0.
            drawLabelAt(txtBlock, p, isBelow, false, false, out dY, out angle);
            txtBlock.RenderTransform = new RotateTransform(Geometry.RadianToDegree(angle));
            canvas.Children.Add(txtBlock);
            Canvas.SetLeft(txtBlock, p.X);
            Canvas.SetTop(txtBlock, p.Y + dY);
        }
        /// <summary>
        /// Sets the text on canvas for point type
        /// </summary>
        /// <param name="canvas">The canvas to draw text on</param>
        /// <param name="Text">required text content</param>
        /// <param name="FontSize">required FontSize</param>
        /// <param name="p">start of the element</param>
        /// <param name="isBelow">the text must be below the element</param>
        public static void AddSectionText(Canvas canvas, string Text, double FontSize, Point p, Boolean isBelow)
        {
            double dY, angle;
            TextBlock txtBlock = new TextBlock()
            {
                FontSize = FontSize,
                Text = Text,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.Green
            };
            drawLabelAt(txtBlock, p, isBelow, false, false, out dY, out angle);
            txtBlock.RenderTransform = new RotateTransform(Geometry.RadianToDegree(angle));
            canvas.Children.Add(txtBlock);
            Canvas.SetLeft(txtBlock, p.X);
            Canvas.SetTop(txtBlock, p.Y + dY);
        }
        /// <summary>
        /// Gets the required text width
        /// </summary>
        /// <param name="text">The text to measure</param>
        /// <param name="txt">The text block to set its properties on the text</param>
        /// <returns>Width of the text</returns>
        public static double GetTextWidth(string text, TextBlock txt)
        {
            // Only the block's font settings and the current UI culture matter here; the brush is
            // needed by the constructor but does not change the size.
            FormattedText f = new FormattedText(text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(txt.FontFamily, txt.FontStyle, txt.FontWeight, txt.FontStretch),
                txt.FontSize, Brushes.Black);

            return f.Width;

        }
        /// <summary>
        /// Gets the height of the text
        /// </summary>
        /// <param name="text">The text to measure</param>
        /// <param name="txt">The text block to set its properties on the text</param>
        /// <returns>Height of the text</returns>
        public static double GetTextHeight(string text, TextBlock txt)
        {
            FormattedText f = new FormattedText(text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(txt.FontFamily, txt.FontStyle, txt.FontWeight, txt.FontStretch),
                txt.FontSize, Brushes.Black);

            return f.Height;

        }
        /// <summary>
        /// Sets the correct position and angle of the text
        /// </summary>
        /// <param name="txt">Text block to draw on</param>
        /// <param name="p1">start of the element</param>
        /// <param name="p2">end of the element</param>
        /// <param name="alignment">Text alignment relative to element</param>
        /// <param name="padding">distance of text from the element</param>
        /// <param name="isUp">if is true , we need to move the text above the element</param>
        /// <param name="dX">x coordinate of the text</param>
        /// <param name="dY">y coordinate of the text</param>
        /// <param name="angle">text angle on the canvas in radians</param>
        public static void drawLabel(TextBlock txt, Point p1, Point p2, Alignment alignment, double padding, bool isUp,
            out double dX, out double dY, out double angle)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            double len = Math.Sqrt(dx * dx + dy * dy);

            // The room left for text is the member length less padding at both ends. Length 100
            // with padding 10 leaves 80.
            double tmpPadding = len - 2 * padding;
            if (GetTextWidth(txt.Text, txt) > tmpPadding)
            {
                // Characters are dropped one at a time until the text plus the ellipsis fits. If
                // nothing fits, the text ends as the ellipsis alone.
                while (txt.Text.Length > 0 && GetTextWidth(txt.Text + "…", txt) > tmpPadding)
                {
                    txt.Text = txt.Text.Remove(txt.Text.Length - 1, 1);
                }
                txt.Text += "…";
            }

            angle = Math.Atan2(dy, dx);
            Point startPoint;
            double dRatio = 0;


            // Members pointing left are reversed so the angle stays within -90 to 90 degrees and
            // text never reads upside down. dx and dy are negated to match. For example, 135
            // degrees becomes -45. Exactly vertical members are not reversed.
            if (angle < -Math.PI / 2 || angle > Math.PI / 2)
            {
                var tmpP = new Point(p1.X, p1.Y);
                p1 = new Point(p2.X, p2.Y);
                p2 = tmpP;
                dx = -dx;
                dy = -dy;
                angle = angle - Math.PI;
            }

            if (alignment == Alignment.Center)
            {
                var wid = GetTextWidth(txt.Text, txt);
                startPoint = p1;
                // The fraction of the length left free on each side of the text. Length 100 with
                // text width 40 gives 0.3, so the text starts 30 along the member.
                dRatio = (1 - (wid / len)) * 0.5;
            }
            else
            {
                bool checkAlign = alignment == Alignment.Left;
                startPoint = checkAlign ? p1 : p2;
                // Left starts padding in from p1. Right starts padding back from p2 toward p1.
                dRatio = (padding / len) * (checkAlign ? 1 : -1);
            }
            dX = startPoint.X + dx * dRatio;
            dY = startPoint.Y + dy * dRatio;
            if (isUp)
            {
                var height = GetTextHeight(txt.Text, txt);
                // Vertical and horizontal members are shifted straight by the text height, without
                // the general perpendicular step.
                if (dx == 0)
                {
                    dX += height;
                    return;
                }
                if (dy == 0)
                {
                    dY -= height;
                    return;
                }
                // The y of the start corner on the possibly reversed line. If the line gives no y
                // there, the text stays on the member.
                var nY = Geometry.GetYOnLine(p1.X, p1.Y, p2.X, p2.Y, dX);

                if (nY == null)
                {
                    return;
                }
                var p3 = Geometry.GetEndPerpendicular(new MathLib.Geom.Point(p1.X, p1.Y), new MathLib.Geom.Point(dX, nY.Value), height, -1);

                dX = p3.X;
                dY = p3.Y;
            }
        }
        /// <summary>
        /// Sets the correct position of the point
        /// </summary>
        /// <param name="txt">Text block to draw on</param>
        /// <param name="point">start of the element</param>
        /// <param name="isbelow">the text must be below the element</param>
        /// <param name="isvertical">if the point is vertical</param>
        /// <param name="isopposite">if the cload is opposite of the axis</param>
        /// <param name="dY">y coordinate of the text</param>
        /// <param name="Angle">text angle on the canvas in radians</param>
        public static void drawLabelAt(TextBlock txt, Point point, Boolean isbelow, Boolean isvertical, bool isopposite, out double dY, out double Angle)
        {
            // Below places the text half its height under the point. Above places it a full height
            // over the point, so its bottom sits on the point. A height of 16 gives +8 or -16.
            double height = GetTextHeight(txt.Text, txt);
            Angle = 0;
            double pad = 0.5;
            // The angle table: plain gives 0, vertical gives 90 degrees, vertical and opposite
            // gives -90 degrees, opposite but not vertical gives 180 degrees.
            if (!isvertical && !isopposite)
            {
                Angle = 0;
            }
            else if (isvertical && isopposite == true)
            {
                Angle = -Math.PI / 2;
            }
            else if (isvertical && isopposite == false)
            {
                Angle = Math.PI / 2;
            }
            else if (!isvertical)
            {
                if (isopposite)
                {
                    Angle = Math.PI;
                }
            }

            if (isbelow)
            {
                pad = 0.5;
            }
            else
            {
                pad = -1;
            }
            dY = pad * height;
        }
    }
}
