/*
 * A text run holding its string and optional character properties. As IEG_TextRun it sends
 * visitors to VisitCT_RegularTextRun with this instance and the given argument.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_RegularTextRun : IEG_TextRun
    {
        #region Properties

        // optional text properties
        public CT_TextCharacterProperties RPr {get; set;}

        // the text itself
        public string T { get; set; }
        
        #endregion Properties

        #region IEG_TextRun members

        TResult IEG_TextRun.Accept<TArg, TResult>(IEG_TextRunVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_RegularTextRun(this, argument);
        }

        #endregion IEG_TextRun members

    }
}
