/*
 * Style references for fill, effect, line and font; the first three share CT_StyleMatrixReference.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_ShapeStyle
    {
        public CT_StyleMatrixReference FillRef { get; set; }

        public CT_StyleMatrixReference EffectRef { get; set; }

        public CT_StyleMatrixReference LnRef { get; set; }

        public CT_FontReference FontRef { get; set; }
    }
}
