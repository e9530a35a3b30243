/*
 * Wraps a single ST_PositiveFixedPercentage value in its own object.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PositiveFixedPercentage
    {
        public ST_PositiveFixedPercentage Value { get; set; }
    }
}
