/*
 * Wraps an angle value that must lie between 0 and 21600000 in the angle type's own units. Text
 * output, hashing and degree conversion are passed to that wrapped angle. Every route that creates
 * an instance, including FromDegrees and TryParse, goes through the constructor and so through the
 * range check.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_PositiveFixedAngle
    {
        private readonly ST_Angle _value;

        public ST_PositiveFixedAngle(ST_Angle value)
        {
            // The angle is cast to Single and compared against the limits 0 and 21600000.
            Utilities.VerifyValueInRange<ST_PositiveFixedAngle>((Single)value, "value", 0, 21600000);
            _value = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_PositiveFixedAngle? other = obj as ST_PositiveFixedAngle?;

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
            return _value.ToString();
        }

        public static ST_PositiveFixedAngle FromDegrees(Single degrees)
        {
            // The returned angle is converted implicitly through the constructor, so a degree
            // value outside the allowed range reaches the range check.
            return ST_Angle.FromDegrees(degrees);
        }

        public Single ToDegrees()
        {
            return _value.ToDegrees();
        }

        public static ST_PositiveFixedAngle Parse(String value)
        {
            ST_PositiveFixedAngle? angle = TryParse(value);

            if (angle != null)
                return angle.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PositiveFixedAngle>(value);
        }

        public static ST_PositiveFixedAngle? TryParse(String value)
        {
            ST_Angle? angle = ST_Angle.TryParse(value);

            if (angle == null)
                return null;

            // Text that parses as an angle but lies outside the range is not turned into null
            // here; the cast runs the constructor's range check instead.
            return (ST_PositiveFixedAngle)angle.GetValueOrDefault();
        }

        public static Boolean operator ==(ST_PositiveFixedAngle a, ST_PositiveFixedAngle b)
        { return a._value == b._value; }

        public static Boolean operator !=(ST_PositiveFixedAngle a, ST_PositiveFixedAngle b)
        { return !(a == b); }

        public static implicit operator ST_PositiveFixedAngle(ST_Angle value)
        { return new ST_PositiveFixedAngle(value); }

        public static implicit operator ST_Angle(ST_PositiveFixedAngle value)
        { return value._value; }
    }
}
