/*
 * Static comparisons that test whether an integer lies strictly or inclusively between two bounds,
 * and whether two doubles differ by at most 0.001.
 */
using System;

namespace MathLib.Tools
{
   public class CompareHelpers
   {
      public static bool Between(int f1, int f, int f2)
      {
         return f1 < f && f < f2;
      }
      public static bool BetweenEqual(int f1, int f, int f2)
      {
         return f1 <= f && f <= f2;
      }
      public static bool EqualF(double f1, double f2)
      {
         return (Math.Abs(f1 - f2) <= 0.001);
      }
   }
}
