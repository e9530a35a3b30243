/*
 * Describes the drawing part at /drs/e2oDoc.xml in a Word package, supplying its content type,
 * default path and relationship type to the XmlPartManagerBase machinery. Unlike the other Word
 * part managers, it defines a single relationship URI and returns it for transitional, strict and
 * any other conformance. ContentType, GetPartName and GetRelationshipType are sealed, so
 * subclasses cannot change these identifiers.
 */
using System;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
    // CLASS: GraphicFrameDocPartManager
    // -------------------------------------------------------------------------
    // This is a generated class that implements PartManagerBase.
    // 
    //    Part Name: e2oDoc.xml
    //                Register Name: Main
    //  Content Type: application/vnd.ms-office.DrsE2oDoc+xml
    //        Format: DirectlyMapped
    //  Relationship: http://schemas.microsoft.com/office/2006/relationships/graphicFrameDoc
    //          Root: No
    //     MaySchema: MayBeSchema
    //          Path: /drs/e2oDoc.xml
    // 
    // Date Generated: 10/28/2008 16:50:34
    // 
    // -------------------------------------------------------------------------

    #region GraphicFrameDocPartManager

    internal abstract class GraphicFrameDocPartManager : XmlPartManagerBase
    {
        #region Member Variables

        /// <summary>
        /// Vendor-specific content type, not one of the wordprocessingml types used by the
        /// document, numbering, settings and styles parts.
        /// </summary>
        public const string ContentTypeValue = "application/vnd.ms-office.DrsE2oDoc+xml";
        public const string DefaultPartName = "/drs/e2oDoc.xml";
        /// <summary>
        /// The only relationship constant here. There is no purl.oclc.org counterpart, so
        /// GetRelationshipType has no other value to return.
        /// </summary>
        public const string RelationshipTypeValueTransitional = "http://schemas.microsoft.com/office/2006/relationships/graphicFrameDoc";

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
        /// Gives the /drs path for Word and null for every other application.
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
        /// All three branches yield RelationshipTypeValueTransitional, so the result is the same
        /// whatever the conformance.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional: return RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict: return RelationshipTypeValueTransitional;
                default: return RelationshipTypeValueTransitional;
            }
        }

        #endregion // GetRelationshipType

        #endregion // Methods

        #region IsNumbered
        /// <summary>
        /// Not sealed, so a subclass may override it; at this level it answers false.
        /// </summary>
        public override bool IsNumbered
        {
            get { return false; }
        }
        #endregion // IsNumbered

    }

    #endregion // GraphicFrameDocPartManager
}
