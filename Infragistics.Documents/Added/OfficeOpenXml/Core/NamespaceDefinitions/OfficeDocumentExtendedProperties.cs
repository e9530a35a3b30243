/*
 * Names the namespace of the extended-properties part and its ap prefix, picking the URI by
 * conformance class through a single shared instance.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// The extended (application) properties namespace of docProps/app.xml.
	/// </summary>
	internal sealed class OfficeDocumentExtendedProperties : XmlNamespaceDefinitionBase
	{
		#region Constants

		private const string NamespaceTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";
		private const string NamespaceStrict = "http://purl.oclc.org/ooxml/officeDocument/extendedProperties";
		private const string _NamespacePrefix = "ap";

		#endregion // Constants

		public static readonly OfficeDocumentExtendedProperties Instance = new OfficeDocumentExtendedProperties();

		/// <summary>
		/// Private, so Instance is the only object.
		/// </summary>
		private OfficeDocumentExtendedProperties()
		{
		}

		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			// Only strict gets the strict URI; every other conformance value falls to the
			// transitional one.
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
