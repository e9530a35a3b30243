/*
 * Holds a signed length either as a whole number of twips or as a universal measure, and reads it
 * back as twips or text. Parse tries a plain integer first, then a universal measure, and throws a
 * format exception when both fail.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;
    using Infragistics.Documents.Core;

    internal struct ST_SignedTwipsMeasure
    {
        private readonly Int32? _value1;
        private readonly ST_UniversalMeasure? _value2;

        public ST_SignedTwipsMeasure(Double twips)
            : this((Int32)twips)
        { }

        public ST_SignedTwipsMeasure(Int32 value)
        {
            _value1 = value;
            _value2 = null;
        }

        public ST_SignedTwipsMeasure(ST_UniversalMeasure value)
        {
            _value1 = null;
            _value2 = value;
        }

        public override String ToString()
        {
            if (_value1 != null)
                return _value1.Value.ToString(CultureInfo.InvariantCulture);

            // Nullable ToString calls the measure's own ToString when a value is present.
            if (_value2 != null)
                return _value2.ToString();

            return String.Empty;
        }

        public Double GetTwips()
        {
            if (_value1 != null)
                return _value1.Value;

            if (_value2 != null)
                return _value2.Value.GetTwips();

            // A default instance, with neither field set, gives 0 twips here and an empty string
            // from ToString.
            return 0;
        }

        public static ST_SignedTwipsMeasure Parse(String value)
        {
            Int32 value32;

            if (Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value32) == true)
                return new ST_SignedTwipsMeasure(value32);

            ST_UniversalMeasure? uniMea = ST_UniversalMeasure.TryParse(value);

            if (uniMea != null)
                return new ST_SignedTwipsMeasure(uniMea.Value);

            throw Utilities.CreateFormatException<ST_SignedTwipsMeasure>(value);
        }
    }
}
