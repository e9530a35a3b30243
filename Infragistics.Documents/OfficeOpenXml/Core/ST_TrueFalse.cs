/*
 * Holds a boolean that is written in the short "t"/"f" form and read back from either that form or
 * any form bool.Parse accepts. The implicit conversions let Parse return plain bool results and
 * let callers use the struct wherever a bool is expected.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// This <see cref="ST_TrueFalse"/> simple type specifies a boolean value denoting true and false options.
    /// </summary>
    internal struct ST_TrueFalse
    {
		#region Fields

		#region Static

        /// <summary>
        /// Shared instances for code that needs a ready value without converting a bool.
        /// </summary>
        internal static readonly ST_TrueFalse False = new ST_TrueFalse(false);
        internal static readonly ST_TrueFalse True = new ST_TrueFalse(true);
        #endregion // Static
        #endregion // Fields
        #region Member Variables
        private readonly bool _value;
        #endregion // Member Variables

        #region Constructor
        public ST_TrueFalse(bool value)
        {
            this._value = value;
        }
        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Parses the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">The value to parse.</param>
        /// <returns>The <see cref="ST_TrueFalse"/> value of the specified string.</returns>
        public static ST_TrueFalse Parse(string value)
        {
            // The short tokens are matched case-sensitively, so "T" is not taken here and falls
            // through to bool.Parse.
            switch (value)
            {
                case "t": return true;
                case "f": return false;
            }

            // bool.Parse accepts "True" or "false" in any casing with surrounding whitespace;
            // other text such as "1", "yes" or "T" throws FormatException.
            return bool.Parse(value);
        } 
        #endregion // Methods

        #region Base Class Overrides

        public override string ToString()
        {
            // Always emits the short form, and Parse reads that form back to the same value.
            return this._value ? "t" : "f";
        }
        #endregion // Base Class Overrides

		#region Static
        public static string ToString(ST_TrueFalse value)
        {
            return value.ToString();
        } 
		#endregion // Static

		#region Operators

		#region Casts

        public static implicit operator bool(ST_TrueFalse value)
        {
            return value._value;
        }
        public static implicit operator ST_TrueFalse(bool value)
        {
            return new ST_TrueFalse(value);
        } 
		#endregion // Casts

		#endregion // Operators
    }
}
