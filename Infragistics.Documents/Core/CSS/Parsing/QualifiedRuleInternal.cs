/*
 * Turns a qualified rule into a StyleRule. The prelude is parsed as a selector group and the block
 * as that rule's declarations. A rule without a block, or whose prelude is not a valid selector,
 * is dropped.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using Infragistics.Documents.Core.CSS.Rules;
    using Infragistics.Documents.Core.CSS.Selectors;

    #endregion // Using Directives

    internal class QualifiedRuleInternal : RuleInternal
    {
        #region Methods

        public override Rule ToCSSRule(CSSParseContext context)
        {
            if (this.Block == null)
                return null;

            var selector = ConvertPreludeToCSSSelector(context, context.StyleSheetContent);
            if (selector == null)
                return null;

            StyleRule rule = new StyleRule(selector);
            this.Block.ToCSSStyleDeclarationBlock(context, rule.Style, context.StyleSheetContent);
            return rule;
        }

        #endregion // Methods
    }
}
