/*
 * A preset geometry choice: an ST_ShapeType plus a guide list, AvLst, that stays null until set.
 * IEG_Geometry visitors are dispatched to VisitCT_PresetGeometry2D.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PresetGeometry2D: IEG_Geometry
    {
        #region Properties

        public CT_GeomGuideList AvLst { get; set; }
        
        public ST_ShapeType Prst { get; set; }
        
        #endregion Properties
        
        #region IEG_Geometry members

        TResult IEG_Geometry.Accept<TArg, TResult>(IEG_GeometryVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_PresetGeometry2D(this, argument);
        }

        #endregion IEG_Geometry members

    }
}
