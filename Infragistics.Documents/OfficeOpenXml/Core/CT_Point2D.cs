/*
 * A point made of two ST_Coordinate values, X and Y, with no validation or defaults of its own.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Point2D
    {
        #region Properties

        public ST_Coordinate X { get; set; }

        public ST_Coordinate Y { get; set; }
        
        #endregion Properties
        
    }
}
