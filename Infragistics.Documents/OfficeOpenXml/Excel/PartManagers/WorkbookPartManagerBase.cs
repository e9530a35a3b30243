/*
 * Gives the workbook part its package metadata: the fixed DefaultPartName for
 * OfficeApplication.Excel, a relationship type per conformance class, and no numbering. Unlike the
 * other managers here, it does not override ContentType; it only declares four content-type
 * strings, for plain and macro-enabled workbooks and templates. GetPartName, GetRelationshipType
 * and IsNumbered are sealed, so derived classes cannot change them.
 */
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;

using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;


namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
	/// <summary>
	/// Base class for part managers for 'SpreadsheetML Workbook Document' parts.
	/// </summary>
	/// <remarks>This class is generated based on the the spreadsheetml schema ss-main-2.1.0.xsd dated 2007-06-10 01:40:52Z.</remarks>
	internal abstract class WorkbookPartManagerBase : XmlPartManagerBase
	{
		#region Constants

		/// <summary>
		/// These four strings cover the template and workbook forms, each with and without macros,
		/// all sharing one part name; nothing in this class chooses among them.
		/// </summary>
		public const string MacroEnabledTemplateContentTypeValue = "application/vnd.ms-excel.template.macroEnabled.main+xml";
		public const string MacroEnabledWorkbookContentTypeValue = "application/vnd.ms-excel.sheet.macroEnabled.main+xml";
		public const string TemplateContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.template.main+xml";
		public const string WorkbookContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
		public const string DefaultPartName = "/xl/workbook.xml";
		/// <summary>
		/// Relationship types for the package's main document part, one per conformance class.
		/// </summary>
		public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
		public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument";

		#endregion // Constants

		#region Base Class Overrides

		public sealed override string GetPartName(OfficeApplication application)
		{
			// Any application other than OfficeApplication.Excel yields null.
			switch (application)
			{
				case OfficeApplication.Excel:
					return WorkbookPartManagerBase.DefaultPartName;
				default:
					return null;
			}
		}

		public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			// Strict gets its own string; transitional and any unnamed enum value fall back to the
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

		/// <summary>
		/// False, since the workbook uses the single fixed DefaultPartName.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return false; }
		}

		#endregion // Base Class Overrides

	}
}
