/*
 * Restricts a 32-bit coordinate to the range MinValue to MaxValue, with the check done in the
 * constructor that Parse, TryParse and the implicit conversion all go through. Parsing and
 * formatting are handed to ST_Coordinate32Unqualified. Equality, hashing and the int conversion
 * work on the wrapped coordinate.
 */
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Line Width Coordinate)
    /// </summary>
    internal struct ST_LineWidth
    {
        public const long MinValue = 0;
        public const long MaxValue = 20116800;

        public static ST_LineWidth Parse(string value)
        {
            ST_LineWidth? a = TryParse(value);
            if (a != null)
                return a.Value;

            throw Utilities.CreateFormatException<ST_LineWidth>(value);
        }

        /// <summary>
        /// Malformed text gives null, but a well-formed number outside the range, such as "-1", is
        /// not filtered here; it reaches the constructor's range check.
        /// </summary>
        public static ST_LineWidth? TryParse(string value)
        {
            ST_Coordinate32Unqualified? width = ST_Coordinate32Unqualified.TryParse(value);

            if (width != null)
                return (ST_LineWidth)width.Value;

            return null;
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        private readonly ST_Coordinate32Unqualified _value;

        /// <summary>
        /// Because the implicit conversion from ST_Coordinate32Unqualified calls this constructor,
        /// every int turned into a line width also goes through the check; only a default instance,
        /// whose value is 0, skips it.
        /// </summary>
        public ST_LineWidth(ST_Coordinate32Unqualified value)
        {
            Utilities.VerifyValueInRange<ST_LineWidth>(
                value,
                "value",
                MinValue,
                MaxValue);

            _value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_LineWidth == false)
                return false;

            return this == (ST_LineWidth)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        /// <summary>
        /// Compares the underlying int values.
        /// </summary>
        public static bool operator ==(ST_LineWidth a, ST_LineWidth b)
        {
            return (int)a._value == (int)b._value;
        }

        public static bool operator !=(ST_LineWidth a, ST_LineWidth b)
        {
            return !(a == b);
        }

        public static implicit operator ST_LineWidth(ST_Coordinate32Unqualified value)
        {
            return new ST_LineWidth(value);
        }

        public static implicit operator ST_Coordinate32Unqualified(ST_LineWidth value)
        {
            return value._value;
        }

        public static implicit operator int (ST_LineWidth value)
        {
            return value._value;
        }
    }
}
