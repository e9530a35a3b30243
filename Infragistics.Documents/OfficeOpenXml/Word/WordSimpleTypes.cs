/*
 * Value types for two WordprocessingML attribute kinds: a text scale percentage and a wrap
 * distance. ST_TextScale wraps ST_TextScalePercent, which wraps a short, and both text-scale types
 * convert implicitly to and from short. Text-scale formatting and parsing depend on the
 * conformance class: a plain integer for transitional, and the same integer with a trailing
 * percent sign for strict. ST_WrapDistance wraps an unsigned integer and always uses the invariant
 * culture, whatever the conformance.
 */
using System.Collections.Generic;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core;
using System.Globalization;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
	#region ST_TextScale

	/// <summary>
	/// Adds no rules of its own. Equality, hashing, formatting and parsing all delegate to the
	/// wrapped ST_TextScalePercent.
	/// </summary>
	internal struct ST_TextScale
	{
		#region Member Variables

		private readonly ST_TextScalePercent _value;

		#endregion // Member Variables

		#region Constructors

		public ST_TextScale(ST_TextScalePercent value)
		{
			this._value = value;
		}

		#endregion // Constructors

		#region Methods

		#region Equals

		public override bool Equals(object obj)
		{
			// The nullable cast makes null, or an object of another type, return false instead of
			// throwing.
			ST_TextScale? scale = obj as ST_TextScale?;

			if (scale == null)
				return false;

			return (this == scale.GetValueOrDefault());
		}

		#endregion // Equals

		#region GetHashCode

		public override int GetHashCode()
		{
			return this._value.GetHashCode();
		}

		#endregion // GetHashCode

		#region ToString

		/// <summary>
		/// The parameterless form uses transitional, so a scale of 150 prints as 150.
		/// </summary>
		public override string ToString()
		{
			return this.ToString(ST_ConformanceClass.transitional);
		}

		public string ToString(ST_ConformanceClass conformance)
		{
			return this._value.ToString(conformance);
		}

		#endregion // ToString

		#region Parse

		/// <summary>
		/// Throws the format exception built by Utilities when TryParse rejects the text, for
		/// example 150 under strict, which lacks the percent sign.
		/// </summary>
		public static ST_TextScale Parse(string value, ST_ConformanceClass conformance)
		{
			ST_TextScale? result = ST_TextScale.TryParse(value, conformance);

			if (result != null)
				return result.GetValueOrDefault();

			throw Utilities.CreateFormatException<ST_TextScale>(value);
		}

		#endregion // Parse

		#region TryParse

		public static ST_TextScale? TryParse(string value, ST_ConformanceClass conformance)
		{
			// Returns null whenever the wrapped type rejects the text; otherwise it wraps the
			// parsed percentage.
			ST_TextScalePercent? val = ST_TextScalePercent.TryParse(value, conformance);
			if (val == null)
				return null;

			return (ST_TextScale)val.GetValueOrDefault();
		}

		#endregion // TryParse

		#endregion // Methods

		#region Operators

		#region ==

		public static bool operator ==(ST_TextScale a, ST_TextScale b)
		{
			return a._value == b._value;
		}

		#endregion // ==

		#region !=

		public static bool operator !=(ST_TextScale a, ST_TextScale b)
		{
			return !(a == b);
		}

		#endregion // !=
		#region short --> ST_TextScale

		/// <summary>
		/// The short first becomes an ST_TextScalePercent through that type's implicit conversion,
		/// and the constructor then wraps it.
		/// </summary>
		public static implicit operator ST_TextScale(short value)
		{
			return new ST_TextScale(value);
		}

		public static implicit operator ST_TextScale(ST_TextScalePercent value)
		{
			return new ST_TextScale(value);
		}

		#endregion // short --> ST_TextScale
		#region ST_TextScale --> short

		/// <summary>
		/// Chains through ST_TextScalePercent's implicit conversion to short.
		/// </summary>
		public static implicit operator short(ST_TextScale value)
		{
			return value._value;
		}

		public static implicit operator ST_TextScalePercent(ST_TextScale value)
		{
			return value._value;
		}

		#endregion // ST_TextScale --> short
		#endregion // Operators
	} 

	#endregion // ST_TextScale
	#region ST_TextScalePercent

	/// <summary>
	/// Holds the scale as a short, so text outside -32768 to 32767, such as 40000, fails
	/// short.TryParse and yields null.
	/// </summary>
	internal struct ST_TextScalePercent
	{
		#region Member Variables

		private readonly short _value;

		#endregion // Member Variables

		#region Constructors

		public ST_TextScalePercent(short value)
		{
			this._value = value;
		}

		#endregion // Constructors

		#region Methods

		#region Equals

		public override bool Equals(object obj)
		{
			ST_TextScalePercent? scalePercent = obj as ST_TextScalePercent?;

			if (scalePercent == null)
				return false;

			return (this == scalePercent.GetValueOrDefault());
		}

		#endregion // Equals

		#region GetHashCode

		public override int GetHashCode()
		{
			return this._value.GetHashCode();
		}

		#endregion // GetHashCode

		#region ToString

		public override string ToString()
		{
			return this.ToString(ST_ConformanceClass.transitional);
		}

		/// <summary>
		/// Strict and any unlisted conformance append a percent sign: 80 becomes 80 under
		/// transitional and 80% under strict. Digits always use the invariant culture.
		/// </summary>
		public string ToString(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.transitional: return this._value.ToString(CultureInfo.InvariantCulture);
				case ST_ConformanceClass.strict: default: return this._value.ToString(CultureInfo.InvariantCulture) + "%";
			}
		}

		#endregion // ToString

		#region TryParse

		/// <summary>
		/// Transitional parses the whole string as an integer. Strict and any other value require a
		/// final percent sign and parse only the text before it, so 120% yields 120 while 120
		/// yields null. NumberStyles.Integer allows surrounding whitespace and a leading sign, so
		/// -5% also parses under strict.
		/// </summary>
		public static ST_TextScalePercent? TryParse(string value, ST_ConformanceClass conformance)
		{
			short result;

			switch (conformance)
			{
				case ST_ConformanceClass.transitional:
					{
						if (short.TryParse(value.Substring(0, value.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == false)
							return null;
						break;
					}
				case ST_ConformanceClass.strict: default:
					{
						// Checking for null or empty first keeps value[value.Length - 1] from
						// indexing into an empty string.
						if (string.IsNullOrEmpty(value) || value[value.Length - 1] != '%')
							return null;

						if (short.TryParse(value.Substring(0, value.Length - 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) == false)
							return null;
						break;
					}
			}

			return (ST_TextScalePercent)result;
		}

		#endregion // TryParse

		#endregion // Methods

		#region Operators

		#region ==

		public static bool operator ==(ST_TextScalePercent a, ST_TextScalePercent b)
		{
			return a._value == b._value;
		}

		#endregion // ==

		#region !=

		public static bool operator !=(ST_TextScalePercent a, ST_TextScalePercent b)
		{
			return !(a == b);
		}

		#endregion // !=
		#region short --> ST_TextScalePercent

		public static implicit operator ST_TextScalePercent(short value)
		{
			return new ST_TextScalePercent(value);
		}

		#endregion // short --> ST_TextScalePercent
		#region ST_TextScalePercent --> short

		public static implicit operator short(ST_TextScalePercent value)
		{
			return value._value;
		}

		#endregion // ST_TextScalePercent --> short
		#endregion // Operators
	} 

	#endregion // ST_TextScalePercent
	#region ST_WrapDistance

	/// <summary>
	/// Wrap distance held as a uint. The comment in TryParse calls it an EMU measurement with a
	/// minimum of 0, which the unsigned type enforces.
	/// </summary>
	internal struct ST_WrapDistance
	{
		#region Member Variables

		private readonly uint _value;

		#endregion // Member Variables

		#region Constructors

		public ST_WrapDistance(uint value)
		{
			this._value = value;
		}

		#endregion // Constructors

		#region Methods

		#region Parse

		/// <summary>
		/// Throws on bad input, unlike TryParse. A negative number such as -1 overflows uint, and
		/// non-numeric text fails to parse.
		/// </summary>
		public static ST_WrapDistance Parse(string value)
		{
			return (ST_WrapDistance)uint.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		#endregion // Parse

		#region TryParse

		public static ST_WrapDistance? TryParse(string value)
		{
			// Dimension - measurement in EMUs, with a minimum value of 0

			uint result;
			// Returns null for the same inputs that make Parse throw, such as -1 or an empty
			// string.
			if (uint.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				return (ST_WrapDistance)result;

			return null;
		}

		#endregion // TryParse
		#region ToString

		/// <summary>
		/// Prints with the invariant culture and, unlike the text-scale types, does not depend on
		/// conformance.
		/// </summary>
		public override string ToString()
		{
			return this._value.ToString(CultureInfo.InvariantCulture);
		}

		#endregion // ToString

		#endregion // Methods

		#region Operators

		#region uint --> ST_WrapDistance

		public static implicit operator ST_WrapDistance(uint value)
		{
			return new ST_WrapDistance(value);
		}

		#endregion // uint --> ST_WrapDistance
		#region ST_WrapDistance --> uint

		public static implicit operator uint(ST_WrapDistance value)
		{
			return value._value;
		}

		#endregion // ST_WrapDistance --> uint
		#endregion // Operators
	} 

	#endregion // ST_WrapDistance
}
