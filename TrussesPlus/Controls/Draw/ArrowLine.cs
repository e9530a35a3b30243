/*
 * Draws a straight line with optional arrow heads as a WPF shape. The end points and arrow options
 * are dependency properties that mark the shape for re-measure when they change. The geometry
 * getter rebuilds a path from them each time it is read: one figure for the line and one for each
 * arrow head. Each head is computed from the line's direction.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace TrussesPlus.Controls.Draw
{
    /// <summary>
    /// A line from (X1, Y1) to (X2, Y2) with an arrow head on the ends given by <see cref="ArrowEnds"/>.
    /// </summary>
    public class ArrowLine : Shape
    {
        /// <summary>
        /// AffectsMeasure makes any change of these values re-measure the shape, which reads
        /// DefiningGeometry again and redraws it.
        /// </summary>
        public static readonly DependencyProperty X1Property = DependencyProperty.Register("X1", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty Y1Property = DependencyProperty.Register("Y1", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty X2Property = DependencyProperty.Register("X2", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty Y2Property = DependencyProperty.Register("Y2", typeof(double), typeof(ArrowLine),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty ArrowEndsProperty = DependencyProperty.Register("ArrowEnds", typeof(ArrowEnds), typeof(ArrowLine),
            new FrameworkPropertyMetadata(ArrowEnds.End, FrameworkPropertyMetadataOptions.AffectsMeasure));
        public static readonly DependencyProperty IsArrowClosedProperty = DependencyProperty.Register("IsArrowClosed", typeof(bool), typeof(ArrowLine),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public double X1 { get { return (double)GetValue(X1Property); } set { SetValue(X1Property, value); } }
        public double Y1 { get { return (double)GetValue(Y1Property); } set { SetValue(Y1Property, value); } }
        public double X2 { get { return (double)GetValue(X2Property); } set { SetValue(X2Property, value); } }
        public double Y2 { get { return (double)GetValue(Y2Property); } set { SetValue(Y2Property, value); } }
        public ArrowEnds ArrowEnds { get { return (ArrowEnds)GetValue(ArrowEndsProperty); } set { SetValue(ArrowEndsProperty, value); } }
        public bool IsArrowClosed { get { return (bool)GetValue(IsArrowClosedProperty); } set { SetValue(IsArrowClosedProperty, value); } }

        /// <summary>
        /// Length of the arrow head sides, in pixels.
        /// </summary>
        public double ArrowLength { get; set; } = 8;

        /// <summary>
        /// Angle between the arrow head sides, in degrees.
        /// </summary>
        public double ArrowAngle { get; set; } = 40;

        /// <summary>
        /// A new PathGeometry is built on every read, so the drawing always matches the current
        /// property values.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                Point start = new Point(X1, Y1);
                Point end = new Point(X2, Y2);
                PathGeometry geometry = new PathGeometry();
                PathFigure line = new PathFigure { StartPoint = start };
                line.Segments.Add(new LineSegment(end, true));
                geometry.Figures.Add(line);

                // ArrowEnds is tested bit by bit, so a value holding both flags draws both heads.
                // For the start head the points are swapped, so that head points at (X1, Y1).
                if ((ArrowEnds & ArrowEnds.Start) == ArrowEnds.Start)
                    geometry.Figures.Add(ArrowHead(end, start));
                if ((ArrowEnds & ArrowEnds.End) == ArrowEnds.End)
                    geometry.Figures.Add(ArrowHead(start, end));

                return geometry;
            }
        }

        /// <summary>
        /// ArrowLength and ArrowAngle are plain properties, unlike the others, so setting them does
        /// not re-measure the shape; they take effect the next time the geometry is read.
        /// </summary>
        private PathFigure ArrowHead(Point from, Point tip)
        {
            // The unit vector from the tip back along the line. When both points coincide its
            // length is 0 and it is not normalised, which avoids a division by zero; the head then
            // collapses onto the tip.
            Vector back = from - tip;
            if (back.Length > 0)
                back.Normalize();
            back *= ArrowLength;

            // Rotate composes onto the existing matrix, so the second call leaves a net rotation
            // of minus half the angle. With the defaults, tip (100,0) and from (0,0), back is
            // (-8,0); the sides are near (92.48,-2.74) and (92.48,2.74), 40 degrees apart.
            Matrix rotation = new Matrix();
            rotation.Rotate(ArrowAngle / 2);
            Point side1 = tip + back * rotation;
            rotation.Rotate(-ArrowAngle);
            Point side2 = tip + back * rotation;

            // When open, the head is a polyline from side1 through the tip to side2. When
            // IsArrowClosed is set, it is closed into a filled triangle.
            PathFigure head = new PathFigure { StartPoint = side1, IsClosed = IsArrowClosed, IsFilled = IsArrowClosed };
            head.Segments.Add(new PolyLineSegment(new[] { tip, side2 }, true));
            return head;
        }
    }
}
