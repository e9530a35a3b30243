/*
 * Wraps an unsigned decimal number as a measure in points. Parsing and text output are passed to
 * that number type, and values are compared through their UInt64 form. TryParse returns null when
 * the inner parser does, and Parse turns that null into a format exception.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_PointMeasure
    {
        private readonly ST_UnsignedDecimalNumber _value;

        public ST_PointMeasure(ST_UnsignedDecimalNumber value)
        {
            _value = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_PointMeasure? other = obj as ST_PointMeasure?;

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
            // Writes the wrapped number's own text, with no unit suffix added.
            return _value.ToString();
        }

        public static ST_PointMeasure Parse(String value)
        {
            ST_PointMeasure? num = TryParse(value);

            if (num != null)
                return num.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PointMeasure>(value);
        }

        public static ST_PointMeasure? TryParse(String value)
        {
            ST_UnsignedDecimalNumber? num = ST_UnsignedDecimalNumber.TryParse(value);

            // Lifting the nullable to UInt64? gives null exactly when the inner parse failed, so
            // this is the success test.
            if (((UInt64?)num) != null)
                return (ST_PointMeasure)num.GetValueOrDefault();

            return null;
        }

        public static Boolean operator ==(ST_PointMeasure a, ST_PointMeasure b)
        { return (UInt64)a._value == (UInt64)b._value; }

        public static Boolean operator !=(ST_PointMeasure a, ST_PointMeasure b)
        { return !(a == b); }

        public static implicit operator ST_PointMeasure(ST_UnsignedDecimalNumber value)
        { return new ST_PointMeasure(value); }

        public static implicit operator ST_UnsignedDecimalNumber(ST_PointMeasure value)
        { return value._value; }

        public static implicit operator UInt64(ST_PointMeasure value)
        { return (UInt64)value._value; }
    }
}
