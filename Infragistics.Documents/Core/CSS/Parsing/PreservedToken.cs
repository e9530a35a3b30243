/*
 * Wraps one token that needs no further grouping, such as an identifier, number, string, delimiter
 * or whitespace. For token kinds it knows, it converts the token into a typed declaration value,
 * and it gives null for the rest. Re-tokenizing it yields just that token.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Infragistics.Documents.Core.CSS.Values;

    #endregion // Using Directives

    internal class PreservedToken : ComponentValue
    {
        #region Constructors

        public PreservedToken(Token token)
        {
            _token = token;
        }

        #endregion // Constructors

        #region Fields

        readonly Token _token;

        #endregion // Fields

        #region Methods

        public override Token GetToken()
        {
            return _token;
        }

        public override bool IsToken(TokenType type)
        {
            return _token.Type == type;
        }

        public override object ToDeclarationValue(CSSParseContext context, string originalText)
        {
            object value;
            switch (_token.Type)
            {
                // A dimension keeps its numeric value together with the unit string carried on the
                // token.
                case TokenType.Dimension:
                    value = new DimensionValue(Convert.ToDouble(_token.Value), _token.ValueUnit);
                    break;
                case TokenType.HashUnrestricted:
                case TokenType.HashId:
                    value = new HashValue((string)_token.Value);
                    break;
                // Identifiers, delimiters and numbers pass through as the token's own value
                // object, with no wrapping.
                case TokenType.Identifier:
                case TokenType.Delimiter:
                case TokenType.Number:
                    value = _token.Value;
                    break;
                case TokenType.String:
                    value = new StringLiteral((string)_token.Value);
                    break;
                case TokenType.Percentage:
                    value = new PercentValue(Convert.ToDouble(_token.Value));
                    break;
                // The lower bound is stored in Value and the upper bound in EndUnicodeRange, as
                // set by Token's unicode-range constructor.
                case TokenType.UnicodeRange:
                    value = new UnicodeRangeValue((int)_token.Value, _token.EndUnicodeRange);
                    break;
                case TokenType.Url:
                    string rawUrl = (string)_token.Value;
                    Uri url;
                    // A URL is resolved against the base URI when one is present and Uri.TryCreate
                    // accepts the combination. Otherwise the raw text is kept unchanged.
                    if (context.BaseUri != null && Uri.TryCreate(context.BaseUri, rawUrl, out url))
                        value = new UrlValue(url.OriginalString);
                    else
                        value = new UrlValue(rawUrl);
                    break;
                // Any other token type, including whitespace, gives no value.
                default:
                    return null;
            }
            return value;
        }

        /// <summary>
        /// Gives the type, plus the value when there is one, for example "Identifier: color".
        /// </summary>
        public override string ToString()
        {
            if (_token.Value != null)
                return _token.Type.ToString() + ": " + _token.Value.ToString();
            return _token.Type.ToString();
        }

        public override IEnumerable<Token> Tokenize()
        {
            yield return _token;
        }

        #endregion // Methods
    }
}
