/*
 * Defines the CSS rule types that make up a stylesheet's rule tree. Each rule reports its
 * RuleType, hands itself to a RuleVisitor through Accept, and compares its structure with another
 * rule through IsEquivalentTo. RuleList holds the child rules of an IRuleOwner; every insert or
 * removal first sets or clears the rule's owner and then notifies the list's owner. GroupingRule
 * is itself an IRuleOwner and forwards those notifications to its own owner, so changes inside
 * nested media or page rules reach the top of the tree. ImportRule can open, parse and link an
 * external stylesheet into the importing one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Infragistics.Documents.Core.CSS.Rules
{
	internal sealed class CharsetRule : Rule
	{
		/// <summary>
		/// The at-keyword text, without the leading '@'.
		/// </summary>
		public const string RuleName = "charset";

		public CharsetRule(string encoding)
		{
			this.Encoding = encoding;
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitCharsetRule(this);
		}

		public override bool CanStyleElements
		{
			get { return false; }
		}

		public string Encoding { get; private set; }

		public override bool IsEquivalentTo(Rule other)
		{
			var otherCharsetRule = other as CharsetRule;
			// Ordinal comparison, so case matters: "UTF-8" and "utf-8" are not equivalent.
			return otherCharsetRule != null && this.Encoding.Equals( otherCharsetRule.Encoding );
		}

		public override RuleType Type
		{
			get { return RuleType.Charset; }
		}
	}

	internal sealed class FontFaceRule : Rule
	{
		public const string RuleName = "font-face";

		public FontFaceRule()
		{
			// The block is created with this rule as its owner, so Style is non-null from
			// construction onward.
			this.Style = new StyleDeclarationBlock( this );
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitFontFaceRule(this);
		}

		public override bool CanStyleElements
		{
			get { return false; }
		}

		public override bool IsEquivalentTo(Rule other)
		{
			var otherFontFaceRule = other as FontFaceRule;
			// Only the declarations decide equivalence, because a font-face rule carries nothing
			// else.
			return otherFontFaceRule != null && this.Style.IsEquivalentTo( otherFontFaceRule.Style );
		}

		public StyleDeclarationBlock Style { get; private set;}

		public override RuleType Type
		{
			get { return RuleType.FontFace; }
		}
	}

	/// <summary>
	/// Base for rules that contain nested rules; it owns its RuleList and passes that list's add
	/// and remove notifications upward.
	/// </summary>
	internal abstract class GroupingRule : Rule, IRuleOwner
	{
		protected GroupingRule()
		{
			this.Rules = new RuleList( this );
		}

		/// <summary>
		/// The original sender is forwarded unchanged, so the top owner learns which nested owner
		/// changed; a detached grouping rule (null Owner) drops the notification.
		/// </summary>
		void IRuleOwner.OnRuleAdded( IRuleOwner sender, Rule rule )
		{
			if ( this.Owner != null )
				this.Owner.OnRuleAdded( sender, rule );
		}

		void IRuleOwner.OnRuleRemove( IRuleOwner sender, Rule rule )
		{
			if ( this.Owner != null )
				this.Owner.OnRuleRemove( sender, rule );
		}

		/// <summary>
		/// Sealed, so no derived grouping rule can opt out of styling elements.
		/// </summary>
		public sealed override bool CanStyleElements
		{
			get { return true; }
		}

		internal override void SetOwner( IRuleOwner owner )
		{
			base.SetOwner( owner );

			// Recursively propagate owner change to child rules.
			foreach ( Rule rule in this.Rules )
				rule.SetOwner( this );
		}

		public RuleList Rules { get; private set; }
	}

	internal sealed class ImportRule : Rule
	{
		public const string RuleName = "import";

		/// <summary>
		/// The stylesheet is normally left null here and filled in later by LoadStyleSheet.
		/// </summary>
		public ImportRule( string href, MediaList media, CSSStyleSheet styleSheet = null )
		{
			this.HRef = href;
			this.Media = media;
			this.StyleSheet = styleSheet;
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitImportRule(this);
		}

		public override bool CanStyleElements
		{
			get { return true; }
		}

		public override bool IsEquivalentTo( Rule other )
		{
			var otherImportRule = other as ImportRule;
			// HRef is compared case-insensitively and the media lists must match; the loaded
			// StyleSheet is not compared.
			return otherImportRule != null && String.Equals( this.HRef, otherImportRule.HRef, StringComparison.InvariantCultureIgnoreCase ) &&
				   this.Media.IsEquivalentTo( otherImportRule.Media );
		}

		/// <summary>
		/// Returns without change when HRef is null, no stream can be opened, or the parser yields
		/// null; only a successful parse alters this rule and the owning sheet.
		/// </summary>
		public void LoadStyleSheet( CSSStyleSheet owningStyleSheet, string sourcePath, Uri baseUri = null )
		{
			if ( this.HRef == null )
				return;

			string path;

			// Import is pointing to an external CSS stylesheet document - attempt to parse it
			using ( Stream stream = Utilities.TryGetFileStream( sourcePath, this.HRef, out path ) )
			{
				if ( stream == null )
					return;

				var parseContext = new ParseContext
					{
						ReferringStyleSheet = owningStyleSheet,
						FilePath = path
					};

				this.StyleSheet = Parsing.StyleSheetParser.ParseCSSStyleSheet( parseContext, stream, baseUri );

				if ( this.StyleSheet == null )
					return;

				// Both back-links are set before the sheet is added to the importing sheet's
				// imported list, so anything reading that list sees a fully linked sheet.
				this.StyleSheet.OwnerRule = this;
				this.StyleSheet.ParentStyleSheet = owningStyleSheet;
				owningStyleSheet.ImportedStyleSheets.Add( this.StyleSheet );
			}
		}

		public string HRef { get; private set; }

		public MediaList Media { get; private set; }

		public CSSStyleSheet StyleSheet { get; private set; }

		public override RuleType Type
		{
			get { return RuleType.Import; }
		}
	}

	internal sealed class MarginRule : Rule
	{
		public MarginRule( PageMarginArea area )
		{
			this.Area = area;
			// The area is fixed at construction and also supplies the rule's Name.
			this.Style = new StyleDeclarationBlock( this );
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitMarginRule(this);
		}

		public PageMarginArea Area { get; private set; }

		public override bool CanStyleElements
		{
			get { return false; }
		}

		public override bool IsEquivalentTo(Rule other)
		{
			var otherMarginRule = other as MarginRule;
			// Two margin rules are equivalent only for the same area and equivalent declarations.
			return otherMarginRule != null && this.Area == otherMarginRule.Area && this.Style.IsEquivalentTo( otherMarginRule.Style );
		}

		public string Name
		{
			get { return this.Area.ToCSSText(); }
		}

		public StyleDeclarationBlock Style { get; private set; }

		public override RuleType Type
		{
			get { return RuleType.Margin; }
		}
	}

	internal sealed class MediaRule : GroupingRule
	{
		public const string RuleName = "media";

		public MediaRule( MediaList media )
		{
			// The base constructor has already created the empty Rules list with this rule as
			// owner.
			this.Media = media;
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitMediaRule(this);
		}

		public override bool IsEquivalentTo( Rule other )
		{
			var otherMediaRule = other as MediaRule;
			// The count check is required because Zip stops at the shorter list and would
			// otherwise let a prefix match; children are compared in order, so the same rules in
			// another order are not equivalent.
			if ( otherMediaRule != null && this.Rules.Count == otherMediaRule.Rules.Count )
			{
				if ( this.Rules.Zip( otherMediaRule.Rules, ( a, b ) => a.IsEquivalentTo( b ) ).All( r => r ) )
					return this.Media.IsEquivalentTo( otherMediaRule.Media );
			}

			return false;
		}

		public MediaList Media { get; private set; }

		public override RuleType Type
		{
			get { return RuleType.Media; }
		}
	}

	internal sealed class NamespaceRule : Rule
	{
		public const string RuleName = "namespace";

		/// <summary>
		/// These may be null; the public properties turn null into an empty string.
		/// </summary>
		private readonly string _namespaceUri;
		private readonly string _prefix;

		public NamespaceRule( string prefix, string namespaceUri )
		{
			_prefix = prefix;
			_namespaceUri = namespaceUri;
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitNamespaceRule(this);
		}

		public override bool CanStyleElements
		{
			get { return false; }
		}

		public override bool IsEquivalentTo( Rule other )
		{
			var otherNamespaceRule = other as NamespaceRule;

			// The raw fields are compared, so a null prefix and an empty prefix are not equivalent
			// even though Prefix returns "" for both.
			return otherNamespaceRule != null &&
				   String.Equals( _namespaceUri, otherNamespaceRule._namespaceUri, StringComparison.InvariantCultureIgnoreCase ) &&
				   String.Equals( _prefix, otherNamespaceRule._prefix, StringComparison.InvariantCultureIgnoreCase );
		}

		public string NamespaceUri
		{
			get { return _namespaceUri ?? ""; }
		}

		public string Prefix
		{
			get { return _prefix ?? ""; }
		}

		public override RuleType Type
		{
			get { return RuleType.Namespace; }
		}
	}

	internal sealed class PageRule : GroupingRule
	{
		public const string RuleName = "page";

		/// <summary>
		/// A page rule has both its own declaration block and, through GroupingRule, a list of
		/// nested rules.
		/// </summary>
		public PageRule( List<PageSelector> pageSelectors )
		{
			this.PageSelectors = pageSelectors;
			this.Style = new StyleDeclarationBlock( this );
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitPageRule(this);
		}

		public override bool IsEquivalentTo( Rule other )
		{
			var otherPageRule = other as PageRule;
			// Selectors, then nested rules, then declarations are compared, each list pairwise and
			// in order after a count check; the first mismatch returns false.
			if ( otherPageRule != null && this.PageSelectors.Count == otherPageRule.PageSelectors.Count )
			{
				if ( this.PageSelectors.Zip( otherPageRule.PageSelectors, ( a, b ) => a.Equals( b ) ).All( r => r ) )
				{
					if ( this.Rules.Count == otherPageRule.Rules.Count )
					{
						if ( this.Rules.Zip( otherPageRule.Rules, ( a, b ) => a.IsEquivalentTo( b ) ).All( r => r ) )
							return this.Style.IsEquivalentTo( otherPageRule.Style );
					}
				}
			}

			return false;
		}

		public List<PageSelector> PageSelectors { get; private set; }

		public StyleDeclarationBlock Style { get; private set; }

		public override RuleType Type
		{
			get { return RuleType.Page; }
		}
	}

	/// <summary>
	/// Ordered child list of an IRuleOwner; all changes go through Insert or RemoveAt so owner
	/// assignment and notification always happen together.
	/// </summary>
	internal class RuleList : IEnumerable<Rule>
	{
		private readonly IRuleOwner _owner;
		private readonly List<Rule> _rules;

		public RuleList( IRuleOwner owner )
		{
			_owner = owner;
			_rules = new List<Rule>();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _rules.GetEnumerator();
		}

		public void Add( Rule rule )
		{
			// Goes through Insert so appended rules get the same owner setup and notification.
			this.Insert( this.Count, rule );
		}

		public IEnumerator<Rule> GetEnumerator()
		{
			return _rules.GetEnumerator();
		}

		public void Insert( int index, Rule rule )
		{
			// A bad index throws here, before the rule's owner is touched or anyone is notified.
			_rules.Insert( index, rule );

			rule.SetOwner( _owner );

			// Notification comes last, so the handler sees the rule already in the list and
			// already owned.
			_owner.OnRuleAdded( _owner, rule );
		}

		public bool Remove( Rule rule )
		{
			// Returns false without any notification when the rule is not in the list.
			int index = _rules.IndexOf( rule );
			if ( index < 0 )
				return false;

			this.RemoveAt( index );

			return true;
		}

		public void RemoveAt( int index )
		{
			// The rule is read before removal so it can be detached and passed to the owner's
			// handler afterwards.
			Rule rule = _rules[index];
			_rules.RemoveAt( index );

			// Ownership is cleared before the notification, so the handler sees a detached rule.
			rule.SetOwner( null );

			_owner.OnRuleRemove( _owner, rule );
		}

		public int Count
		{
			get { return _rules.Count; }
		}

		public Rule this[int index]
		{
			get { return _rules[index]; }
		}
	}

	/// <summary>
	/// Pairs a selector with the declarations it applies; this is the rule kind that targets
	/// elements directly.
	/// </summary>
	internal sealed class StyleRule : Rule
	{
		public StyleRule( Selectors.Selector selector )
		{
			this.Selector = selector;
			this.Style = new StyleDeclarationBlock( this );
		}

		public override void Accept(RuleVisitor visitor)
		{
			visitor.VisitStyleRule(this);
		}

		public override bool CanStyleElements
		{
			get { return true; }
		}

		public override bool IsEquivalentTo( Rule other )
		{
			var otherStyleRule = other as StyleRule;

			// Equivalent only when both the selector structure and the declarations are
			// equivalent.
			return otherStyleRule != null &&
				   this.Selector.IsEquivalentTo( otherStyleRule.Selector ) &&
				   this.Style.IsEquivalentTo( otherStyleRule.Style );
		}

		public Selectors.Selector Selector { get; private set; }

		public StyleDeclarationBlock Style { get; private set; }

		public override RuleType Type
		{
			get { return RuleType.Style; }
		}
	}
}
