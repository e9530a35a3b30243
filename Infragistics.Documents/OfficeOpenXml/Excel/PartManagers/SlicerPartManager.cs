/*
 * Gives slicer parts their package metadata: a fixed content type, a base part name for
 * OfficeApplication.Excel only, and one relationship type whatever the conformance class. It
 * mirrors the slicer cache manager's layout, and its members are sealed.
 */
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml;
using Infragistics.Documents.OfficeOpenXml.Core;

using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
	/// <summary>
	/// Base class for part managers for 'Slicer Document' parts.
	/// </summary>
	/// <remarks>This class is generated based on the the spreadsheetml schema ss-main-2.1.0.xsd dated 2007-06-10 01:40:52Z.</remarks>
	internal abstract class SlicerPartManager : XmlPartManagerBase
	{
		#region Constants

		/// <summary>
		/// Used as a base name because IsNumbered is true, so a workbook may hold several slicer
		/// parts built from it.
		/// </summary>
		public const string BasePartNameInExcel = "/xl/slicers/slicer.xml";
		public const string ContentTypeValue = "application/vnd.ms-excel.slicer+xml";
		public const string RelationshipTypeValue = "http://schemas.microsoft.com/office/2007/relationships/slicer";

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
			// For an application other than OfficeApplication.Excel the result is null rather than
			// an exception.
			switch (application)
			{
				case OfficeApplication.Excel:
					return SlicerPartManager.BasePartNameInExcel;
				default:
					return null;
			}
		}

		#endregion // GetPartName

		#region GetRelationshipType

		public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			// Both named branches and the default return the same value, so the conformance
			// argument never changes the result.
			switch (conformance)
			{
				case ST_ConformanceClass.transitional:
				case ST_ConformanceClass.strict:
					return RelationshipTypeValue;

				default:
					return RelationshipTypeValue;
			}
		}

		#endregion // GetRelationshipType

		#region IsNumbered
		/// <summary>
		/// True, like the other parts that use a BasePartName rather than a DefaultPartName.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return true; }
		}
		#endregion // IsNumbered
	}
}
