/*
 * Models a Word field whose instruction text is built from its current settings and whose settings
 * can be filled in from parsed switches. Each subclass starts FieldInstructions with its Type
 * keyword and then adds its arguments and switches through the static Append helpers. Switches
 * flow back in through ApplyFieldSpecificSwitch, which subclasses override, and
 * ApplyFormattingSwitch. FormattingType is the state shared by both directions.
 */
using System;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
    internal abstract class Field
    {
        protected Field()
        {
            // Starting at None means no \* switch is written until ApplyFormattingSwitch or a
            // caller changes it.
            this.FormattingType = Infragistics.Documents.OfficeOpenXml.Word.FormattingType.None;
        }

        #region Public properties
        /// <summary>
        /// Used both when writing and when reading the switch, so a written \* MERGEFORMAT is
        /// recognised again.
        /// </summary>
        public const string GeneralMergeFormatFormat = "MERGEFORMAT";
        public abstract FieldCategory Category { get; }
        public FormattingType FormattingType { get; set; }
        public abstract string FieldInstructions { get; }
        public abstract FieldType Type { get; }
        #endregion //Public properties

        #region Public methods

        public override string ToString()
        {
            return FieldInstructions;
        }

        #endregion //Public methods

        #region Public methods specific for the Fields
        /// <summary>
        /// Does nothing here, so switches a subclass does not handle are dropped without error.
        /// </summary>
        public virtual void ApplyFieldSpecificSwitch(string switchType, string argument)
        {
        }

        #endregion //Public methods specific for the Fields

        #region Protected methods

        /// <summary>
        /// Writes a space and then the argument. A null argument writes nothing, and an empty one
        /// writes "".
        /// </summary>
        protected static void AppendArgumentString(System.Text.StringBuilder value, string argument)
        {
            if (argument == null)
                return; // argument is optional

            value.Append(' ');
            if (argument.Length == 0)
            {
                value.Append("\"\"");
                return;
            }

            // quote argument if necessary
            bool quotes = false;
            // Quotes are needed as soon as any character is not a letter, digit or underscore. For
            // example, My_Mark1 stays bare, while a b becomes "a b".
            for (int i = 0; i < argument.Length; i++)
            {
                char c = argument[i];
                if (c != '_' && !char.IsLetterOrDigit(c))
                {
                    quotes = true;
                    break;
                }
            }
            if (!quotes)
            {
                value.Append(argument);
                return;
            }

            value.Append('"');
            // Inside quotes, each double quote and backslash gets a backslash before it, so
            // C:\p.png is written as "C:\\p.png".
            for (int i = 0; i < argument.Length; i++)
            {
                char a = argument[i];
                switch (a)
                {
                    case '"': value.Append("\\\""); break;
                    case '\\': value.Append(@"\\"); break;
                    default: value.Append(a); break;
                }
            }
            value.Append('"');
        }

        protected static void AppendFieldSpecificSwitch(System.Text.StringBuilder value, string switchType, string argument = null)
        {
            // For example, switchType l with argument mark appends \l mark. With no argument, only
            // the letter is appended.
            value.AppendFormat(@" \{0}", switchType);
            AppendArgumentString(value, argument);
        }

        protected static void AppendFormattingSwitch(System.Text.StringBuilder value, FormattingCategory switchType, string argument)
        {
            value.Append(@" \");

            switch (switchType)
            {
                case FormattingCategory.DateAndTime:
                    value.Append('@');
                    break;

                case FormattingCategory.Numeric:
                    value.Append('#');
                    break;

                case FormattingCategory.General:
                    value.Append('*');
                    break;

                default:
                    return;
            }

            AppendArgumentString(value, argument);
        }

        /// <summary>
        /// Only GeneralMergeFormat writes anything, namely \* MERGEFORMAT.
        /// </summary>
        protected void AppendFormattingSwitches(System.Text.StringBuilder value)
        {
            switch(this.FormattingType)
            {
                case FormattingType.None:
                    break;

                case FormattingType.GeneralMergeFormat:
                    AppendFormattingSwitch(value, FormattingCategory.General, GeneralMergeFormatFormat);
                    break;
            }
        }

        public virtual void ApplyFormattingSwitch(FormattingCategory switchType, string argument)
        {
            // Only a General switch whose argument exactly matches MERGEFORMAT changes
            // FormattingType. The match is case-sensitive, so mergeformat is ignored.
            switch (switchType)
            {
                case FormattingCategory.General:
                    switch(argument)
                    {
                        case GeneralMergeFormatFormat:
                            this.FormattingType = FormattingType.GeneralMergeFormat;
                            break;
                    }
                    break;

                default:
                    return;
            }
        }
        
        #endregion //Protected methods
    }
}
