/*
 * Optional length, type and width for a line end; each is nullable, so null marks an absent value.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_LineEndProperties
    {
        #region Properties

        public ST_LineEndLength? Len { get; set; }
        
        public ST_LineEndType? Type { get; set; }
        
        public ST_LineEndWidth? W { get; set; }

        #endregion Properties
    }
}
