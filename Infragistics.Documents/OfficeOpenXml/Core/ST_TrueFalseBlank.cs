/*
 * Reads a boolean in which a missing or empty value means true, and writes true as an empty string
 * and false as "False".
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal struct ST_TrueFalseBlank
    {
        private readonly bool _value;

        public static readonly ST_TrueFalseBlank False = new ST_TrueFalseBlank(false);
        public static readonly ST_TrueFalseBlank True = new ST_TrueFalseBlank(true);

        public ST_TrueFalseBlank(bool value)
        {
            this._value = value;
        }

        public static ST_TrueFalseBlank Parse(string value)
        {
            // Blank means true, so both null and "" give True; the empty output of ToString for
            // true depends on this to read back correctly.
            if (string.IsNullOrEmpty(value))
                return ST_TrueFalseBlank.True;

            // Matching is case-sensitive: "true" or "FALSE" are not listed and reach the format
            // exception below.
            switch (value)
            {
                case "t":
                case "True":
                    return ST_TrueFalseBlank.True;
                case "f":
                case "False":
                    return ST_TrueFalseBlank.False;
            }

            throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_TrueFalseBlank>(value);
        }

        public override string ToString()
        {
            // Example: True writes "" and False writes "False", and both parse back to the same
            // value.
            return this._value ? string.Empty : "False";
        }

        public static string ToString(ST_TrueFalseBlank value)
        {
            return value.ToString();
        }

        public static implicit operator bool(ST_TrueFalseBlank value) { return value._value; }
        public static implicit operator ST_TrueFalseBlank(bool value) { return new ST_TrueFalseBlank(value); } 
    }
}
