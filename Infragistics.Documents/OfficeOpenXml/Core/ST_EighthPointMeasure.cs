/*
 * Wraps an ST_UnsignedDecimalNumber as a measure in eighths of a point and hands all parsing and
 * formatting to that number type. Parse is built on TryParse and throws the exception from the
 * shared helper when TryParse gives null. Equality, hashing and the ulong conversion all work on
 * the wrapped number, and implicit conversions go both ways between the two types.
 */
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal struct ST_EighthPointMeasure
    {
        /// <summary>
        /// Because Parse is built on TryParse, both entry points accept exactly the same text.
        /// </summary>
        public static ST_EighthPointMeasure Parse(string value)
        {
            ST_EighthPointMeasure? number = TryParse(
                value);

            if (number != null)
                return number.Value;

            throw Utilities.CreateFormatException<ST_EighthPointMeasure>(value);
        }

        /// <summary>
        /// Any text the unsigned decimal parser accepts is wrapped unchanged; nothing is scaled
        /// into points.
        /// </summary>
        public static ST_EighthPointMeasure? TryParse(string value)
        {
            ST_UnsignedDecimalNumber? number = ST_UnsignedDecimalNumber.TryParse(
                value);

            if (number != null)
                return (ST_EighthPointMeasure)number.Value;

            return null;
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        private readonly ST_UnsignedDecimalNumber _value;

        public ST_EighthPointMeasure(ST_UnsignedDecimalNumber value)
        {
            _value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_EighthPointMeasure == false)
                return false;

            return this == (ST_EighthPointMeasure)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        /// <summary>
        /// Compares both numbers after converting each to ulong, so two measures are equal exactly
        /// when their stored counts match.
        /// </summary>
        public static bool operator ==(ST_EighthPointMeasure a, ST_EighthPointMeasure b)
        {
            return (ulong)a._value == (ulong)b._value;
        }

        public static bool operator !=(ST_EighthPointMeasure a, ST_EighthPointMeasure b)
        {
            return !(a == b);
        }

        public static implicit operator ST_EighthPointMeasure(ST_UnsignedDecimalNumber value)
        {
            return new ST_EighthPointMeasure(value);
        }

        public static implicit operator ST_UnsignedDecimalNumber(ST_EighthPointMeasure value)
        {
            return value._value;
        }

        /// <summary>
        /// Gives the raw stored count, with no conversion to points.
        /// </summary>
        public static implicit operator ulong (ST_EighthPointMeasure value)
        {
            return (ulong)value._value;
        }
    }
}
