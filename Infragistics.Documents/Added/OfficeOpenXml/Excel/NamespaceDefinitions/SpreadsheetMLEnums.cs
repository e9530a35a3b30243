namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	// SpreadsheetML simple types read and written by name (XmlNamespaceDefinitionBase.ParseAttributeEnumValue and
	// GetEnumAttributeString): the members are the schema's values ('_' before a C# keyword or a leading digit), the
	// default the reader falls back to first; a value the schema does not hold reads as that default.

	/// <summary>(Border Line Styles)</summary>
	internal enum ST_BorderStyle
	{
		/// <summary>
		/// none is first, so it is value 0 and the fallback. _double stands for the schema's
		/// double.
		/// </summary>
		none, thin, medium, dashed, dotted, thick, _double, hair, mediumDashed, dashDot, mediumDashDot, dashDotDot,
		mediumDashDotDot, slantDashDot
	}

	/// <summary>(Calculation Mode)</summary>
	internal enum ST_CalcMode
	{
		/// <summary>
		/// auto is first and so the fallback for an unrecognized calculation mode.
		/// </summary>
		auto, manual, autoNoTable
	}

	/// <summary>(Calendar Type)</summary>
	internal enum ST_CalendarType
	{
		none, gregorian, gregorianUs, japan, taiwan, korea, hijri, thai, hebrew, gregorianMeFrench, gregorianArabic,
		gregorianXlitEnglish, gregorianXlitFrench
	}

	/// <summary>(Cell Comments)</summary>
	internal enum ST_CellComments
	{
		none, asDisplayed, atEnd
	}

	/// <summary>(Formula Type)</summary>
	internal enum ST_CellFormulaType
	{
		/// <summary>
		/// normal is first, so an unrecognized formula type reads as normal, not shared or array.
		/// </summary>
		normal, array, dataTable, shared
	}

	/// <summary>(Comment Display Types)</summary>
	internal enum ST_Comments
	{
		/// <summary>
		/// commIndicator is first, so the fallback shows indicators rather than commNone.
		/// </summary>
		commIndicator, commNone, commIndAndComment
	}

	/// <summary>(Data Validation Error Styles)</summary>
	internal enum ST_DataValidationErrorStyle
	{
		/// <summary>
		/// stop is first and so the fallback error style.
		/// </summary>
		stop, warning, information
	}

	/// <summary>(Data Validation IME Mode)</summary>
	internal enum ST_DataValidationImeMode
	{
		noControl, off, on, disabled, hiragana, fullKatakana, halfKatakana, fullAlpha, halfAlpha, fullHangul, halfHangul
	}

	/// <summary>(Data Validation Operator)</summary>
	internal enum ST_DataValidationOperator
	{
		between, notBetween, equal, notEqual, lessThan, lessThanOrEqual, greaterThan, greaterThanOrEqual
	}

	/// <summary>(Data Validation Type)</summary>
	internal enum ST_DataValidationType
	{
		/// <summary>
		/// none is first. _decimal stands for decimal, a C# keyword.
		/// </summary>
		none, whole, _decimal, list, date, time, textLength, custom
	}

	/// <summary>(Date Time Grouping)</summary>
	internal enum ST_DateTimeGrouping
	{
		year, month, day, hour, minute, second
	}

	/// <summary>(Dynamic Filter)</summary>
	internal enum ST_DynamicFilterType
	{
		/// <summary>
		/// _null stands for null and, being first, is the fallback.
		/// </summary>
		_null, aboveAverage, belowAverage, tomorrow, today, yesterday, nextWeek, thisWeek, lastWeek, nextMonth, thisMonth,
		lastMonth, nextQuarter, thisQuarter, lastQuarter, nextYear, thisYear, lastYear, yearToDate, Q1, Q2, Q3, Q4, M1, M2,
		M3, M4, M5, M6, M7, M8, M9, M10, M11, M12
	}

	/// <summary>(Filter Operator)</summary>
	internal enum ST_FilterOperator
	{
		equal, lessThan, lessThanOrEqual, notEqual, greaterThanOrEqual, greaterThan
	}

	/// <summary>(Font scheme Styles)</summary>
	internal enum ST_FontScheme
	{
		none, major, minor
	}

	/// <summary>(Gradient Type)</summary>
	internal enum ST_GradientType
	{
		linear, path
	}

	/// <summary>(Horizontal Alignment Type)</summary>
	internal enum ST_HorizontalAlignment
	{
		general, left, center, right, fill, justify, centerContinuous, distributed
	}

	/// <summary>(Icon Set Type)</summary>
	internal enum ST_IconSetType
	{
		/// <summary>
		/// Names with a leading digit get '_': _3Arrows stands for 3Arrows. As the first member it
		/// is the fallback.
		/// </summary>
		_3Arrows, _3ArrowsGray, _3Flags, _3TrafficLights1, _3TrafficLights2, _3Signs, _3Symbols, _3Symbols2, _4Arrows,
		_4ArrowsGray, _4RedToBlack, _4Rating, _4TrafficLights, _5Arrows, _5ArrowsGray, _5Rating, _5Quarters
	}

	/// <summary>(Object Display Types)</summary>
	internal enum ST_Objects
	{
		all, placeholders, none
	}

	/// <summary>(Orientation)</summary>
	internal enum ST_Orientation
	{
		/// <summary>
		/// _default stands for default and is value 0.
		/// </summary>
		_default, portrait, landscape
	}

	/// <summary>(Page Order)</summary>
	internal enum ST_PageOrder
	{
		downThenOver, overThenDown
	}

	/// <summary>(Pane Types)</summary>
	internal enum ST_Pane
	{
		topLeft, topRight, bottomLeft, bottomRight
	}

	/// <summary>(Pane State)</summary>
	internal enum ST_PaneState
	{
		split, frozen, frozenSplit
	}

	/// <summary>(Pattern Type)</summary>
	internal enum ST_PatternType
	{
		/// <summary>
		/// none is first, so an unrecognized pattern reads as no fill.
		/// </summary>
		none, solid, mediumGray, darkGray, lightGray, darkHorizontal, darkVertical, darkDown, darkUp, darkGrid,
		darkTrellis, lightHorizontal, lightVertical, lightDown, lightUp, lightGrid, lightTrellis, gray125, gray0625
	}

	/// <summary>(Print Errors)</summary>
	internal enum ST_PrintError
	{
		/// <summary>
		/// displayed is first and so the fallback.
		/// </summary>
		displayed, blank, dash, NA
	}

	/// <summary>(Reference Mode)</summary>
	internal enum ST_RefMode
	{
		/// <summary>
		/// A1 is value 0 and so the fallback reference mode.
		/// </summary>
		A1, R1C1
	}

	/// <summary>(Sheet Visibility Types)</summary>
	internal enum ST_SheetState
	{
		visible, hidden, veryHidden
	}

	/// <summary>(Sheet View Type)</summary>
	internal enum ST_SheetViewType
	{
		normal, pageBreakPreview, pageLayout
	}

	/// <summary>(Sort By)</summary>
	internal enum ST_SortBy
	{
		value, cellColor, fontColor, icon
	}

	/// <summary>(Sort Method)</summary>
	internal enum ST_SortMethod
	{
		none, stroke, pinYin
	}

	/// <summary>(Table Style Type)</summary>
	internal enum ST_TableStyleType
	{
		wholeTable, headerRow, totalRow, firstColumn, lastColumn, firstRowStripe, secondRowStripe, firstColumnStripe,
		secondColumnStripe, firstHeaderCell, lastHeaderCell, firstTotalCell, lastTotalCell, firstSubtotalColumn,
		secondSubtotalColumn, thirdSubtotalColumn, firstSubtotalRow, secondSubtotalRow, thirdSubtotalRow, blankRow,
		firstColumnSubheading, secondColumnSubheading, thirdColumnSubheading, firstRowSubheading, secondRowSubheading,
		thirdRowSubheading, pageFieldLabels, pageFieldValues
	}

	/// <summary>(Table Type)</summary>
	internal enum ST_TableType
	{
		worksheet, xml, queryTable
	}

	/// <summary>(Totals Row Function Types)</summary>
	internal enum ST_TotalsRowFunction
	{
		none, sum, min, max, average, count, countNums, stdDev, var, custom
	}

	/// <summary>(Underline Types)</summary>
	internal enum ST_UnderlineValues
	{
		/// <summary>
		/// _single is first, so an unrecognized underline reads as single, not none. none is value
		/// 4.
		/// </summary>
		_single, _double, singleAccounting, doubleAccounting, none
	}

	/// <summary>(Update Links Behavior)</summary>
	internal enum ST_UpdateLinks
	{
		/// <summary>
		/// userSet is first and so the fallback.
		/// </summary>
		userSet, never, always
	}

	/// <summary>(Vertical Alignment Types)</summary>
	internal enum ST_VerticalAlignment
	{
		top, center, bottom, justify, distributed
	}
}
