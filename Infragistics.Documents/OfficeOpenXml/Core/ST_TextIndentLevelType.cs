/*
 * Holds an indent level from 0 to 8 and converts it to and from invariant-culture integer text.
 * Both parse methods build the result through the implicit conversion, so the constructor's range
 * check applies to every parsed value.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_TextIndentLevelType
    {
        private readonly Int32 _value;

        public ST_TextIndentLevelType(Int32 value)
        {
            Utilities.VerifyValueInRange<ST_TextIndentLevelType>(value, "value", 0, 8);
            _value = value;
        }

        public static ST_TextIndentLevelType Parse(String value)
        {
            // Malformed text makes Int32.Parse throw before any range check runs.
            return Int32.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static ST_TextIndentLevelType? TryParse(String value)
        {
            Int32 number;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) == true)
                return (ST_TextIndentLevelType)number;

            return null;
        }

        public override String ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        public static implicit operator Int32(ST_TextIndentLevelType value)
        {
            return value._value;
        }

        public static implicit operator ST_TextIndentLevelType(Int32 value)
        {
            return new ST_TextIndentLevelType(value);
        }
    }
}
