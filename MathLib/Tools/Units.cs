/*
 * Converts values between user-selected display units and an internal scale where M and KN have
 * factor 1, and formats numbers to a set precision. The caller sets Length and Force, which E2I
 * and I2E read on every call. E2I multiplies by each base unit's factor raised to the power listed
 * in Conversions, and I2E applies the negated powers. ConvertTo is a separate fixed table between
 * named length, force, moment, area and inertia units, and it ignores those settings. GetAccString
 * and GetAccDouble take their decimal count from LenAcc or ForAcc, while the GetOut extensions
 * pick decimals from the value's magnitude or an explicit count.
 */
using System;
using System.Collections.Generic;
using TP_Common.Enums;
using MathLib.Geom;
using TP_Common.Extensions;


namespace MathLib.Tools
{
  public static class Units
  {
    /// <summary>
    /// Length and force units share one enum. Only M, CM, MM and KN, DN, N have factors in
    /// LengthUnits and ForceUnits, so selecting ft, in_ or lb makes the E2I and I2E lookups throw,
    /// and those methods then return 0.
    /// </summary>
    public enum SystemUnits : int
    {
      M = 0,
      CM,
      MM,
      KN,
      DN,
      N,
      ft,
      in_,
      lb
    }


    public static SystemUnits Basic_Lenght { get { return SystemUnits.MM; } }

    public static SystemUnits Basic_Force { get { return SystemUnits.N; } }

    /// <summary>
    /// Unit names for ConvertTo, separate from SystemUnits and unaffected by the Length and Force
    /// settings.
    /// </summary>
    public enum Types
    {
      M = 0,
      CM,
      MM,
      KN,
      N,
      M2,
      CM2,
      MM2,
      M4,
      CM4,
      MM4,
      KNM,
      NMM
    }

    /// <summary>
    /// Display length unit read by E2I and I2E. It starts as M, the enum's zero value, and must be
    /// M, CM or MM for a lookup to succeed.
    /// </summary>
    public static SystemUnits Length { get; set; }

    /// <summary>
    /// Display force unit. Its default is also the zero value M, which has no entry in ForceUnits,
    /// so it must be set to KN, DN or N before any force or pressure conversion, or those
    /// conversions return 0.
    /// </summary>
    public static SystemUnits Force { get; set; }

    /// <summary>
    /// Decimal places used by GetAccString and GetAccDouble for length and area values; 0 until
    /// set.
    /// </summary>
    public static int LenAcc { get; set; }

    /// <summary>
    /// Decimal places used for force values in the same two methods.
    /// </summary>
    public static int ForAcc { get; set; }


    /// <summary>
    /// Size of one unit in metres, keyed by the SystemUnits value cast to int; for example, MM maps
    /// to 0.001.
    /// </summary>
    private static Dictionary<int, double> LengthUnits = new Dictionary<int, double>()
    {
      {(int)SystemUnits.M, 1.0}, { (int)SystemUnits.CM, 1.0 / 100}, {(int)SystemUnits.MM, 1.0 / 1000 }
    };
    /// <summary>
    /// Size of one unit relative to KN: DN is 1/100 of it and N is 1/1000.
    /// </summary>
    private static Dictionary<int, double> ForceUnits = new Dictionary<int, double>()
    {
      {(int)SystemUnits.KN, 1.0}, { (int)SystemUnits.DN, 1.0 / 100}, {(int)SystemUnits.N, 1.0 / 1000 }
    };

    /// <summary>
    /// Physical quantities that have a recipe in Conversions; their numeric values are its keys.
    /// </summary>
    public enum Defs
    {
      U_Length = 1,
      U_Area = 2,
      U_Pressure = 3,
      U_Force = 4,
      U_Inertia = 5
    }


    /// <summary>
    /// One factor of a quantity: the base unit (a Defs value, U_Length or U_Force) and the integer
    /// power it is raised to.
    /// </summary>
    private struct Intrsuction
    {
      public int uID { get; set; }
      public int p { get; set; }
    }

