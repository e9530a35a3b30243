/*
 * Defines the Excel 2006 main namespace (prefix xm) as one shared instance. The same URI is
 * returned for both conformance classes. It reads and writes two string elements, f and sqref,
 * through the base string-element helpers, with no whitespace preservation.
 */
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	internal sealed class Excel2006Main : XmlNamespaceDefinitionBase
	{
		#region Member Variables

		/// <summary>
		/// This namespace has a single URI; unlike the drawing namespace, it has no separate strict
		/// form.
		/// </summary>
		private const string Namespace = "http://schemas.microsoft.com/office/excel/2006/main";

		private const string _NamespacePrefix = "xm";

		/// <summary>
		/// As with the other definitions, the element names are the namespace URI plus "/" plus the
		/// local name.
		/// </summary>
		public const string f = "http://schemas.microsoft.com/office/excel/2006/main/f";
		public const string sqref = "http://schemas.microsoft.com/office/excel/2006/main/sqref";

		/// <summary>
		/// This is the only instance, since the constructor is private; the document manager
		/// registers it during Initialize.
		/// </summary>
		public static readonly Excel2006Main Instance = new Excel2006Main();

		#endregion //Member Variables

		#region Constructor

		private Excel2006Main()
		{
		}

		#endregion //Constructor

		#region Base Class Overrides

		#region GetNamespaceUri



		/// <summary>
		/// Every conformance value, including unexpected ones caught by default, maps to the same
		/// URI.
		/// </summary>
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				default:
				case ST_ConformanceClass.transitional:
				case ST_ConformanceClass.strict:
					return Excel2006Main.Namespace;
			}
		}

		#endregion //GetNamespaceUri

		#region NamespacePrefix

		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}

		#endregion NamespacePrefix

		#endregion //Base Class Overrides

		#region Methods

		#region f element

		public static void ReadFElement(XmlPartManagerBase partManager, out string value )
		{
			// PreserveSpaceMode.None is passed to the shared string reader for the f element text.
			ReadXmlStringElement( partManager, f, out value, PreserveSpaceMode.None );
		}

		public static void WriteFElement(XmlPartManagerBase partManager, string value )
		{
			// The null argument and PreserveSpaceMode.None are passed through to the base string
			// writer unchanged; the element is written with the xm prefix.
			WriteXmlStringElement( partManager, f, _NamespacePrefix, value, null, PreserveSpaceMode.None );
		}

		#endregion f element

		#region sqref element

		public static void ReadSqrefElement(XmlPartManagerBase partManager, out string value )
		{
			// sqref is read the same way as f; only the element name differs.
			ReadXmlStringElement( partManager, sqref, out value, PreserveSpaceMode.None );
		}

		public static void WriteSqrefElement(XmlPartManagerBase partManager, string value )
		{
			// sqref is written exactly as f is, under its own element name.
			WriteXmlStringElement( partManager, sqref, _NamespacePrefix, value, null, PreserveSpaceMode.None );
		}

		#endregion sqref element

		#endregion Methods
	}
}
