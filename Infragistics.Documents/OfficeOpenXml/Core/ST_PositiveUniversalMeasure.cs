/*
 * Holds a number together with its unit type. Reading, writing and conversion to twips all go
 * through static helpers shared with the universal measure type. TryParse returns null when the
 * shared helper rejects the text, and Parse turns that null into a format exception.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using Infragistics.Documents.Core;

    internal struct ST_PositiveUniversalMeasure
    {
        private readonly ST_UniversalMeasure_UnitType _unitType;
        private readonly Double _value;

        public ST_PositiveUniversalMeasure(Double value, ST_UniversalMeasure_UnitType unitType)
        {
            // The number and unit are stored unchanged; conversion to twips happens only when
            // GetTwips is called.
            _value = value;
            _unitType = unitType;
        }

        public override String ToString()
        {
            return ST_UniversalMeasure.ToStringHelper(_value, _unitType);
        }

        public Double GetTwips()
        {
            return ST_UniversalMeasure.GetTwipsHelper(_value, _unitType);
        }

        public static ST_PositiveUniversalMeasure Parse(String value)
        {
            ST_PositiveUniversalMeasure? num = TryParse(value);

            if (num != null)
                return num.GetValueOrDefault();

            throw Utilities.CreateFormatException<ST_PositiveUniversalMeasure>(value);
        }

        public static ST_PositiveUniversalMeasure? TryParse(String value)
        {
            Double number;
            ST_UniversalMeasure_UnitType unitType;

            if (ST_UniversalMeasure.TryParseHelper(value, out number, out unitType) == false)
                return null;

            return new ST_PositiveUniversalMeasure(number, unitType);
        }
    }
}
