/*
 * Describes the comments part to the package layer: content type, base part name under Excel,
 * relationship type by conformance class, and IsNumbered as true. All four members are sealed
 * overrides of XmlPartManagerBase, so a derived manager can add behavior without changing this
 * metadata.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class CommentsPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return CommentsPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Non-Excel applications get null because the switch has no other case.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return CommentsPartManager.BasePartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// Picks the strict or transitional relationship string; a conformance value outside those
        /// two falls through to the transitional one.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return CommentsPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return CommentsPartManager.RelationshipTypeValueStrict;
            }
            return CommentsPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Fixed at true, and because it is sealed this holds for every derived comments manager.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartName = "/xl/comments.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/comments";
    }
}
