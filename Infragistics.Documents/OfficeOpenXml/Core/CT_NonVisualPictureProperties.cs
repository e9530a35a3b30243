/*
 * Non-visual picture data: the picture locks and PreferRelativeResize.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualPictureProperties
    {
        public CT_NonVisualPictureProperties()
        {
            // Starts true, rather than at the bool default of false.
            this.PreferRelativeResize = true;
        }

        public CT_PictureLocking PicLocks { get; set; }

        public bool PreferRelativeResize { get; set; }
    }
}
