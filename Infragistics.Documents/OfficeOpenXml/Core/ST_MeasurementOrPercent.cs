/*
 * Holds one of two alternative values: a decimal number or percentage, or a universal measure. It
 * converts between that value and its string text. Parse tries the decimal or percent form first
 * and falls back to the universal measure. ToString and GetDoubleValue pass the call to whichever
 * alternative is present. Equality and hashing look at both fields, so two values are equal only
 * when they hold the same alternative with equal contents.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_MeasurementOrPercent
    {
        /// <summary>
        /// Each constructor sets one of these two fields and leaves the other null. A default
        /// instance has neither set, which the members below treat as an empty value.
        /// </summary>
        private readonly ST_DecimalNumberOrPercent? _value1;
        private readonly ST_UniversalMeasure? _value2;

        public ST_MeasurementOrPercent(ST_DecimalNumberOrPercent value)
        {
            _value1 = value;
            _value2 = null;
        }

        public ST_MeasurementOrPercent(ST_UniversalMeasure value)
        {
            _value1 = null;
            _value2 = value;
        }

        public override Boolean Equals(Object obj)
        {
            ST_MeasurementOrPercent? other = obj as ST_MeasurementOrPercent?;

            if (other == null)
                return false;

            return this == other.GetValueOrDefault();
        }

        public override Int32 GetHashCode()
        {
            if (_value1 != null)
                return _value1.GetValueOrDefault().GetHashCode();

            if (_value2 != null)
                return _value2.GetValueOrDefault().GetHashCode() << 1;

            return 0;
        }

        public override String ToString()
        {
            return this.ToString(ST_ConformanceClass.transitional);
        }

        public String ToString(ST_ConformanceClass conformance)
        {
            if (_value1 != null)
                return _value1.GetValueOrDefault().ToString(conformance);

            if (_value2 != null)
                return _value2.GetValueOrDefault().ToString();

            return String.Empty;
        }

        public Double? GetDoubleValue(out Boolean isDecimal)
        {
            if (_value1 != null)
                return _value1.GetValueOrDefault().GetDoubleValue(out isDecimal);

            // This is set before the second check so the out parameter is assigned even when
            // neither alternative is present and null is returned.
            isDecimal = true;

            if (_value2 != null)
                return _value2.GetValueOrDefault().GetDoubleValue();

            return null;
        }

        public static ST_MeasurementOrPercent Parse(String value, ST_ConformanceClass conformance)
        {
            // The order matters: text that both parsers accept is stored as the decimal or percent
            // alternative, never as a universal measure.
            ST_DecimalNumberOrPercent? decORPCT = ST_DecimalNumberOrPercent.TryParse(value, conformance);
            if (decORPCT != null)
                return decORPCT.GetValueOrDefault();

            ST_UniversalMeasure? uniMea = ST_UniversalMeasure.TryParse(value);
            if (uniMea != null)
                return uniMea.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_MeasurementOrPercent>(value);
        }

        public static Boolean operator ==(ST_MeasurementOrPercent a, ST_MeasurementOrPercent b)
        { return a._value1 == b._value1 && a._value2 == b._value2; }

        public static Boolean operator !=(ST_MeasurementOrPercent a, ST_MeasurementOrPercent b)
        { return !(a == b); }

        public static implicit operator ST_MeasurementOrPercent(ST_DecimalNumberOrPercent value)
        { return new ST_MeasurementOrPercent(value); }

        public static implicit operator ST_MeasurementOrPercent(ST_UniversalMeasure value)
        { return new ST_MeasurementOrPercent(value); }

        public Boolean IsUniversalMeasure
        {
            get { return _value2 != null; }
        }
    }
}
