/*
 * Holds a 32-bit value written as an eight-digit hexadecimal string, parsed with hexadecimal rules
 * and the invariant culture. There is no TryParse, so bad text throws.
 */
using System.Windows;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Long Hexadecimal Number)
    /// </summary>
    internal struct ST_LongHexNumber
    {
        internal static readonly ST_LongHexNumber Empty = new ST_LongHexNumber();

        /// <summary>
        /// Eight hex digits may set the sign bit, so "FFFFFFFF" becomes -1; a value that needs more
        /// digits overflows and throws.
        /// </summary>
        public static ST_LongHexNumber Parse(string value)
        {
            int num = int.Parse(
                value,
                NumberStyles.HexNumber,
                CultureInfo.InvariantCulture);

            return (ST_LongHexNumber)num;
        }

        public override string ToString()
        {
            // Pads to eight upper-case digits, so 26 is written as "0000001A" and -1 as
            // "FFFFFFFF".
            return _value.ToString("X8", CultureInfo.InvariantCulture);
        }

        private readonly int _value;

        public ST_LongHexNumber(int value)
        {
            _value = value;
        }

        public static implicit operator ST_LongHexNumber(int value)
        {
            return new ST_LongHexNumber(value);
        }
    }
}
