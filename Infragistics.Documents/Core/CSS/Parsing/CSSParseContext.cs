/*
 * Carries what is needed to turn component values into rules. That is the general parse context,
 * the full source text that token positions index into, and the base URI used to resolve URLs.
 * OwningStyleSheet and OwningRule can be set, so a nested parse can point at its enclosing sheet
 * and rule.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System;
    using Infragistics.Documents.Core.CSS.Rules;

    #endregion // Using Directives

    internal class CSSParseContext
    {
        #region Constructors

        public CSSParseContext(ParseContext parseContext, string styleSheetContent, Uri baseUri)
        {
            this.BaseUri = baseUri;
            this.ParseContext = parseContext;
            this.StyleSheetContent = styleSheetContent;
        }

        #endregion // Constructors
        
        #region Properties

        public Uri BaseUri { get; private set; }
        public ParseContext ParseContext { get; private set; }
        public GroupingRule OwningRule { get; set; }
        public CSSStyleSheet OwningStyleSheet { get; set; }
        public string StyleSheetContent { get; private set; }

        #endregion // Properties
    }
}
