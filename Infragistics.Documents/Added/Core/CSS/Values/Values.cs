using System;
using System.Globalization;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;

namespace Infragistics.Documents.Core.CSS.Values
{
	/// <summary>
	/// A number with a unit (a dimension token): a length such as 12pt or 1.5em, or another dimension such as 2n.
	/// The unit is kept in lower case.
	/// </summary>
	internal sealed class DimensionValue
	{
		public static readonly DimensionValue ZeroPoints = new DimensionValue(0, "pt");

		public readonly string Unit;
		public readonly double Value;

		public DimensionValue(double value, string unit)
		{
			// The unit is lower-cased, so 12PT and 12pt are equal.
			this.Unit = unit.ToLowerInvariant();
			this.Value = value;
		}

		public override bool Equals(object obj)
		{
			DimensionValue other = obj as DimensionValue;
			// Values are compared exactly and not converted, so 12pt and 1em are never equal.
			return other != null && this.Value == other.Value && this.Unit == other.Unit;
		}

		public override int GetHashCode()
		{
			return this.Value.GetHashCode() ^ this.Unit.GetHashCode();
		}

		/// <summary>
		/// Resolves a length relative to the font (em, ex) against the absolute font size given, in that size's unit;
		/// an absolute length is returned as it is.
		/// </summary>
		public DimensionValue ResolveAbsoluteLength(DimensionValue baseFontSize, CSSFontFamily fontFamily)
		{
			switch (this.Unit)
			{
				case "em":
					// With a base of 12pt, 1.5em resolves to 18pt.
					return new DimensionValue(this.Value * baseFontSize.Value, baseFontSize.Unit);
				case "ex":
					// ex is also scaled by the family's x-height factor: with 0.5, 2ex at 12pt is
					// 12pt.
					return new DimensionValue(this.Value * fontFamily.GetXHeight() * baseFontSize.Value, baseFontSize.Unit);
				default:
					// Other units come back as this same instance.
					return this;
			}
		}

		public override string ToString()
		{
			// Invariant culture keeps the decimal point, so 1.5em never prints as 1,5em.
			return this.Value.ToString(CultureInfo.InvariantCulture) + this.Unit;
		}
	}

	internal sealed class PercentValue
	{
		public readonly double Value;

		public PercentValue(double value)
		{
			this.Value = value;
		}

		public override bool Equals(object obj)
		{
			PercentValue other = obj as PercentValue;
			return other != null && this.Value == other.Value;
		}

		public override int GetHashCode()
		{
			return this.Value.GetHashCode();
		}

		/// <summary>The percentage of the length given.</summary>
		public DimensionValue ResolveAbsoluteLength(DimensionValue baseLength)
		{
			// With a base of 12pt, 50% resolves to 6pt.
			return new DimensionValue(baseLength.Value * this.Value / 100, baseLength.Unit);
		}

		public override string ToString()
		{
			return this.Value.ToString(CultureInfo.InvariantCulture) + "%";
		}
	}

	/// <summary>A quoted string.</summary>
	internal sealed class StringLiteral
	{
		public readonly string Value;

		public StringLiteral(string value)
		{
			this.Value = value;
		}

		public override bool Equals(object obj)
		{
			StringLiteral other = obj as StringLiteral;
			return other != null && this.Value == other.Value;
		}

		public override int GetHashCode()
		{
			return this.Value.GetHashCode();
		}

		public override string ToString()
		{
			// Backslashes must be escaped first, or the backslashes added for quotes would be
			// doubled. The space after \a ends the hex escape, so a following hex digit is not
			// read into it.
			return "\"" + this.Value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\a ") + "\"";
		}
	}

	internal sealed class UrlValue
	{
		public readonly string Url;

		public UrlValue(string url)
		{
			this.Url = url;
		}

		public override bool Equals(object obj)
		{
			UrlValue other = obj as UrlValue;
			return other != null && this.Url == other.Url;
		}

		public override int GetHashCode()
		{
			return this.Url.GetHashCode();
		}

