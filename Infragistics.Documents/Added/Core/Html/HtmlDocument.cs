using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Infragistics.Documents.Core.CSS;
using Infragistics.Documents.Core.CSS.Cascading;

namespace Infragistics.Documents.Core.Html
{
	/// <summary>
	/// The document node holds the whole tree, element nodes carry names and attributes, and text
	/// nodes carry only Text.
	/// </summary>
	internal enum HtmlNodeType
	{
		Document,
		Element,
		Text,
	}

	/// <summary>
	/// An HTML document: the tree of nodes the CSS cascade runs over, and the style sheets that apply to it.
	/// </summary>
	internal class HtmlDocument
	{
		public HtmlDocument()
		{
			// The root of the tree is a Document node, not an element, so it has no element name
			// of its own.
			this.DocumentNode = new HtmlNode(this, HtmlNodeType.Document, "#document");
			this.StyleSheets = new StyleSheetList();
		}

		public HtmlNode CreateElement(string name)
		{
			return new HtmlNode(this, HtmlNodeType.Element, name);
		}

		public HtmlNode CreateTextNode(string text)
		{
			// All text nodes share the name "#text"; their content is in Text, not in the name.
			return new HtmlNode(this, HtmlNodeType.Text, "#text") { Text = text };
		}

		/// <summary>The language of elements that have no lang attribute up to the root, or null.</summary>
		public string DefaultLang { get; set; }

		public HtmlNode DocumentNode { get; private set; }

		public Encoding Encoding { get; set; }

		/// <summary>Whether the document is output as XML, in which case element names are case-sensitive.</summary>
		public bool OptionOutputAsXml { get; set; }

		public StyleSheetList StyleSheets { get; private set; }
	}

	internal class HtmlNode
	{
		private readonly List<HtmlNode> _childNodes = new List<HtmlNode>();

		/// <summary>
		/// A new node belongs to the document but is in no tree: ParentNode stays null until
		/// AppendChild is called on another node.
		/// </summary>
		public HtmlNode(HtmlDocument ownerDocument, HtmlNodeType nodeType, string name)
		{
			this.Attributes = new HtmlAttributeCollection();
			this.NodeType = nodeType;
			this.OriginalName = name;
			this.OwnerDocument = ownerDocument;
		}

		public HtmlNode AppendChild(HtmlNode child)
		{
			// The parent is overwritten but the child is not taken out of any earlier parent's
			// child list, so pass a node that has no parent yet.
			child.ParentNode = this;
			_childNodes.Add(child);
			return child;
		}

		public string GetAttributeValue(string name, string defaultValue)
		{
			// The lookup ignores case. A missing attribute gives defaultValue, while an attribute
			// that is present with a null value gives null.
			HtmlAttribute attribute = this.Attributes[name];
			return attribute == null ? defaultValue : attribute.Value;
		}

		public HtmlAttributeCollection Attributes { get; private set; }

		public IList<HtmlNode> ChildNodes { get { return _childNodes; } }

		/// <summary>
		/// These styles are null until something assigns them; nothing in this class computes them.
		/// </summary>
		public CSSComputedStyle ComputedStyle { get; set; }

		public CSSComputedStyle ComputedStyleForPseudoElementAfter { get; set; }

		public CSSComputedStyle ComputedStyleForPseudoElementBefore { get; set; }

		public CSSComputedStyle ComputedStyleForPseudoElementFirstLetter { get; set; }

		public CSSComputedStyle ComputedStyleForPseudoElementFirstLine { get; set; }

		public CSSComputedStyle ComputedStyleForPseudoElementSelection { get; set; }

		public bool HasChildNodes { get { return _childNodes.Count != 0; } }

		/// <summary>
		/// Null when the element has no id attribute.
		/// </summary>
		public string Id { get { return this.GetAttributeValue("id", null); } }

		public bool IsActive { get; set; }

		public bool IsFocused { get; set; }

		public bool IsHovered { get; set; }

		public bool IsVisited { get; set; }

		/// <summary>The element name in lower case (HTML names are case-insensitive).</summary>
		public string Name { get { return this.OriginalName.ToLowerInvariant(); } }

		public HtmlNodeType NodeType { get; private set; }

		/// <summary>The element name as written in the markup.</summary>
		public string OriginalName { get; private set; }

		public HtmlDocument OwnerDocument { get; private set; }

		public HtmlNode ParentNode { get; private set; }

		/// <summary>The text of a text node.</summary>
		public string Text { get; set; }
	}

	internal class HtmlAttribute
	{
		public HtmlAttribute(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}

		public string Name { get; private set; }

		public string Value { get; set; }
	}

	/// <summary>
	/// The attributes of an element, in document order; names compare case-insensitively. Adding an attribute that
	/// is present replaces its value.
	/// </summary>
	internal class HtmlAttributeCollection : IEnumerable<HtmlAttribute>
	{
		private readonly List<HtmlAttribute> _attributes = new List<HtmlAttribute>();

		/// <summary>
		/// Replacing a value keeps the attribute's first spelling of the name and its place in
		/// document order.
		/// </summary>
		public void Add(string name, string value)
		{
			HtmlAttribute attribute = this[name];
			if (attribute != null)
				attribute.Value = value;
			else
				_attributes.Add(new HtmlAttribute(name, value));
		}

		public bool Contains(string name)
		{
			return this[name] != null;
		}

		public IEnumerator<HtmlAttribute> GetEnumerator()
		{
			return _attributes.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _attributes.GetEnumerator();
		}

		public HtmlAttribute this[string name]
		{
			// Add never stores two names that differ only in case, so at most one attribute
			// matches. Null when none does.
			get { return _attributes.Find(a => String.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}
	}

	internal static class HtmlUtilities
	{
		/// <summary>
		/// Splits a name such as "xlink:href" into its local name ("href") and its prefix ("xlink"); the prefix is null
		/// when the name has none.
		/// </summary>
		public static void ParsePrefixedName(string name, out string localName, out string prefix)
		{
			// Only the first colon splits: "a:b:c" gives prefix "a" and local name "b:c", and ":x"
			// gives an empty prefix rather than null.
			int colon = name.IndexOf(':');
			if (colon < 0)
			{
				localName = name;
				prefix = null;
			}
			else
			{
				localName = name.Substring(colon + 1);
				prefix = name.Substring(0, colon);
			}
		}
	}
}
