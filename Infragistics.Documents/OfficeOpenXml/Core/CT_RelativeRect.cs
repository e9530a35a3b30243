/*
 * Four ST_Percentage edges, B, L, R and T; IsEmpty reports whether all four are zero.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_RelativeRect
    {
        public ST_Percentage B { get; set; }

        public ST_Percentage L { get; set; }

        public ST_Percentage R { get; set; }

        public ST_Percentage T { get; set; }

        public bool IsEmpty
        {
            get
            {
                // Example: with all edges at 0 this is true; any nonzero edge, such as R at 5,
                // makes it false.
                return this.B == 0 && this.L == 0 && this.R == 0 && this.T == 0;
            }
        }
    }
}
