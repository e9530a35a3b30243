/*
 * Stateless 2D geometry helpers that work on raw coordinates and Point objects: point-to-line
 * distances, projections, direction angles, offset and perpendicular points, orientation tests,
 * point-in-polygon and segment-crossing checks, and a few numeric helpers. The methods share no
 * state, but several build on one another. IsLineInsidePolyLine uses GetLineEquation and
 * DistancePointToLine to screen polygon edges, then GetPointOnSegment and IsPointInPolyline to
 * test points near each end. PntVerSgm relies on AngleOfLines, and IsLeft, IsColinear and
 * DoIntersectProper all rest on AreaTriangle2. Tolerances are fixed absolute constants and are not
 * scaled to the size of the input.
 */
using System;
using System.Linq;
using MathLib.Geom;

namespace MathLib.Geom
{
  public class Geometry
  {
    /// <summary>
    /// Returns the signed perpendicular distance to the infinite line: the cross product of
    /// (end−start) and (p−start), divided by the line length, positive when p is left of start→end.
    /// Example: start (0,0), end (1,0), p (0,2) gives 2; p (0,−2) gives −2.
    /// </summary>
    public static double DistancePointToLine(double px, double py, double lxs, double lys, double lxe, double lye)
    {
      double A = lxe - lxs;
      double B = lys - lye;
      double dist = 0;

      // When start and end (nearly) coincide there is no length to divide by, so the fixed value
      // 100 is returned.
      if (Math.Abs(A) + Math.Abs(B) < 0.0001) return 100;

      double C = Math.Sqrt(A * A + B * B);
      dist = (B * px + A * py + lxs * lye - lys * lxe) / C;

      return dist;
    }

    #region DistancePointToLine2
    //Return minimum distance between line segment (s, e) and point p
    private static double Sqr(double x) { return x * x; }
    private static double Dist2(double sx, double sy, double ex, double ey) { return Sqr(ex - sx) + Sqr(ey - sy); }
    /// <summary>
    /// Projects p onto the segment as t (0 at s, 1 at e) and uses the nearer endpoint when t is
    /// outside [0,1]. Example: s (0,0), e (4,0), p (6,3) gives t = 24/16 = 1.5, so the result is
    /// the distance to e, √13.
    /// </summary>
    public static double DistancePointToLine2(double px, double py, double sx, double sy, double ex, double ey)
    {
      double l2 = Dist2(sx, sy, ex, ey);
      if (l2 == 0)
        return Math.Sqrt(Dist2(px, py, sx, sy));

      double t = ((px - sx) * (ex - sx) + (py - sy) * (ey - sy)) / l2;
      if (t < 0)
        return Math.Sqrt(Dist2(px, py, sx, sy));
      if (t > 1)
        return Math.Sqrt(Dist2(px, py, ex, ey));
      return Math.Sqrt(Dist2(px, py, sx + t * (ex - sx), sy + t * (ey - sy)));
    }
    #endregion

    /// <summary>
    /// Returns the foot of the perpendicular from pt, or null when it falls outside the segment's
    /// bounding box. Example: pt1 (0,0), pt2 (4,0), pt (2,3) gives nu = 0.5 and (2,0); pt (5,1)
    /// gives nu = 1.25, so x = 5 and the result is null.
    /// </summary>
    public static Point GetClosestPoint(Point pt1, Point pt2, Point pt)
    {
      Point ptret = new Point(0, 0);
      // Coincident endpoints would make de zero. Point can be null, so it is a reference type, and
      // this nudge changes the caller's pt1 object.
      if ((pt1.Y == pt2.Y) && (pt1.X == pt2.X))
      {
        pt1.Y -= 0.00001;
      }

      double nu = (pt.Y - pt1.Y) * (pt2.Y - pt1.Y) + (pt.X - pt1.X) * (pt2.X - pt1.X);
      double de = (Math.Pow(pt2.Y - pt1.Y, 2) + Math.Pow(pt2.X - pt1.X, 2));
      nu = nu / de;
      ptret.Y = pt1.Y + nu * (pt2.Y - pt1.Y);
      ptret.X = pt1.X + nu * (pt2.X - pt1.X);

      double minY = Math.Min(pt1.Y, pt2.Y);
      double maxY = Math.Max(pt1.Y, pt2.Y);
      double minX = Math.Min(pt1.X, pt2.X);
      double maxX = Math.Max(pt1.X, pt2.X);
      if (!((ptret.Y >= minY) && (ptret.Y <= maxY) && (ptret.X >= minX) && (ptret.X <= maxX)))
        return null;
      return ptret;
    }

    public static bool isInt(double n)
    {
      return n % 1 == 0;
    }

