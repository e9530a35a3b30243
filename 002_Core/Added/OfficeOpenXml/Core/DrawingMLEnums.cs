namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// DrawingML simple types read and written by name (XmlNamespaceDefinitionBase.ParseAttributeEnumValue and
	// GetEnumAttributeString): each holds the values the code names; a value it does not hold reads as the default.

	/// <summary>(Black and White Mode)</summary>
	internal enum ST_BlackWhiteMode
	{
		clr
	}

	/// <summary>(Blip Compression Type)</summary>
	internal enum ST_BlipCompression
	{
		none
	}

	/// <summary>(Compound Line Type)</summary>
	internal enum ST_CompoundLine
	{
		sng
	}

	/// <summary>(Font Collection Index)</summary>
	internal enum ST_FontCollectionIndex
	{
		major
	}

	/// <summary>(End Line Cap)</summary>
	internal enum ST_LineCap
	{
		rnd
	}

	/// <summary>(Line End Length)</summary>
	internal enum ST_LineEndLength
	{
		sm
	}

	/// <summary>(Line End Type)</summary>
	internal enum ST_LineEndType
	{
		none
	}

	/// <summary>(Line End Width)</summary>
	internal enum ST_LineEndWidth
	{
		sm
	}

	/// <summary>(Alignment Type)</summary>
	internal enum ST_PenAlignment
	{
		ctr
	}

	/// <summary>(Scheme Color)</summary>
	internal enum ST_SchemeColorVal
	{
		bg1
	}

	/// <summary>(Preset Shape Types)</summary>
	internal enum ST_ShapeType
	{
		line
	}

	/// <summary>(System Color Value)</summary>
	internal enum ST_SystemColorVal
	{
		activeBorder
	}

	/// <summary>(Text Alignment Types)</summary>
	internal enum ST_TextAlignType
	{
		l
	}

	/// <summary>(Text Anchoring Types)</summary>
	internal enum ST_TextAnchoringType
	{
		t
	}

	/// <summary>(Text Cap Types)</summary>
	internal enum ST_TextCapsType
	{
		none
	}

	/// <summary>(Font Alignment Types)</summary>
	internal enum ST_TextFontAlignType
	{
		auto
	}

	/// <summary>(Text Horizontal Overflow Types)</summary>
	internal enum ST_TextHorzOverflowType
	{
		overflow
	}

	/// <summary>(Text Strike Type)</summary>
	internal enum ST_TextStrikeType
	{
		noStrike
	}

	/// <summary>(Text Underline Types)</summary>
	internal enum ST_TextUnderlineType
	{
		none
	}

	/// <summary>(Text Vertical Overflow)</summary>
	internal enum ST_TextVertOverflowType
	{
		overflow
	}

	/// <summary>(Vertical Text Types)</summary>
	internal enum ST_TextVerticalType
	{
		horz
	}

	/// <summary>(Text Wrapping Types)</summary>
	internal enum ST_TextWrappingType
	{
		none
	}
}
