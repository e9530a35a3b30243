/*
 * Holds a signed size either as a whole number of half-points or as a universal measure. Each form
 * can be converted to twips or written back as text. Parse tries a plain integer first and
 * otherwise a universal measure.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_SignedHpsMeasure
    {
        private readonly Int32? _value1;
        private readonly ST_UniversalMeasure? _value2;

        public ST_SignedHpsMeasure(Double points)
        {
            // Points are doubled and truncated toward zero, so 10.75 points gives 21 half-points.
            _value1 = (Int32)(points * 2);
            _value2 = null;
        }

        public ST_SignedHpsMeasure(ST_UniversalMeasure value)
        {
            _value1 = null;
            _value2 = value;
        }

        public override String ToString()
        {
            if (_value1 != null)
                return _value1.Value.ToString(CultureInfo.InvariantCulture);

            if (_value2 != null)
                return _value2.ToString();

            return String.Empty;
        }

        public Double GetTwips()
        {
            if (_value1 != null)
                return _value1.Value * 10;

            if (_value2 != null)
                return _value2.Value.GetTwips();

            return 0;
        }

        public static ST_SignedHpsMeasure Parse(String value)
        {
            Int32 points;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out points) == true)
                return new ST_SignedHpsMeasure(points / 2d);

            ST_UniversalMeasure? uniMea = ST_UniversalMeasure.TryParse(value);

            if (uniMea != null)
                return new ST_SignedHpsMeasure(uniMea.Value);

            throw Utilities.CreateFormatException<ST_SignedHpsMeasure>(value);
        }
    }
}
