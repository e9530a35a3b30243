/*
 * Holds a value that may be written either as a bare decimal number or as a percentage. Both forms
 * are stored in one ST_Percentage, plus a flag that records which form was read. TryParse decides
 * the form, ToString uses the flag to write the value back in that form, and GetDoubleValue gives
 * callers both the number and the flag.
 */
using System;
using System.Windows;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Decimal Number Or Percentage)
    /// </summary>
    internal struct ST_DecimalNumberOrPercent
    {
        /// <summary>
        /// A plain integer is tried first, so text that parses as a decimal number is never tried
        /// as a percentage; for example "50" gives a percentage built from 50 with the decimal flag
        /// set. Null is returned only when both parsers fail.
        /// </summary>
        public static ST_DecimalNumberOrPercent? TryParse(string value, ST_ConformanceClass conformance)
        {
            var r = ST_DecimalNumber.TryParse(value);
            if (r != null)
                return new ST_DecimalNumberOrPercent(
                    new ST_Percentage((int)r.Value),
                    true);

            var r2 = ST_Percentage.TryParse(value, conformance);
            if (r2 != null)
                return new ST_DecimalNumberOrPercent(
                    r2.Value,
                    false);

            return null;
        }

        public override bool Equals(object obj)
        {
            if (obj is ST_DecimalNumberOrPercent == false)
                return false;

            return this == (ST_DecimalNumberOrPercent)obj;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override string ToString()
        {
            // Uses strict conformance when no class is given.
            return ToString(ST_ConformanceClass.strict);
        }

        /// <summary>
        /// Decimal values are written as the stored percentage converted to double, using the
        /// default double format of the current culture; percentage values follow the given
        /// conformance class.
        /// </summary>
        public string ToString(ST_ConformanceClass conformance)
        {
            if (_isDecimal)
                return ((double)_value).ToString();

            return _value.ToString(conformance);
        }

        public double GetDoubleValue(out bool isDecimal)
        {
            isDecimal = _isDecimal;
            return _value;
        }

        public ST_DecimalNumberOrPercent(ST_Percentage value, bool isDecimal = false)
        {
            _isDecimal = isDecimal;
            _value = value;
        }

        /// <summary>
        /// Only the stored percentages are compared; the decimal flag plays no part in equality or
        /// in GetHashCode.
        /// </summary>
        public static bool operator ==(ST_DecimalNumberOrPercent a, ST_DecimalNumberOrPercent b)
        {
            return
                a._value == b._value;
        }

        public static bool operator !=(ST_DecimalNumberOrPercent a, ST_DecimalNumberOrPercent b)
        {
            return !(a == b);
        }

        private readonly bool _isDecimal;
        private readonly ST_Percentage _value;
    }
}
