/*
 * Describes one lexical CSS token: its type, its span in the source text, and an optional value,
 * unit or unicode-range upper bound. It is a struct whose fields are all readonly, so a token is
 * copied by value and cannot change after construction.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives


    #endregion // Using Directives

    internal struct Token
    {
        #region Constructors

        public Token(TokenType type, int startIndex, int length, object value = null, string valueUnit = null)
        {
            this.Type = type;
            this.Value = value;
            this.ValueUnit = valueUnit;
            this.EndUnicodeRange = 0;
            this.StartIndex = startIndex;
            this.Length = length;
        }

        /// <summary>
        /// For unicode-range tokens, the lower bound is boxed into Value and the upper bound is
        /// kept in EndUnicodeRange.
        /// </summary>
        public Token(TokenType type, int startIndex, int length, int unicodeRangeLowerBound, int unicodeRangeUpperBound)
        {
            this.Type = type;
            this.Value = unicodeRangeLowerBound;
            this.ValueUnit = null;
            this.EndUnicodeRange = unicodeRangeUpperBound;
            this.StartIndex = startIndex;
            this.Length = length;
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// The span indexes into the text the tokenizer read. Synthesized closing tokens point just
        /// after the last real token and have length 1.
        /// </summary>
        public string GetText(string text)
        {
            return text.Substring(this.StartIndex, this.Length);
        }

        #endregion // Methods

        #region Properties

        /// <summary>
        /// End-of-input marker with no real position: its start and length are both -1.
        /// </summary>
        public static Token EOFToken = new Token(TokenType.EOF, -1, -1);
        public readonly TokenType Type;
        public readonly object Value;
        public readonly string ValueUnit;
        public readonly int EndUnicodeRange;
        public readonly int StartIndex;
        public readonly int Length;
        #endregion // Properties
    }
}
