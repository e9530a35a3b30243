/*
 * A "no fill" marker with no data, usable both as a line fill and as a general fill. It implements
 * both visitor interfaces explicitly, and each dispatches to that visitor's
 * VisitCT_NoFillProperties.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NoFillProperties : IEG_LineFillProperties, IEG_FillProperties
    {
        #region IEG_LineFillProperties members

        /// <summary>
        /// Which Accept runs depends on the interface type the caller holds the object as.
        /// </summary>
        TResult IEG_LineFillProperties.Accept<TArg, TResult>(IEG_LineFillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_NoFillProperties(this, argument);
        }

        #endregion IEG_LineFillProperties members

        #region IEG_FillProperties members

        TResult IEG_FillProperties.Accept<TArg, TResult>(IEG_FillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_NoFillProperties(this, argument);
        }

        #endregion IEG_FillProperties members

    }
}
