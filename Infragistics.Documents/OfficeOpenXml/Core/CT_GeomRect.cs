/*
 * A plain holder for four ST_AdjCoordinate values, L, T, R and B, with no logic or checks.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GeomRect
    {
        public ST_AdjCoordinate L { get; set; }
        public ST_AdjCoordinate T { get; set; }
        public ST_AdjCoordinate R { get; set; }
        public ST_AdjCoordinate B { get; set; }
    }
}
