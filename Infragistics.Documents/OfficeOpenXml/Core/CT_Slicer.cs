/*
 * Holds only a Name string, which stays null until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Slicer
    {
        #region Properties

        public string Name { get; set; }
        
        #endregion Properties
    }
}
