/*
 * Extends CT_NonVisualBase with the non-visual properties of a picture.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PictureNonVisual : CT_NonVisualBase
    {
        public CT_NonVisualPictureProperties CNvPicPr { get; set; }
    }
}
