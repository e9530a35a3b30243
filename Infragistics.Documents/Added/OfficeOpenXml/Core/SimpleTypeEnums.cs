namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// (Document Conformance Class) The conformance class of a document: which namespaces and value forms it uses.
	/// </summary>
	internal enum ST_ConformanceClass
	{
		/// <summary>
		/// strict is value 0, so default(ST_ConformanceClass) is strict, not transitional.
		/// Reordering the members would change that.
		/// </summary>
		strict,
		transitional
	}

	/// <summary>
	/// The unit of an ST_UniversalMeasure value.
	/// </summary>
	internal enum ST_UniversalMeasure_UnitType
	{
		/// <summary>cm</summary>
		centimeters,
		/// <summary>in</summary>
		inches,
		/// <summary>mm</summary>
		millimeters,
		/// <summary>pc (picas)</summary>
		pc,
		/// <summary>pi (picas)</summary>
		pi,
		/// <summary>pt</summary>
		points
	}
}
