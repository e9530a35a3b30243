/*
 * Holds a non-negative integer margin of at most 51206400 and converts it to and from
 * invariant-culture integer text.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_TextMargin
    {
        private readonly Int32 _value;

        public ST_TextMargin(Int32 value)
        {
            Utilities.VerifyValueInRange<ST_TextMargin>(value, "value", 0, 51206400);
            _value = value;
        }

        public static ST_TextMargin Parse(String value)
        {
            // Int32.Parse throws on malformed text. A parsed value then passes through the
            // constructor's range check by implicit conversion.
            return Int32.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static ST_TextMargin? TryParse(String value)
        {
            Int32 number;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) == true)
                return (ST_TextMargin)number;

            return null;
        }

        public override String ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        public static implicit operator Int32(ST_TextMargin value)
        {
            return value._value;
        }

        public static implicit operator ST_TextMargin(Int32 value)
        {
            return new ST_TextMargin(value);
        }
    }
}
