/*
 * Holds a single shape's data: non-visual and shape properties, style, text body, macro, text
 * link, and text-lock and publish flags. Through IGraphicalObjectContent it sends visitors to
 * VisitCT_Shape, and it reports sp from the manager's drawing namespace as its strict element
 * name, which owners use when they add it.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Shape : IGraphicalObjectContent, ICT_ShapePropertiesOwner, ICT_ShapeStyleOwner
    {
        #region Properties

        public bool FLocksText { get; set; }

        public bool FPublished { get; set; }
        
        public string Macro { get; set; }
        
        public string Textlink { get; set; }

        public CT_ShapeNonVisual NvSpPr { get; set; }

        public CT_ShapeProperties SpPr { get; set; }

        public CT_ShapeStyle Style { get; set; }

        /// <summary>
        /// Like the other reference members, this stays null until assigned.
        /// </summary>
        public CT_TextBody TxBody { get; set; }

        #endregion

        #region IGraphicalObjectContent members

        TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_Shape(this, argument);
        }

        string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
        {
            return manager.DrawingPropertiesNamespace.sp;
        }

        #endregion IGraphicalObjectContent members

    }
}