		/// <summary>
		/// The computed value of a url is the absolute url. Urls in style sheets were made absolute against the
		/// sheet's base uri when parsed; those from HTML attributes are kept as written (the document has no base uri).
		/// </summary>
		public static UrlValue GetComputedValue(CSSCascader cascader, UrlValue url)
		{
			return url;
		}

		public override string ToString()
		{
			return "url(" + new StringLiteral(this.Url) + ")";
		}
	}

	/// <summary>A hash token's value, such as the color #ff0000 (kept without the '#').</summary>
	internal sealed class HashValue
	{
		public readonly string Value;

		public HashValue(string value)
		{
			this.Value = value;
		}

		public override bool Equals(object obj)
		{
			HashValue other = obj as HashValue;
			// The comparison ignores case, and the hash lower-cases to stay consistent with it.
			return other != null && String.Equals(this.Value, other.Value, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return this.Value.ToLowerInvariant().GetHashCode();
		}

		public override string ToString()
		{
			return "#" + this.Value;
		}
	}

	internal sealed class UnicodeRangeValue
	{
		public readonly int End;
		public readonly int Start;

		public UnicodeRangeValue(int start, int end)
		{
			this.End = end;
			this.Start = start;
		}

		public override bool Equals(object obj)
		{
			UnicodeRangeValue other = obj as UnicodeRangeValue;
			return other != null && this.Start == other.Start && this.End == other.End;
		}

		public override int GetHashCode()
		{
			return this.Start ^ (this.End << 8);
		}

		public override string ToString()
		{
			// Code points print as unpadded upper-case hex, as in U+41 or U+41-5A.
			return this.Start == this.End ? String.Format("U+{0:X}", this.Start) : String.Format("U+{0:X}-{1:X}", this.Start, this.End);
		}
	}

	/// <summary>
	/// The value of the 'quotes' property: pairs of open and close quotes, the first pair for the outermost level.
	/// </summary>
	internal sealed class CSSQuotes
	{
		public static readonly CSSQuotes Default = new CSSQuotes("\u201C", "\u201D", "\u2018", "\u2019");
		public static readonly CSSQuotes None = new CSSQuotes();

		private readonly string[] _quotes;

		private CSSQuotes(params string[] quotes)
		{
			_quotes = quotes;
		}

		public override bool Equals(object obj)
		{
			CSSQuotes other = obj as CSSQuotes;
			return other != null && _quotes.SequenceEqual(other._quotes);
		}

		public override int GetHashCode()
		{
			// The hash is seeded with the count, so lists of different length differ more often.
			return _quotes.Aggregate(_quotes.Length, (hash, q) => hash ^ q.GetHashCode());
		}

		public string GetCloseQuote(int level)
		{
			return this.GetQuote(level, 1);
		}

		public string GetOpenQuote(int level)
		{
			return this.GetQuote(level, 0);
		}

		// Levels deeper than the pairs given use the last pair; a close quote with no open one gives nothing.
		private string GetQuote(int level, int offset)
		{
			if (_quotes.Length == 0 || level < 0)
				return String.Empty;

			// With two pairs, level 5 clamps to the second pair, and its close quote is index
			// 1*2+1 = 3.
			return _quotes[Math.Min(level, _quotes.Length / 2 - 1) * 2 + offset];
		}

		public object ToCSSValue()
		{
			if (_quotes.Length == 0)
				return "none";

			return _quotes.Select(q => (object)new StringLiteral(q)).ToArray();
		}

		public static bool TryParse(object value, out CSSQuotes quotes)
		{
			quotes = null;
			// "none" matches in any case.
			if (StringComparer.OrdinalIgnoreCase.Equals(value, "none"))
				quotes = CSSQuotes.None;

			object[] values = value as object[];
			// An odd count or a non-string item is rejected. An empty array passes and gives
			// quotes equal to None.
			if (values != null && values.Length % 2 == 0 && values.All(v => v is StringLiteral))
				quotes = new CSSQuotes(values.Select(v => ((StringLiteral)v).Value).ToArray());

			return quotes != null;
		}

		public override string ToString()
		{
			return StyleDeclaration.ToCSSText(this.ToCSSValue());
		}
	}
}
