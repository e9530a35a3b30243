/*
 * Configures the package-level document manager for spreadsheet packages. It reports Excel as the
 * application and works out the conformance class from the package relationships when a package is
 * being read. It registers the spreadsheet-related XML namespaces and the image part manager
 * prototypes. Its three relationship-type helpers return the strict or the transitional URI for
 * external link paths, hyperlinks and OLE objects. Which URI they return depends on the inherited
 * Conformance value.
 */
using System.IO;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Excel
{
	internal abstract class ExcelDocumentManager : OfficeDocumentManager
	{
		#region Member Variables


		/// <summary>
		/// Each relationship kind has a pair of URIs: the transitional one lives under
		/// schemas.openxmlformats.org and the strict one under purl.oclc.org.
		/// </summary>
		private const string ExternalLinkPathRelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLinkPath";
		private const string ExternalLinkPathRelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/externalLinkPath";

		private const string HyperlinkRelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink";
		private const string HyperlinkRelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/hyperlink";

		private const string OleObjectRelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject";
		private const string OleObjectRelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/oleObject";

		#endregion //Member Variables

		#region Constructor

		protected ExcelDocumentManager(IPackageFactory packageFactory, Stream stream, bool isLoading, ST_ConformanceClass? conformance)
			: base(packageFactory, stream, isLoading, conformance)
		{
		}
		#endregion //Constructor

		#region Base Class Overrides

		#region Application



		/// <summary>
		/// Sealed, so no derived manager can report a different application.
		/// </summary>
		public sealed override OfficeApplication Application
		{
			get { return OfficeApplication.Excel; }
		}

		#endregion //Application

		#region GetConformance

		/// <summary>
		/// When writing, this always gives transitional. When loading, it walks the package-level
		/// relationships and returns on the first one whose type is either officeDocument URI. For
		/// example, a package whose main-part relationship uses the purl.oclc.org officeDocument
		/// URI yields strict.
		/// </summary>
		protected override ST_ConformanceClass GetConformance()
		{
			if (false == this.IsLoading)
				return ST_ConformanceClass.transitional;

			foreach (var relationship in this.ZipPackage.GetRelationships())
			{
				switch (relationship.RelationshipType)
				{
					// Relationships of any other type fall through the switch, and the loop moves
					// on to the next one.
					case "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument":
						return ST_ConformanceClass.transitional;
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument":
						return ST_ConformanceClass.strict;
				}
			}

			// A loaded package with no officeDocument relationship of either form is treated as
			// transitional.
			return ST_ConformanceClass.transitional;
		}

		#endregion //GetConformance

		#region Initialize



		public override void Initialize()
		{
			// The base registrations run first; the Excel-specific namespaces and part manager
			// prototypes are then added on top of them.
			base.Initialize();

			this.RegisterNamespace(DrawingMLSpreadsheetDrawing.Instance);
			this.RegisterNamespace(ExcelNamespace.Instance);
			this.RegisterNamespace(Excel2006Main.Instance);
			this.RegisterNamespace(SpreadsheetMLMain.Instance);
			this.RegisterNamespace(SpreadsheetML2009Main.Instance);

			//register the partmanagers here
			this.RegisterPartManagerPrototype(BmpPartManager.BmpInstance);
			// These prototypes let image parts (BMP, EMF, GIF, JPEG, PNG, TIFF, WMF) be recognised
			// when a package is read.
			this.RegisterPartManagerPrototype(EmfPartManager.Instance);
			this.RegisterPartManagerPrototype(GifPartManager.Instance);
			this.RegisterPartManagerPrototype(JpegPartManager.Instance);
			this.RegisterPartManagerPrototype(PngPartManager.Instance);
			this.RegisterPartManagerPrototype(TiffPartManager.Instance);
			this.RegisterPartManagerPrototype(WmfPartManager.Instance);

		}

		#endregion //Initialize

		#region DrawingPropertiesNamespace

		/// <summary>
		/// Gets the instance of the namespace definition that is used for non-visual drawing properties.
		/// </summary>
		public override DrawingNamespaceDefinitionBase DrawingPropertiesNamespace
		{
			// Non-visual drawing properties are written in the spreadsheet drawing (xdr)
			// namespace, not a generic DrawingML one.
			get { return DrawingMLSpreadsheetDrawing.Instance; }
		}

		#endregion //DrawingPropertiesNamespace

		#endregion //Base Class Overrides

		#region Methods

		#region GetExternalLinkPathRelationshipType

		/// <summary>
		/// Maps Conformance to a URI: transitional gives the schemas.openxmlformats.org value, and
		/// strict gives the purl.oclc.org value. Any other enum value also falls back to
		/// transitional.
		/// </summary>
		public string GetExternalLinkPathRelationshipType()
		{
			switch (this.Conformance)
			{
				case ST_ConformanceClass.transitional:
					return ExternalLinkPathRelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return ExternalLinkPathRelationshipTypeValueStrict;
			}

			return ExternalLinkPathRelationshipTypeValueTransitional;
		}

		#endregion //GetExternalLinkPathRelationshipType

		#region GetHyperlinkRelationshipType

		/// <summary>
		/// Follows the same mapping as the external link path helper, applied to the hyperlink
		/// relationship type.
		/// </summary>
		public string GetHyperlinkRelationshipType()
		{
			switch (this.Conformance)
			{
				case ST_ConformanceClass.transitional:
					return HyperlinkRelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return HyperlinkRelationshipTypeValueStrict;
			}

			return HyperlinkRelationshipTypeValueTransitional;
		}

		#endregion //GetHyperlinkRelationshipType

		#region GetOleObjectRelationshipType

		/// <summary>
		/// Follows the same mapping, applied to the OLE object relationship type; values other than
		/// transitional and strict resolve to transitional.
		/// </summary>
		public string GetOleObjectRelationshipType()
		{
			switch (this.Conformance)
			{
				case ST_ConformanceClass.transitional:
					return OleObjectRelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return OleObjectRelationshipTypeValueStrict;
			}

			return OleObjectRelationshipTypeValueTransitional;
		}

		#endregion //GetOleObjectRelationshipType

		#endregion //Methods
	}
}
