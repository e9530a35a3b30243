/*
 * Decides whether an @media or @import rule applies to the medium described by a MediaContext. A
 * MediaList applies when it is empty or any of its queries matches; a query matches when its media
 * type is all or the context's type and every feature expression matches, with "not" inverting the
 * result. An expression looks up its feature in the context's feature dictionary and compares as
 * numbers where it can, converting lengths to points and ratios to quotients, applying min- and
 * max- as lower and upper bounds, and otherwise compares with the CSS value comparer. Equals and
 * ToString let media lists be compared and written back as CSS text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Properties;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS.Rules
{
	internal enum MediaType
	{
		All,
		Braille,
		Embossed,
		Handheld,
		Print,
		Projection,
		Screen,
		Speech,
		Tty,
		Tv,
	}

	internal enum MediaQueryQualifier
	{
		None,
		/// <summary>
		/// Matching treats Only like None; only Not changes the result.
		/// </summary>
		Only,
		Not,
	}

	internal enum MediaFeatureQualifier
	{
		None,
		Min,
		Max,
	}

	/// <summary>
	/// The medium a document is laid out for, which media queries are checked against: its type and the values of
	/// its media features (lengths as <see cref="DimensionValue"/>, other values as numbers or identifiers).
	/// </summary>
	internal class MediaContext
	{
		public MediaContext(MediaType type)
		{
			// Feature names are looked up ignoring case.
			this.Features = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			this.Type = type;
		}

		public Dictionary<string, object> Features { get; private set; }

		public MediaType Type { get; set; }
	}

	/// <summary>A media feature test of a media query, such as (min-width: 500px) or (color).</summary>
	internal class MediaQueryExpression
	{
		/// <summary>
		/// Only these features accept min- and max- prefixes, per IsValid.
		/// </summary>
		private static readonly string[] RangeFeatures = { "width", "height", "device-width", "device-height", "aspect-ratio",
			"device-aspect-ratio", "color", "color-index", "monochrome", "resolution" };
		private static readonly string[] OtherFeatures = { "orientation", "scan", "grid" };

		public MediaQueryExpression(string feature, MediaFeatureQualifier qualifier, object value)
		{
			this.Feature = feature;
			this.Qualifier = qualifier;
			this.Value = value;
		}

		/// <summary>Splits a "min-" or "max-" prefix off a media feature name.</summary>
		public static string ParseFeature(string featureName, out MediaFeatureQualifier qualifier)
		{
			// The name is lowercased before splitting, so "Min-Width" gives "width" with Min.
			string name = featureName.ToLowerInvariant();
			qualifier = name.StartsWith("min-") ? MediaFeatureQualifier.Min : name.StartsWith("max-") ? MediaFeatureQualifier.Max : MediaFeatureQualifier.None;
			return qualifier == MediaFeatureQualifier.None ? name : name.Substring(4);
		}

		public bool Matches(MediaContext context)
		{
			object actual;
			// A feature the context does not define never matches, whatever the value or
			// qualifier.
			if (!context.Features.TryGetValue(this.Feature, out actual))
				return false;

			double actualNumber, number;
			// The non-short-circuit & makes both conversions run, so actualNumber and number are
			// both set; areNumbers is true only when both are numeric.
			bool areNumbers = TryGetNumber(actual, out actualNumber) & TryGetNumber(this.Value, out number);
			// No value is the boolean form, as in (color): it matches unless the actual value is
			// the number zero, so color 0 fails and a keyword such as landscape passes.
			if (this.Value == null)
				return !TryGetNumber(actual, out actualNumber) || actualNumber != 0;

			switch (this.Qualifier)
			{
				case MediaFeatureQualifier.Min:
					// A non-numeric side makes a min- or max- test fail.
					return areNumbers && actualNumber >= number;
				case MediaFeatureQualifier.Max:
					return areNumbers && actualNumber <= number;
				default:
					// Without a qualifier, numbers compare by value and anything else compares
					// through CSSValueEqualityComparer, so landscape equals LANDSCAPE.
					return areNumbers ? actualNumber == number : CSSValueEqualityComparer.Instance.Equals(actual, this.Value);
			}
		}

		// Numbers, lengths (in points) and ratios (16/9) as numbers.
		private static bool TryGetNumber(object value, out double number)
		{
			DimensionValue dimension = value as DimensionValue;
			CSSBinaryExpression ratio = value as CSSBinaryExpression;
			if (dimension != null)
			{
				// Lengths are converted to points with factors in the same order as the units, so
				// 800px gives 600 and 1in gives 72; any other unit keeps its number unchanged.
				int index = Array.IndexOf(new[] { "pt", "px", "pc", "in", "cm", "mm" }, dimension.Unit);
				number = dimension.Value * (index < 0 ? 1 : new[] { 1, 0.75, 12, 72, 72 / 2.54, 72 / 25.4 }[index]);
				return true;
			}

			double left, right;
			// A ratio such as 16/9 gives about 1.78; a zero right side fails this branch, and
			// since the ratio is not an int or double the conversion then fails.
			if (ratio != null && TryGetNumber(ratio.Left, out left) && TryGetNumber(ratio.Right, out right) && right != 0)
			{
				number = left / right;
				return true;
			}

			number = 0;
			if (!(value is int || value is double))
				return false;

			number = Convert.ToDouble(value);
			return true;
		}

		public override bool Equals(object obj)
		{
			MediaQueryExpression other = obj as MediaQueryExpression;
			// Value is compared with Object.Equals here, not with the case-insensitive CSS
			// comparer used for matching.
			return other != null && this.Feature == other.Feature && this.Qualifier == other.Qualifier && Object.Equals(this.Value, other.Value);
		}

		public override int GetHashCode()
		{
			// Uses only fields that Equals also compares, so equal expressions hash alike.
			return this.Feature.GetHashCode() ^ (int)this.Qualifier;
		}

		public override string ToString()
		{
			string name = (this.Qualifier == MediaFeatureQualifier.None ? "" : this.Qualifier.ToCSSText() + "-") + this.Feature;
			// The boolean form prints as (color), otherwise as (min-width: 500px).
			return this.Value == null ? "(" + name + ")" : "(" + name + ": " + StyleDeclaration.ToCSSText(this.Value) + ")";
		}

		public string Feature { get; private set; }

		/// <summary>Whether the feature is a media feature of CSS 3 Media Queries, with min-/max- only on range features.</summary>
		public bool IsValid
		{
			get { return RangeFeatures.Contains(this.Feature) || (this.Qualifier == MediaFeatureQualifier.None && OtherFeatures.Contains(this.Feature)); }
		}

		public MediaFeatureQualifier Qualifier { get; private set; }

		public object Value { get; private set; }
	}

	internal class MediaQuery
	{
		/// <summary>
		/// With type all, no expressions and no qualifier it matches every context.
		/// </summary>
		public static readonly MediaQuery AllQuery = new MediaQuery(MediaQueryQualifier.None, MediaType.All, new List<MediaQueryExpression>());

		/// <summary>What an invalid media query stands for: "not all", which matches no medium.</summary>
		public static readonly MediaQuery InvalidQuery = new MediaQuery(MediaQueryQualifier.Not, MediaType.All, new List<MediaQueryExpression>());

		public MediaQuery(MediaQueryQualifier qualifier, MediaType mediaType, List<MediaQueryExpression> expressions)
		{
			this.Expressions = expressions;
			this.MediaType = mediaType;
			this.Qualifier = qualifier;
		}

		public bool Matches(MediaContext context)
		{
			// An empty expression list counts as matching, so a plain media type matches on type
			// alone.
			bool matches = (this.MediaType == MediaType.All || this.MediaType == context.Type) && this.Expressions.All(e => e.Matches(context));
			return this.Qualifier == MediaQueryQualifier.Not ? !matches : matches;
		}

		public override bool Equals(object obj)
		{
			MediaQuery other = obj as MediaQuery;
			return other != null && this.Qualifier == other.Qualifier && this.MediaType == other.MediaType && this.Expressions.SequenceEqual(other.Expressions);
		}

		public override int GetHashCode()
		{
			// Uses only fields Equals compares, so equal queries hash alike.
			return (int)this.Qualifier ^ ((int)this.MediaType << 4) ^ this.Expressions.Count;
		}

		public override string ToString()
		{
			List<string> parts = new List<string>();
			// The type all is left out when there are expressions, so "all and (color)" prints as
			// "(color)", but a query without expressions still prints its type, as in "not all".
			if (this.MediaType != MediaType.All || this.Expressions.Count == 0)
				parts.Add(this.MediaType.ToCSSText());
			parts.AddRange(this.Expressions.Select(e => e.ToString()));
			string text = String.Join(" and ", parts);
			return this.Qualifier == MediaQueryQualifier.None ? text : this.Qualifier.ToCSSText() + " " + text;
		}

		public List<MediaQueryExpression> Expressions { get; private set; }

		public MediaType MediaType { get; private set; }

		public MediaQueryQualifier Qualifier { get; private set; }
	}

	/// <summary>The media queries of an @media or @import rule; the rule applies when any of them matches (or there are none).</summary>
	internal class MediaList
	{
		private readonly List<MediaQuery> _queries = new List<MediaQuery>();

		public void Add(MediaQuery query)
		{
			_queries.Add(query);
		}

		public bool IsEquivalentTo(MediaList other)
		{
			// Order matters: the same queries in a different order are not equivalent.
			return other != null && _queries.SequenceEqual(other._queries);
		}

		public bool IsMediaAllowed(MediaContext context)
		{
			// An empty list allows every medium.
			return _queries.Count == 0 || _queries.Any(q => q.Matches(context));
		}

		public void RemoveAt(int index)
		{
			_queries.RemoveAt(index);
		}

		public override string ToString()
		{
			// Writes each query with MediaQuery.ToString, separated by commas.
			return String.Join(", ", _queries);
		}

		public int Count { get { return _queries.Count; } }
	}
}
