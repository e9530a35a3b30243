/*
 * Helpers shared by the CSS code: list markers and counter numbering, length and font-size
 * resolution against a computed style and the cascade context, conversion between enum values and
 * CSS keywords, and mapping of block-opening tokens to their closing token and block kind. Every
 * keyword helper rests on ToCSSText, which turns an enum name into its hyphenated lower-case
 * keyword. TryParseKeyword and FromCSSText scan the enum's values and compare each keyword with
 * the text. Font-size resolution starts from the context's normal size in points, and
 * GetAbsoluteLength uses that size to resolve em and ex.
 */
using System;
using System.Linq;
using System.Text;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Parsing;
using Infragistics.Documents.Core.CSS.Properties;
using Infragistics.Documents.Core.CSS.Rules;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS
{
	internal static class CSSUtilities
	{
		/// <summary>
		/// TryParseLength accepts only these units. A dimension with any other unit is rejected.
		/// </summary>
		private static readonly string[] LengthUnits = { "em", "ex", "px", "in", "cm", "mm", "pt", "pc" };

		#region Lists

		/// <summary>
		/// A bullet style gives a fixed glyph and none gives the empty string; the other styles
		/// number the item. Roman numerals outside 1..3999, and any style not handled here, fall
		/// through to plain decimal, so 4000 in upper-roman gives "4000".
		/// </summary>
		public static string FormatListNumber(int number, CSSListStyleType listStyleType)
		{
			switch (listStyleType)
			{
				case CSSListStyleType.Disc:
					return "\u2022";
				case CSSListStyleType.Circle:
					return "\u25E6";
				case CSSListStyleType.Square:
					return "\u25AA";
				case CSSListStyleType.None:
					return String.Empty;
				case CSSListStyleType.DecimalLeadingZero:
					// Pads to at least two digits: 7 gives "07", 123 stays "123", and -5 gives
					// "-05".
					return number.ToString("00");
				case CSSListStyleType.LowerRoman:
				case CSSListStyleType.UpperRoman:
					// Numbers outside this range break out of the switch and are written in
					// decimal.
					if (number < 1 || number > 3999)
						break;
					// ToRoman builds upper case, and lower-roman lowers the result, so 14 gives
					// "XIV" or "xiv".
					string roman = ToRoman(number);
					return listStyleType == CSSListStyleType.LowerRoman ? roman.ToLowerInvariant() : roman;
				case CSSListStyleType.LowerGreek:
					// Uses the same lettered numbering as the Latin styles, over this letter list.
					return ToAlphabetic(number, "\u03B1\u03B2\u03B3\u03B4\u03B5\u03B6\u03B7\u03B8\u03B9\u03BA\u03BB\u03BC\u03BD\u03BE\u03BF\u03C0\u03C1\u03C3\u03C4\u03C5\u03C6\u03C7\u03C8\u03C9");
				case CSSListStyleType.LowerLatin:
				case CSSListStyleType.LowerAlpha:
					return ToAlphabetic(number, "abcdefghijklmnopqrstuvwxyz");
				case CSSListStyleType.UpperLatin:
				case CSSListStyleType.UpperAlpha:
					return ToAlphabetic(number, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
			}

			return number.ToString();
		}

		// a, b, ... z, aa, ab, ...; numbers below 1 are written in decimal.
		private static string ToAlphabetic(int number, string letters)
		{
			if (number < 1)
				return number.ToString();

			StringBuilder text = new StringBuilder();
			// This is base n with no zero digit: subtracting 1 before each division makes the
			// letters act as digits 1..n. With 26 letters, 28 first gives letters[27 % 26] = 'b',
			// then 27 / 26 = 1 gives 'a' in front, so the result is "ab". 26 gives 'z', and 25 /
			// 26 = 0 stops the loop.
			for (; number > 0; number = (number - 1) / letters.Length)
				text.Insert(0, letters[(number - 1) % letters.Length]);

			return text.ToString();
		}

		private static string ToRoman(int number)
		{
			// Greedy over descending values, with the subtractive pairs included. 1994 takes M,
			// CM, XC and IV to give "MCMXCIV".
			int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
			string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < values.Length; i++)
			{
				for (; number >= values[i]; number -= values[i])
					text.Append(numerals[i]);
			}

			return text.ToString();
		}

		public static bool IsValidCounterName(string counterName)
		{
			// The name must be non-empty and must not be none, inherit, initial or unset; case is
			// ignored.
			return !String.IsNullOrEmpty(counterName) && !IsCSSWideValue(counterName, true) &&
				!String.Equals(counterName, "none", StringComparison.OrdinalIgnoreCase);
		}

		#endregion // Lists

		#region Lengths and fonts

		/// <summary>The font size of the computed style as an absolute length; for no style, the normal font size.</summary>
		public static DimensionValue GetAbsoluteFontSizeLength(CSSComputedStyleBase computedStyle, CSSCascader cascader)
		{
			double normalPoints = cascader.Context.NormalFontSizePoints;
			DimensionValue normal = new DimensionValue(normalPoints, "pt");
			if (computedStyle == null)
				return normal;

			// An absolute keyword scales the normal size by its factor in ToPtSize.
			CSSFontSize fontSize = CSSPropertyTable.FontSize.GetValue(computedStyle);
			if (fontSize.AbsoluteSize != null)
				return ToPtSize(fontSize.AbsoluteSize.Value, normalPoints);

			// A style not yet computed may still hold a relative size; it counts as the normal size.
			if (fontSize.Length != null)
				return fontSize.Length.ResolveAbsoluteLength(normal, CSSFontFamily.Serif);

			return normal;
		}

		/// <summary>The length with em and ex resolved against the font of the computed style.</summary>
		public static DimensionValue GetAbsoluteLength(CSSComputedStyleBase computedStyle, DimensionValue length, CSSCascader cascader)
		{
			// em and ex both depend on the style: the size comes from GetAbsoluteFontSizeLength
			// and the family from GetFontFamily.
			return length.ResolveAbsoluteLength(GetAbsoluteFontSizeLength(computedStyle, cascader), GetFontFamily(computedStyle));
		}

		/// <summary>The first installed family of the style's font-family.</summary>
		public static CSSFontFamily GetFontFamily(CSSComputedStyleBase computedStyle)
		{
			return CSSPropertyTable.FontFamily.GetValue(computedStyle).GetFirstInstalledFontFamily();
		}

		public static bool IsFontInstalled(string familyName)
		{
			// Compares the name with the Source of each installed system font family, ignoring
			// case.
			return System.Windows.Media.Fonts.SystemFontFamilies.Any(f => String.Equals(f.Source, familyName, StringComparison.OrdinalIgnoreCase));
		}

		// The scaling factors of CSS Fonts Level 3 (§3.5) from the medium size.
		public static DimensionValue ToPtSize(CSSAbsoluteSize size, double normalFontSizePoints)
		{
			// Seven factors indexed by the enum's integer value, so the enum values must run 0..6
			// in this order; factor 1 is the normal size. With 12pt normal, factor 3/2 gives 18pt.
			double[] factors = { 3.0 / 5, 3.0 / 4, 8.0 / 9, 1, 6.0 / 5, 3.0 / 2, 2 };
			return new DimensionValue(normalFontSizePoints * factors[(int)size], "pt");
		}

		public static DimensionValue ToAbsoluteSize(CSSRelativeSize size, DimensionValue baseFontSize)
		{
			// Larger multiplies by 1.2 and any other value divides by 1.2, keeping the unit: 10pt
			// becomes 12pt or about 8.33pt.
			double factor = size == CSSRelativeSize.Larger ? 1.2 : 1 / 1.2;
			return new DimensionValue(baseFontSize.Value * factor, baseFontSize.Unit);
		}

		public static PercentValue ToPercentage(CSSBackgroundPositionHorizontalType type)
		{
			// The keyword's integer value times 50, so values 0, 1 and 2 give 0%, 50% and 100%.
			return new PercentValue((int)type * 50);
		}

		public static PercentValue ToPercentage(CSSBackgroundPositionVerticalType type)
		{
			return new PercentValue((int)type * 50);
		}

		/// <summary>A length: a dimension with a length unit, or the number 0.</summary>
		public static bool TryParseLength(object value, bool allowNegative, out DimensionValue result)
		{
			result = value as DimensionValue;
			// The unitless number 0, as an int or a double, is a valid length and becomes zero
			// points. Any other plain number is rejected.
			if (result == null && (Equals(value, 0) || Equals(value, 0.0)))
				result = DimensionValue.ZeroPoints;

			// Contains compares case-sensitively, so "PX" fails. A negative value passes only when
			// allowNegative is true, and on failure result is null.
			if (result != null && LengthUnits.Contains(result.Unit) && (allowNegative || result.Value >= 0))
				return true;

			result = null;
			return false;
		}

		#endregion // Lengths and fonts

		#region Keywords

		public static bool IsCSSWideValue(object value, bool allowUnset)
		{
			// Case is ignored; unset counts only when allowUnset is true.
			return StringComparer.OrdinalIgnoreCase.Equals(value, "inherit") || StringComparer.OrdinalIgnoreCase.Equals(value, "initial") ||
				(allowUnset && StringComparer.OrdinalIgnoreCase.Equals(value, "unset"));
		}

		public static bool IsDigit(char c)
		{
			// ASCII digits only, unlike Char.IsDigit, which also accepts other Unicode decimal
			// digits.
			return '0' <= c && c <= '9';
		}

		/// <summary>The CSS keyword of an enum value: its name in lower case with '-' before inner capitals (SansSerif is sans-serif).</summary>
		public static string ToCSSText(this Enum value)
		{
			string name = value.ToString();
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				// Every capital after the first gets a hyphen, so DecimalLeadingZero gives
				// decimal-leading-zero and consecutive capitals split letter by letter.
				if (i > 0 && Char.IsUpper(name[i]))
					text.Append('-');
				text.Append(Char.ToLowerInvariant(name[i]));
			}

			return text.ToString();
		}

		// The enum value whose keyword (see ToCSSText) is the identifier given, ignoring case.
		public static bool TryParseKeyword<T>(object value, out T result) where T : struct, Enum
		{
			// A non-string value gives null text, which matches no keyword, so the result is
			// false. Each call rebuilds the keyword of every enum value in turn.
			string text = value as string;
			foreach (T item in Enum.GetValues(typeof(T)))
			{
				if (String.Equals(item.ToCSSText(), text, StringComparison.OrdinalIgnoreCase))
				{
					result = item;
					return true;
				}
			}

			result = default(T);
			return false;
		}

		private static T? FromCSSText<T>(string text) where T : struct, Enum
		{
			T result;
			return TryParseKeyword(text, out result) ? result : (T?)null;
		}

		/// <summary>
		/// Typed wrappers over TryParseKeyword, one for each keyword enum.
		/// </summary>
		public static bool TryParseAbsoluteSize(object value, out CSSAbsoluteSize result) { return TryParseKeyword(value, out result); }
		public static bool TryParseBackgroundPositionHorizontalType(object value, out CSSBackgroundPositionHorizontalType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseBackgroundPositionVerticalType(object value, out CSSBackgroundPositionVerticalType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseBorderWidthType(object value, out CSSBorderWidthType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseContentQuoteType(object value, out CSSContentQuoteType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseContentType(object value, out CSSContentType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseGenericFamily(object value, out CSSGenericFamily result) { return TryParseKeyword(value, out result); }
		public static bool TryParseListStyleType(object value, out CSSListStyleType result) { return TryParseKeyword(value, out result); }
		public static bool TryParseRelativeSize(object value, out CSSRelativeSize result) { return TryParseKeyword(value, out result); }

		public static MediaQueryQualifier? MediaQueryQualifierFromCSSText(string text)
		{
			MediaQueryQualifier? qualifier = FromCSSText<MediaQueryQualifier>(text);
			// The None member is treated as no qualifier, so the text "none" gives null, just as
			// unknown text does.
			return qualifier == MediaQueryQualifier.None ? null : qualifier;
		}

		public static MediaType? MediaTypeFromCSSText(string text) { return FromCSSText<MediaType>(text); }
		public static PageMarginArea? PageMarginAreaFromCSSText(string text) { return FromCSSText<PageMarginArea>(text); }
		public static PagePseudoClass? PagePseudoClassFromCSSText(string text) { return FromCSSText<PagePseudoClass>(text); }

		/// <summary>A plain text value: an identifier or a quoted string.</summary>
		public static bool TryParseTextOrStringLiteral(object value, out string text)
		{
			StringLiteral literal = value as StringLiteral;
			// A StringLiteral gives its unquoted value and a string gives itself. Any other object
			// gives null and false.
			text = literal != null ? literal.Value : value as string;
			return text != null;
		}

		#endregion // Keywords

		#region Cascade

		public static bool IsImportant(this DeclarationOrigin origin)
		{
			// Only these two origins are important; every other origin is normal.
			return origin == DeclarationOrigin.ImportantAuthor || origin == DeclarationOrigin.ImportantUserAgent;
		}

		/// <summary>Whether text in an element with this display lays out in the element's own inline box.</summary>
		public static bool UsesInlineBox(this CSSDisplay display)
		{
			return display == CSSDisplay.Inline;
		}

		#endregion // Cascade

		#region Blocks

		public static TokenType GetBlockEndType(TokenType openType)
		{
			// Any opener other than a brace or bracket, a Function token included, is treated as a
			// parenthesis.
			switch (openType)
			{
				case TokenType.OpenBrace:
					return TokenType.CloseBrace;
				case TokenType.OpenBracket:
					return TokenType.CloseBracket;
				default:
					return TokenType.CloseParen;
			}
		}

		public static SimpleBlockType GetBlockType(TokenType openType)
		{
			// As in GetBlockEndType, every other opener maps to Paren.
			switch (openType)
			{
				case TokenType.OpenBrace:
					return SimpleBlockType.Curly;
				case TokenType.OpenBracket:
					return SimpleBlockType.Bracket;
				default:
					return SimpleBlockType.Paren;
			}
		}

		#endregion // Blocks
	}
}
