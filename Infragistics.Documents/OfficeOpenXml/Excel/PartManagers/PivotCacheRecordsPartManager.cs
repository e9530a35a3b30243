/*
 * Defines the package metadata of pivot cache records parts: content type, BasePartNameInExcel for
 * OfficeApplication.Excel, relationship type by conformance class, and IsNumbered as true. All
 * four members are sealed, so derived record managers inherit them unchanged.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class PivotCacheRecordsPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return PivotCacheRecordsPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Any application but Excel gets null from this method.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return PivotCacheRecordsPartManager.BasePartNameInExcel;
                    }
            }
            return null;
        }

        /// <summary>
        /// ST_ConformanceClass.strict gives RelationshipTypeValueStrict. Transitional, and any
        /// value the switch does not list, gives RelationshipTypeValueTransitional, so a string is
        /// always returned.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return PivotCacheRecordsPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return PivotCacheRecordsPartManager.RelationshipTypeValueStrict;
            }
            return PivotCacheRecordsPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Fixed at true, and as a sealed override it cannot vary between derived managers.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartNameInExcel = "/xl/pivotCache/pivotCacheRecords.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheRecords+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheRecords";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/pivotCacheRecords";
    }
}
