using System;
using System.Windows.Media;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;

namespace Infragistics.Documents.Word
{
	// The formatting that the writer applies: each class is created by the writer (WordDocumentWriter.Create*), set by
	// the caller and copied when it is passed to a Start*/Add* method, so that changing it afterwards changes only what
	// is written next. Colours are kept as the hex value the XML takes, not as a WPF Color.

	#region Font

	/// <summary>
	/// The font of a run of text. Unset values (no name, size 0, no colour) are not written: the run takes Word's default.
	/// </summary>
	public sealed class Font
	{
		private FontEffects _effects = new FontEffects();
		private ST_HexColor? _foreColor;

		internal Font()
		{
		}

		public bool Bold { get; set; }

		public FontEffects Effects
		{
			get { return _effects; }
		}

		public Color ForeColor
		{
			get { return _foreColor == null ? Colors.Black : ((ST_HexColorRGB)_foreColor.Value).Color; }
			// Only R, G and B are kept, so the alpha channel is dropped. Until a colour is set,
			// the getter reports black but no w:color is written.
			set { _foreColor = new ST_HexColorRGB(value.R, value.G, value.B); }
		}

		public bool Italic { get; set; }

		public string Name { get; set; }

		/// <summary>
		/// The size in points.
		/// </summary>
		public float Size { get; set; }

		internal Font Clone()
		{
			Font clone = (Font)this.MemberwiseClone();
			// MemberwiseClone would share the FontEffects instance, so a fresh one is made here.
			// Without it, changing the caller's Effects after the call would also change the
			// copied font. Any property added to FontEffects has to be copied here too.
			clone._effects = new FontEffects { VerticalAlignment = _effects.VerticalAlignment };
			return clone;
		}

		/// <summary>
		/// Writes w:rPr.
		/// </summary>
		internal void Write(XmlPartManagerBase partManager)
		{
			// The children are written in the order the w:rPr sequence requires: rFonts, b, i,
			// color, sz, vertAlign. Each is closed with End before the next, and the last End
			// closes w:rPr.
			WordProcessingMLMain.WriteRPrElement(partManager);

			if (this.Name != null)
			{
				WordProcessingMLMain.WriteRFontsElement(partManager, null, this.Name, this.Name, null, this.Name);
				WordContentWriter.End(partManager);
			}

			if (this.Bold)
			{
				WordProcessingMLMain.WriteBElement(partManager, true);
				WordContentWriter.End(partManager);
			}

			if (this.Italic)
			{
				WordProcessingMLMain.WriteIElement(partManager, true);
				WordContentWriter.End(partManager);
			}

			if (_foreColor != null)
			{
				WordProcessingMLMain.WriteColorElement(partManager, _foreColor, null, null, null);
				WordContentWriter.End(partManager);
			}

			// w:sz takes half-points, rounded half to even: 10.5 pt gives 21, and 11.25 pt gives
			// 22.5, which rounds to 22. A zero or negative size writes nothing.
			if (this.Size > 0)
			{
				// half-points
				WordProcessingMLMain.WriteSzElement(partManager, new ST_HpsMeasure(new ST_UnsignedDecimalNumber((ulong)Math.Round(this.Size * 2))));
				WordContentWriter.End(partManager);
			}

			if (_effects.VerticalAlignment != FontVerticalAlignment.Baseline)
			{
				// Any alignment other than Baseline and Subscript is written as superscript.
				WordProcessingMLMain.WriteVertAlignElement(partManager, _effects.VerticalAlignment == FontVerticalAlignment.Subscript ? ST_VerticalAlignRun.subscript : ST_VerticalAlignRun.superscript);
				WordContentWriter.End(partManager);
			}

			WordContentWriter.End(partManager);
		}
	}

	#endregion // Font

	#region FontEffects

	public sealed class FontEffects
	{
		internal FontEffects()
		{
		}

		public FontVerticalAlignment VerticalAlignment { get; set; }
	}

	#endregion // FontEffects

	#region ParagraphProperties

	public sealed class ParagraphProperties
	{
		// ST_Jc by ParagraphAlignment
		private static readonly ST_Jc[] Justifications = { ST_Jc.start, ST_Jc.center, ST_Jc.end, ST_Jc.both, ST_Jc.distribute };

		internal ParagraphProperties()
		{
		}

		public ParagraphAlignment Alignment { get; set; }

		public bool PageBreakBefore { get; set; }

		public void Reset()
		{
			this.Alignment = ParagraphAlignment.Left;
			this.PageBreakBefore = false;
		}

		internal ParagraphProperties Clone()
		{
			return (ParagraphProperties)this.MemberwiseClone();
		}

