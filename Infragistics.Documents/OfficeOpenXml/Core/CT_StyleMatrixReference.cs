/*
 * Pairs an unsigned Idx with an optional color choice.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_StyleMatrixReference
    {
        public EG_ColorChoice Color { get; set; }

        public uint Idx { get; set; }
    }
}
