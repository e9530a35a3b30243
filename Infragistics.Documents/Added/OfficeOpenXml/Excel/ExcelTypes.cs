namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	/// <summary>
	/// (Cell Type) The type of a cell value.
	/// </summary>
	internal enum ST_CellType
	{
		/// <summary>
		/// Member names are the cell type text itself. b is value 0, so default(ST_CellType) is b,
		/// not n.
		/// </summary>
		b,
		d,
		e,
		inlineStr,
		n,
		s,
		str
	}

	/// <summary>
	/// A system colour index of an Escher (Office drawing) colour, the low 24 bits of a colour property value
	/// whose type byte is sysIndex.
	/// </summary>
	internal enum EscherSysIndex : uint
	{
	}

	/// <summary>
	/// (Clipboard Format) The x:CF element of VML client data.
	/// </summary>
	internal enum ST_CF
	{
		PictOld
	}

	/// <summary>
	/// (Object Type) The kind of control or note a VML shape's x:ClientData describes.
	/// </summary>
	internal enum ST_ObjectType
	{
		Button
	}

	/// <summary>
	/// (Drawing Edit As) How a two-cell anchored drawing moves and resizes with its cells.
	/// </summary>
	internal enum ST_EditAs
	{
		/// <summary>
		/// twoCell is value 0 and so default(ST_EditAs).
		/// </summary>
		twoCell,
		oneCell,
		absolute
	}

	/// <summary>
	/// A visitor of the kinds of drawing anchor (EG_Anchor.Accept dispatches to the method of the anchor's type).
	/// </summary>
	internal interface IEG_AnchorVisitor<TArg, TResult>
	{
		/// <summary>
		/// Adding a kind of anchor means a new method here and in every visitor implementation.
		/// </summary>
		TResult VisitCT_AbsoluteAnchor(CT_AbsoluteAnchor value, TArg argument);
		TResult VisitCT_OneCellAnchor(CT_OneCellAnchor value, TArg argument);
		TResult VisitCT_TwoCellAnchor(CT_TwoCellAnchor value, TArg argument);
	}
}
