/*
 * A system color choice with a value and a LastColor hex RGB. It inherits color transforms and
 * dispatches to VisitCT_SysColor, using default(TArg) if the argument is omitted.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_SysColor : EG_ColorChoice
    {
        #region Properties

        public ST_HexColorRGB LastColor { get; set; }

        public ST_SystemColorVal Value { get; set; }

        #endregion Properties

        #region EG_ColorChoice members

        public override TResult Accept<TArg, TResult>(IEG_ColorChoiceVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_SysColor(this, argument);
        }

        #endregion
        
    }
}
