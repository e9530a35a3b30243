/*
 * Wraps a byte written as two uppercase hex digits and read back from hex text.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System.Globalization;

    /// <summary>
    /// This simple type specifies a single byte value written as a two digit hexadecimal number.
    /// </summary>
    internal struct ST_UcharHexNumber
    {
        private readonly byte _value;

        /// <summary>
        /// The default instance, holding zero, which writes "00".
        /// </summary>
        internal static readonly ST_UcharHexNumber Empty = new ST_UcharHexNumber();

        public ST_UcharHexNumber(byte value)
        {
            this._value = value;
        }

        public static ST_UcharHexNumber Parse(string value)
        {
            // HexNumber allows surrounding whitespace but no "0x" prefix; "1FF" is too large for a
            // byte and throws OverflowException.
            return byte.Parse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            // X2 pads and uppercases: 10 writes "0A".
            return this._value.ToString("X2", CultureInfo.InvariantCulture);
        }

        public static implicit operator ST_UcharHexNumber(byte value)
        {
            return new ST_UcharHexNumber(value);
        }

        public static implicit operator byte(ST_UcharHexNumber value)
        {
            return value._value;
        }
    }
}
