using System.Diagnostics;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// The switches that turn on tracing of how XML parts are read (e.g. attributes a reader ignores).
	/// </summary>
	internal static class XmlTracing
	{
		/// <summary>
		/// The switch's level is Off unless an application's configuration sets a level for this
		/// name.
		/// </summary>
		public static readonly TraceSwitch Load = new TraceSwitch("XmlTracing.Load", "Tracing of XML loading");
	}
}
