/*
 * Holds an ordered list of geometry guides; the list is created up front and has no setter, so Gd
 * is never null.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GeomGuideList
    {
        private List<CT_GeomGuide> _gd = new List<CT_GeomGuide>();
        public List<CT_GeomGuide> Gd
        {
            get { return _gd; }
        }
    }
}
