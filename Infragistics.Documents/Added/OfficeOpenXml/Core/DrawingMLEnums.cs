/*
 * Named value sets for DrawingML attributes. Each enum is a closed list of schema tokens that the
 * reader maps to a member by its name and the writer turns back into text. Because each member's
 * identifier is its token, renaming a member changes what is read and written. Members take the
 * implicit values 0, 1, 2 in order, so the first member is also default(T), the value an unset
 * non-nullable property of that type holds.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// DrawingML simple types read and written by name (XmlNamespaceDefinitionBase.ParseAttributeEnumValue and
	// GetEnumAttributeString): the members are the schema's values ('_' before a C# keyword or a leading digit), the
	// default the reader falls back to first; a value the schema does not hold reads as that default.

	/// <summary>(Black and White Mode)</summary>
	internal enum ST_BlackWhiteMode
	{
		/// <summary>
		/// clr is 0, so it is both default(ST_BlackWhiteMode) and the value an unreadable mode
		/// falls back to.
		/// </summary>
		clr, auto, gray, ltGray, invGray, grayWhite, blackGray, blackWhite, black, white, hidden
	}

	/// <summary>(Blip Compression Type)</summary>
	internal enum ST_BlipCompression
	{
		/// <summary>
		/// none comes first, so CT_Blip.CState reads as none when the attribute was never set.
		/// </summary>
		none, email, screen, print, hqprint
	}

	/// <summary>(Compound Line Type)</summary>
	internal enum ST_CompoundLine
	{
		sng, dbl, thickThin, thinThick, tri
	}

	/// <summary>(Font Collection Index)</summary>
	internal enum ST_FontCollectionIndex
	{
		/// <summary>
		/// none is last (2). The default is major (0), which is what an unset CT_FontReference.Idx
		/// holds.
		/// </summary>
		major, minor, none
	}

	/// <summary>(End Line Cap)</summary>
	internal enum ST_LineCap
	{
		rnd, sq, flat
	}

	/// <summary>(Line End Length)</summary>
	internal enum ST_LineEndLength
	{
		sm, med, lg
	}

	/// <summary>(Line End Type)</summary>
	internal enum ST_LineEndType
	{
		/// <summary>
		/// none is first, so an unknown arrowhead token reads as no line end rather than as an
		/// arrow.
		/// </summary>
		none, triangle, stealth, diamond, oval, arrow
	}

	/// <summary>(Line End Width)</summary>
	internal enum ST_LineEndWidth
	{
		/// <summary>
		/// Same tokens as ST_LineEndLength but a separate type, so one cannot be passed where the
		/// other is expected without a cast.
		/// </summary>
		sm, med, lg
	}

	/// <summary>(Alignment Type)</summary>
	internal enum ST_PenAlignment
	{
		/// <summary>
		/// Only two members: ctr (0) is the default, and _in (1) stands for the token in.
		/// </summary>
		ctr, _in
	}

	/// <summary>(Scheme Color)</summary>
	internal enum ST_SchemeColorVal
	{
		/// <summary>
		/// The twelve slots from bg1 to folHlink come first, then phClr at 12, then dk1, lt1, dk2
		/// and lt2 at 13 to 16. Inserting a member before them would shift their numeric values.
		/// </summary>
		bg1, tx1, bg2, tx2, accent1, accent2, accent3, accent4, accent5, accent6, hlink, folHlink, phClr,
		dk1, lt1, dk2, lt2
	}

	/// <summary>(Preset Shape Types)</summary>
	internal enum ST_ShapeType
	{
		/// <summary>
		/// line is first (0), so an unrecognised preset name reads as a line shape. The list order
		/// fixes each member's number, so adding one in the middle renumbers every later member.
		/// </summary>
		line, lineInv, triangle, rtTriangle, rect, diamond, parallelogram, trapezoid, nonIsoscelesTrapezoid,
		pentagon, hexagon, heptagon, octagon, decagon, dodecagon, star4, star5, star6, star7, star8, star10,
		star12, star16, star24, star32, roundRect, round1Rect, round2SameRect, round2DiagRect,
		snipRoundRect, snip1Rect, snip2SameRect, snip2DiagRect, plaque, ellipse, teardrop, homePlate,
		chevron, pieWedge, pie, blockArc, donut, noSmoking, rightArrow, leftArrow, upArrow, downArrow,
		stripedRightArrow, notchedRightArrow, bentUpArrow, leftRightArrow, upDownArrow, leftUpArrow,
		leftRightUpArrow, quadArrow, leftArrowCallout, rightArrowCallout, upArrowCallout, downArrowCallout,
		leftRightArrowCallout, upDownArrowCallout, quadArrowCallout, bentArrow, uturnArrow, circularArrow,
		leftCircularArrow, leftRightCircularArrow, curvedRightArrow, curvedLeftArrow, curvedUpArrow,
		curvedDownArrow, swooshArrow, cube, can, lightningBolt, heart, sun, moon, smileyFace,
		irregularSeal1, irregularSeal2, foldedCorner, bevel, frame, halfFrame, corner, diagStripe, chord,
		arc, leftBracket, rightBracket, leftBrace, rightBrace, bracketPair, bracePair, straightConnector1,
		bentConnector2, bentConnector3, bentConnector4, bentConnector5, curvedConnector2, curvedConnector3,
		curvedConnector4, curvedConnector5, callout1, callout2, callout3, accentCallout1, accentCallout2,
		accentCallout3, borderCallout1, borderCallout2, borderCallout3, accentBorderCallout1,
		accentBorderCallout2, accentBorderCallout3, wedgeRectCallout, wedgeRoundRectCallout,
		wedgeEllipseCallout, cloudCallout, cloud, ribbon, ribbon2, ellipseRibbon, ellipseRibbon2,
		leftRightRibbon, verticalScroll, horizontalScroll, wave, doubleWave, plus, flowChartProcess,
		flowChartDecision, flowChartInputOutput, flowChartPredefinedProcess, flowChartInternalStorage,
		flowChartDocument, flowChartMultidocument, flowChartTerminator, flowChartPreparation,
		flowChartManualInput, flowChartManualOperation, flowChartConnector, flowChartPunchedCard,
		flowChartPunchedTape, flowChartSummingJunction, flowChartOr, flowChartCollate, flowChartSort,
		flowChartExtract, flowChartMerge, flowChartOfflineStorage, flowChartOnlineStorage,
		flowChartMagneticTape, flowChartMagneticDisk, flowChartMagneticDrum, flowChartDisplay,
		flowChartDelay, flowChartAlternateProcess, flowChartOffpageConnector, actionButtonBlank,
		actionButtonHome, actionButtonHelp, actionButtonInformation, actionButtonForwardNext,
		actionButtonBackPrevious, actionButtonEnd, actionButtonBeginning, actionButtonReturn,
		actionButtonDocument, actionButtonSound, actionButtonMovie, gear6, gear9, funnel, mathPlus,
		mathMinus, mathMultiply, mathDivide, mathEqual, mathNotEqual, cornerTabs, squareTabs, plaqueTabs,
		chartX, chartStar, chartPlus
	}

	/// <summary>(System Color Value)</summary>
	internal enum ST_SystemColorVal
	{
		/// <summary>
		/// _3dDkShadow and _3dLight stand for the tokens 3dDkShadow and 3dLight, which start with a
		/// digit. activeBorder (0) is the default.
		/// </summary>
		activeBorder, scrollBar, background, activeCaption, inactiveCaption, menu, window, windowFrame,
		menuText, windowText, captionText, inactiveBorder, appWorkspace, highlight, highlightText, btnFace,
		btnShadow, grayText, btnText, inactiveCaptionText, btnHighlight, _3dDkShadow, _3dLight, infoText,
		infoBk, hotLight, gradientActiveCaption, gradientInactiveCaption, menuHighlight, menuBar
	}

	/// <summary>(Text Alignment Types)</summary>
	internal enum ST_TextAlignType
	{
		/// <summary>
		/// l is 0 and the default. CT_TextParagraphProperties.Algn still keeps null for an absent
		/// attribute only because that property is nullable.
		/// </summary>
		l, ctr, r, just, justLow, dist, thaiDist
	}

	/// <summary>(Text Anchoring Types)</summary>
	internal enum ST_TextAnchoringType
	{
		t, ctr, b, just, dist
	}

	/// <summary>(Text Cap Types)</summary>
	internal enum ST_TextCapsType
	{
		none, small, all
	}

	/// <summary>(Font Alignment Types)</summary>
	internal enum ST_TextFontAlignType
	{
		/// <summary>
		/// _base carries the token base, a C# keyword; auto is the default.
		/// </summary>
		auto, t, ctr, _base, b
	}

	/// <summary>(Text Horizontal Overflow Types)</summary>
	internal enum ST_TextHorzOverflowType
	{
		overflow, clip
	}

	/// <summary>(Text Strike Type)</summary>
	internal enum ST_TextStrikeType
	{
		/// <summary>
		/// noStrike is the default, so an unknown strike token reads as no strike.
		/// </summary>
		noStrike, sngStrike, dblStrike
	}

	/// <summary>(Text Underline Types)</summary>
	internal enum ST_TextUnderlineType
	{
		none, words, sng, dbl, heavy, dotted, dottedHeavy, dash, dashHeavy, dashLong, dashLongHeavy,
		dotDash, dotDashHeavy, dotDotDash, dotDotDashHeavy, wavy, wavyHeavy, wavyDbl
	}

	/// <summary>(Text Vertical Overflow)</summary>
	internal enum ST_TextVertOverflowType
	{
		overflow, ellipsis, clip
	}

	/// <summary>(Vertical Text Types)</summary>
	internal enum ST_TextVerticalType
	{
		horz, vert, vert270, wordArtVert, eaVert, mongolianVert, wordArtVertRtl
	}

	/// <summary>(Text Wrapping Types)</summary>
	internal enum ST_TextWrappingType
	{
		none, square
	}

	/// <summary>(Path Fill Mode)</summary>
	internal enum ST_PathFillMode
	{
		norm, none, lighten, lightenLess, darken, darkenLess
	}

	/// <summary>(Preset Line Dash Value)</summary>
	internal enum ST_PresetLineDashVal
	{
		/// <summary>
		/// solid (0) is the default preset dash.
		/// </summary>
		solid, dot, dash, lgDash, dashDot, lgDashDot, lgDashDotDot, sysDash, sysDot, sysDashDot, sysDashDotDot
	}
}
