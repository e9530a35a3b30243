/*
 * Sentinel component value that marks the end of input, shared through one static instance because
 * the constructor is private. It reports IsEOF as true and matches no token type. It yields no
 * tokens when re-tokenized and converts to no declaration value.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion // Using Directives

    internal sealed class EOFComponentValue : ComponentValue
    {
        #region Constructors

        private EOFComponentValue()
        {
        }

        #endregion // Constructors

        #region Fields

        public static readonly EOFComponentValue Instance = new EOFComponentValue();

        #endregion // Fields

        #region Methods

        public override object ToDeclarationValue(CSSParseContext context, string originalText)
        {
            return null;
        }

        public override IEnumerable<Token> Tokenize()
        {
            yield break;
        }

        #endregion // Methods

        #region Properties

        public override bool IsEOF { get { return true; } }
        public override bool IsToken(TokenType type) { return false; }

        #endregion // Properties
    }
}
