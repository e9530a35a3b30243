/*
 * Represents border spacing either as one length used for both directions or as a horizontal and a
 * vertical length. TryParse accepts one non-negative length or a two-element array of them.
 * GetComputedValue resolves the lengths against the font size and family of the style being
 * finalized and always yields a pair. ToCSSValue returns one length or a two-element array to
 * match whichever form is held.
 */
using System;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
	#region CSSBorderSpacing Structure
	internal struct CSSBorderSpacing
	{
		#region Constructors
		/// <summary>
		/// Length2 stays null, which marks the single-length form.
		/// </summary>
		public CSSBorderSpacing(DimensionValue horizontalAndVerticalSpacing)
		{
			this.Length1 = horizontalAndVerticalSpacing;
			this.Length2 = null;
		}

		public CSSBorderSpacing(DimensionValue horizontalSpacing, DimensionValue verticalSpacing)
		{
			this.Length1 = horizontalSpacing;
			this.Length2 = verticalSpacing;
		}
		#endregion // Constructors

		#region Methods

		#region Overrides

		public override bool Equals(object obj)
		{
			if (!(obj is CSSBorderSpacing))
				return false;

			CSSBorderSpacing other = (CSSBorderSpacing)obj;
			// Fields are compared one by one, so a single length and a pair holding that same
			// length twice are not equal.
			return object.Equals(this.Length1, other.Length1) &&
				object.Equals(this.Length2, other.Length2);
		}

		public override int GetHashCode()
		{
			int hash1 = this.Length1 == null ? 0 : this.Length1.GetHashCode();
			int hash2 = this.Length2 == null ? 0 : this.Length2.GetHashCode();
			return hash1 ^ hash2 << 4;
		}
		#endregion // Overrides

		#endregion // Methods

		#region Properties

		#region Fields

		public static readonly CSSBorderSpacing Zero = new CSSBorderSpacing(
			DimensionValue.ZeroPoints);

		public readonly DimensionValue Length1;

		public readonly DimensionValue Length2;

		#endregion // Fields

		#endregion // Properties

		#region Static Methods

		#region GetComputedValue
		public static CSSBorderSpacing GetComputedValue(
			CSSCascader cascader, SinglePropertyDefinition<CSSBorderSpacing> property, 
            CSSBorderSpacing specifiedValue)
		{
			// Font size and family are read once from the finalizing style and passed to each
			// ResolveAbsoluteLength call.
			DimensionValue fontSize = CSSUtilities.GetAbsoluteFontSizeLength(cascader.FinalizingComputedStyle,
				cascader);

			CSSFontFamily fontFamily = CSSUtilities.GetFontFamily(cascader.FinalizingComputedStyle);

			DimensionValue computed1 = specifiedValue.Length1.ResolveAbsoluteLength(
				fontSize, fontFamily);

			// A single specified length L computes to the pair (resolved L, resolved L), so
			// ToCSSValue on a computed value returns a two-element array.
			if (specifiedValue.Length2 == null)
			{
				return new CSSBorderSpacing(computed1, computed1);
			}
			else
			{
				return new CSSBorderSpacing(computed1, specifiedValue.Length2.ResolveAbsoluteLength(
					fontSize, fontFamily));
			}
		}
		#endregion // GetComputedValue

		#region TryParse
		public static bool TryParse(object value, out CSSBorderSpacing	spacing)
		{
			DimensionValue length1;

			// Only non-negative lengths are accepted, in both the single form and the pair form.
			if (CSSUtilities.TryParseLength(value, false, out length1))
			{
				spacing = new CSSBorderSpacing(length1);
				return true;
			}
			else
			{
				object[] values = value as object[];
				DimensionValue length2;

				// An array must hold exactly two lengths; any other count fails.
				if (values != null &&
					values.Length == 2 &&
					CSSUtilities.TryParseLength(values[0], false, out length1) &&
					CSSUtilities.TryParseLength(values[1], false, out length2))
				{
					spacing = new CSSBorderSpacing(length1, length2);
					return true;
				}

				spacing = default(CSSBorderSpacing);
				return false;
			}
		}
		#endregion // TryParse

		#region ToCSSValue
		public object ToCSSValue()
		{
			if (this.Length1 == null)
				return string.Empty;

			if (this.Length2 == null)
				return this.Length1;

			return new object[] { this.Length1, this.Length2 };
		}
		#endregion // ToCSSValue

		#endregion // Static Methods
	}
	#endregion // CSSBorderSpacing Structure
}
