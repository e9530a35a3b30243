/*
 * Line path command with one adjustable point, Pt. Accept passes itself to VisitCT_Path2DLineTo,
 * with default(TArg) when no argument is supplied.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2DLineTo: IPath2DCommand
    {
        #region Properties

        public CT_AdjPoint2D Pt { get; set; }

        #endregion Properties

        #region IPath2DCommand members
        
        public TResult Accept<TArg, TResult>(IPath2DCommandVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_Path2DLineTo(this, argument);
        }

        #endregion IPath2DCommand members
    }
}
