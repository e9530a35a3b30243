/*
 * Represents a length as a number plus one of six unit codes, read from and written as text such
 * as "2.5cm" and converted to twips or, through twips, to EMUs. TryParse and ToString share static
 * helpers that split text into a number and a two-letter unit suffix and join them back. Equality
 * compares the stored number and unit as given, with no unit conversion.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System;
    using System.Globalization;

    /// <summary>
    /// This simple type specifies a length in a unit chosen from a fixed set of dimensions used in OpenXml.
    /// </summary>
    internal struct ST_UniversalMeasure
    {
        #region Fields
        /// <summary>
        /// Unit the stored number is expressed in; the number itself is kept as parsed,
        /// unconverted.
        /// </summary>
        private readonly ST_UniversalMeasure_UnitType _unitType;
        private readonly double _value;
        #endregion // Fields

        #region Constructors
        #region Public

        public ST_UniversalMeasure(double value, ST_UniversalMeasure_UnitType unitType)
        {
            this._value = value;
            this._unitType = unitType;
        }
        #endregion // Public
        #endregion // Constructors

        #region Base Class Overrides
        public override bool Equals(object obj)
        {
            // The as-cast to a nullable gives null both for a null argument and for an object of
            // any other type.
            ST_UniversalMeasure? measure = obj as ST_UniversalMeasure?;

            // If measure is null (meaning obj is null or is not an ST_UniversalMeasure), return false.
            if (measure == null)
                return false;

            // Equality is literal: 2.54cm and 1in give the same twips but compare unequal because
            // their units differ.
            return this == measure.Value;
        }
        public override int GetHashCode()
        {
            // Shifts the unit's hash 16 bits left and XORs in the value's hash, using the same two
            // fields that == compares.
            return ((object)this._unitType).GetHashCode() << 0x10 ^ this._value.GetHashCode();
        }
        public override string ToString()
        {
            return ToStringHelper(this._value, this._unitType);
        }
        #endregion // Base Class Overrides

		#region Methods
        public double? GetDoubleValue()
        {
            // As shown this always returns the twips value and never null.
            return GetTwips();
        }
        public long GetEmus()
        {
            // EMUs are reached through twips rather than from the unit directly, so the result
            // follows the unit table in GetTwipsHelper.
            double twips = GetTwips();
            return Infragistics.Documents.Core.Utilities.TwipsToEMU(twips);
        }
        public double GetTwips()
        {
            return GetTwipsHelper(_value, _unitType);
        }
        #endregion // Methods
		
		#region Static
        public static ST_UniversalMeasure? TryParse(string value)
        {
            double numericValue;
            ST_UniversalMeasure_UnitType unitType;
            if (TryParseHelper(value, out numericValue, out unitType) == false)
                return null;

            // A failed parse gives null rather than an exception, so a caller can go on to try
            // another form.
            return new ST_UniversalMeasure(numericValue, unitType);
        }

        public static double GetTwipsHelper(double numericValue, ST_UniversalMeasure_UnitType unitType)
        {
            // Convert the value to points first, then to twips.
            switch (unitType)
            {
                case ST_UniversalMeasure_UnitType.centimeters:
                    // Centimetres become points at 72 per 2.54 cm: 2.54cm is 72pt, which the final
                    // step turns into 1440 twips.
                    numericValue = numericValue / 2.54 * 72;
                    break;
                case ST_UniversalMeasure_UnitType.inches:
                    numericValue *= 72;
                    break;
                case ST_UniversalMeasure_UnitType.millimeters:
                    // Millimetres are first divided by 10 into centimetres: 25.4mm gives 72pt and
                    // then 1440 twips.
                    numericValue = numericValue / 10 / 2.54 * 72;
                    break;
                case ST_UniversalMeasure_UnitType.points:
                    break;
                case ST_UniversalMeasure_UnitType.pc:
                case ST_UniversalMeasure_UnitType.pi:
                    // Both pica codes count 12 points each, so 1pc is 12pt, or 240 twips.
                    numericValue *= 12;
                    break;
                default:
                    // An unlisted unit skips the points-to-twips factor and truncates toward zero:
                    // 7.9 gives 7.
                    return (int)numericValue;
            }
            // 20 twips per point: 1in is 72pt, giving 1440.
            return numericValue * 20;
        }

        public static bool TryParseHelper(string value, out double numericValue, out ST_UniversalMeasure_UnitType unitType)
        {
            numericValue = 0;
            // Both outputs are set before any early return, so on failure they hold 0 and
            // centimeters.
            unitType = ST_UniversalMeasure_UnitType.centimeters;

            // Length of unit type is 2.
            // "1cm", "0!", "9z"
            if (value.Length < 3)
            {
                // Text shorter than a two-letter unit plus one digit is rejected.
                return false;
            }

            // Get substrings of value and unit type.
            string valueString = value.Substring(0, value.Length - 2);
            // The unit is always the last two characters: "1.5in" splits into "1.5" and "in".
            string unitTypeString = value.Substring(value.Length - 2);

            // Get unit type enum from unit type substring.
            switch (unitTypeString)
            {
                case "cm":
                    unitType = ST_UniversalMeasure_UnitType.centimeters;
                    break;
                case "mm":
                    unitType = ST_UniversalMeasure_UnitType.millimeters;
                    break;
                case "in":
                    unitType = ST_UniversalMeasure_UnitType.inches;
                    break;
                case "pt":
                    unitType = ST_UniversalMeasure_UnitType.points;
                    break;
                case "pc":
                    unitType = ST_UniversalMeasure_UnitType.pc;
                    break;
                case "pi":
                    unitType = ST_UniversalMeasure_UnitType.pi;
                    break;
                default:
                    // The unit match is case-sensitive, so "1.5IN" is rejected.
                    return false;
            }

            // Try parse the value substring as a number.
            if (!double.TryParse(valueString,
                                 NumberStyles.AllowLeadingWhite
                                 | NumberStyles.AllowTrailingWhite
                                 | NumberStyles.AllowLeadingSign
                                 | NumberStyles.AllowDecimalPoint
                                 | NumberStyles.AllowThousands
                                 | NumberStyles.AllowExponent,
                                 CultureInfo.InvariantCulture,
                                 out numericValue))
            {
                // The number is read with invariant culture and may carry whitespace, a sign,
                // group separators or an exponent besides plain decimals: " -1,000.5pt" and
                // "1e2mm" both parse.
                return false;
            }

            return true;
        }

        public static string ToStringHelper(double value, ST_UniversalMeasure_UnitType unitType)
        {
            string unitOfMeasurement;

            switch (unitType)
            {
                case ST_UniversalMeasure_UnitType.centimeters:
                    unitOfMeasurement = "cm";
                    break;
                case ST_UniversalMeasure_UnitType.inches:
                    unitOfMeasurement = "in";
                    break;
                case ST_UniversalMeasure_UnitType.millimeters:
                    unitOfMeasurement = "mm";
                    break;
                case ST_UniversalMeasure_UnitType.points:
                    unitOfMeasurement = "pt";
                    break;
                case ST_UniversalMeasure_UnitType.pc:
                    unitOfMeasurement = "pc";
                    break;
                case ST_UniversalMeasure_UnitType.pi:
                    unitOfMeasurement = "pi";
                    break;
                default:
                    // A unit outside the listed six is written with the "pt" suffix.
                    unitOfMeasurement = "pt";
                    break;
            }

            // The round-trip "R" format keeps enough digits for TryParseHelper to read back the
            // same double: 1.5 inches writes "1.5in".
            return value.ToString("R", CultureInfo.InvariantCulture) + unitOfMeasurement;
        }
        #endregion // Static

		#region Operators
        public static bool operator ==(ST_UniversalMeasure a, ST_UniversalMeasure b)
        {
            // The doubles are compared exactly, so values that differ only by rounding noise are
            // unequal.
            return (a._unitType == b._unitType && a._value == b._value);
        }

        public static bool operator !=(ST_UniversalMeasure a, ST_UniversalMeasure b)
        {
            return !(a == b);
        }
		#endregion // Operators
    }
}
