namespace Infragistics.Documents.Core.CSS.Values
{
	// The CSS keywords of the values below are the member names in lower case with a '-' before each inner capital
	// (SansSerif is sans-serif): see CSSUtilities.ToCSSText.

	internal enum CSSAbsoluteSize
	{
		/// <summary>
		/// Because keywords come from member names, renaming a member changes its keyword: XxSmall
		/// is xx-small.
		/// </summary>
		XxSmall,
		XSmall,
		Small,
		Medium,
		Large,
		XLarge,
		XxLarge,
	}

	internal enum CSSRelativeSize
	{
		Larger,
		Smaller,
	}

	internal enum CSSBackgroundPositionHorizontalType
	{
		Left,
		Center,
		Right,
	}

	internal enum CSSBackgroundPositionVerticalType
	{
		Top,
		Center,
		Bottom,
	}

	internal enum CSSBorderStyle
	{
		None,
		Hidden,
		Dotted,
		Dashed,
		Solid,
		Double,
		Groove,
		Ridge,
		Inset,
		Outset,
	}

	internal enum CSSBorderWidthType
	{
		Thin,
		Medium,
		Thick,
	}

	internal enum CSSContentQuoteType
	{
		OpenQuote,
		CloseQuote,
		NoOpenQuote,
		NoCloseQuote,
	}

	internal enum CSSContentType
	{
		Normal,
		None,
	}

	internal enum CSSDisplay
	{
		Inline,
		Block,
		ListItem,
		InlineBlock,
		Table,
		InlineTable,
		TableRowGroup,
		TableHeaderGroup,
		TableFooterGroup,
		TableRow,
		TableColumnGroup,
		TableColumn,
		TableCell,
		TableCaption,
		None,
	}

	internal enum CSSGenericFamily
	{
		Serif,
		SansSerif,
		Cursive,
		Fantasy,
		Monospace,
	}

	// The list styles of CSS 2.1 but armenian and georgian.
	internal enum CSSListStyleType : byte
	{
		Disc,
		Circle,
		Square,
		Decimal,
		/// <summary>
		/// DecimalLeadingZero is decimal-leading-zero, and LowerRoman is lower-roman.
		/// </summary>
		DecimalLeadingZero,
		LowerRoman,
		UpperRoman,
		LowerGreek,
		LowerLatin,
		UpperLatin,
		LowerAlpha,
		UpperAlpha,
		None,
	}
}
