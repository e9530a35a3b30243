/*
 * Selector trees are walked by double dispatch: each selector's Accept calls the Visit method for
 * its own type on the visitor it is given. SelectorVisitor gives every Visit an empty default, so
 * a subclass overrides only the selector types it cares about. SelectorWalker overrides the
 * composite types so that they pass the same visitor on to their parts, which carries a walk down
 * to every nested selector. A subclass of SelectorWalker that overrides one of these composite
 * methods must call base, or the walk stops at that node.
 */
namespace Infragistics.Documents.Core.CSS.Selectors
{
	/// <summary>Visits selectors by type; a visit not overridden does nothing.</summary>
	internal abstract class SelectorVisitor
	{
		public virtual void VisitAttributeSelector(AttributeSelector selector) { }
		public virtual void VisitClassSelector(ClassSelector selector) { }
		public virtual void VisitDescendantCombinatorSelector(DescendantCombinatorSelector selector) { }
		public virtual void VisitDynamicPseudoClassSelector(DynamicPseudoClassSelector selector) { }
		public virtual void VisitIdSelector(IdSelector selector) { }
		public virtual void VisitLangPseudoClassSelector(LangPseudoClassSelector selector) { }
		public virtual void VisitNegationPseudoClassSelector(NegationPseudoClassSelector selector) { }
		public virtual void VisitNullSingleElementSelector(NullSingleElementSelector selector) { }
		public virtual void VisitPseudoElementSelector(PseudoElementSelector selector) { }
		public virtual void VisitSelectorGroup(SelectorGroup selector) { }
		public virtual void VisitSiblingCombinatorSelector(SiblingCombinatorSelector selector) { }
		public virtual void VisitSimpleSelectorSequence(SimpleSelectorSequence selector) { }
		public virtual void VisitStructuralPseudoClassSelector(StructuralPseudoClassSelector selector) { }
		public virtual void VisitTargetPseudoClassSelector(TargetPseudoClassSelector selector) { }
		public virtual void VisitTypeSelector(TypeSelector selector) { }
		public virtual void VisitUIElementStatePseudoClassSelector(UIElementStatePseudoClassSelector selector) { }
		public virtual void VisitUniversalSelector(UniversalSelector selector) { }
	}

	/// <summary>A visitor that goes into the selectors a selector is made of (groups, combinators, sequences, :not()).</summary>
	internal abstract class SelectorWalker : SelectorVisitor
	{
		/// <summary>
		/// The ancestor side is visited before the descendant side, which is the order in which the
		/// two appear in selector text.
		/// </summary>
		public override void VisitDescendantCombinatorSelector(DescendantCombinatorSelector selector)
		{
			selector.AncestorSelector.Accept(this);
			selector.DescendantSelector.Accept(this);
		}

		public override void VisitNegationPseudoClassSelector(NegationPseudoClassSelector selector)
		{
			// Only the selector inside :not() is visited; the negation adds no child of its own.
			selector.Argument.Accept(this);
		}

		public override void VisitPseudoElementSelector(PseudoElementSelector selector)
		{
			// The base selector is visited; the pseudo-element part has no selector of its own to
			// visit.
			selector.BaseSelector.Accept(this);
		}

		public override void VisitSelectorGroup(SelectorGroup selector)
		{
			// Members are visited in list order, and an empty group visits nothing.
			foreach (SingleElementSelector subSelector in selector.Selectors)
				subSelector.Accept(this);
		}

		public override void VisitSiblingCombinatorSelector(SiblingCombinatorSelector selector)
		{
			// The previous side is visited before the next side, as they appear in selector text.
			selector.PreviousSelector.Accept(this);
			selector.NextSelector.Accept(this);
		}

		public override void VisitSimpleSelectorSequence(SimpleSelectorSequence selector)
		{
			foreach (SimpleSelector component in selector.Components)
				component.Accept(this);
		}
	}
}
