namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>(Vertical Positioning Location) The position of a run relative to the baseline; read and written by name.</summary>
	internal enum ST_VerticalAlignRun
	{
		/// <summary>
		/// baseline is value 0 and so default(ST_VerticalAlignRun).
		/// </summary>
		baseline, superscript, subscript
	}
}
