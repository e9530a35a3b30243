/*
 * Represents a bracketed group (braces, brackets or parentheses) as its opening token plus the
 * component values inside it. The opening token sets the block type, and the type decides whether
 * the contents can be read as declarations. Re-tokenizing yields the open token, the inner tokens
 * and a synthesized closing token. AtRuleInternal uses this to feed a media block back into the
 * parser.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{

    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    #endregion // Using Directives

    internal class SimpleBlock : ComponentValue
    {
        #region Constructors

        public SimpleBlock(Token openToken)
        {
            _openToken = openToken;
            this.Type = CSSUtilities.GetBlockType(_openToken.Type);
            this.Values = new List<ComponentValue>();
        }

        #endregion // Constructors

        #region Fields

        readonly Token _openToken;

        #endregion // Fields

        #region Methods

        public override bool IsToken(TokenType type)
        {
            return false;
        }

        /// <summary>
        /// A block has no declaration value of its own.
        /// </summary>
        public override object ToDeclarationValue(CSSParseContext context, string originalText)
        {
            return null;
        }

        public override IEnumerable<Token> Tokenize()
        {
            yield return _openToken;

            Token lastToken = _openToken;
            Token token;
            foreach (var value in this.Values.SelectMany(v => v.Tokenize()))
            {
                token = value;
                lastToken = token;
                yield return token;
            }

            var close = CSSUtilities.GetBlockEndType(_openToken.Type);
            // The close token sits right after the last emitted token. For example, an open brace
            // at 10 and a last inner token at 12 with length 3 give a close at 15. An empty block
            // puts the close at 11.
            token = new Token(close, lastToken.StartIndex + lastToken.Length, 1);
            yield return token;
        }

        public void ToCSSStyleDeclarationBlock(CSSParseContext context, StyleDeclarationBlock declarationBlock, string originalText)
        {
            // Only curly blocks hold declarations. Other kinds leave the declaration block
            // untouched.
            if (this.Type != SimpleBlockType.Curly)
                return;

            var componentValueParser = new CSSComponentValueParser(context, this.Values, originalText);
            componentValueParser.ParseDeclarationBlock(declarationBlock);
        }

        #endregion // Methods

        #region Properties

        public SimpleBlockType Type { get; private set; }
        public List<ComponentValue> Values { get; private set; }

        #endregion // Properties
    }
}
