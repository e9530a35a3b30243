/*
 * Fixes the package metadata of the calculation-chain part. It gives the content type, the part
 * name when the application is OfficeApplication.Excel (null for any other), a relationship type
 * chosen by conformance class, and IsNumbered as false. Every member is sealed, so derived
 * managers inherit these values unchanged and cannot override them.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class CalcChainPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return CalcChainPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Only OfficeApplication.Excel has a name; any other application gets null, so callers
        /// must handle a missing name.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return CalcChainPartManager.DefaultPartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// strict selects RelationshipTypeValueStrict; transitional and any other value fall back
        /// to RelationshipTypeValueTransitional.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return CalcChainPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return CalcChainPartManager.RelationshipTypeValueStrict;
            }
            return CalcChainPartManager.RelationshipTypeValueTransitional;
        }

        public sealed override bool IsNumbered
        {
            get { return false; }
        }

        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.calcChain+xml";
        public const string DefaultPartName = "/xl/calcChain.xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/calcChain";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/calcChain";
    }
}
