using System;
using System.Collections.Generic;
using System.Text;
using Infragistics.Documents.Core.CSS.Rules;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS
{
	/// <summary>
	/// The operators between the terms of a CSS expression: ',' and '/'.
	/// </summary>
	internal enum CSSOperator : byte
	{
		ArgumentSeparator,
		Fraction,
		/// <summary>
		/// ValueSeparator shares the value of Fraction, so once an operator is stored the two names
		/// cannot be told apart.
		/// </summary>
		ValueSeparator = Fraction,
	}

	internal abstract class StyleSheet
	{
	}

	/// <summary>
	/// A parsed CSS style sheet: its rules, the style sheets its @import rules brought in, and its place among them.
	/// </summary>
	internal class CSSStyleSheet : StyleSheet, IRuleOwner
	{
		public CSSStyleSheet()
		{
			this.ImportedStyleSheets = new List<CSSStyleSheet>();
			this.Rules = new RuleList(this);
		}

		/// <summary>
		/// Returns the namespace URI that a selector's prefix stands for: "" for no prefix (or the empty prefix),
		/// "*" for any namespace, the URI of the @namespace rule declaring the prefix, or null if none declares it.
		/// </summary>
		public string GetNamespace(string prefix)
		{
			if (String.IsNullOrEmpty(prefix))
				return String.Empty;

			if (prefix == "*")
				return prefix;

			string namespaceUri = null;
			// The loop does not stop at a match, so when several @namespace rules declare the
			// prefix, the last one wins. Imported style sheets are not searched.
			foreach (Rule rule in this.Rules)
			{
				NamespaceRule namespaceRule = rule as NamespaceRule;
				if (namespaceRule != null && namespaceRule.Prefix == prefix)
					namespaceUri = namespaceRule.NamespaceUri;
			}

			return namespaceUri;
		}

		void IRuleOwner.OnRuleAdded(IRuleOwner sender, Rule rule)
		{
		}

		void IRuleOwner.OnRuleRemove(IRuleOwner sender, Rule rule)
		{
		}

		public Encoding Encoding { get; set; }

		public List<CSSStyleSheet> ImportedStyleSheets { get; private set; }

		public Rule OwnerRule { get; set; }

		public CSSStyleSheet ParentStyleSheet { get; set; }

		public RuleList Rules { get; private set; }

		/// <summary>The element a scoped style sheet applies within (a &lt;style scoped&gt;), or null for the whole document.</summary>
		public HtmlNode Scope { get; set; }
	}

	internal class StyleDeclaration
	{
		public StyleDeclaration(string name, object value, bool isImportant)
		{
			this.IsImportant = isImportant;
			this.Name = name;
			this.Value = value;
		}

		public override string ToString()
		{
			return this.Name + ": " + ToCSSText(this.Value) + (this.IsImportant ? " !important" : String.Empty);
		}

		internal static string ToCSSText(object value)
		{
			// Multi-part values are object arrays. Each part is formatted recursively and the
			// parts are joined with spaces, so nested arrays flatten: {1, {"a", 2.5}} writes "1 a
			// 2.5".
			object[] values = value as object[];
			if (values != null)
				return String.Join(" ", Array.ConvertAll(values, ToCSSText));

			// Numbers are formatted with the invariant culture, so 1.5 never writes as "1,5".
			// Enums are IFormattable too, but they go to Convert.ToString, which writes the member
			// name.
			IFormattable number = value as IFormattable;
			if (number != null && !(value is Enum))
				return number.ToString(null, System.Globalization.CultureInfo.InvariantCulture);

			// Convert.ToString writes null as an empty string, so a null value leaves just "name:
			// ".
			return Convert.ToString(value);
		}

		public bool IsImportant { get; private set; }

		public string Name { get; private set; }

		public object Value { get; private set; }
	}

	/// <summary>
	/// The declarations of a rule or a style attribute, in the order written. Names compare case-insensitively.
	/// </summary>
	internal class StyleDeclarationBlock : IEnumerable<StyleDeclaration>
	{
		private readonly List<StyleDeclaration> _declarations = new List<StyleDeclaration>();

		public StyleDeclarationBlock()
		{
		}

		public StyleDeclarationBlock(Rule parentRule)
		{
			this.ParentRule = parentRule;
		}

		/// <summary>
		/// Add does not look for an existing declaration of the same name. Duplicates are kept, and
		/// lookups by name find the first one.
		/// </summary>
		public void Add(StyleDeclaration declaration)
		{
			_declarations.Add(declaration);
		}

		public void Clear()
		{
			_declarations.Clear();
		}

		public IEnumerator<StyleDeclaration> GetEnumerator()
		{
			return _declarations.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _declarations.GetEnumerator();
		}

		public int IndexOf(string name)
		{
			return _declarations.FindIndex(d => String.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public void Insert(int index, StyleDeclaration declaration)
		{
			// An index past the end appends. A negative index still throws from List.Insert.
			_declarations.Insert(Math.Min(index, _declarations.Count), declaration);
		}

		/// <summary>
		/// Order matters here: the same declarations in another order are not equivalent. Names
		/// compare ignoring case, and values compare through CSSValueEqualityComparer.
		/// </summary>
		public bool IsEquivalentTo(StyleDeclarationBlock other)
		{
			if (other == null || other.Count != this.Count)
				return false;

			for (int i = 0; i < this.Count; i++)
			{
				StyleDeclaration a = this[i];
				StyleDeclaration b = other[i];
				if (!String.Equals(a.Name, b.Name, StringComparison.OrdinalIgnoreCase) || a.IsImportant != b.IsImportant ||
					!Properties.CSSValueEqualityComparer.Instance.Equals(a.Value, b.Value))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Only the first declaration of the name is removed; later duplicates remain.
		/// </summary>
		public bool Remove(string name)
		{
			int index = this.IndexOf(name);
			if (index < 0)
				return false;

			_declarations.RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index)
		{
			_declarations.RemoveAt(index);
		}

		public override string ToString()
		{
			// Each declaration is written through its own ToString, with no trailing semicolon:
			// "color: red; margin: 0".
			return String.Join("; ", _declarations);
		}

		public int Count { get { return _declarations.Count; } }

		public Rule ParentRule { get; private set; }

		public StyleDeclaration this[int index] { get { return _declarations[index]; } }

		/// <summary>The first declaration of the property, or null if the block has none.</summary>
		public StyleDeclaration this[string name]
		{
			get
			{
				int index = this.IndexOf(name);
				return index < 0 ? null : _declarations[index];
			}
		}
	}
}
