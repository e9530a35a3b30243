/*
 * Holds a CSS length-like value that is at most one of auto, none, a dimension or a percentage;
 * the default instance holds none of them. The TryParse helpers turn a parsed token into this
 * form, each with its own allowances for auto, none and negative lengths. GetComputedValue then
 * resolves only dimensions against the style that the cascader is finalizing, and ToCSSValue
 * converts the value back to the token form the parsers accept.
 */
using System;
using Infragistics.Documents.Core.CSS.Values;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
	#region CSSAbsoluteOrRelativeLength Structure
	internal struct CSSAbsoluteOrRelativeLength
	{
		#region Constructors

		/// <summary>
		/// Backs the Auto and None singletons. With both flags false it yields the empty value,
		/// which ToCSSValue writes as an empty string.
		/// </summary>
		private CSSAbsoluteOrRelativeLength(bool isAuto = false, bool isNone = false)
		{
			this.IsAuto = isAuto;
			this.IsNone = isNone;
			this.Length = null;
			this.Percentage = null;
		}

		public CSSAbsoluteOrRelativeLength(DimensionValue length)
		{
			this.IsAuto = false;
			this.IsNone = false;
			this.Length = length;
			this.Percentage = null;
		}

		public CSSAbsoluteOrRelativeLength(PercentValue percentage)
		{
			this.IsAuto = false;
			this.IsNone = false;
			this.Length = null;
			this.Percentage = percentage;
		}

		#endregion // Constructors

		#region Methods

		public override bool Equals(object obj)
		{
			if (!(obj is CSSAbsoluteOrRelativeLength))
				return false;

			CSSAbsoluteOrRelativeLength other = (CSSAbsoluteOrRelativeLength)obj;
			return this.IsAuto == other.IsAuto &&
				this.IsNone == other.IsNone &&
				object.Equals(this.Length, other.Length) &&
				object.Equals(this.Percentage, other.Percentage);
		}

		/// <summary>
		/// Each kind hashes differently: fixed 1 and 2 for the keywords, and the inner hash shifted
		/// by 4 or 8 bits for a length or a percentage. The empty value hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.IsAuto)
				return 1;
			if (this.IsNone)
				return 2;
			if (this.Length != null)
				return this.Length.Value.GetHashCode() << 4;
			if (this.Percentage != null)
				return this.Percentage.Value.GetHashCode() << 8;

			return 0;
		}

		public override string ToString()
		{
			return this.ToCSSValue().ToString();
		}

		#endregion // Methods

		#region Properties

		#region Fields

		public static readonly CSSAbsoluteOrRelativeLength Auto = new CSSAbsoluteOrRelativeLength(isAuto: true);
		public static readonly CSSAbsoluteOrRelativeLength None = new CSSAbsoluteOrRelativeLength(isNone: true);
		public static readonly CSSAbsoluteOrRelativeLength Zero = new CSSAbsoluteOrRelativeLength(DimensionValue.ZeroPoints);

		public readonly bool IsAuto;
		public readonly bool IsNone;

		public readonly DimensionValue Length;
		public readonly PercentValue Percentage;
		#endregion // Fields

		#endregion // Properties

		#region Static Methods

		#region GetComputedValue
		public static CSSAbsoluteOrRelativeLength GetComputedValue(CSSCascader cascader, SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> property, CSSAbsoluteOrRelativeLength specifiedValue)
		{
			if (specifiedValue.Length == null)
			{
				// auto, none and percent values are kept as specified
				return specifiedValue;
			}


			// The dimension is replaced by the length that CSSUtilities.GetAbsoluteLength returns
			// for the style the cascader is finalizing, so the computed result again holds only a
			// length.
			return new CSSAbsoluteOrRelativeLength(CSSUtilities.GetAbsoluteLength(
				cascader.FinalizingComputedStyle, specifiedValue.Length, cascader));
		}
		#endregion // GetComputedValue

		#region TryParse

		/// <summary>
		/// The four public entry points differ only in the flags they pass. For example,
		/// TryParsePositiveOnlyAllowNone accepts none but rejects auto and negative lengths, while
		/// TryParseAllowAutoAndNegative accepts auto and negatives but not none.
		/// </summary>
		public static bool TryParseAllowAutoAndNegative(object value, out CSSAbsoluteOrRelativeLength result)
		{ return TryParse(value, allowAuto: true, allowNone: false, allowNegative: true, result: out result); }
		public static bool TryParseAllowNegative(object value, out CSSAbsoluteOrRelativeLength result)
		{ return TryParse(value, allowAuto: false, allowNone: false, allowNegative: true, result: out result); }
		public static bool TryParsePositiveOnly(object value, out CSSAbsoluteOrRelativeLength result)
		{ return TryParse(value, allowAuto: false, allowNone: false, allowNegative: false, result: out result); }
		public static bool TryParsePositiveOnlyAllowNone(object value, out CSSAbsoluteOrRelativeLength result)
		{ return TryParse(value, allowAuto: false, allowNone: true, allowNegative: false, result: out result); }
		private static bool TryParse(object value, bool allowAuto, bool allowNone,
			bool allowNegative, out CSSAbsoluteOrRelativeLength result)
		{
			// The keyword checks come first and ignore case, so "AUTO" matches. A keyword that is
			// not allowed falls through and fails unless the length or percentage step accepts it.
			if (allowAuto && StringComparer.InvariantCultureIgnoreCase.Equals(value, "auto"))
			{
				result = CSSAbsoluteOrRelativeLength.Auto;
				return true;
			}
			else if (allowNone && StringComparer.InvariantCultureIgnoreCase.Equals(value, "none"))
			{
				result = CSSAbsoluteOrRelativeLength.None;
				return true;
			}

			DimensionValue length;

			if (CSSUtilities.TryParseLength(value, allowNegative, out length))
			{
				result = new CSSAbsoluteOrRelativeLength(length);
				return true;
			}

			// A percentage is recognised only when value already is a PercentValue object; no text
			// is parsed at this step.
			PercentValue percentage = value as PercentValue;

			if (percentage != null)
			{
				result = new CSSAbsoluteOrRelativeLength(percentage);
				return true;
			}

			// On failure, result is the empty default value, not Auto or Zero.
			result = default(CSSAbsoluteOrRelativeLength);
			return false;
		}
		#endregion // TryParse

		#region ToCSSValue
		public object ToCSSValue()
		{
			if (this.IsAuto)
				return "auto";

			if (this.IsNone)
				return "none";

			if (this.Length != null)
				return this.Length;

			if (this.Percentage != null)
				return this.Percentage;

			// Reached only by the empty default value.
			return string.Empty;
		}
		#endregion // ToCSSValue

		#endregion // Static Methods
	}
	#endregion // CSSAbsoluteOrRelativeLength Structure
}
