/*
 * Wraps a 32-bit signed integer as a coordinate value that is read from and written to markup
 * text. The invariant culture is used in both directions, so the text does not change with the
 * machine's locale. Parse and TryParse accept the same integer text and differ only in how they
 * fail, and the implicit conversions let callers treat the value as a plain int.
 */
using System.Windows;
using System.Globalization;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Coordinate (32-Bit, Unqualified))
    /// </summary>
    internal struct ST_Coordinate32Unqualified
    {
        /// <summary>
        /// Integer style allows optional whitespace around the number and a leading sign; null,
        /// malformed or out-of-range text throws instead of wrapping.
        /// </summary>
        public static ST_Coordinate32Unqualified Parse(string value)
        {
            int num = int.Parse(
                value, 
                NumberStyles.Integer, 
                CultureInfo.InvariantCulture);

            return (ST_Coordinate32Unqualified)num;
        }

        /// <summary>
        /// Returns null instead of throwing for null, malformed or out-of-range text; for example
        /// "2147483648" yields null.
        /// </summary>
        public static ST_Coordinate32Unqualified? TryParse(string value)
        {
            int num;
            bool success = int.TryParse(
                value, 
                NumberStyles.Integer, 
                CultureInfo.InvariantCulture,
                out num);

            if (!success)
                return null;

            return (ST_Coordinate32Unqualified)num;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        private readonly int _value;

        public ST_Coordinate32Unqualified(int value)
        {
            _value = value;
        }

        public int Value
        {
            get { return _value; }
        }

        public static implicit operator int (ST_Coordinate32Unqualified value)
        {
            return value._value;
        }

        public static implicit operator ST_Coordinate32Unqualified(int value)
        {
            return new ST_Coordinate32Unqualified(value);
        }
    }
}
