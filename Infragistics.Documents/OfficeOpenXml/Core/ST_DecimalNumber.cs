/*
 * Represents a base-10 integer attribute value that is parsed and written with the invariant
 * culture and converts implicitly to and from int. Empty is the default instance, whose value is
 * zero.
 */
using System;
using System.Windows;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Decimal Number Always Interpreted As Base 10)
    /// </summary>
    internal struct ST_DecimalNumber
    {
        internal static readonly ST_DecimalNumber Empty = new ST_DecimalNumber();

        /// <summary>
        /// The two-argument int.Parse applies integer style, so surrounding whitespace and a sign
        /// are allowed; hex digits, decimal points or out-of-range text throw.
        /// </summary>
        public static ST_DecimalNumber Parse(string value)
        {
            int num = int.Parse(
                value,
                CultureInfo.InvariantCulture);

            return (ST_DecimalNumber)num;
        }

        /// <summary>
        /// Same rules as Parse but returns null on any failure, including null input.
        /// </summary>
        public static ST_DecimalNumber? TryParse(string value)
        {
            int num;
            bool success = int.TryParse(
                value,
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out num);

            if (!success)
                return null;

            return (ST_DecimalNumber)num;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        private readonly int _value;

        public ST_DecimalNumber(int value)
        {
            _value = value;
        }

        public static implicit operator int (ST_DecimalNumber value)
        {
            return value._value;
        }

        public static implicit operator ST_DecimalNumber(int value)
        {
            return new ST_DecimalNumber(value);
        }
    }
}
