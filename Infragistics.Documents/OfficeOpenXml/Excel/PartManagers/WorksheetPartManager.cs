/*
 * Gives worksheet parts their package metadata: one content type, a base part name for
 * OfficeApplication.Excel, and a relationship type picked by conformance class. IsNumbered is
 * true, so the base name is shared by the sheets of a workbook. All members are sealed overrides,
 * matching the table manager's layout.
 */
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;

using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
	/// <summary>
	/// Base class for part managers for 'Worksheet Document' parts.
	/// </summary>
	/// <remarks>This class is generated based on the the spreadsheetml schema ss-main-2.1.0.xsd dated 2007-06-10 01:40:52Z.</remarks>
	internal abstract class WorksheetPartManager : XmlPartManagerBase
	{
		#region Constants

		/// <summary>
		/// A base name rather than a final one, paired with IsNumbered returning true.
		/// </summary>
		public const string BasePartName = "/xl/worksheets/sheet.xml";
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
		public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
		public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/worksheet";

		#endregion // Constants

		#region ContentType

		public sealed override string ContentType
		{
			get { return ContentTypeValue; }
		}

		#endregion // ContentType

		#region GetPartName

		public override sealed string GetPartName(OfficeApplication application)
		{
			// Applications other than OfficeApplication.Excel get null, not a name.
			switch (application)
			{
				case OfficeApplication.Excel:
					return WorksheetPartManager.BasePartName;
				default:
					return null;
			}
		}

		#endregion // GetPartName

		#region GetRelationshipType

		public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			// Transitional maps to the transitional string and strict to the strict one; a value
			// outside both cases, such as an undefined integer cast to the enum, gets the
			// transitional string.
			switch (conformance)
			{
				case ST_ConformanceClass.transitional:
					return RelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return RelationshipTypeValueStrict;

				default:
					return RelationshipTypeValueTransitional;
			}
		}

		#endregion // GetRelationshipType

		#region IsNumbered
		/// <summary>
		/// True, as for slicer, slicer cache and table parts; only the styles and workbook managers
		/// return false.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return true; }
		}
		#endregion // IsNumbered
	}
}
