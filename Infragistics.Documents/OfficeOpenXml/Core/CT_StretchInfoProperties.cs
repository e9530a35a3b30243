/*
 * A stretch fill mode holding an optional FillRect; as IEG_FillModeProperties it sends visitors to
 * VisitCT_StretchInfoProperties. A null FillRect differs from one whose IsEmpty is true because
 * all four of its edges are zero.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_StretchInfoProperties : IEG_FillModeProperties
    {
        #region Properties

        public CT_RelativeRect FillRect { get; set; }

        #endregion Properties

        #region IEG_FillModeProperties members

        TResult IEG_FillModeProperties.Accept<TArg, TResult>(IEG_FillModePropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_StretchInfoProperties(this, argument);
        }

        #endregion IEG_FillModeProperties members

    }
}
