/*
 * Sets the package metadata of the connections part. It gives the content type, DefaultPartName
 * when the application is OfficeApplication.Excel, a relationship type by conformance class, and
 * IsNumbered as false. The overrides are sealed, so derived managers inherit these answers as they
 * stand.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class ConnectionsPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return ConnectionsPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Any application other than Excel yields null, since the switch has only that case.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return ConnectionsPartManager.DefaultPartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// ST_ConformanceClass.transitional and strict map to their own constants; anything else
        /// defaults to the transitional string rather than failing.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return ConnectionsPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return ConnectionsPartManager.RelationshipTypeValueStrict;
            }
            return ConnectionsPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// False here, and sealed, so no derived connections manager reports a numbered part.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return false; }
        }

        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.spreadsheetml.connections+xml";
        public const string DefaultPartName = "/xl/connections.xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/connections";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/connections";
    }
}
