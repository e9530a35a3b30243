/*
 * Holds a coordinate as a whole count of EMUs, checked against MinValue and MaxValue whenever an
 * instance is built from a number. Text is a plain invariant-culture integer, and GetTwips
 * converts the stored count through the shared EMU-to-twips helper. The implicit conversion from
 * Int64 calls the constructor, so parsing and conversion both pass through the same range check.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_PositiveCoordinate
    {
        public const Double MinValue = 0;
        public const Double MaxValue = 27273042316900;

        private readonly Int64 _value;

        public ST_PositiveCoordinate(Int64 emus)
        {
            // The range check runs before the field is assigned.
            Utilities.VerifyValueInRange<ST_PositiveCoordinate>(emus, "emus", MinValue, MaxValue);
            _value = emus;
        }

        public override Boolean Equals(Object obj)
        {
            ST_PositiveCoordinate? other = obj as ST_PositiveCoordinate?;

            if (other == null)
                return false;

            return this == other.GetValueOrDefault();
        }

        public override Int32 GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override String ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }

        public Int64 GetEmus()
        {
            return _value;
        }

        public Double GetTwips()
        {
            return Utilities.EMUToTwips(_value);
        }

        public static ST_PositiveCoordinate Parse(String value)
        {
            ST_PositiveCoordinate? num = TryParse(value);

            if (num != null)
                return num.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PositiveCoordinate>(value);
        }

        public static ST_PositiveCoordinate? TryParse(String value)
        {
            Int64 result;

            // Only text that Int64 can parse passes, meaning an optional sign and surrounding
            // white space. Decimals such as "1.5" return null.
            if (Int64.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == false)
                return null;

            // The cast calls the constructor. A number that parses but falls outside the limits,
            // such as "-1", therefore reaches the range check instead of returning null.
            return (ST_PositiveCoordinate)result;
        }

        public static Boolean operator ==(ST_PositiveCoordinate a, ST_PositiveCoordinate b)
        { return a._value == b._value; }

        public static Boolean operator !=(ST_PositiveCoordinate a, ST_PositiveCoordinate b)
        { return !(a == b); }

        public static implicit operator ST_PositiveCoordinate(Int64 value)
        { return new ST_PositiveCoordinate(value); }

        public static implicit operator Int64(ST_PositiveCoordinate value)
        { return value._value; }
    }
}
