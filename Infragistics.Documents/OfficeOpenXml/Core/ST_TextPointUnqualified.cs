/*
 * Wraps an int text-layout coordinate that is range-checked when created and read from or written
 * as invariant-culture integer text. Every path into the struct goes through the constructor,
 * including the int conversion that Parse and TryParse return through, so parsed values get the
 * same range check.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    using System.Globalization;

    /// <summary>
    /// This simple type represents point/measurement in the text layout, relative to text bounds or a percentage.
    /// </summary>
    internal struct ST_TextPointUnqualified
    {
        #region Fields
        private readonly int _value;
        #endregion // Fields

        #region Constructors
        public ST_TextPointUnqualified(int value)
        {
            // The check is given -400000 and 400000 as bounds; a parsed "500000" reaches it
            // through the implicit int conversion.
            Infragistics.Documents.Core.Utilities.VerifyValueInRange<ST_TextPointUnqualified>(value, "value", -400000d, 400000d);
            this._value = value;
        }
        #endregion // Constructors

        #region Methods
        public static ST_TextPointUnqualified Parse(string value)
        {
            return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
        public static ST_TextPointUnqualified? TryParse(string value)
        {
            int result;
            // NumberStyles.Integer accepts surrounding whitespace and a leading sign but no
            // decimal point or group separator, so "1.5" and "1,000" give null.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == false)
                return null;

            // Text that is a valid int but outside the bounds does not become null here; it goes
            // on to the range check in the constructor.
            return (ST_TextPointUnqualified)result;
        }
        #endregion // Methods

        #region Base class overrides
        public override string ToString()
        {
            // Invariant culture keeps the plain form, so -5 writes "-5" whatever the current
            // culture.
            return this._value.ToString(CultureInfo.InvariantCulture);
        }
        #endregion // Base class overrides

        #region Implicit conversions

        public static implicit operator int(ST_TextPointUnqualified value)
        {
            return value._value; 
        }
        public static implicit operator ST_TextPointUnqualified(int value)
        { 
            return new ST_TextPointUnqualified(value); 
        }
        #endregion // Implicit conversions
    }
}
