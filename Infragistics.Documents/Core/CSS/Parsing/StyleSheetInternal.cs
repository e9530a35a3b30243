/*
 * Result of the first parsing pass: the raw rule list, before it is converted into CSS rule
 * objects.
 */
namespace Infragistics.Documents.Core.CSS.Parsing
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion // Using Directives

    internal class StyleSheetInternal
    {
        #region Properties

        public List<RuleInternal> Rules { get; set; }

        #endregion // Properties
    }
}
