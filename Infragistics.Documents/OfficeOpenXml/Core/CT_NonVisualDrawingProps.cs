/*
 * Non-visual drawing data: id, name, title, description, a hidden flag, and separate click and
 * hover hyperlinks of one type.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_NonVisualDrawingProps
    {
        public string Descr { get; set; }

        public bool Hidden { get; set; }

        public CT_Hyperlink HlinkClick { get; set; }

        public CT_Hyperlink HlinkHover { get; set; }

        public ST_DrawingElementId Id { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }
    }
}
