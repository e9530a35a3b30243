
/*
 * Describes the extended-properties part to the package code: a fixed content type, a single part
 * name used whatever the application, and a relationship type picked by conformance class. The
 * overrides are sealed, so subclasses inherit these values unchanged. The part is not numbered,
 * which fits its one fixed name.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages the part containing extended application properties about the document.
	/// </summary>
	internal abstract class ExtendedPropertiesPartManager : XmlPartManagerBase
	{
		#region Constants

		#region Private

		#region ContentTypeValue
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
		#endregion ContentTypeValue

		#region DefaultPartNameValue
		/// <summary>
		/// Part name component of a default part name.
		/// </summary>
		public const string DefaultPartName = "/docProps/app.xml";
		#endregion DefaultPartNameValue

		#region RelationshipTypeValueTransitional
		/// <summary>
		/// Used for transitional conformance and also as the fallback for any other conformance
		/// value.
		/// </summary>
		const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties";
		#endregion RelationshipTypeValueTransitional

		#region RelationshipTypeValueStrict
		const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/extendedProperties";
		#endregion RelationshipTypeValueStrict

		#endregion Private

		#endregion //Constants
		
		#region Overrides

		#region ContentType
		public sealed override string ContentType
		{
			get { return ContentTypeValue; }
		}
		#endregion ContentType

		#region GetPartName
		/// <summary>
		/// The application argument is not consulted, so Excel, Word and any other value get the
		/// same name.
		/// </summary>
		public sealed override string GetPartName( OfficeApplication application )
		{
			return ExtendedPropertiesPartManager.DefaultPartName;
		}
		#endregion GetPartName

		#region GetRelationshipType
		public sealed override string GetRelationshipType( ST_ConformanceClass conformance )
		{
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return ExtendedPropertiesPartManager.RelationshipTypeValueTransitional;

				case ST_ConformanceClass.strict:
					return ExtendedPropertiesPartManager.RelationshipTypeValueStrict;

				// Any value other than strict, including an undefined enum value, falls back to
				// the transitional relationship type.
				default:
					return ExtendedPropertiesPartManager.RelationshipTypeValueTransitional;
			} 
		}
		#endregion GetRelationshipType

		#region IsNumbered
		public sealed override bool IsNumbered
		{
			get { return false; }
		}
		#endregion IsNumbered

		#endregion Overrides
	}
}
