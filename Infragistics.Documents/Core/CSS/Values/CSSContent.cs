/*
 * Represents a CSS content value: either the normal or none keyword, held in Type with no
 * components, or an ordered list of content components. TryParse builds it from one token or from
 * a token array. GetComputedValue maps both keywords to None and computes each component through
 * the cascader. ToCSSValue returns keyword text, the value of a single component, or an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
	#region CSSContent Class
	internal class CSSContent
	{
		#region Constructors
		/// <summary>
		/// Used only for the keyword singletons. Type stays null when the public constructor is
		/// used.
		/// </summary>
		private CSSContent(CSSContentType type)
		{
			this.Type = type;
			this.Components = new CSSContentComponent[0];
		}

		public CSSContent(params CSSContentComponent[] components)
		{
			this.Components = components;
		}
		#endregion // Constructors

		#region Methods

		#region Overrides
		public override bool Equals(object obj)
		{
			CSSContent otherContent = obj as CSSContent;

			if (otherContent == null)
				return false;

			// When this instance holds a keyword, only the keywords are compared.
			if (this.Type != null)
				return this.Type == otherContent.Type;

			if (this.Components.Length != otherContent.Components.Length)
				return false;

			for (int i = 0; i < this.Components.Length; i++)
			{
				if (!this.Components[i].Equals(otherContent.Components[i]))
					return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			if (this.Type != null)
				return this.Type.Value.GetHashCode();

			int hash = 0;

			// Each component's hash is shifted by its index modulo 16 before the XOR, so order
			// matters. Two components give h0 ^ (h1 << 1).
			for (int i = 0; i < this.Components.Length; i++)
			{
				hash = hash ^ this.Components[i].GetHashCode() << i % 16;
			}

			return hash;
		}

		public override string ToString()
		{
			if (this.Type != null)
				return CSSUtilities.ToCSSText(this.Type.Value);

			return string.Join(" ", this.Components.Select<CSSContentComponent, string>(c => c.ToString()));
		}
		#endregion // Overrides

		#endregion // Methods

		#region Properties

		#region Fields
		public static readonly CSSContent None = new CSSContent(CSSContentType.None);
		public static readonly CSSContent Normal = new CSSContent(CSSContentType.Normal);

		public readonly CSSContentType? Type;
		public readonly CSSContentComponent[] Components;
		#endregion // Fields
		#endregion // Properties

		#region Static Methods

		#region GetComputedValue
		public static CSSContent GetComputedValue(CSSCascader cascader, SinglePropertyDefinition<CSSContent> property, CSSContent specifiedValue)
		{
			// Normal computes to None as well, so both keywords yield the same computed singleton.
			if (specifiedValue.Type != null &&
				(specifiedValue.Type == CSSContentType.Normal || specifiedValue.Type == CSSContentType.None))
				return CSSContent.None;

			CSSContentComponent[] computedComponents = new CSSContentComponent[specifiedValue.Components.Length];

			for (int i = 0; i < specifiedValue.Components.Length; i++)
			{
				computedComponents[i] = specifiedValue.Components[i].GetComputedValue(cascader);
			}
			
			return new CSSContent(computedComponents);
		}
		#endregion // GetComputedValue

		#region ToCSSValue
		public object ToCSSValue()
		{
			if (this.Type != null)
				return CSSUtilities.ToCSSText(this.Type.Value);

			// One component is returned unwrapped; zero or several components become an array.
			if (this.Components.Length == 1)
				return this.Components[0].ToCSSValue();

			return this.Components.Select<CSSContentComponent, object>(c => c.ToCSSValue()).ToArray();
		}
		#endregion // ToCSSValue

		#region TryParse
		public static bool TryParse(object value, out CSSContent content)
		{
			content = null;

			CSSContentComponent component;
			object[] componentsArray = value as object[];

			if (componentsArray != null)
			{
				List<CSSContentComponent> components = new List<CSSContentComponent>(componentsArray.Length);

				// Components are parsed in order, and parsing stops at the first token that fails,
				// keeping those before it: [a, x, b] with x not parseable yields just a. An array
				// always succeeds, even when nothing parses and the content ends up empty.
				for (int i = 0; i < componentsArray.Length; i++)
				{
					if (!CSSContentComponent.TryParse(componentsArray[i], out component))
						break;

					components.Add(component);
				}

				content = new CSSContent(components.ToArray());
				return true;
			}
			 
			// A single token is tried as a component before it is tried as a keyword, so a token
			// that both parsers accept becomes a component.
			if (CSSContentComponent.TryParse(value, out component))
			{
				content = new CSSContent(component);
				return true;
			}

			CSSContentType contentType;

			if (CSSUtilities.TryParseContentType(value, out contentType))
			{
				// Only normal and none produce a result; any other parsed content type falls
				// through to false.
				switch (contentType)
				{
					case CSSContentType.Normal:
						content = CSSContent.Normal;
						return true;

					case CSSContentType.None:
						content = CSSContent.None;
						return true;
				}
			}

			return false;
		}
		#endregion // TryParse

		#endregion // Static Methods
	}
	#endregion // CSSContent Class
}
