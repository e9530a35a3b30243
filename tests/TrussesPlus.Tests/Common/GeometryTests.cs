/*
 * Checks the MathLib Geom helpers on small hand-worked cases: points along lines, closest points
 * and distances to a segment, angles, perpendiculars, polygon and intersection tests, and two
 * section and drawing formulas.
 */
using System;
using MathLib.Geom;
using Xunit;

namespace TrussesPlus.Tests.Common
{
    public class GeometryTests
    {
        [Fact]
        public void Points_along_a_line_are_placed_by_distance_and_direction()
        {
            // Each expected point lies the given distance from the first point: 5 along the 3-4-5
            // line, or 1.5 down the vertical x = 2. The second case goes back from (4,3) to (0,0)
            // with -1.
            Point p = Geometry.calculate_line_point(0, 0, 4, 3, 5, 1);
            Assert.Equal(4, p.X, 9);
            Assert.Equal(3, p.Y, 9);
            Point back = Geometry.calculate_line_point(4, 3, 0, 0, 5, -1);
            Assert.Equal(0, back.X, 9);
            Assert.Equal(0, back.Y, 9);
            Point vertical = Geometry.calculate_line_point(2, 5, 2, 0, 1.5, 1);
            Assert.Equal(2, vertical.X, 9);
            Assert.Equal(3.5, vertical.Y, 9);

            // Slope 3/4 gives y = 1.5 at x = 2; a vertical line has no single y there, so null.
            Assert.Equal(1.5, Geometry.GetYOnLine(0, 0, 4, 3, 2).Value, 9);
            Assert.Null(Geometry.GetYOnLine(1, 0, 1, 3, 1));
            Point onSegment = Geometry.GetPointOnSegment(0, 0, 10, 0, 2);
            Assert.Equal(2, onSegment.X, 9);
            Assert.Equal(5, Geometry.LineLength(3, 4, 0, 0), 9);
        }

        [Fact]
        public void Closest_point_is_the_projection_inside_the_segment_or_null()
        {
            Point p = Geometry.GetClosestPoint(new Point(0, 0), new Point(10, 0), new Point(4, 3));
            Assert.Equal(4, p.X, 9);
            Assert.Equal(0, p.Y, 9);
            // (12,3) projects to x = 12, outside 0..10, so there is no closest point.
            Assert.Null(Geometry.GetClosestPoint(new Point(0, 0), new Point(10, 0), new Point(12, 3)));
            Assert.Equal(3, Geometry.DistancePointToLine2(4, 3, 0, 0, 10, 0), 9);
            // (13,4) lies past the end (10,0), so the distance is to that end, sqrt(9 + 16) = 5,
            // not 4 to the line through the segment.
            Assert.Equal(5, Geometry.DistancePointToLine2(13, 4, 0, 0, 10, 0), 9);
        }

        [Fact]
        public void Angles_perpendiculars_and_polygons()
        {
            Assert.Equal(Math.PI / 2, Geometry.AngleOfLines(0, 0, 0, 5), 9);
            // Down-right gives 7π/4 rather than -π/4, so angles are expected in the range 0 to 2π.
            Assert.Equal(7 * Math.PI / 4, Geometry.AngleOfLines(0, 0, 1, -1), 9);
            Assert.Equal(180, Geometry.RadianToDegree(Math.PI), 9);

            // A perpendicular of length 2 at the end (4,0), on the side chosen by the sign of the
            // last argument.
            Point up = Geometry.GetEndPerpendicular(new Point(0, 0), new Point(4, 0), 2, 1);
            Assert.Equal(4, up.X, 9);
            Assert.Equal(2, up.Y, 9);
            Point down = Geometry.GetEndPerpendicular(new Point(0, 0), new Point(4, 0), 2, -1);
            Assert.Equal(-2, down.Y, 9);

            Point[] square = { new Point(0, 0), new Point(4, 0), new Point(4, 4), new Point(0, 4) };
            Assert.True(Geometry.IsPointInPolyline(2, 2, square, 4));
            Assert.False(Geometry.IsPointInPolyline(5, 2, square, 4));
            Assert.True(Geometry.DoIntersectProper(new Point(0, 0), new Point(4, 4), new Point(0, 4), new Point(4, 0)));
            Assert.False(Geometry.DoIntersectProper(new Point(0, 0), new Point(4, 0), new Point(0, 1), new Point(4, 1)));
        }

        [Fact]
        public void Double_angle_inertia_and_load_drawing_height()
        {
            // 2 * (Iz + A * (d/2 + e)^2)
            Assert.Equal(2 * (10 + 3 * 36), Geometry.GetDLIz(3, 10, 10, 1), 9);
            // The height grows in steps with the second argument: 0.3, 0.5, 1 and 1.5 for 5, 8,
            // 12.5 and 30.
            Assert.Equal(0.3, Geometry.GetLoadsHeight(1, 5), 9);
            Assert.Equal(0.5, Geometry.GetLoadsHeight(1, 8), 9);
            Assert.Equal(1, Geometry.GetLoadsHeight(1, 12.5), 9);
            Assert.Equal(1.5, Geometry.GetLoadsHeight(1, 30), 9);
            Assert.True(Geometry.isInt(3.0));
            Assert.False(Geometry.isInt(3.5));
        }
    }
}
