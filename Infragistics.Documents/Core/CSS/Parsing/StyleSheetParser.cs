/*
 * Parses CSS text into rule objects in two passes. The first pass reads tokens from an ITokenizer
 * with one token of lookahead and groups them into component values, blocks, functions and raw
 * rules. The second pass calls ToCSSRule on each raw rule, passing a CSSParseContext. Stream input
 * first gets a text encoding, taken from a byte order mark, an HTTP encoding, a leading @charset
 * rule or the linking environment, and otherwise UTF-8. After a whole sheet is parsed, the import
 * rules at its head load the sheets they reference.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{

    #region Using Directives

    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Infragistics.Documents.Core.CSS.Rules;

    #endregion // Using Directives

    internal class StyleSheetParser
    {
        #region Constructors

        /// <summary>
        /// Primes the lookahead by reading the first token. _currentInputToken only holds a real
        /// token after the first ConsumeNextInputToken call.
        /// </summary>
        private StyleSheetParser(ParseContext context, ITokenizer tokenizer)
        {
            _context = context;
            _tokenizer = tokenizer;

            _nextInputToken = _tokenizer.ConsumeToken();
        }

        #endregion // Constructors

        #region Fields

        private readonly ParseContext _context;
        private Token _currentInputToken;
        private Token _nextInputToken;
        /// <summary>
        /// When this is set, the next ConsumeNextInputToken returns the current token again instead
        /// of advancing. Only one token can be pushed back this way.
        /// </summary>
        private bool _shouldReconsumeCurrentInputToken;

        private readonly ITokenizer _tokenizer;

        public static Encoding Encoding1252 = Utilities.EncodingGetEncoding(1252);

        #endregion // Fields

        #region Methods

        #region Static

        /// <summary>
        /// Parses a style attribute value. The whole text is read as a flat list of component
        /// values with no rule structure, and that list is then read as declarations. Token
        /// positions index into the attribute text, which is also the context's source text.
        /// </summary>
        public static StyleDeclarationBlock ParseCSSAttribute(string attributeValue, System.Uri baseUri = null)
        {
            var context     = new CSSParseContext(new ParseContext(), attributeValue, baseUri);

            var tokenizer   = new Tokenizer(attributeValue);
            var parser      = new StyleSheetParser(context.ParseContext, tokenizer);
            var componentValues = parser.ParseStyleAttribute();

            var componentValueParser = new CSSComponentValueParser(context, componentValues, attributeValue);
            StyleDeclarationBlock declarationBlock = new StyleDeclarationBlock();
            componentValueParser.ParseDeclarationBlock(declarationBlock);

            return declarationBlock;
        }

        /// <summary>
        /// Returns false only when the first pass yields no style sheet. Raw rules that fail to
        /// convert are skipped and do not fail the call. Converted rules are appended to the given
        /// list in source order.
        /// </summary>
        public static bool ParseCSSRules(RuleList rules, CSSParseContext context, ITokenizer tokenizer)
        {
            var parser      = new StyleSheetParser(context.ParseContext, tokenizer);
            var styleSheet  = parser.ParseStyleSheet();
            if (styleSheet == null)
                return false;

            foreach (var ruleInternal in styleSheet.Rules)
            {
                var rule = ruleInternal.ToCSSRule(context);
                if (rule != null)
                    rules.Add(rule);
            }

            return true;
        }

        public static CSSStyleSheet ParseCSSStyleSheet(ParseContext context, Stream styleSheetStream, System.Uri baseUri = null)
        {
            // DetectEncoding leaves the stream positioned past any byte order mark, so the reader
            // never sees it.
            StreamReader reader = new StreamReader(styleSheetStream, DetectEncoding(context, styleSheetStream));
            return ParseCSSStyleSheet(context, reader.ReadToEnd(), baseUri);
        }

        public static CSSStyleSheet ParseCSSStyleSheet(ParseContext context, string styleSheetContent, System.Uri baseUri = null)
        {
            return ParseCSSStyleSheet(new CSSParseContext(context, styleSheetContent, baseUri), new Tokenizer(styleSheetContent));
        }

        private static CSSStyleSheet ParseCSSStyleSheet(CSSParseContext context, ITokenizer tokenizer)
        {
            CSSStyleSheet styleSheet = new CSSStyleSheet();
            var rules = styleSheet.Rules;
            // Keeps an owning sheet that a caller has already set. Otherwise this sheet becomes
            // the owner of its rules.
            if (context.OwningStyleSheet == null)
                context.OwningStyleSheet = styleSheet;

            var result = ParseCSSRules(rules, context, tokenizer);
            if (result == false)
                return null;

            // Only imports at the head of the sheet are loaded. Charset rules are skipped, and the
            // first rule of any other kind stops the loop. An import that appears after a style
            // rule is kept but not loaded.
            foreach (var rule in rules)
            {
                if (rule is CharsetRule)
                    continue;
                var importRule = rule as ImportRule;
                if (importRule != null)
                    importRule.LoadStyleSheet(styleSheet, context.ParseContext.FilePathResolved, context.BaseUri);
                else
                    break;
            }

            return styleSheet;
        }

        #endregion // Static

        #region Consume

        /// <summary>
        /// Entered with the at-keyword pushed back, so the first pass through the loop puts the
        /// keyword itself into the prelude. A semicolon ends the rule and is kept as the last
        /// prelude value. End of input ends the rule with no terminator. An opening brace ends it
        /// with that brace's block.
        /// </summary>
        private AtRuleInternal ConsumeAtRule()
        {
            AtRuleInternal atRule = new AtRuleInternal();
            
            while (true)
            {
                ConsumeNextInputToken();

                switch (_currentInputToken.Type)
                {
                    case TokenType.EOF:
                    case TokenType.Semicolon:
                        if (_currentInputToken.Type == TokenType.Semicolon)
                            atRule.AddPreludeValue(new PreservedToken(_currentInputToken));
                        return atRule;
                    case TokenType.OpenBrace:
                        atRule.Block = ConsumeSimpleBlock(_currentInputToken);
                        return atRule;
                }

                ReconsumeCurrentInputToken();
                atRule.AddPreludeValue(ConsumeComponentValue());
            }
        }

        /// <summary>
        /// A component value is a block for any opening bracket, a function for a function token,
        /// and otherwise the token itself.
        /// </summary>
        private ComponentValue ConsumeComponentValue()
        {
            ConsumeNextInputToken();

            switch (_currentInputToken.Type)
            {
                case TokenType.OpenBracket:
                case TokenType.OpenParen:
                case TokenType.OpenBrace:
                    return ConsumeSimpleBlock(_currentInputToken);
                case TokenType.Function:
                    return ConsumeFunction();
                default:
                    return new PreservedToken(_currentInputToken);
            }
        }

        /// <summary>
        /// Reads arguments until a close paren or end of input. A missing close paren is tolerated,
        /// and Tokenize later supplies one.
        /// </summary>
        private FunctionComponentValue ConsumeFunction()
        {
            FunctionComponentValue function = new FunctionComponentValue(_currentInputToken);
            while (true)
            {
                ConsumeNextInputToken();
                switch (_currentInputToken.Type)
                {
                    case TokenType.EOF:
                    case TokenType.CloseParen:
                        return function;
                    default:
                        ReconsumeCurrentInputToken();
                        function.Arguments.Add(ConsumeComponentValue());
                        continue;
                }
            }
        }

        /// <summary>
        /// If the reconsume flag is set, clearing it is the whole step, so the current token is
        /// returned again. Otherwise the lookahead moves into the current token and a new lookahead
        /// is read.
        /// </summary>
        private void ConsumeNextInputToken()
        {
            if (_shouldReconsumeCurrentInputToken)
                _shouldReconsumeCurrentInputToken = false;
            else
            {
                _currentInputToken = _nextInputToken;
                _nextInputToken = _tokenizer.ConsumeToken();
            }
        }

        /// <summary>
        /// Prelude values are gathered until an opening brace, whose block completes the rule. If
        /// end of input comes first, the rule is discarded and null is returned.
        /// </summary>
        private RuleInternal ConsumeQualifiedRule()
        {
            QualifiedRuleInternal qualifiedRule = new QualifiedRuleInternal();

            while (true)
            {
                ConsumeNextInputToken();
                switch (_currentInputToken.Type)
                {
                    case TokenType.EOF:
                    return null;
                    case TokenType.OpenBrace:
                        qualifiedRule.Block = ConsumeSimpleBlock(_currentInputToken);
                        return qualifiedRule;
                    default:
                        ReconsumeCurrentInputToken();
                        qualifiedRule.AddPreludeValue(ConsumeComponentValue());
                        continue;
                }
            }
        }

        /// <summary>
        /// Whitespace between rules is skipped. CDO and CDC markers are ignored at the top level,
        /// but anywhere else they start a qualified rule. An at-keyword starts an at-rule, and any
        /// other token starts a qualified rule. Each rule consumer is entered with its first token
        /// pushed back, so it sees that token again.
        /// </summary>
        private List<RuleInternal> ConsumeRulesList(bool topLevel)
        {
            var ruleList = new List<RuleInternal>();
            while (true)
            {
                ConsumeNextInputToken();
                switch (_currentInputToken.Type)
                {
                    case TokenType.Whitespace:
                        continue;
                    case TokenType.EOF:
                        return ruleList;
                    case TokenType.CDO: // <!--
                    case TokenType.CDC: // -->
                        if (topLevel)
                            continue;
                        ReconsumeCurrentInputToken();
                        var qualifiedRule = ConsumeQualifiedRule();
                        if (qualifiedRule == null)
                            continue;
                        ruleList.Add(qualifiedRule);
                        continue;
                    case TokenType.AtKeyword:
                        ReconsumeCurrentInputToken();
                        AtRuleInternal atRule = ConsumeAtRule();
                        if (atRule == null)
                            continue;
                        ruleList.Add(atRule);
                        continue;
                    default:
                        ReconsumeCurrentInputToken();
                        var qualifiedRule2 = ConsumeQualifiedRule();
                        if (qualifiedRule2 != null)
                            ruleList.Add(qualifiedRule2);
                        continue;
                }
            }
        }

        /// <summary>
        /// Collects values until end of input or the closing token that
        /// CSSUtilities.GetBlockEndType pairs with the opener. Nested openers recurse through
        /// ConsumeComponentValue, so their closers are consumed there and do not end this block.
        /// </summary>
        private SimpleBlock ConsumeSimpleBlock(Token startToken)
        {
            var end = CSSUtilities.GetBlockEndType(startToken.Type);
            SimpleBlock block = new SimpleBlock(startToken);
            while (true)
            {
                ConsumeNextInputToken();
                if (_currentInputToken.Type == end || _currentInputToken.Type == TokenType.EOF)
                    return block;
                ReconsumeCurrentInputToken();
                block.Values.Add(ConsumeComponentValue());
            }
        }

        #endregion // Consume

        #region Encoding

        /// <summary>
        /// Reads up to three bytes from the current position to look for a byte order mark. The
        /// UTF-16 little-endian and big-endian marks need two bytes, and the UTF-8 mark needs
        /// three. The stream is then moved to just past any mark found, or back to where it
        /// started. When no mark was found, the fallback checks run.
        /// </summary>
        static Encoding DetectEncoding(ParseContext context, Stream styleSheetStream)
        {
            Encoding encoding = null;

            long position = styleSheetStream.Position;
            byte[] bom = new byte[3];
            int read = styleSheetStream.Read(bom, 0, bom.Length);
            if (2 <= read)
            {
                if (0xFF == bom[0] && 0xFE == bom[1])
                {
                    position += 2;
                    encoding = Encoding.Unicode;
                }
                else if (0xFE == bom[0] && 0xFF == bom[1])
                {
                    position += 2;
                    encoding = Encoding.BigEndianUnicode;
                }
                else if (3 <= read && 0xEF == bom[0] && 0xBB == bom[1] && 0xBF == bom[2])
                {
                    position += 3;
                    encoding = Encoding.UTF8;
                }
            }
            styleSheetStream.Seek(position, SeekOrigin.Begin);
            return encoding ?? DetermineFallbackEncoding(context, styleSheetStream);
        }

        static Encoding DetermineFallbackEncoding(ParseContext context, Stream styleSheetStream)
        {
            // The parser must use the value of the HTTP charset parameter, if any, or else the charset attribute of the link element, in the presence of such both charset attribute and HTTP charset parameter must be added if linked from HTML, if any, or the charset attribute of the linking element otherwise if any and if the charset attribute value is a valid character encoding not named using UTF-16, or else the charset declaration of the referring style sheet, if any and if the charset declaration value is named using UTF-16, or else it must assume that the style sheet uses UTF-8.
            if (null != context.HttpEncoding)
                return context.HttpEncoding;

            // Remembered so the stream can be put back when no usable @charset rule is found.
            long start = styleSheetStream.Position;
            var charsetEmbedded = new byte[10];
            int read = styleSheetStream.Read(charsetEmbedded, 0, charsetEmbedded.Length);
            // Matches exactly ten bytes: @charset, one space and a double quote. Any other spacing
            // or quoting is not recognised here.
            if (read == charsetEmbedded.Length && '@' == charsetEmbedded[0] && 'c' == charsetEmbedded[1] && 'h' == charsetEmbedded[2] && 'a' == charsetEmbedded[3] && 'r' == charsetEmbedded[4] && 's' == charsetEmbedded[5] && 'e' == charsetEmbedded[6] && 't' == charsetEmbedded[7] && ' ' == charsetEmbedded[8] && '"' == charsetEmbedded[9])
            {
                List<byte> targetEncoding = new List<byte>();
                // Gathers name bytes until a closing double quote. That quote must be followed
                // directly by a semicolon, or the search gives up.
                while (styleSheetStream.Position < styleSheetStream.Length - 1)
                {
                    byte b = (byte) styleSheetStream.ReadByte();
                    if ('"' == b)
                    {
                        b = (byte)styleSheetStream.ReadByte();
                        if (';' != b)
                            break; // exit early from syntax error

                        try
                        {
                            var encoding = Encoding.GetEncoding(
                                Encoding1252.GetString(
                                targetEncoding.ToArray()));
                            var encodingWebName = Utilities.EncodingGetWebName(encoding);
                            // The web name is compared rather than the declared text, so any alias
                            // that resolves to UTF-16 or UTF-16BE is replaced by UTF-8.
                            if (string.Equals(encodingWebName, "utf-16", System.StringComparison.InvariantCultureIgnoreCase) ||
                                string.Equals(encodingWebName, "utf-16be", System.StringComparison.InvariantCultureIgnoreCase))
                            {
                                return Encoding.UTF8;
                            }
                            
                            return encoding;
                        }
                        catch
                        {
                            // An unknown encoding name falls through to the environment, just like
                            // a malformed rule.
                            break; // exit early from unrecoginzed encoding
                        }
                    }
                    targetEncoding.Add(b);
                }
            }

            // On these paths, rewinds so the reader sees the @charset text again.
            styleSheetStream.Seek(start, SeekOrigin.Begin);
            var environmentEncoding = GetEnvironmentEncoding(context);
            if (environmentEncoding != null)
                return environmentEncoding;

            return Encoding.UTF8;
        }

        /// <summary>
        /// Prefers the encoding of a referring style sheet, then a charset attribute on the link
        /// element, then the encoding of the document that owns the link. Returns null when neither
        /// a referring sheet nor a link node is present.
        /// </summary>
        private static Encoding GetEnvironmentEncoding(ParseContext context)
        {
            if (null != context.ReferringStyleSheet)
                return context.ReferringStyleSheet.Encoding;
            if (null != context.LinkNode)
            {
                var linkNode = context.LinkNode;
                var charset = linkNode.GetAttributeValue("charset", (string) null);
                if (null != charset)
                {
                    try
                    {
                        return Encoding.GetEncoding(charset);
                    }
                    catch
                    {
                        // continue as though no charset was given
                    }
                }

                return linkNode.OwnerDocument.Encoding;
            }
            return null;
        }

        #endregion // Encoding

        /// <summary>
        /// Reads every component value up to end of input, with no rule grouping.
        /// </summary>
        private List<ComponentValue> ParseStyleAttribute()
        {
            var componentValues = new List<ComponentValue>();
            while (true)
            {
                ConsumeNextInputToken();
                if (_currentInputToken.Type == TokenType.EOF)
                    return componentValues;
                ReconsumeCurrentInputToken();
                componentValues.Add(ConsumeComponentValue());
            }
        }

        private StyleSheetInternal ParseStyleSheet()
        {
            // This is the top level, so CDO and CDC markers are skipped.
            var rules = (ConsumeRulesList(true));

            StyleSheetInternal styleSheetInternal = new StyleSheetInternal();
            styleSheetInternal.Rules = rules;
            return styleSheetInternal;
        }

        private void ReconsumeCurrentInputToken()
        {
            _shouldReconsumeCurrentInputToken = true;
        }
        
        #endregion // Methods
    }
}
