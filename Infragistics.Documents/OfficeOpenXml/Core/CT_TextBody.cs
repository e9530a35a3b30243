/*
 * The text content of a shape: body properties, a list style, and an ordered paragraph list P that
 * is created eagerly with no setter, so it is never null.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_TextBody
    {
        #region Properties

        public CT_TextBodyProperties BodyProperties { get; set; }

        public CT_TextListStyle LstStyle { get; set; }

        private List<CT_TextParagraph> _p = new List<CT_TextParagraph>();
        public List<CT_TextParagraph> P
        {
            get { return _p; }
        }
        
        #endregion Properties
        
    }
}
