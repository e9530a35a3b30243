/*
 * Gives the control-properties part its package metadata: content type, BasePartNameInExcel for
 * OfficeApplication.Excel, relationship type by conformance class, and IsNumbered as false. It
 * derives from PartManagerBase and seals each override, so derived managers keep these values.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.PartManagers
{
    internal abstract class CtrlPropPartManager : PartManagerBase
    {
        public sealed override string ContentType
        {
            get { return CtrlPropPartManager.ContentTypeValue; }
        }

        /// <summary>
        /// Returns null for any application other than Excel.
        /// </summary>
        public sealed override string GetPartName(OfficeApplication application)
        {
            switch (application)
            {
                case OfficeApplication.Excel:
                    {
                        return CtrlPropPartManager.BasePartNameInExcel;
                    }
            }
            return null;
        }

        /// <summary>
        /// The strict and transitional constants below hold the same text. So every conformance
        /// class, including values that match no case, gets the same relationship type string.
        /// </summary>
        public sealed override string GetRelationshipType(ST_ConformanceClass conformance)
        {
            switch (conformance)
            {
                case ST_ConformanceClass.transitional:
                    return CtrlPropPartManager.RelationshipTypeValueTransitional;
                case ST_ConformanceClass.strict:
                    return CtrlPropPartManager.RelationshipTypeValueStrict;
            }
            return CtrlPropPartManager.RelationshipTypeValueTransitional;
        }

        /// <summary>
        /// Reported as false and sealed against overriding.
        /// </summary>
        public sealed override bool IsNumbered
        {
            get { return false; }
        }

        public const string BasePartNameInExcel = "/xl/ctrlProp.xml";
        public const string ContentTypeValue = "application/vnd.ms-excel.controlproperties+xml";

        public const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/ctrlProp";
        public const string RelationshipTypeValueStrict = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/ctrlProp";
    }
}
