/*
 * Turns lists of already-tokenized CSS component values into at-rules, style declarations, value
 * expressions, selectors, media query lists and An+B expressions by recursive descent over the
 * one-value lookahead cursor of the base class. Each construct whose contents sit inside a block
 * or function, such as brackets, parentheses, :not() or nth-child(), is handed to a nested parser
 * over those inner values, and that parser gets this parser's OnParseError. A failure deep inside
 * therefore sets HasParseError on every enclosing parser and reaches the outermost callback.
 * Speculative steps take a Snapshot and Revert when the values turn out to belong to another
 * production, such as a namespace prefix with no element name after it. The original CSS text is
 * carried along so a token's source text can be inspected, for example to tell '+3' from '3', and
 * so values can be converted.
 */
using Infragistics.Documents.Core.CSS.Rules;
using Infragistics.Documents.Core.CSS.Selectors;

namespace Infragistics.Documents.Core.CSS.Parsing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Each instance holds its own cursor and error flag over one value list. HasParseError is only
    /// ever set to true and never cleared, so a parser that has failed stays failed for the rest of
    /// its use.
    /// </summary>
    internal class CSSComponentValueParser : ValueParseHelper<ComponentValue>
    {
        #region Constructors and destructors
        /// <summary>
        /// The base class gets EOFComponentValue.Instance as its end sentinel; the EOF tests
        /// throughout this class read that value. onSyntaxErrorAction is optional and is how a
        /// nested parser forwards its errors to the parser that created it.
        /// </summary>
        public CSSComponentValueParser(CSSParseContext parseContext, List<ComponentValue> values, string originalText, Action onSyntaxErrorAction = null)
            : base(values, EOFComponentValue.Instance)
        {
            this._onSyntaxErrorAction = onSyntaxErrorAction;
            this._originalText = originalText;
            this._parseContext = parseContext;
        }
        #endregion // Constructors and destructors

        #region Properties
        /// <summary>
        /// Set by OnParseError. Public entry points read it at their end so that an error raised
        /// anywhere, including inside a nested parser that forwards to this one, voids the whole
        /// result.
        /// </summary>
        public bool HasParseError { get; private set; }
        #endregion // Properties

        #region Methods

        #region Public/internal methods
        /// <summary>
        /// Uses lookahead rather than consumption for the test, so the cursor stops on the last
        /// whitespace value and the next non-whitespace value is still unread. With no whitespace
        /// ahead the call does nothing.
        /// </summary>
        public void ConsumeInsignificantWhitespace()
        {
            while (this.PeekNextValue(1).IsToken(TokenType.Whitespace))
            {
                this.ConsumeNextValue();
            }
        }

        // http://www.w3.org/TR/CSS2/syndata.html#at-rules
        public Infragistics.Documents.Core.CSS.Rules.Rule ParseAtRulePrelude(CSSParseContext context)
        {
            // Leading whitespace is skipped, then exactly one value is taken; anything other than
            // an at-keyword returns null without raising a parse error, leaving the caller to
            // decide.
            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.AtKeyword))
            {
                return null;
            }

            // The keyword is matched in lower case, so '@MEDIA' and '@media' take the same branch.
            // Each branch continues from just after the keyword, and an unknown keyword is
            // reported as an error.
            switch (this.CurrentValue.GetTokenValue<string>().ToLowerInvariant())
            {
                case "font-face":
                    return this.ParseAtFontFaceRule();
                case "import":
                    return this.ParseAtImportRule();
                case "media":
                    return this.ParseAtMediaRule();
                case "namespace":
                    return this.ParseAtNamespaceRule();
                case "page":
                    return this.ParseAtPageRule();
                default:
                    this.OnParseError();
                    return null;
            }
        }

        /// <summary>
        /// Reads 'name: value;' pairs until EOF. A declaration must start with an identifier;
        /// anything else is an error. ParseDeclaration consumes through the terminating semicolon
        /// or EOF, and whitespace between declarations is skipped here.
        /// </summary>
        public void ParseDeclarationBlock(StyleDeclarationBlock declarationBlock)
        {
            // http://www.w3.org/TR/CSS2/syndata.html
            this.ConsumeInsignificantWhitespace();
            while (true)
            {
                var value = this.PeekNextValue(1);
                if (value.IsEOF)
                {
                    break;
                }

                if (!value.IsToken(TokenType.Identifier))
                {
                    this.OnParseError();
                    break;
                }

                var declaration = this.ParseDeclaration();
                if (declaration == null)
                {
                    break;
                }

                declarationBlock.Add(declaration);
                this.ConsumeInsignificantWhitespace();
            }

            // An error anywhere, even after several good declarations, empties the block entirely.
            // For example, 'color: red; 5px' adds the color declaration, fails on the number, then
            // clears both.
            if (this.HasParseError)
            {
                declarationBlock.Clear();
            }
        }

        // http://www.w3.org/TR/css3-values/#expressions
        public object ParseExpression()
        {
            // Builds a left-leaning tree of CSSBinaryExpression nodes. For 'a b / c' the result is
            // ((a, b) / c): juxtaposed terms with no operator are joined with ArgumentSeparator,
            // while ',' and '/' come from ParseOperator.
            this.ConsumeInsignificantWhitespace();
            var result = this.ParseTerm();
            if (result == null)
            {
                return null;
            }

            while (true)
            {
                this.ConsumeInsignificantWhitespace();
                var cssOperator = this.ParseOperator();
                this.ConsumeInsignificantWhitespace();
                // A missing right-hand term after an operator is an error ('a ,' fails), but a
                // missing term with no operator just ends the expression, leaving the unread value
                // for the caller.
                var right = this.ParseTerm();
                if (right == null)
                {
                    if (cssOperator != null)
                    {
                        this.OnParseError();
                        return null;
                    }

                    break;
                }

                // The first term becomes the left operand of every later node, so evaluation order
                // follows the source from left to right.
                result = new CSSBinaryExpression(result, cssOperator ?? CSSOperator.ArgumentSeparator, right);
            }

            return result;
        }

        // http://www.w3.org/TR/css3-page/#page-selectors
        public bool ParsePageRuleList(PageRule owningPageRule)
        {
            // Mixes two kinds of content in the body of @page: margin-box at-rules such as
            // '@top-left { ... }' go to owningPageRule.Rules, and plain declarations go to
            // owningPageRule.Style.
            this.ConsumeInsignificantWhitespace();
            while (true)
            {
                var value = this.PeekNextValue(1);
                if (value.IsEOF)
                {
                    break;
                }

                if (value.IsToken(TokenType.AtKeyword))
                {
                    // ParsePageMarginBox consumes the at-keyword itself. If it fails, the flow
                    // drops to the identifier check below, which also fails for an at-keyword, so
                    // the loop ends with the error already set.
                    var marginRule = this.ParsePageMarginBox();
                    if (marginRule != null)
                    {
                        owningPageRule.Rules.Add(marginRule);
                        this.ConsumeInsignificantWhitespace();
                        continue;
                    }
                }

                if (!value.IsToken(TokenType.Identifier))
                {
                    this.OnParseError();
                    break;
                }

                var declaration = this.ParseDeclaration();
                if (declaration == null)
                {
                    break;
                }

                owningPageRule.Style.Add(declaration);
                this.ConsumeInsignificantWhitespace();
            }

            // Unlike ParseDeclarationBlock, this does not clear what was already added on error;
            // the boolean result is the only failure signal.
            return !this.HasParseError;
        }

        // http://www.w3.org/TR/CSS2/selector.html#selector-syntax
        public Selector ParseSelectorsGroup()
        {
            // Parses a comma-separated selector list such as 'h1, h2.title' and requires the list
            // to end exactly at EOF.
            this.ConsumeInsignificantWhitespace();
            var selector = this.ParseSelector();
            if (selector == null)
            {
                return null;
            }

            var selectors = new List<SingleElementSelector>() { selector };
            while (true)
            {
                this.ConsumeInsignificantWhitespace();
                // The value after each selector is consumed before it is tested, so when it is not
                // a comma the cursor already sits on it; the IsEOF test below then checks that
                // this terminating value was the end.
                this.ConsumeNextValue();
                if (!this.CurrentValue.IsToken(TokenType.Comma))
                {
                    break;
                }

                this.ConsumeInsignificantWhitespace();
                // A comma with no valid selector after it, as in 'a,' or 'a, ,', is an error
                // rather than a silently ignored trailing comma.
                selector = this.ParseSelector();
                if (selector == null)
                {
                    this.OnParseError();
                    break;
                }

                selectors.Add(selector);
            }

            if (!this.IsEOF)
            {
                this.OnParseError();
            }

            // Any error, including one forwarded from a nested parser over brackets or :not(),
            // discards the whole group and returns null.
            if (this.HasParseError)
            {
                return null;
            }

            // A single selector is returned as-is rather than wrapped, so callers receive a
            // SelectorGroup only for two or more selectors.
            return selectors.Count == 1
                ? selectors[0]
                : new SelectorGroup(selectors);
        }
        #endregion // Public/internal methods

        #region Private methods

        /// <summary>
        /// Folds the selector so far with the next sequence. For 'a &gt; b + c', ParseSelector
        /// calls this twice: first (a, DescendantDirect, b), then (that result, SiblingDirect, c),
        /// giving a left-nested tree.
        /// </summary>
        private static SingleElementSelector CreateCombinatorRule(SingleElementSelector previous, CombinatorType combinatorType, SingleElementSelector next)
        {
            switch (combinatorType)
            {
                case CombinatorType.DescendantDirect:
                // Any unlisted value falls into the DescendantDirect branch along with the
                // explicit case.
                default:
                    return new DescendantCombinatorSelector(previous, next, DescendantCombinatorType.Direct);
                case CombinatorType.DescendantGeneral:
                    return new DescendantCombinatorSelector(previous, next, DescendantCombinatorType.General);
                case CombinatorType.SiblingDirect:
                    return new SiblingCombinatorSelector(previous, next, SiblingCombinatorType.Direct);
                case CombinatorType.SiblingGeneral:
                    return new SiblingCombinatorSelector(previous, next, SiblingCombinatorType.General);
            }
        }

        /// <summary>
        /// Maps an already lower-cased, argument-free pseudo-class name to its selector. The
        /// structural ones carry a null An+B part, since only the function forms take an
        /// expression. Unknown names are reported as errors.
        /// </summary>
        private SingleElementSelector CreatePseudoClassSelector(string elementName)
        {
            switch (elementName)
            {
                case "target":
                    return TargetPseudoClassSelector.Instance;
                case "enabled":
                    return new UIElementStatePseudoClassSelector(UIElementState.Enabled);
                case "disabled":
                    return new UIElementStatePseudoClassSelector(UIElementState.Disabled);
                case "checked":
                    return new UIElementStatePseudoClassSelector(UIElementState.Checked);
                case "indeterminate":
                    return new UIElementStatePseudoClassSelector(UIElementState.Indeterminate);
                case "link":
                    return new DynamicPseudoClassSelector(DynamicPseudoClassType.Link);
                case "visited":
                    return new DynamicPseudoClassSelector(DynamicPseudoClassType.Visited);
                case "hover":
                    return new DynamicPseudoClassSelector(DynamicPseudoClassType.Hover);
                case "active":
                    return new DynamicPseudoClassSelector(DynamicPseudoClassType.Active);
                case "focus":
                    return new DynamicPseudoClassSelector(DynamicPseudoClassType.Focus);
                case "root":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.Root, null);
                case "first-child":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.FirstChild, null);
                case "last-child":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.LastChild, null);
                case "first-of-type":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.FirstOfType, null);
                case "last-of-type":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.LastOfType, null);
                case "only-child":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.OnlyChild, null);
                case "only-of-type":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.OnlyOfType, null);
                case "empty":
                    return new StructuralPseudoClassSelector(StructuralPseudoClassType.Empty, null);
                default:
                    this.OnParseError();
                    return null;
            }
        }

        /// <summary>
        /// Handles function pseudo-classes. ':lang(en)' requires the argument list to be exactly
        /// one identifier value, so any extra argument values, including whitespace, fall through
        /// to the later checks and end in the error.
        /// </summary>
        private SingleElementSelector CreatePseudoClassSelector(FunctionComponentValue function)
        {
            var name = function.Name.ToLowerInvariant();
            if (name == "lang" && function.Arguments.Count == 1 && function.Arguments[0].IsToken(TokenType.Identifier))
            {
                return new LangPseudoClassSelector(function.Arguments[0].GetTokenValue<string>());
            }

            var structuralPseudoClassType = GetStructuralPseudoClassType(name);
            if (structuralPseudoClassType != null)
            {
                // The arguments are parsed by a nested parser that forwards errors here, so a bad
                // An+B inside ':nth-child(...)' flags this parser too.
                var nestedParser = new CSSComponentValueParser(this._parseContext, function.Arguments, this._originalText, this.OnParseError);
                var aNPlusBExpression = nestedParser.ParseANPlusBExpression();
                if (aNPlusBExpression != null)
                {
                    return new StructuralPseudoClassSelector(structuralPseudoClassType.Value, aNPlusBExpression);
                }
            }

            // Reached for unknown function names and for an nth-* function whose arguments do not
            // form a valid An+B expression.
            this.OnParseError();
            return null;
        }

        /// <summary>
        /// A missing base selector is not an error. The cursor is rewound to before the colon, so a
        /// suffix-position ':before' ends the simple selector sequence, and ParseSelector later
        /// re-reads it with the full compound selector as its base.
        /// </summary>
        private SingleElementSelector CreatePseudoElementSelector(SingleElementSelector baseSelector, ParserSnapshot revertPointForMissingBaseSelector, string elementName)
        {
            if (baseSelector == null)
            {
                // http://www.w3.org/TR/CSS2/selector.html#pseudo-elements
                // A simple selector can contain only one pseudo-element.
                // A pseudo-element must appear after the sequence of simple selectors that represents the subjects (see below) of the statement.
                this.Revert(revertPointForMissingBaseSelector);
                return null;
            }

            switch (elementName)
            {
                case "first-line":
                    return new PseudoElementSelector(baseSelector, PseudoElementType.FirstLine);
                case "first-letter":
                    return new PseudoElementSelector(baseSelector, PseudoElementType.FirstLetter);
                case "before":
                    return new PseudoElementSelector(baseSelector, PseudoElementType.Before);
                case "after":
                    return new PseudoElementSelector(baseSelector, PseudoElementType.After);
                case "selection":
                    return new PseudoElementSelector(baseSelector, PseudoElementType.Selection);
                default:
                    this.OnParseError();
                    return null;
            }
        }

        /// <summary>
        /// Anything other than '+' yields -1, so callers first check the text with IsSign.
        /// </summary>
        private static int GetSign(string text)
        {
            return text == PositiveSignText ? 1 : -1;
        }

        /// <summary>
        /// Returns null for names that are not nth-* functions, which CreatePseudoClassSelector
        /// treats as 'not structural'.
        /// </summary>
        private static StructuralPseudoClassType? GetStructuralPseudoClassType(string nameLower)
        {
            switch (nameLower)
            {
                case "nth-child":
                    return StructuralPseudoClassType.Nth;
                case "nth-last-child":
                    return StructuralPseudoClassType.NthLast;
                case "nth-of-type":
                    return StructuralPseudoClassType.NthOfType;
                case "nth-last-of-type":
                    return StructuralPseudoClassType.NthLastOfType;
                default:
                    return null;
            }
        }

        private static bool IsSign(string text)
        {
            return text == PositiveSignText || text == NegativeSignText;
        }

        /// <summary>
        /// The flag is set before the callback runs, so a parent receiving the callback sees the
        /// child already marked failed. In nested parsers the callback is the parent's own
        /// OnParseError, so one error marks every level up to the outermost parser.
        /// </summary>
        private void OnParseError()
        {
            this.HasParseError = true;
            if (this._onSyntaxErrorAction != null)
            {
                this._onSyntaxErrorAction();
            }
        }

        #region ParseANPlusBExpression
        // http://www.w3.org/TR/css3-syntax/#the-anb-type
        private ANPlusBExpression ParseANPlusBExpression()
        {
            // http://www.w3.org/TR/css3-selectors/#nth-child-pseudo
            // Whitespace is allowed but otherwise ignored (e.g. change nth-child(+ 4n+ 1 ) into :nth-child(+4n+1) when generating CSS).
            var significantValues = new List<ComponentValueInfo>();

            // Collects every value in the function's arguments, dropping whitespace but recording
            // on the preceding value that whitespace followed it. Leading whitespace has no
            // preceding value and is simply dropped. The per-count helpers use that flag to reject
            // a detached sign such as '+ n'.
            this.ConsumeNextValue();
            while (!this.IsEOF)
            {
                // Only preserved tokens may appear; a nested block or function anywhere inside the
                // argument list fails the whole expression.
                if (!(this.CurrentValue is PreservedToken))
                {
                    // http://www.w3.org/TR/css3-syntax/#the-anb-type
                    // Unknown input; reject this selector.
                    this.OnParseError();
                    return null;
                }

                if (this.CurrentValue.IsToken(TokenType.Whitespace))
                {
                    if (significantValues.Count != 0)
                    {
                        significantValues[significantValues.Count - 1].HasTrailingWhitespace = true;
                    }
                }
                else
                {
                    significantValues.Add(new ComponentValueInfo(this.CurrentValue));
                }

                this.ConsumeNextValue();
            }

            // Each valid An+B form uses between one and four significant tokens; any other count
            // returns null without raising an error here, and CreatePseudoClassSelector reports
            // it.
            switch (significantValues.Count)
            {
                case 1:
                    return this.ParseANPlusBExpression1Value(significantValues);
                case 2:
                    return this.ParseANPlusBExpression2Value(significantValues);
                case 3:
                    return this.ParseANPlusBExpression3Value(significantValues);
                case 4:
                    return this.ParseANPlusBExpression4Value(significantValues);
            }

            return null;
        }

        /// <summary>
        /// Single-token forms: 'even', 'odd', 'n' gives (1, none) and '-n' gives (-1, none).
        /// Identifiers the tokenizer kept whole are also handled: 'n-3' gives (1, -3) and '-n-3'
        /// gives (-1, -3). A number '5' gives (none, 5), a dimension '2n' gives (2, none) and
        /// '2n-1' gives (2, -1).
        /// </summary>
        private ANPlusBExpression ParseANPlusBExpression1Value(List<ComponentValueInfo> significantValues)
        {
            var value = significantValues[0].Value;
            if (value.IsToken(TokenType.Identifier))
            {
                var identifierName = value.GetTokenValue<string>();
                switch (identifierName.ToLowerInvariant())
                {
                    case "even":
                        return ANPlusBExpression.Even;
                    case "odd":
                        return ANPlusBExpression.Odd;
                    case "n":
                        return new ANPlusBExpression(1, null);
                    case "-n":
                        return new ANPlusBExpression(-1, null);
                }

                int number;
                // TryParseNDashDigitIdentifier only accepts names starting with 'n-', so it is
                // tried before the '-n-' form.
                if (this.TryParseNDashDigitIdentifier(identifierName, out number))
                {
                    return new ANPlusBExpression(1, number);
                }

                if (this.TryParseDashNDashDigitIdentifier(identifierName, out number))
                {
                    return new ANPlusBExpression(-1, number);
                }

                return null;
            }

            if (value.IsToken(TokenType.Number))
            {
                var number = value.GetTokenValueNullable<int>();
                if (number != null)
                {
                    return new ANPlusBExpression(null, number);
                }
            }

            if (value.IsToken(TokenType.Dimension))
            {
                var token = value.GetToken();
                int multiplier;
                if (this.TryParseNDimension(token, out multiplier))
                {
                    return new ANPlusBExpression(multiplier, null);
                }

                int constant;
                if (this.TryParseNDashDigitDimension(token, out multiplier, out constant))
                {
                    return new ANPlusBExpression(multiplier, constant);
                }
            }

            return null;
        }

        /// <summary>
        /// Two-token forms. A sign delimiter before an identifier: '+' 'n-3' gives (1, -3), '+' 'n'
        /// gives (1, none). A dimension before a number: '2n' '+3' gives (2, 3), '2n-' '3' gives
        /// (2, -3). An identifier before a number: 'n' '-3' gives (1, -3), '-n-' '3' gives (-1,
        /// -3).
        /// </summary>
        private ANPlusBExpression ParseANPlusBExpression2Value(List<ComponentValueInfo> significantValues)
        {
            var firstValue = significantValues[0].Value;
            var secondValue = significantValues[1].Value;
            if (firstValue.IsToken(TokenType.Delimiter) && secondValue.IsToken(TokenType.Identifier))
            {
                // A sign must be attached to what follows it, so '+ n' with whitespace between the
                // two is rejected.
                if (significantValues[0].HasTrailingWhitespace)
                {
                    return null;
                }

                var firstToken = firstValue.GetTokenValue<string>();
                var secondToken = secondValue.GetTokenValue<string>();
                if (IsSign(firstToken))
                {
                    int constant;
                    if (this.TryParseNDashDigitIdentifier(secondToken, out constant))
                    {
                        return new ANPlusBExpression(GetSign(firstToken), constant);
                    }

                    if (secondToken.ToLowerInvariant() == "n")
                    {
                        return new ANPlusBExpression(GetSign(firstToken), null);
                    }
                }
            }
            else if (firstValue.IsToken(TokenType.Dimension) && secondValue.IsToken(TokenType.Number))
            {
                var firstToken = firstValue.GetToken();
                var secondToken = secondValue.GetToken();
                int multiplier;
                // After an 'n' dimension the number must carry its own sign ('2n +3'); after an
                // 'n-' dimension it must be unsigned ('2n- 3'), and the dash supplies the
                // negation. '2n 3' and '2n- +3' both fail.
                if (this.TryParseNDimension(firstToken, out multiplier))
                {
                    int constant;
                    if (this.TryParseSignedInteger(secondToken, out constant))
                    {
                        return new ANPlusBExpression(multiplier, constant);
                    }
                }
                else
                {
                    int number;
                    if (this.TryParseNDashDimension(firstToken, out multiplier) && this.TryParseSignlessInteger(secondToken, out number))
                    {
                        return new ANPlusBExpression(multiplier, -number);
                    }
                }
            }
            else if (firstValue.IsToken(TokenType.Identifier) && secondValue.IsToken(TokenType.Number))
            {
                var firstToken = firstValue.GetTokenValue<string>().ToLowerInvariant();
                var secondToken = secondValue.GetToken();
                // The sign of the multiplier comes from a leading '-' on the identifier, so 'n'
                // and 'n-' give +1 while '-n' and '-n-' give -1.
                var sign = firstToken[0] == '-' ? -1 : 1;
                switch (firstToken)
                {
                    case "n":
                    case "-n":
                        int constant;
                        if (this.TryParseSignedInteger(secondToken, out constant))
                        {
                            return new ANPlusBExpression(sign, constant);
                        }
                        break;
                    case "n-":
                    case "-n-":
                        int digit;
                        if (this.TryParseSignlessInteger(secondToken, out digit))
                        {
                            return new ANPlusBExpression(sign, -digit);
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Three-token forms. '+' 'n' '+3' gives (1, 3) and '+' 'n-' '3' gives (1, -3). A
        /// coefficient, an operator and an unsigned number: '2n' '+' '3' gives (2, 3), 'n' '-' '3'
        /// gives (1, -3), '-n' '+' '3' gives (-1, 3).
        /// </summary>
        private ANPlusBExpression ParseANPlusBExpression3Value(List<ComponentValueInfo> significantValues)
        {
            var value1 = significantValues[0].Value;
            var value2 = significantValues[1].Value;
            var value3 = significantValues[2].Value;
            if (value1.IsDelimiter(PositiveSignText) && value2.IsToken(TokenType.Identifier) && value3.IsToken(TokenType.Number))
            {
                if (significantValues[0].HasTrailingWhitespace)
                {
                    return null;
                }

                var identifierName = value2.GetTokenValue<string>().ToLowerInvariant();
                var signedInteger = value3.GetToken();
                if (identifierName == "n")
                {
                    int constant;
                    if (this.TryParseSignedInteger(signedInteger, out constant))
                    {
                        return new ANPlusBExpression(1, constant);
                    }
                }
                else if (identifierName == "n-")
                {
                    int constant;
                    if (this.TryParseSignlessInteger(signedInteger, out constant))
                    {
                        return new ANPlusBExpression(1, -constant);
                    }
                }
            }
            else if (value2.IsToken(TokenType.Delimiter) && value3.IsToken(TokenType.Number))
            {
                var delimiterText = value2.GetTokenValue<string>();
                var signlessInteger = value3.GetToken();
                if (IsSign(delimiterText))
                {
                    int constant;
                    if (this.TryParseSignlessInteger(signlessInteger, out constant))
                    {
                        // The middle delimiter supplies the sign, so the number itself must be
                        // unsigned; '2n + -3' is rejected by TryParseSignlessInteger.
                        constant = GetSign(delimiterText) * constant;
                        if (value1.IsToken(TokenType.Dimension))
                        {
                            var dimensionToken = value1.GetToken();
                            int multiplier;
                            if (this.TryParseNDimension(dimensionToken, out multiplier))
                            {
                                return new ANPlusBExpression(multiplier, constant);
                            }
                        }
                        else if (value1.IsToken(TokenType.Identifier))
                        {
                            var identifierName = value1.GetTokenValue<string>().ToLowerInvariant();
                            if (identifierName == "n")
                            {
                                return new ANPlusBExpression(1, constant);
                            }

                            if (identifierName == "-n")
                            {
                                return new ANPlusBExpression(-1, constant);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only one four-token form exists: an attached '+', 'n' in any case, a sign delimiter and
        /// an unsigned number. For example '+n - 4' gives (1, -4).
        /// </summary>
        private ANPlusBExpression ParseANPlusBExpression4Value(List<ComponentValueInfo> significantValues)
        {
            var value1 = significantValues[0].Value;
            var value2 = significantValues[1].Value;
            var value3 = significantValues[2].Value;
            var value4 = significantValues[3].Value;
            if (value1.IsDelimiter(PositiveSignText) && value2.IsIdentifierCaseInsensitive("n") && value3.IsToken(TokenType.Delimiter) && value4.IsToken(TokenType.Number))
            {
                if (significantValues[0].HasTrailingWhitespace)
                {
                    return null;
                }

                var delimiterText = value3.GetTokenValue<string>();
                var signlessInteger = value4.GetToken();
                int constant;
                if (IsSign(delimiterText) && this.TryParseSignlessInteger(signlessInteger, out constant))
                {
                    return new ANPlusBExpression(1, GetSign(delimiterText) * constant);
                }
            }

            return null;
        }
        #endregion // ParseANPlusBExpression

        private FontFaceRule ParseAtFontFaceRule()
        {
            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            return this.CurrentValue.IsEOF ? new FontFaceRule() : null;
        }

        private ImportRule ParseAtImportRule()
        {
            // No whitespace is skipped before this read, so the value right after the keyword must
            // itself be whitespace.
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.Whitespace))
            {
                // There must be at least a single White Space separating the 'import' keyword and the URL that is being imported specified.
                this.OnParseError();
                return null;
            }

            string url;
            this.ConsumeNextValue();
            if (this.CurrentValue.IsToken(TokenType.Url) || this.CurrentValue.IsToken(TokenType.String))
            {
                url = this.CurrentValue.GetTokenValue<string>();
            }
            else
            {
                this.OnParseError();
                return null;
            }

            // The list stops before the semicolon without consuming it, which lets the next read
            // confirm that the rule ends there. An empty list is allowed because the list is not
            // required.
            var list = this.ParseMediaQueryList(false, TokenType.Semicolon);
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.Semicolon))
            {
                this.OnParseError();
                return null;
            }

            return new ImportRule(url, list, null);
        }

        private MediaRule ParseAtMediaRule()
        {
            var list = this.ParseMediaQueryList(true);
            if (list == null)
            {
                this.OnParseError();
                return null;
            }

            return new MediaRule(list);
        }

        // http://www.w3.org/TR/css3-namespace/#syntax
        private NamespaceRule ParseAtNamespaceRule()
        {
            // For '@namespace svg url(x);' the optional identifier becomes the prefix; without one
            // the prefix stays null. Each failure path here returns null without calling
            // OnParseError, so HasParseError is unchanged by a malformed namespace rule.
            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            string prefix = null;
            if (this.CurrentValue.IsToken(TokenType.Identifier))
            {
                prefix = this.CurrentValue.GetTokenValue<string>();
                this.ConsumeInsignificantWhitespace();
                this.ConsumeNextValue();
            }

            if (!this.CurrentValue.IsToken(TokenType.String) && !this.CurrentValue.IsToken(TokenType.Url))
            {
                return null;
            }

            var namespaceUri = this.CurrentValue.GetTokenValue<string>();
            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.Semicolon))
            {
                return null;
            }

            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            // The semicolon must be the last significant value, so any text after it voids the
            // rule.
            return this.CurrentValue.IsEOF ? new NamespaceRule(prefix, namespaceUri) : null;
        }

        private PageRule ParseAtPageRule()
        {
            this.ConsumeInsignificantWhitespace();

            // http://www.w3.org/TR/css3-page/#page-selectors
            var pageSelectors = this.ParsePageSelectorList();
            this.ConsumeNextValue();
            return this.IsEOF ? new PageRule(pageSelectors) : null;
        }

        /// <summary>
        /// Returns null without consuming anything unless the next value is a '[...]' block; the
        /// block is then consumed and its contents are parsed by a nested parser that forwards
        /// errors here.
        /// </summary>
        private AttributeSelector ParseAttrib()
        {
            var innerValues = this.PeekNextValue(1) as SimpleBlock;
            if (innerValues == null || innerValues.Type != SimpleBlockType.Bracket)
            {
                return null;
            }

            this.ConsumeNextValue();
            var attributeParser = new CSSComponentValueParser(this._parseContext, innerValues.Values, this._originalText, this.OnParseError);
            // An optional 'ns|' prefix comes first. The attribute name must follow immediately,
            // since no whitespace is skipped before it.
            var namespacePrefix = attributeParser.ParseNamespacePrefix();
            attributeParser.ConsumeNextValue();
            if (!attributeParser.CurrentValue.IsToken(TokenType.Identifier))
            {
                this.OnParseError();
                return null;
            }

            var attribName = attributeParser.CurrentValue.GetTokenValue<string>();
            attributeParser.ConsumeInsignificantWhitespace();
            AttributeValueComparison? valueComparison;
            string value = null;
            attributeParser.ConsumeNextValue();
            // '[href]' with nothing after the name matches any value and carries no value string.
            if (attributeParser.IsEOF)
            {
                valueComparison = AttributeValueComparison.AnyValue;
                value = null;
            }
            else
            {
                // Maps the operator token: '^=' starts with, '$=' ends with, '*=' contains, '~='
                // one of the space-separated words, '|=' equal or followed by a dash, plain '='
                // equals. An unknown operator leaves the comparison null and is rejected after the
                // value checks.
                var operatorToken = attributeParser.CurrentValue;
                if (operatorToken.IsToken(TokenType.PrefixMatch))
                {
                    valueComparison = AttributeValueComparison.StartsWithValue;
                }
                else if (operatorToken.IsToken(TokenType.SuffixMatch))
                {
                    valueComparison = AttributeValueComparison.EndsWithValue;
                }
                else if (operatorToken.IsToken(TokenType.SubStringMatch))
                {
                    valueComparison = AttributeValueComparison.ContainsValue;
                }
                else if (operatorToken.IsToken(TokenType.IncludeMatch))
                {
                    valueComparison = AttributeValueComparison.ContainsSpaceSeparatedValue;
                }
                else if (operatorToken.IsToken(TokenType.DashMatch))
                {
                    valueComparison = AttributeValueComparison.EqualsValueOrStartsWithValueDash;
                }
                else if (operatorToken.IsDelimiter("="))
                {
                    valueComparison = AttributeValueComparison.EqualsValue;
                }
                else
                {
                    valueComparison = null;
                }

                attributeParser.ConsumeInsignificantWhitespace();
                attributeParser.ConsumeNextValue();
                // The value may be an identifier or a quoted string, so [lang=en] and [lang="en"]
                // give the same selector.
                if (attributeParser.CurrentValue.IsToken(TokenType.Identifier) || attributeParser.CurrentValue.IsToken(TokenType.String))
                {
                    value = attributeParser.CurrentValue.GetTokenValue<string>();
                    attributeParser.ConsumeInsignificantWhitespace();
                }

                // This read must reach EOF; a second value or a missing value inside the brackets,
                // as in '[a=b c]' or '[a=]', fails the attribute selector.
                attributeParser.ConsumeNextValue();

                // If any of the criteria above, or the requirements below, are not met, then the entire attribute selector and its containing selector are invalid according to the general parsing rules in Selectors.
                if (value == null || !attributeParser.IsEOF)
                {
                    this.OnParseError();
                    return null;
                }
            }

            if (valueComparison == null)
            {
                this.OnParseError();
                return null;
            }

            return new AttributeSelector(attribName, namespacePrefix, valueComparison.Value, value);
        }

        /// <summary>
        /// Once the '.' has been consumed there is no rewind, so a '.' not followed by an
        /// identifier is reported as an error instead of being left for another rule to try.
        /// </summary>
        private ClassSelector ParseClass()
        {
            if (!this.PeekNextValue(1).IsDelimiter("."))
            {
                return null;
            }

            this.ConsumeNextValue();
            this.ConsumeNextValue();
            if (this.CurrentValue.IsToken(TokenType.Identifier))
            {
                return new ClassSelector(this.CurrentValue.GetTokenValue<string>());
            }

            this.OnParseError();
            return null;
        }

        // http://www.w3.org/TR/css3-selectors/#combinators
        //        ? S* 
        //        | +  S* 
        //        ~  S* 
        //        S+ [ ?
        //        ?    ]? S* 
        // (for descendant combinator, maybe just S is OK)
        private CombinatorType? ParseCombinator()
        {
            // Looks up to two values ahead: an optional whitespace value, then a possible '>', '+'
            // or '~' delimiter. Nothing is consumed until the kind of combinator is known, so a
            // non-combinator leaves the cursor untouched.
            var value1 = this.PeekNextValue(1);
            var hasLeadingWhitespace = value1.IsToken(TokenType.Whitespace);
            var value2 = hasLeadingWhitespace
                ? this.PeekNextValue(2)
                : value1;
            if (value2.IsToken(TokenType.Delimiter))
            {
                CombinatorType? combinatorType;
                switch (value2.GetTokenValue<string>())
                {
                    case ">":
                        combinatorType = CombinatorType.DescendantDirect;
                        break;
                    case "+":
                        combinatorType = CombinatorType.SiblingDirect;
                        break;
                    case "~":
                        combinatorType = CombinatorType.SiblingGeneral;
                        break;
                    default:
                        combinatorType = null;
                        break;
                }

                // For 'a > b' this consumes the whitespace, the '>' and the whitespace after it,
                // so the next simple selector sequence starts on 'b'.
                if (combinatorType != null)
                {
                    if (hasLeadingWhitespace)
                    {
                        this.ConsumeNextValue();
                    }

                    this.ConsumeNextValue();
                    this.ConsumeInsignificantWhitespace();
                    return combinatorType.Value;
                }
            }

            // Bare whitespace means a general descendant combinator. Only that one whitespace
            // value is consumed, and ParseSelector rewinds it if no selector follows, as with
            // trailing whitespace.
            if (hasLeadingWhitespace)
            {
                this.ConsumeNextValue();
                return CombinatorType.DescendantGeneral;
            }

            return null;
        }

        /// <summary>
        /// Called only once the next value is known to be an identifier; that identifier becomes
        /// the property name and a ':' must follow it, with whitespace allowed in between.
        /// </summary>
        private StyleDeclaration ParseDeclaration()
        {
            this.ConsumeNextValue();
            var identifierString = this.CurrentValue.GetTokenValue<string>();
            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.Colon))
            {
                this.OnParseError();
                return null;
            }

            var componentValues = new List<ComponentValue>();
            // Collects value tokens until ';' or EOF. Whitespace between values is skipped and
            // commas are dropped, so 'a, b' and 'a b' produce the same list. Function values are
            // kept whole; any other non-token value, such as a block, fails the declaration.
            while (true)
            {
                this.ConsumeInsignificantWhitespace();
                this.ConsumeNextValue();
                if (this.IsEOF)
                {
                    break;
                }

                var functionValue = this.CurrentValue as FunctionComponentValue;
                if (functionValue != null)
                {
                    componentValues.Add(functionValue);
                    continue;
                }

                var preservedTokenValue = this.CurrentValue as PreservedToken;
                if (preservedTokenValue == null)
                {
                    // This is invalid, let's bail out.
                    this.OnParseError();
                    return null;
                }

                if (preservedTokenValue.IsToken(TokenType.Comma))
                {
                    continue;
                }

                if (preservedTokenValue.IsToken(TokenType.Semicolon))
                {
                    break;
                }

                componentValues.Add(preservedTokenValue);
            }

            var isImportant = false;
            // '!important' is recognised only as the last two values, a '!' delimiter then the
            // identifier in any case. Both are removed before conversion, so 'red !important'
            // converts just 'red'.
            if (2 <= componentValues.Count && componentValues[componentValues.Count - 2].IsDelimiter("!") && componentValues[componentValues.Count - 1].IsIdentifierCaseInsensitive("important"))
            {
                isImportant = true;
                componentValues.RemoveRange(componentValues.Count - 2, 2);
            }

            // A declaration with no values, such as 'color:;' or 'color: !important', is an error.
            if (componentValues.Count == 0)
            {
                this.OnParseError();
                return null;
            }

            // Values that convert to null are silently dropped. One remaining value is stored
            // alone, and any other count, zero included, is stored as an array.
            var values = componentValues.Select(v => v.ToDeclarationValue(this._parseContext, this._originalText)).Where(dv => dv != null).ToArray();
            return values.Length == 1
                ? new StyleDeclaration(identifierString, values[0], isImportant)
                : new StyleDeclaration(identifierString, values, isImportant);
        }

        /// <summary>
        /// Consumes only when the next value is an identifier, so a failed lookahead leaves the
        /// cursor where it was.
        /// </summary>
        private string ParseElementName()
        {
            // The following is for HTML element type selectors.
            if (!this.PeekNextValue(1).IsToken(TokenType.Identifier))
            {
                return null;
            }

            this.ConsumeNextValue();
            return this.CurrentValue.GetTokenValue<string>();
        }

        private MediaQueryExpression ParseMediaExpression(out bool isError)
        {
            // isError is false when there is no parenthesised block at all, so the caller can
            // decide whether a missing expression matters. It is true only when a block was
            // present but its contents did not parse.
            var innerValues = this.PeekNextValue(1) as SimpleBlock;
            if (innerValues == null || innerValues.Type != SimpleBlockType.Paren)
            {
                isError = false;
                return null;
            }

            // Gobble up the contents of the parentheses.
            this.ConsumeNextValue();

            // The nested parser forwards its errors to this parser, so a bad feature inside the
            // parentheses also marks this parser as failed.
            var neExpressionParser = new CSSComponentValueParser(this._parseContext, innerValues.Values, this._originalText, this.OnParseError);
            var mediaQueryExpression = neExpressionParser.ParseMediaExpressionHelper();
            this.ConsumeInsignificantWhitespace();

            isError = mediaQueryExpression == null;
            return mediaQueryExpression;
        }

        /// <summary>
        /// Parses the inside of '(feature)' or '(feature: value)', for example 'min-width: 100px',
        /// and requires nothing to follow. MediaQueryExpression.ParseFeature turns the raw name
        /// into a feature and a qualifier.
        /// </summary>
        private MediaQueryExpression ParseMediaExpressionHelper()
        {
            this.ConsumeInsignificantWhitespace();
            var featureName = this.ParseMediaFeature();
            if (featureName == null)
            {
                this.OnParseError();
                return null;
            }

            this.ConsumeInsignificantWhitespace();

            object value = null;
            // The colon and its value are optional; '(color)' gives an expression with a null
            // value. A colon with no valid expression after it is an error.
            if (this.PeekNextValue(1).IsToken(TokenType.Colon))
            {
                this.ConsumeNextValue();
                this.ConsumeInsignificantWhitespace();
                value = this.ParseExpression();
                if (value == null)
                {
                    this.OnParseError();
                    return null;
                }
            }

            this.ConsumeNextValue();
            if (!this.IsEOF)
            {
                this.OnParseError();
                return null;
            }

            MediaFeatureQualifier qualifier;
            var feature = MediaQueryExpression.ParseFeature(featureName, out qualifier);
            return new MediaQueryExpression(feature, qualifier, value);
        }

        private string ParseMediaFeature()
        {
            this.ConsumeNextValue();
            if (!this.CurrentValue.IsToken(TokenType.Identifier))
            {
                this.OnParseError();
                return null;
            }

            return this.CurrentValue.GetTokenValue<string>();
        }

        // - http://www.w3.org/TR/css3-mediaqueries/#media0
        // - http://www.w3.org/Style/CSS/current-work (CSS3 Media Queries, 5.May 2011)
        private MediaQuery ParseMediaQuery(bool isRequired)
        {
            // Parses '[qualifier] [type] [and (expr)]*', for example 'only screen and (color)'.
            // The qualifier is recognised only if CSSUtilities maps the first identifier to one;
            // otherwise that identifier is left for ParseMediaType.
            var isQualifierSpecified = false;
            // http://www.w3.org/TR/css3-mediaqueries/#media0
            // we'll optimize for the common case (no qualifier specified) by setting the 'default' qualifier to 'None' rather than 'All'.
            var qualifier = MediaQueryQualifier.None;
            var token = this.PeekNextValue(1);
            if (token.IsToken(TokenType.Identifier))
            {
                var qualifierResult = CSSUtilities.MediaQueryQualifierFromCSSText(token.GetTokenValue<string>());
                if (qualifierResult != null)
                {
                    qualifier = qualifierResult.Value;
                    this.ConsumeNextValue();
                    this.ConsumeInsignificantWhitespace();
                    isQualifierSpecified = true;
                }
            }

            var expressions = new List<MediaQueryExpression>();
            var isError = false;
            this.ConsumeInsignificantWhitespace();
            var mediaType = this.ParseMediaType();
            if (mediaType == null)
            {
                // With no media type, the query must start with an expression, as in '(min-width:
                // 100px)', and the type defaults to all media. A qualifier followed directly by an
                // expression is an error.
                if (isQualifierSpecified)
                {
                    // The media query contained a qualifier but no media type, so this is an error.
                    isError = true;
                }
                else
                {
                    mediaType = MediaType.All;
                    bool expressionIsInvalid;
                    var expression = this.ParseMediaExpression(out expressionIsInvalid);
                    if (expression != null)
                    {
                        expressions.Add(expression);
                    }
                    else if (isRequired)
                    {
                        isError = true;
                    }
                    else
                    {
                        // Only an optional query, as in @import, can come back null, and only when
                        // it has neither a type nor an expression.
                        return null;
                    }
                }
            }
            else
            {
                this.ConsumeInsignificantWhitespace();
            }

            while (true)
            {
                // Each 'and' keyword, in any case, must be followed by a parenthesised expression;
                // a missing one marks the query as an error, but the loop still ends only when the
                // next identifier is not 'and'.
                var foundAndToken = false;
                token = this.PeekNextValue(1);
                if (token.IsToken(TokenType.Identifier))
                {
                    switch (token.GetTokenValue<string>().ToLowerInvariant())
                    {
                        case "and":
                            this.ConsumeNextValue();
                            this.ConsumeInsignificantWhitespace();
                            foundAndToken = true;
                            break;
                    }
                }

                if (!foundAndToken)
                {
                    break;
                }

                bool expressionIsInvalid;
                var expression = this.ParseMediaExpression(out expressionIsInvalid);
                if (expression != null)
                {
                    expressions.Add(expression);
                }
                else
                {
                    isError = true;
                }
            }

            // A malformed query does not fail the whole list. The remaining values are skipped up
            // to a comma or EOF, which are left unconsumed for the list loop, and a shared invalid
            // query is returned in its place.
            if (isError || expressions.Any(e => !e.IsValid))
            {
                // http://www.w3.org/TR/css3-mediaqueries/#error-handling
                // A ‘<media-query>’ consists of an optional media type possibly followed by one or more media features ('and' <media-feature>).
                //  ... While parsing a ‘<media-query>’, a UA must skip over an error in that ‘<media-query>’.  
                // Skip tokens until the next comma or EOF.
                while (true)
                {
                    token = this.PeekNextValue(1);
                    if (token.IsEOF || token.IsToken(TokenType.Comma))
                    {
                        return MediaQuery.InvalidQuery;
                    }

                    this.ConsumeNextValue();
                }
            }

            return new MediaQuery(qualifier, mediaType.Value, expressions);
        }

        /// <summary>
        /// endTokenType lets a caller stop the list at a terminator such as ';' without consuming
        /// it. It defaults to EOF for lists that fill their whole input.
        /// </summary>
        private MediaList ParseMediaQueryList(bool isRequired, TokenType endTokenType = TokenType.EOF)
        {
            var list = new MediaList();
            this.ConsumeInsignificantWhitespace();
            // Empty input: a required list holds one all-media query, while an optional list stays
            // empty.
            if (this.PeekNextValue(1).IsEOF)
            {
                if (isRequired)
                {
                    list.Add(MediaQuery.AllQuery);
                }

                return list;
            }

            var mediaQuery = this.ParseMediaQuery(isRequired);
            if (mediaQuery == null)
            {
                return list;
            }

            list.Add(mediaQuery);
            while (true)
            {
                // loop invariant here is the same as for the first read after adding a media type, start from a non-ws token.
                var token = this.PeekNextValue(1);
                // At the top of each pass the cursor sits just before a non-whitespace value,
                // because ParseMediaQuery has already skipped the whitespace that follows a query.
                if (token.IsToken(endTokenType) || token.IsEOF)
                {
                    break;
                }

                // A stray value after a complete query, as in 'screen print', turns that query
                // into the invalid query and skips ahead. If the skip reaches the terminator or
                // EOF the list is returned at once; a comma resumes the normal loop.
                if (!token.IsToken(TokenType.Comma))
                {
                    // Invalid token; invalidate the media query and break to look for the beginning of a new query.
                    list.RemoveAt(list.Count - 1);
                    list.Add(MediaQuery.InvalidQuery);
                    while (true)
                    {
                        // Skip tokens until the next comma or EOF (but don't gobble up ';' or '{' characters so we can gracefully invalidate the rule).
                        this.ConsumeNextValue();
                        token = this.PeekNextValue(1);
                        if (!token.IsToken(endTokenType) && !token.IsEOF && !token.IsToken(TokenType.Comma))
                        {
                            continue;
                        }

                        if (token.IsToken(endTokenType) || token.IsEOF)
                        {
                            return list;
                        }

                        break;
                    }
                }

                // Consumes the comma and its whitespace, then parses the next query as required,
                // so 'screen,' followed by nothing still yields a query entry for the empty part.
                this.ConsumeNextValue();
                this.ConsumeInsignificantWhitespace();
                list.Add(this.ParseMediaQuery(true));
            }

            return list;
        }

        /// <summary>
        /// The identifier is consumed before it is mapped, so the cursor advances whenever an
        /// identifier is present, whatever the mapping returns.
        /// </summary>
        private MediaType? ParseMediaType()
        {
            if (!this.PeekNextValue(1).IsToken(TokenType.Identifier))
            {
                return null;
            }

            this.ConsumeNextValue();
            return CSSUtilities.MediaTypeFromCSSText(this.CurrentValue.GetTokenValue<string>());
        }

        /// <summary>
        /// Tries three forms: '|name' returns string.Empty, 'ns|' returns 'ns' and '*|' returns
        /// '*'. Anything else rewinds to the snapshot and returns null, so a plain 'div' or a lone
        /// '*' is left for ParseElementName or ParseUniversal.
        /// </summary>
        private string ParseNamespacePrefix()
        {
            // http://www.w3.org/TR/css3-namespace/#attr-namespace
            var state = this.Snapshot();
            this.ConsumeNextValue();
            if (this.CurrentValue.IsDelimiter(NamespaceSeparator))
            {
                // Empty string means 'none'.
                return string.Empty;
            }

            string namespacePrefix = null;
            if (this.CurrentValue.IsToken(TokenType.Identifier))
            {
                namespacePrefix = this.CurrentValue.GetTokenValue<string>();
            }
            else if (this.CurrentValue.IsDelimiter(AnyNamespaceDelimiter))
            {
                // Any namespace.
                namespacePrefix = AnyNamespaceDelimiter;
            }

            if (namespacePrefix != null)
            {
                this.ConsumeNextValue();
                if (this.CurrentValue.IsDelimiter(NamespaceSeparator))
                {
                    return namespacePrefix;
                }
            }

            this.Revert(state);
            return null;
        }

        // http://www.w3.org/TR/css3-selectors/#negation
        private NegationPseudoClassSelector ParseNegation()
        {
            // The snapshot is taken before the colon, so a pseudo-class that is not ':not(...)' is
            // rewound in full and left for ParsePseudo. ParsePseudo cannot take 'not' itself,
            // because it rejects any function other than lang and the nth-* forms.
            var state = this.Snapshot();
            if (!this.PeekNextValue(1).IsToken(TokenType.Colon))
            {
                return null;
            }

            // Gobble up ':' and 'not(' tokens.
            this.ConsumeNextValue();
            this.ConsumeNextValue();
            var function = this.CurrentValue as FunctionComponentValue;
            if (function == null || !string.Equals(function.Name, "not", StringComparison.InvariantCultureIgnoreCase))
            {
                this.Revert(state);
                return null;
            }

            // The argument must be exactly one simple selector with nothing after it; ':not(a b)'
            // and ':not()' are errors, reported through the shared callback.
            var negationParser = new CSSComponentValueParser(this._parseContext, function.Arguments, this._originalText, this.OnParseError);
            var negationArg = negationParser.ParseNegationArg();
            negationParser.ConsumeNextValue();
            if (negationArg == null || !negationParser.IsEOF)
            {
                this.OnParseError();
                return null;
            }

            return new NegationPseudoClassSelector(negationArg);
        }

        /// <summary>
        /// Tries the simple selector kinds in a fixed order and returns the first match. The type
        /// selector comes before the universal one because both start with an optional namespace
        /// prefix, and each rewinds when it fails. A nested ':not(...)' is not among the choices.
        /// </summary>
        private SimpleSelector ParseNegationArg()
        {
            // http://www.w3.org/TR/css3-selectors/#negation
            // For compatibility with CSS 2.1, a negation pseudo-class must appear at the end of a simple selector sequence
            // namely: element name (type selectors), class, attribute, pseudo-class
            var typeSelector = this.ParseTypeSelector();
            if (typeSelector != null)
            {
                return typeSelector;
            }

            var universalTypeSelector = this.ParseUniversal();
            if (universalTypeSelector != null)
            {
                return universalTypeSelector;
            }

            var classSelector = this.ParseClass();
            if (classSelector != null)
            {
                return classSelector;
            }

            var attributeSelector = this.ParseAttrib();
            if (attributeSelector != null)
            {
                return attributeSelector;
            }

            var pseudo = this.ParsePseudo();
            if (pseudo != null)
            {
                // The pseudo parser can return pseudo-element selectors; any result that is not a
                // SimpleSelector is rejected as an argument.
                var simpleSelector = pseudo as SimpleSelector;
                if (simpleSelector == null)
                {
                    this.OnParseError();
                    return null;
                }

                return simpleSelector;
            }

            var value = this.PeekNextValue(1);
            if (value.IsToken(TokenType.HashId) || value.IsToken(TokenType.HashUnrestricted))
            {
                this.ConsumeNextValue();
                return new IdSelector(value.GetTokenValue<string>());
            }

            return null;
        }

        /// <summary>
        /// Consumes the operator together with any whitespace after it; returns null, consuming
        /// nothing, for any other value.
        /// </summary>
        private CSSOperator? ParseOperator()
        {
            var operatorToken = this.PeekNextValue(1);
            if (operatorToken.IsToken(TokenType.Comma))
            {
                this.ConsumeNextValue();
                this.ConsumeInsignificantWhitespace();
                return CSSOperator.ArgumentSeparator;
            }

            if (operatorToken.IsDelimiter("/"))
            {
                this.ConsumeNextValue();
                this.ConsumeInsignificantWhitespace();
                return CSSOperator.ValueSeparator;
            }

            return null;
        }

        private MarginRule ParsePageMarginBox()
        {
            // The at-keyword is consumed unconditionally, then its name must match a page margin
            // area such as 'top-left', and a '{...}' block must follow.
            this.ConsumeNextValue();
            var marginArea = CSSUtilities.PageMarginAreaFromCSSText(this.CurrentValue.GetTokenValue<string>());
            if (marginArea == null)
            {
                this.OnParseError();
                return null;
            }

            this.ConsumeInsignificantWhitespace();
            this.ConsumeNextValue();
            var innerValues = this.CurrentValue as SimpleBlock;
            if (innerValues == null || innerValues.Type != SimpleBlockType.Curly)
            {
                this.OnParseError();
                return null;
            }

            var marginRule = new MarginRule(marginArea.Value);
            // The block's contents are turned into declarations directly inside the margin rule's
            // style; this parser does not parse them itself.
            innerValues.ToCSSStyleDeclarationBlock(this._parseContext, marginRule.Style, this._originalText);
            return marginRule;
        }

        /// <summary>
        /// Once the colon is consumed nothing is rewound, so ':' followed by an unknown name is an
        /// error rather than the end of the page selector.
        /// </summary>
        private PagePseudoClass? ParsePagePseudoClass()
        {
            if (!this.PeekNextValue(1).IsToken(TokenType.Colon))
            {
                return null;
            }

            this.ConsumeNextValue();
            this.ConsumeNextValue();
            if (this.CurrentValue.IsToken(TokenType.Identifier))
            {
                var pseudoClass = CSSUtilities.PagePseudoClassFromCSSText(this.CurrentValue.GetTokenValue<string>());
                if (pseudoClass != null)
                {
                    return pseudoClass;
                }
            }

            this.OnParseError();
            return null;
        }

        /// <summary>
        /// For 'toc:first' the page type is 'toc' with one pseudo-class. A selector with neither
        /// part returns null, which ends the selector list.
        /// </summary>
        private PageSelector ParsePageSelector()
        {
            string pageType = null;
            if (this.PeekNextValue(1).IsToken(TokenType.Identifier))
            {
                this.ConsumeNextValue();
                pageType = this.CurrentValue.GetTokenValue<string>();
            }

            var pagePseudoClasses = new List<PagePseudoClass>();
            while (true)
            {
                var pagePseudoClass = this.ParsePagePseudoClass();
                if (pagePseudoClass == null)
                {
                    break;
                }

                pagePseudoClasses.Add(pagePseudoClass.Value);
            }

            return pageType == null && pagePseudoClasses.Count == 0 ? null : new PageSelector(pageType, pagePseudoClasses.ToArray());
        }

        // http://www.w3.org/TR/css3-page/#page-selectors
        private List<PageSelector> ParsePageSelectorList()
        {
            // Reads 'sel, sel, ...'. As in ParseSelectorsGroup, the value after each selector is
            // consumed before the comma test, so the caller resumes past that terminating value.
            var pageSelectors = new List<PageSelector>();
            var pageSelector = this.ParsePageSelector();
            if (pageSelector != null)
            {
                pageSelectors.Add(pageSelector);
                while (true)
                {
                    this.ConsumeInsignificantWhitespace();
                    this.ConsumeNextValue();
                    if (!this.CurrentValue.IsToken(TokenType.Comma))
                    {
                        break;
                    }

                    this.ConsumeInsignificantWhitespace();
                    pageSelector = this.ParsePageSelector();
                    // A trailing comma with no selector after it just ends the list, without
                    // raising an error.
                    if (pageSelector == null)
                    {
                        break;
                    }

                    pageSelectors.Add(pageSelector);
                }
            }

            return pageSelectors;
        }

        // http://www.w3.org/TR/css3-selectors/#pseudo-class-selectors (pseudo-classes)
        // http://www.w3.org/TR/css3-selectors/#pseudo-elements (pseudo-elements)
        // http://www.w3.org/TR/css3-selectors/#content-selectors (content selectors)
        private SingleElementSelector ParsePseudo(SingleElementSelector baseSelector = null)
        {
            // The snapshot is taken before the colon so CreatePseudoElementSelector can rewind the
            // whole pseudo-element when there is no base selector yet.
            var state = this.Snapshot();
            if (!this.PeekNextValue(1).IsToken(TokenType.Colon))
            {
                return null;
            }

            this.ConsumeNextValue(); // Eat a Token (:)
            this.ConsumeNextValue();
            // '::name' always means a pseudo-element, including 'selection', which is accepted
            // only in this double-colon form.
            if (this.CurrentValue.IsToken(TokenType.Colon))
            {
                this.ConsumeNextValue();
                return this.CreatePseudoElementSelector(baseSelector, state, this.CurrentValue.GetTokenValue<string>().ToLowerInvariant());
            }

            if (this.CurrentValue.IsToken(TokenType.Identifier))
            {
                var name = this.CurrentValue.GetTokenValue<string>().ToLowerInvariant();
                switch (name)
                {
                    // The four older pseudo-elements are also accepted after a single colon, as
                    // ':before', and take the same pseudo-element path.
                    case "first-line":
                    case "first-letter":
                    case "before":
                    case "after":
                        return this.CreatePseudoElementSelector(baseSelector, state, name);
                    default:
                        // With a base selector present, only pseudo-elements are valid here; a
                        // pseudo-class or function after a complete compound selector falls
                        // through to the error.
                        if (baseSelector == null)
                        {
                            return this.CreatePseudoClassSelector(name);
                        }
                        break;
                }
            }
            else
            {
                var function = this.CurrentValue as FunctionComponentValue;
                if (function != null && baseSelector == null)
                {
                    return this.CreatePseudoClassSelector(function);
                }
            }

            this.OnParseError();
            return null;
        }

        // 8.3.1 Selector syntax
        // http://www.w3.org/TR/REC-CSS2/selector.html#selector-syntax
        //        selector
        //          : simple_selector [ combinator simple_selector ]*
        //          ;
        private SingleElementSelector ParseSelector()
        {
            // A selector with no simple sequence can still be a bare pseudo-element such as
            // '::before'. NullSingleElementSelector gives it a non-null base, so
            // CreatePseudoElementSelector does not rewind, while a bare pseudo-class or function
            // in this position is an error.
            var selector = this.ParseSimpleSelectorSequence();
            if (selector == null)
            {
                var pseudoSelector = this.ParsePseudo(NullSingleElementSelector.Instance);
                if (pseudoSelector != null)
                {
                    return pseudoSelector;
                }

                return null;
            }

            SingleElementSelector compoundSelector = selector;
            while (true)
            {
                // Capture a state so we can 'rewind' if the combinator is not followed with a valid simple selector sequence 
                // (in which case it was likely just trailing whitespace and has a different meaning).
                var state = this.Snapshot();
                // The snapshot is taken before each combinator so that whitespace not followed by
                // a selector, as in 'a ' at the end or 'a ,', can be un-read and left to the
                // caller.
                var combinatorType = this.ParseCombinator();
                if (combinatorType == null)
                {
                    break;
                }

                selector = this.ParseSimpleSelectorSequence();
                if (selector == null)
                {
                    // If the simple selector sequence could not be parsed and this was a descendant combinator, 
                    // it was likely just whitespace, so just rewind the parser to the state prior to reading the combinator to avoid reading the whitespace.
                    if (combinatorType.Value == CombinatorType.DescendantGeneral)
                    {
                        this.Revert(state);
                        return compoundSelector;
                    }

                    this.OnParseError();
                    return null;
                }

                compoundSelector = CreateCombinatorRule(compoundSelector, combinatorType.Value, selector);
            }

            // A trailing pseudo-element applies to the whole compound selector; for 'div p::after'
            // the base is the 'div p' combinator selector, not just 'p'.
            var pseudo = this.ParsePseudo(compoundSelector);
            if (pseudo != null)
            {
                return pseudo;
            }

            return compoundSelector;
        }

        // 8.3.1 Selector syntax
        // http://www.w3.org/TR/REC-CSS2/selector.html#selector-syntax
        // Each simple selector can be prefixed with a namespace.
        private SimpleSelector ParseSimpleSelectorSequence()
        {
            // For 'div.a#b' this collects a type selector, a class selector and an id selector
            // into one SimpleSelectorSequence. A sequence may start with a suffix alone, as in
            // '.a', but an empty sequence returns null.
            var sequence = new List<SimpleSelector>();

            // The type selector is tried before the universal one because both begin with an
            // optional namespace prefix, and a failed type attempt rewinds its prefix so
            // ParseUniversal can read it again.
            SimpleSelector simpleSelector = this.ParseTypeSelector();
            if (simpleSelector != null)
            {
                sequence.Add(simpleSelector);
            }
            else
            {
                var universalSelector = this.ParseUniversal();
                if (universalSelector != null)
                {
                    sequence.Add(universalSelector);
                }
            }

            while (true)
            {
                simpleSelector = this.ParseSimpleSelectorSequenceSuffix();
                if (simpleSelector == null)
                {
                    break;
                }

                sequence.Add(simpleSelector);
            }

            if (sequence.Count <= 0)
            {
                return null;
            }

            // A single item is returned unwrapped, so a lone 'div' yields a TypeSelector and not a
            // one-element sequence.
            return sequence.Count == 1 ? sequence[0] : new SimpleSelectorSequence(sequence.ToArray());
        }

        // http://www.w3.org/TR/REC-CSS2/selector.html
        // Specifically: http://www.w3.org/TR/REC-CSS2/selector.html#selector-syntax, spec's "grammar" section

        // Rules so far:
        // - ParseSimpleSelectorSequence handles "simple_selector+"
        // - ParseTypeSelector handles the optional element name and namespace prefix
        // - ParseAttrib handles attribute matching against values and/or namespace prefixes
        // - ParseClass handles class name matching
        // - ParsePseudo handles pseudo-class and pseudo-element matching
        private SimpleSelector ParseSimpleSelectorSequenceSuffix()
        {
            // The order matters: ParseNegation runs before ParsePseudo so ':not(...)' is taken
            // whole before ParsePseudo can reject 'not' as an unknown function.
            var selector = this.ParseClass();
            if (selector != null)
            {
                return selector;
            }

            var attributeSelector = this.ParseAttrib();
            if (attributeSelector != null)
            {
                return attributeSelector;
            }

            var negationSelector = this.ParseNegation();
            if (negationSelector != null)
            {
                return negationSelector;
            }

            var pseudo = this.ParsePseudo();
            if (pseudo != null)
            {
                var simpleSelector = pseudo as SimpleSelector;
                if (simpleSelector == null)
                {
                    this.OnParseError();
                    return null;
                }

                return simpleSelector;
            }

            var value = this.PeekNextValue(1);
            // The hash value's text is used directly as the id.
            if (value.IsToken(TokenType.HashId) || value.IsToken(TokenType.HashUnrestricted))
            {
                this.ConsumeNextValue();
                return new IdSelector(value.GetTokenValue<string>());
            }

            return null;
        }

        private object ParseTerm()
        {
            // Peeks and converts first, consuming the value and the whitespace after it only on
            // success, so a value that cannot convert is left unread to end ParseExpression.
            var result = this.PeekNextValue(1).ToDeclarationValue(this._parseContext, this._originalText);
            if (result != null)
            {
                this.ConsumeNextValue();
                this.ConsumeInsignificantWhitespace();
            }

            return result;
        }

        /// <summary>
        /// For 'svg|rect' the prefix is 'svg' and the name is 'rect'. If no name follows, the
        /// cursor goes back before any prefix so the input can be reparsed as a universal selector.
        /// </summary>
        private TypeSelector ParseTypeSelector()
        {
            var state = this.Snapshot();
            var namespacePrefix = this.ParseNamespacePrefix();
            var elementName = this.ParseElementName();
            if (elementName == null)
            {
                this.Revert(state);
                return null;
            }

            return new TypeSelector(elementName, namespacePrefix);
        }

        /// <summary>
        /// Matches '*' with an optional prefix, as in '*' or 'ns|*'; the prefix is null when
        /// absent. Otherwise the cursor is restored to the snapshot.
        /// </summary>
        private UniversalSelector ParseUniversal()
        {
            // http://www.w3.org/TR/css3-namespace/#attr-namespace
            var state = this.Snapshot();
            var namespacePrefix = this.ParseNamespacePrefix();
            var value = this.PeekNextValue(1);
            if (value.IsDelimiter(AnyNamespaceDelimiter))
            {
                this.ConsumeNextValue();
                return new UniversalSelector(namespacePrefix);
            }

            this.Revert(state);
            return null;
        }

        // - http://www.w3.org/TR/css3-syntax/#the-anb-type
        // - http://www.w3.org/TR/css3-selectors/#nth-child-pseudo
        private bool TryParseDashNDashDigitIdentifier(string identifierName, out int number)
        {
            // Special case: e.g. -n-4 (number = -4)
            if (identifierName.StartsWith(NegativeSignText + "n-", StringComparison.InvariantCultureIgnoreCase))
            {
                // Dropping the first two characters keeps the second dash as the number's sign:
                // '-n-4' gives '-4'.
                var numberText = identifierName.Substring(2);
                if (int.TryParse(numberText, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    return true;
                }
            }

            number = 0;
            return false;
        }

        // e.g. 2n (number = 2)
        private bool TryParseNDimension(Token dimensionToken, out int number)
        {
            // Any dimension whose Value is not an int fails, and so does any unit other than 'n'
            // in any case; '3n' gives 3.
            if (!(dimensionToken.Value is int))
            {
                number = 0;
                return false;
            }

            if (!string.Equals(dimensionToken.ValueUnit, "n", StringComparison.InvariantCultureIgnoreCase))
            {
                number = 0;
                return false;
            }

            number = (int)dimensionToken.Value;
            return true;
        }

        // e.g. 3n-4 (number = 3, unitNumber = -4)
        private bool TryParseNDashDigitDimension(Token dimensionToken, out int number, out int unitNumber)
        {
            if (!(dimensionToken.Value is int))
            {
                number = 0;
                unitNumber = 0;
                return false;
            }

            number = (int)dimensionToken.Value;
            if (dimensionToken.ValueUnit.StartsWith("n-", StringComparison.InvariantCultureIgnoreCase))
            {
                // Dropping only the 'n' keeps the dash as the number's sign: a unit of 'n-4' gives
                // '-4'. The multiplier has already been written to number, even on failure.
                var numberText = dimensionToken.ValueUnit.Substring(1);
                if (int.TryParse(numberText, NumberStyles.Integer, CultureInfo.InvariantCulture, out unitNumber))
                {
                    return true;
                }
            }

            unitNumber = 0;
            return false;
        }

        // e.g. n-4 (number = -4)
        private bool TryParseNDashDigitIdentifier(string identifierName, out int number)
        {
            // Special case: e.g. n-4 (number = -4)
            if (identifierName.StartsWith("n-", StringComparison.InvariantCultureIgnoreCase))
            {
                // Dropping only the 'n' keeps the dash as the sign: 'n-4' gives '-4', while 'n-'
                // alone gives '-', which fails to parse.
                var numberText = identifierName.Substring(1);
                if (int.TryParse(numberText, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                {
                    return true;
                }
            }

            number = 0;
            return false;
        }

        // e.g. 3n- (number = 3)
        private bool TryParseNDashDimension(Token dimensionToken, out int number)
        {
            if (!(dimensionToken.Value is int))
            {
                number = 0;
                return false;
            }

            // The unit must be exactly 'n-' in any case; a caller that gets true reads the
            // following unsigned number and negates it.
            if (!string.Equals(dimensionToken.ValueUnit, "n-", StringComparison.InvariantCultureIgnoreCase))
            {
                number = 0;
                return false;
            }

            number = (int)dimensionToken.Value;
            return true;
        }

        private bool TryParseSignedInteger(Token numberToken, out int number)
        {
            if (!(numberToken.Value is int))
            {
                number = 0;
                return false;
            }

            // The number is written out before the sign test, so a false result can still leave a
            // valid value in number.
            number = (int)numberToken.Value;

            // Ensure that the number has a sign.
            return !CSSUtilities.IsDigit(numberToken.GetText(this._originalText)[0]);
        }

        private bool TryParseSignlessInteger(Token numberToken, out int number)
        {
            if (!(numberToken.Value is int))
            {
                number = 0;
                return false;
            }

            // As with TryParseSignedInteger, number is written out even when the result is false.
            number = (int)numberToken.Value;

            // Ensure that the number has no sign.
            return CSSUtilities.IsDigit(numberToken.GetText(this._originalText)[0]);
        }
        #endregion // Private methods

        #endregion // #region Methods

        #region Fields
        /// <summary>
        /// Doubles as the universal selector and the any-namespace prefix, which is why
        /// ParseNamespacePrefix and ParseUniversal share it.
        /// </summary>
        private const string AnyNamespaceDelimiter = "*";
        private const string NamespaceSeparator = "|";
        private const string NegativeSignText = "-";
        private const string PositiveSignText = "+";

        /// <summary>
        /// Set only through the constructor; nested parsers receive their parent's OnParseError
        /// here.
        /// </summary>
        private readonly Action _onSyntaxErrorAction;
        /// <summary>
        /// Passed unchanged to every nested parser and to value conversion, so tokens from any
        /// depth can look up their source text.
        /// </summary>
        private readonly string _originalText;
        /// <summary>
        /// Passed unchanged to every nested parser and to every value conversion.
        /// </summary>
        private readonly CSSParseContext _parseContext;
        #endregion // Fields

        #region Nested types
        /// <summary>
        /// Holds one significant An+B token. HasTrailingWhitespace is writable because it can be
        /// set only after the next, whitespace, value has been read.
        /// </summary>
        private class ComponentValueInfo
        {
            public bool HasTrailingWhitespace;
            public readonly ComponentValue Value;
            public ComponentValueInfo(ComponentValue value, bool hasTrailingWhitespace = false)
            {
                this.Value = value;
                this.HasTrailingWhitespace = hasTrailingWhitespace;
            }
        }

        /// <summary>
        /// DescendantDirect is the '&gt;' child combinator and DescendantGeneral is plain
        /// whitespace; the sibling kinds come from '+' and '~'. CreateCombinatorRule maps any
        /// unlisted value to DescendantDirect.
        /// </summary>
        private enum CombinatorType : byte
        {
            DescendantDirect,
            DescendantGeneral,
            SiblingDirect,
            SiblingGeneral,
        }
        #endregion // Nested types
    }
}
