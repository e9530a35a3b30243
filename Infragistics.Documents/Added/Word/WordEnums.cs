using System;

namespace Infragistics.Documents.Word
{
	/// <summary>
	/// The vertical position of a run of text relative to the baseline.
	/// </summary>
	public enum FontVerticalAlignment
	{
		Baseline,
		Subscript,
		Superscript
	}

	/// <summary>
	/// The format of the page number that a page number field shows.
	/// </summary>
	public enum PageNumberFieldFormat
	{
		ArabicNumber
	}

	/// <summary>
	/// The horizontal alignment of a paragraph, or of a table between the margins.
	/// </summary>
	public enum ParagraphAlignment
	{
		Left,
		Center,
		Right,
		Justify,
		Distributed
	}

	/// <summary>
	/// The header and footer parts that a section gets.
	/// </summary>
	[Flags]
	public enum SectionHeaderFooterParts
	{
		/// <summary>
		/// Each value is a single bit, so values combine, and AddHeaderFooter tests each one with
		/// &amp;.
		/// </summary>
		HeaderAllPages = 1,
		FooterAllPages = 2,
		FirstPageHeader = 4,
		FirstPageFooter = 8
	}

	/// <summary>
	/// The kind of a VML shape.
	/// </summary>
	public enum ShapeType
	{
		Line
	}

	/// <summary>
	/// The sides of a table, or of a table cell, that have a border. Each side has two names.
	/// </summary>
	[Flags]
	public enum TableBorderSides
	{
		/// <summary>
		/// None means no border on any side.
		/// </summary>
		None = 0,
		TopBorder = 1,
		LeftBorder = 2,
		BottomBorder = 4,
		RightBorder = 8,
		InnerHorizontalBorder = 16,
		InnerVerticalBorder = 32,
		/// <summary>
		/// Top, Left, Bottom and Right equal the *Border members, so either name gives the same
		/// flags.
		/// </summary>
		Top = TopBorder,
		Left = LeftBorder,
		Bottom = BottomBorder,
		Right = RightBorder,
		/// <summary>
		/// This is all six bits, 63.
		/// </summary>
		All = TopBorder | LeftBorder | BottomBorder | RightBorder | InnerHorizontalBorder | InnerVerticalBorder
	}

	/// <summary>
	/// The line style of a table border.
	/// </summary>
	public enum TableBorderStyle
	{
		Single
	}

	/// <summary>
	/// How the widths of a table's columns are found: from their content, or fixed from the widths given.
	/// </summary>
	public enum TableLayout
	{
		Auto,
		Fixed
	}

	/// <summary>
	/// The unit of the sizes given to the writer (pictures and shapes).
	/// </summary>
	public enum UnitOfMeasurement
	{
		Point
	}
}
