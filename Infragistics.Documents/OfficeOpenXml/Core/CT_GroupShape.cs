/*
 * Models a group shape that nests other drawing content: group properties, non-visual properties
 * and an ordered list of child contents. As IShapesOwner it takes children through AddShape, which
 * appends them unchanged. As IGraphicalObjectContent it sends visitors to VisitCT_GroupShape and
 * names itself grpSp. Children may themselves be group shapes, so nesting can go to any depth.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupShape : IGraphicalObjectContent, IShapesOwner
    {
        #region Properties

        public CT_GroupShapeProperties GrpSpPr { get; set; }

        public CT_GroupShapeNonVisual NvGrpSpPr { get; set; }

        /// <summary>
        /// Children keep their insertion order, and with no setter the list is never null.
        /// </summary>
        private List<IGraphicalObjectContent> _shapes = new List<IGraphicalObjectContent>();
        public List<IGraphicalObjectContent> Shapes
        {
            get { return _shapes; }
        }

        #endregion Properties
        
        #region IGraphicalObjectContent members

        TResult IGraphicalObjectContent.Accept<TArg, TResult>(IGraphicalObjectContentVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_GroupShape(this, argument);
        }

        string IGraphicalObjectContent.GetStrictElementName(OfficeDocumentManager manager)
        {
            return manager.DrawingPropertiesNamespace.grpSp;
        }

        #endregion IGraphicalObjectContent members

        #region IShapesOwner members

        /// <summary>
        /// Unlike CT_GraphicalObjectData, no element name is computed here, so the manager argument
        /// goes unused.
        /// </summary>
        void IShapesOwner.AddShape(OfficeDocumentManager manager, IGraphicalObjectContent content)
        {
            this.Shapes.Add(content);
        }

        #endregion IShapesOwner members

    }
}
