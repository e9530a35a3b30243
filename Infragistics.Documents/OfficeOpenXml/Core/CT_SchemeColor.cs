/*
 * A color choice that names a scheme color and inherits the transform list from EG_ColorChoice.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_SchemeColor : EG_ColorChoice
    {
        #region Properties

        public ST_SchemeColorVal Value { get; set; }
        
        #endregion Properties

        #region EG_ColorChoice members

        /// <summary>
        /// This override declares no default for the argument, so a call through a CT_SchemeColor
        /// reference must pass one, while a call through EG_ColorChoice may omit it.
        /// </summary>
        public override TResult Accept<TArg, TResult>(IEG_ColorChoiceVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_SchemeColor(this, argument);
        }

        #endregion EG_ColorChoice members
        
    }
}
