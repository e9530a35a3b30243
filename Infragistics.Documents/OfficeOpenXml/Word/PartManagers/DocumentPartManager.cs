/*
 * Describes the main document part of a Word package: its content type, its default path
 * /word/document.xml, and the relationship type that links it, chosen by whether the package is
 * transitional or strict. ContentType, GetPartName and GetRelationshipType are sealed, so
 * subclasses inherit these answers unchanged.
 */
using System;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
	// CLASS: DocumentPartManager
	// -------------------------------------------------------------------------
	// This is a generated class that implements PartManagerBase.
	// 
	//    Part Name: document.xml
	//                Register Name: Main
	//  Content Type: application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml
	//        Format: DirectlyMapped
	//  Relationship: http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument
	//  Relationship: http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument
	//          Root: Yes
	//     MaySchema: MayBeSchema
	//          Path: /word/document.xml
	// 
	// Date Generated: 10/14/2008 11:43:19
	// 
	// -------------------------------------------------------------------------

	#region DocumentPartManager

	internal abstract class DocumentPartManager : XmlPartManagerBase
	{
		#region Member Variables

		public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml";
		public const string DefaultPartName = "/word/document.xml";
		/// <summary>
		/// WordDocumentManager.GetConformance compares package relationships against this constant
		/// and the strict one below to decide the conformance of a loaded file.
		/// </summary>
		public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
		public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/officeDocument";

		#endregion // Member Variables

		#region Properties

		#region ContentType

		public sealed override string ContentType {
			get { return ContentTypeValue; }
		}

		#endregion // ContentType

		#endregion // Properties

		#region Methods

		#region GetPartName

		/// <summary>
		/// Only Word has a path for this part; any other application gets null.
		/// </summary>
		public sealed override string GetPartName(OfficeApplication application)
		{
			switch (application)
			{
				case OfficeApplication.Word: return DefaultPartName;
				default: return null;
			}
		}

		#endregion //GetPartName
		#region GetRelationshipType

		/// <summary>
		/// Strict picks the purl.oclc.org URI. Transitional and any unlisted value fall back to the
		/// transitional URI.
		/// </summary>
		public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.transitional: return RelationshipTypeValueTransitional;
				case ST_ConformanceClass.strict: return RelationshipTypeValueStrict;
				default: return RelationshipTypeValueTransitional;
			}
		}

		#endregion // GetRelationshipType

		#endregion // Methods

        #region IsNumbered
        /// <summary>
        /// Unlike the sealed members above, this is still overridable; at this level the part
        /// reports false.
        /// </summary>
        public override bool IsNumbered
        {
            get { return false; }
        }
        #endregion // IsNumbered

	}

	#endregion // DocumentPartManager
}
