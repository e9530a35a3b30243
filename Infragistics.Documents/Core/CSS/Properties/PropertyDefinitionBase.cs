/*
 * Defines the common shape of a CSS property definition: a name, two ways to add declared values
 * (into the cascade's declaration list or onto a style declaration block), and checks on whether a
 * single value can be parsed or converted. Shorthand definitions call OnAddedToShorthandProperty
 * on each sub-property, so any definition can report which shorthands own it.
 * DelimiterPlaceholderProperty contributes no declarations and only recognizes its own delimiter
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;

namespace Infragistics.Documents.Core.CSS.Properties
{
    internal abstract class PropertyDefinitionBase
    {
        #region Member Variables

        /// <summary>
        /// Created lazily by the first OnAddedToShorthandProperty call. It stays null for
        /// properties that no shorthand includes, and IsInShorthandProperty relies on that.
        /// </summary>
        private List<ShorthandPropertyDefinitionBase> _owningShorthandProperties;

		#endregion //Member Variables

		#region Public fields

		public readonly string Name;

		#endregion // Public fields

		#region Constructor

		protected PropertyDefinitionBase(string name)
		{
			this.Name = name;
		}

		#endregion // Constructor

		#region Internal members

		public abstract void AddDeclaredValues(
			List<CSSCascader.DeclarationInfo> declarations,
			object valueRaw, DeclarationOrigin origin, Selectors.SelectorSpecificity specificity, int scopeLevel);

		/// <summary>
		/// Null values are dropped here, so AddDeclaredValuesOnStyleAttributeCore implementations
		/// never receive null. Shorthands route each split value back through this method.
		/// </summary>
		public void AddDeclaredValuesOnStyle(StyleDeclarationBlock style, object declaredValue, bool isImportant = false)
		{
			if (declaredValue != null)
				this.AddDeclaredValuesOnStyleAttributeCore(style, declaredValue, isImportant);
		}

		protected abstract void AddDeclaredValuesOnStyleAttributeCore(StyleDeclarationBlock style, object declaredValue, bool isImportant);

		public abstract bool CanConvertSingleValueToCSSValue(object declaredValue);

		public abstract bool CanParseSingleValue(object valueRaw);

		/// <summary>
		/// Returns the stored list itself when there is one, otherwise an empty sequence, so
		/// callers need no null check.
		/// </summary>
		public IEnumerable<ShorthandPropertyDefinitionBase> GetOwningShorthandProperties()
		{
			if (_owningShorthandProperties != null)
				return _owningShorthandProperties;

			return Enumerable.Empty<ShorthandPropertyDefinitionBase>();
		}

		/// <summary>
		/// A property may belong to several shorthands, and each call appends one entry. A repeated
		/// call with the same shorthand adds a duplicate.
		/// </summary>
		public void OnAddedToShorthandProperty(ShorthandPropertyDefinitionBase property)
		{
			if (_owningShorthandProperties == null)
				_owningShorthandProperties = new List<ShorthandPropertyDefinitionBase>();

			_owningShorthandProperties.Add(property);
		}

		#endregion // Internal members

		#region Internal properties

		public virtual bool IsKnown { get { return true; } }

		public bool IsInShorthandProperty { get { return _owningShorthandProperties != null; } }

		#endregion // Internal properties

		#region Overrides

		public override string ToString()
		{
			return "Property: " + Name;
		}

		#endregion // Overrides
	}

	internal sealed class DelimiterPlaceholderProperty : PropertyDefinitionBase
	{
		#region Member Variables

		private readonly string _delimiter;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// The name doubles as the delimiter. Because the constructor is private, Slash is the only
		/// instance.
		/// </summary>
		private DelimiterPlaceholderProperty(string delimiter)
			: base(delimiter)
		{
			_delimiter = delimiter;
		}

		#endregion // Constructor

		#region Overrides

		public override void AddDeclaredValues(
			List<CSSCascader.DeclarationInfo> declarations,
			object valueRaw, DeclarationOrigin origin, Selectors.SelectorSpecificity specificity, int scopeLevel)
		{
			// Do nothing
		}

		protected override void AddDeclaredValuesOnStyleAttributeCore(StyleDeclarationBlock style, object declaredValue, bool isImportant)
		{
			// Do nothing
		}

		/// <summary>
		/// Matches only when the value equals the delimiter string, so Slash accepts only "/".
		/// </summary>
		public override bool CanConvertSingleValueToCSSValue(object declaredValue)
		{
			return _delimiter.Equals(declaredValue);
		}

		public override bool CanParseSingleValue(object valueRaw)
		{
			return _delimiter.Equals(valueRaw);
		}

		#endregion // Overrides

		#region Instances
		
		public static readonly DelimiterPlaceholderProperty Slash = new DelimiterPlaceholderProperty("/");

		#endregion // Instances
	}
}
