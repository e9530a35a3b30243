/*
 * Holds a picture's data: blip fill, shape properties, non-visual properties, macro name and
 * published flag. Through IGraphicalObjectContent it sends visitors to VisitCT_Picture, and it
 * reports pic from the manager's drawing namespace as its strict element name, which owners use
 * when they add it.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Picture : IGraphicalObjectContent, ICT_ShapePropertiesOwner
    {
        #region Properties

        public CT_BlipFillProperties BlipFill { get; set; }

        public bool FPublished { get; set; }
        
        public string Macro { get; set; }

        public CT_PictureNonVisual NvPicPr { get; set; }

        public CT_ShapeProperties SpPr { get; set; }

        #endregion

        #region IGraphicalObjectContent members

        TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_Picture(this, argument);
        }

        string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
        {
            return manager.DrawingPropertiesNamespace.pic;
        }

        #endregion IGraphicalObjectContent members

    }
}