    public static double LineLength(double x, double y, double x0, double y0)
    {
      double xx = (x - x0), yy = (y - y0);
      x = xx;
      y = yy;
      double n1 = xx * x;
      double n2 = yy * y;
      return Math.Sqrt((n1 + n2));
    }

    /// <summary>
    /// dir ≥ 0 steps toward larger x, or toward smaller y on a vertical line; a negative dir goes
    /// the other way.
    /// </summary>
    public static Point calculate_line_point(double x1, double y1, double x2, double y2, double distance, int dir = 1)
    {
      double x = 0;
      double? newY = 0;
      if (Math.Abs(x2 - x1) < 0.00001)
      {
        if (dir >= 0)
        {
          x = x1;
          newY = y1 - distance;
        }
        else
        {
          x = x1;
          newY = y1 + distance;
        }
      }
      else
      {
        // Dividing by √(1+m²) turns a distance along the line into an x step. Example:
        // (0,0),(3,4), distance 5: m = 4/3 and the divisor is 5/3, so x = 3 and then y = 4.
        double m = (y2 - y1) / (x2 - x1);
        if (dir >= 0)
          x = x1 + distance / Math.Sqrt(1 + (m * m));
        else
          x = x1 - distance / Math.Sqrt(1 + (m * m));

        newY = GetYOnLine(x1, y1, x2, y2, x);
      }

      if (newY == null)
        return null;

      Point p = new Point(x, (double)newY);
      return p;
    }

    /// <summary>
    /// Returns null only when x1 equals x2 exactly, because the slope is then undefined.
    /// </summary>
    public static double? GetYOnLine(double x1, double y1, double x2, double y2, double x)
    {
      if (x2 == x1)
        return null;
      double? ret = ((y2 - y1) / (x2 - x1) * (x - x1)) + y1;
      return (ret);

    }

    /// <summary>
    /// Picks one of the two points at distance h from p2, perpendicular to p1–p2, and rounds it to
    /// three decimals through a string round trip. dir &gt; 0 keeps the candidate not below p2 (the
    /// larger x if the line is vertical); otherwise it keeps the one not above p2 (the smaller x).
    /// </summary>
    public static Point GetEndPerpendicular(Point p1, Point p2, double h, double dir)
    {
      double x1, y1, x3, y3;
      double vx = p1.X - p2.X;
      double vy = p1.Y - p2.Y;
      double mag = Math.Sqrt(vx * vx + vy * vy);
      if (mag != 0)
      {
        vx /= mag;
        vy /= mag;
      }
      // Example: p1 (0,0), p2 (4,0), h 2 gives unit v = (−1,0) and candidates (4,2) and (4,−2);
      // dir > 0 returns (4,2). If p1 equals p2, both candidates equal p2.
      x1 = p2.X + h * vy;
      y1 = p2.Y - h * vx;
      x3 = p2.X - h * vy;
      y3 = p2.Y + h * vx;
      if (dir > 0)
      {
        if ((y1 < p2.Y) || ((vx == 0) && (x1 < x3)))
        {
          y1 = y3;
          x1 = x3;
        }
      }
      else
      {
        if ((y1 > p2.Y) || ((vx == 0) && (x1 > x3)))
        {
          y1 = y3;
          x1 = x3;
        }
      }
      Point pt1 = new Point(double.Parse(x1.ToString("#.000")), double.Parse(y1.ToString("#.000")));
      return pt1;
    }

    /// <summary>
    /// Moves d from (xa,ya) along the segment's direction rotated 90° counterclockwise. Example:
    /// segment (0,0)–(1,0) gives teta = π/2, so the result is about (xa, ya+d).
    /// </summary>
    public static Point PntVerSgm(double x1, double y1, double x2, double y2, double d, double xa, double ya)
    {
      double teta = Geometry.AngleOfLines(x1, y1, x2, y2) + (Math.PI / 2);
      if (teta > (Math.PI * 2))
      {
        teta -= (Math.PI * 2);
      }


      double xe, ye;
      xe = xa + d * Math.Cos(teta);
      ye = ya + d * Math.Sin(teta);
      Point pt2 = new Point(xe, ye);
      return pt2;
    }

