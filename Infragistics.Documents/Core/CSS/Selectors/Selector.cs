/*
 * Models CSS selectors as a tree of matchers that test HtmlNode elements. Each selector answers
 * DoesApplyTo for a SelectorQueryInfo, which holds the element, the stylesheet used for namespace
 * lookup and an optional pseudo-element, and on a match reports a SelectorSpecificity.
 * SingleElementSelector turns a plain yes/no test into that result by returning a specificity
 * fixed at construction. Pseudo-element and descendant-combinator selectors add their parts'
 * specificities and match by querying those parts again on the same node or on ancestors, while
 * SelectorGroup matches when any member does. Visitors drive serialization, which ToString uses,
 * and IsEquivalentTo compares structure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS.Selectors
{
	internal abstract class Selector
	{
		public abstract void Accept( SelectorVisitor visitor );

		public abstract bool DoesApplyTo( SelectorQueryInfo info, out SelectorSpecificity specificity );

		public abstract bool IsEquivalentTo( Selector other );

		public override string ToString()
		{
			// Text comes from running the serialization visitor over this selector into a string
			// writer; the writer is flushed before its buffer is read.
			using ( var textWriter = new StringWriter() )
			{
				var context = new SerializationContext( textWriter, true, 2 );
				var visitor = new SerializationSelectorVisitor( context );
				this.Accept( visitor );
				textWriter.Flush();
				return textWriter.GetStringBuilder().ToString();
			}
		}
	}

	internal abstract class SingleElementSelector : Selector
	{
		/// <summary>
		/// Fixed at construction and returned unchanged for every successful match.
		/// </summary>
		public readonly SelectorSpecificity Specificity;

		/// <summary>
		/// Sealed, so subclasses only supply the yes/no overload; a failed match reports the
		/// default specificity 0:0:0.
		/// </summary>
		public sealed override bool DoesApplyTo( SelectorQueryInfo info, out SelectorSpecificity specificity )
		{
			if ( this.DoesApplyTo(info) )
			{
				specificity = this.Specificity;
				return true;
			}
			else
			{
				specificity = default(SelectorSpecificity);
				return false;
			}
		}

		public abstract bool DoesApplyTo( SelectorQueryInfo info );

		public SingleElementSelector( SelectorSpecificity specificity )
		{
			this.Specificity = specificity;
		}
	}

	internal abstract class SimpleSelector : SingleElementSelector
	{
		public SimpleSelector( SelectorSpecificity specificity ) : base( specificity ) { }

		/// <summary>
		/// Combines this selector with a class selector for the given name into a
		/// SimpleSelectorSequence.
		/// </summary>
		public SimpleSelectorSequence WithClass(string className)
		{
			return new SimpleSelectorSequence(this, new ClassSelector(className));
		}
	}

	#region SIMPLE SELECTORS

	internal enum AttributeValueComparison : byte
	{
		//Used in non-value selectors, such as [foo].
		AnyValue,

		//Used in normal name/value selectors.
		EqualsValue,

		//Used in class selectors. ([bar~="x"] same as .x)
		ContainsSpaceSeparatedValue,

		//Used in language selectors. ([bar|="en"])
		EqualsValueOrStartsWithValueDash,

		//Only in CSS 3
		//[bar^="foo"]	 STARTS WITH
		//[bar$="baz"]	 ENDS WITH
		//[bar*="quux"]	 CONTAINS
		StartsWithValue,
		EndsWithValue,
		ContainsValue,
	}

	internal sealed class AttributeSelector : SimpleSelector
	{
		/// <summary>
		/// Attribute selectors weigh the same as a class, 0:1:0, whatever the comparison kind.
		/// </summary>
		public AttributeSelector( string attributeName, string namespacePrefix = null, AttributeValueComparison comparison = AttributeValueComparison.AnyValue, string conditionalValue = null )
			: base( new SelectorSpecificity( 0, 1, 0 ) )
		{
			this.AttributeName = attributeName;
			this.Comparison = comparison;
			this.ConditionalValue = conditionalValue;
			this.NamespacePrefix = namespacePrefix;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitAttributeSelector( this );
		}

		private static readonly char[] _spaceSeparator = new[] { ' ' };

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// Attribute selectors do not target pseudo elements.
			if ( info.PseudoElementType != null )
				return false;

			// Consider "E[foo|bar]" - this means the foo attribute is in the bar namespace. We need to consider when E[altns:foo] is specified and the
			// document instance maps altns to the bar namespace (use the "xmlns:altns" attribute). If E[*:foo] is specified, we perform an "ignore prefix" comparison.
			string qualifiedNsUri = info.ParentStyleSheet.GetNamespace( this.NamespacePrefix );

			// If the specified prefix for the selector is undefined, don't apply the selector.
			if ( qualifiedNsUri == null )
				return false;

			// The first attribute whose local name matches (case-insensitively) and passes the
			// namespace check decides the result; later attributes with the same name are never
			// tried.
			foreach ( var htmlAttr in info.Element.Attributes )
			{
				string htmlAttrName, htmlAttrNsUri;
				HtmlUtilities.ParsePrefixedName( htmlAttr.Name, out htmlAttrName, out htmlAttrNsUri );

				if ( String.Equals( htmlAttrName, this.AttributeName, StringComparison.CurrentCultureIgnoreCase ) )
				{
					// With no namespace in the selector, a selector that still carries a prefix
					// skips this attribute and keeps looking.
					if ( qualifiedNsUri == String.Empty )
					{
						// There is no prefix in the selector ([foo] or [bar=blah]). This means that the attribute must not have a prefix.
						if ( this.NamespacePrefix != null )
							continue;
					}
					else if ( qualifiedNsUri != "*" ) // If the namespace is "*", we don't care what it is - just whether or not it has a prefix!
					{
						// At this point we've dealt with attributes that are not specified in the selector, but are in the document, so 
						// we need to make sure this has the right prefix.
						if ( !String.Equals( htmlAttrNsUri, NamespacePrefix ) )
							continue;
					}

					if ( this.Comparison == AttributeValueComparison.AnyValue )
						return true;

					// Every comparison except AnyValue needs a value, so a missing one means no
					// match.
					if ( this.ConditionalValue == null )
						return false;

					string htmlAttrValue = htmlAttr.Value;
					switch ( this.Comparison )
					{
						case AttributeValueComparison.EqualsValue:
							// Plain string equality, so the value check is case-sensitive.
							return this.ConditionalValue == htmlAttrValue;

						case AttributeValueComparison.ContainsSpaceSeparatedValue:
							return AttributeSelector.IsConditionalInSpaceSeparatedValue( htmlAttrValue, this.ConditionalValue );

						case AttributeValueComparison.EqualsValueOrStartsWithValueDash:
							// For "en", values "en" and "en-US" match but "english" does not.
							return this.ConditionalValue == htmlAttrValue || htmlAttrValue.StartsWith( this.ConditionalValue + "-" );

						case AttributeValueComparison.StartsWithValue:
							// An empty value never matches starts-with, ends-with or contains,
							// although each string test would be true for an empty value.
							return this.ConditionalValue.Length > 0 && htmlAttrValue.StartsWith( this.ConditionalValue );

						case AttributeValueComparison.EndsWithValue:
							return this.ConditionalValue.Length > 0 && htmlAttrValue.EndsWith( this.ConditionalValue );

						case AttributeValueComparison.ContainsValue:
							return this.ConditionalValue.Length > 0 && htmlAttrValue.Contains( this.ConditionalValue );

						default:
							return false;
					}
				}
			}

			return false;
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherAttributeSelector = other as AttributeSelector;
			// Names and prefixes compare case-insensitively; the value compares exactly.
			return otherAttributeSelector != null &&
				   String.Equals( this.NamespacePrefix, otherAttributeSelector.NamespacePrefix, StringComparison.InvariantCultureIgnoreCase ) &&
				   String.Equals( this.AttributeName, otherAttributeSelector.AttributeName, StringComparison.InvariantCultureIgnoreCase ) &&
				   this.Comparison == otherAttributeSelector.Comparison &&
				   this.ConditionalValue == otherAttributeSelector.ConditionalValue;
		}

		/// <summary>
		/// Splits only on the space character and drops empty pieces, then needs an exact token
		/// match: "a  b" contains "b", but "a\tb" is one token and does not.
		/// </summary>
		public static bool IsConditionalInSpaceSeparatedValue( string value, string conditionalValue )
		{
			var totalValues = value.Split( AttributeSelector._spaceSeparator, StringSplitOptions.RemoveEmptyEntries );
			foreach ( var s in totalValues )
			{
				if ( conditionalValue == s )
					return true;
			}

			return false;
		}

		public string AttributeName { get; private set; }

		public AttributeValueComparison Comparison { get; private set; }

		public string ConditionalValue { get; private set; }

		public string NamespacePrefix { get; private set; }
	}
	
	internal sealed class ClassSelector : SimpleSelector
	{
		/// <summary>
		/// Class selectors carry specificity 0:1:0.
		/// </summary>
		public ClassSelector( string className ) : base( new SelectorSpecificity( 0, 1, 0 ) )
		{
			this.ClassName = className;
		}

		public const string ClassNameDelimiter = ".";

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitClassSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// Class selectors do not target pseudo elements.
			if ( info.PseudoElementType != null )
				return false;


			// An element without a class attribute never matches; otherwise the class name must be
			// one of its space-separated tokens, case-sensitively.
			string classValue = info.Element.GetAttributeValue( "class", null );
			return classValue != null && AttributeSelector.IsConditionalInSpaceSeparatedValue( classValue, this.ClassName );
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherClassSelector = other as ClassSelector;
			// Equivalence ignores case even though matching does not.
			return otherClassSelector != null && String.Equals( this.ClassName, otherClassSelector.ClassName, StringComparison.InvariantCultureIgnoreCase );
		}

		public string ClassName { get; private set; }
	}

	internal enum PseudoClassType
	{
		Dynamic,
		Lang,
	}

	/// <summary>
	/// Every pseudo-class here has specificity 0:1:0, whatever its kind or argument.
	/// </summary>
	internal abstract class PseudoClassSelector : SimpleSelector
	{
		protected PseudoClassSelector()
			: base( new SelectorSpecificity( 0, 1, 0 ) )
		{
		}
	}

	internal enum DynamicPseudoClassType
	{
		Link,
		Visited,
		Hover,
		Active,
		Focus
	}

	internal sealed class DynamicPseudoClassSelector : PseudoClassSelector
	{
		public DynamicPseudoClassSelector( DynamicPseudoClassType type )
		{
			this.Type = type;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitDynamicPseudoClassSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// Dynamic pseudo-classes do not target pseudo elements.
			if ( info.PseudoElementType != null )
				return false;

			// Link and Visited also require the element to be a link; the other kinds read only
			// the element's state flags.
			switch ( this.Type )
			{
				case DynamicPseudoClassType.Link:
					return !info.Element.IsVisited && IsLink( info.Element );

				case DynamicPseudoClassType.Visited:
					return info.Element.IsVisited && IsLink( info.Element );

				case DynamicPseudoClassType.Hover:
					return info.Element.IsHovered;

				case DynamicPseudoClassType.Active:
					return info.Element.IsActive;

				case DynamicPseudoClassType.Focus:
					return info.Element.IsFocused;

				default:
					return false;
			}
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherDynamicPseudoClassSelector = other as DynamicPseudoClassSelector;
			return otherDynamicPseudoClassSelector != null && this.Type == otherDynamicPseudoClassSelector.Type;
		}

		private static bool IsLink( HtmlNode element )
		{
			// A link is an "a" element, by original name and ignoring case, that has an href
			// attribute.
			return String.Equals( element.OriginalName, "a", StringComparison.InvariantCultureIgnoreCase ) &&
				   element.GetAttributeValue( "href", null ) != null;
		}

		public DynamicPseudoClassType Type { get; private set; }
	}

	internal sealed class IdSelector : SimpleSelector
	{
		/// <summary>
		/// ID selectors carry specificity 1:0:0, outranking any number of classes under CompareTo.
		/// </summary>
		public IdSelector( string idName ) : base( new SelectorSpecificity( 1, 0, 0 ) )
		{
			this.IdName = idName;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitIdSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// ID selectors do not target pseudo elements.
			if ( info.PseudoElementType != null )
				return false;

			// Exact, case-sensitive comparison with the element's Id.
			return this.IdName == info.Element.Id;
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherIdSelector = other as IdSelector;
			return otherIdSelector != null && String.Equals( this.IdName, otherIdSelector.IdName, StringComparison.InvariantCultureIgnoreCase );
		}

		public string IdName { get; private set; }
	}

	internal sealed class LangPseudoClassSelector : PseudoClassSelector
	{
		public const string FunctionNameLower = "lang";

		public LangPseudoClassSelector(string langName)
		{
			this.LangName = langName;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitLangPseudoClassSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// Language pseudo-classes do not target pseudo elements.
			if ( info.PseudoElementType != null )
				return false;

			// Language pseudo-classes match against the nearest "lang" attribute found from the target node up to the root.
			for ( HtmlNode n = info.Element; n != null; n = n.ParentNode )
			{
				if ( n.NodeType != HtmlNodeType.Element )
					continue;

				string langAttrValue = n.GetAttributeValue( FunctionNameLower, ( string )null );
				if ( langAttrValue != null )
					return this.DoesLangMatch( langAttrValue );
			}

			// Only when no element on the path has a lang attribute does the document's default
			// language apply; a null default means no match.
			string defLang = info.Element.OwnerDocument.DefaultLang;
			return defLang != null && this.DoesLangMatch( defLang );
		}

		/// <summary>
		/// Case-insensitive: "en" matches "EN" and "en-gb" but not "eng".
		/// </summary>
		private bool DoesLangMatch( string lang )
		{
			return String.Equals( lang, this.LangName, StringComparison.InvariantCultureIgnoreCase ) ||
				   lang.StartsWith( this.LangName + "-", StringComparison.InvariantCultureIgnoreCase );
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherLangPseudoClassSelector = other as LangPseudoClassSelector;

			return otherLangPseudoClassSelector != null &&
				   String.Equals( this.LangName, otherLangPseudoClassSelector.LangName, StringComparison.InvariantCultureIgnoreCase );
		}

		public string LangName { get; private set; }
	}

	internal sealed class NegationPseudoClassSelector : PseudoClassSelector
	{
		public const string FunctionNameLower = "not";

		public NegationPseudoClassSelector( SimpleSelector argument )
		{
			this.Argument = argument;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitNegationPseudoClassSelector( this );
		}

		/// <summary>
		/// There is no pseudo-element check here; each simple selector in this file returns false
		/// for a pseudo-element query, so negating one of them returns true for such queries.
		/// </summary>
		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// If the baked-in selector does NOT apply, the negation selector applies.
			return !this.Argument.DoesApplyTo( info );
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherNegationPseudoClassSelector = other as NegationPseudoClassSelector;
			return otherNegationPseudoClassSelector != null && this.Argument.IsEquivalentTo( otherNegationPseudoClassSelector.Argument );
		}

		public SimpleSelector Argument { get; private set; }
	}

	#endregion // SIMPLE SELECTORS

	#region PSEUDO ELEMENTS

	internal enum PseudoElementType
	{
		After,
		Before,
		FirstLetter,
		FirstLine,
		Selection,
	}

	#endregion // PSEUDO ELEMENTS

	internal sealed class NullSingleElementSelector : SingleElementSelector
	{
		/// <summary>
		/// Single shared instance; the private constructor prevents others.
		/// </summary>
		public static readonly NullSingleElementSelector Instance = new NullSingleElementSelector();

		private NullSingleElementSelector()
			: base( SelectorSpecificity.Zero )
		{
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitNullSingleElementSelector( this );
		}

		/// <summary>
		/// Matches every query, including pseudo-element ones, with zero specificity.
		/// </summary>
		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			return true;
		}

		public override bool IsEquivalentTo( Selector other )
		{
			return other is NullSingleElementSelector;
		}
	}

	internal sealed class PseudoElementSelector : SingleElementSelector
	{
		/// <summary>
		/// Adds one type-level count to the base: a base of 1:0:0 gives 1:0:1.
		/// </summary>
		public PseudoElementSelector( SingleElementSelector baseSelector, PseudoElementType type ) : base( baseSelector.Specificity + new SelectorSpecificity( 0, 0, 1 ) )
		{
			this.BaseSelector = baseSelector;
			this.Type = type;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitPseudoElementSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// Create an updated query and see if the base selector applies. If it doesn't, fail. If it does, we have to check the pseudoelement
			// type to see if it matches what we have (e.g. BaseSelector:after vs BaseSelector:before).
			return info.PseudoElementType == this.Type && this.BaseSelector.DoesApplyTo( new SelectorQueryInfo( info.ParentStyleSheet, info.Element ) );
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherPseudoElementSelector = other as PseudoElementSelector;
			return otherPseudoElementSelector != null && this.Type == otherPseudoElementSelector.Type &&
				   this.BaseSelector.IsEquivalentTo( otherPseudoElementSelector.BaseSelector );
		}

		public SingleElementSelector BaseSelector { get; private set; }

		public PseudoElementType Type { get; private set; }
	}

	#region COMBINATOR SELECTORS

	internal enum DescendantCombinatorType
	{
		Direct,
		General
	}

	internal sealed class DescendantCombinatorSelector : SingleElementSelector
	{
		/// <summary>
		/// The specificities add up: "#a .b" gives 1:0:0 plus 0:1:0, which is 1:1:0.
		/// </summary>
		public DescendantCombinatorSelector( SingleElementSelector ancestorSelector, SingleElementSelector descendantSelector, DescendantCombinatorType type )
			: base( ancestorSelector.Specificity + descendantSelector.Specificity )
		{
			this.AncestorSelector = ancestorSelector;
			this.DescendantSelector = descendantSelector;
			this.Type = type;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitDescendantCombinatorSelector( this );
		}

		public override bool DoesApplyTo( SelectorQueryInfo info )
		{
			// A node without a parent never matches. The descendant part is checked first, with
			// the original query, and ancestors are searched only if it matches.
			if ( info.Element.ParentNode == null )
				return false;

			if ( !this.DescendantSelector.DoesApplyTo( info ) )
				return false;

			switch ( this.Type )
			{
				case DescendantCombinatorType.Direct:
					// We need to verify that the A in "A > B" (the AncestorSelector member) specifically matches the element's parent.
					return AncestorSelector.DoesApplyTo( new SelectorQueryInfo( info.ParentStyleSheet, info.Element.ParentNode ) );
				case DescendantCombinatorType.General:
					// Walks from the parent up to the root and succeeds at the first ancestor the
					// ancestor part matches.
					for ( HtmlNode ancestorNode = info.Element.ParentNode; ancestorNode != null; ancestorNode = ancestorNode.ParentNode )
					{
						if ( this.AncestorSelector.DoesApplyTo( new SelectorQueryInfo( info.ParentStyleSheet, ancestorNode ) ) )
							return true;
					}

					return false;
				default:
					return false;
			}
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherDescendantCombinatorSelector = other as DescendantCombinatorSelector;
			return otherDescendantCombinatorSelector != null &&
				   this.Type == otherDescendantCombinatorSelector.Type &&
				   this.AncestorSelector.IsEquivalentTo( otherDescendantCombinatorSelector.AncestorSelector ) &&
				   this.DescendantSelector.IsEquivalentTo( otherDescendantCombinatorSelector.DescendantSelector );
		}

		public SingleElementSelector AncestorSelector { get; private set; }

		public SingleElementSelector DescendantSelector { get; private set; }

		public DescendantCombinatorType Type { get; private set; }
	}

	#endregion // COMBINATOR SELECTORS

	internal sealed class SelectorGroup : Selector
	{
		public SelectorGroup( List<SingleElementSelector> selectors )
		{
			this.Selectors = selectors;
		}

		public SelectorGroup( params SingleElementSelector[] selectors )
		{
			this.Selectors = new List<SingleElementSelector>( selectors );
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitSelectorGroup( this );
		}

		/// <summary>
		/// Members are tried in list order and the first match supplies the specificity, even if a
		/// later member would give a higher one: for ".a, #b" matching both, 0:1:0 is reported.
		/// </summary>
		public override bool DoesApplyTo( SelectorQueryInfo info, out SelectorSpecificity specificity )
		{
			foreach ( var selector in this.Selectors )
			{
				if ( selector.DoesApplyTo( info, out specificity ) )
					return true;
			}

			specificity = default(SelectorSpecificity);
			return false;
		}

		public override bool IsEquivalentTo( Selector other )
		{
			var otherSelectorGroup = other as SelectorGroup;
			// Members are compared pairwise in order after a count check, so a reordered group is
			// not equivalent.
			if ( otherSelectorGroup != null && this.Selectors.Count == otherSelectorGroup.Selectors.Count )
				return this.Selectors.Zip( otherSelectorGroup.Selectors, ( a, b ) => a.IsEquivalentTo( b ) ).All( r => r );

			return false;
		}

		public List<SingleElementSelector> Selectors { get; private set; }
	}

	internal struct SelectorQueryInfo
	{
		public readonly HtmlNode Element;
		public readonly CSSStyleSheet ParentStyleSheet;
		/// <summary>
		/// Null queries the element itself; a value asks about that pseudo-element of the element.
		/// </summary>
		public readonly PseudoElementType? PseudoElementType;

		public SelectorQueryInfo( CSSStyleSheet parentStyleSheet, HtmlNode element, PseudoElementType? pseudoElementType = null )
		{
			this.Element = element;
			this.PseudoElementType = pseudoElementType;
			this.ParentStyleSheet = parentStyleSheet;
		}
	}

	internal struct SelectorSpecificity : IComparable<SelectorSpecificity>
	{
		/// <summary>
		/// ToString prints this value as "Highest".
		/// </summary>
		public static readonly SelectorSpecificity Highest = new SelectorSpecificity( Int32.MaxValue, Int32.MaxValue, Int32.MaxValue );
		public static readonly SelectorSpecificity Zero = new SelectorSpecificity( 0, 0, 0 );

		public readonly int IdSelectorCount;
		public readonly int ClassSelectorCount;
		public readonly int TypeSelectorCount;

		public SelectorSpecificity( int idSelectorCount, int classSelectorCount, int typeSelectorCount )
		{
			this.IdSelectorCount = idSelectorCount;
			this.ClassSelectorCount = classSelectorCount;
			this.TypeSelectorCount = typeSelectorCount;
		}

		public override bool Equals( object obj )
		{
			// Any object that is not a SelectorSpecificity, or is null, compares unequal.
			var otherSpecificity = obj as SelectorSpecificity?;
			return otherSpecificity != null &&
				   this.IdSelectorCount == otherSpecificity.Value.IdSelectorCount &&
				   this.ClassSelectorCount == otherSpecificity.Value.ClassSelectorCount &&
				   this.TypeSelectorCount == otherSpecificity.Value.TypeSelectorCount;
		}

		public override int GetHashCode()
		{
			// IDs * 10,000 + classes * 100 + types
			return this.IdSelectorCount * 10000 + this.ClassSelectorCount * 100 + this.TypeSelectorCount;
		}

		public override string ToString()
		{
			if ( this.Equals( SelectorSpecificity.Highest ) )
				return "Highest";

			return string.Format( "{0}:{1}:{2}", this.IdSelectorCount, this.ClassSelectorCount, this.TypeSelectorCount );
		}

		public static SelectorSpecificity operator +( SelectorSpecificity a, SelectorSpecificity b )
		{
			// Componentwise sum, used to build compound selectors' specificities.
			return new SelectorSpecificity( a.IdSelectorCount + b.IdSelectorCount, a.ClassSelectorCount + b.ClassSelectorCount,
				a.TypeSelectorCount + b.TypeSelectorCount );
		}

		public int CompareTo( SelectorSpecificity other )
		{
			// Compares ID counts, then class counts, then type counts, so 1:0:0 ranks above 0:5:9.
			int num = this.IdSelectorCount.CompareTo( other.IdSelectorCount );
			if ( num != 0 )
				return num;

			num = this.ClassSelectorCount.CompareTo( other.ClassSelectorCount );
			if ( num != 0 )
				return num;

			num = this.TypeSelectorCount.CompareTo( other.TypeSelectorCount );
			if ( num != 0 )
				return num;

			return 0;
		}
	}
}
