namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	// WordprocessingML simple types read and written by name (XmlNamespaceDefinitionBase.ParseAttributeEnumValue and
	// GetEnumAttributeString), or through the ParseST_*Text/GetST_*Text helpers where the transitional names differ:
	// the members are the strict schema's values ('_' before a C# keyword), in the schema's order.

	/// <summary>(Border Styles) The line styles; art borders are not written and read as the reader's default.</summary>
	internal enum ST_Border
	{
		/// <summary>
		/// nil is value 0 and so default(ST_Border). _double stands for double.
		/// </summary>
		nil, none, single, thick, _double, dotted, dashed, dotDash, dotDotDash, triple,
		thinThickSmallGap, thickThinSmallGap, thinThickThinSmallGap, thinThickMediumGap, thickThinMediumGap,
		thinThickThinMediumGap, thinThickLargeGap, thickThinLargeGap, thinThickThinLargeGap, wave, doubleWave,
		dashSmallGap, dashDotStroked, threeDEmboss, threeDEngrave, outset, inset
	}

	/// <summary>(Line Break Text Wrapping Restart Location)</summary>
	internal enum ST_BrClear
	{
		none, left, right, all
	}

	/// <summary>(Break Types)</summary>
	internal enum ST_BrType
	{
		/// <summary>
		/// page is value 0 and so default(ST_BrType).
		/// </summary>
		page, column, textWrapping
	}

	/// <summary>(Text Frame Drop Cap Location)</summary>
	internal enum ST_DropCap
	{
		none, drop, margin
	}

	/// <summary>(Emphasis Mark Type)</summary>
	internal enum ST_Em
	{
		none, dot, comma, circle, underDot
	}

	/// <summary>(Complex Field Character Type)</summary>
	internal enum ST_FldCharType
	{
		begin, separate, end
	}

	/// <summary>(Horizontal Anchor Location)</summary>
	internal enum ST_HAnchor
	{
		text, margin, page
	}

	/// <summary>(Header or Footer Type)</summary>
	internal enum ST_HdrFtr
	{
		/// <summary>
		/// _default stands for default, but even is value 0, so default(ST_HdrFtr) is even, not
		/// _default.
		/// </summary>
		even, _default, first
	}

	/// <summary>(Height Rule)</summary>
	internal enum ST_HeightRule
	{
		auto, exact, atLeast
	}

	/// <summary>(Text Highlight Colors)</summary>
	internal enum ST_HighlightColor
	{
		/// <summary>
		/// none is last (16); default(ST_HighlightColor) is black, not none.
		/// </summary>
		black, blue, cyan, green, magenta, red, yellow, white, darkBlue, darkCyan, darkGreen, darkMagenta, darkRed,
		darkYellow, darkGray, lightGray, none
	}

	/// <summary>(Font Type Hint)</summary>
	internal enum ST_Hint
	{
		/// <summary>
		/// _default stands for default and is value 0.
		/// </summary>
		_default, eastAsia, cs
	}

	/// <summary>(Horizontal Alignment Type) Transitional left and right are start and end.</summary>
	internal enum ST_Jc
	{
		/// <summary>
		/// start is value 0, so default(ST_Jc) is start.
		/// </summary>
		start, center, end, both, mediumKashida, distribute, numTab, highKashida, lowKashida, thaiDistribute
	}

	/// <summary>(Table Alignment Type)</summary>
	internal enum ST_JcTable
	{
		/// <summary>
		/// center is first here, so the default differs from ST_Jc's start even though both share
		/// start and end.
		/// </summary>
		center, end, start
	}

	/// <summary>(Content Between Numbering Symbol and Paragraph Text)</summary>
	internal enum ST_LevelSuffix
	{
		tab, space, nothing
	}

	/// <summary>(Line Spacing Rule)</summary>
	internal enum ST_LineSpacingRule
	{
		auto, exact, atLeast
	}

	/// <summary>(Merged Cell Type)</summary>
	internal enum ST_Merge
	{
		/// <summary>
		/// _continue stands for continue and is value 0, so default(ST_Merge) continues a merge
		/// rather than restarting one.
		/// </summary>
		_continue, restart
	}

	/// <summary>(Numbering Definition Type)</summary>
	internal enum ST_MultiLevelType
	{
		singleLevel, multilevel, hybridMultilevel
	}

	/// <summary>(Numbering Format)</summary>
	internal enum ST_NumberFormat
	{
		/// <summary>
		/// A value's number is its position in this list. For example, _decimal is 0 and bullet is
		/// 23.
		/// </summary>
		_decimal, upperRoman, lowerRoman, upperLetter, lowerLetter, ordinal, cardinalText, ordinalText, hex, chicago,
		ideographDigital, japaneseCounting, aiueo, iroha, decimalFullWidth, decimalHalfWidth, japaneseLegal,
		japaneseDigitalTenThousand, decimalEnclosedCircle, decimalFullWidth2, aiueoFullWidth, irohaFullWidth,
		decimalZero, bullet, ganada, chosung, decimalEnclosedFullstop, decimalEnclosedParen,
		decimalEnclosedCircleChinese, ideographEnclosedCircle, ideographTraditional, ideographZodiac,
		ideographZodiacTraditional, taiwaneseCounting, ideographLegalTraditional, taiwaneseCountingThousand,
		taiwaneseDigital, chineseCounting, chineseLegalSimplified, chineseCountingThousand, koreanDigital,
		koreanCounting, koreanLegal, koreanDigital2, vietnameseCounting, russianLower, russianUpper, none,
		numberInDash, hebrew1, hebrew2, arabicAlpha, arabicAbjad, hindiVowels, hindiConsonants, hindiNumbers,
		hindiCounting, thaiLetters, thaiNumbers, thaiCounting, bahtText, dollarText, custom
	}

	/// <summary>(Shading Patterns)</summary>
	internal enum ST_Shd
	{
		/// <summary>
		/// nil is value 0 and clear is 1.
		/// </summary>
		nil, clear, solid, horzStripe, vertStripe, reverseDiagStripe, diagStripe, horzCross, diagCross,
		thinHorzStripe, thinVertStripe, thinReverseDiagStripe, thinDiagStripe, thinHorzCross, thinDiagCross,
		pct5, pct10, pct12, pct15, pct20, pct25, pct30, pct35, pct37, pct40, pct45, pct50, pct55, pct60, pct62,
		pct65, pct70, pct75, pct80, pct85, pct87, pct90, pct95
	}

	/// <summary>(Style Types)</summary>
	internal enum ST_StyleType
	{
		paragraph, character, table, numbering
	}

	/// <summary>(Custom Tab Stop Type) Transitional left and right are start and end.</summary>
	internal enum ST_TabJc
	{
		/// <summary>
		/// clear is value 0, so default(ST_TabJc) is clear. _decimal stands for decimal.
		/// </summary>
		clear, start, center, end, _decimal, bar, num
	}

	/// <summary>(Custom Tab Stop Leader Character)</summary>
	internal enum ST_TabTlc
	{
		none, dot, hyphen, underscore, heavy, middleDot
	}

	/// <summary>(Table Layout Type)</summary>
	internal enum ST_TblLayoutType
	{
		/// <summary>
		/// _fixed stands for fixed and is value 0.
		/// </summary>
		_fixed, autofit
	}

	/// <summary>(Floating Table Overlap Setting)</summary>
	internal enum ST_TblOverlap
	{
		never, overlap
	}

	/// <summary>(Conditional Table Style Formatting Types)</summary>
	internal enum ST_TblStyleOverrideType
	{
		wholeTable, firstRow, lastRow, firstCol, lastCol, band1Vert, band2Vert, band1Horz, band2Horz, neCell, nwCell,
		seCell, swCell
	}

	/// <summary>(Table Width Units) pct is in fiftieths of a percent (or a percentage), dxa in twips.</summary>
	internal enum ST_TblWidth
	{
		/// <summary>
		/// Worked examples: pct with 2500 is 2500 / 50 = 50 percent, and dxa with 1440 is 1440
		/// twips, one inch.
		/// </summary>
		nil, pct, dxa, auto
	}

	/// <summary>(Vertical Text Alignment Types)</summary>
	internal enum ST_TextAlignment
	{
		top, center, baseline, bottom, auto
	}

	/// <summary>(Text Flow Direction) The strict names; the helpers map the transitional ones.</summary>
	internal enum ST_TextDirection
	{
		/// <summary>
		/// tb is value 0. Only these strict names are members; transitional text goes through the
		/// helpers.
		/// </summary>
		tb, rl, lr, tbV, rlV, lrV
	}

	/// <summary>(Theme Font)</summary>
	internal enum ST_Theme
	{
		majorEastAsia, majorBidi, majorAscii, majorHAnsi, minorEastAsia, minorBidi, minorAscii, minorHAnsi
	}

	/// <summary>(Theme Color)</summary>
	internal enum ST_ThemeColor
	{
		/// <summary>
		/// none sits in the middle (value 12), so default(ST_ThemeColor) is dark1, not none.
		/// </summary>
		dark1, light1, dark2, light2, accent1, accent2, accent3, accent4, accent5, accent6, hyperlink,
		followedHyperlink, none, background1, text1, background2, text2
	}

	/// <summary>(Underline Patterns)</summary>
	internal enum ST_Underline
	{
		/// <summary>
		/// single is value 0 and none is last (17), so default(ST_Underline) is single.
		/// </summary>
		single, words, _double, thick, dotted, dottedHeavy, dash, dashedHeavy, dashLong, dashLongHeavy, dotDash,
		dashDotHeavy, dotDotDash, dashDotDotHeavy, wave, wavyHeavy, wavyDouble, none
	}

	/// <summary>(Vertical Anchor Location)</summary>
	internal enum ST_VAnchor
	{
		text, margin, page
	}

	/// <summary>(Vertical Alignment Type)</summary>
	internal enum ST_VerticalJc
	{
		top, center, both, bottom
	}

	/// <summary>(Text Wrapping around Text Frame Type)</summary>
	internal enum ST_Wrap
	{
		auto, notBeside, around, tight, through, none
	}

	/// <summary>(Horizontal Alignment Location)</summary>
	internal enum ST_XAlign
	{
		left, center, right, inside, outside
	}

	/// <summary>(Vertical Alignment Location)</summary>
	internal enum ST_YAlign
	{
		/// <summary>
		/// inline is value 0 and so default(ST_YAlign).
		/// </summary>
		inline, top, center, bottom, inside, outside
	}

	/// <summary>(Horizontal Relative Positioning) What a floating drawing's horizontal position is relative to.</summary>
	internal enum ST_RelFromH
	{
		/// <summary>
		/// margin is value 0 and so default(ST_RelFromH).
		/// </summary>
		margin, page, column, character, leftMargin, rightMargin, insideMargin, outsideMargin
	}

	/// <summary>(Vertical Relative Positioning) What a floating drawing's vertical position is relative to.</summary>
	internal enum ST_RelFromV
	{
		/// <summary>
		/// margin is value 0 and so default(ST_RelFromV).
		/// </summary>
		margin, page, paragraph, line, topMargin, bottomMargin, insideMargin, outsideMargin
	}

	/// <summary>(Text Wrapping Location) The sides of a floating drawing that text wraps around.</summary>
	internal enum ST_WrapText
	{
		/// <summary>
		/// bothSides is value 0 and so default(ST_WrapText).
		/// </summary>
		bothSides, left, right, largest
	}
}
