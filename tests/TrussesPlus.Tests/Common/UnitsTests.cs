/*
 * Tests the static Units helper: converting between named units, moving values between the user's
 * length and force units and the internal metres and kilonewtons, and rounding values to text or
 * numbers at the set accuracy. The tests assign static settings such as Length, Force, LenAcc and
 * ForAcc before asserting, so each result depends on that shared state.
 */
using System.Globalization;
using System.Threading;
using MathLib.Tools;
using Xunit;

namespace TrussesPlus.Tests.Common
{
    public class UnitsTests
    {
        public UnitsTests()
        {
            // xUnit makes a new instance for each test, so each test runs in the invariant
            // culture, which fixes the '.' decimal point and ',' group separator that the text
            // checks expect.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void ConvertTo_converts_lengths_areas_inertias_and_forces()
        {
            // Each case scales by the ratio of the two units, e.g. 1200 mm2 / 100 mm2 per cm2 = 12
            // and 3e4 mm4 / 1e4 = 3.
            Assert.Equal(2500, Units.ConvertTo(Units.Types.M, 2.5, Units.Types.MM), 9);
            Assert.Equal(0.25, Units.ConvertTo(Units.Types.CM, 25, Units.Types.M), 9);
            Assert.Equal(12, Units.ConvertTo(Units.Types.MM2, 1200, Units.Types.CM2), 9);
            Assert.Equal(3, Units.ConvertTo(Units.Types.MM4, 3e4, Units.Types.CM4), 9);
            Assert.Equal(1.5, Units.ConvertTo(Units.Types.N, 1500, Units.Types.KN), 9);
            Assert.Equal(7, Units.ConvertTo(Units.Types.M, 7, Units.Types.M), 9);
        }

        [Fact]
        public void E2I_and_I2E_go_between_the_user_units_and_metres_and_kilonewtons()
        {
            Units.Length = Units.SystemUnits.MM;
            Units.Force = Units.SystemUnits.N;
            // E2I divides out the user unit, so 2500 mm becomes 2.5 m and 4000 N becomes 4 kN; I2E
            // is its inverse.
            Assert.Equal(2.5, Units.E2I(Units.Defs.U_Length, 2500), 9);
            Assert.Equal(2500, Units.I2E(Units.Defs.U_Length, 2.5), 9);
            Assert.Equal(4, Units.E2I(Units.Defs.U_Force, 4000), 9);
            Assert.Equal(4000, Units.I2E(Units.Defs.U_Force, 4), 9);

            Units.Length = Units.SystemUnits.M;
            Units.Force = Units.SystemUnits.N;
            // A pressure in N/m2 becomes kN/m2: 750 / 1000 = 0.75.
            Assert.Equal(0.75, Units.E2I(Units.Defs.U_Pressure, 750), 9);
            Assert.Equal(0.5, Units.I2E(Units.Defs.U_Length, 0.5), 9);

            Units.Force = Units.SystemUnits.M; // not a force unit: no conversion is possible
            Assert.Equal(0, Units.E2I(Units.Defs.U_Force, 3));
            Units.Force = Units.SystemUnits.KN;
        }

        [Fact]
        public void Accuracy_strings_follow_the_unit_accuracy_and_the_significant_digits_rule()
        {
            Units.LenAcc = 2;
            Units.ForAcc = 3;
            Assert.Equal("1.23", Units.GetAccString(Units.Defs.U_Length, 1.23456));
            Assert.Equal("1.235", Units.GetAccString(Units.Defs.U_Force, 1.23456));
            // At two decimals 0.0012 would show as 0.00, so the text switches to exponent form
            // with two significant digits.
            Assert.Equal("1.2E-03", Units.GetAccString(Units.Defs.U_Length, 0.0012));
            Assert.Equal(1.23, Units.GetAccDouble(Units.Defs.U_Area, 1.23456), 9);

            // Output text keeps three significant digits and drops trailing zeros; 1234.6 has more
            // integer digits than that, so it rounds to a whole number with a group separator.
            Assert.Equal("0.123", Units.GetOutAccString(0.12345));
            Assert.Equal("5.68", Units.GetOutAccString(5.678));
            Assert.Equal("2.5", Units.GetOutAccString(2.5));
            Assert.Equal("12.3", Units.GetOutAccString(12.34));
            Assert.Equal("1,235", Units.GetOutAccString(1234.6));
            Assert.Equal("3.1416", Units.GetOutAccString(3.14159, false, -1));
            Assert.Equal(5.68, Units.GetOutAccDouble(5.678), 9);
            Assert.Equal(4.0, Units.GetOutAccDouble(4, false), 9);
        }
    }
}
