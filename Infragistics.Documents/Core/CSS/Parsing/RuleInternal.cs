/*
 * Base for rules as StyleSheetParser first gathers them: a prelude of component values plus an
 * optional block. Each subclass decides in ToCSSRule how the prelude is read, either as an at-rule
 * header or as a selector, and what to do with the block.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System.Collections.Generic;
    using Infragistics.Documents.Core.CSS.Rules;
    using Infragistics.Documents.Core.CSS.Selectors;

    #endregion // Using Directives

    internal abstract class RuleInternal
    {
        #region Constructors

        public RuleInternal()
        {
            _prelude = new List<ComponentValue>();
        }

        #endregion // Constructors

        #region Fields

        /// <summary>
        /// Filled in order by AddPreludeValue while the parser consumes the rule, before ToCSSRule
        /// runs.
        /// </summary>
        readonly List<ComponentValue> _prelude;

        #endregion // Fields

        #region Methods

        public void AddPreludeValue(ComponentValue value)
        {
            _prelude.Add(value);
        }

        protected Rule ConvertPreludeToCSSAtRule(CSSParseContext context)
        {
            var componentValueParser = new CSSComponentValueParser(context, _prelude, context.StyleSheetContent);
            return componentValueParser.ParseAtRulePrelude(context);
        }

        protected Selector ConvertPreludeToCSSSelector(CSSParseContext context, string originalText)
        {
            var componentValueParser = new CSSComponentValueParser(context, _prelude, originalText);
            return componentValueParser.ParseSelectorsGroup();
        }

        public abstract Rule ToCSSRule(CSSParseContext context);

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Set by the parser when it meets an opening brace. It stays null for at-rules ended by a
        /// semicolon or by end of input.
        /// </summary>
        public SimpleBlock Block { get; set; }

        #endregion // Properties
    }
}
