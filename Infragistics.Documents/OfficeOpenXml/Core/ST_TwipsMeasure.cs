/*
 * Holds a twips measurement either as a plain unsigned integer count or as a unit-qualified
 * positive measure, with at most one of the two nullable fields set. Parse picks the form from the
 * text, ToString writes back whichever form is held, and GetTwips turns either into a twips
 * number. A default instance has neither field set, writes an empty string and reports zero twips.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// This simple type represents a twip (twelfth of a point) measurement.
	/// </summary>
    internal struct ST_TwipsMeasure
    {
		#region Fields
        private readonly ST_UnsignedDecimalNumber? _value1;
        private readonly ST_PositiveUniversalMeasure? _value2;
        #endregion // Fields

		#region Constructors
        /// <summary>
        /// A fractional value is passed through the utility's rounding, and the result is cast to
        /// ulong and stored as the plain integer form.
        /// </summary>
        public ST_TwipsMeasure(double value)
            : this((ST_UnsignedDecimalNumber)(ulong)Infragistics.Documents.Core.Utilities.MidpointRoundingAwayFromZero(value))
        {
        }
        public ST_TwipsMeasure(ST_UnsignedDecimalNumber value)
        {
            this._value1 = value;
            this._value2 = null;
        }
        public ST_TwipsMeasure(ST_PositiveUniversalMeasure value)
        {
            this._value1 = null;
            this._value2 = value;
        }
        #endregion // Constructors

		#region Base class overrides
        public override string ToString()
        {
            if (_value1 != null)
            {
                return this._value1.Value.ToString();
            }
            else if (_value2 != null)
            {
                return this._value2.Value.ToString();
            }
            return string.Empty;
        }
        #endregion // Base class overrides

		#region Methods

		/// <summary>
		/// Returns the value in twips.
		/// </summary>
		/// <returns>The value in twips.</returns>
        public double GetTwips()
        {
            // The integer form is already a twips count and is returned as its number.
            if (this._value1 != null)
                return (int)(ulong)this._value1.Value;

            // A unit-qualified value leaves the unit conversion to the measure type itself.
            if (this._value2 != null)
                return this._value2.Value.GetTwips();

            return 0;
        }

        public static ST_TwipsMeasure Parse(string value)
        {
			// The bare integer form is tried first: "1440" is stored as a count, while "1in" fails
			// the unsigned parse and is then tried as a unit measure.
			ST_UnsignedDecimalNumber? maybeUnsignedDecimalNumber = ST_UnsignedDecimalNumber.TryParse(value);
			if (maybeUnsignedDecimalNumber != null)
			{
				return new ST_TwipsMeasure(maybeUnsignedDecimalNumber.Value);
			}

			ST_PositiveUniversalMeasure? maybePositiveUniversalMeasure = ST_PositiveUniversalMeasure.TryParse(value);
            if (maybePositiveUniversalMeasure != null)
            {
                return new ST_TwipsMeasure(maybePositiveUniversalMeasure.Value);
            }

            // Text matching neither form, such as "abc", ends in the format exception built by the
            // utility.
            throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_TwipsMeasure>(value);
        }
        #endregion // Methods
    }
}
