/*
 * Restricts an ST_Angle to the range from MinValue to MaxValue, with the check done in the
 * constructor. Every path that builds an instance through code, whether Parse, TryParse,
 * FromDegrees or the implicit conversion, goes through that same check. Parsing and degree
 * conversion are handed to ST_Angle, and equality and hashing compare the wrapped angle.
 */
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Fixed Angle)
    /// </summary>
    internal struct ST_FixedAngle
    {
        public const int MinValue = -5400000;
        public const int MaxValue = 5400000;

        public static ST_FixedAngle Parse(string value)
        {
            ST_FixedAngle? a = TryParse(value);
            if (a != null)
                return a.Value;

            throw Utilities.CreateFormatException<ST_FixedAngle>(value);
        }

        /// <summary>
        /// Text that ST_Angle accepts but that lies outside the bounds is not turned into null
        /// here; it reaches the constructor's range check instead.
        /// </summary>
        public static ST_FixedAngle? TryParse(string value)
        {
            ST_Angle? degrees = ST_Angle.TryParse(value);

            if (degrees != null)
                return (ST_FixedAngle)degrees.Value;

            return null;
        }

        /// <summary>
        /// Converts with ST_Angle.FromDegrees first and only then applies the range check, so the
        /// bounds are tested on the converted value.
        /// </summary>
        public static ST_FixedAngle FromDegrees(float degrees)
        {
            return (ST_FixedAngle)ST_Angle.FromDegrees(degrees);
        }

        public float ToDegrees()
        {
            return _value.ToDegrees();
        }

        public override string ToString()
        {
            return _value.ToString();
        }

        private readonly ST_Angle _value;

        /// <summary>
        /// A default instance is not built through this constructor, so it skips the check and
        /// wraps a default ST_Angle.
        /// </summary>
        public ST_FixedAngle(ST_Angle value)
        {
            Utilities.VerifyValueInRange<ST_FixedAngle>(
                value,
                "value",
                MinValue,
                MaxValue);

            _value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_FixedAngle == false)
                return false;

            return this == (ST_FixedAngle)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static bool operator ==(ST_FixedAngle a, ST_FixedAngle b)
        {
            return a._value == b._value;
        }

        public static bool operator !=(ST_FixedAngle a, ST_FixedAngle b)
        {
            return !(a == b);
        }

        public static implicit operator ST_FixedAngle(ST_Angle value)
        {
            return new ST_FixedAngle(value);
        }

        public static implicit operator ST_Angle(ST_FixedAngle value)
        {
            return value._value;
        }
    }
}
