namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// (VML Extension Handling Behavior) The v:ext attribute.
	/// </summary>
	internal enum ST_Ext
	{
		/// <summary>
		/// Single member, so view is the only value read or written.
		/// </summary>
		view
	}

	/// <summary>
	/// (VML Fill Method) The method of a gradient fill; "linear sigma" is written as linearsigma.
	/// </summary>
	internal enum ST_FillMethod
	{
		linearsigma
	}

	/// <summary>
	/// (Vector Base Type) The type of the elements of a vt:vector.
	/// </summary>
	internal enum ST_VectorBaseType
	{
		/// <summary>
		/// Single member: every vector is typed variant.
		/// </summary>
		variant
	}
}
