/*
 * Collects a graphical object's content as an ordered list of pairs, each joining a strict element
 * name to the content object, alongside a Uri string. Content arrives through
 * IShapesOwner.AddShape, which asks the content for its element name through the manager and
 * appends the pair.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GraphicalObjectData:IShapesOwner
    {
        #region Properties

        public string Uri { get; set; }

        /// <summary>
        /// Created on first get. The setter accepts any list, including null, and the next get then
        /// replaces null with a new empty list.
        /// </summary>
        private List<Tuple<string, object>> _contentByStrictElementName;
        public List<Tuple<string, object>> ContentByStrictElementName {
            get
            {
                if (_contentByStrictElementName == null)
                {
                    _contentByStrictElementName = new List<Tuple<string, object>>();
                }

                return _contentByStrictElementName;
            }
            set { _contentByStrictElementName = value; }
        }

        #endregion Properties
        
        #region IShapesOwner members
        
        void IShapesOwner.AddShape(OfficeDocumentManager manager, IGraphicalObjectContent content)
        {
            // The cast to object makes Tuple.Create infer Tuple<string, object> to match the list;
            // without it the inferred interface-typed tuple would not convert.
            this.ContentByStrictElementName.Add(Tuple.Create(content.GetStrictElementName(manager), (object)content));
        }
        
        #endregion IShapesOwner members
    }
}
