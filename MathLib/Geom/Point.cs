/*
 * A plain mutable point: two coordinates, both set by the constructor.
 */
namespace MathLib.Geom
{
  public class Point
  {
    public double X { get; set; }
    public double Y { get; set; }

    public Point(double x, double y)
    {
      X = x;
      Y = y;
    }
  }
}