    /// <summary>
    /// Atan only covers (−π/2, π/2), so π is added when dx &lt; 0 and 2π when dx &gt; 0 and dy &lt;
    /// 0. Example: (1,−1) gives −π/4 + 2π = 7π/4; (−1,−1) gives π/4 + π = 5π/4. Equal points give
    /// π/2.
    /// </summary>
    public static double AngleOfLines(double x1, double y1, double x2, double y2)
    {
      double usedAngle, usedAngle1 = 0, usedAngle2 = 0;
      double pi = Math.PI;
      double twoPi = 2 * pi;
      double dx, dy;
      double zero = 0;


      dx = x2 - x1;
      dy = y2 - y1;

      if (dx == zero)
      {
        if (dy >= zero)
        {
          usedAngle = pi * 0.5;
        }
        else
        {
          usedAngle = pi * 1.5;
        }
      }
      else
      {

        usedAngle = Math.Atan(dy / dx);
      }

      if (dx < zero)
      {
        usedAngle1 = pi;
      }
      else
      {
        usedAngle1 = zero;
      }

      if (dx > zero && dy < zero)
      {
        usedAngle2 = twoPi;
      }
      else
      {
        usedAngle2 = zero;
      }

      usedAngle = usedAngle + usedAngle1 + usedAngle2;
      if (Math.Abs(usedAngle) > twoPi)
      {
        if (usedAngle >= zero)
        {
          usedAngle = Math.Abs(usedAngle - twoPi);
        }
        else
        {
          usedAngle = -Math.Abs(usedAngle - twoPi);
        }
      }
      return usedAngle;
    }

    /// <summary>
    /// Positive when p is left of p1→p2, negative when right, zero when collinear. Example:
    /// (0,0)→(1,0) with p (0,1) gives 1.
    /// </summary>
    public static double Position(double x1, double y1, double x2, double y2, double px, double py)
    {
      double ang = (x2 - x1) * (py - y1) - (y2 - y1) * (px - x1);
      return (ang);
    }

    /// <summary>
    /// Even-odd ray cast toward +x; k trails j, starting at the last vertex, so the closing edge is
    /// included. The half-open test [lower, upper) counts a shared vertex once and skips horizontal
    /// edges, which keeps the denominator nonzero.
    /// </summary>
    public static bool IsPointInPolyline(double x, double y, Point[] points, int noPolyPoints)
    {
      bool i = false;
      for (int j = 0, k = noPolyPoints - 1; j < noPolyPoints; k = j++)
      {
        if (((points[j].Y <= y && y < points[k].Y) ||
             (points[k].Y <= y && y < points[j].Y)) &&
            (x < (points[k].X - points[j].X) * (y - points[j].Y) / (points[k].Y - points[j].Y) + points[j].X))
          i = !i;
      }
      return i;
    }

    /// <summary>
    /// With acceptOnBorder, returns false if a polygon edge is parallel to the segment and the two
    /// lines are equally far from GCenter. Otherwise the result is true if a point 0.001 in from
    /// either end is inside.
    /// </summary>
    public static bool IsLineInsidePolyLine(double x1, double y1, double x2, double y2, Point[] points, int noPolyPoints, Point GCenter, bool acceptOnBorder)
    {
      bool i1, i2;

      if (acceptOnBorder)
      {
        LineEquationParts a = GetLineEquation(x1, y1, x2, y2);
        LineEquationParts b = new LineEquationParts();
        bool bcontinue = false;
        for (int j = 1; j < noPolyPoints; j++)
        {
          b = GetLineEquation(points[j - 1].X, points[j - 1].Y, points[j].X, points[j].Y);
          // A zero determinant of the two line equations means the lines are parallel; the test is
          // exact.
          if ((a.A * b.B - b.A * a.B) == 0)
          {
            double dist = DistancePointToLine(GCenter.X, GCenter.Y, x1, y1, x2, y2);
            // The first parallel edge at a different distance stops the loop, but a match found
            // before it still leaves bcontinue true.
            if (Math.Abs(Math.Abs(DistancePointToLine(GCenter.X, GCenter.Y, points[j - 1].X, points[j - 1].Y, points[j].X, points[j].Y)) - Math.Abs(dist)) < 0.00001)
              bcontinue = true;
            else
              break;
          }
        }

        // The closing edge from the last vertex back to the first is not covered by the loop.
        if (!bcontinue)
        {
          b = GetLineEquation(points[0].X, points[0].Y, points[(noPolyPoints - 1)].X, points[(noPolyPoints - 1)].Y);
          if ((a.A * b.B - b.A * a.B) == 0)
          {
            double dist = DistancePointToLine(GCenter.X, GCenter.Y, x1, y1, x2, y2);
            if (Math.Abs(Math.Abs(DistancePointToLine(GCenter.X, GCenter.Y, points[0].X, points[0].Y, points[(noPolyPoints - 1)].X, points[(noPolyPoints - 1)].Y)) - Math.Abs(dist)) < 0.00001)
              bcontinue = true;
          }

        }
        if (bcontinue)
        {
          return false;
        }
      }
      Point p;

      // For segments shorter than 0.001, the start point is tested for both ends.
      if (LineLength(x1, y1, x2, y2) < 0.001)
        p = new Point(x1, y1);
      else
        p = Geometry.GetPointOnSegment(x1, y1, x2, y2, 0.001);

      i1 = Geometry.IsPointInPolyline(p.X, p.Y, points, noPolyPoints);
      if (LineLength(x1, y1, x2, y2) < 0.001)
        p = new Point(x1, y1);
      else
        p = Geometry.GetPointOnSegment(x2, y2, x1, y1, 0.001);

      i2 = Geometry.IsPointInPolyline(p.X, p.Y, points, noPolyPoints);
      return (i1 || i2);
    }

