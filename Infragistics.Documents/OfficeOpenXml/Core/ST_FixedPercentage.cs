/*
 * Restricts an ST_Percentage to the range -100 to 100, enforced in the constructor that Parse,
 * TryParse and the implicit conversion from ST_Percentage all go through. Parsing takes a
 * conformance class that is passed on to ST_Percentage, and formatting uses transitional
 * conformance unless another class is given. Equality, hashing and the conversions to
 * ST_Percentage and double all work on the wrapped value.
 */
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Fixed Percentage Value)
    /// </summary>
    internal struct ST_FixedPercentage
    {
        public static ST_FixedPercentage Parse(string value, ST_ConformanceClass conformance)
        {
            ST_FixedPercentage? a = TryParse(value, conformance);
            if (a != null)
                return a.Value;

            throw Utilities.CreateFormatException<ST_FixedPercentage>(value);
        }

        /// <summary>
        /// A well-formed percentage outside the range does not make this method return null; it
        /// reaches the constructor's range check instead.
        /// </summary>
        public static ST_FixedPercentage? TryParse(string value, ST_ConformanceClass conformance)
        {
            ST_Percentage? percentage = ST_Percentage.TryParse(
                value,
                conformance);

            if (percentage != null)
                return (ST_FixedPercentage)percentage.Value;

            return null;
        }

        /// <summary>
        /// Defaults to transitional conformance, unlike the strict default of
        /// ST_DecimalNumberOrPercent.
        /// </summary>
        public override string ToString()
        {
            return ToString(ST_ConformanceClass.transitional);
        }

        public string ToString(ST_ConformanceClass conformance)
        {
            return _value.ToString(conformance);
        }

        private readonly ST_Percentage _value;

        /// <summary>
        /// The wrapped value is checked against -100.0 and 100.0, so a value such as 150 falls
        /// outside the range.
        /// </summary>
        public ST_FixedPercentage(ST_Percentage value)
        {
            Utilities.VerifyValueInRange<ST_FixedPercentage>(
                value,
                "value",
                -100.0,
                100.0);

            _value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_FixedPercentage == false)
                return false;

            return this == (ST_FixedPercentage)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static bool operator ==(ST_FixedPercentage a, ST_FixedPercentage b)
        {
            return a._value == b._value;
        }

        public static bool operator !=(ST_FixedPercentage a, ST_FixedPercentage b)
        {
            return !(a == b);
        }

        public static implicit operator ST_FixedPercentage(ST_Percentage value)
        {
            return new ST_FixedPercentage(value);
        }

        public static implicit operator ST_Percentage(ST_FixedPercentage value)
        {
            return value._value;
        }

        /// <summary>
        /// Relies on ST_Percentage's own conversion to double.
        /// </summary>
        public static implicit operator double(ST_FixedPercentage value)
        {
            return value._value;
        }
    }
}
