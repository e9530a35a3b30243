/*
 * Supplies the package metadata of pivot cache definition parts: content type, BasePartNameInExcel
 * for OfficeApplication.Excel, relationship type by conformance class, and IsNumbered as true.
 * Sealing each override keeps this metadata identical for every derived manager.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class PivotCacheDefinitionPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return PivotCacheDefinitionPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Returns BasePartNameInExcel only for Excel; other applications receive null and need
        /// their own handling.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return PivotCacheDefinitionPartManager.BasePartNameInExcel;
                    }
            }
            return null;
        }

        /// <summary>
        /// The strict case returns the strict constant, and transitional or any unlisted
        /// conformance value returns the transitional constant, so the method never returns null.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return PivotCacheDefinitionPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return PivotCacheDefinitionPartManager.RelationshipTypeValueStrict;
            }
            return PivotCacheDefinitionPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// True and sealed, for every pivot cache definition manager.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartNameInExcel = "/xl/pivotCache/pivotCacheDefinition.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheDefinition+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/pivotCacheDefinition";
    }
}
