using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Properties;
using Infragistics.Documents.Core.CSS.Rules;

namespace Infragistics.Documents.Core.CSS.Cascading
{
	/// <summary>What a cascade runs with: the properties it knows, the medium, and the size of normal text.</summary>
	internal class CSSCascadeContext
	{
		public CSSCascadeContext()
		{
			// Defaults are screen media and a 12pt normal font size; callers may replace both.
			this.ComputedStyleFactory = new CSSComputedStyleFactory();
			this.MediaContext = new MediaContext(MediaType.Screen);
			this.NormalFontSizePoints = 12;
		}

		/// <summary>The definition of the property; an unknown property has <see cref="UnknownPropertyDefinition.Instance"/>.</summary>
		public PropertyDefinitionBase GetProperty(string name)
		{
			// The CSS table is searched first, so a name found in both tables takes its CSS
			// definition. The result is never null.
			return CSSPropertyTable.Instance.GetProperty(name) ?? MSOPropertyTable.Instance.GetProperty(name) ?? UnknownPropertyDefinition.Instance;
		}

		/// <summary>The definition of a single property, or null for a shorthand.</summary>
		public SinglePropertyDefinitionBase GetSingleProperty(string name)
		{
			return this.GetProperty(name) as SinglePropertyDefinitionBase;
		}

		public CSSComputedStyleFactory ComputedStyleFactory { get; private set; }

		public MediaContext MediaContext { get; set; }

		/// <summary>The font size of 'medium', in points.</summary>
		public double NormalFontSizePoints { get; set; }

		/// <summary>The single properties in the order they are computed.</summary>
		public IEnumerable<SinglePropertyDefinitionBase> SingleProperties
		{
			// CSS properties come before MSO ones, and FinalizeComputedValues computes them in
			// this order. Each read builds a new lazy sequence.
			get { return CSSPropertyTable.Instance.SingleProperties.Concat(MSOPropertyTable.Instance.SingleProperties); }
		}
	}

	internal class CSSComputedStyleFactory
	{
		public CSSComputedStyle CreateComputedStyle(CSSCascadeContext context, Dictionary<string, object> cascadedValues)
		{
			// The context is not used; every call makes a new style.
			return new CSSComputedStyle(cascadedValues);
		}
	}

	/// <summary>
	/// The style of an element (or a pseudo-element): made from its cascaded values, computed once against its parent's
	/// style when the cascade finalizes it. Elements with the same parent style and cascaded values share one.
	/// </summary>
	internal class CSSComputedStyle : CSSComputedStyleBase
	{
		private readonly Dictionary<string, object> _cascadedValues;
		private bool _isFinalized;

		public CSSComputedStyle(Dictionary<string, object> cascadedValues)
			: base(cascadedValues)
		{
			_cascadedValues = cascadedValues;
		}

		public override void FinalizeComputedValues(CSSCascader cascader)
		{
			// A shared style, and the style a text node takes from its element, compute to the same values each time.
			if (_isFinalized)
				return;

			// The flag is set before the loop, so a call made while values are still being
			// computed returns at once.
			_isFinalized = true;
			foreach (SinglePropertyDefinitionBase property in cascader.Context.SingleProperties)
				this.SetValue(property.Name, property.GetComputedValue(cascader, property.GetSpecifiedValue(_cascadedValues)));
		}

		public void IncrementShareCount()
		{
			this.ShareCount++;
		}

		/// <summary>
		/// Whether elements may share the style: not when counters or generated content make its computed values
		/// depend on the element.
		/// </summary>
		public bool IsSharable
		{
			get
			{
				// A style with no cascaded values is sharable.
				return _cascadedValues == null || !(_cascadedValues.ContainsKey(CSSPropertyTable.Content.Name) ||
					_cascadedValues.ContainsKey(CSSPropertyTable.CounterIncrement.Name) || _cascadedValues.ContainsKey(CSSPropertyTable.CounterReset.Name));
			}
		}

		/// <summary>The number of elements that have the style.</summary>
		public int ShareCount { get; private set; }
	}
}
