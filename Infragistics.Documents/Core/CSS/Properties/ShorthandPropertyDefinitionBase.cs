/*
 * Shorthand CSS properties that stand for several sub-properties. A shorthand stores no value of
 * its own: it splits each value into per-sub-property values through GetSubDeclarations and
 * forwards them, whether they are raw values headed for the cascade or declared values headed for
 * a style block. Construction registers the shorthand with every sub-property.
 * FourSidesPropertyDefinition splits the one-to-four value top/right/bottom/left form, and
 * TryMergeSubProperties can fold four side declarations in a style block back into one shorthand
 * declaration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Selectors;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS.Properties
{
    internal abstract class ShorthandPropertyDefinitionBase : PropertyDefinitionBase
    {
        #region Public fields

        public readonly PropertyDefinitionBase[] SubProperties;

		#endregion // Public fields

		#region Constructor

		protected ShorthandPropertyDefinitionBase(string name, params PropertyDefinitionBase[] subProperties)
			: base(name)
		{
			this.SubProperties = subProperties;
			// Registration makes each sub-property's IsInShorthandProperty true and adds this
			// shorthand to its GetOwningShorthandProperties.
			foreach (var sub in this.SubProperties)
				sub.OnAddedToShorthandProperty(this);
		}

		#endregion // Constructor

		#region Overrides

		public sealed override void AddDeclaredValues(
			List<CSSCascader.DeclarationInfo> declarations,
			object valueRaw, DeclarationOrigin origin, SelectorSpecificity specificity, int scopeLevel)
		{
			// Origin, specificity and scope level pass unchanged to each sub-property, so the
			// split values cascade as if they had been declared individually. A sub-property that
			// is itself a shorthand splits its value again.
			foreach (var entry in this.GetSubDeclarations(valueRaw, isValueRaw: true))
			{
				entry.Key.AddDeclaredValues(declarations,
					entry.Value, origin,
					specificity, scopeLevel);
			}
		}

		protected sealed override void AddDeclaredValuesOnStyleAttributeCore(StyleDeclarationBlock style, object declaredValue, bool isImportant)
		{
			foreach (var entry in this.GetSubDeclarations(declaredValue, isValueRaw: false))
				entry.Key.AddDeclaredValuesOnStyle(style, entry.Value, isImportant);
		}

		/// <summary>
		/// A multi-value array never counts as a single value. Any other value counts as
		/// convertible when at least one sub-property accepts it.
		/// </summary>
		public override bool CanConvertSingleValueToCSSValue(object declaredValue)
		{
			if (declaredValue is object[])
				return false;

			for (int i = 0; i < this.SubProperties.Length; i++)
			{
				if (this.SubProperties[i].CanConvertSingleValueToCSSValue(declaredValue))
					return true;
			}

			return false;
		}

		public override bool CanParseSingleValue(object value)
		{
			if (value is object[])
				return false;

			for (int i = 0; i < this.SubProperties.Length; i++)
			{
				if (this.SubProperties[i].CanParseSingleValue(value))
					return true;
			}

			return false;
		}

		#endregion // Overrides

		#region Virtual methods

		protected abstract IEnumerable<KeyValuePair<PropertyDefinitionBase, object>> GetSubDeclarations(
			object value, bool isValueRaw);

		#endregion // Virtual methods

		#region Virtual members

		/// <summary>
		/// The base returns null, meaning no merge was made, so callers have to handle null.
		/// </summary>
		public virtual StyleDeclaration TryMergeSubProperties(CSSCascader cascader, StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
		{
			return null;
		}

		#endregion // Virtual members
	}

	internal sealed class FourSidesPropertyDefinition : ShorthandPropertyDefinitionBase
	{
		public FourSidesPropertyDefinition(string name,
			PropertyDefinitionBase topProperty,
			PropertyDefinitionBase rightProperty,
			PropertyDefinitionBase bottomProperty,
			PropertyDefinitionBase leftProperty)
			: base(name,
				topProperty, rightProperty, bottomProperty, leftProperty)
		{
		}

		protected override IEnumerable<KeyValuePair<PropertyDefinitionBase, object>> GetSubDeclarations(
			object value, bool isValueRaw)
		{
			// A single value is wrapped in an array so that both forms go through the same length
			// switch.
			var valuesArray = value as object[];
			if (valuesArray == null)
				valuesArray = new object[] { value };

			// When there are several values, any CSS-wide value among them makes the whole
			// declaration produce no sub-declarations.
			if (valuesArray.Length > 1)
			{
				foreach (var v in valuesArray)
				{
					if (CSSUtilities.IsCSSWideValue(v, true))
						yield break;
				}
			}

			var top = this.SubProperties[0];
			var right = this.SubProperties[1];
			var bottom = this.SubProperties[2];
			var left = this.SubProperties[3];

			object topValue, rightValue, bottomValue, leftValue;
			// Standard side expansion: "1px 2px 3px" gives top 1px, right and left 2px, and bottom
			// 3px, while two values give top/bottom first and then right/left. Zero values or more
			// than four yield nothing.
			switch (valuesArray.Length)
			{
				case 1:
					topValue = rightValue = bottomValue = leftValue = valuesArray[0];
					break;
				case 2:
					topValue = bottomValue = valuesArray[0];
					rightValue = leftValue = valuesArray[1];
					break;
				case 3:
					topValue = valuesArray[0];
					rightValue = leftValue = valuesArray[1];
					bottomValue = valuesArray[2];
					break;
				case 4:
					topValue = valuesArray[0];
					rightValue = valuesArray[1];
					bottomValue = valuesArray[2];
					leftValue = valuesArray[3];
					break;
				default:
					yield break;
			}

			yield return new KeyValuePair<PropertyDefinitionBase, object>(top, topValue);
			yield return new KeyValuePair<PropertyDefinitionBase, object>(right, rightValue);
			yield return new KeyValuePair<PropertyDefinitionBase, object>(bottom, bottomValue);
			yield return new KeyValuePair<PropertyDefinitionBase, object>(left, leftValue);
		}

		public override StyleDeclaration TryMergeSubProperties(CSSCascader cascader, StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
		{
			// Returns null and leaves the style untouched unless all four sides are declared in
			// it.
			int index0 = style.IndexOf(this.SubProperties[0].Name);
			if (index0 < 0)
				return null;

			int index1 = style.IndexOf(this.SubProperties[1].Name);
			if (index1 < 0)
				return null;

			int index2 = style.IndexOf(this.SubProperties[2].Name);
			if (index2 < 0)
				return null;

			int index3 = style.IndexOf(this.SubProperties[3].Name);
			if (index3 < 0)
				return null;

			var decl0 = style[index0];
			var decl1 = style[index1];
			var decl2 = style[index2];
			var decl3 = style[index3];

			// All four declarations must share the same importance, because the single merged
			// declaration carries only one flag.
			if (decl0.IsImportant != decl1.IsImportant
				|| decl0.IsImportant != decl2.IsImportant
				|| decl0.IsImportant != decl3.IsImportant)
			{
				return null;
			}

			// A merge only happens when left equals right, so the result never needs the
			// four-value form.
			if (!CSSValueEqualityComparer.Instance.Equals(decl3.Value, decl1.Value))
				return null;

			object mergedValue;
			// For example, all four sides at 1px give 1px. Top and bottom at 1px with sides at 2px
			// give [1px, 2px]. Top 1px, sides 2px and bottom 3px give [1px, 2px, 3px], which is
			// the reverse of the split in GetSubDeclarations.
			if (CSSValueEqualityComparer.Instance.Equals(decl0.Value, decl2.Value))
			{
				if (CSSValueEqualityComparer.Instance.Equals(decl0.Value, decl3.Value))
					mergedValue = decl0.Value;
				else
					mergedValue = new object[] { decl0.Value, decl3.Value };
			}
			else
			{
				mergedValue = new object[] { decl0.Value, decl3.Value, decl2.Value };
			}

			// Computed before removal. Since none of the four declarations lies before this index,
			// the merged declaration is inserted where the earliest side declaration was.
			var minIndex = System.Math.Min(index0, System.Math.Min(index3, System.Math.Min(index2, index1)));
			style.Remove(this.SubProperties[0].Name);
			style.Remove(this.SubProperties[1].Name);
			style.Remove(this.SubProperties[2].Name);
			style.Remove(this.SubProperties[3].Name);

			var ret = new StyleDeclaration(this.Name, mergedValue, decl0.IsImportant);
			style.Insert(minIndex, ret);
			return ret;
		}
	}
}
