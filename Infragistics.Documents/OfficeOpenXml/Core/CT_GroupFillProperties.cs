/*
 * Carries no data. Its only behavior is routing IEG_FillProperties visitors to
 * VisitCT_GroupFillProperties, so this fill can be told apart by its type.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupFillProperties: IEG_FillProperties
    {
        #region IEG_FillProperties members

        TResult IEG_FillProperties.Accept<TArg, TResult>(IEG_FillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_GroupFillProperties(this, argument);
        }

        #endregion IEG_FillProperties members

    }
}
