/*
 * Holds an integer font size limited to 100 to 400000 and converts it to and from
 * invariant-culture integer text.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_TextFontSize
    {
        private readonly Int32 _value;

        public ST_TextFontSize(Int32 value)
        {
            Utilities.VerifyValueInRange<ST_TextFontSize>(value, "value", 100, 400000);
            _value = value;
        }

        public static ST_TextFontSize Parse(String value)
        {
            // The result converts implicitly through the constructor. A well-formed number outside
            // 100 to 400000 reaches the range check, while malformed text makes Int32.Parse throw.
            return Int32.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static ST_TextFontSize? TryParse(String value)
        {
            Int32 number;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) == true)
                return (ST_TextFontSize)number;

            return null;
        }

        public override String ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        public static implicit operator Int32(ST_TextFontSize value)
        {
            return value._value;
        }

        public static implicit operator ST_TextFontSize(Int32 value)
        {
            return new ST_TextFontSize(value);
        }
    }
}
