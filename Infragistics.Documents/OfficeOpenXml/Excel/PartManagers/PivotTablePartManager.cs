/*
 * Sets the package metadata of pivot table parts: content type, BasePartNameInExcel for
 * OfficeApplication.Excel, relationship type by conformance class, and IsNumbered as true. Every
 * override is sealed, so derived pivot table managers keep these values.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class PivotTablePartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return PivotTablePartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Excel receives BasePartNameInExcel; every other application receives null.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return PivotTablePartManager.BasePartNameInExcel;
                    }
            }
            return null;
        }

        /// <summary>
        /// For example, passing strict returns RelationshipTypeValueStrict, while a conformance
        /// value matching neither case falls through to the transitional constant.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return PivotTablePartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return PivotTablePartManager.RelationshipTypeValueStrict;
            }
            return PivotTablePartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Always true here; sealing stops derived managers from changing it.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartNameInExcel = "/xl/pivotTables/pivotTable.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotTable+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/pivotTable";
    }
}
