/*
 * Holds a CSS function call: its name, plus the component values between its parentheses, which
 * StyleSheetParser.ConsumeFunction fills in. It can turn itself into a CSSFunction declaration
 * value, or back into a flat token stream that ends with a closing parenthesis.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    #endregion // Using Directives

    internal class FunctionComponentValue : ComponentValue
    {
        #region Constructors

        public FunctionComponentValue(Token functionToken)
        {
            this.Arguments = new List<ComponentValue>();

            _functionToken = functionToken;
            // The function token's value holds the function's name.
            this.Name = (string)_functionToken.Value;
        }

        #endregion // Constructors

        #region Fields

        readonly Token _functionToken;

        #endregion // Fields

        #region Methods

        public override bool IsToken(TokenType type)
        {
            return false;
        }

        public override object ToDeclarationValue(CSSParseContext context, string originalText)
        {
            // The arguments are parsed as one expression. If that fails, the whole function yields
            // no value.
            var componentValueParser = new CSSComponentValueParser(context, this.Arguments, originalText);
            var value = componentValueParser.ParseExpression();
            if (value == null)
                return null;

            var function = new CSSFunction(this.Name, value);
            return function;
        }

        public override IEnumerable<Token> Tokenize()
        {
            yield return _functionToken;

            // Tracks the last token emitted, so the synthesized close paren can be placed right
            // after it.
            Token lastToken = _functionToken;
            Token token;
            foreach (var argument in this.Arguments.SelectMany(a => a.Tokenize()))
            {
                token = argument;
                lastToken = token;
                yield return token;
            }

            // The function will always be properly formed since it's artificially reconstructed from the component values
            // which implicitly end the function when the end is missing.
            token = new Token(TokenType.CloseParen, lastToken.StartIndex + lastToken.Length, 1);
            // Example: the function token is at index 5 with length 4, and the last argument token
            // is at 14 with length 1. The close paren then gets start 15 and length 1. With no
            // arguments, it follows the function token at 9.
            yield return token;
        }

        #endregion // Methods

        #region Properties

        public List<ComponentValue> Arguments { get; private set; }

        public string Name { get; private set; }

        #endregion // Properties
    }
}
