/*
 * A solid fill holding one EG_ColorChoice, usable both as a line fill and as a general fill.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_SolidFillProperties: IEG_LineFillProperties, IEG_FillProperties
    {
        #region Properties
        
        /// <summary>
        /// Can hold any color choice subclass, such as CT_SRgbColor, CT_SchemeColor or CT_SysColor,
        /// along with its transform list.
        /// </summary>
        public EG_ColorChoice Value { get; set; }
        
        #endregion Properties
        
        #region IEG_LineFillProperties members

        /// <summary>
        /// Each Accept routes to the VisitCT_SolidFillProperties of its own visitor interface; the
        /// interface type the caller holds decides which one runs.
        /// </summary>
        TResult IEG_LineFillProperties.Accept<TArg, TResult>(IEG_LineFillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_SolidFillProperties(this, argument);
        }

        #endregion IEG_LineFillProperties members

        #region IEG_FillProperties members

        TResult IEG_FillProperties.Accept<TArg, TResult>(IEG_FillPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_SolidFillProperties(this, argument);
        }

        #endregion IEG_FillProperties members

    }
}
