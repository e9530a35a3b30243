/*
 * Preset dash style for a line, stored as a nullable Val so that an absent value reads null. As
 * IEG_LineDashProperties it sends visitors to VisitCT_PresetLineDashProperties.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_PresetLineDashProperties : IEG_LineDashProperties
    {
        #region Properties

        public ST_PresetLineDashVal? Val { get; set; }

        #endregion Properties

        #region IEG_LineDashProperties members

        TResult IEG_LineDashProperties.Accept<TArg, TResult>(IEG_LineDashPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_PresetLineDashProperties(this, argument);
        }

        #endregion IEG_LineDashProperties members

    }
}