    /// <summary>
    /// Coefficients of A·x + B·y = C; for example, (0,0)→(2,1) gives A = 1, B = −2, C = 0.
    /// </summary>
    public struct LineEquationParts
    {
      public double A { get; set; }
      public double B { get; set; }
      public double C { get; set; }
    }

    public static LineEquationParts GetLineEquation(double x1, double y1, double x2, double y2)
    {
      LineEquationParts eq = new LineEquationParts();
      eq.A = y2 - y1;
      eq.B = x1 - x2;
      eq.C = eq.A * x1 + eq.B * y1;
      return eq;
    }

    /// <summary>
    /// A d larger than the length extrapolates past (x2,y2). A zero length divides by zero, which
    /// is why IsLineInsidePolyLine checks the length first.
    /// </summary>
    public static Point GetPointOnSegment(double x1, double y1, double x2, double y2, double d)
    {
      double r = d / LineLength(x1, y1, x2, y2);
      double x = x1 + (x2 - x1) * r;
      double y = y1 + (y2 - y1) * r;

      return new Point(x, y);
    }

    /// <summary>
    /// Twice the signed area of the triangle abc, positive when c is left of a→b.
    /// </summary>
    public static double AreaTriangle2(double ax, double ay, double bx, double by, double cx, double cy)
    {
      return ((bx - ax) * (cy - ay) - (cx - ax) * (by - ay));
    }

    public static bool IsLeft(double ax, double ay, double bx, double by, double cx, double cy)
    {
      return (AreaTriangle2(ax, ay, bx, by, cx, cy) > 0.0);
    }

    public static bool IsColinear(double ax, double ay, double bx, double by, double cx, double cy)
    {
      // The threshold applies to the doubled area, so the allowed distance shrinks as ab grows:
      // with |ab| = 10, c must lie within 0.001 of the line.
      return (Math.Abs(AreaTriangle2(ax, ay, bx, by, cx, cy)) < 0.01);
    }

    /// <summary>
    /// Since ^ binds tighter than &amp;&amp;, each segment's endpoints must lie on opposite sides
    /// of the other. Touching, shared or nearly collinear endpoints give false.
    /// </summary>
    public static bool DoIntersectProper(Point p1, Point p2, Point p3, Point p4)
    {
      if (IsColinear(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y) || IsColinear(p1.X, p1.Y, p2.X, p2.Y, p4.X, p4.Y) ||
        IsColinear(p3.X, p3.Y, p4.X, p4.Y, p1.X, p1.Y) || IsColinear(p3.X, p3.Y, p4.X, p4.Y, p2.X, p2.Y))
        return false;
      return IsLeft(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y) ^ IsLeft(p1.X, p1.Y, p2.X, p2.Y, p4.X, p4.Y) &&
         IsLeft(p3.X, p3.Y, p4.X, p4.Y, p1.X, p1.Y) ^ IsLeft(p3.X, p3.Y, p4.X, p4.Y, p2.X, p2.Y);
    }

    /// <summary>
    /// Example: Asingle 2, d 10, e 1, Iz 5 gives h = 36 and a result of 2·(5 + 72) = 154.
    /// </summary>
    public static double GetDLIz(double Asingle, double d, double Iz, double e)
    {
      double h = (((d) / 2 + e) * ((d) / 2 + e));

      return (2.0 * (Iz + (h * Asingle)));
    }

    public static double DegreeToRadian(double angle)
    {
      return (Math.PI * angle / 180.0);
    }

    public static double RadianToDegree(double angle)
    {
      return (angle * (180.0 / Math.PI));
    }

    /// <summary>
    /// Examples with length 20: height 3 (ratio 0.15) gives 0.9; height 2 (0.1) gives 1.0; height
    /// 1.4 (0.07) gives the height itself; height 0.5 gives the floor, 1.0.
    /// </summary>
    public static double GetLoadsHeight(double ModelHeight, double ModelLength)
    {
      double tmp = ModelHeight / ModelLength;
      double h;
      if (tmp >= 0.15)
        h = ModelHeight * 0.3;
      else if (tmp >= 0.1)
        h = (ModelHeight * 0.5);
      else if (tmp > 0.05)
        h = ModelLength * tmp;
      else
        h = ModelLength * 0.05;
      return h;
    }
  }

}
