/*
 * Holds a signed integer indent limited to -51206400 to 51206400, read from and written as
 * invariant-culture integer text.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_TextIndent
    {
        private readonly Int32 _value;

        public ST_TextIndent(Int32 value)
        {
            Utilities.VerifyValueInRange<ST_TextIndent>(value, "value", -51206400, 51206400);
            _value = value;
        }

        public static ST_TextIndent Parse(String value)
        {
            // Int32.Parse throws on malformed text. A well-formed number then converts through the
            // constructor and its range check.
            return Int32.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static ST_TextIndent? TryParse(String value)
        {
            Int32 result;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == true)
                return (ST_TextIndent)result;

            return null;
        }

        public override String ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        public static implicit operator Int32(ST_TextIndent value)
        {
            return value._value;
        }

        public static implicit operator ST_TextIndent(Int32 value)
        {
            return new ST_TextIndent(value);
        }
    }
}
