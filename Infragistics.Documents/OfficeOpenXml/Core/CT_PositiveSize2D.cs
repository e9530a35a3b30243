/*
 * A size made of two ST_PositiveCoordinate values, CX and CY, with no checks.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PositiveSize2D
    {
        public ST_PositiveCoordinate CX { get; set; }

        public ST_PositiveCoordinate CY { get; set; }
    }
}
