/*
 * Runs the CSS cascade over an HTML document tree, turning the built-in user-agent sheet, the
 * document's style sheets, presentational attributes and inline style attributes into computed
 * styles on each node. Cascade makes two depth-first passes. The first gathers, sorts and reduces
 * the matching declarations of each element into a computed style whose parent is the enclosing
 * element's style. The second finalizes those styles while counter scopes and the current element
 * are kept on the cascader. Scoped sheets apply only while traversal is inside their scope node,
 * and ApplyStyleAttributeDeclarationBlock works the other way, writing the declarations that
 * change a style back as a style attribute.
 */
namespace Infragistics.Documents.Core.CSS.Cascading
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Infragistics.Documents.Core.CSS;
    using Infragistics.Documents.Core.CSS.Parsing;
    using Infragistics.Documents.Core.CSS.Properties;
    using Infragistics.Documents.Core.CSS.Rules;
    using Infragistics.Documents.Core.CSS.Selectors;
    using Infragistics.Documents.Core.CSS.Values;
    using Infragistics.Documents.Core.Html;

    /// <summary>
    /// One instance serves one document. Its traversal state (nesting level, active sheet groups,
    /// counter-scope and table stacks, and the shared declaration visitor) is mutated as it works,
    /// so one instance handles only one computation at a time.
    /// </summary>
    internal sealed class CSSCascader
    {
        /// <summary>
        /// A single visitor is reused for every element; GetDeclaredValues resets its Element,
        /// PseudoElementType, origins and scope level before each pass.
        /// </summary>
        private readonly AddDeclaredValuesVisitor _addDeclaredValuesVisitor;
        /// <summary>
        /// Depth of the node being visited in GetSpecifiedValuesRecursive, with the document node
        /// at 1 and zero outside a traversal. Scoped sheets and normal inline declarations use it
        /// as their scope level.
        /// </summary>
        private int _currentNestingLevel;
        private readonly CSSCascadeContext _context;
        private readonly HtmlDocument _document;
        /// <summary>
        /// Case-sensitive for XML output and case-insensitive otherwise. It matches element names
        /// against the presentational-attribute table and against "table".
        /// </summary>
        private readonly StringComparer _elementNameComparer;
        private readonly bool _isCaseSensitive;
        /// <summary>
        /// Holds one scope per node being finalized. A node's scope is pushed after its own style
        /// is finalized, and enumeration runs from the innermost (top) scope outward.
        /// </summary>
        private readonly Stack<CounterScope> _parentCounterScopes;
        private readonly PossiblePseudoElementRuleVisitor _possiblePseudoElementRuleVisitor;
        /// <summary>
        /// Flags for the pseudo-element kinds that some included rule's selector mentions. The
        /// flags only ever grow, and GetPseudoElementSpecifiedValues skips any kind not set here.
        /// </summary>
        private PossiblePseudoElements _possiblePseudoElements;
        private readonly PossiblePseudoElementSelectorVisitor _possiblePseudoElementSelectorVisitor;
        /// <summary>
        /// Keyed by element name with _elementNameComparer; each handler turns that element's
        /// legacy attributes into declarations.
        /// </summary>
        private readonly Dictionary<string, Action<List<DeclarationInfo>, HtmlNode>> _presentationalAttributeToDeclaredValueCallbacks;
        /// <summary>
        /// Style sheets whose Scope is a node, grouped by that node; they join _styleSheetsInScope
        /// only while traversal is at or below it.
        /// </summary>
        private readonly Dictionary<HtmlNode, List<StyleSheetInfo>> _scopedStyleSheets;
        /// <summary>
        /// Reuse cache for sharable computed styles during the specified-value pass, keyed by
        /// parent style and cascaded values. It is cleared before finalization starts.
        /// </summary>
        private readonly Dictionary<ComputedStyleInfo, CSSComputedStyle> _sharedComputedStyles;
        /// <summary>
        /// Used like a stack: index 0 holds the unscoped sheets at level 0, and each scope node
        /// entered appends its group tagged with its nesting level.
        /// </summary>
        private readonly List<ScopedStyleSheets> _styleSheetsInScope;
        /// <summary>
        /// One entry per table element currently being processed; the top entry becomes true once
        /// that table's own border attribute was a non-zero integer.
        /// </summary>
        private readonly Stack<bool> _tablesHaveBorderAttribute;
        /// <summary>
        /// The user-agent rules, indexed by element name and always cascaded first with user-agent
        /// origins.
        /// </summary>
        private readonly StyleSheetInfo _userAgentStyleSheetInfo;

        /// <summary>
        /// Parses the embedded user-agent sheet once, thread-safely, on first use; every cascader
        /// then shares the same parsed sheet instance.
        /// </summary>
        private static Lazy<CSSStyleSheet> _userAgentStyleSheetFactory = new Lazy<CSSStyleSheet>(() =>
            {
                using (Stream stream = typeof(CSSCascader).Assembly.GetManifestResourceStream("Infragistics.Documents.Core.CSS.UserAgentStyles.css"))
                {
                    return StyleSheetParser.ParseCSSStyleSheet(new ParseContext(), stream, null);
                }
            }, true);

        /// <summary>
        /// Scans the user-agent sheet and every CSSStyleSheet of the document for pseudo-element
        /// selectors before any cascading, and builds a rule index (StyleSheetInfo) for each.
        /// Entries of document.StyleSheets that are not CSSStyleSheet are skipped.
        /// </summary>
        public CSSCascader(HtmlDocument document, CSSCascadeContext context)
        {
            _context = context;
            _document = document;
            _addDeclaredValuesVisitor = new AddDeclaredValuesVisitor(this);

            // Element names and selectors are only treated as case-sensitive when the document is output as XML.
            _isCaseSensitive = _document.OptionOutputAsXml;
            _elementNameComparer = _document.OptionOutputAsXml ? StringComparer.InvariantCulture : StringComparer.InvariantCultureIgnoreCase;
            _parentCounterScopes = new Stack<CounterScope>();
            _possiblePseudoElementRuleVisitor = new PossiblePseudoElementRuleVisitor(this);
            _possiblePseudoElementSelectorVisitor = new PossiblePseudoElementSelectorVisitor(this);
            _presentationalAttributeToDeclaredValueCallbacks = CreatePresentationalAttributeToDeclaredValueCallbacks();
            _scopedStyleSheets = new Dictionary<HtmlNode, List<StyleSheetInfo>>();
            _sharedComputedStyles = new Dictionary<ComputedStyleInfo, CSSComputedStyle>();
            _tablesHaveBorderAttribute = new Stack<bool>();

            CSSStyleSheet userAgentStyleSheet = _userAgentStyleSheetFactory.Value;
            this.OnStyleSheetIncluded(userAgentStyleSheet);
            _userAgentStyleSheetInfo = new StyleSheetInfo(this, userAgentStyleSheet);

            List<StyleSheetInfo> styleSheetsNotInScope = new List<StyleSheetInfo>();
            foreach (CSSStyleSheet styleSheet in document.StyleSheets.OfType<CSSStyleSheet>())
            {
                this.OnStyleSheetIncluded(styleSheet);
                StyleSheetInfo info = new StyleSheetInfo(this, styleSheet);
                // A sheet without a Scope applies everywhere; one with a Scope waits in
                // _scopedStyleSheets until traversal reaches that node.
                if (styleSheet.Scope == null)
                {
                    styleSheetsNotInScope.Add(info);
                }
                else
                {
                    List<StyleSheetInfo> scopedStyleSheets;
                    if (!_scopedStyleSheets.TryGetValue(styleSheet.Scope, out scopedStyleSheets))
                    {
                        scopedStyleSheets = new List<StyleSheetInfo>();
                        _scopedStyleSheets[styleSheet.Scope] = scopedStyleSheets;
                    }

                    scopedStyleSheets.Add(info);
                }
            }

            // _currentNestingLevel is still 0 here, so unscoped author sheets rank below any
            // scoped sheet for normal declarations with the same origin.
            _styleSheetsInScope = new List<ScopedStyleSheets>() { new ScopedStyleSheets(styleSheetsNotInScope, _currentNestingLevel) };
        }

        /// <summary>
        /// Bit flags for the five pseudo-element kinds; All (31) means every kind has been seen, so
        /// scanning can stop.
        /// </summary>
        [Flags]
        private enum PossiblePseudoElements : byte
        {
            Before = 1,
            After = 2,
            FirstLetter = 4,
            FirstLine = 8,
            Selection = 16,
            All = Before | After | FirstLetter | FirstLine | Selection
        }

        #region DeclarationInfo struct
        /// <summary>
        /// One declared value for a single property, together with the data the cascade sorts by:
        /// origin, scope level and selector specificity.
        /// </summary>
        public struct DeclarationInfo
        {
            public readonly SinglePropertyDefinitionBase Definition;
            public readonly DeclarationOrigin Origin;
            public readonly int ScopeLevel;
            public readonly SelectorSpecificity Specificity;
            public readonly object Value;

            public DeclarationInfo(SinglePropertyDefinitionBase definition, object value, DeclarationOrigin origin, SelectorSpecificity specificity, int scopeLevel)
            {
                this.Definition = definition;
                this.Origin = origin;
                this.ScopeLevel = scopeLevel;
                this.Specificity = specificity;
                this.Value = value;
            }

            /// <summary>
            /// Debugging text in the form "name: value; from origin; specificity - " followed by
            /// the specificity's own text.
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0}: {1}; from {2}; specificity - {3}", this.Definition.Name, this.Value, this.Origin, this.Specificity);
            }
        }
        #endregion // DeclarationInfo struct

        #region DeclarationInfoComparer class
        /// <summary>
        /// Orders declarations from lowest to highest precedence, so after sorting, the last entry
        /// for a property is the one GetCascadedValues keeps.
        /// </summary>
        private class DeclarationInfoComparer : IComparer<DeclarationInfo>
        {
            public static readonly DeclarationInfoComparer Instance = new DeclarationInfoComparer();

            private DeclarationInfoComparer()
            {
            }

            public int Compare(DeclarationInfo x, DeclarationInfo y)
            {
                // Larger numeric origin values sort first. For example, with x.Origin 3 and
                // y.Origin 1, ret is -2 and x comes earlier, leaving the smaller-valued origin
                // last, where it wins.
                int ret = (int)y.Origin - (int)x.Origin;
                if (ret != 0)
                {
                    return ret;
                }

                // This point is only reached with equal origins, so testing x alone decides for
                // both. Important entries sort deeper scopes first, so the shallowest scope ends
                // last and wins. Normal entries do the reverse: levels 0 and 3 sort as 0 then 3,
                // so the level-3 value wins.
                if (x.Origin.IsImportant())
                {
                    // Swap for important declarations
                    ret = y.ScopeLevel.CompareTo(x.ScopeLevel);
                }
                else
                {
                    ret = x.ScopeLevel.CompareTo(y.ScopeLevel);
                }

                if (ret != 0)
                {
                    return ret;
                }

                // Lower specificity sorts first, so higher specificity ends later and wins. A full
                // tie returns 0 and leaves the relative order to the sort routine.
                ret = x.Specificity.CompareTo(y.Specificity);
                if (ret != 0)
                {
                    return ret;
                }

                return 0;
            }
        }
        #endregion // DeclarationInfoComparer class

        #region PossiblePseudoElementRuleVisitor class
        /// <summary>
        /// Scans a sheet's rules for pseudo-element selectors, following allowed imports and media
        /// blocks, and records each kind found in the cascader's _possiblePseudoElements.
        /// </summary>
        private class PossiblePseudoElementRuleVisitor : RuleVisitor
        {
            private readonly CSSCascader _cascader;

            public PossiblePseudoElementRuleVisitor(CSSCascader cascader)
            {
                _cascader = cascader;
            }

            /// <summary>
            /// Imported sheets are scanned only when they are loaded and their media matches the
            /// cascade's media context, the same test AddDeclaredValuesVisitor applies later.
            /// </summary>
            public override void VisitImportRule(ImportRule rule)
            {
                if (rule.StyleSheet != null && rule.Media.IsMediaAllowed(_cascader._context.MediaContext))
                {
                    _cascader.OnStyleSheetIncluded(rule.StyleSheet);
                }
            }

            public override void VisitMediaRule(MediaRule rule)
            {
                if (rule.Media.IsMediaAllowed(_cascader._context.MediaContext))
                {
                    foreach (Rule r in rule.Rules)
                    {
                        r.Accept(this);
                        // Stops early once every kind is flagged, since further rules cannot add
                        // anything.
                        if (_cascader._possiblePseudoElements == PossiblePseudoElements.All)
                        {
                            break;
                        }
                    }
                }
            }

            /// <summary>
            /// Only the selector is inspected, not the declarations, so a ::before rule without
            /// content still sets its flag.
            /// </summary>
            public override void VisitStyleRule(StyleRule rule)
            {
                rule.Selector.Accept(_cascader._possiblePseudoElementSelectorVisitor);
            }
        }
        #endregion // PossiblePseudoElementRuleVisitor class

        #region PossiblePseudoElementSelectorVisitor class
        /// <summary>
        /// Walks every part of a selector. Pseudo-element types other than the five in the switch
        /// set no flag.
        /// </summary>
        private class PossiblePseudoElementSelectorVisitor : SelectorWalker
        {
            private readonly CSSCascader _cascader;

            public PossiblePseudoElementSelectorVisitor(CSSCascader cascader)
            {
                _cascader = cascader;
            }

            public override void VisitPseudoElementSelector(PseudoElementSelector selector)
            {
                switch (selector.Type)
                {
                    case PseudoElementType.FirstLine:
                        _cascader.OnPseudoElementStyled(PossiblePseudoElements.FirstLine);
                        break;

                    case PseudoElementType.FirstLetter:
                        _cascader.OnPseudoElementStyled(PossiblePseudoElements.FirstLetter);
                        break;

                    case PseudoElementType.Before:
                        _cascader.OnPseudoElementStyled(PossiblePseudoElements.Before);
                        break;

                    case PseudoElementType.After:
                        _cascader.OnPseudoElementStyled(PossiblePseudoElements.After);
                        break;

                    case PseudoElementType.Selection:
                        _cascader.OnPseudoElementStyled(PossiblePseudoElements.Selection);
                        break;
                }
            }
        }
        #endregion // PossiblePseudoElementSelectorVisitor class

        #region AddDeclaredValuesVisitor class
        /// <summary>
        /// Collects the declarations of every rule that matches Element (and PseudoElementType)
        /// into Declarations, tagging each with the current origins and ScopeLevel. The cascader
        /// sets all of these properties before each pass over a sheet.
        /// </summary>
        private class AddDeclaredValuesVisitor : RuleVisitor
        {
            private readonly CSSCascader _owner;

            public AddDeclaredValuesVisitor(CSSCascader owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Gets or sets the declarations that need cascading.
            /// </summary>
            public List<DeclarationInfo> Declarations
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the the element whose declared values should be found.
            /// </summary>
            public HtmlNode Element
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the origin to use for important declarations.
            /// </summary>
            public DeclarationOrigin OriginImportant
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the origin to use for non-important declarations.
            /// </summary>
            public DeclarationOrigin OriginNormal
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the pseudo element type of the element start that should be found.
            /// </summary>
            public PseudoElementType? PseudoElementType
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the current nesting level when processing the nested at-rules.
            /// </summary>
            public int ScopeLevel
            {
                get;
                set;
            }

            /// <summary>
            /// Rule kinds without element declarations (charset, font-face, namespace, page and any
            /// other kind reaching DefaultVisit) contribute nothing.
            /// </summary>
            public override void DefaultVisit(Rule rule)
            {
            }

            public override void VisitCharsetRule(CharsetRule rule)
            {
            }

            public override void VisitFontFaceRule(FontFaceRule rule)
            {
            }

            /// <summary>
            /// Recurses into every rule of the imported sheet, not its filtered index, with the
            /// same origins and scope level as the importing sheet.
            /// </summary>
            public override void VisitImportRule(ImportRule rule)
            {
                if (rule.StyleSheet == null || !rule.Media.IsMediaAllowed(_owner._context.MediaContext))
                {
                    return;
                }

                foreach (Rule r in rule.StyleSheet.Rules)
                {
                    r.Accept(this);
                }
            }

            /// <summary>
            /// The nested rules of a disallowed media block are skipped entirely.
            /// </summary>
            public override void VisitMediaRule(MediaRule rule)
            {
                if (!rule.Media.IsMediaAllowed(_owner._context.MediaContext))
                {
                    return;
                }

                foreach (Rule r in rule.Rules)
                {
                    r.Accept(this);
                }
            }

            public override void VisitNamespaceRule(NamespaceRule rule)
            {
            }

            public override void VisitPageRule(PageRule rule)
            {
            }

            /// <summary>
            /// DoesApplyTo reports the specificity of the matching selector. Each declaration is
            /// then handed to its property's AddDeclaredValues, which decides which entries to add
            /// to the list.
            /// </summary>
            public override void VisitStyleRule(StyleRule rule)
            {
                SelectorSpecificity specificity;
                if (rule.Selector.DoesApplyTo(new SelectorQueryInfo(rule.ParentStyleSheet, this.Element, this.PseudoElementType), out specificity))
                {
                    foreach (StyleDeclaration declaration in rule.Style)
                    {
                        _owner._context.GetProperty(declaration.Name).AddDeclaredValues(
                            this.Declarations,
                            declaration.Value,
                            declaration.IsImportant ? this.OriginImportant : this.OriginNormal,
                            specificity,
                            this.ScopeLevel);
                    }
                }
            }
        }
        #endregion // AddDeclaredValuesVisitor class

        #region ComputedStyleInfo struct
        /// <summary>
        /// Cache key for reusing a computed style: two elements share one only when their parent
        /// style is the same instance and their cascaded-value dictionaries hold equal entries.
        /// </summary>
        internal struct ComputedStyleInfo
        {
            private readonly Dictionary<string, object> _cascadedValues;
            private readonly CSSComputedStyle _parentStyle;
            /// <summary>
            /// Computed once in the constructor because the struct serves as a dictionary key, so
            /// the cascaded dictionary must not change after the key is built.
            /// </summary>
            private readonly int _hashCode;

            public ComputedStyleInfo(CSSComputedStyle parentStyle, Dictionary<string, object> cascadedValues)
            {
                _parentStyle = parentStyle;
                _cascadedValues = cascadedValues;
                _hashCode = GetHashCode(_parentStyle, _cascadedValues);
            }

            public override bool Equals(object obj)
            {
                if (!(obj is ComputedStyleInfo))
                {
                    return false;
                }

                ComputedStyleInfo other = (ComputedStyleInfo)obj;
                // Parent styles are compared by reference, not by value.
                if (!object.ReferenceEquals(_parentStyle, other._parentStyle))
                {
                    return false;
                }

                // This also covers two null dictionaries, which arise for nodes that are not
                // elements.
                if (object.ReferenceEquals(_cascadedValues, other._cascadedValues))
                {
                    return true;
                }

                if (_cascadedValues == null || other._cascadedValues == null)
                {
                    return false;
                }

                if (_cascadedValues.Count != other._cascadedValues.Count)
                {
                    return false;
                }

                // With equal counts, every key present with an equal value means both dictionaries
                // hold the same entries; values are compared with object.Equals.
                foreach (KeyValuePair<string, object> kvp in _cascadedValues)
                {
                    object otherValue;
                    if (!other._cascadedValues.TryGetValue(kvp.Key, out otherValue) ||
                        !object.Equals(kvp.Value, otherValue))
                    {
                        return false;
                    }
                }

                return true;
            }

            public override int GetHashCode()
            {
                return _hashCode;
            }

            /// <summary>
            /// XOR of the parent's hash, the entry count and each key's hash. Values are left out,
            /// so dictionaries that differ only in values collide and Equals separates them, and
            /// XOR makes the result independent of key order.
            /// </summary>
            public static int GetHashCode(CSSComputedStyle parentStyle, Dictionary<string, object> cascadedValues)
            {
                int hashCode = parentStyle == null ? 0 : parentStyle.GetHashCode();
                if (cascadedValues != null)
                {
                    hashCode ^= cascadedValues.Count;
                    foreach (string propertyName in cascadedValues.Keys)
                    {
                        hashCode ^= propertyName.GetHashCode();
                    }
                }

                return hashCode;
            }
        }
        #endregion // ComputedStyleInfo struct

        #region CounterScope class
        /// <summary>
        /// The counters created within one node's finalization scope. The dictionary is created on
        /// the first GetCounter call, so a scope without counters allocates nothing.
        /// </summary>
        private class CounterScope
        {
            private Dictionary<string, Counter> _counters;

            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
            public Counter GetCounter(string counterName)
            {
                if (_counters == null)
                {
                    _counters = new Dictionary<string, Counter>();
                }

                Counter counter;
                if (!_counters.TryGetValue(counterName, out counter))
                {
                    _counters[counterName] = counter = new Counter();
                }

                return counter;
            }

            /// <summary>
            /// Looks the counter up without creating anything.
            /// </summary>
            public bool TryGetCounter(string counterName, out Counter counter)
            {
                if (_counters == null)
                {
                    counter = null;
                    return false;
                }

                return _counters.TryGetValue(counterName, out counter);
            }
        }
        #endregion // CounterScope class

        #region Counter class
        private class Counter
        {
            public int Value
            {
                get;
                set;
            }
        }
        #endregion // Counter class

        #region ScopedStyleSheets struct
        /// <summary>
        /// A group of sheets together with the nesting level their declarations are tagged with.
        /// </summary>
        private struct ScopedStyleSheets
        {
            public readonly int ScopeLevel;
            public readonly List<StyleSheetInfo> StyleSheets;

            public ScopedStyleSheets(List<StyleSheetInfo> styleSheets, int scopeLevel)
            {
                this.ScopeLevel = scopeLevel;
                this.StyleSheets = styleSheets;
            }
        }
        #endregion // ScopedStyleSheets struct

        #region StyleSheetInfo class
        /// <summary>
        /// Pairs a sheet with a per-element-name rule index, so matching only tries rules that
        /// could apply to an element with that name.
        /// </summary>
        private class StyleSheetInfo
        {
            private readonly CSSCascader _cascader;
            /// <summary>
            /// Maps an element name (case-insensitive) to the sheet's styling rules, in sheet
            /// order, that either name it in their subject or have no name filter.
            /// </summary>
            private readonly Dictionary<string, List<Rule>> _filteredRules;
            /// <summary>
            /// Styling rules without a name filter, in sheet order; used for element names that no
            /// rule's subject mentions.
            /// </summary>
            private readonly List<Rule> _unfilteredRules;
            private readonly CSSStyleSheet _styleSheet;

            public StyleSheetInfo(CSSCascader cascader, CSSStyleSheet styleSheet)
            {
                _cascader = cascader;
                _styleSheet = styleSheet;
                _filteredRules = new Dictionary<string, List<Rule>>(StringComparer.InvariantCultureIgnoreCase);
                _unfilteredRules = new List<Rule>();
                SelectorFilteringRulePopulator.Populate(this);
            }

            /// <summary>
            /// Replays the indexed rules for the visitor's current Element through the shared
            /// AddDeclaredValuesVisitor. Example: with rules 'p {}', 'div p, span {}' and '* {}', a
            /// p element gets rules 1, 2 and 3; a span gets 2 and 3; a div, which no subject names,
            /// gets only 3.
            /// </summary>
            public void AddDeclaredValuesFromSheet()
            {
                List<Rule> rules;
                if (_filteredRules.TryGetValue(_cascader._addDeclaredValuesVisitor.Element.OriginalName, out rules))
                {
                    foreach (Rule r in rules)
                    {
                        r.Accept(_cascader._addDeclaredValuesVisitor);
                    }
                }
                else
                {
                    foreach (Rule r in _unfilteredRules)
                    {
                        r.Accept(_cascader._addDeclaredValuesVisitor);
                    }
                }
            }

            #region SelectorFilteringRulePopulator class
            /// <summary>
            /// Collects element names from the subject part of each top-level style rule's
            /// selector. Descendant and sibling combinators follow only their right-hand side and
            /// pseudo-elements only their base, so 'div p' is filed under 'p' alone.
            /// </summary>
            private class SelectorFilteringRulePopulator : SelectorVisitor
            {
                private readonly HashSet<string> _allElementNameFilters;
                /// <summary>
                /// Reset to true for each rule; a universal or namespaced type selector clears it,
                /// meaning the rule must be tried on every element.
                /// </summary>
                private bool _canUseRuleFilters;
                private readonly StyleSheetInfo _owner;
                private HashSet<string> _ruleFilters;

                public SelectorFilteringRulePopulator(StyleSheetInfo owner)
                {
                    _owner = owner;
                    _allElementNameFilters = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                    _ruleFilters = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                }

                public override void VisitDescendantCombinatorSelector(DescendantCombinatorSelector selector)
                {
                    selector.DescendantSelector.Accept(this);
                }

                public override void VisitPseudoElementSelector(PseudoElementSelector selector)
                {
                    selector.BaseSelector.Accept(this);
                }

                public override void VisitSelectorGroup(SelectorGroup selector)
                {
                    foreach (var subSelector in selector.Selectors)
                    {
                        subSelector.Accept(this);
                    }
                }

                public override void VisitSiblingCombinatorSelector(SiblingCombinatorSelector selector)
                {
                    selector.NextSelector.Accept(this);
                }

                public override void VisitSimpleSelectorSequence(SimpleSelectorSequence selector)
                {
                    foreach (var subSelector in selector.Components)
                    {
                        subSelector.Accept(this);
                    }
                }

                /// <summary>
                /// A type selector with a namespace prefix puts the whole rule in the unfiltered
                /// set.
                /// </summary>
                public override void VisitTypeSelector(TypeSelector selector)
                {
                    if (selector.NamespacePrefix == null)
                    {
                        _allElementNameFilters.Add(selector.ElementName);
                        _ruleFilters.Add(selector.ElementName);
                    }
                    else
                    {
                        _canUseRuleFilters = false;
                    }
                }

                public override void VisitUniversalSelector(UniversalSelector selector)
                {
                    _canUseRuleFilters = false;
                }

                public static void Populate(StyleSheetInfo info)
                {
                    new SelectorFilteringRulePopulator(info).Populate();
                }

                /// <summary>
                /// Builds both indexes. A style rule gets a name filter only when filtering stayed
                /// allowed and at least one name was found, so selectors such as '.x' or 'p, *'
                /// remain unfiltered.
                /// </summary>
                public void Populate()
                {
                    Dictionary<Rule, HashSet<string>> ruleToElementFilters = new Dictionary<Rule, HashSet<string>>();
                    foreach (StyleRule styleRule in _owner._styleSheet.Rules.OfType<StyleRule>())
                    {
                        _canUseRuleFilters = true;
                        _ruleFilters.Clear();

                        styleRule.Selector.Accept(this);

                        if (_canUseRuleFilters && _ruleFilters.Count > 0)
                        {
                            ruleToElementFilters.Add(styleRule, new HashSet<string>(_ruleFilters, StringComparer.OrdinalIgnoreCase));
                        }
                    }

                    // A lazy query that is re-run for each element name; only rules whose
                    // CanStyleElements is true enter either index.
                    IEnumerable<Rule> potentialRules = from r in _owner._styleSheet.Rules where r.CanStyleElements select r;

                    foreach (string elementName in _allElementNameFilters)
                    {
                        List<Rule> rules = new List<Rule>();
                        foreach (Rule r in potentialRules)
                        {
                            HashSet<string> elementNames;
                            // Unfiltered rules go into every name's list, and filtered rules only
                            // into the lists of names in their own set.
                            if (!ruleToElementFilters.TryGetValue(r, out elementNames) ||
                                elementNames.Contains(elementName))
                            {
                                rules.Add(r);
                            }
                        }

                        _owner._filteredRules.Add(elementName, rules);
                    }

                    // Only top-level style rules can carry filters, so other rule kinds that can
                    // style elements always land here as well.
                    foreach (Rule r in potentialRules)
                    {
                        if (!ruleToElementFilters.ContainsKey(r))
                        {
                            _owner._unfilteredRules.Add(r);
                        }
                    }
                }
            }
            #endregion // SelectorFilteringRulePopulator class
        }
        #endregion // StyleSheetInfo class

        /// <summary>
        /// Yields counterName's value from every enclosing scope that defines it, outermost first.
        /// An invalid name yields a single 0, and a valid name that no scope has yields nothing.
        /// Example: an outer scope with c=1 and an inner one with c=3 give 1, then 3.
        /// </summary>
        public IEnumerable<int> GetCounterValues(string counterName)
        {
            if (!CSSUtilities.IsValidCounterName(counterName))
            {
                yield return 0;
                yield break;
            }

            // A Stack enumerates innermost first, so Reverse gives outermost-first order.
            foreach (CounterScope scope in _parentCounterScopes.Reverse())
            {
                Counter counter;
                if (scope.TryGetCounter(counterName, out counter))
                {
                    yield return counter.Value;
                }
            }
        }

        public CSSCascadeContext Context
        {
            get { return _context; }
        }

        /// <summary>
        /// Together with the two properties below, this holds the style, parent style and element
        /// of the computation in progress. PerformComputation and the finalize pass set them while
        /// property code runs with this cascader.
        /// </summary>
        public CSSComputedStyleBase FinalizingComputedStyle
        {
            get;
            private set;
        }

        public CSSComputedStyleBase FinalizingComputedStyleParent
        {
            get;
            private set;
        }

        public HtmlNode FinalizingElement
        {
            get;
            private set;
        }

        /// <summary>
        /// Nesting depth of open quotes, changed only through IncrementQuoteLevel and
        /// DecrementQuoteLevel.
        /// </summary>
        public int CurrentQuoteLevel
        {
            get;
            private set;
        }

        /// <summary>
        /// Reduces style to the declarations that change computedStyle, applies them to
        /// computedStyle, merges the rest into shorthands and adds them as the element's style
        /// attribute. Returns false and adds no attribute when nothing is left. The style block is
        /// changed in place.
        /// </summary>
        public bool ApplyStyleAttributeDeclarationBlock(HtmlNode element, CSSComputedStyleBase computedStyle, StyleDeclarationBlock style)
        {
            PerformComputation(element, computedStyle, delegate()
            {
                // Sort the style declarations by order of occurrence in the property table. This is not strictly needed but 
                // makes checks later on deterministic (otherwise it is ordered by the style attribute authoring order).
                IOrderedEnumerable<int> declarations = Enumerable.Range(0, style.Count).OrderBy(i =>
                    {
                        // OrderBy is stable, so unknown names (int.MaxValue) and ties keep
                        // authoring order. The query is lazy and runs in the foreach, and style is
                        // not changed until after that loop, so the indices stay valid.
                        SinglePropertyDefinitionBase p = _context.GetSingleProperty(style[i].Name);
                        return p == null ? int.MaxValue : p.IndexInPropertyTable;
                    });

                // Check which declarations in the style attribute are semantically correct and have a different value than the one 
                // in the computed style. We need to finalize the attribute values (e.g. a name prefix on a color value may not exist).
                List<int> indicesToRemove = new List<int>();
                foreach (int declarationIndex in declarations)
                {
                    StyleDeclaration declaration = style[declarationIndex];
                    SinglePropertyDefinitionBase property = _context.GetSingleProperty(declaration.Name);
                    if (property == null)
                    {
                        indicesToRemove.Add(declarationIndex);
                        continue;
                    }

                    // "initial" in any case maps to the property's initial computed value;
                    // anything else is computed from the raw value, and null means it could not be
                    // computed.
                    object computedValue = StringComparer.InvariantCultureIgnoreCase.Equals(declaration.Value, "initial") ?
                        property.GetComputedInitialValue(this) : property.GetComputedValueFromRaw(this, declaration.Value);
                    if (computedValue == null)
                    {
                        indicesToRemove.Add(declarationIndex);
                        continue;
                    }

                    // With no current value, the initial value is the baseline, so a declaration
                    // equal to the initial value is dropped as well.
                    object originalValue = computedStyle.GetValue(property.Name) ?? property.GetComputedInitialValue(this);
                    if (CSSValueEqualityComparer.Instance.Equals(computedValue, originalValue))
                    {
                        indicesToRemove.Add(declarationIndex);
                        continue;
                    }

                    // The value is applied immediately, so a later declaration of the same
                    // property in this loop compares against it.
                    computedStyle.SetValue(property.Name, computedValue);
                }

                // Remove the declarations that are already present in the computed style and merge the result.
                if (indicesToRemove.Count != 0)
                {
                    // When every declaration is removed, Clear replaces the removal one index at a
                    // time.
                    if (indicesToRemove.Count == style.Count)
                    {
                        style.Clear();
                    }
                    else
                    {
                        // Sorting ascending and then removing from the end keeps the lower indices
                        // valid; for example, [4, 1] sorts to [1, 4], and 4 is removed before 1.
                        indicesToRemove.Sort();
                        for (int i = indicesToRemove.Count - 1; i >= 0; i--)
                        {
                            style.RemoveAt(indicesToRemove[i]);
                        }

                        indicesToRemove.Clear();
                    }
                }
            });

            if (style.Count == 0)
            {
                return false;
            }

            // Runs outside PerformComputation; MergeProperties saves and restores
            // FinalizingComputedStyle itself.
            this.MergeProperties(style, computedStyle);

            // Add the style declarations to the HTML element's style attribute.
            element.Attributes.Add("style", style.ToString());
            return true;
        }

        /// <summary>
        /// The specified-value pass must finish first, because finalization reads each node's
        /// ComputedStyle and pseudo-element styles. The reuse cache serves only that first pass.
        /// </summary>
        public void Cascade()
        {
            this.GetSpecifiedValuesRecursive(_document.DocumentNode, null);
            _sharedComputedStyles.Clear();
            this.FinalizeComputedStylesRecursive(_document.DocumentNode);
        }

        /// <summary>
        /// Computes one raw value for property as if it were being finalized on element with
        /// computedStyle, and returns whatever the property computes, which may be null.
        /// </summary>
        public object ComputeProperty(HtmlNode element, CSSComputedStyleBase computedStyle, SinglePropertyDefinitionBase property, object rawValue)
        {
            object value = null;
            PerformComputation(element, computedStyle, delegate()
            {
                value = property.GetComputedValueFromRaw(this, rawValue);
            });

            return value;
        }

        public void DecrementQuoteLevel()
        {
            this.CurrentQuoteLevel--;
        }

        /// <summary>
        /// Finalizes one element's existing computed style in its own context, and does nothing
        /// when the element has none. No counter scope is pushed here.
        /// </summary>
        public void FinalizeComputedStyle(HtmlNode element)
        {
            if (element.ComputedStyle == null)
            {
                return;
            }

            PerformComputation(element, element.ComputedStyle, delegate()
            {
                element.ComputedStyle.FinalizeComputedValues(this);
            });
        }

        /// <summary>
        /// Returns the precedence-sorted declared values reduced to the winning value per property
        /// name. The result is null for non-element nodes and for ::before or ::after without a
        /// content declaration.
        /// </summary>
        public Dictionary<string, object> GetCascadedValues(HtmlNode element, PseudoElementType? pseudoElementType = null)
        {
            return this.GetCascadedValues(this.GetDeclaredValues(element, pseudoElementType));
        }

        /// <summary>
        /// Returns the value from the innermost scope that defines counterName. If no scope does, a
        /// counter starting at 0 is created in the innermost scope, acting as an implicit reset,
        /// and 0 is returned. With no scopes (outside finalization) or an invalid name, the result
        /// is 0.
        /// </summary>
        public int GetCounterValue(string counterName)
        {
            if (_parentCounterScopes.Count == 0 ||
                !CSSUtilities.IsValidCounterName(counterName))
            {
                return 0;
            }

            foreach (CounterScope scope in _parentCounterScopes)
            {
                Counter counter;
                if (scope.TryGetCounter(counterName, out counter))
                {
                    return counter.Value;
                }
            }

            return _parentCounterScopes.Peek().GetCounter(counterName).Value;
        }

        /// <summary>
        /// Adds incrementValue (1 when null) to the innermost defining scope's counter, first
        /// creating one in the innermost scope if none exists. Example: no scope has 'c' and
        /// incrementValue is null, so the top scope gets c = 1; a second call makes it 2. Does
        /// nothing with no scopes or an invalid name.
        /// </summary>
        public void IncrementCounter(string counterName, int? incrementValue)
        {
            if (_parentCounterScopes.Count == 0 ||
                !CSSUtilities.IsValidCounterName(counterName))
            {
                return;
            }

            int effectiveIncrementValue = incrementValue ?? 1;
            foreach (CounterScope scope in _parentCounterScopes)
            {
                Counter counter;
                if (scope.TryGetCounter(counterName, out counter))
                {
                    counter.Value += effectiveIncrementValue;
                    return;
                }
            }

            _parentCounterScopes.Peek().GetCounter(counterName).Value += effectiveIncrementValue;
        }

        public void IncrementQuoteLevel()
        {
            this.CurrentQuoteLevel++;
        }

        /// <summary>
        /// Exposes computedStyle as FinalizingComputedStyle while merging and restores the previous
        /// value even if merging throws, so it can run inside another computation.
        /// </summary>
        public void MergeProperties(StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
        {
            CSSComputedStyleBase parentStyle = FinalizingComputedStyle;
            try
            {
                FinalizingComputedStyle = computedStyle;
                MergePropertiesCore(style, computedStyle);
            }
            finally
            {
                FinalizingComputedStyle = parentStyle;
            }
        }

        /// <summary>
        /// Lets each longhand try to fold into a shorthand, then collapses border-top,
        /// border-right, border-bottom and border-left into one border declaration when all four
        /// have equal values and importance. Example: four side declarations each of 1px solid
        /// black, none important, become a single border declaration inserted at index 0.
        /// </summary>
        private void MergePropertiesCore(StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
        {
            int countOfBorderSubPropertyDeclarations = 0;
            object[] singleBorderValueToMerge = null;
            bool singleBorderIsImportant = false;
            for (int i = 0; i < style.Count; i++)
            {
                StyleDeclaration declaration = style[i];
                this.TryMergeSinglePropertyDeclaration(style, computedStyle, ref declaration);
                // Only declarations whose value, possibly after merging, is an object[] go on to
                // the border check.
                object[] sideValues = declaration.Value as object[];
                if (sideValues == null) 
                {
                    continue; // Has been merged successfully.
                }

                PropertyDefinitionBase property = _context.GetProperty(declaration.Name);

                // The border-[side] properties are merged into a single border declaration here;
                // the order in which they appear needs to be considered.
                if (property != CSSPropertyTable.BorderTop && property != CSSPropertyTable.BorderRight && 
                    property != CSSPropertyTable.BorderBottom && property != CSSPropertyTable.BorderLeft)
                {
					continue;
                }

                // The first side seen sets the reference value and importance. A later mismatch
                // sets the reference to null, and since only the first side ever assigns a
                // non-null value, it then stays null.
                if (countOfBorderSubPropertyDeclarations == 0)
                {
                    singleBorderValueToMerge = sideValues;
                    singleBorderIsImportant = declaration.IsImportant;
                }
                else
                {
                    if (singleBorderIsImportant != declaration.IsImportant || 
                        !CSSValueEqualityComparer.Instance.Equals(sideValues, singleBorderValueToMerge))
                    {
                        singleBorderValueToMerge = null;
                    }
                }

                countOfBorderSubPropertyDeclarations++;
            }

            // Requires exactly four side declarations; if only some sides are present, nothing is
            // collapsed.
            if (countOfBorderSubPropertyDeclarations == 4 && singleBorderValueToMerge != null)
            {
                style.Remove(CSSPropertyTable.BorderTop.Name);
                style.Remove(CSSPropertyTable.BorderRight.Name);
                style.Remove(CSSPropertyTable.BorderBottom.Name);
                style.Remove(CSSPropertyTable.BorderLeft.Name);
                style.Insert(0, new StyleDeclaration(CSSPropertyTable.Border.Name, singleBorderValueToMerge, singleBorderIsImportant));
            }
        }

        /// <summary>
        /// Attempts to merge the specified property with all of the belonging shorthand properties in an order in which they are defined in the property table.
        /// </summary>
        /// <param name="style">The containing style block.</param>
        /// <param name="computedStyle">The computed style to process.</param>
        /// <param name="declaration">The current declaration to merge among the shorthand properties which it belongs to.</param>
        private void TryMergeSinglePropertyDeclaration(StyleDeclarationBlock style, CSSComputedStyleBase computedStyle, ref StyleDeclaration declaration)
        {
            // An object[] value is already a multi-part value and is left alone.
            if (declaration.Value is object[]) 
            {
                return;
            }

            SinglePropertyDefinitionBase singleProperty = _context.GetSingleProperty(declaration.Name);
            if (!singleProperty.IsInShorthandProperty)
            {
                return;
            }

            // Shorthands are tried in the order GetOwningShorthandProperties returns them. The
            // first successful merge replaces the caller's local declaration, which is how
            // MergePropertiesCore then sees the shorthand's value.
            foreach (ShorthandPropertyDefinitionBase shorthand in singleProperty.GetOwningShorthandProperties())
            {
                StyleDeclaration merged = shorthand.TryMergeSubProperties(this, style, computedStyle);
                if (merged != null)
                {
                    declaration = merged;
                    break;
                }
            }
        }

        /// <summary>
        /// Always sets the counter in the innermost scope, creating it there if needed, to
        /// resetValue or 0, so an outer counter of the same name is shadowed rather than changed.
        /// An element's own style is finalized before its scope is pushed, so a reset made there
        /// lands in the parent's scope and stays visible to following siblings.
        /// </summary>
        public void ResetCounter(string counterName, int? resetValue)
        {
            if (_parentCounterScopes.Count == 0 ||
                !CSSUtilities.IsValidCounterName(counterName))
            {
                return;
            }

            _parentCounterScopes.Peek().GetCounter(counterName).Value = resetValue ?? 0;
        }

        /// <summary>
        /// Looks up a shared computed style with the same parent and cascaded values; when none
        /// exists, it creates one through the factory and caches it only if it reports IsSharable.
        /// The share count is incremented for every element that receives the style, whether new or
        /// reused.
        /// </summary>
        private CSSComputedStyle CreateComputedStyle(HtmlNode element, CSSComputedStyle parentStyle)
        {
            Dictionary<string, object> cascadedValues = this.GetCascadedValues(element);
            ComputedStyleInfo info = new ComputedStyleInfo(parentStyle, cascadedValues);

            CSSComputedStyle computedStyle;
            if (!_sharedComputedStyles.TryGetValue(info, out computedStyle))
            {
                computedStyle = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                if (computedStyle.IsSharable)
                {
                    _sharedComputedStyles[info] = computedStyle;
                }
            }

            computedStyle.IncrementShareCount();
            element.ComputedStyle = computedStyle;
            return computedStyle;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Larger method of readable logic.")]
        private Dictionary<string, Action<List<DeclarationInfo>, HtmlNode>> CreatePresentationalAttributeToDeclaredValueCallbacks()
        {
            // The dictionary uses _elementNameComparer, so in XML output "TABLE" finds no handler,
            // while in HTML output it does.
            return new Dictionary<string, Action<List<DeclarationInfo>, HtmlNode>>(_elementNameComparer)
            {
                { "acronym", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "bdo", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "big", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "center", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "dir", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "strike", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "tt", this.GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt },
                { "body", this.GetDeclaredValuesFromPresentationalAttributes_Body },
                { "caption", this.GetDeclaredValuesFromPresentationalAttributes_Caption },
                { "col", this.GetDeclaredValuesFromPresentationalAttributes_ColColGroup },
                { "colgroup", this.GetDeclaredValuesFromPresentationalAttributes_ColColGroup },
                { "div", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h1", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h2", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h3", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h4", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h5", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "h6", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "iframe", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "p", this.GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP },
                { "font", this.GetDeclaredValuesFromPresentationalAttributes_Font },
                { "hr", this.GetDeclaredValuesFromPresentationalAttributes_Hr },
                { "img", this.GetDeclaredValuesFromPresentationalAttributes_ImgObject },
                { "object", this.GetDeclaredValuesFromPresentationalAttributes_ImgObject },
                { "input", this.GetDeclaredValuesFromPresentationalAttributes_Input },
                { "li", this.GetDeclaredValuesFromPresentationalAttributes_Li },
                { "ol", this.GetDeclaredValuesFromPresentationalAttributes_OlUl },
                { "ul", this.GetDeclaredValuesFromPresentationalAttributes_OlUl },
                { "table", this.GetDeclaredValuesFromPresentationalAttributes_Table },
                { "tbody", this.GetDeclaredValuesFromPresentationalAttributes_TBodyTFootTHead },
                { "tfoot", this.GetDeclaredValuesFromPresentationalAttributes_TBodyTFootTHead },
                { "thead", this.GetDeclaredValuesFromPresentationalAttributes_TBodyTFootTHead },
                { "td", this.GetDeclaredValuesFromPresentationalAttributes_TdTh },
                { "th", this.GetDeclaredValuesFromPresentationalAttributes_TdTh },
                { "tr", this.GetDeclaredValuesFromPresentationalAttributes_Tr }
            };
        }

        /// <summary>
        /// A linear scan for a declaration of the content property, compared by definition
        /// reference.
        /// </summary>
        private static bool DoesContainContentProperty(List<DeclarationInfo> declarations)
        {
            for (int i = 0; i < declarations.Count; i++)
            {
                if (declarations[i].Definition == CSSPropertyTable.Content)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets FinalizingComputedStyle only for the duration of the call and clears it afterwards;
        /// null styles, such as absent pseudo-elements, are skipped.
        /// </summary>
        private void FinalizeComputedStyle(CSSComputedStyleBase computedStyle)
        {
            if (computedStyle == null)
            {
                return;
            }

            FinalizingComputedStyle = computedStyle;
            computedStyle.FinalizeComputedValues(this);
            FinalizingComputedStyle = null;
        }

        /// <summary>
        /// Finalizes the node's own style while the parent's counter scope is on top, then pushes
        /// this node's scope and finalizes ::before, ::first-letter, ::first-line and ::selection,
        /// then the children, and ::after last, so ::after sees counters changed by the children.
        /// FinalizingComputedStyleParent and FinalizingElement are restored on the way out.
        /// </summary>
        private void FinalizeComputedStylesRecursive(HtmlNode element)
        {
            // Save the current element being computed
            HtmlNode parentElement = FinalizingElement;
            FinalizingElement = element;

            FinalizeComputedStyle(element.ComputedStyle);
            // Pushed after the element's own style is finalized, so counter resets made by that
            // style land in the parent's scope.
            _parentCounterScopes.Push(new CounterScope());

            // Save the current computed style being computed
            CSSComputedStyleBase parentStyle = FinalizingComputedStyleParent;
            FinalizingComputedStyleParent = element.ComputedStyle;
            FinalizeComputedStyle(element.ComputedStyleForPseudoElementBefore);
            FinalizeComputedStyle(element.ComputedStyleForPseudoElementFirstLetter);
            FinalizeComputedStyle(element.ComputedStyleForPseudoElementFirstLine);
            FinalizeComputedStyle(element.ComputedStyleForPseudoElementSelection);

            if (element.HasChildNodes)
            {
                foreach (HtmlNode childNode in element.ChildNodes)
                {
                    this.FinalizeComputedStylesRecursive(childNode);
                }
            }

            FinalizeComputedStyle(element.ComputedStyleForPseudoElementAfter);
            FinalizingComputedStyleParent = parentStyle;
            _parentCounterScopes.Pop();

            // Restore the current element being computed
            FinalizingElement = parentElement;
        }

        /// <summary>
        /// Later entries overwrite earlier ones, so with the list sorted by precedence the last,
        /// winning declaration for each property is kept. An empty list gives an empty dictionary
        /// and a null list gives null.
        /// </summary>
        private Dictionary<string, object> GetCascadedValues(List<DeclarationInfo> declaredValues)
        {
            if (declaredValues == null)
            {
                return null;
            }

            var ret = new Dictionary<string, object>();
            foreach (DeclarationInfo info in declaredValues)
            {
                ret[info.Definition.Name] = info.Value;
            }

            return ret;
        }

        /// <summary>
        /// Gathers declarations in a fixed sequence: user-agent rules, presentational attributes,
        /// author sheets group by group with each group's scope level, then the inline style
        /// attribute. The final sort, not this sequence alone, decides precedence.
        /// </summary>
        private List<DeclarationInfo> GetDeclaredValues(HtmlNode element, PseudoElementType? pseudoElementType = null)
        {
            if (element.NodeType != HtmlNodeType.Element)
            {
                return null;
            }

            // The visitor writes into this list through its Declarations property.
            List<DeclarationInfo> declarations = new List<DeclarationInfo>();
            _addDeclaredValuesVisitor.Declarations = declarations;
            _addDeclaredValuesVisitor.PseudoElementType = pseudoElementType;
            _addDeclaredValuesVisitor.Element = element;
            _addDeclaredValuesVisitor.OriginImportant = DeclarationOrigin.ImportantUserAgent;
            _addDeclaredValuesVisitor.OriginNormal = DeclarationOrigin.NormalUserAgent;
            _addDeclaredValuesVisitor.ScopeLevel = 0;
            _userAgentStyleSheetInfo.AddDeclaredValuesFromSheet();

            // Presentational hints cannot apply for pseudo-elements.
            if (pseudoElementType == null)
            {
                // This must run before the loop over _styleSheetsInScope. The body handler can
                // insert a sheet into that list, which List enumeration would reject mid-loop;
                // done here, the new sheet already takes part in this element's author pass.
                this.GetDeclaredValuesFromPresentationalAttributes(declarations, element);
            }

            _addDeclaredValuesVisitor.OriginImportant = DeclarationOrigin.ImportantAuthor;
            _addDeclaredValuesVisitor.OriginNormal = DeclarationOrigin.NormalAuthor;
            // Groups run in list order: unscoped sheets at level 0 first, then each enclosing
            // scope from outermost to innermost.
            foreach (ScopedStyleSheets ssis in _styleSheetsInScope)
            {
                _addDeclaredValuesVisitor.ScopeLevel = ssis.ScopeLevel;
                foreach (StyleSheetInfo ssi in ssis.StyleSheets)
                {
                    ssi.AddDeclaredValuesFromSheet();
                }
            }

            // Style attributes are considered the most specific rule. 
            // For pseudo-elements, they do not clearly state how to apply them.
            if (pseudoElementType == null)
            {
                string inlineStyle = element.GetAttributeValue("style", null);
                if (inlineStyle != null)
                {
                    // Inline declarations get the highest specificity. Important ones use scope
                    // level 0, which ranks at least as high as any level among important entries;
                    // normal ones use the current depth, which is never below the level of any
                    // active scoped sheet.
                    StyleDeclarationBlock declarations2 = StyleSheetParser.ParseCSSAttribute(inlineStyle, null);
                    foreach (StyleDeclaration declaration in declarations2)
                    {
                        _context.GetProperty(declaration.Name).AddDeclaredValues(declarations, declaration.Value,
                            declaration.IsImportant ? DeclarationOrigin.ImportantAuthor : DeclarationOrigin.NormalAuthor,
                            SelectorSpecificity.Highest,
                            declaration.IsImportant ? 0 : _currentNestingLevel);
                    }
                }
            }
            else
            {
                // If content was not specified, the pseudo-element shouldn't be processed at all.
                switch (pseudoElementType.Value)
                {
                    case Selectors.PseudoElementType.Before:
                    case Selectors.PseudoElementType.After:
                        // Without a content declaration from any origin, ::before and ::after
                        // yield null, and the caller leaves that pseudo-element style unset.
                        if (!DoesContainContentProperty(declarations))
                        {
                            return null;
                        }

                        break;
                }
            }

            // Using CSS 2.1 14.2.1
            if (declarations.Count > 1)
            {
                // Skipped for zero or one entry, which are already in order; the comparer places
                // the winning entries last.
                Utilities.SortMergeGeneric(declarations, DeclarationInfoComparer.Instance);
            }

            return declarations;
        }

        /// <summary>
        /// Presentational handlers add NormalAuthor entries with zero specificity at scope level 0,
        /// so level-0 author rules with any specificity rank at or above them. Lookup is by
        /// OriginalName, and names without an entry add nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes(List<DeclarationInfo> declarations, HtmlNode element)
        {
            Action<List<DeclarationInfo>, HtmlNode> callback;
            if (_presentationalAttributeToDeclaredValueCallbacks.TryGetValue(element.OriginalName, out callback))
            {
                callback(declarations, element);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_AcronymBdoBigCenterDirStrikeTt(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // Only the dir attribute is mapped here, to the direction property as raw text.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string dir = element.GetAttributeValue("dir", null);
            if (dir != null)
            {
                CSSPropertyTable.Direction.AddDeclaredValues(declarations, dir, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Body(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // background becomes a url background-image. bgcolor and text are run through the
            // inline-style parser to get parsed values, and are dropped unless exactly one
            // declaration results.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string background = element.GetAttributeValue("background", null);
            if (background != null)
            {
                CSSPropertyTable.BackgroundImage.AddDeclaredValues(declarations, new UrlValue(background), DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string bgcolor = element.GetAttributeValue("bgcolor", null);
            if (bgcolor != null)
            {
                StyleDeclarationBlock pair = StyleSheetParser.ParseCSSAttribute("background-color: " + bgcolor, null);
                if (pair.Count == 1)
                {
                    string name = pair[0].Name;
                    _context.GetProperty(name).AddDeclaredValues(declarations, pair[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            string text = element.GetAttributeValue("text", null);
            if (text != null)
            {
                StyleDeclarationBlock pair = StyleSheetParser.ParseCSSAttribute("color: " + text, null);
                if (pair.Count == 1)
                {
                    CSSPropertyTable.Color.AddDeclaredValues(declarations, pair[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            // The link, alink and vlink colors become 'a:link', 'a:active' and 'a:visited' rules
            // in a generated sheet, not declarations on the body itself.
            StringBuilder sb = new StringBuilder();
            string alink = element.GetAttributeValue("alink", null);
            if (alink != null)
            {
                // Doubled braces are literal braces in AppendFormat, so alink set to 'red' gives
                // 'a:active { color: red; } '.
                sb.AppendFormat("a:active {{ color: {0}; }} ", alink);
            }

            string link = element.GetAttributeValue("link", null);
            if (link != null)
            {
                sb.AppendFormat("a:link {{ color: {0}; }} ", link);
            }

            string vlink = element.GetAttributeValue("vlink", null);
            if (vlink != null)
            {
                sb.AppendFormat("a:visited {{ color: {0}; }} ", vlink);
            }

            if (sb.Length != 0)
            {
                // This happens during GetDeclaredValues for the body, so the generated sheet leads
                // the level-0 author group for the body and every element cascaded after it.
                this.InsertStyleSheetAtTopOfDocument(StyleSheetParser.ParseCSSStyleSheet(new ParseContext(), sb.ToString(), null));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Caption(List<DeclarationInfo> declarations, HtmlNode element)
        {
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                // The value is lower-cased only for the comparison, and the attribute's own text
                // is passed on; other values such as 'center' add nothing.
                switch (align.ToLowerInvariant())
                {
                    case "left":
                    case "right":
                        CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
                        break;

                    case "top":
                    case "bottom":
                        CSSPropertyTable.CaptionSide.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
                        break;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_ColColGroup(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align, valign and width are passed to their properties as raw text, without parsing.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string valign = element.GetAttributeValue("valign", null);
            if (valign != null)
            {
                CSSPropertyTable.VerticalAlign.AddDeclaredValues(declarations, valign, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string width = element.GetAttributeValue("width", null);
            if (width != null)
            {
                CSSPropertyTable.Width.AddDeclaredValues(declarations, width, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_DivHxIFrameP(List<DeclarationInfo> declarations, HtmlNode element)
        {
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Font(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // color is parsed like an inline value, while face goes to font-family as written.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string color = element.GetAttributeValue("color", null);
            if (color != null)
            {
                StyleDeclarationBlock pair = StyleSheetParser.ParseCSSAttribute("color: " + color, null);
                if (pair.Count == 1)
                {
                    CSSPropertyTable.Color.AddDeclaredValues(declarations, pair[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            string face = element.GetAttributeValue("face", null);
            if (face != null)
            {
                CSSPropertyTable.FontFamily.AddDeclaredValues(declarations, face, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            // Only plain integers count; they are clamped to 1..7 and scaled from
            // NormalFontSizePoints. Example: size '9' clamps to 7 with factor 3, so a normal size
            // of 12pt gives 36pt; size '0' clamps to 1 with factor 0.55, giving 6.6pt.
            string size = element.GetAttributeValue("size", null);
            int sizeNumber;
            if (size != null && int.TryParse(size, out sizeNumber))
            {
                sizeNumber = Math.Max(1, Math.Min(sizeNumber, 7));
                double factor = 1;
                switch (sizeNumber)
                {
                    case 1:
                        factor = 0.55;
                        break;

                    case 2:
                        factor = 0.8;
                        break;

                    case 3:
                        factor = 1;
                        break;

                    case 4:
                        factor = 1.1;
                        break;

                    case 5:
                        factor = 1.5;
                        break;

                    case 6:
                        factor = 2;
                        break;

                    case 7:
                        factor = 3;
                        break;
                }

                CSSPropertyTable.FontSize.AddDeclaredValues(declarations, new DimensionValue(factor * _context.NormalFontSizePoints, "pt"), 
                    DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Hr(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // noshade sets height, color, border-width and background-color. A numeric size adds a
            // second height entry with the same origin, specificity and scope level.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;

            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            if (element.Attributes.Contains("noshade"))
            {
                CSSPropertyTable.Height.AddDeclaredValues(declarations, new DimensionValue(2, "px"), DeclarationOrigin.NormalAuthor, specificity, 0);
                CSSPropertyTable.Color.AddDeclaredValues(declarations, "gray", DeclarationOrigin.NormalAuthor, specificity, 0);
                CSSPropertyTable.BorderWidth.AddDeclaredValues(declarations, 0, DeclarationOrigin.NormalAuthor, specificity, 0);
                CSSPropertyTable.BackgroundColor.AddDeclaredValues(declarations, "gray", DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string size = element.GetAttributeValue("size", null);
            int sizeNumber;
            if (size != null && int.TryParse(size, out sizeNumber))
            {
                CSSPropertyTable.Height.AddDeclaredValues(declarations, new DimensionValue(sizeNumber, "px"), DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            // width takes a plain integer as pixels or an integer followed by % as a percentage;
            // '50%' gives 50 percent, while '50px' adds nothing.
            string width = element.GetAttributeValue("width", null);
            if (width != null)
            {
                int widthNumber;
                if (int.TryParse(width, out widthNumber))
                {
                    CSSPropertyTable.Width.AddDeclaredValues(declarations, new DimensionValue(widthNumber, "px"), DeclarationOrigin.NormalAuthor, specificity, 0);
                }
                else
                {
                    if (width.EndsWith("%") && int.TryParse(width.Substring(0, width.Length - 1), out widthNumber))
                    {
                        CSSPropertyTable.Width.AddDeclaredValues(declarations, new PercentValue(widthNumber), DeclarationOrigin.NormalAuthor, specificity, 0);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_ImgObject(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align maps to float, and a numeric border maps to a solid black border shorthand
            // that many pixels wide.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.Float.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string border = element.GetAttributeValue("border", null);
            int borderNumber;
            if (border != null && int.TryParse(border, out borderNumber))
            {
                CSSPropertyTable.Border.AddDeclaredValues(declarations, 
                    new object[]
                    {
                        new DimensionValue(borderNumber, "px"),
                        "solid",
                        "black", 
                    }, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string hspace = element.GetAttributeValue("hspace", null);
            string vspace = element.GetAttributeValue("vspace", null);
            if (hspace != null || vspace != null)
            {
                int hNumber;
                int vNumber;
                // The non-short-circuit | runs both TryParse calls, so both numbers are assigned,
                // and a missing or non-numeric side parses to 0. Example: hspace '5' alone gives
                // margin values 0px vertical and 5px horizontal.
                if (int.TryParse(hspace, out hNumber) | int.TryParse(vspace, out vNumber))
                {
                    CSSPropertyTable.Margin.AddDeclaredValues(declarations, 
                        new object[]
                        {
                            new DimensionValue(vNumber, "px"),
                            new DimensionValue(hNumber, "px")
                        }, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Input(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align maps to float.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.Float.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Li(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // type goes through GetListStyleTypeFromType before reaching list-style-type.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string type = element.GetAttributeValue("type", null);
            if (type != null)
            {
                string value = GetListStyleTypeFromType(type);
                CSSPropertyTable.ListStyleType.AddDeclaredValues(declarations, value, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_OlUl(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // compact counts by its presence alone and sets line-height to 80%.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            if (element.Attributes.Contains("compact"))
            {
                CSSPropertyTable.LineHeight.AddDeclaredValues(declarations, new PercentValue(80), DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string type = element.GetAttributeValue("type", null);
            if (type != null)
            {
                string value = GetListStyleTypeFromType(type);
                CSSPropertyTable.ListStyleType.AddDeclaredValues(declarations, value, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Table(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align maps to float, and bgcolor is parsed as a background-color value.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;

            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.Float.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string bgcolor = element.GetAttributeValue("bgcolor", null);
            if (bgcolor != null)
            {
                StyleDeclarationBlock styles = StyleSheetParser.ParseCSSAttribute("background-color: " + bgcolor, null);
                if (styles.Count == 1)
                {
                    string name = styles[0].Name;
                    _context.GetProperty(name).AddDeclaredValues(declarations, styles[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            string border = element.GetAttributeValue("border", null);
            int borderNumber;
            // A zero or non-integer border adds nothing. Otherwise the table gets a gray outset
            // border, and the top of _tablesHaveBorderAttribute, pushed as false for this table by
            // GetElementSpecifiedValues, becomes true so its cells add inset borders.
            if (border != null && int.TryParse(border, out borderNumber) && borderNumber != 0)
            {
                CSSPropertyTable.Border.AddDeclaredValues(declarations,
                    new object[]
                    {
                        new DimensionValue(borderNumber, "px"),
                        "outset",
                        "gray", 
                    }, DeclarationOrigin.NormalAuthor, specificity, 0);
                _tablesHaveBorderAttribute.Pop();
                _tablesHaveBorderAttribute.Push(true);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_TBodyTFootTHead(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align and valign are passed on as raw text.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string valign = element.GetAttributeValue("valign", null);
            if (valign != null)
            {
                CSSPropertyTable.VerticalAlign.AddDeclaredValues(declarations, valign, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_TdTh(List<DeclarationInfo> declarations, HtmlNode element)
        {
            SelectorSpecificity specificity = SelectorSpecificity.Zero;
            // A th gets a center text-align entry before any entry from its align attribute, and
            // both carry the same ranking data.
            if (element.Name == "th")
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, "center", DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            // A cell gets a 1px inset gray border when the innermost table being processed had a
            // non-zero border attribute.
            if (_tablesHaveBorderAttribute.Count != 0 && _tablesHaveBorderAttribute.Peek())
            {
                CSSPropertyTable.Border.AddDeclaredValues(declarations,
                    new object[]
                    {
                        new DimensionValue(1, "px"),
                        "inset",
                        "gray", 
                    }, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string bgcolor = element.GetAttributeValue("bgcolor", null);
            if (bgcolor != null)
            {
                StyleDeclarationBlock styles = StyleSheetParser.ParseCSSAttribute("background-color: " + bgcolor, null);
                if (styles.Count == 1)
                {
                    string name = styles[0].Name;
                    _context.GetProperty(name).AddDeclaredValues(declarations, styles[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            // height takes a plain integer as pixels or an integer followed by % as a percentage;
            // other forms are ignored.
            string height = element.GetAttributeValue("height", null);
            int heightNumber;
            if (height != null)
            {
                if (int.TryParse(height, out heightNumber))
                {
                    CSSPropertyTable.Height.AddDeclaredValues(declarations, new DimensionValue(heightNumber, "px"), DeclarationOrigin.NormalAuthor, specificity, 0);
                }
                else
                {
                    if (height.EndsWith("%") && int.TryParse(height.Substring(0, height.Length - 1), out heightNumber))
                    {
                        CSSPropertyTable.Height.AddDeclaredValues(declarations, new PercentValue(heightNumber), DeclarationOrigin.NormalAuthor, specificity, 0);
                    }
                }
            }

            // nowrap counts by its presence alone.
            if (element.Attributes.Contains("nowrap"))
            {
                CSSPropertyTable.WhiteSpace.AddDeclaredValues(declarations, "nowrap", DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string valign = element.GetAttributeValue("valign", null);
            if (valign != null)
            {
                CSSPropertyTable.VerticalAlign.AddDeclaredValues(declarations, valign, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string width = element.GetAttributeValue("width", null);
            if (width != null)
            {
                int widthNumber;
                if (int.TryParse(width, out widthNumber))
                {
                    CSSPropertyTable.Width.AddDeclaredValues(declarations, new DimensionValue(widthNumber, "px"), DeclarationOrigin.NormalAuthor, specificity, 0);
                }
                else
                {
                    if (width.EndsWith("%") && int.TryParse(width.Substring(0, width.Length - 1), out widthNumber))
                    {
                        CSSPropertyTable.Width.AddDeclaredValues(declarations, new PercentValue(widthNumber), DeclarationOrigin.NormalAuthor, specificity, 0);
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by callers.")]
        private void GetDeclaredValuesFromPresentationalAttributes_Tr(List<DeclarationInfo> declarations, HtmlNode element)
        {
            // align, bgcolor and valign are handled as for cells; rows map no border, height or
            // width attributes.
            SelectorSpecificity specificity = SelectorSpecificity.Zero;

            string align = element.GetAttributeValue("align", null);
            if (align != null)
            {
                CSSPropertyTable.TextAlign.AddDeclaredValues(declarations, align, DeclarationOrigin.NormalAuthor, specificity, 0);
            }

            string bgcolor = element.GetAttributeValue("bgcolor", null);
            if (bgcolor != null)
            {
                StyleDeclarationBlock styles = StyleSheetParser.ParseCSSAttribute("background-color: " + bgcolor, null);
                if (styles.Count == 1)
                {
                    string name = styles[0].Name;
                    _context.GetProperty(name).AddDeclaredValues(declarations, styles[0].Value, DeclarationOrigin.NormalAuthor, specificity, 0);
                }
            }

            string valign = element.GetAttributeValue("valign", null);
            if (valign != null)
            {
                CSSPropertyTable.VerticalAlign.AddDeclaredValues(declarations, valign, DeclarationOrigin.NormalAuthor, specificity, 0);
            }
        }

        /// <summary>
        /// The match is case-sensitive, so 'a' and 'A' map differently; any other text, such as
        /// 'disc', is returned unchanged for the property to interpret.
        /// </summary>
        private static string GetListStyleTypeFromType(string typeValue)
        {
            // values of this attribute: 1, a, A, i, I
            switch (typeValue)
            {
                case "1":
                    return "decimal";

                case "a":
                    return "lower-alpha";

                case "A":
                    return "upper-alpha";

                case "i":
                    return "lower-roman";

                case "I":
                    return "upper-roman";

                default:
                    return typeValue;
            }
        }

        /// <summary>
        /// For each pseudo-element kind that some rule mentions, cascades that kind on the element
        /// and stores a new computed style when the cascade yields values. These styles come
        /// straight from the factory, bypassing the reuse cache and the share count.
        /// </summary>
        private void GetPseudoElementSpecifiedValues(HtmlNode element)
        {
            Dictionary<string, object> cascadedValues;

            if (this.IsPseudoElementPossible(PossiblePseudoElements.Before))
            {
                cascadedValues = this.GetCascadedValues(element, PseudoElementType.Before);
                if (cascadedValues != null)
                {
                    element.ComputedStyleForPseudoElementBefore = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                }
            }

            if (this.IsPseudoElementPossible(PossiblePseudoElements.After))
            {
                cascadedValues = this.GetCascadedValues(element, PseudoElementType.After);
                if (cascadedValues != null)
                {
                    element.ComputedStyleForPseudoElementAfter = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                }
            }

            if (this.IsPseudoElementPossible(PossiblePseudoElements.FirstLetter))
            {
                cascadedValues = this.GetCascadedValues(element, PseudoElementType.FirstLetter);
                if (cascadedValues != null)
                {
                    element.ComputedStyleForPseudoElementFirstLetter = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                }
            }

            if (this.IsPseudoElementPossible(PossiblePseudoElements.FirstLine))
            {
                cascadedValues = this.GetCascadedValues(element, PseudoElementType.FirstLine);
                if (cascadedValues != null)
                {
                    element.ComputedStyleForPseudoElementFirstLine = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                }
            }

            if (this.IsPseudoElementPossible(PossiblePseudoElements.Selection))
            {
                cascadedValues = this.GetCascadedValues(element, PseudoElementType.Selection);
                if (cascadedValues != null)
                {
                    element.ComputedStyleForPseudoElementSelection = _context.ComputedStyleFactory.CreateComputedStyle(_context, cascadedValues);
                }
            }
        }

        /// <summary>
        /// Visits one node in the specified-value pass. The depth counter, and the node's sheet
        /// group when it is a scope node, are both undone on exit, so siblings never see each
        /// other's scoped sheets.
        /// </summary>
        private void GetSpecifiedValuesRecursive(HtmlNode element, CSSComputedStyle parentStyle)
        {
            _currentNestingLevel++;

            bool shouldPopScopedStyleSheets = false;
            List<StyleSheetInfo> scopedStyleSheets;

            if (_scopedStyleSheets.TryGetValue(element, out scopedStyleSheets))
            {
                // Scoped sheets are tagged with the node's depth, so for normal declarations they
                // outrank sheets of enclosing scopes. For example, a sheet scoped to a node at
                // depth 3 beats an unscoped level-0 rule of the same origin, whatever the
                // specificity.
                _styleSheetsInScope.Add(new ScopedStyleSheets(scopedStyleSheets, _currentNestingLevel));
                shouldPopScopedStyleSheets = true;
            }

            switch (element.NodeType)
            {
                case HtmlNodeType.Text:
                    HtmlNode parent = element.ParentNode;
                    bool usesInlineBox = false;
                    // A text node inside an element checks whether the parent's display uses an
                    // inline box, computing display in the parent's context with the parent's
                    // style.
                    if (parent.NodeType == HtmlNodeType.Element)
                    {
                        PerformComputation(parent, parentStyle, delegate()
                        {
                            usesInlineBox = ((CSSDisplay)CSSPropertyTable.Display.GetComputedValue(this)).UsesInlineBox();
                        });
                    }

                    if (!usesInlineBox)
                    {
                        this.GetElementSpecifiedValues(element, parentStyle);
                        break;
                    }

                    // In the inline case the text node reuses the parent's computed style
                    // instance; otherwise it gets its own style built from null cascaded values,
                    // since it is not an element.
                    element.ComputedStyle = parentStyle;
                    break;

                case HtmlNodeType.Element:
                    this.GetElementSpecifiedValues(element, parentStyle);
                    break;

                // The document node gets no style of its own, and each child starts with a null
                // parent style.
                case HtmlNodeType.Document:
                    foreach (HtmlNode childNode in element.ChildNodes)
                    {
                        this.GetSpecifiedValuesRecursive(childNode, null);
                    }

                    break;
            }

            _currentNestingLevel--;

            if (shouldPopScopedStyleSheets)
            {
                _styleSheetsInScope.RemoveAt(_styleSheetsInScope.Count - 1);
            }
        }

        /// <summary>
        /// Pushes the table flag before CreateComputedStyle, because the table's own presentational
        /// handler flips it, and pops it after the children so only this table's descendants see
        /// it. The element's style is created before the children are visited so they receive it as
        /// their parent style.
        /// </summary>
        private void GetElementSpecifiedValues(HtmlNode element, CSSComputedStyle parentStyle)
        {
            bool isTable = _elementNameComparer.Equals(element.OriginalName, "table");
            if (isTable)
            {
                _tablesHaveBorderAttribute.Push(false);
            }

            CSSComputedStyle computedStyle = this.CreateComputedStyle(element, parentStyle);
            this.GetPseudoElementSpecifiedValues(element);
            if (element.HasChildNodes)
            {
                foreach (HtmlNode childNode in element.ChildNodes)
                {
                    this.GetSpecifiedValuesRecursive(childNode, computedStyle);
                }
            }

            if (isTable)
            {
                _tablesHaveBorderAttribute.Pop();
            }
        }

        /// <summary>
        /// Puts the sheet first in the level-0 group, creating that group when index 0 is missing
        /// or belongs to a deeper level, then scans the sheet for pseudo-element selectors.
        /// </summary>
        private void InsertStyleSheetAtTopOfDocument(CSSStyleSheet styleSheet)
        {
            StyleSheetInfo info = new StyleSheetInfo(this, styleSheet);
            if (_styleSheetsInScope.Count == 0 || _styleSheetsInScope[0].ScopeLevel != 0)
            {
                _styleSheetsInScope.Insert(0, new ScopedStyleSheets(new List<StyleSheetInfo> { info }, scopeLevel: 0));
            }
            else
            {
                _styleSheetsInScope[0].StyleSheets.Insert(0, info);
            }

            this.OnStyleSheetIncluded(styleSheet);
        }

        /// <summary>
        /// True only when every bit of flag is set.
        /// </summary>
        private bool IsPseudoElementPossible(PossiblePseudoElements flag)
        {
            return (_possiblePseudoElements & flag) == flag;
        }

        private void OnPseudoElementStyled(PossiblePseudoElements flag)
        {
            _possiblePseudoElements |= flag;
        }

        /// <summary>
        /// Sets the context properties for one computation and clears them to null afterwards
        /// rather than restoring earlier values. FinalizingComputedStyleParent is set from the
        /// parent node's style only when the node has a parent; otherwise it is left as it was.
        /// </summary>
        private void PerformComputation(HtmlNode element, CSSComputedStyleBase computedStyle, Action computation)
        {
            if (element.ParentNode != null)
            {
                FinalizingComputedStyleParent = element.ParentNode.ComputedStyle;
            }

            FinalizingElement = element;
            FinalizingComputedStyle = computedStyle;
            computation();

            // Upon exiting, we ensure that nothing in the cascading pipeline detects these values as set.
            FinalizingComputedStyle = null;
            FinalizingElement = null;
            if (element.ParentNode != null)
            {
                FinalizingComputedStyleParent = null;
            }
        }

        /// <summary>
        /// Adds the pseudo-element kinds used by the sheet's rules to _possiblePseudoElements,
        /// stopping once all are known; imported sheets are followed through the rule visitor.
        /// </summary>
        private void OnStyleSheetIncluded(CSSStyleSheet styleSheet)
        {
            foreach (Rule rule in styleSheet.Rules)
            {
                if (_possiblePseudoElements == PossiblePseudoElements.All)
                {
                    break;
                }

                rule.Accept(_possiblePseudoElementRuleVisitor);
            }
        }
    }
}
