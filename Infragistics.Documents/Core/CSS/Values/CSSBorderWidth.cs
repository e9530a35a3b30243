/*
 * Represents a border or outline width as either an explicit length or a thin, medium or thick
 * keyword. TryParse accepts a keyword or a non-negative length. GetComputedValue reads the
 * matching border or outline style from the style the cascader is finalizing and collapses the
 * width to zero when that style is none or hidden. Otherwise it maps keywords to fixed pixel
 * lengths and makes explicit lengths absolute.
 */
using System;
using Infragistics.Documents.Core.CSS.Values;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
	#region CSSBorderWidth Structure
	#region CSSBorderWidth
	internal struct CSSBorderWidth
	{
		#region Constructor

		public CSSBorderWidth(DimensionValue length)
		{
			this.Length = length;
			this.Type = null;
		}

		public CSSBorderWidth(CSSBorderWidthType type)
		{
			this.Length = null;
			this.Type = type;
		}

		#endregion // Constructor

		#region Methods

		#region Overrides

		public override bool Equals(object obj)
		{
			if (!(obj is CSSBorderWidth))
				return false;

			CSSBorderWidth other = (CSSBorderWidth)obj;
			return object.Equals(this.Length, other.Length) &&
				this.Type == other.Type;
		}

		/// <summary>
		/// A length hashes as its own value. Otherwise the nullable keyword's hash is shifted four
		/// bits, so an empty value, whose Type is null, hashes to 0.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.Length != null)
				return this.Length.Value.GetHashCode();

			return this.Type.GetHashCode() << 4;
		}

		public override string ToString()
		{
			return ToCSSValue().ToString();
		}

		#endregion // Overrides

		#endregion // Methods

		#region Properties

		#region Fields

		public static readonly CSSBorderWidth Thin = new CSSBorderWidth(CSSBorderWidthType.Thin);
		public static readonly CSSBorderWidth Medium = new CSSBorderWidth(CSSBorderWidthType.Medium);
		public static readonly CSSBorderWidth Thick = new CSSBorderWidth(CSSBorderWidthType.Thick);
		public static readonly CSSBorderWidth Zero = new CSSBorderWidth(DimensionValue.ZeroPoints);

		/// <summary>
		/// These are the computed forms of the keywords; the public Thin, Medium and Thick fields
		/// keep the keyword itself.
		/// </summary>
		private static readonly CSSBorderWidth ThinAbsolute = new CSSBorderWidth(new DimensionValue(1, "px"));
		private static readonly CSSBorderWidth MediumAbsolute = new CSSBorderWidth(new DimensionValue(3, "px"));
		private static readonly CSSBorderWidth ThickAbsolute = new CSSBorderWidth(new DimensionValue(5, "px"));

		public readonly DimensionValue Length;
		public readonly CSSBorderWidthType? Type;
		#endregion // Fields
		#endregion // Properties

		#region Static Methods

		#region GetComputedValue
		public static CSSBorderWidth GetComputedValue(
			CSSCascader cascader, 
			SinglePropertyDefinition<CSSBorderWidth> property, 
			CSSBorderWidth specifiedValue)
		{
			CSSBorderStyle borderStyle;

			// The property name picks which style to read: each border side's width reads that
			// side's style, and outline-width reads outline-style. Any other name is treated as
			// style none, so its computed width is always Zero.
			switch (property.Name)
			{
				case "border-bottom-width":
					borderStyle = CSSPropertyTable.BorderBottomStyle.GetValue(cascader.FinalizingComputedStyle);
					break;

				case "border-left-width":
					borderStyle = CSSPropertyTable.BorderLeftStyle.GetValue(cascader.FinalizingComputedStyle);
					break;

				case "border-right-width":
					borderStyle = CSSPropertyTable.BorderRightStyle.GetValue(cascader.FinalizingComputedStyle);
					break;

				case "border-top-width":
					borderStyle = CSSPropertyTable.BorderTopStyle.GetValue(cascader.FinalizingComputedStyle);
					break;

				case "outline-width":
					borderStyle = CSSPropertyTable.OutlineStyle.GetValue(cascader.FinalizingComputedStyle);
					break;

				default:
					borderStyle = CSSBorderStyle.None;
					break;
			}

			// None and hidden force a zero width whatever width was specified. For example,
			// border-top-style none with border-top-width thick computes to zero points.
			if (borderStyle == CSSBorderStyle.None || borderStyle == CSSBorderStyle.Hidden)
				return CSSBorderWidth.Zero;

			if (specifiedValue.Length != null)
			{
				// The explicit length is made absolute against the style being finalized.
				DimensionValue absoluteCurrentWidth = CSSUtilities.GetAbsoluteLength(cascader.FinalizingComputedStyle,
					specifiedValue.Length, cascader);

				return new CSSBorderWidth(absoluteCurrentWidth);
			}
			else if (specifiedValue.Type != null)
			{
				// Each keyword maps to a fixed pixel length, so thick computes to 5px whatever the
				// font.
				switch (specifiedValue.Type.Value)
				{
					case CSSBorderWidthType.Thin:
						return ThinAbsolute;

					case CSSBorderWidthType.Medium:
						return MediumAbsolute;

					case CSSBorderWidthType.Thick:
						return ThickAbsolute;
				}
			}

			// Reached by an empty value or by a keyword outside the three cases; either one is
			// returned unchanged.
			return specifiedValue;
		}
		#endregion // GetComputedValue

		#region TryParse
		public static bool TryParse(object value, out CSSBorderWidth width)
		{
			CSSBorderWidthType type;

			// The keyword test runs before the length test, and a length must be non-negative.
			if (CSSUtilities.TryParseBorderWidthType(value, out type))
			{
				width = new CSSBorderWidth(type);
				return true;
			}

			DimensionValue length;

			if (CSSUtilities.TryParseLength(value, false, out length))
			{
				width = new CSSBorderWidth(length);
				return true;
			}

			width = default(CSSBorderWidth);
			return false;
		}
		#endregion // TryParse

		#region ToCSSValue
		public object ToCSSValue()
		{
			if (this.Length != null)
				return this.Length;

			if (this.Type != null)
				return CSSUtilities.ToCSSText(this.Type.Value);

			return string.Empty;
		}

		#endregion // ToCSSValue

		#endregion // Static Methods
	}
	#endregion // CSSBorderWidth
	#endregion // CSSBorderWidth Structure
}
