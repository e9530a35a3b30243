/*
 * Parses and prints OOXML simple types: measures in twips, universal units and EMUs, hex colours,
 * on/off and true/false flags, and percentages whose text form depends on the conformance class.
 * On bad input, Parse throws FormatException or ArgumentOutOfRangeException, while TryParse
 * returns null. ToString gives back the text form the value was read from.
 */
using System;
using Infragistics.Documents.OfficeOpenXml.Core;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class SimpleTypesTests
    {
        [Fact]
        public void Measures_read_twips_and_universal_units_and_print_as_read()
        {
            Assert.Equal(1440, ST_TwipsMeasure.Parse("1440").GetTwips());
            // 2.54cm is one inch, which is 1440 twips, and 25.4mm is the same inch. The third
            // argument compares to 9 decimal places, because unit conversion yields doubles.
            Assert.Equal(1440, ST_TwipsMeasure.Parse("2.54cm").GetTwips(), 9);
            Assert.Equal(1440, ST_TwipsMeasure.Parse("25.4mm").GetTwips(), 9);
            // There are twenty twips per point, so 12pt gives 240; 1pc and 1pi both mean 12
            // points.
            Assert.Equal(240, ST_TwipsMeasure.Parse("12pt").GetTwips(), 9);
            Assert.Equal(240, ST_TwipsMeasure.Parse("1pc").GetTwips(), 9);
            Assert.Equal(240, ST_TwipsMeasure.Parse("1pi").GetTwips(), 9);
            // One inch is 914400 EMUs.
            Assert.Equal(914400, ST_UniversalMeasure.TryParse("1in").Value.GetEmus());
            // -3.5pt times 20 gives -70 twips; the signed type keeps the minus sign.
            Assert.Equal(-70, ST_SignedTwipsMeasure.Parse("-3.5pt").GetTwips(), 9);

            Assert.Equal("1440", ST_TwipsMeasure.Parse("1440").ToString());
            // ToString returns the text as parsed and keeps the unit rather than converting to
            // twips.
            Assert.Equal("2.54cm", ST_TwipsMeasure.Parse("2.54cm").ToString());
            Assert.Equal("-3.5pt", ST_UniversalMeasure.TryParse("-3.5pt").ToString());

            Assert.Null(ST_UniversalMeasure.TryParse("12px"));
            FormatException error = Assert.Throws<FormatException>(() => ST_TwipsMeasure.Parse("12px"));
            Assert.Equal("The value '12px' is not a valid ST_TwipsMeasure.", error.Message);
        }

        [Fact]
        public void Hex_colours_are_rgb_or_auto_and_print_in_upper_case()
        {
            ST_HexColor orange = ST_HexColor.Parse("ff8000");
            Assert.True(orange.IsRGB);
            Assert.Equal("FF8000", orange.ToString());
            // Parsing ignores case, so the lower-case and upper-case forms give equal values.
            Assert.Equal(orange, ST_HexColor.Parse("FF8000"));

            ST_HexColor auto = ST_HexColor.Parse("auto");
            Assert.True(auto.IsAuto);
            Assert.Equal("auto", auto.ToString());

            Assert.Null(ST_HexColor.TryParse("orange"));
            Assert.Throws<FormatException>(() => ST_HexColor.Parse("orange"));
        }

        [Fact]
        public void On_off_and_true_false_accept_their_short_and_long_forms()
        {
            Assert.True(ST_OnOff.Parse("1"));
            Assert.True(ST_OnOff.Parse("true"));
            Assert.False(ST_OnOff.Parse("0"));
            Assert.False(ST_OnOff.Parse("false"));
            // Writing uses the short forms: 1 and 0 for ST_OnOff, and t for ST_TrueFalse.
            Assert.Equal("1", ((ST_OnOff)true).ToString());
            Assert.Equal("0", ((ST_OnOff)false).ToString());

            Assert.True(ST_TrueFalse.Parse("t"));
            Assert.False(ST_TrueFalse.Parse("False"));
            Assert.Equal("t", ((ST_TrueFalse)true).ToString());
        }

        [Fact]
        public void Percentages_follow_the_conformance_class()
        {
            // transitional: thousandths of a percent; strict: a number with '%'
            Assert.Equal(50, (double)ST_Percentage.Parse("50000", ST_ConformanceClass.transitional), 9);
            Assert.Equal(12.5, (double)ST_Percentage.Parse("12.5%", ST_ConformanceClass.strict), 9);
            // Parsing accepts both forms in either class: 50000 thousandths is 50 percent, and so
            // is 50%.
            Assert.Equal(50, (double)ST_Percentage.Parse("50%", ST_ConformanceClass.transitional), 9);
            Assert.Equal(50, (double)ST_Percentage.Parse("50000", ST_ConformanceClass.strict), 9);

            ST_Percentage value = 12.5;
            // 12.5 percent prints as 12500 thousandths in transitional and as 12.5% in strict.
            Assert.Equal("12500", value.ToString(ST_ConformanceClass.transitional));
            Assert.Equal("12.5%", value.ToString(ST_ConformanceClass.strict));
            // ToString without a class prints thousandths, so -25% becomes -25000.
            Assert.Equal("-25000", ST_FixedPercentage.Parse("-25%", ST_ConformanceClass.strict).ToString());

            Assert.Null(ST_Percentage.TryParse("abc%", ST_ConformanceClass.strict));
            // ST_FixedPercentage is limited to -100..100 percent, so 150% throws instead of giving
            // a value.
            ArgumentOutOfRangeException error = Assert.Throws<ArgumentOutOfRangeException>(() => ST_FixedPercentage.Parse("150%", ST_ConformanceClass.strict));
            Assert.StartsWith("The value of a ST_FixedPercentage must be between -100 and 100.", error.Message);
        }
    }
}
