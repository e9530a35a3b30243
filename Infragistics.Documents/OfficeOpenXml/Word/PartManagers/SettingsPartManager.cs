/*
 * Describes the document settings part at /word/settings.xml, answering the content type, part
 * path and relationship type questions asked through XmlPartManagerBase. The relationship URI
 * comes in a transitional form and a strict form, and GetRelationshipType chooses between them
 * from the conformance class. The sealed overrides fix these identifiers for every subclass.
 */
using System;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
    // CLASS: SettingsPartManager
    // -------------------------------------------------------------------------
    // This is a generated class that implements PartManagerBase.
    // 
    //    Part Name: settings.xml
    //                Register Name: Settings
    //  Content Type: application/vnd.openxmlformats-officedocument.wordprocessingml.settings+xml
    //        Format: DirectlyMapped
    //  Relationship: http://schemas.openxmlformats.org/officeDocument/2006/relationships/settings
    //  Relationship: http://purl.oclc.org/ooxml/officeDocument/relationships/settings
    //          Root: No
    //     MaySchema: MayBeSchema
    //          Path: /word/settings.xml
    // 
    // Date Generated: 10/14/2008 19:02:55
    // 
    // -------------------------------------------------------------------------

    #region SettingsPartManager

    internal abstract class SettingsPartManager : XmlPartManagerBase
    {
        #region Member Variables

        /// <summary>
        /// Same content type under both conformance classes; only the relationship type varies.
        /// </summary>
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.wordprocessingml.settings+xml";
        public const string DefaultPartName = "/word/settings.xml";
        /// <summary>
        /// Transitional URI. Its strict counterpart on the next line keeps the same settings suffix
        /// under the purl.oclc.org base.
        /// </summary>
        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/settings";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/settings";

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
        /// Returns /word/settings.xml for Word and null for any other application.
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
        /// For example, strict yields the purl.oclc.org settings URI. Transitional and any other
        /// value yield the schemas.openxmlformats.org URI.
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
        /// Overridable, unlike the sealed members; reports false at this level.
        /// </summary>
        public override bool IsNumbered
        {
            get { return false; }
        }
        #endregion // IsNumbered

    }

    #endregion // SettingsPartManager
}
