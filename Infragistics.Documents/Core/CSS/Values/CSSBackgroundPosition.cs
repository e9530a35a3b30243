/*
 * Models a background position as a horizontal and a vertical component, each holding a length, a
 * percentage or a keyword for its own axis. TryParse turns one token or a two-token array into a
 * position, filling a missing axis with center and accepting a keyword pair written
 * vertical-first. GetComputedValue makes lengths absolute and turns keywords into percentages.
 * ToCSSValue writes the pair back as a two-element array. The generic component struct holds the
 * value for one axis and converts implicitly from each of its three kinds, which the parsing and
 * computing code relies on for assignments.
 */
using System;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
	#region CSSBackgroundPosition Structure
	internal struct CSSBackgroundPosition
	{
		#region Constructors
		public CSSBackgroundPosition(CSSBackgroundPositionComponent<CSSBackgroundPositionHorizontalType> horizontalComponent, CSSBackgroundPositionComponent<CSSBackgroundPositionVerticalType> verticalComponent)
		{
			this.HorizontalComponent = horizontalComponent;
			this.VerticalComponent = verticalComponent;
		}
		#endregion // Constructors

		#region Methods

		#region Overrides
		public override bool Equals(object obj)
		{
			if (!(obj is CSSBackgroundPosition))
				return false;

			CSSBackgroundPosition other = (CSSBackgroundPosition)obj;
			return object.Equals(this.HorizontalComponent, other.HorizontalComponent) &&
				object.Equals(this.VerticalComponent, other.VerticalComponent);
		}

		public override int GetHashCode()
		{
			// << binds tighter than ^, so the vertical hash is shifted four bits before the XOR.
			// Equal horizontal and vertical hashes therefore do not cancel to zero.
			return this.HorizontalComponent.GetHashCode() ^ this.VerticalComponent.GetHashCode() << 4;
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", this.HorizontalComponent, this.VerticalComponent);
		}
		#endregion // Overrides

		#endregion // Methods

		#region Properties
		public readonly CSSBackgroundPositionComponent<CSSBackgroundPositionHorizontalType> HorizontalComponent;
		public readonly CSSBackgroundPositionComponent<CSSBackgroundPositionVerticalType> VerticalComponent;
		#endregion // Properties

		#region Static Methods

		#region GetComputedValue
		public static CSSBackgroundPosition GetComputedValue(CSSCascader cascader, SinglePropertyDefinition<CSSBackgroundPosition> property, CSSBackgroundPosition specifiedValue)
		{
			// A component whose length, percentage and keyword are all null stays the empty
			// default component.
			CSSBackgroundPositionComponent<CSSBackgroundPositionHorizontalType> computedHorizontal = default(CSSBackgroundPositionComponent<CSSBackgroundPositionHorizontalType>);
			CSSBackgroundPositionComponent<CSSBackgroundPositionVerticalType> computedVertical = default(CSSBackgroundPositionComponent<CSSBackgroundPositionVerticalType>);

			// The length is checked first and made absolute through the style the cascader is
			// finalizing. A percentage is kept as it is. A keyword is turned into a percentage by
			// CSSUtilities.ToPercentage.
			if (specifiedValue.HorizontalComponent.Length != null)
			{
				DimensionValue absoluteHorizontalOffset = CSSUtilities.GetAbsoluteLength(
					cascader.FinalizingComputedStyle, specifiedValue.HorizontalComponent.Length, cascader);

				computedHorizontal = absoluteHorizontalOffset;
			}
			else if (specifiedValue.HorizontalComponent.Percentage != null)
			{
				computedHorizontal = specifiedValue.HorizontalComponent.Percentage;
			}
			else if (specifiedValue.HorizontalComponent.Type != null)
			{
				computedHorizontal = CSSUtilities.ToPercentage(specifiedValue.HorizontalComponent.Type.Value);
			}

			// The vertical axis is resolved in the same three steps and the same order.
			if (specifiedValue.VerticalComponent.Length != null)
			{
				DimensionValue absoluteVerticalOffset = CSSUtilities.GetAbsoluteLength(
					cascader.FinalizingComputedStyle, specifiedValue.VerticalComponent.Length, cascader);

				computedVertical = absoluteVerticalOffset;
			}
			else if (specifiedValue.VerticalComponent.Percentage != null)
			{
				computedVertical = specifiedValue.VerticalComponent.Percentage;
			}
			else if (specifiedValue.VerticalComponent.Type != null)
			{
				computedVertical = CSSUtilities.ToPercentage(specifiedValue.VerticalComponent.Type.Value);
			}

			return new CSSBackgroundPosition(computedHorizontal, computedVertical);
		}
		#endregion // GetComputedValue

		#region ToCSSValue
		public object ToCSSValue()
		{
			// Always a two-element array with the horizontal part first. Keywords are written
			// through CSSUtilities.ToCSSText, and an empty component contributes an empty string.
			return new object[]
            {
                this.HorizontalComponent.ToCSSValue(t => CSSUtilities.ToCSSText(t)),
                this.VerticalComponent.ToCSSValue(t => CSSUtilities.ToCSSText(t))
            };
		}
		#endregion // ToCSSValue

		#region TryParse
		public static bool TryParse(object value, out CSSBackgroundPosition backgroundPosition)
		{
			// Set up front, so every false return leaves the empty default value.
			backgroundPosition = default(CSSBackgroundPosition);
			CSSBackgroundPositionHorizontalType horizontalType;
			CSSBackgroundPositionVerticalType verticalType;

			object[] values = value as object[];

			if (values != null)
			{
				// An empty array fails, and so does an array longer than two. A one-element array
				// is unwrapped and handled below like a single token.
				switch (values.Length)
				{
					case 0:
						return false;

					case 1:
						value = values[0];
						break;                        

					case 2:
						CSSBackgroundPositionComponent<CSSBackgroundPositionHorizontalType> horizontalComponent;
						DimensionValue horizontalLength;
						PercentValue horizontalPercentage;

						// The first token is read as the horizontal part: a non-negative length, a
						// percentage or a horizontal keyword, tried in that order. If none of
						// these fit, the pair is still accepted when the first token is a vertical
						// keyword and the second a horizontal one. In that case the position is
						// built with the axes swapped back to horizontal-first.
						if (CSSUtilities.TryParseLength(values[0], allowNegative: false, result: out horizontalLength))
							horizontalComponent = horizontalLength;
						else if ((horizontalPercentage = values[0] as PercentValue) != null)
							horizontalComponent = horizontalPercentage;
						else if (CSSUtilities.TryParseBackgroundPositionHorizontalType(values[0], out horizontalType))
							horizontalComponent = horizontalType;
						else if (CSSUtilities.TryParseBackgroundPositionVerticalType(values[0], out verticalType) &&
							CSSUtilities.TryParseBackgroundPositionHorizontalType(values[1], out horizontalType))
						{
							backgroundPosition = new CSSBackgroundPosition(
								horizontalType, verticalType);
							return true;
						}
						else
							return false;

						DimensionValue verticalLength;
						PercentValue verticalPercentage;

						// The second token is read as the vertical part: a length, a percentage or
						// a vertical keyword. If all of these fail, the pair is retried
						// vertical-first. That retry only helps when the first token, already
						// taken as a horizontal keyword, also parses as a vertical keyword and the
						// second parses as a horizontal one; the horizontal reading from the first
						// step is then discarded.
						if (CSSUtilities.TryParseLength(values[1], allowNegative: false, result: out verticalLength))
							backgroundPosition = new CSSBackgroundPosition(
								horizontalComponent, verticalLength);
						else if ((verticalPercentage = values[1] as PercentValue) != null)
							backgroundPosition = new CSSBackgroundPosition(
								horizontalComponent, verticalPercentage);
						else if (CSSUtilities.TryParseBackgroundPositionVerticalType(values[1], out verticalType))
							backgroundPosition = new CSSBackgroundPosition(
								horizontalComponent, verticalType);
						else if (CSSUtilities.TryParseBackgroundPositionVerticalType(values[0], out verticalType) &&
							CSSUtilities.TryParseBackgroundPositionHorizontalType(values[1], out horizontalType))
							backgroundPosition = new CSSBackgroundPosition(
								horizontalType, verticalType);
						else
							return false;

						return true;

					default:
						return false;
				}
			}

			CSSBackgroundPositionHorizontalType horizontalType2;
			CSSBackgroundPositionVerticalType verticalType2;

			DimensionValue horizontalLength2;
			// A lone value fixes one axis, and the other axis becomes center. A length, a
			// percentage or a horizontal keyword sets the horizontal part with a vertical center;
			// a vertical keyword sets the vertical part with a horizontal center. The horizontal
			// keyword test runs first, so a token that both parsers accept is read as horizontal.
			// Negative lengths are rejected here, as in the array path.
			if (CSSUtilities.TryParseLength(value, allowNegative: false, result: out horizontalLength2))
				backgroundPosition = new CSSBackgroundPosition(
					horizontalLength2, CSSBackgroundPositionVerticalType.Center);
			else if (value is PercentValue)
				backgroundPosition = new CSSBackgroundPosition(
					(PercentValue)value, CSSBackgroundPositionVerticalType.Center);
			else if (CSSUtilities.TryParseBackgroundPositionHorizontalType(value, out horizontalType2))
				backgroundPosition = new CSSBackgroundPosition(
					horizontalType2, CSSBackgroundPositionVerticalType.Center);
			else if (CSSUtilities.TryParseBackgroundPositionVerticalType(value, out verticalType2))
				backgroundPosition = new CSSBackgroundPosition(
					CSSBackgroundPositionHorizontalType.Center, verticalType2);
			else
				return false;

			return true;
		}
		#endregion // TryParse

		#endregion // Static Methods

		#region Constants
		/// <summary>
		/// 0% 0%, stored as two percentages rather than as keywords or lengths.
		/// </summary>
		public static readonly CSSBackgroundPosition ZeroZero = new CSSBackgroundPosition(
			new PercentValue(0), new PercentValue(0));
		#endregion // Constants
	}
	#endregion // CSSBackgroundPosition Structure

	#region CSSBackgroundPositionComponent Structure
	/// <summary>
	/// Holds at most one of a length, a percentage or an axis keyword of enum type T. The default
	/// value holds none of them and writes as an empty string.
	/// </summary>
	internal struct CSSBackgroundPositionComponent<T>
		where T : struct
	{
		#region Constructor

		public CSSBackgroundPositionComponent(DimensionValue length)
		{
			this.Length = length;
			this.Percentage = null;
			this.Type = null;
		}

		public CSSBackgroundPositionComponent(PercentValue percentage)
		{
			this.Length = null;
			this.Percentage = percentage;
			this.Type = null;
		}

		public CSSBackgroundPositionComponent(T type)
		{
			this.Length = null;
			this.Percentage = null;
			this.Type = type;
		}
		#endregion // Constructor

		#region Methods

		#region Overrides

		public override bool Equals(object obj)
		{
			if (!(obj is CSSBackgroundPositionComponent<T>))
				return false;

			CSSBackgroundPositionComponent<T> other = (CSSBackgroundPositionComponent<T>)obj;
			return object.Equals(this.Length, other.Length) &&
				object.Equals(this.Percentage, other.Percentage) &&
				object.Equals(this.Type, other.Type);
		}

		/// <summary>
		/// Returns the hash of whichever field is set, checked in the same order as ToCSSValue, or
		/// 0 when the component is empty.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.Length != null)
				return this.Length.Value.GetHashCode();
			else if (this.Percentage != null)
				return this.Percentage.Value.GetHashCode();
			else if (this.Type != null)
				return this.Type.Value.GetHashCode();

			return 0;
		}

		public override string ToString()
		{
			// Here the keyword is written as its enum name in lower case, whereas
			// CSSBackgroundPosition.ToCSSValue passes CSSUtilities.ToCSSText as the callback.
			return this.ToCSSValue(t => t.ToString().ToLowerInvariant()).ToString();
		}
		#endregion // Overrides

		#endregion // Methods

		#region Properties

		#region Fields
		public readonly DimensionValue Length;
		public readonly PercentValue Percentage;
		public readonly T? Type;
		#endregion // Fields

		#endregion // Properties

		#region Static Methods

		#region Conversion Operators

		/// <summary>
		/// These conversions let TryParse and GetComputedValue assign a DimensionValue, a
		/// PercentValue or a keyword directly to a component variable or constructor argument.
		/// </summary>
		public static implicit operator CSSBackgroundPositionComponent<T>(DimensionValue length)
		{
			return new CSSBackgroundPositionComponent<T>(length);
		}

		public static implicit operator CSSBackgroundPositionComponent<T>(PercentValue percentage)
		{
			return new CSSBackgroundPositionComponent<T>(percentage);
		}

		public static implicit operator CSSBackgroundPositionComponent<T>(T type)
		{
			return new CSSBackgroundPositionComponent<T>(type);
		}
		#endregion // Conversion Operators

		#region ToCSSValue
		/// <summary>
		/// The callback turns the keyword into text, so each caller chooses how the enum is
		/// spelled.
		/// </summary>
		public object ToCSSValue(Func<T, string> typeToCSSValueCallback)
		{
			if (this.Length != null)
				return this.Length;

			if (this.Percentage != null)
				return this.Percentage;
			
			if (this.Type != null)
				return typeToCSSValueCallback(this.Type.Value);

			return string.Empty;
		}
		#endregion // ToCSSValue

		#endregion // Static Methods
	}
	#endregion // CSSBackgroundPositionComponent Structure
}
