using System;
using System.IO;
using System.Linq;
using System.Text;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS.Rules
{
	internal enum RuleType
	{
		Charset,
		FontFace,
		Import,
		Margin,
		Media,
		Namespace,
		Page,
		Style,
	}

	/// <summary>What holds a <see cref="RuleList"/>: a style sheet or a grouping rule.</summary>
	internal interface IRuleOwner
	{
		void OnRuleAdded(IRuleOwner sender, Rule rule);

		void OnRuleRemove(IRuleOwner sender, Rule rule);
	}

	/// <summary>Visits rules by type; each visit not overridden goes to <see cref="DefaultVisit"/>, which does nothing.</summary>
	internal abstract class RuleVisitor
	{
		public virtual void DefaultVisit(Rule rule)
		{
		}

		public virtual void VisitCharsetRule(CharsetRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitFontFaceRule(FontFaceRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitImportRule(ImportRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitMarginRule(MarginRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitMediaRule(MediaRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitNamespaceRule(NamespaceRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitPageRule(PageRule rule) { this.DefaultVisit(rule); }
		public virtual void VisitStyleRule(StyleRule rule) { this.DefaultVisit(rule); }
	}

	/// <summary>Where a style sheet comes from, for resolving its encoding and the style sheets it imports.</summary>
	internal class ParseContext
	{
		/// <summary>The path or url of the style sheet file, if it has one.</summary>
		public string FilePath { get; set; }

		/// <summary>The file path as an absolute path or url (relative paths against the current directory).</summary>
		public string FilePathResolved
		{
			get
			{
				Uri uri;
				// A string that parses as an absolute URI comes back unchanged. A relative path is
				// resolved against the current directory at each read, so the result changes if
				// that directory does.
				if (this.FilePath == null || Uri.TryCreate(this.FilePath, UriKind.Absolute, out uri))
					return this.FilePath;

				return Path.GetFullPath(this.FilePath);
			}
		}

		/// <summary>The charset of the HTTP response that delivered the style sheet, if any.</summary>
		public Encoding HttpEncoding { get; set; }

		/// <summary>The &lt;link&gt; element that refers to the style sheet, if any.</summary>
		public HtmlNode LinkNode { get; set; }

		/// <summary>The style sheet whose @import rule refers to this one, if any.</summary>
		public CSSStyleSheet ReferringStyleSheet { get; set; }
	}

	internal enum PagePseudoClass
	{
		First,
		Left,
		Right,
		Blank,
	}

	/// <summary>The margin boxes of a page (CSS Paged Media §4.2), as the at-rules name them (@top-left-corner ...).</summary>
	internal enum PageMarginArea
	{
		TopLeftCorner,
		TopLeft,
		TopCenter,
		TopRight,
		TopRightCorner,
		BottomLeftCorner,
		BottomLeft,
		BottomCenter,
		BottomRight,
		BottomRightCorner,
		LeftTop,
		LeftMiddle,
		LeftBottom,
		RightTop,
		RightMiddle,
		RightBottom,
	}

	/// <summary>A page selector of an @page rule: a page name and/or pseudo-classes (:first, :left ...).</summary>
	internal class PageSelector
	{
		public PageSelector(string pageType, PagePseudoClass[] pseudoClasses)
		{
			this.PageType = pageType;
			this.PseudoClasses = pseudoClasses;
		}

		public override bool Equals(object obj)
		{
			PageSelector other = obj as PageSelector;
			// Page types compare ignoring case. Pseudo-classes must match in order, so :first:left
			// differs from :left:first. PseudoClasses must not be null; use an empty array for
			// none.
			return other != null && String.Equals(this.PageType, other.PageType, StringComparison.OrdinalIgnoreCase) &&
				this.PseudoClasses.SequenceEqual(other.PseudoClasses);
		}

		public override int GetHashCode()
		{
			// Lower-cased to agree with the case-insensitive Equals. Pseudo-classes count only by
			// their number.
			return (this.PageType == null ? 0 : this.PageType.ToLowerInvariant().GetHashCode()) ^ this.PseudoClasses.Length;
		}

		public override string ToString()
		{
			// A null page type prints nothing, giving just ":first".
			return this.PageType + String.Concat(this.PseudoClasses.Select(p => ":" + p.ToCSSText()));
		}

		public string PageType { get; private set; }

		public PagePseudoClass[] PseudoClasses { get; private set; }
	}
}
