/*
 * Close command with no data; Accept calls VisitCT_Path2DClose, passing default(TArg) when no
 * argument is given.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2DClose: IPath2DCommand
    {
        #region IPath2DCommand members

        public TResult Accept<TArg, TResult>(IPath2DCommandVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_Path2DClose(this, argument);
        }
        #endregion
        
    }
}
