/*
 * These are selector nodes that test whether a CSS selector matches an HTML element. Each node
 * passes a specificity to its base constructor, dispatches to a SelectorVisitor through Accept,
 * and checks a SelectorQueryInfo in DoesApplyTo. That query carries the element, an optional
 * pseudo-element type and the parent style sheet. Compound nodes combine their parts' results, and
 * a sibling combinator builds a new query for each sibling it tests. Element and namespace names
 * are compared without regard to case. IsEquivalentTo compares the structure of two selectors
 * rather than their references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS.Selectors
{
	/// <summary>An element name, optionally with a namespace prefix: E, ns|E, *|E or |E.</summary>
	internal sealed class TypeSelector : SimpleSelector
	{
		/// <summary>
		/// A type selector adds one element name, (0,0,1), to specificity.
		/// </summary>
		public TypeSelector(string elementName, string namespacePrefix)
			: base(new SelectorSpecificity(0, 0, 1))
		{
			this.ElementName = elementName;
			this.NamespacePrefix = namespacePrefix;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitTypeSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			// A query that carries a pseudo-element type never matches a type selector.
			if (info.PseudoElementType != null)
				return false;

			string name = info.Element.OriginalName;
			// A null or "*" prefix accepts any namespace, and the full original name is then
			// compared as it is. Any other prefix needs the element's parsed prefix to equal it,
			// with a missing prefix read as empty; so "|E" matches only unprefixed elements.
			if (this.NamespacePrefix != null && this.NamespacePrefix != "*")
			{
				string prefix;
				HtmlUtilities.ParsePrefixedName(name, out name, out prefix);
				if (!String.Equals(prefix ?? String.Empty, this.NamespacePrefix, StringComparison.OrdinalIgnoreCase))
					return false;
			}

			return String.Equals(name, this.ElementName, StringComparison.OrdinalIgnoreCase);
		}

		public override bool IsEquivalentTo(Selector other)
		{
			TypeSelector otherTypeSelector = other as TypeSelector;
			return otherTypeSelector != null &&
				String.Equals(this.ElementName, otherTypeSelector.ElementName, StringComparison.OrdinalIgnoreCase) &&
				String.Equals(this.NamespacePrefix, otherTypeSelector.NamespacePrefix, StringComparison.OrdinalIgnoreCase);
		}

		public string ElementName { get; private set; }

		public string NamespacePrefix { get; private set; }
	}

	/// <summary>Any element: *, ns|*, *|* or |*.</summary>
	internal sealed class UniversalSelector : SimpleSelector
	{
		public UniversalSelector(string namespacePrefix)
			: base(SelectorSpecificity.Zero)
		{
			this.NamespacePrefix = namespacePrefix;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitUniversalSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			if (info.PseudoElementType != null)
				return false;

			// A null or "*" prefix matches every element. Otherwise only the element's parsed
			// prefix is compared, with a missing prefix read as empty.
			if (this.NamespacePrefix == null || this.NamespacePrefix == "*")
				return true;

			string name, prefix;
			HtmlUtilities.ParsePrefixedName(info.Element.OriginalName, out name, out prefix);
			return String.Equals(prefix ?? String.Empty, this.NamespacePrefix, StringComparison.OrdinalIgnoreCase);
		}

		public override bool IsEquivalentTo(Selector other)
		{
			UniversalSelector otherUniversalSelector = other as UniversalSelector;
			return otherUniversalSelector != null && String.Equals(this.NamespacePrefix, otherUniversalSelector.NamespacePrefix, StringComparison.OrdinalIgnoreCase);
		}

		public string NamespacePrefix { get; private set; }
	}

	/// <summary>Simple selectors that all apply to one element, such as p.note[title].</summary>
	internal sealed class SimpleSelectorSequence : SimpleSelector
	{
		/// <summary>
		/// Specificity is the sum of the parts' specificities. For example, a TypeSelector (0,0,1)
		/// plus a UniversalSelector (zero) gives (0,0,1). An empty array gives Zero.
		/// </summary>
		public SimpleSelectorSequence(params SimpleSelector[] components)
			: base(components.Aggregate(SelectorSpecificity.Zero, (s, c) => s + c.Specificity))
		{
			this.Components = components;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitSimpleSelectorSequence(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			// All() over no components is true, so an empty sequence applies to every query.
			return this.Components.All(c => c.DoesApplyTo(info));
		}

		public override bool IsEquivalentTo(Selector other)
		{
			SimpleSelectorSequence otherSequence = other as SimpleSelectorSequence;
			// The comparison depends on order: the same components in a different order are not
			// equivalent.
			return otherSequence != null && this.Components.Length == otherSequence.Components.Length &&
				this.Components.Zip(otherSequence.Components, (a, b) => a.IsEquivalentTo(b)).All(r => r);
		}

		public SimpleSelector[] Components { get; private set; }
	}

	internal enum SiblingCombinatorType
	{
		// E + F
		Direct,
		// E ~ F
		General,
	}

	internal sealed class SiblingCombinatorSelector : SingleElementSelector
	{
		public SiblingCombinatorSelector(SingleElementSelector previousSelector, SingleElementSelector nextSelector, SiblingCombinatorType type)
			: base(previousSelector.Specificity + nextSelector.Specificity)
		{
			this.NextSelector = nextSelector;
			this.PreviousSelector = previousSelector;
			this.Type = type;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitSiblingCombinatorSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			// The element itself is checked against the right-hand selector first. An element with
			// no parent never matches, because it has no siblings.
			if (info.Element.ParentNode == null || !this.NextSelector.DoesApplyTo(info))
				return false;

			// Previous siblings are the element children that come before this element in the
			// parent's order. Text and other non-element nodes are skipped, so whitespace between
			// E and F does not break "E + F".
			List<HtmlNode> previousSiblings = info.Element.ParentNode.ChildNodes
				.TakeWhile(n => n != info.Element)
				.Where(n => n.NodeType == HtmlNodeType.Element)
				.ToList();

			// Direct keeps only the nearest previous element. For example, with [h1, p, div]
			// before the element, Direct tests only div and General tests all three. With no
			// siblings, Skip(-1) keeps the empty list.
			if (this.Type == SiblingCombinatorType.Direct)
				previousSiblings = previousSiblings.Skip(previousSiblings.Count - 1).ToList();

			// Each sibling gets a fresh query built from the same style sheet and that sibling.
			return previousSiblings.Any(n => this.PreviousSelector.DoesApplyTo(new SelectorQueryInfo(info.ParentStyleSheet, n)));
		}

		public override bool IsEquivalentTo(Selector other)
		{
			SiblingCombinatorSelector otherSelector = other as SiblingCombinatorSelector;
			return otherSelector != null && this.Type == otherSelector.Type &&
				this.PreviousSelector.IsEquivalentTo(otherSelector.PreviousSelector) &&
				this.NextSelector.IsEquivalentTo(otherSelector.NextSelector);
		}

		public SingleElementSelector NextSelector { get; private set; }

		public SingleElementSelector PreviousSelector { get; private set; }

		public SiblingCombinatorType Type { get; private set; }
	}

	/// <summary>The an+b of :nth-child() and its kin; a missing part counts as 0.</summary>
	internal sealed class ANPlusBExpression
	{
		/// <summary>
		/// Even is 2n+0 and Odd is 2n+1.
		/// </summary>
		public static readonly ANPlusBExpression Even = new ANPlusBExpression(2, 0);
		public static readonly ANPlusBExpression Odd = new ANPlusBExpression(2, 1);

		public ANPlusBExpression(int? a, int? b)
		{
			this.A = a;
			this.B = b;
		}

		public override bool Equals(object obj)
		{
			ANPlusBExpression other = obj as ANPlusBExpression;
			// A null part compares as 0, so (null, 3) equals (0, 3). GetHashCode uses the same
			// defaulted values so that it agrees with Equals.
			return other != null && this.A.GetValueOrDefault() == other.A.GetValueOrDefault() && this.B.GetValueOrDefault() == other.B.GetValueOrDefault();
		}

		public override int GetHashCode()
		{
			return this.A.GetValueOrDefault() ^ (this.B.GetValueOrDefault() << 8);
		}

		/// <summary>Whether the 1-based position is a*n+b for some n &gt;= 0.</summary>
		public bool Matches(int position)
		{
			// The position matches when (position - b) is a non-negative multiple of a. For 2n+1
			// at position 5, the offset is 4, 4 % 2 is 0 and 4 / 2 is 2, so it matches. For -n+3
			// at position 4, the offset is 1 and 1 / -1 is -1, so it fails; this means -n+3
			// matches only positions 1 to 3.
			int a = this.A.GetValueOrDefault();
			int offset = position - this.B.GetValueOrDefault();
			// When a is 0 the division is avoided, and only position b matches.
			if (a == 0)
				return offset == 0;

			return offset % a == 0 && offset / a >= 0;
		}

		public override string ToString()
		{
			// The sign is chosen from b: (2, -1) gives "2n-1" and (2, 1) gives "2n+1". A is always
			// written, so (0, 3) gives "0n+3".
			return this.A.GetValueOrDefault() + "n" + (this.B.GetValueOrDefault() < 0 ? "" : "+") + this.B.GetValueOrDefault();
		}

		public int? A { get; private set; }

		public int? B { get; private set; }
	}

	internal enum StructuralPseudoClassType
	{
		Empty,
		FirstChild,
		FirstOfType,
		LastChild,
		LastOfType,
		Nth,
		NthLast,
		NthLastOfType,
		NthOfType,
		OnlyChild,
		OnlyOfType,
		Root,
	}

	/// <summary>:root, :first-child, :nth-of-type(2n+1), :empty and the other structural pseudo-classes.</summary>
	internal sealed class StructuralPseudoClassSelector : PseudoClassSelector
	{
		public StructuralPseudoClassSelector(StructuralPseudoClassType type, ANPlusBExpression expression)
		{
			this.Expression = expression;
			this.Type = type;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitStructuralPseudoClassSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			// A query that carries a pseudo-element type never matches a structural pseudo-class.
			if (info.PseudoElementType != null)
				return false;

			HtmlNode element = info.Element;
			HtmlNode parent = element.ParentNode;
			switch (this.Type)
			{
				case StructuralPseudoClassType.Root:
					// :root matches only when the parent is the document node. :empty matches when
					// every child is a text node with no text; an element with no children also
					// matches, but whitespace or a comment does not.
					return parent != null && parent.NodeType == HtmlNodeType.Document;
				case StructuralPseudoClassType.Empty:
					return element.ChildNodes.All(n => n.NodeType == HtmlNodeType.Text && String.IsNullOrEmpty(n.Text));
			}

			// The remaining types count siblings, so an element with no parent matches none of
			// them.
			if (parent == null)
				return false;

			// The of-type variants count only siblings whose original name equals this element's
			// name, ignoring case.
			bool ofType = this.Type == StructuralPseudoClassType.FirstOfType || this.Type == StructuralPseudoClassType.LastOfType ||
				this.Type == StructuralPseudoClassType.OnlyOfType || this.Type == StructuralPseudoClassType.NthOfType ||
				this.Type == StructuralPseudoClassType.NthLastOfType;
			List<HtmlNode> siblings = parent.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element &&
				(!ofType || String.Equals(n.OriginalName, element.OriginalName, StringComparison.OrdinalIgnoreCase))).ToList();
			// The position is 1-based. For example, with siblings [a, b, c, d] and the element c,
			// position is 3 and positionFromEnd is 2.
			int position = siblings.IndexOf(element) + 1;
			int positionFromEnd = siblings.Count - position + 1;

			switch (this.Type)
			{
				case StructuralPseudoClassType.FirstChild:
				case StructuralPseudoClassType.FirstOfType:
					return position == 1;
				case StructuralPseudoClassType.LastChild:
				case StructuralPseudoClassType.LastOfType:
					return positionFromEnd == 1;
				case StructuralPseudoClassType.OnlyChild:
				case StructuralPseudoClassType.OnlyOfType:
					return siblings.Count == 1;
				case StructuralPseudoClassType.Nth:
				case StructuralPseudoClassType.NthOfType:
					return this.Expression.Matches(position);
				default:
					// The remaining types, NthLast and NthLastOfType, count from the end.
					return this.Expression.Matches(positionFromEnd);
			}
		}

		public override bool IsEquivalentTo(Selector other)
		{
			StructuralPseudoClassSelector otherSelector = other as StructuralPseudoClassSelector;
			// Object.Equals uses ANPlusBExpression.Equals, so an expression built as (2, 1) equals
			// Odd, and two null expressions are equal.
			return otherSelector != null && this.Type == otherSelector.Type && Object.Equals(this.Expression, otherSelector.Expression);
		}

		/// <summary>The an+b of the :nth- pseudo-classes; null for the others.</summary>
		public ANPlusBExpression Expression { get; private set; }

		public StructuralPseudoClassType Type { get; private set; }
	}

	internal enum UIElementState
	{
		Enabled,
		Disabled,
		Checked,
		Indeterminate,
	}

	/// <summary>:enabled, :disabled, :checked and :indeterminate, read from the form elements' attributes.</summary>
	internal sealed class UIElementStatePseudoClassSelector : PseudoClassSelector
	{
		/// <summary>
		/// Only these element names can be :enabled or :disabled. Any other element is neither.
		/// </summary>
		private static readonly string[] FormControls = { "button", "input", "select", "textarea", "option", "optgroup", "fieldset" };

		public UIElementStatePseudoClassSelector(UIElementState state)
		{
			this.State = state;
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitUIElementStatePseudoClassSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			if (info.PseudoElementType != null)
				return false;

			HtmlNode element = info.Element;
			// inputType is set only for elements whose Name is "input", in lower case; for every
			// other element it is null, so the checkbox and radio tests fail.
			string inputType = element.Name == "input" ? element.GetAttributeValue("type", String.Empty).ToLowerInvariant() : null;
			switch (this.State)
			{
				case UIElementState.Enabled:
					// Only the presence of the disabled attribute is tested; its value is ignored.
					return FormControls.Contains(element.Name) && !element.Attributes.Contains("disabled");
				case UIElementState.Disabled:
					return FormControls.Contains(element.Name) && element.Attributes.Contains("disabled");
				case UIElementState.Checked:
					// :checked matches checkbox or radio inputs that have a checked attribute, and
					// option elements that have a selected attribute.
					return ((inputType == "checkbox" || inputType == "radio") && element.Attributes.Contains("checked")) ||
						(element.Name == "option" && element.Attributes.Contains("selected"));
				default:
					// The remaining state is Indeterminate: a checkbox with an indeterminate
					// attribute, or a progress element with no value attribute.
					return (inputType == "checkbox" && element.Attributes.Contains("indeterminate")) ||
						(element.Name == "progress" && !element.Attributes.Contains("value"));
			}
		}

		public override bool IsEquivalentTo(Selector other)
		{
			UIElementStatePseudoClassSelector otherSelector = other as UIElementStatePseudoClassSelector;
			return otherSelector != null && this.State == otherSelector.State;
		}

		public UIElementState State { get; private set; }
	}

	/// <summary>
	/// :target, the element the fragment of the document's url names. The documents styled here are not loaded from
	/// a url, so no element is the target.
	/// </summary>
	internal sealed class TargetPseudoClassSelector : PseudoClassSelector
	{
		/// <summary>
		/// This is the single instance; the private constructor stops others from being created.
		/// </summary>
		public static readonly TargetPseudoClassSelector Instance = new TargetPseudoClassSelector();

		private TargetPseudoClassSelector()
		{
		}

		public override void Accept(SelectorVisitor visitor)
		{
			visitor.VisitTargetPseudoClassSelector(this);
		}

		public override bool DoesApplyTo(SelectorQueryInfo info)
		{
			return false;
		}

		public override bool IsEquivalentTo(Selector other)
		{
			// Any TargetPseudoClassSelector is equivalent, since all of them behave the same.
			return other is TargetPseudoClassSelector;
		}
	}
}
