/*
 * Abstract base for CSS rules that tracks where a rule sits, either inside a grouping rule or
 * directly in a style sheet. Text output goes through the visitor pattern, and ToString runs a
 * serialization visitor over the rule.
 */
using System;
using System.IO;
using Infragistics.Documents.Core.CSS.Rules;

namespace Infragistics.Documents.Core.CSS.Rules
{
    internal abstract class Rule
    {
        #region Constructor

        public Rule()
        {
        }

        #endregion // Constructor

        #region Methods

        public abstract void Accept(RuleVisitor visitor);

        public override string ToString()
        {
            StringWriter stringWriter = new StringWriter();
            this.Accept(new SerializationRuleVisitor(new SerializationContext(stringWriter, false, 2)));
            return stringWriter.GetStringBuilder().ToString();
        }

        /// <summary>
        /// When the owner is a grouping rule, the style sheet is copied from that rule at this
        /// moment; an owner that is neither a grouping rule nor a style sheet leaves both
        /// properties null.
        /// </summary>
        internal virtual void SetOwner(IRuleOwner owner)
        {
            this.ParentRule = owner as GroupingRule;
            if (this.ParentRule != null)
            {
                this.ParentStyleSheet = this.ParentRule.ParentStyleSheet;
            }
            else
            {
                this.ParentStyleSheet = owner as CSSStyleSheet;
            }
        }

        public abstract bool IsEquivalentTo(Rule other);

        #endregion // Methods

        #region Properties

        #region Public

        public abstract bool CanStyleElements { get; }

        /// <summary>
        /// Prefers the parent rule, so a nested rule reports its grouping rule even when its style
        /// sheet is also set.
        /// </summary>
        public IRuleOwner Owner
        {
            get
            {
                if (this.ParentRule != null)
                {
                    return this.ParentRule;
                }
                else if (this.ParentStyleSheet != null)
                {
                    return this.ParentStyleSheet;
                }

                return null;
            }
        }

        public GroupingRule ParentRule { get; private set; }

        public CSSStyleSheet ParentStyleSheet { get; private set; }

        public abstract RuleType Type { get; }

        #endregion // Public

        #endregion // Properties
    }
}
