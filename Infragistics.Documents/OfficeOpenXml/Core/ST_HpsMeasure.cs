/*
 * Represents a font size in half-points that may be given either as a measure with a unit or as a
 * bare unsigned number, keeping each form in its own nullable field. TryParse picks the form,
 * GetTwips converts whichever form is set into twips, and ToString writes the value back in the
 * form it was stored.
 */
using System;
using System.Windows;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// (Font Size In Half-Points)
    /// </summary>
    internal struct ST_HpsMeasure
    {
        public static ST_HpsMeasure Parse(string value)
        {
            ST_HpsMeasure? a = TryParse(value);
            if (a != null)
                return a.Value;

            throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_HpsMeasure>(value);
        }

        /// <summary>
        /// A measure with a unit is tried first; only text that fails it is read as an unsigned
        /// count of half-points, and text that neither parser accepts gives null.
        /// </summary>
        public static ST_HpsMeasure? TryParse(string value)
        {
            ST_PositiveUniversalMeasure? a = ST_PositiveUniversalMeasure.TryParse(value);
            if (a != null)
                return (ST_HpsMeasure)a.Value;

            ST_UnsignedDecimalNumber? b = ST_UnsignedDecimalNumber.TryParse(value);
            if (b != null)
                return (ST_HpsMeasure)b.Value;

            return null;
        }

        public override string ToString()
        {
            if (_value1 != null)
                return _value1.Value.ToString();

            if (_value2 != null)
                return _value2.Value.ToString();

            return string.Empty;
        }

        /// <summary>
        /// The constructors set at most one of these fields; a default instance has neither set.
        /// </summary>
        private ST_PositiveUniversalMeasure? _value1;
        private ST_UnsignedDecimalNumber? _value2;

        /// <summary>
        /// A size given in points is stored in the unit-bearing form, not as a count of
        /// half-points.
        /// </summary>
        public ST_HpsMeasure(double points) : this(new ST_PositiveUniversalMeasure(points, ST_UniversalMeasure_UnitType.points)) { }

        public ST_HpsMeasure(ST_PositiveUniversalMeasure value)
        {
            _value1 = value;
            _value2 = null;
        }

        public ST_HpsMeasure(ST_UnsignedDecimalNumber value)
        {
            _value1 = null;
            _value2 = value;
        }

        /// <summary>
        /// A bare number counts half-points, and each half-point is 10 twips, so 24 gives 240
        /// twips; a default instance gives 0.
        /// </summary>
        public double GetTwips()
        {
            if (_value1 != null)
                return _value1.Value.GetTwips();

            if (_value2 != null)
                return 10.0d * (ulong)_value2.Value;

            return 0.0d;
        }

        public static implicit operator ST_HpsMeasure(ST_PositiveUniversalMeasure value)
        {
            return new ST_HpsMeasure(value);
        }

        public static implicit operator ST_HpsMeasure(ST_UnsignedDecimalNumber value)
        {
            return new ST_HpsMeasure(value);
        }
    }
}
