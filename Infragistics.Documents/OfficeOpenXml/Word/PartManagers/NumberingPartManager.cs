/*
 * Describes the numbering part at /word/numbering.xml: a fixed content type, a default path that
 * exists only for Word, and a relationship type chosen by conformance class. ContentType,
 * GetPartName and GetRelationshipType are sealed, so subclasses add behavior but cannot change
 * these identifiers. IsNumbered is the one member left overridable.
 */
using System;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
    // CLASS: NumberingPartManager
    // -------------------------------------------------------------------------
    // This is a generated class that implements PartManagerBase.
    // 
    //    Part Name: numbering.xml
    //                Register Name: Numbering
    //  Content Type: application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml
    //        Format: DirectlyMapped
    //  Relationship: http://schemas.openxmlformats.org/officeDocument/2006/relationships/numbering
    //  Relationship: http://purl.oclc.org/ooxml/officeDocument/relationships/numbering
    //          Root: No
    //     MaySchema: MayBeSchema
    //          Path: /word/numbering.xml
    // 
    // Date Generated: 10/14/2008 19:49:35
    // 
    // -------------------------------------------------------------------------

    #region NumberingPartManager

    internal abstract class NumberingPartManager : XmlPartManagerBase
    {
        #region Member Variables

        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml";
        public const string DefaultPartName = "/word/numbering.xml";
        /// <summary>
        /// The transitional and strict URIs differ only in their base, schemas.openxmlformats.org
        /// versus purl.oclc.org. Both end in relationships/numbering.
        /// </summary>
        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/numbering";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/numbering";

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
        /// Non-Word applications get null, so this manager names no part for them.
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
        /// Strict gets the purl.oclc.org URI. Any value other than strict, including an unlisted
        /// one, is treated as transitional.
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
        /// Answers false; a subclass may override it.
        /// </summary>
        public override bool IsNumbered
        {
            get { return false; }
        }
        #endregion // IsNumbered

    }

    #endregion // NumberingPartManager
}
