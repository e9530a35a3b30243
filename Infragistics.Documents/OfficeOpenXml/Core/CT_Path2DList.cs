/*
 * An ordered list of paths, created eagerly and exposed without a setter, so Path is never null.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Path2DList
    {
        private List<CT_Path2D> _path = new List<CT_Path2D>();
        public List<CT_Path2D> Path
        {
            get { return _path; }
        }
    }
}
