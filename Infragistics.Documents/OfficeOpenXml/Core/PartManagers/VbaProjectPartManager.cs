
namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages the Macros/VBA project part.
	/// </summary>
	internal abstract class VbaProjectPartManager : PartManagerBase
	{
		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of the VBA project part.
		/// </summary>
		public const string ContentTypeValue = "application/vnd.ms-office.vbaProject";

		#endregion ContentTypeValue

		#region DefaultPartNameInExcel
		/// <summary>
		/// Part name component of a default part name.
		/// </summary>
		public const string DefaultPartNameInExcel = "/xl/vbaProject.bin";
		#endregion DefaultPartNameInExcel

		#region DefaultPartNameInWord
		/// <summary>
		/// Part name component of a default part name.
		/// </summary>
		public const string DefaultPartNameInWord = "/word/vbaProject.bin";
		#endregion DefaultPartNameInWord

		#region RelationshipTypeValueTransitional

		/// <summary>
		/// Relationship type value for the Transitional conformance level.
		/// </summary>
		public const string RelationshipTypeValueTransitional = "http://schemas.microsoft.com/office/2006/relationships/vbaProject";

		#endregion RelationshipTypeValueTransitional

		#endregion Constants

		#region Overrides

		#region ContentType
		public sealed override string ContentType
		{
			get { return VbaProjectPartManager.ContentTypeValue; }
		}
		#endregion ContentType

		#region GetPartName
		/// <summary>
		/// Only Excel and Word have a VBA project location; any other application gets null.
		/// </summary>
		public sealed override string GetPartName( OfficeApplication application )
		{
			switch ( application )
			{
				case OfficeApplication.Excel:
					return VbaProjectPartManager.DefaultPartNameInExcel;

				case OfficeApplication.Word:
					return VbaProjectPartManager.DefaultPartNameInWord;

				default:
					return null;
			}
		}
		#endregion GetPartName

		#region GetRelationshipType
		/// <summary>
		/// This part has a single relationship type. Strict, transitional and any other value all
		/// return RelationshipTypeValueTransitional, and there is no Strict constant.
		/// </summary>
		public sealed override string GetRelationshipType( ST_ConformanceClass conformance )
		{
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return VbaProjectPartManager.RelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return VbaProjectPartManager.RelationshipTypeValueTransitional;

				default:
					return VbaProjectPartManager.RelationshipTypeValueTransitional;
			} 
		}
		#endregion GetRelationshipType

		#region IsNumbered
		/// <summary>
		/// Not numbered, so the DefaultPartName* values are complete part names.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return false; }
		}
		#endregion IsNumbered

		#endregion Overrides
	}
}
