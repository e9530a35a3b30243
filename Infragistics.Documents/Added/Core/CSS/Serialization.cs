/*
 * Parsed style sheet objects are turned back into CSS text. SerializationContext wraps a
 * TextWriter and keeps a nesting level. Block starts and ends must come in pairs so that
 * indentation stays correct. SerializationRuleVisitor writes each rule, and nested rules are
 * visited recursively inside their block. A style rule's selector is first rendered to a string by
 * SerializationSelectorVisitor through a separate single-line context, and that string becomes the
 * block's prelude. In single-line mode no newlines or indentation are written; each line is
 * followed by a space.
 */
using System;
using System.IO;
using System.Linq;
using Infragistics.Documents.Core.CSS.Rules;
using Infragistics.Documents.Core.CSS.Selectors;

namespace Infragistics.Documents.Core.CSS
{
	/// <summary>Where CSS text is written, and how: on one line, or a line per declaration indented by nesting.</summary>
	internal class SerializationContext
	{
		private int _level;

		public SerializationContext(TextWriter writer, bool isSingleLine, int indentSize)
		{
			this.IndentSize = indentSize;
			this.IsSingleLine = isSingleLine;
			this.Writer = writer;
		}

		public void Write(string text)
		{
			// Text is written with no indentation and no line end; the selector visitor builds its
			// output from these pieces.
			this.Writer.Write(text);
		}

		public void WriteBlockEnd()
		{
			// The level is lowered before the brace is written so that "}" lines up with its
			// prelude. A WriteBlockEnd with no matching start makes the level negative, and the
			// string constructor throws on a negative count.
			_level--;
			this.WriteLine("}");
		}

		public void WriteBlockStart(string prelude)
		{
			this.WriteLine(prelude + " {");
			_level++;
		}

		public void WriteLine(string text)
		{
			// In single-line mode a space stands in for the line break and no indentation is
			// added. For example, "p {", "color: red;" and "}" become "p { color: red; } ".
			if (this.IsSingleLine)
			{
				this.Writer.Write(text + " ");
				return;
			}

			this.Writer.Write(new string(' ', _level * this.IndentSize));
			this.Writer.WriteLine(text);
		}

		public int IndentSize { get; private set; }

		public bool IsSingleLine { get; private set; }

		public TextWriter Writer { get; private set; }
	}
}

namespace Infragistics.Documents.Core.CSS.Rules
{
	/// <summary>Writes rules as CSS text.</summary>
	internal class SerializationRuleVisitor : RuleVisitor
	{
		private readonly SerializationContext _context;

		public SerializationRuleVisitor(SerializationContext context)
		{
			_context = context;
		}

		private static string ToText(Selector selector)
		{
			// A fresh single-line context with indent 0 is used, and the selector visitor only
			// calls Write. The result is therefore the bare selector text, with no trailing space.
			StringWriter writer = new StringWriter();
			selector.Accept(new SerializationSelectorVisitor(new SerializationContext(writer, true, 0)));
			return writer.ToString();
		}

		private void WriteBlock(string prelude, StyleDeclarationBlock style, RuleList rules = null)
		{
			// Declarations come first, then any nested rules; both are written one level deeper
			// than the prelude.
			_context.WriteBlockStart(prelude);
			foreach (StyleDeclaration declaration in style)
				_context.WriteLine(declaration + ";");
			if (rules != null)
			{
				foreach (Rule rule in rules)
					rule.Accept(this);
			}
			_context.WriteBlockEnd();
		}

		public override void VisitCharsetRule(CharsetRule rule)
		{
			// The encoding is written as a quoted StringLiteral, which escapes backslashes, quotes
			// and newlines.
			_context.WriteLine("@charset " + new Values.StringLiteral(rule.Encoding) + ";");
		}

		public override void VisitFontFaceRule(FontFaceRule rule)
		{
			this.WriteBlock("@font-face", rule.Style);
		}

		public override void VisitImportRule(ImportRule rule)
		{
			// The media list is left out when it has no entries. Otherwise it follows the url
			// after a single space.
			string media = rule.Media.Count == 0 ? "" : " " + rule.Media;
			_context.WriteLine("@import " + new Values.UrlValue(rule.HRef) + media + ";");
		}

		public override void VisitMarginRule(MarginRule rule)
		{
			this.WriteBlock("@" + rule.Name, rule.Style);
		}

		public override void VisitMediaRule(MediaRule rule)
		{
			_context.WriteBlockStart("@media " + rule.Media);
			foreach (Rule r in rule.Rules)
				r.Accept(this);
			_context.WriteBlockEnd();
		}

		public override void VisitNamespaceRule(NamespaceRule rule)
		{
			// An empty prefix writes "@namespace" straight followed by the url.
			string prefix = rule.Prefix.Length == 0 ? "" : rule.Prefix + " ";
			_context.WriteLine("@namespace " + prefix + new Values.UrlValue(rule.NamespaceUri) + ";");
		}

		public override void VisitPageRule(PageRule rule)
		{
			// Page selectors are joined with ", ". With none, the prelude is just "@page". Nested
			// rules are passed so that they are written inside the page block.
			string selectors = String.Join(", ", rule.PageSelectors);
			this.WriteBlock(selectors.Length == 0 ? "@page" : "@page " + selectors, rule.Style, rule.Rules);
		}

