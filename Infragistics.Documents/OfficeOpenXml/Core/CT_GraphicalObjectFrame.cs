/*
 * Holds a graphic frame's data: its graphic, non-visual properties, transform, macro name and
 * published flag. Through IGraphicalObjectContent it sends visitors to
 * VisitCT_GraphicalObjectFrame, and it reports graphicFrame from the manager's drawing namespace
 * as its strict element name.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GraphicalObjectFrame : IGraphicalObjectContent
    {
        #region Properties

        public CT_GraphicalObject Graphic { get; set; }

        public bool FPublished { get; set; }

        public string Macro { get; set; }

        public CT_GraphicalObjectFrameNonVisual NvGraphicFramePr { get; set; }

        public CT_Transform2D Xfrm { get; set; }

        #endregion Properties
        
        #region IGraphicalObjectContent members

        TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_GraphicalObjectFrame(this, argument);
        }

        string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
        {
            return manager.DrawingPropertiesNamespace.graphicFrame;
        }

        #endregion IGraphicalObjectContent members
    }
}
