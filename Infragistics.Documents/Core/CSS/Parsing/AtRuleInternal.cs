/*
 * Turns an at-rule gathered by StyleSheetParser into a Rule object. The prelude decides what kind
 * of rule it is. Media, font-face and page rules then need a curly block, and that block's
 * contents are parsed into the rule. Any other kind is kept only when it has no block.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using Infragistics.Documents.Core.CSS.Rules;
    using Infragistics.Documents.Core.CSS.Selectors;

    #endregion // Using Directives

    internal class AtRuleInternal : RuleInternal
    {
        #region Methods

        public override Rule ToCSSRule(CSSParseContext context)
        {
            // The prelude begins with the at-keyword token itself, because ConsumeAtRule
            // reconsumes that keyword into the prelude.
            var rule = ConvertPreludeToCSSAtRule(context);
            if (rule is MediaRule)
            {
                var mediaRule = (MediaRule)rule;
                if (this.Block == null || this.Block.Type != SimpleBlockType.Curly)
                    return null;

                // The child context shares the parse context, source text, base URI and owning
                // style sheet, but names the media rule as its owner. The block's values are
                // re-tokenized and run through a fresh StyleSheetParser, so nested rules follow
                // the same path as top-level ones.
                var mediaContext = new CSSParseContext(context.ParseContext, context.StyleSheetContent, context.BaseUri);
                mediaContext.OwningStyleSheet = context.OwningStyleSheet;
                mediaContext.OwningRule      = mediaRule;
                var result = StyleSheetParser.ParseCSSRules(mediaRule.Rules, mediaContext, new ComponentValueTokenizer(this.Block.Values));
                // If the nested parse fails, the whole media rule is dropped.
                return result ? rule : null;
            }

            if (rule is FontFaceRule)
            {
                var fontFaceRule = (FontFaceRule)rule;
                if (this.Block == null || this.Block.Type != SimpleBlockType.Curly)
                    return null;

                this.Block.ToCSSStyleDeclarationBlock(context, fontFaceRule.Style, context.StyleSheetContent);
                return rule;
            }

            if (rule is PageRule)
            {
                var pageRule = (PageRule)rule;
                if (this.Block == null || this.Block.Type != SimpleBlockType.Curly)
                    return null;

                var componentValueParser = new CSSComponentValueParser(context, this.Block.Values, context.StyleSheetContent);
                var result = componentValueParser.ParsePageRuleList(pageRule);
                return result ? rule : null;
            }

            // Statement-style at-rules have no block and are kept here. An unrecognised kind that
            // carries a block is dropped, as is a rule whose prelude parsing gave null and which
            // has a block.
            if (this.Block != null)
                return null;
            
            return rule;
        }

        #endregion // Methods
    }
}
