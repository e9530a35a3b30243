/*
 * Wraps a single ST_PositivePercentage value in its own object.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PositivePercentage
    {
        public ST_PositivePercentage Value { get; set; }
    }
}
