/*
 * Wraps a single string Id, which stays null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_RelId
    {
        public string Id { get; set; }
    }
}
