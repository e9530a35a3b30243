/*
 * Wraps a single ST_PositiveFixedAngle value in its own object.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PositiveFixedAngle
    {
        public ST_PositiveFixedAngle Value { get; set; }
    }
}