		/// <summary>
		/// Writes the content of w:pPr.
		/// </summary>
		internal void Write(XmlPartManagerBase partManager)
		{
			// Only the content is written, so the caller opens and closes w:pPr. pageBreakBefore
			// comes before jc as the w:pPr sequence requires, and Left is left out because no w:jc
			// already means start alignment.
			if (this.PageBreakBefore)
			{
				WordProcessingMLMain.WritePageBreakBeforeElement(partManager, true);
				WordContentWriter.End(partManager);
			}

			if (this.Alignment != ParagraphAlignment.Left)
			{
				// The array is indexed by the enum's integer value, so its order has to follow
				// ParagraphAlignment. A value past the fifth entry throws.
				WordProcessingMLMain.WriteJcElement(partManager, Justifications[(int)this.Alignment]);
				WordContentWriter.End(partManager);
			}
		}
	}

	#endregion // ParagraphProperties

	#region SectionProperties

	/// <summary>
	/// The properties of a section: an A4 portrait page with 2 cm margins.
	/// </summary>
	public sealed class SectionProperties
	{
		internal SectionProperties()
		{
		}
	}

	#endregion // SectionProperties

	#region TableBorderProperties

	/// <summary>
	/// The borders of a table or table cell: the sides given have a single line, the others none.
	/// </summary>
	public sealed class TableBorderProperties
	{
		private delegate void BorderWriter(XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue);

		// in the order of TableBorderSides' bits
		private static readonly BorderWriter[] SideWriters =
		{
			WordProcessingMLMain.WriteTopElement, WordProcessingMLMain.WriteLeftElement, WordProcessingMLMain.WriteBottomElement,
			WordProcessingMLMain.WriteRightElement, WordProcessingMLMain.WriteInsideHElement, WordProcessingMLMain.WriteInsideVElement
		};

		private TableBorderSides? _sides;

		internal TableBorderProperties()
		{
		}

		public TableBorderSides Sides
		{
			get { return _sides ?? TableBorderSides.None; }
			set { _sides = value; }
		}

		public TableBorderStyle Style { get; set; }

		/// <summary>
		/// This is set once Sides has been assigned, even to None. A cell with Sides = None writes
		/// nil on all four sides and so hides the table's borders, whereas an unset cell writes no
		/// w:tcBorders at all.
		/// </summary>
		internal bool IsSet
		{
			get { return _sides != null; }
		}

		internal TableBorderProperties Clone()
		{
			return (TableBorderProperties)this.MemberwiseClone();
		}

