/*
 * Holds the package metadata of external-link parts: content type, BasePartName for
 * OfficeApplication.Excel, relationship type by conformance class, and IsNumbered as true. The
 * members are sealed overrides of XmlPartManagerBase, so subclasses can supply their own behavior
 * but not this metadata.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class ExternalLinkPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return ExternalLinkPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// The switch handles only OfficeApplication.Excel; for any other application the method
        /// falls through to null.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return ExternalLinkPartManager.BasePartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// For example, transitional yields RelationshipTypeValueTransitional and strict yields
        /// RelationshipTypeValueStrict, while unmatched values fall back to transitional.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return ExternalLinkPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return ExternalLinkPartManager.RelationshipTypeValueStrict;
            }
            return ExternalLinkPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Always true for external-link parts, and sealed so derived classes cannot change it.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartName = "/xl/externalLinks/externalLink.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.externalLink+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLink";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/externalLink";
    }
}
