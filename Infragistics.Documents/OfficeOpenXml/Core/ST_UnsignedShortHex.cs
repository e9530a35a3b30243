/*
 * Wraps a ushort written as four uppercase hex digits and read from hex text, converting
 * implicitly to and from ushort.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System.Globalization;

    /// <summary>
    /// This simple type specifies an unsigned 16-bit value written as a four digit hexadecimal number.
    /// </summary>
    internal struct ST_UnsignedShortHex
    {
        private readonly ushort _value;

        /// <summary>
        /// Default instance, holding zero and writing "0000".
        /// </summary>
        internal static readonly ST_UnsignedShortHex Empty = new ST_UnsignedShortHex();

        public ST_UnsignedShortHex(ushort value)
        {
            this._value = value;
        }

        public static ST_UnsignedShortHex Parse(string value)
        {
            // Takes hex digits with no "0x" prefix; "10000" is too large for a ushort and throws
            // OverflowException.
            return ushort.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // X4 pads and uppercases: 2748 writes "0ABC".
            return this._value.ToString("X4", CultureInfo.InvariantCulture);
        }

        public static implicit operator ST_UnsignedShortHex(ushort value)
        {
            return new ST_UnsignedShortHex(value);
        }

        public static implicit operator ushort(ST_UnsignedShortHex value)
        {
            return value._value;
        }
    }
}
