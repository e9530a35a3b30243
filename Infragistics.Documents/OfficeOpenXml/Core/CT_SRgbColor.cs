/*
 * A color choice given as an ST_HexColorRGB value that inherits the transform list from
 * EG_ColorChoice. Accept dispatches to VisitCT_SRgbColor, using default(TArg) if the argument is
 * omitted.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_SRgbColor : EG_ColorChoice
    {
        #region Properties

        public ST_HexColorRGB Value { get; set; }

        #endregion Properties

        #region EG_ColorChoice members

        public override TResult Accept<TArg, TResult>(IEG_ColorChoiceVisitor<TArg, TResult> visitor, TArg argument = default(TArg))
        {
            return visitor.VisitCT_SRgbColor(this, argument);
        }

        #endregion EG_ColorChoice members
    }
}
