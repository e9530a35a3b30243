/*
 * Builds one shared table of CSS property definitions, looked up by name regardless of case. A
 * static constructor registers each single property with its initial value, inheritance flag,
 * parser, a conversion back to declaration form and an optional computed-value function, then
 * builds shorthand and four-sides properties over those single ones. Single properties are
 * numbered in registration order, which is the order they are computed in, so a computed-value
 * function can read properties registered before it from the cascader's style being finalized.
 * CSSComputedStyleBase keeps an element's values by property name. CSSValueEqualityComparer
 * compares parsed values with keywords case-insensitive and value lists item by item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS.Properties
{
	/// <summary>
	/// The shape of every property parser here: takes a raw declaration value (a keyword string,
	/// number, HashValue, CSSFunction and so on) and returns false when it is not valid for the
	/// property.
	/// </summary>
	internal delegate bool TryParseValueDelegate<T>(object value, out T result);

	/// <summary>
	/// Where a declaration comes from and whether it is !important. A declaration with a lower value wins over one with
	/// a higher value (the cascade sorts by descending value and takes the last): user agent important, author important,
	/// author normal, user agent normal.
	/// </summary>
	internal enum DeclarationOrigin
	{
		/// <summary>
		/// The cascade orders by the numeric value of these members (0 to 3), so reordering or
		/// inserting members changes which declaration wins.
		/// </summary>
		ImportantUserAgent,
		ImportantAuthor,
		NormalAuthor,
		NormalUserAgent,
	}

	/// <summary>Compares CSS values: keywords ignoring case, value lists item by item, other values by Equals.</summary>
	internal sealed class CSSValueEqualityComparer : IEqualityComparer<object>
	{
		/// <summary>
		/// The comparer holds no state, so this one instance is shared by all callers.
		/// </summary>
		public static readonly CSSValueEqualityComparer Instance = new CSSValueEqualityComparer();

		/// <summary>
		/// Private so that Instance is the only instance.
		/// </summary>
		private CSSValueEqualityComparer()
		{
		}

		/// <summary>
		/// The new modifier hides the static Object.Equals(object, object), which is why the
		/// fallback below names Object.Equals explicitly.
		/// </summary>
		public new bool Equals(object x, object y)
		{
			object[] xs = x as object[];
			object[] ys = y as object[];
			// Lengths are checked first because Zip stops at the shorter array; items are compared
			// through this.Equals, so {"Red", 2} equals {"red", 2} and nested arrays compare the
			// same way.
			if (xs != null && ys != null)
				return xs.Length == ys.Length && xs.Zip(ys, this.Equals).All(r => r);

			// Case folding applies only when both sides are strings; a string against a non-string
			// falls through to Object.Equals.
			if (x is string && y is string)
				return String.Equals((string)x, (string)y, StringComparison.OrdinalIgnoreCase);

			// Values that are neither two arrays nor two strings, including an array against a
			// non-array, use their own Equals.
			return Object.Equals(x, y);
		}

		/// <summary>
		/// Must agree with Equals: strings are lowercased so that "RED" and "red" hash alike, and
		/// arrays hash through their items.
		/// </summary>
		public int GetHashCode(object obj)
		{
			object[] values = obj as object[];
			if (values != null)
				return values.Aggregate(values.Length, (hash, v) => hash * 31 + this.GetHashCode(v));

			string text = obj as string;
			if (text != null)
				return text.ToLowerInvariant().GetHashCode();

			// A null value, or a null item in an array, hashes to 0.
			return obj == null ? 0 : obj.GetHashCode();
		}
	}

	/// <summary>The values of the properties of an element: cascaded values until computed, then computed values.</summary>
	internal abstract class CSSComputedStyleBase
	{
		/// <summary>
		/// A property name maps to its cascaded value until FinalizeComputedValues runs, then to
		/// its computed value; keys use the default case-sensitive comparer, unlike the table's
		/// name lookup.
		/// </summary>
		private readonly Dictionary<string, object> _values;

		protected CSSComputedStyleBase(Dictionary<string, object> values)
		{
			// The caller's dictionary is copied, so SetValue never changes it; null gives an empty
			// style.
			_values = values == null ? new Dictionary<string, object>() : new Dictionary<string, object>(values);
		}

		public abstract void FinalizeComputedValues(CSSCascader cascader);

		/// <summary>The value of the property, or null if the style has none.</summary>
		public object GetValue(string propertyName)
		{
			object value;
			// A missing name and a name stored with a null value both give null.
			return _values.TryGetValue(propertyName, out value) ? value : null;
		}

		/// <summary>The value of the property, or its initial value if the style has none of its type.</summary>
		public T GetValue<T>(SinglePropertyDefinition<T> property)
		{
			return property.GetValue(this);
		}

		public void SetValue(string propertyName, object value)
		{
			// Overwrites any earlier value for the name.
			_values[propertyName] = value;
		}
	}

	/// <summary>
	/// A table of property definitions by name. Single properties get their index in the order they are added, which is
	/// the order they are computed in: a property comes after those its computed value depends on.
	/// </summary>
	internal abstract class CSSPropertyTableBase
	{
		/// <summary>
		/// Names compare ignoring case, and Dictionary.Add throws on a second property with the
		/// same name.
		/// </summary>
		private readonly Dictionary<string, PropertyDefinitionBase> _properties = new Dictionary<string, PropertyDefinitionBase>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The position of each entry here equals the index its definition was given, because
		/// AddProp passes the count before Add appends it.
		/// </summary>
		private readonly List<SinglePropertyDefinitionBase> _singleProperties = new List<SinglePropertyDefinitionBase>();

		public PropertyDefinitionBase GetProperty(string name)
		{
			PropertyDefinitionBase property;
			return _properties.TryGetValue(name, out property) ? property : null;
		}

		/// <summary>
		/// Conversion for properties whose parsed value is already in declaration form, such as
		/// keyword strings.
		/// </summary>
		public static Func<T, object> IdentityConversion<T>()
		{
			return value => value;
		}

		/// <summary>
		/// Every property goes into the name lookup, and only single properties go into the ordered
		/// list; the dictionary add comes first, so a duplicate name throws before the list is
		/// changed.
		/// </summary>
		protected T Add<T>(T property) where T : PropertyDefinitionBase
		{
			_properties.Add(property.Name, property);
			SinglePropertyDefinitionBase singleProperty = property as SinglePropertyDefinitionBase;
			if (singleProperty != null)
				_singleProperties.Add(singleProperty);
			return property;
		}

		/// <param name="conversion">Gives a value in the form of a declaration value (see SinglePropertyDefinition).</param>
		/// <param name="computed">Gives the computed value of a specified value; without it, the two are the same.</param>
		protected SinglePropertyDefinition<T> AddProp<T>(string name, T initialValue, TryParseValueDelegate<T> tryParse, Func<T, object> conversion,
			bool isInherited = false, Func<CSSCascader, SinglePropertyDefinition<T>, T, T> computed = null)
		{
			// The index is the current count, so float, registered first, gets 0 and display gets
			// 1; a property counts as context-agnostic only when it has no computed-value
			// function.
			return this.Add(new SinglePropertyDefinition<T>(_singleProperties.Count, name, initialValue, isInherited, tryParse, conversion, computed,
				isComputedValueContextAgnostic: computed == null));
		}

		/// <summary>Adds a property whose initial value is the value of another property (border-top-color starts as color).</summary>
		protected SinglePropertyDefinition<T> AddProp<T>(string name, SinglePropertyDefinition<T> initialValueProperty, TryParseValueDelegate<T> tryParse,
			Func<T, object> conversion, bool isInherited = false, Func<CSSCascader, SinglePropertyDefinition<T>, T, T> computed = null)
		{
			// The initial-value property is passed as a definition, so it has to be registered and
			// assigned before this call, as color is before the border colors.
			return this.Add(new SinglePropertyDefinition<T>(_singleProperties.Count, name, initialValueProperty, isInherited, tryParse, conversion, computed));
		}

		/// <summary>
		/// Enumerates single properties in registration order, which is the order they are computed
		/// in.
		/// </summary>
		public IEnumerable<SinglePropertyDefinitionBase> SingleProperties { get { return _singleProperties; } }
	}

	/// <summary>
	/// The CSS 2.1 properties the code names, with those their shorthands are made of, with the initial values and
	/// inheritance of CSS 2.1.
	/// </summary>
	internal sealed class CSSPropertyTable : CSSPropertyTableBase
	{
		/// <summary>
		/// The color keywords TryParseColor accepts, matched after lowercasing.
		/// </summary>
		private static readonly string[] ColorNames = { "aqua", "black", "blue", "fuchsia", "gray", "green", "lime", "maroon", "navy",
			"olive", "orange", "purple", "red", "silver", "teal", "white", "yellow", "transparent" };

		/// <summary>
		/// Assigned first in the static constructor, before any property is registered.
		/// </summary>
		public static readonly CSSPropertyTable Instance;

		public static readonly SinglePropertyDefinition<string> Float;
		public static readonly SinglePropertyDefinition<CSSDisplay> Display;
		public static readonly SinglePropertyDefinition<CSSFontFamilyCollection> FontFamily;
		public static readonly SinglePropertyDefinition<CSSFontSize> FontSize;
		public static readonly SinglePropertyDefinition<object> LineHeight;
		public static readonly SinglePropertyDefinition<object> Color;
		public static readonly SinglePropertyDefinition<object> BackgroundColor;
		public static readonly SinglePropertyDefinition<object> BackgroundImage;
		public static readonly SinglePropertyDefinition<CSSBorderStyle> BorderTopStyle;
		public static readonly SinglePropertyDefinition<CSSBorderStyle> BorderRightStyle;
		public static readonly SinglePropertyDefinition<CSSBorderStyle> BorderBottomStyle;
		public static readonly SinglePropertyDefinition<CSSBorderStyle> BorderLeftStyle;
		public static readonly SinglePropertyDefinition<CSSBorderWidth> BorderTopWidth;
		public static readonly SinglePropertyDefinition<CSSBorderWidth> BorderRightWidth;
		public static readonly SinglePropertyDefinition<CSSBorderWidth> BorderBottomWidth;
		public static readonly SinglePropertyDefinition<CSSBorderWidth> BorderLeftWidth;
		public static readonly SinglePropertyDefinition<object> BorderTopColor;
		public static readonly SinglePropertyDefinition<object> BorderRightColor;
		public static readonly SinglePropertyDefinition<object> BorderBottomColor;
		public static readonly SinglePropertyDefinition<object> BorderLeftColor;
		public static readonly SinglePropertyDefinition<CSSBorderStyle> OutlineStyle;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> MarginTop;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> MarginRight;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> MarginBottom;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> MarginLeft;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> Width;
		public static readonly SinglePropertyDefinition<CSSAbsoluteOrRelativeLength> Height;
		public static readonly SinglePropertyDefinition<string> CaptionSide;
		public static readonly SinglePropertyDefinition<string> Direction;
		public static readonly SinglePropertyDefinition<string> TextAlign;
		public static readonly SinglePropertyDefinition<object> VerticalAlign;
		public static readonly SinglePropertyDefinition<string> WhiteSpace;
		public static readonly SinglePropertyDefinition<CSSListStyleType> ListStyleType;
		public static readonly SinglePropertyDefinition<CSSCounterValuePairs> CounterReset;
		public static readonly SinglePropertyDefinition<CSSCounterValuePairs> CounterIncrement;
		public static readonly SinglePropertyDefinition<CSSQuotes> Quotes;
		public static readonly SinglePropertyDefinition<CSSContent> Content;

		/// <summary>
		/// Shorthands sit only in the name lookup and get no computed index.
		/// </summary>
		public static readonly ShorthandPropertyDefinition BorderTop;
		public static readonly ShorthandPropertyDefinition BorderRight;
		public static readonly ShorthandPropertyDefinition BorderBottom;
		public static readonly ShorthandPropertyDefinition BorderLeft;
		public static readonly FourSidesPropertyDefinition BorderStyle;
		public static readonly FourSidesPropertyDefinition BorderWidth;
		public static readonly FourSidesPropertyDefinition BorderColor;
		public static readonly ShorthandPropertyDefinition Border;
		public static readonly FourSidesPropertyDefinition Margin;

		/// <summary>
		/// Property fields are static readonly and stay null until assigned here, so each
		/// definition must be assigned before it is passed to a later one.
		/// </summary>
		static CSSPropertyTable()
		{
			var t = new CSSPropertyTable();
			Instance = t;
			// Conversions for properties whose parsed value is already a declaration value, as
			// keywords or raw values.
			Func<string, object> text = IdentityConversion<string>();
			Func<object, object> value = IdentityConversion<object>();

			// Float comes before display, whose computed value it changes; the font before the lengths in em; color
			// before the border colors that start as it; the border styles before the widths they zero; counters and
			// quotes before the content that shows them.
			Float = t.AddProp("float", "none", Keywords("left", "right", "none"), text);
			// ComputeDisplay reads Float from the style being finalized, which is why float is
			// registered first.
			Display = t.AddProp("display", CSSDisplay.Inline, CSSUtilities.TryParseKeyword, d => d.ToCSSText(), computed: ComputeDisplay);
			FontFamily = t.AddProp("font-family", CSSFontFamilyCollection.Default, CSSFontFamilyCollection.TryParse, f => f.ToCSSValue(), isInherited: true);
			FontSize = t.AddProp("font-size", CSSFontSize.Medium, CSSFontSize.TryParse, s => s.ToCSSValue(), isInherited: true, computed: CSSFontSize.GetComputedValue);
			// The (object) cast makes T object, so line-height can hold a keyword, a number, a
			// length or a percentage.
			LineHeight = t.AddProp("line-height", (object)"normal", TryParseLineHeight, value, isInherited: true, computed: ComputeLineHeight);
			Color = t.AddProp("color", (object)"black", TryParseColor, value, isInherited: true);
			BackgroundColor = t.AddProp("background-color", (object)"transparent", TryParseColor, value);
			// Only a UrlValue is resolved through the cascader; "none" passes through unchanged.
			BackgroundImage = t.AddProp("background-image", (object)"none", TryParseImage, value,
				computed: (c, p, v) => v is UrlValue ? UrlValue.GetComputedValue(c, (UrlValue)v) : v);

			BorderTopStyle = t.AddProp("border-top-style", CSSBorderStyle.None, CSSUtilities.TryParseKeyword, s => s.ToCSSText());
			BorderRightStyle = t.AddProp("border-right-style", CSSBorderStyle.None, CSSUtilities.TryParseKeyword, s => s.ToCSSText());
			BorderBottomStyle = t.AddProp("border-bottom-style", CSSBorderStyle.None, CSSUtilities.TryParseKeyword, s => s.ToCSSText());
			BorderLeftStyle = t.AddProp("border-left-style", CSSBorderStyle.None, CSSUtilities.TryParseKeyword, s => s.ToCSSText());
			BorderTopWidth = t.AddProp("border-top-width", CSSBorderWidth.Medium, CSSBorderWidth.TryParse, w => w.ToCSSValue(), computed: CSSBorderWidth.GetComputedValue);
			BorderRightWidth = t.AddProp("border-right-width", CSSBorderWidth.Medium, CSSBorderWidth.TryParse, w => w.ToCSSValue(), computed: CSSBorderWidth.GetComputedValue);
			BorderBottomWidth = t.AddProp("border-bottom-width", CSSBorderWidth.Medium, CSSBorderWidth.TryParse, w => w.ToCSSValue(), computed: CSSBorderWidth.GetComputedValue);
			BorderLeftWidth = t.AddProp("border-left-width", CSSBorderWidth.Medium, CSSBorderWidth.TryParse, w => w.ToCSSValue(), computed: CSSBorderWidth.GetComputedValue);
			// Starts as the value of color rather than a fixed value.
			BorderTopColor = t.AddProp("border-top-color", Color, TryParseColor, value);
			BorderRightColor = t.AddProp("border-right-color", Color, TryParseColor, value);
			BorderBottomColor = t.AddProp("border-bottom-color", Color, TryParseColor, value);
			BorderLeftColor = t.AddProp("border-left-color", Color, TryParseColor, value);
			OutlineStyle = t.AddProp("outline-style", CSSBorderStyle.None, CSSUtilities.TryParseKeyword, s => s.ToCSSText());

			// Margins accept auto and negative values, unlike width and height.
			TryParseValueDelegate<CSSAbsoluteOrRelativeLength> marginParse = CSSAbsoluteOrRelativeLength.TryParseAllowAutoAndNegative;
			MarginTop = t.AddProp("margin-top", CSSAbsoluteOrRelativeLength.Zero, marginParse, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);
			MarginRight = t.AddProp("margin-right", CSSAbsoluteOrRelativeLength.Zero, marginParse, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);
			MarginBottom = t.AddProp("margin-bottom", CSSAbsoluteOrRelativeLength.Zero, marginParse, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);
			MarginLeft = t.AddProp("margin-left", CSSAbsoluteOrRelativeLength.Zero, marginParse, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);
			// TryParseSize reuses the margin parser but rejects negative lengths and percentages.
			Width = t.AddProp("width", CSSAbsoluteOrRelativeLength.Auto, TryParseSize, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);
			Height = t.AddProp("height", CSSAbsoluteOrRelativeLength.Auto, TryParseSize, l => l.ToCSSValue(), computed: CSSAbsoluteOrRelativeLength.GetComputedValue);

			CaptionSide = t.AddProp("caption-side", "top", Keywords("top", "bottom"), text, isInherited: true);
			Direction = t.AddProp("direction", "ltr", Keywords("ltr", "rtl"), text, isInherited: true);
			TextAlign = t.AddProp("text-align", "left", Keywords("left", "right", "center", "justify"), text, isInherited: true);
			// Not inherited; the computed function converts only lengths.
			VerticalAlign = t.AddProp("vertical-align", (object)"baseline", TryParseVerticalAlign, value, computed: ComputeVerticalAlign);
			WhiteSpace = t.AddProp("white-space", "normal", Keywords("normal", "pre", "nowrap", "pre-wrap", "pre-line"), text, isInherited: true);
			ListStyleType = t.AddProp("list-style-type", CSSListStyleType.Disc, CSSUtilities.TryParseListStyleType, s => s.ToCSSText(), isInherited: true);

			CounterReset = t.AddProp("counter-reset", CSSCounterValuePairs.None, CSSCounterValuePairs.TryParse, p => p.ToCSSValue(), computed: CSSCounterValuePairs.GetComputedValue);
			CounterIncrement = t.AddProp("counter-increment", CSSCounterValuePairs.None, CSSCounterValuePairs.TryParse, p => p.ToCSSValue(), computed: CSSCounterValuePairs.GetComputedValue);
			Quotes = t.AddProp("quotes", CSSQuotes.Default, CSSQuotes.TryParse, q => q.ToCSSValue(), isInherited: true);
			Content = t.AddProp("content", CSSContent.Normal, CSSContent.TryParse, c => c.ToCSSValue(), computed: CSSContent.GetComputedValue);

			// Each side shorthand is built from that side's width, style and color definitions.
			BorderTop = t.Add(new ShorthandPropertyDefinition("border-top", false, BorderTopWidth, BorderTopStyle, BorderTopColor));
			BorderRight = t.Add(new ShorthandPropertyDefinition("border-right", false, BorderRightWidth, BorderRightStyle, BorderRightColor));
			BorderBottom = t.Add(new ShorthandPropertyDefinition("border-bottom", false, BorderBottomWidth, BorderBottomStyle, BorderBottomColor));
			BorderLeft = t.Add(new ShorthandPropertyDefinition("border-left", false, BorderLeftWidth, BorderLeftStyle, BorderLeftColor));
			BorderStyle = t.Add(new FourSidesPropertyDefinition("border-style", BorderTopStyle, BorderRightStyle, BorderBottomStyle, BorderLeftStyle));
			BorderWidth = t.Add(new FourSidesPropertyDefinition("border-width", BorderTopWidth, BorderRightWidth, BorderBottomWidth, BorderLeftWidth));
			BorderColor = t.Add(new FourSidesPropertyDefinition("border-color", BorderTopColor, BorderRightColor, BorderBottomColor, BorderLeftColor));
			// The border shorthand is built from the three four-sides definitions, so they are
			// assigned first.
			Border = t.Add(new ShorthandPropertyDefinition("border", false, BorderWidth, BorderStyle, BorderColor));
			Margin = t.Add(new FourSidesPropertyDefinition("margin", MarginTop, MarginRight, MarginBottom, MarginLeft));
		}

		/// <summary>
		/// Private so that Instance, built by the static constructor, is the only table.
		/// </summary>
		private CSSPropertyTable()
		{
		}

		#region Parsing

		/// <summary>
		/// The closure matches case-insensitively but returns the keyword as written in the list,
		/// so "LEFT" gives "left" and later code can compare with ==; a non-string value matches no
		/// keyword and gives null.
		/// </summary>
		private static TryParseValueDelegate<string> Keywords(params string[] keywords)
		{
			return (object value, out string result) =>
			{
				result = keywords.FirstOrDefault(k => StringComparer.OrdinalIgnoreCase.Equals(k, value));
				return result != null;
			};
		}

		// A color keyword, #rgb, #rrggbb, or rgb(), rgba(), hsl(), hsla().
		private static bool TryParseColor(object value, out object color)
		{
			HashValue hash = value as HashValue;
			CSSFunction function = value as CSSFunction;
			string keyword = value as string;
			color = null;
			// Keywords are stored lowercased; a HashValue counts only with 3 or 6 hex digits; for
			// the color functions only the name is checked, not the arguments, and the value is
			// kept as given.
			if (keyword != null && ColorNames.Contains(keyword.ToLowerInvariant()))
				color = keyword.ToLowerInvariant();
			else if ((hash != null && (hash.Value.Length == 3 || hash.Value.Length == 6) && hash.Value.All(Uri.IsHexDigit)) ||
				(function != null && new[] { "rgb", "rgba", "hsl", "hsla" }.Contains(function.Name.ToLowerInvariant())))
				color = value;

			// Success means some branch assigned a color.
			return color != null;
		}

		private static bool TryParseImage(object value, out object image)
		{
			// Accepts a UrlValue or "none" in any case, keeping the value as written rather than
			// lowercasing it.
			image = value is UrlValue || StringComparer.OrdinalIgnoreCase.Equals(value, "none") ? value : null;
			return image != null;
		}

		// normal, or a number, length or percentage that is not negative.
		private static bool TryParseLineHeight(object value, out object lineHeight)
		{
			DimensionValue length;
			PercentValue percentage = value as PercentValue;
			lineHeight = null;
			// The keyword is stored as lowercase "normal"; other accepted values (non-negative int
			// or double, non-negative percentage, or a length) are kept as given.
			if (StringComparer.OrdinalIgnoreCase.Equals(value, "normal"))
				lineHeight = "normal";
			else if (((value is int || value is double) && Convert.ToDouble(value) >= 0) || (percentage != null && percentage.Value >= 0) ||
				CSSUtilities.TryParseLength(value, false, out length))
				lineHeight = value;

			// Success means one of the branches kept a value.
			return lineHeight != null;
		}

		// auto, or a length or percentage that is not negative.
		private static bool TryParseSize(object value, out CSSAbsoluteOrRelativeLength size)
		{
			// Auto leaves Length and Percentage null and passes; a negative length or percentage
			// parses in the first call but fails the sign checks.
			return CSSAbsoluteOrRelativeLength.TryParseAllowAutoAndNegative(value, out size) &&
				(size.Length == null || size.Length.Value >= 0) && (size.Percentage == null || size.Percentage.Value >= 0);
		}

		private static bool TryParseVerticalAlign(object value, out object verticalAlign)
		{
			string keyword;
			DimensionValue length;
			// Keywords are tried first and stored in their listed form; otherwise any PercentValue
			// or a length accepted by TryParseLength is kept unchanged.
			if (Keywords("baseline", "sub", "super", "top", "text-top", "middle", "bottom", "text-bottom")(value, out keyword))
				verticalAlign = keyword;
			else
				verticalAlign = value is PercentValue || CSSUtilities.TryParseLength(value, true, out length) ? value : null;

			// Success means a keyword, percentage or length was kept.
			return verticalAlign != null;
		}

		#endregion // Parsing

		#region Computed values

		// CSS 2.1 §9.7: a floated box is a block box (inline-table becomes table).
		private static CSSDisplay ComputeDisplay(CSSCascader cascader, SinglePropertyDefinition<CSSDisplay> property, CSSDisplay display)
		{
			// None, list-item and table stay as they are, as does any display when float is
			// "none"; comparing with == works because the float parser stores the listed lowercase
			// keyword.
			if (display == CSSDisplay.None || display == CSSDisplay.ListItem || display == CSSDisplay.Table || Float.GetValue(cascader.FinalizingComputedStyle) == "none")
				return display;

			// For a floated box, inline-table becomes table and every other display becomes block:
			// inline with float left gives block.
			return display == CSSDisplay.InlineTable ? CSSDisplay.Table : CSSDisplay.Block;
		}

		// Lengths and percentages become absolute lengths; normal and numbers stay.
		private static object ComputeLineHeight(CSSCascader cascader, SinglePropertyDefinition<object> property, object lineHeight)
		{
			// A length becomes absolute through the cascader; a percentage is taken of the
			// element's absolute font size, already computed since font-size is registered
			// earlier, so 150% with a 12pt font gives 18pt.
			DimensionValue length = lineHeight as DimensionValue;
			PercentValue percentage = lineHeight as PercentValue;
			if (length != null)
				return CSSUtilities.GetAbsoluteLength(cascader.FinalizingComputedStyle, length, cascader);
			if (percentage != null)
				return percentage.ResolveAbsoluteLength(CSSUtilities.GetAbsoluteFontSizeLength(cascader.FinalizingComputedStyle, cascader));

			// "normal" and plain numbers stay as they are.
			return lineHeight;
		}

		private static object ComputeVerticalAlign(CSSCascader cascader, SinglePropertyDefinition<object> property, object verticalAlign)
		{
			DimensionValue length = verticalAlign as DimensionValue;
			// Only lengths become absolute; keywords and percentages are returned unchanged.
			return length == null ? verticalAlign : CSSUtilities.GetAbsoluteLength(cascader.FinalizingComputedStyle, length, cascader);
		}

		#endregion // Computed values
	}
}
