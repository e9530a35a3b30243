/*
 * Checks that ValueChecker tests distributed and concentrated loads against the limits in
 * Defaults, read in the current Units.Force, and clamps values outside them to the nearest limit.
 * It also checks the strict, inclusive and tolerance comparisons of CompareHelpers. The load test
 * changes the shared static unit settings and sets force back to kilonewtons at its end.
 */
using MathLib.Tools;
using TP_Common.Enums;
using Xunit;

namespace TrussesPlus.Tests.Common
{
    public class ValueCheckerTests
    {
        [Fact]
        public void Load_values_are_checked_and_clamped_against_the_limits()
        {
            Units.Length = Units.SystemUnits.M;
            Units.Force = Units.SystemUnits.KN;
            // The limit itself counts as inside.
            Assert.True(ValueChecker.IsDisLoadInBounds(Defaults.DEF_MAX_DIS_LOAD));
            Assert.False(ValueChecker.IsDisLoadInBounds(Defaults.DEF_MAX_DIS_LOAD + 1));
            Assert.False(ValueChecker.IsDisLoadInBounds(-Defaults.DEF_MAX_DIS_LOAD - 1));
            // 100 lies above the distributed limit, so it clamps to that limit; -100 clamps to its
            // negative; 12 lies inside and stays.
            Assert.Equal(Defaults.DEF_MAX_DIS_LOAD, ValueChecker.SetDisLoadInBounds(100));
            Assert.Equal(-Defaults.DEF_MAX_DIS_LOAD, ValueChecker.SetDisLoadInBounds(-100));
            Assert.Equal(12, ValueChecker.SetDisLoadInBounds(12));

            Assert.True(ValueChecker.IsConLoadInBounds(499));
            Assert.False(ValueChecker.IsConLoadInBounds(501));
            Assert.Equal(Defaults.DEF_MAX_CON_LOAD, ValueChecker.SetConLoadInBounds(900));

            // in N the limit of 500 kN is 500000 N
            Units.Force = Units.SystemUnits.N;
            Assert.True(ValueChecker.IsConLoadInBounds(400000));
            Assert.False(ValueChecker.IsConLoadInBounds(600000));
            // loads entered in N/m2 stay as entered within the limits and are clamped to 30 kN/m2 = 30000 N/m2
            Assert.Equal(500, ValueChecker.SetDisLoadInBounds(500));
            Assert.Equal(-100, ValueChecker.SetDisLoadInBounds(-100));
            Assert.Equal(30000, ValueChecker.SetDisLoadInBounds(50000), 6);
            Units.Force = Units.SystemUnits.KN;
        }

        [Fact]
        public void Comparisons_are_strict_inclusive_or_within_a_thousandth()
        {
            Assert.True(CompareHelpers.Between(1, 2, 3));
            Assert.False(CompareHelpers.Between(1, 1, 3));
            Assert.True(CompareHelpers.BetweenEqual(1, 1, 3));
            Assert.False(CompareHelpers.BetweenEqual(1, 4, 3));
            // A difference of 0.0009 is within a thousandth; 0.002 is not.
            Assert.True(CompareHelpers.EqualF(1.0, 1.0009));
            Assert.False(CompareHelpers.EqualF(1.0, 1.002));
        }
    }
}
