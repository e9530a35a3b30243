/*
 * Wraps a uint written as eight uppercase hex digits and read from hex text, converting implicitly
 * to and from uint.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System.Globalization;

    /// <summary>
    /// This simple type specifies an unsigned 32-bit value written as an eight digit hexadecimal number.
    /// </summary>
    internal struct ST_UnsignedIntHex
    {
        private readonly uint _value;

        /// <summary>
        /// Default instance, holding zero and writing "00000000".
        /// </summary>
        internal static readonly ST_UnsignedIntHex Empty = new ST_UnsignedIntHex();

        public ST_UnsignedIntHex(uint value)
        {
            this._value = value;
        }

        public static ST_UnsignedIntHex Parse(string value)
        {
            // Takes hex digits with no "0x" prefix; more than eight significant digits overflows a
            // uint and throws.
            return uint.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // X8 pads to eight uppercase digits: 255 writes "000000FF".
            return this._value.ToString("X8", CultureInfo.InvariantCulture);
        }

        public static implicit operator ST_UnsignedIntHex(uint value)
        {
            return new ST_UnsignedIntHex(value);
        }

        public static implicit operator uint(ST_UnsignedIntHex value)
        {
            return value._value;
        }
    }
}
