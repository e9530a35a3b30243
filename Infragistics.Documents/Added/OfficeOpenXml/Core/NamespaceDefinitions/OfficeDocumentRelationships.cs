/*
 * Supplies the relationships namespace, the r prefix and the strict name of r:id through one
 * shared instance; the URI depends on the conformance class.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// The relationships namespace of Office documents (r:id and the like).
	/// </summary>
	internal sealed class OfficeDocumentRelationships : XmlNamespaceDefinitionBase
	{
		#region Constants

		private const string NamespaceTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		private const string NamespaceStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships";
		private const string _NamespacePrefix = "r";

		/// <summary>
		/// Built from the strict URI only: the namespace, a slash, then the local name id.
		/// </summary>
		public const string id = NamespaceStrict + "/id";

		#endregion // Constants

		public static readonly OfficeDocumentRelationships Instance = new OfficeDocumentRelationships();

		private OfficeDocumentRelationships()
		{
		}

		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			// Strict maps to the strict URI and every other value to the transitional one.
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
					return NamespaceStrict;
				default:
					return NamespaceTransitional;
			}
		}

		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
	}
}
