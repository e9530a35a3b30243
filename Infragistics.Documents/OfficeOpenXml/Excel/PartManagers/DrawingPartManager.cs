/*
 * Provides the package metadata of drawing parts: content type, BasePartName for
 * OfficeApplication.Excel, a relationship type chosen by conformance class, and IsNumbered as
 * true. Each override is sealed, so derived drawing managers cannot alter these answers.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class DrawingPartManager : XmlPartManagerBase
    {
        public sealed override string ContentType
        {
            get { return DrawingPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Only Excel has a part name here; every other application yields null.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return DrawingPartManager.BasePartName;
                    }
            }
            return null;
        }

        /// <summary>
        /// strict returns RelationshipTypeValueStrict, transitional returns
        /// RelationshipTypeValueTransitional, and any other enum value also returns the
        /// transitional constant.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return DrawingPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return DrawingPartManager.RelationshipTypeValueStrict;
            }
            return DrawingPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// True for every drawing manager, since the property is sealed.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return true; }
        }

        public const string BasePartName = "/xl/drawings/drawing.xml";
        public const string ContentTypeValue = "application/vnd.openxmlformats-officedocument.drawing+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/drawing";
        public const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/drawing";
    }
}
