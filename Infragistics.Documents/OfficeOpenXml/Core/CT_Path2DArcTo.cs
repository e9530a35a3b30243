/*
 * Arc path command holding WR, HR, StAng and SwAng as adjustable values; Accept dispatches to
 * VisitCT_Path2DArcTo.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2DArcTo: IPath2DCommand
    {
        #region Properties

        public ST_AdjCoordinate WR { get; set; }

        public ST_AdjCoordinate HR { get; set; }

        public ST_AdjAngle StAng { get; set; }

        public ST_AdjAngle SwAng { get; set; }

        #endregion Properties
        
        #region IPath2DCommand members

        /// <summary>
        /// Public, with an optional argument, so callers may omit it; the visitor then receives
        /// default(TArg), such as null or 0.
        /// </summary>
        public TResult Accept<TArg, TResult>(IPath2DCommandVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_Path2DArcTo(this, argument);
        }

        #endregion IPath2DCommand members
    }
}
