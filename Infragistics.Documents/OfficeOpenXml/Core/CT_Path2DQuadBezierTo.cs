/*
 * Quadratic Bézier path command with two adjustable points, Pt1 and Pt2. Accept forwards itself to
 * VisitCT_Path2DQuadBezierTo, using default(TArg) if the argument is omitted.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2DQuadBezierTo : IPath2DCommand
    {
        #region Properties

        public CT_AdjPoint2D Pt1 { get; set; }

        public CT_AdjPoint2D Pt2 { get; set; }
        
        #endregion Properties

        #region IPath2DCommand members

        public TResult Accept<TArg, TResult>(IPath2DCommandVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_Path2DQuadBezierTo(this, argument);
        }
        
        #endregion IPath2DCommand members
    }
}
