/*
 * Checks small TP_Common helpers: database version parsing and comparison, number-string trimming
 * and unit suffixes, colour parsing and error text.
 */
using System;
using System.Globalization;
using System.Threading;
using TP_Common.Extensions;
using TP_Common.Section;
using TP_Common.Tools;
using Xunit;

namespace TrussesPlus.Tests.Common
{
    public class CommonTests
    {
        [Fact]
        public void Database_versions_are_read_from_any_separator_and_compare()
        {
            Assert.Equal(new Version(1, 2, 3), DBVersion.GetDbVerion("1_2_3"));
            Assert.Equal(new Version(1, 2), DBVersion.GetDbVerion("1-2"));
            Assert.Equal(new Version(2, 0, 1), DBVersion.GetDbVerion("2.0.1"));
            Assert.Equal(new Version(3, 1), DBVersion.GetDbVerion("3 1"));
            // Compared as Version objects, 1.10 is above 1.9 because each part compares as a
            // number. A single number or a non-numeric part gives null.
            Assert.True(DBVersion.GetDbVerion("1_10") > DBVersion.GetDbVerion("1.9"));
            Assert.Null(DBVersion.GetDbVerion("12"));
            Assert.Null(DBVersion.GetDbVerion("a.b"));
        }

        [Fact]
        public void Strings_lose_trailing_zeros_and_take_units()
        {
            // The results depend on the decimal separator, so the culture is set to the invariant
            // one; it stays set on this thread afterwards.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("2.5", "2.500".TrimDouble());
            Assert.Equal("3", "3.000".TrimDouble());
            Assert.Equal("300", "300".TrimDouble());
            Assert.Equal("5 kN", "5".AddUnits("kN"));
            Assert.Equal("5kN", "5".AddUnits("kN", false));
        }

        [Fact]
        public void Colors_are_read_by_name_or_hex_and_errors_carry_inner_messages()
        {
            Assert.Equal(255, Colors.GetColorFromString("orange").R);
            // 0x34 = 52, the red part of #34EC13.
            Assert.Equal(0x34, Colors.GetColorFromString("#34EC13").R);
            Assert.Equal(255, Colors.GetColorFromString("#34EC13").A); // opaque, as the default colours are meant
            string msg = Errors.GetError(new Exception("outer", new Exception("inner")), true);
            Assert.Contains("outer", msg);
            // With true, the inner exception's message is included after an "Inner: " prefix.
            Assert.Contains("Inner: inner", msg);
        }
    }
}
