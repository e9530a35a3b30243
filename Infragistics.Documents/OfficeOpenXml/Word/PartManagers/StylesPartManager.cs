/*
 * Describes the styles part at /word/styles.xml in a Word package: its content type, its Word-only
 * default path, and the relationship type for the package's conformance class. Because
 * ContentType, GetPartName and GetRelationshipType are sealed, every subclass reports these exact
 * values. Only IsNumbered can still be changed below this class.
 */
using System;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
    // CLASS: StylesPartManager
    // -------------------------------------------------------------------------
    // This is a generated class that implements PartManagerBase.
    // 
    //    Part Name: styles.xml
    //                Register Name: Styles
    //  Content Type: application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml
    //        Format: DirectlyMapped
    //  Relationship: http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles
    //  Relationship: http://purl.oclc.org/ooxml/officeDocument/relationships/styles
    //          Root: No
    //     MaySchema: MayBeSchema
    //          Path: /word/styles.xml
    // 
    // Date Generated: 10/14/2008 15:50:16
    // 
    // -------------------------------------------------------------------------

    #region StylesPartManager

    internal abstract class StylesPartManager : XmlPartManagerBase
    {
        #region Member Variables

        /// <summary>
        /// The content type does not depend on conformance; only the relationship URI does.
        /// </summary>
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml";
        public const string DefaultPartName = "/word/styles.xml";
        /// <summary>
        /// Transitional relationship URI. The strict one after it swaps the base for purl.oclc.org
        /// and keeps the styles suffix.
        /// </summary>
        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/styles";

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
        /// Only Word maps to a path; other applications get null, meaning no part name.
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
        /// Strict returns the purl.oclc.org URI. Transitional and any unlisted conformance get the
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
        /// Still overridable; answers false here.
        /// </summary>
        public override bool IsNumbered
        {
            get { return false; }
        }
        #endregion // IsNumbered

    }

    #endregion // StylesPartManager
}
