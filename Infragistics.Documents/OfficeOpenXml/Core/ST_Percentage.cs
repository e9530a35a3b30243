/*
 * Holds a percentage as a Double counted in whole percent, such as 50 for fifty percent. It maps
 * that value to and from the two text forms selected by the conformance class. Transitional text
 * is an integer in thousandths of a percent, and strict text is a decimal number followed by '%'.
 * TryParse accepts either form under either conformance class, and Parse turns its null result
 * into a format exception.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_Percentage
    {
        private readonly Double _value;

        public ST_Percentage(Double value)
        {
            _value = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_Percentage? other = obj as ST_Percentage?;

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
            return this.ToString(ST_ConformanceClass.transitional);
        }

        public String ToString(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                default:
                    // Scales back to thousandths and rounds, so 12.3456 becomes 12345.6 and then
                    // 12346. Any conformance value other than strict takes this branch.
                    return ((Int32)Utilities.MidpointRoundingAwayFromZero(_value * 1000)).ToString(CultureInfo.InvariantCulture);

                case ST_ConformanceClass.strict:
                    // No scaling is applied here, so 50 is written "50%".
                    return _value.ToString(CultureInfo.InvariantCulture) + '%';
            }
        }

        public static ST_Percentage Parse(String value, ST_ConformanceClass conformance)
        {
            ST_Percentage? percentage = TryParse(value, conformance);

            if (percentage != null)
                return percentage.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_Percentage>(value);
        }

        public static ST_Percentage? TryParse(String value, ST_ConformanceClass conformance)
        {
            // This check comes first because the last-character test below would fail on an empty
            // string.
            if (String.IsNullOrEmpty(value))
                return null;

            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    if (value[value.Length - 1] != '%')
                    {
                        // 1000th of a percent
                        Int32 percentTx;
                        if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out percentTx) == false)
                            return null;

                        // For example, "50000" becomes 50, the same value the strict text "50%"
                        // gives.
                        return new ST_Percentage(percentTx / 1000d);
                    }

                    // Transitional input ending in '%' is handled as strict, and strict input
                    // without '%' jumps back to the integer branch. So each text form is read the
                    // same way whatever the conformance class. Both gotos test the same last
                    // character, so control passes between them at most once.
                    goto case ST_ConformanceClass.strict;

                case ST_ConformanceClass.strict:
                    if (value[value.Length - 1] != '%')
                        goto case ST_ConformanceClass.transitional;

                    Double n;
                    if (Double.TryParse(value.Substring(0, value.Length - 1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out n) == false)
                        return null;

                    return (ST_Percentage)n;
            }

            // This is reached only for conformance values other than the two named cases.
            return default(ST_Percentage?);
        }

        public static Boolean operator ==(ST_Percentage a, ST_Percentage b)
        { return a._value == b._value; }

        public static Boolean operator !=(ST_Percentage a, ST_Percentage b)
        { return !(a == b); }

        public static implicit operator ST_Percentage(Double value)
        { return new ST_Percentage(value); }

        public static implicit operator Double(ST_Percentage value)
        { return value._value; }
    }
}
