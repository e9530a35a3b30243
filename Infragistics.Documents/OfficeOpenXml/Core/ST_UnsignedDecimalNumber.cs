/*
 * Wraps a ulong read from and written as plain invariant-culture decimal text; TryParse reports
 * failure as null so a caller can try another form.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System.Globalization;

    /// <summary>
    /// This simple type specifies an unsigned decimal number.
    /// </summary>
    internal struct ST_UnsignedDecimalNumber
    {
        private readonly ulong _value;

        /// <summary>
        /// Default instance, holding zero.
        /// </summary>
        internal static readonly ST_UnsignedDecimalNumber Empty = new ST_UnsignedDecimalNumber();

        public ST_UnsignedDecimalNumber(ulong value)
        {
            this._value = value;
        }

        public static ST_UnsignedDecimalNumber? TryParse(string value)
        {
            ulong result;
            // NumberStyles.Integer permits surrounding whitespace and a sign, but a negative value
            // such as "-5", a value above ulong.MaxValue, or "1.5" fails and gives null.
            if (ulong.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == false)
                return null;

            return (ST_UnsignedDecimalNumber)result;
        }
        public override string ToString()
        {
            // Written without group separators: 1440 gives "1440".
            return this._value.ToString(CultureInfo.InvariantCulture);
        }
        public static implicit operator ulong(ST_UnsignedDecimalNumber value) { return value._value; }
        public static implicit operator ST_UnsignedDecimalNumber(ulong value) { return new ST_UnsignedDecimalNumber(value); }
    }
}
