/*
 * A line join variant with no data. Its only behavior is sending IEG_LineJoinProperties visitors
 * to VisitCT_LineJoinBevel, so callers can branch on the join kind.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_LineJoinBevel: IEG_LineJoinProperties
    {
        #region IEG_LineJoinProperties members

        TResult IEG_LineJoinProperties.Accept<TArg, TResult>(IEG_LineJoinPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_LineJoinBevel(this, argument);
        }

        #endregion IEG_LineJoinProperties members

    }
}
