namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// This simple type represents a point/measurement in the text layout, where a measurement is used, the 'n' suffix is used if a single coordinate is interpreted relative the text bounds or a percentage (52% should be written as 52n).
    /// </summary>
    internal struct ST_TextPoint
    {
		#region Fields

        /// <summary>
        /// The constructors set exactly one of these two fields. A default instance has neither, so
        /// ToString writes an empty string.
        /// </summary>
        private readonly ST_TextPointUnqualified? _value1;
        private readonly ST_UniversalMeasure? _value2;
        #endregion // Fields

		#region Constructors
        public ST_TextPoint(ST_TextPointUnqualified value)
        {
            this._value1 = value;
            this._value2 = null;
        }
        public ST_TextPoint(ST_UniversalMeasure value)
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
                return this._value1.ToString();
            }
            else if (_value2 != null)
            {
                return this._value2.ToString();
            }
            return string.Empty;
        }
        #endregion // Base class overrides

		#region Methods
        /// <summary>
        /// The plain integer form is tried first, so "52" becomes an unqualified value. Only text
        /// that is not an integer, such as a value with a unit suffix, is tried as a universal
        /// measure, and anything else throws a format exception.
        /// </summary>
        public static ST_TextPoint Parse(string value)
        {
            ST_TextPointUnqualified? maybeTextPointUnqualified = ST_TextPointUnqualified.TryParse(value);
            if (maybeTextPointUnqualified != null)
            {
                return new ST_TextPoint(maybeTextPointUnqualified.Value);
            }

            ST_UniversalMeasure? maybeUniversalMeasure = ST_UniversalMeasure.TryParse(value);
            if (maybeUniversalMeasure != null)
            {
                return new ST_TextPoint(maybeUniversalMeasure.Value);
            }

            throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_TextPoint>(value);
        }
        #endregion // Methods
    }
}