		/// <summary>
		/// Writes the first <paramref name="count"/> sides (top, left, bottom, right, inside horizontal, inside vertical), in
		/// w:tblBorders (6) or w:tcBorders (4): half a point wide, or nil.
		/// </summary>
		internal void WriteSides(XmlPartManagerBase partManager, int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Bit i of Sides picks SideWriters[i]. With bits 0 and 2 set and a count of 4, top
				// and bottom get a single line of 4 eighths of a point, and left and right get
				// nil. A count above 6 runs past the array.
				bool hasBorder = ((int)this.Sides & (1 << i)) != 0;
				SideWriters[i](partManager, hasBorder ? ST_Border.single : ST_Border.nil, null, null, null, null,
					hasBorder ? (ST_EighthPointMeasure)new ST_UnsignedDecimalNumber(4) : (ST_EighthPointMeasure?)null, null, null, null);
				WordContentWriter.End(partManager);
			}
		}
	}

	#endregion // TableBorderProperties

	#region TableCellProperties

	public sealed class TableCellProperties
	{
		private TableBorderProperties _borderProperties = new TableBorderProperties();

		internal TableCellProperties()
		{
		}

		public Color BackColor
		{
			get { return this.BackColorValue == null ? Colors.Transparent : ((ST_HexColorRGB)this.BackColorValue.Value).Color; }
			// Alpha is dropped here as well. Until a colour is set, the getter reports Transparent
			// and no w:shd is written.
			set { this.BackColorValue = new ST_HexColorRGB(value.R, value.G, value.B); }
		}

		/// <summary>
		/// The shading colour as w:shd takes it, or null.
		/// </summary>
		internal ST_HexColor? BackColorValue { get; set; }

		/// <summary>
		/// The borders of the cell; when their sides are not set, the cell has the table's borders.
		/// </summary>
		public TableBorderProperties BorderProperties
		{
			get { return _borderProperties; }
		}

		public int ColumnSpan { get; set; }

		public float PreferredWidthAsPercentage { get; set; }

		internal TableCellProperties Clone()
		{
			TableCellProperties clone = (TableCellProperties)this.MemberwiseClone();
			// The border properties are copied too, so later changes to the caller's cell do not
			// reach this one.
			clone._borderProperties = _borderProperties.Clone();
			return clone;
		}

		/// <summary>
		/// Starts w:tc and writes its w:tcPr.
		/// </summary>
		internal void Write(XmlPartManagerBase partManager)
		{
			// w:tc is left open for the cell content, and the caller closes it. The children
			// follow the w:tcPr sequence: tcW, gridSpan, tcBorders, shd.
			WordProcessingMLMain.WriteTcElement(partManager);
			WordProcessingMLMain.WriteTcPrElement(partManager);

			if (this.PreferredWidthAsPercentage > 0)
			{
				WordProcessingMLMain.WriteTcWElement(partManager, WordContentWriter.Percent(this.PreferredWidthAsPercentage), ST_TblWidth.pct);
				WordContentWriter.End(partManager);
			}

			// A span of 0 or 1 is a single column and writes no w:gridSpan.
			if (this.ColumnSpan > 1)
			{
				WordProcessingMLMain.WriteGridSpanElement(partManager, this.ColumnSpan);
				WordContentWriter.End(partManager);
			}

			if (_borderProperties.IsSet)
			{
				WordProcessingMLMain.WriteTcBordersElement(partManager);
				_borderProperties.WriteSides(partManager, 4);
				WordContentWriter.End(partManager);
			}

			if (this.BackColorValue != null)
			{
				WordProcessingMLMain.WriteShdElement(partManager, ST_Shd.clear, null, null, null, null, this.BackColorValue, null, null, null);
				WordContentWriter.End(partManager);
			}

			WordContentWriter.End(partManager);
		}
	}

	#endregion // TableCellProperties

	#region TableProperties

	public sealed class TableProperties
	{
		internal TableProperties()
		{
		}

		/// <summary>
		/// The alignment of the table between the margins: left, centre or right (the others align it left).
		/// </summary>
		public ParagraphAlignment Alignment { get; set; }

		public TableLayout Layout { get; set; }

		public float PreferredWidthAsPercentage { get; set; }

		internal TableProperties Clone()
		{
			return (TableProperties)this.MemberwiseClone();
		}

		/// <summary>
		/// Starts w:tbl and writes its w:tblPr, with single borders on all sides, and its w:tblGrid of equal columns.
		/// </summary>
		internal void Write(XmlPartManagerBase partManager, int columns)
		{
			// w:tbl is left open for the rows; only w:tblPr and w:tblGrid are closed here. The
			// w:tblPr children follow its sequence: tblW, jc, tblBorders, tblLayout.
			WordProcessingMLMain.WriteTblElement(partManager);
			WordProcessingMLMain.WriteTblPrElement(partManager);

			if (this.PreferredWidthAsPercentage > 0)
			{
				WordProcessingMLMain.WriteTblWElement(partManager, WordContentWriter.Percent(this.PreferredWidthAsPercentage), ST_TblWidth.pct);
				WordContentWriter.End(partManager);
			}

			// Alignments other than Center and Right write no w:jc, so the table stays at the
			// start.
			if (this.Alignment == ParagraphAlignment.Center || this.Alignment == ParagraphAlignment.Right)
			{
				WordProcessingMLMain.WriteJcElement(partManager, this.Alignment == ParagraphAlignment.Center ? ST_JcTable.center : ST_JcTable.end);
				WordContentWriter.End(partManager);
			}

			WordProcessingMLMain.WriteTblBordersElement(partManager);
			// The table always gets single borders on all six sides; cells change this through
			// their own w:tcBorders.
			new TableBorderProperties { Sides = TableBorderSides.All }.WriteSides(partManager, 6);
			WordContentWriter.End(partManager);

			if (this.Layout == TableLayout.Fixed)
			{
				WordProcessingMLMain.WriteTblLayoutElement(partManager, ST_TblLayoutType._fixed);
				WordContentWriter.End(partManager);
			}

			WordContentWriter.End(partManager);

			WordProcessingMLMain.WriteTblGridElement(partManager);
			// Each grid column gets an equal share of the preferred width of the text area. With a
			// text width of 9000 twips, 50% and 3 columns, each column is 1500. With no percentage
			// the full width is used, and a column count of 0 writes an empty grid.
			double width = WordDocumentWriter.TextWidth * (this.PreferredWidthAsPercentage > 0 ? this.PreferredWidthAsPercentage : 100) / 100 / columns;
			for (int i = 0; i < columns; i++)
			{
				WordProcessingMLMain.WriteGridColElement(partManager, new ST_TwipsMeasure(width));
				WordContentWriter.End(partManager);
			}
			WordContentWriter.End(partManager);
		}
	}

	#endregion // TableProperties

	#region TableRowProperties

	public sealed class TableRowProperties
	{
		internal TableRowProperties()
		{
		}

		/// <summary>
		/// True if the row is repeated at the top of each page the table runs over.
		/// </summary>
		public bool IsHeaderRow { get; set; }

		public void Reset()
		{
			this.IsHeaderRow = false;
		}
	}

	#endregion // TableRowProperties
}
