
namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages the theme part containing drawing theme data.
	/// </summary>
	internal abstract class ThemePartManager : XmlPartManagerBase
	{
		#region Constructor 

		/// <summary>
		/// isForThemeManager makes GetPartName return the theme manager location instead of the
		/// document location.
		/// </summary>
		protected ThemePartManager( bool isForThemeManager )
		{
			_isForThemeManager = isForThemeManager; 
		}

		#endregion Constructor 

		#region Member Variables

		private readonly bool _isForThemeManager;

		#endregion //Member Variables

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of the Theme part.
		/// </summary>
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.theme+xml";

		#endregion ContentTypeValue

		#region RelationshipTypeValueTransitional

		/// <summary>
		/// Relationship type value for the Transitional conformance level.
		/// </summary>
		public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme";

		#endregion RelationshipTypeValueTransitional

		#region RelationshipTypeValueStrict

		/// <summary>
		/// Relationship type value for the Strict conformance level.
		/// </summary>
		public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/theme";

		#endregion RelationshipTypeValueStrict

		#region BasePartNameInExcelDocument
		/// <summary>
		/// Name of the part in an Excel document, not including any part number.
		/// </summary>
		public const string BasePartNameInExcelDocument = "/xl/theme/theme.xml";
		#endregion BasePartNameInExcelDocument

		#region BasePartNameInWordDocument
		/// <summary>
		/// Name of the part in a Word document, not including any part number.
		/// </summary>
		public const string BasePartNameInWordDocument = "/word/theme/theme.xml";
		#endregion BasePartNameInWordDocument

		#region BasePartNameInWordThemeManager
		/// <summary>
		/// the base part name in the theme manager of a Word document, not including any part number.
		/// </summary>
		public const string BasePartNameInWordThemeManager = "/theme/theme/theme.xml";
		#endregion BasePartNameInWordThemeManager


		#endregion Constants

		#region Overrides

		#region ContentType
		public sealed override string ContentType
		{
			get { return ThemePartManager.ContentTypeValue; }
		}
		#endregion ContentType

		#region GetPartName
		/// <summary>
		/// Returns null for any application without a name here. A theme manager part exists only
		/// for Word, and a document part only for Excel and Word.
		/// </summary>
		public sealed override string GetPartName( OfficeApplication application )
		{
			if ( _isForThemeManager )
			{
				switch ( application )
				{
					case OfficeApplication.Word:
						return ThemePartManager.BasePartNameInWordThemeManager;					
					
					default:
						return null;
				}
			}
			else
			{
				switch ( application )
				{
					case OfficeApplication.Excel:
						return ThemePartManager.BasePartNameInExcelDocument;

					case OfficeApplication.Word:
						return ThemePartManager.BasePartNameInWordDocument;

					default:
						return null;
				}
			}
		}
		#endregion GetPartName

		#region GetRelationshipType
		/// <summary>
		/// Strict maps to the Strict relationship type; transitional and any unrecognised value
		/// fall back to Transitional.
		/// </summary>
		public sealed override string GetRelationshipType( ST_ConformanceClass conformance )
		{
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return ThemePartManager.RelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return ThemePartManager.RelationshipTypeValueStrict;

				default:
					return ThemePartManager.RelationshipTypeValueTransitional;
			} 
		}
		#endregion GetRelationshipType

		#region IsNumbered
		/// <summary>
		/// Numbered, so the Base* names above exclude a part number, as their summaries state.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return true; }
		}
		#endregion IsNumbered

		#region Load

		public override object Load()
		{
			// The flag is raised before base.Load runs, so it stays set even if loading throws.
			this.DocumentManager.IsThemePartLoaded = true;

			return base.Load();
		}

		#endregion Load

		#endregion Overrides
	}
}