    /// <summary>
    /// Recipe for a quantity. n is how many entries of u the conversion loops read, so it must not
    /// exceed u.Count.
    /// </summary>
    private struct Conversion
    {
      public int n { get; set; }
      public List<Intrsuction> u { get; set; }
    }

    /// <summary>
    /// Dimensional recipes: area is length squared, inertia is length to the fourth, and pressure
    /// is length to the minus two times force.
    /// </summary>
    private static Dictionary<int, Conversion> Conversions = new Dictionary<int, Conversion>()
    {
      {(int)Defs.U_Length, new Conversion(){n=1,u=new List<Intrsuction>(){new Intrsuction(){uID=(int)Defs.U_Length,p=1} } } },
      {(int)Defs.U_Area, new Conversion(){n=1,u=new List<Intrsuction>(){new Intrsuction(){uID=(int)Defs.U_Length,p=2} } } },
      {(int)Defs.U_Pressure, new Conversion(){n=2,u=new List<Intrsuction>(){new Intrsuction(){uID=(int)Defs.U_Length,p=-2}, new Intrsuction(){uID=(int)Defs.U_Force,p=1} } } },
      {(int)Defs.U_Force, new Conversion(){n=1,u=new List<Intrsuction>(){new Intrsuction(){uID=(int)Defs.U_Force,p=1} } } },
      {(int)Defs.U_Inertia, new Conversion(){n=1,u=new List<Intrsuction>(){new Intrsuction(){uID=(int)Defs.U_Length,p=4} } } },
    };

    /// <summary>
    /// Multiplies val by each recipe factor's unit size raised to its power. For example, with
    /// Length = MM and U_Area the factor is (1/1000)^2 = 1e-6, so 500 becomes 0.0005. Any
    /// exception, such as from an unset Force or an unsupported unit, yields 0.
    /// </summary>
    public static double E2I(Defs def, double val)
    {
      try
      {
        Conversion c;
        switch (def)
        {
          case Defs.U_Length: c = Conversions[(int)Defs.U_Length]; break;
          case Defs.U_Area: c = Conversions[(int)Defs.U_Area]; break;
          case Defs.U_Pressure: c = Conversions[(int)Defs.U_Pressure]; break;
          case Defs.U_Force: c = Conversions[(int)Defs.U_Force]; break;
          case Defs.U_Inertia: c = Conversions[(int)Defs.U_Inertia]; break;
          default: return 1;
        }
        double conv = 1;
        for (int j = 0; j < c.n; j++)
        {
          switch (c.u[j].uID)
          {
            case (int)Defs.U_Length: conv *= Math.Pow(LengthUnits[(int)Length], c.u[j].p); break;
            case (int)Defs.U_Force: conv *= Math.Pow(ForceUnits[(int)Force], c.u[j].p); break;
            default: return 0;
          }
        }
        conv *= val;
        return conv;
      }
      catch
      {
        return 0.0;
      }
    }

    /// <summary>
    /// Inverse of E2I: it uses the same recipe with every power negated, so with Length = MM a
    /// length of 0.5 becomes 0.5 × 1000 = 500.
    /// </summary>
    public static double I2E(Defs def, double val)
    {
      try
      {
        Conversion c;
        double mul1 = 1.0;
        double mul2 = 1.0;
        switch (def)
        {
          case Defs.U_Length: c = Conversions[(int)Defs.U_Length]; break;
          case Defs.U_Area: c = Conversions[(int)Defs.U_Area]; break;
          case Defs.U_Pressure: c = Conversions[(int)Defs.U_Pressure]; break;
          case Defs.U_Force: c = Conversions[(int)Defs.U_Force]; break;
          case Defs.U_Inertia: c = Conversions[(int)Defs.U_Inertia]; break;
          default: return 1;
        }
        double conv = 1;
        for (int j = 0; j < c.n; j++)
        {
          switch (c.u[j].uID)
          {
            case (int)Defs.U_Length: conv *= Math.Pow(LengthUnits[(int)Length], -1 * c.u[j].p); break;
            case (int)Defs.U_Force: conv *= Math.Pow(ForceUnits[(int)Force], -1 * c.u[j].p); break;
            default: return 0;
          }
        }

        // When the factor is below 1, the value is divided by whole powers of ten instead of being
        // multiplied by the fraction. The first loop counts powers of ten into mul1 until conv
        // reaches 1. The second loop shifts a small |val| up to at least 1, scaling mul1 and mul2
        // alike so their ratio stays the same. Ignoring rounding, conv = 0.001 and val = 0.05 give
        // mul1 = 10000 and mul2 = 10, so the result is 0.5 / 10000 = 0.00005.
        if (conv < 1)
        {
          for (; conv < 1; conv *= 10) mul1 *= 10;
          // The d != 0 test keeps this loop from running forever when val is zero.
          for (double d = Math.Abs(val); (d < 1) && (d != 0.0); d *= 10)
          {
            mul1 *= 10; mul2 *= 10;
          }
          conv = (val * mul2) / mul1;
        }
        else
          conv *= val;
        return conv;
      }
      catch
      {
        return 0;
      }
    }


