/*
 * Restricts a percentage to non-negative values with an upper limit of Double.MaxValue. Parsing
 * and text output in both conformance forms are passed to the wrapped percentage. TryParse returns
 * null only when the wrapped parse fails. A successful parse is cast to this type, which runs the
 * constructor's range check.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_PositivePercentage
    {
        private readonly ST_Percentage _value;

        public ST_PositivePercentage(ST_Percentage value)
        {
            // The bounds are in whole percent. Strict "250%" gives 250 and is within range, while
            // "-5%" gives -5 and is below it.
            Utilities.VerifyValueInRange<ST_PositivePercentage>(value, "value", 0, Double.MaxValue);
            _value = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_PositivePercentage? other = obj as ST_PositivePercentage?;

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
            // The transitional form is the default, so 250 is written "250000".
            return this.ToString(ST_ConformanceClass.transitional);
        }

        public String ToString(ST_ConformanceClass conformance)
        {
            return _value.ToString(conformance);
        }

        public static ST_PositivePercentage Parse(String value, ST_ConformanceClass conformance)
        {
            ST_PositivePercentage? percentage = TryParse(value, conformance);

            if (percentage != null)
                return percentage.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PositivePercentage>(value);
        }

        public static ST_PositivePercentage? TryParse(String value, ST_ConformanceClass conformance)
        {
            ST_Percentage? percentage = ST_Percentage.TryParse(value, conformance);

            if (percentage == null)
                return null;

            // Negative results reach the range check through this cast rather than producing null.
            return (ST_PositivePercentage)percentage.GetValueOrDefault();
        }

        public static Boolean operator ==(ST_PositivePercentage a, ST_PositivePercentage b)
        { return a._value == b._value; }

        public static Boolean operator !=(ST_PositivePercentage a, ST_PositivePercentage b)
        { return !(a == b); }

        public static implicit operator ST_PositivePercentage(ST_Percentage value)
        { return new ST_PositivePercentage(value); }

        public static implicit operator ST_Percentage(ST_PositivePercentage value)
        { return value._value; }

        public static implicit operator Double(ST_PositivePercentage value)
        { return value._value; }
    }
}
