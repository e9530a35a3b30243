/*
 * A paragraph with optional properties, PPr, and an ordered run list, R, which is created eagerly
 * and never null.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_TextParagraph
    {
        #region Properties

        public CT_TextParagraphProperties PPr { get; set; }

        private List<IEG_TextRun> _r = new List<IEG_TextRun>();
        public List<IEG_TextRun> R
        {
            get { return _r; }
        }
        
        #endregion Properties

    }
}
