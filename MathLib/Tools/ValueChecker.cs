/*
 * Checks and clamps distributed loads against ±Defaults.DEF_MAX_DIS_LOAD and concentrated loads
 * against ±Defaults.DEF_MAX_CON_LOAD. With ConvertToInternal set, the input is first converted
 * from display units through Units.E2I, as a pressure or a force, so it is compared on the
 * internal scale. This makes the result depend on Units.Length and Units.Force.
 */
using TP_Common.Enums;

namespace MathLib.Tools
{
  public class ValueChecker
  {
    public static bool IsDisLoadInBounds(double value, bool ConvertToInternal = true)
    {
      if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Pressure, value) : value) > Defaults.DEF_MAX_DIS_LOAD)
        return false;
      else if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Pressure, value) : value) < -Defaults.DEF_MAX_DIS_LOAD)
        return false;
      return true;
    }

    /// <summary>
    /// Returns the violated limit, converted back to display units through I2E when
    /// ConvertToInternal is set so the result matches the input's units. A value within range comes
    /// back unchanged.
    /// </summary>
    public static double SetDisLoadInBounds(double value, bool ConvertToInternal = true)
    {
      if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Pressure, value) : value) > Defaults.DEF_MAX_DIS_LOAD)
        return ConvertToInternal ? Units.I2E(Units.Defs.U_Pressure, Defaults.DEF_MAX_DIS_LOAD) : Defaults.DEF_MAX_DIS_LOAD;
      else if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Pressure, value) : value) < -Defaults.DEF_MAX_DIS_LOAD)
        return ConvertToInternal ? Units.I2E(Units.Defs.U_Pressure, -Defaults.DEF_MAX_DIS_LOAD) : -Defaults.DEF_MAX_DIS_LOAD;


      return value;
    }

    public static bool IsConLoadInBounds(double value, bool ConvertToInternal = true)
    {

      if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Force, value) : value) > Defaults.DEF_MAX_CON_LOAD)
        return false;
      else if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Force, value) : value) < -Defaults.DEF_MAX_CON_LOAD)
        return false;
      return true;
    }

    /// <summary>
    /// Clamps in the same way as SetDisLoadInBounds, but uses the force conversion and the
    /// concentrated-load limit.
    /// </summary>
    public static double SetConLoadInBounds(double value, bool ConvertToInternal = true)
    {
      if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Force, value) : value) > Defaults.DEF_MAX_CON_LOAD)
        return ConvertToInternal ? Units.I2E(Units.Defs.U_Force, Defaults.DEF_MAX_CON_LOAD) : Defaults.DEF_MAX_CON_LOAD;
      else if ((ConvertToInternal ? Units.E2I(Units.Defs.U_Force, value) : value) < -Defaults.DEF_MAX_CON_LOAD)
        return ConvertToInternal ? Units.I2E(Units.Defs.U_Force, -Defaults.DEF_MAX_CON_LOAD) : -Defaults.DEF_MAX_CON_LOAD;

      return value;
    }
  }
}
