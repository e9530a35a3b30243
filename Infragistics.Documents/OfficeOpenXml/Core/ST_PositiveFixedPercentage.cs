/*
 * Restricts a percentage to the range 0 to 100, counted in whole percent. Otherwise it behaves as
 * the wrapped percentage and reuses that type's rules for transitional and strict text when
 * parsing and writing. Every instance built from a percentage goes through the constructor's range
 * check, including those made by TryParse and Parse.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_PositiveFixedPercentage
    {
        private readonly ST_Percentage _value;

        public ST_PositiveFixedPercentage(ST_Percentage value)
        {
            // The percentage is compared through its Double conversion, so the limits are in whole
            // percent. Transitional text "100000" gives 100 and is in range, while "150000" gives
            // 150 and is not.
            Utilities.VerifyValueInRange<ST_PositiveFixedPercentage>(value, "value", 0, 100);
            _value = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_PositiveFixedPercentage? other = obj as ST_PositiveFixedPercentage?;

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
            // The transitional form is the default, so 25 is written "25000".
            return this.ToString(ST_ConformanceClass.transitional);
        }

        public String ToString(ST_ConformanceClass conformance)
        {
            return _value.ToString(conformance);
        }

        public static ST_PositiveFixedPercentage Parse(String value, ST_ConformanceClass conformance)
        {
            ST_PositiveFixedPercentage? percentage = TryParse(value, conformance);

            if (percentage != null)
                return percentage.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PositiveFixedPercentage>(value);
        }

        public static ST_PositiveFixedPercentage? TryParse(String value, ST_ConformanceClass conformance)
        {
            ST_Percentage? percentage = ST_Percentage.TryParse(value, conformance);

            if (percentage == null)
                return null;

            // Text that parses but lies outside 0 to 100 is not mapped to null here; the cast
            // sends it to the range check in the constructor.
            return (ST_PositiveFixedPercentage)percentage.GetValueOrDefault();
        }

        public static Boolean operator ==(ST_PositiveFixedPercentage a, ST_PositiveFixedPercentage b)
        { return a._value == b._value; }

        public static Boolean operator !=(ST_PositiveFixedPercentage a, ST_PositiveFixedPercentage b)
        { return !(a == b); }

        public static implicit operator ST_PositiveFixedPercentage(ST_Percentage value)
        { return new ST_PositiveFixedPercentage(value); }

        public static implicit operator ST_Percentage(ST_PositiveFixedPercentage value)
        { return value._value; }

        public static implicit operator Double(ST_PositiveFixedPercentage value)
        { return value._value; }
    }
}
