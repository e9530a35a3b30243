/*
 * Turns loose, HTML-style markup into well-formed XML text in one pass, then serves that text
 * through an ordinary XmlReader. ToXml walks the markup character by character and dispatches on
 * '&', '<' and '>' to the helpers. Each helper takes the current index, appends to a shared
 * StringBuilder, and returns the index just after what it consumed. A list of open element names
 * tracks nesting, so that end tags can close skipped elements and the end of the input can close
 * the rest. The XmlReader members forward to an inner reader that is built lazily from
 * InputStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Infragistics.Documents.Core.Sgml
{
	/// <summary>
	/// Reads HTML-like markup (as in VML drawing parts) as XML: start tags left open are closed, HTML void elements
	/// (br, img, ...) are closed at once, end tags without a start are dropped, unquoted and empty attribute values are
	/// quoted, stray '&lt;' and unknown entities are escaped, and declarations, processing instructions and
	/// conditional comments (&lt;![if ...]&gt;) are dropped.
	/// </summary>
	internal class SgmlReader : XmlReader
	{
		#region Member Variables

		/// <summary>
		/// Matched without regard to case. A start tag with one of these names is always written as
		/// an empty element, so it never becomes open and a later matching end tag is dropped.
		/// </summary>
		private static readonly HashSet<string> VoidElements = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"area", "base", "br", "col", "hr", "img", "input", "link", "meta", "param", "wbr"
		};

		/// <summary>
		/// Null until the first reader member is used; Reader creates it once.
		/// </summary>
		private XmlReader _reader;

		#endregion Member Variables

		#region Properties

		/// <summary>
		/// The markup to read.
		/// </summary>
		public TextReader InputStream { get; set; }

		private XmlReader Reader
		{
			get
			{
				// The whole input is read and converted on the first access. InputStream must
				// therefore be set before any reader member is used, and later changes to it have
				// no effect.
				if (_reader == null)
				{
					// Fragment conformance accepts text and several elements at the top level,
					// both of which the converted markup may contain; DTDs are ignored.
					XmlReaderSettings settings = new XmlReaderSettings
					{
						ConformanceLevel = ConformanceLevel.Fragment,
						DtdProcessing = DtdProcessing.Ignore,
					};

					_reader = XmlReader.Create(new StringReader(ToXml(this.InputStream.ReadToEnd())), settings);
				}

				return _reader;
			}
		}

		#endregion Properties

		#region Conversion to XML

		/// <summary>
		/// Returns the markup as well-formed XML.
		/// </summary>
		public static string ToXml(string markup)
		{
			StringBuilder xml = new StringBuilder(markup.Length + 64);
			// Names of elements written as open and not yet closed, innermost last, spelled as
			// they appear in the markup.
			List<string> openElements = new List<string>();
			int i = 0;

			while (i < markup.Length)
			{
				char c = markup[i];

				if (c == '&')
				{
					i = AppendEntity(markup, i, xml);
				}
				else if (c == '>')
				{
					// A bare '>' in text is escaped; inside tags, '>' is consumed by the tag
					// readers and never reaches this branch.
					xml.Append("&gt;");
					i++;
				}
				else if (c != '<')
				{
					xml.Append(c);
					i++;
				}
				else if (string.CompareOrdinal(markup, i, "<!--", 0, 4) == 0)
				{
					// Comments, conditional ones included, are copied verbatim with their
					// terminator.
					i = CopyThrough(markup, i, "-->", xml);
				}
				else if (string.CompareOrdinal(markup, i, "<![CDATA[", 0, 9) == 0)
				{
					i = CopyThrough(markup, i, "]]>", xml);
				}
				else if (i + 1 < markup.Length && (markup[i + 1] == '!' || markup[i + 1] == '?'))
				{
					// Declarations such as <!DOCTYPE ...> or <![endif]>, and processing
					// instructions, are skipped through the next '>', or to the end of the input
					// if there is none.
					int end = markup.IndexOf('>', i);
					i = end < 0 ? markup.Length : end + 1;
				}
				else if (i + 1 < markup.Length && markup[i + 1] == '/')
				{
					i = ReadEndTag(markup, i, xml, openElements);
				}
				else if (i + 1 < markup.Length && IsNameStartChar(markup[i + 1]))
				{
					// A tag opens only when a letter, '_' or ':' follows '<'. Anything else falls
					// to the escape below, so "a < b" becomes "a &lt; b".
					i = ReadStartTag(markup, i, xml, openElements);
				}
				else
				{
					xml.Append("&lt;");
					i++;
				}
			}

			// Elements still open at the end are closed innermost first, so "<p><b>x" ends as
			// "<p><b>x</b></p>".
			for (int j = openElements.Count - 1; j >= 0; j--)
				xml.Append("</").Append(openElements[j]).Append('>');

			return xml.ToString();
		}

		// Appends the entity at markup[index] ('&') if XML knows it (or &nbsp;), else an escaped '&'; returns the index after it.
		private static int AppendEntity(string markup, int index, StringBuilder xml)
		{
			// The entity name is taken as at most 31 letters, digits or '#' characters, and a ';'
			// must follow it directly.
			int end = index + 1;
			while (end < markup.Length && end - index < 32 && (char.IsLetterOrDigit(markup[end]) || markup[end] == '#'))
				end++;

			// A name must be non-empty and followed directly by ';'. Without this, as in "a & b",
			// only the '&' is escaped and the rest is copied as text.
			if (end < markup.Length && markup[end] == ';' && end > index + 1)
			{
				string name = markup.Substring(index + 1, end - index - 1);
				switch (name)
				{
					case "amp":
					case "lt":
					case "gt":
					case "quot":
					case "apos":
						xml.Append('&').Append(name).Append(';');
						return end + 1;

					case "nbsp":
						// nbsp is not predefined in XML, so it is written as its character
						// reference.
						xml.Append("&#160;");
						return end + 1;
				}

				// Numeric references are passed on as written, e.g. "&#160;" or "&#x41;"; a lone
				// "&#;" falls through to the escape.
				if (name[0] == '#' && name.Length > 1)
				{
					xml.Append('&').Append(name).Append(';');
					return end + 1;
				}
			}

			// Any other named entity is unknown to XML, so only the '&' is escaped and the index
			// just past it is returned. The caller then copies the name as text, so "&copy;"
			// becomes "&amp;copy;".
			xml.Append("&amp;");
			return index + 1;
		}

		/// <summary>
		/// Copies from index through the terminator, inclusive. If the terminator is missing,
		/// nothing is appended and the end of the markup is returned, which drops the rest of the
		/// input.
		/// </summary>
		private static int CopyThrough(string markup, int index, string terminator, StringBuilder xml)
		{
			int end = markup.IndexOf(terminator, index, StringComparison.Ordinal);
			if (end < 0)
				return markup.Length;

			end += terminator.Length;
			xml.Append(markup, index, end - index);
			return end;
		}

		/// <summary>
		/// A name may start with any letter (as char.IsLetter judges it), '_' or ':', and may go on
		/// with digits, '-' and '.'.
		/// </summary>
		private static bool IsNameChar(char c)
		{
			return IsNameStartChar(c) || char.IsDigit(c) || c == '-' || c == '.';
		}

		private static bool IsNameStartChar(char c)
		{
			return char.IsLetter(c) || c == '_' || c == ':';
		}

		/// <summary>
		/// Returns the index just past the run of name characters that starts at index, or index
		/// itself if there is none.
		/// </summary>
		private static int ReadName(string markup, int index)
		{
			while (index < markup.Length && IsNameChar(markup[index]))
				index++;

			return index;
		}

		private static int ReadEndTag(string markup, int index, StringBuilder xml, List<string> openElements)
		{
			// The name starts after "</"; any characters between the name and '>' are ignored.
			int nameEnd = ReadName(markup, index + 2);
			string name = markup.Substring(index + 2, nameEnd - index - 2);
			int end = markup.IndexOf('>', nameEnd);

			// Matches the innermost open element of that name, ignoring case. Elements opened
			// inside it are closed first, so "<b><i>x</b>" yields "<b><i>x</i></b>". An end tag
			// with no open match writes nothing.
			int open = openElements.FindLastIndex(e => string.Equals(e, name, StringComparison.OrdinalIgnoreCase));
			if (open >= 0)
			{
				for (int j = openElements.Count - 1; j >= open; j--)
					xml.Append("</").Append(openElements[j]).Append('>');

				openElements.RemoveRange(open, openElements.Count - open);
			}

			// Without a '>', the rest of the markup is consumed.
			return end < 0 ? markup.Length : end + 1;
		}

		private static int ReadStartTag(string markup, int index, StringBuilder xml, List<string> openElements)
		{
			int i = ReadName(markup, index + 1);
			string name = markup.Substring(index + 1, i - index - 1);
			// A case-sensitive set of the attribute names already written; a repeated name keeps
			// only its first value.
			HashSet<string> attributeNames = new HashSet<string>();
			// Void elements are empty even without "/>"; any other element can also be made empty
			// by "/>" below.
			bool isEmpty = VoidElements.Contains(name);

			xml.Append('<').Append(name);

			while (i < markup.Length)
			{
				char c = markup[i];

				if (char.IsWhiteSpace(c))
				{
					i++;
				}
				else if (c == '>')
				{
					i++;
					break;
				}
				else if (c == '/' && i + 1 < markup.Length && markup[i + 1] == '>')
				{
					isEmpty = true;
					i += 2;
					break;
				}
				else if (IsNameStartChar(c) == false)
				{
					// Characters that cannot start an attribute name, such as stray quotes or a
					// '/' not followed by '>', are skipped.
					i++;
				}
				else
				{
					int nameEnd = ReadName(markup, i);
					string attributeName = markup.Substring(i, nameEnd - i);
					// An attribute without '=' takes its own name as its value, so <input
					// disabled> becomes <input disabled="disabled"/>.
					string value = attributeName;
					i = nameEnd;

					while (i < markup.Length && char.IsWhiteSpace(markup[i]))
						i++;

					if (i < markup.Length && markup[i] == '=')
					{
						i++;
						while (i < markup.Length && char.IsWhiteSpace(markup[i]))
							i++;

						int valueStart = i;
						if (i < markup.Length && (markup[i] == '"' || markup[i] == '\''))
						{
							// A quoted value runs to the next identical quote. If there is none,
							// the value takes the rest of the markup and the tag ends there.
							int valueEnd = markup.IndexOf(markup[i], i + 1);
							if (valueEnd < 0)
								valueEnd = markup.Length;

							value = markup.Substring(i + 1, valueEnd - i - 1);
							i = Math.Min(valueEnd + 1, markup.Length);
						}
						else
						{
							// An unquoted value ends at whitespace or '>', so a=1> gives a="1" and
							// a=> gives a="".
							while (i < markup.Length && char.IsWhiteSpace(markup[i]) == false && markup[i] != '>')
								i++;

							value = markup.Substring(valueStart, i - valueStart);
						}
					}

					if (attributeNames.Add(attributeName))
					{
						// The value is re-escaped for a double-quoted XML attribute: entities go
						// through AppendEntity, '<' and '"' are escaped, and '>' and single quotes
						// are kept as they are.
						xml.Append(' ').Append(attributeName).Append("=\"");
						for (int j = 0; j < value.Length; )
						{
							switch (value[j])
							{
								// The continue skips the j++ below, because AppendEntity already
								// returns the index after what it consumed.
								case '&': j = AppendEntity(value, j, xml); continue;
								case '<': xml.Append("&lt;"); break;
								case '"': xml.Append("&quot;"); break;
								default: xml.Append(value[j]); break;
							}
							j++;
						}
						xml.Append('"');
					}
				}
			}

			// A tag cut off by the end of the markup is still written. Unless it is empty, it is
			// left open for ToXml to close.
			if (isEmpty)
			{
				xml.Append("/>");
			}
			else
			{
				xml.Append('>');
				openElements.Add(name);
			}

			return i;
		}

		#endregion Conversion to XML

		#region XmlReader

		/// <summary>
		/// Every member forwards to Reader, so the first call to any of them reads and converts the
		/// whole input.
		/// </summary>
		public override int AttributeCount { get { return this.Reader.AttributeCount; } }
		public override string BaseURI { get { return this.Reader.BaseURI; } }
		public override int Depth { get { return this.Reader.Depth; } }
		public override bool EOF { get { return this.Reader.EOF; } }
		public override bool IsEmptyElement { get { return this.Reader.IsEmptyElement; } }
		public override string LocalName { get { return this.Reader.LocalName; } }
		public override string NamespaceURI { get { return this.Reader.NamespaceURI; } }
		public override XmlNameTable NameTable { get { return this.Reader.NameTable; } }
		public override XmlNodeType NodeType { get { return this.Reader.NodeType; } }
		public override string Prefix { get { return this.Reader.Prefix; } }
		public override ReadState ReadState { get { return this.Reader.ReadState; } }
		public override string Value { get { return this.Reader.Value; } }

		public override string GetAttribute(int i) { return this.Reader.GetAttribute(i); }
		public override string GetAttribute(string name) { return this.Reader.GetAttribute(name); }
		public override string GetAttribute(string name, string namespaceURI) { return this.Reader.GetAttribute(name, namespaceURI); }
		public override string LookupNamespace(string prefix) { return this.Reader.LookupNamespace(prefix); }
		public override bool MoveToAttribute(string name) { return this.Reader.MoveToAttribute(name); }
		public override bool MoveToAttribute(string name, string ns) { return this.Reader.MoveToAttribute(name, ns); }
		public override bool MoveToElement() { return this.Reader.MoveToElement(); }
		public override bool MoveToFirstAttribute() { return this.Reader.MoveToFirstAttribute(); }
		public override bool MoveToNextAttribute() { return this.Reader.MoveToNextAttribute(); }
		public override bool Read() { return this.Reader.Read(); }
		public override bool ReadAttributeValue() { return this.Reader.ReadAttributeValue(); }
		public override void ResolveEntity() { this.Reader.ResolveEntity(); }

		protected override void Dispose(bool disposing)
		{
			// Only the inner reader is disposed, and only if it was created; InputStream is not
			// disposed here.
			if (disposing && _reader != null)
				_reader.Dispose();

			base.Dispose(disposing);
		}

		#endregion XmlReader
	}
}