    /// <summary>
    /// Picks a hard-coded factor by target type first, then by source type. Any pair not listed,
    /// including identical types or mixed quantities such as M to KN, returns inValue unchanged.
    /// For example, ConvertTo(Types.M, 2.5, Types.MM) returns 2.5 * 1000 = 2500.
    /// </summary>
    public static double ConvertTo(Types inType, double inValue, Types outType)
    {
      switch (outType)
      {
        case Types.M:
          switch (inType)
          {
            case Types.MM: return inValue / 1000.0;
            case Types.CM: return inValue / 100;
            default: return inValue;
          }

        case Types.MM:
          switch (inType)
          {
            case Types.M: return inValue * 1000.0;
            case Types.CM: return inValue * 10;
            default: return inValue;
          }

        case Types.CM:
          switch (inType)
          {
            case Types.M: return inValue * 100.0;
            case Types.MM: return inValue / 10.0;
            default: return inValue;
          }

        //force-length =======================
        case Types.KN:
          switch (inType)
          {
            case Types.N: return inValue / 1000;
            default: return inValue;
          }

        case Types.N:
          switch (inType)
          {
            case Types.KN: return inValue * 1000;
            default: return inValue;
          }

        case Types.KNM:
          switch (inType)
          {
            case Types.NMM: return inValue / 1000;
            default: return inValue;
          }

        case Types.NMM:
          switch (inType)
          {
            case Types.KNM: return inValue * 1000;
            default: return inValue;
          }
        //area ============================
        case Types.M2:
          switch (inType)
          {
            case Types.CM2: return inValue / 10000;
            case Types.MM2: return inValue / 1000000;
            default: return inValue;
          }
        case Types.MM2:
          switch (inType)
          {
            case Types.M2: return inValue * 1000000;
            case Types.CM2: return inValue * 10000;
            default: return inValue;
          }
        case Types.CM2:
          switch (inType)
          {
            case Types.M2: return inValue * 10000;
            case Types.MM2: return inValue / 100;
            default: return inValue;
          }

        //inertia

        case Types.M4:
          switch (inType)
          {
            case Types.CM4: return inValue / 100000000;
            case Types.MM4: return inValue / 1000000000000;
            default: return inValue;
          }
        case Types.MM4:
          switch (inType)
          {
            case Types.M4: return inValue * 1000000000000;
            case Types.CM4: return inValue * 100000000;
            default: return inValue;
          }
        case Types.CM4:
          switch (inType)
          {
            case Types.M4: return inValue * 100000000;
            case Types.MM4: return inValue / 10000;
            default: return inValue;
          }

        default: return inValue;
      }
    }


