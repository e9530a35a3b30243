/*
 * Connector locks plus optional start and end connections, StCxn and EndCxn, each null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualConnectorProperties
    {
        public CT_ConnectorLocking CxnSpLocks { get; set; }

        public CT_Connection EndCxn { get; set; }

        public CT_Connection StCxn { get; set; }
    }
}