		public override void VisitStyleRule(StyleRule rule)
		{
			// The selector text becomes the block's prelude.
			this.WriteBlock(ToText(rule.Selector), rule.Style);
		}
	}
}

namespace Infragistics.Documents.Core.CSS.Selectors
{
	/// <summary>Writes selectors as CSS text.</summary>
	internal class SerializationSelectorVisitor : SelectorVisitor
	{
		private readonly SerializationContext _context;

		public SerializationSelectorVisitor(SerializationContext context)
		{
			_context = context;
		}

		private void Write(string text)
		{
			_context.Write(text);
		}

		private static string Prefixed(string namespacePrefix, string name)
		{
			return namespacePrefix == null ? name : namespacePrefix + "|" + name;
		}

		public override void VisitAttributeSelector(AttributeSelector selector)
		{
			// The array is indexed by the enum's integer value, so its order is tied to the
			// numeric values of AttributeValueComparison. Index 0 is empty because AnyValue writes
			// no operator.
			string[] operators = { "", "=", "~=", "|=", "^=", "$=", "*=" };
			this.Write("[" + Prefixed(selector.NamespacePrefix, selector.AttributeName));
			if (selector.Comparison != AttributeValueComparison.AnyValue)
				this.Write(operators[(int)selector.Comparison] + new Values.StringLiteral(selector.ConditionalValue));
			this.Write("]");
		}

		public override void VisitClassSelector(ClassSelector selector)
		{
			this.Write(ClassSelector.ClassNameDelimiter + selector.ClassName);
		}

		public override void VisitDescendantCombinatorSelector(DescendantCombinatorSelector selector)
		{
			selector.AncestorSelector.Accept(this);
			// A direct child combinator is written as " > "; any other type is written as a single
			// space.
			this.Write(selector.Type == DescendantCombinatorType.Direct ? " > " : " ");
			selector.DescendantSelector.Accept(this);
		}

		public override void VisitDynamicPseudoClassSelector(DynamicPseudoClassSelector selector)
		{
			this.Write(":" + selector.Type.ToCSSText());
		}

		public override void VisitIdSelector(IdSelector selector)
		{
			this.Write("#" + selector.IdName);
		}

		public override void VisitLangPseudoClassSelector(LangPseudoClassSelector selector)
		{
			this.Write(":" + LangPseudoClassSelector.FunctionNameLower + "(" + selector.LangName + ")");
		}

		public override void VisitNegationPseudoClassSelector(NegationPseudoClassSelector selector)
		{
			this.Write(":" + NegationPseudoClassSelector.FunctionNameLower + "(");
			selector.Argument.Accept(this);
			this.Write(")");
		}

		public override void VisitPseudoElementSelector(PseudoElementSelector selector)
		{
			selector.BaseSelector.Accept(this);
			// The base selector comes first, and then "::" and the pseudo-element name.
			this.Write("::" + selector.Type.ToCSSText());
		}

		public override void VisitSelectorGroup(SelectorGroup selector)
		{
			for (int i = 0; i < selector.Selectors.Count; i++)
			{
				// ", " is written only between members, never before the first one.
				if (i > 0)
					this.Write(", ");
				selector.Selectors[i].Accept(this);
			}
		}

		public override void VisitSiblingCombinatorSelector(SiblingCombinatorSelector selector)
		{
			selector.PreviousSelector.Accept(this);
			this.Write(selector.Type == SiblingCombinatorType.Direct ? " + " : " ~ ");
			selector.NextSelector.Accept(this);
		}

		public override void VisitSimpleSelectorSequence(SimpleSelectorSequence selector)
		{
			foreach (SimpleSelector component in selector.Components)
				component.Accept(this);
		}

		public override void VisitStructuralPseudoClassSelector(StructuralPseudoClassSelector selector)
		{
			// The replacements turn "nth-last" into "nth-last-child" and then fold
			// "nth-last-child-of-type" back into "nth-last-of-type". This way :nth-last-child and
			// :nth-last-of-type both get their CSS names.
			string name = selector.Type.ToCSSText().Replace("nth-last", "nth-last-child").Replace("child-of-type", "of-type");
			if (selector.Type == StructuralPseudoClassType.Nth)
				name = "nth-child";
			// Parentheses are written only when there is an expression. For example,
			// ":nth-child(2n+1)" but ":first-child".
			this.Write(":" + name + (selector.Expression == null ? "" : "(" + selector.Expression + ")"));
		}

		public override void VisitTargetPseudoClassSelector(TargetPseudoClassSelector selector)
		{
			this.Write(":target");
		}

		public override void VisitTypeSelector(TypeSelector selector)
		{
			// A null prefix writes the bare name, while an empty prefix writes "|E".
			this.Write(Prefixed(selector.NamespacePrefix, selector.ElementName));
		}

		public override void VisitUIElementStatePseudoClassSelector(UIElementStatePseudoClassSelector selector)
		{
			this.Write(":" + selector.State.ToCSSText());
		}

		public override void VisitUniversalSelector(UniversalSelector selector)
		{
			// The result is "*" with a null prefix, or "ns|*" with a prefix.
			this.Write(Prefixed(selector.NamespacePrefix, "*"));
		}
	}
}