    /// <summary>
    /// Formats value with LenAcc decimals for length and area, ForAcc for force and 3 for other
    /// quantities, using the culture-dependent N format with group separators. A nonzero value
    /// smaller in magnitude than 10^-acc would print as zero, so it is shown in scientific form
    /// instead: with acc = 2, 0.004 gives "4E-03". Any formatting exception falls back to the
    /// default ToString.
    /// </summary>
    public static string GetAccString(Defs type, double value)
    {
      try
      {
        int acc = 3;
        switch (type)
        {
          case Defs.U_Length:
          case Defs.U_Area:
            acc = LenAcc;
            break;
          case Defs.U_Force:
            acc = ForAcc;
            break;
          default:
            acc = 3;
            break;
        }

        double tmp = Math.Pow(10, -acc);
        if ((Math.Abs(value) < tmp) && (value != 0.0))
          return String.Format("{0:0.##E+00}", value);
        else
          return value.ToString("N" + acc.ToString());
      }
      catch
      {
        return value.ToString();
      }
    }


    /// <summary>
    /// Rounds by formatting with the same precision rules and parsing the text back. Double.Parse
    /// accepts the group separators that the N format inserts, since both use the current culture.
    /// Values too small for acc decimals, such as 0.004 with acc = 2, are returned unrounded
    /// instead of becoming 0.
    /// </summary>
    public static double GetAccDouble(Defs type, double value)
    {
      try
      {
        int acc = 3;
        switch (type)
        {
          case Defs.U_Length:
          case Defs.U_Area:
            acc = LenAcc;
            break;
          case Defs.U_Force:
            acc = ForAcc;
            break;
          default:
            acc = 3;
            break;
        }

        double tmp = Math.Pow(10, -acc);
        if ((Math.Abs(value) < tmp) && (value != 0.0))
          return value;
        else
          return Double.Parse(value.ToString("N" + acc.ToString()));
      }
      catch
      {
        return value;
      }
    }

    /// <summary>
    /// Extension that formats a value for output. Under the magnitude rule, the decimal count
    /// shrinks as the value grows: 3 below 1, 2 below 10, 1 below 100 and 0 from 100 up, so 12.345
    /// is formatted as 12.3 before TrimDouble. Otherwise acc decimals are used, or 4 when acc is
    /// negative.
    /// </summary>
    public static string GetOutAccString(this double value, bool useGarledorRule = true, int acc = 3)
    {
      try
      {
        double v = Math.Abs(value);
        string ret;
        if (useGarledorRule)
        {
          if (v < 1)
            ret = value.ToString("N" + 3.ToString());
          else if (v < 10)
            ret = value.ToString("N" + 2.ToString());
          else if (v < 100)
            ret = value.ToString("N" + 1.ToString());
          else
            ret = value.ToString("N" + 0.ToString());
        }
        else
        {
          if (Geometry.isInt(value))
            ret = value.ToString("N" + 1.ToString());

          if (acc < 0)
            ret = value.ToString("N" + 4.ToString());
          else
            ret = value.ToString("N" + acc.ToString());
        }
        return ret.TrimDouble();
      }
      catch
      {
        return value.ToString();
      }
    }

    /// <summary>
    /// Applies the same decimal rules as GetOutAccString but returns a parsed number without
    /// TrimDouble. In the explicit-accuracy mode, a value that Geometry.isInt accepts is returned
    /// early at 1 decimal, and any exception returns value unchanged.
    /// </summary>
    public static double GetOutAccDouble(this double value, bool useGarledorRule = true, int acc = 3)
    {
      try
      {
        double v = Math.Abs(value);
        string ret;

        if (useGarledorRule)
        {
          if (v < 1)
            ret = value.ToString("N" + 3.ToString());
          else if (v < 10)
            ret = value.ToString("N" + 2.ToString());
          else if (v < 100)
            ret = value.ToString("N" + 1.ToString());
          else
            ret = value.ToString("N" + 0.ToString());
        }
        else
        {
          if (Geometry.isInt(value))
            return Double.Parse(value.ToString("N" + 1.ToString()));

          if (acc < 0)
            ret = value.ToString("N" + 4.ToString());
          else
            ret = value.ToString("N" + acc.ToString());
        }
        return Double.Parse(ret);
      }
      catch
      {
        return value;
      }
    }
  }
}
