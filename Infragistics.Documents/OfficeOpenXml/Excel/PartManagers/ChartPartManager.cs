/*
 * Supplies the fixed package metadata for chart parts: content type, base part name for
 * OfficeApplication.Excel, relationship type per conformance class, and IsNumbered as true. It
 * derives from PartManagerBase and seals each member, so subclasses keep these values.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class ChartPartManager : PartManagerBase
    {
        public sealed override string ContentType
        {
            get { return ChartPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Returns BasePartName for OfficeApplication.Excel and null for every other application.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return ChartPartManager.BasePartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// For example, ST_ConformanceClass.strict yields RelationshipTypeValueStrict, while an
        /// enum value matching neither case yields the transitional string.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return ChartPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return ChartPartManager.RelationshipTypeValueStrict;
            }
            return ChartPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Always true for chart parts, and sealed so no subclass can report otherwise.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartName = "/xl/charts/chart.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.drawingml.chart+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/chart";
    }
}
