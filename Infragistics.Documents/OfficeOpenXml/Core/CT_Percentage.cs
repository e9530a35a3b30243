/*
 * Wraps a single ST_Percentage value in its own object.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Percentage
    {
        #region Properties

        public ST_Percentage Value { get; set; }

        #endregion Properties
    }
}
