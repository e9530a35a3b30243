using System.IO;
using System.Xml;
using Infragistics.Documents.Core.Sgml;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages the drawing part containing a VML drawing.
	/// </summary>
	internal abstract class VmlDrawingPartManager : XmlPartManagerBase
	{
		#region Constructor

		/// <summary>
		/// isForThemeManager switches GetPartName to the theme manager location, which only Word
		/// has.
		/// </summary>
		protected VmlDrawingPartManager( bool isForThemeManager )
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
		/// The content type of the VML drawing part.
		/// </summary>
		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.vmlDrawing";

		#endregion ContentTypeValue

		#region BasePartNameInExcelDocument

		/// <summary>
		/// Name of the part in an Excel document, not including any part number.
		/// </summary>
		public const string BasePartNameInExcelDocument = "/xl/drawings/vmlDrawing.vml";

		#endregion BasePartNameInExcelDocument

		#region BasePartNameInWordDocument

		/// <summary>
		/// Name of the part in a Word document, not including any part number.
		/// </summary>
		public const string BasePartNameInWordDocument = "/word/drawings/vmlDrawing.vml";

		#endregion BasePartNameInWordDocument

		#region BasePartNameInWordThemeManager

		/// <summary>
		/// Name of the part in a theme manager of a Word document, not including any part number.
		/// </summary>
		public const string BasePartNameInWordThemeManager = "/theme/drawings/vmlDrawing.vml";

		#endregion BasePartNameInWordThemeManager

		#region RelationshipTypeValue

		/// <summary>
		/// Relationship type value.
		/// </summary>
		public const string RelationshipTypeValue = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";

		#endregion RelationshipTypeValue

		#endregion Constants

		#region Overrides

		#region ContentType
		public sealed override string ContentType
		{
			get { return VmlDrawingPartManager.ContentTypeValue; }
		}
		#endregion ContentType

		#region CreateXmlReader
		/// <summary>
		/// VML content is read with SgmlReader, an SGML-tolerant parser, over a StreamReader on
		/// PartStream. The reader the base class would create is not used.
		/// </summary>
		protected sealed override XmlReader CreateXmlReader()
		{
			return new SgmlReader() { InputStream = new StreamReader( this.PartStream ) };
		}
		#endregion CreateXmlReader

		#region GetPartName
		/// <summary>
		/// Null means the application has no VML drawing location in the current mode. Excel is
		/// valid only outside the theme manager.
		/// </summary>
		public sealed override string GetPartName( OfficeApplication application )
		{
			if ( _isForThemeManager )
			{
				switch ( application ) 
				{
					case OfficeApplication.Word:
						return VmlDrawingPartManager.BasePartNameInWordThemeManager;

					default:
						return null;
				}
			}
			else
			{
				switch ( application )
				{
					case OfficeApplication.Excel:
						return VmlDrawingPartManager.BasePartNameInExcelDocument;

					case OfficeApplication.Word:
						return VmlDrawingPartManager.BasePartNameInWordDocument;

					default:
						return null;
				}
			}
		}
		#endregion GetPartName

		#region GetRelationshipType
		/// <summary>
		/// Both conformance classes, and any other value, share one relationship type. The
		/// Transitional namespace is used even for Strict documents.
		/// </summary>
		public sealed override string GetRelationshipType( ST_ConformanceClass conformance )
		{
			switch ( conformance ) 
			{
				case ST_ConformanceClass.transitional:
				case ST_ConformanceClass.strict:
					return VmlDrawingPartManager.RelationshipTypeValue;

				default:
					return VmlDrawingPartManager.RelationshipTypeValue;
			}
		}
		#endregion GetRelationshipType

		#region IsNumbered
		/// <summary>
		/// Numbered, so the Base* names exclude a part number, as their summaries state.
		/// </summary>
		public sealed override bool IsNumbered
		{
			get { return true; }
		}
		#endregion IsNumbered

		#endregion Overrides
	}
}
