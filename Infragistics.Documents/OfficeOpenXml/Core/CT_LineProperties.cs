/*
 * Line settings made of optional values plus fill, dash and join choices. Each interface-typed
 * member holds one variant, such as CT_LineJoinBevel or CT_LineJoinMiterProperties for LineJoin,
 * which is resolved through its visitor.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_LineProperties
    {
        #region Properties

        public ST_PenAlignment? Algn { get; set; }

        public ST_LineCap? Cap { get; set; }

        public ST_CompoundLine? Cmpd { get; set; }

        public IEG_LineFillProperties Fill { get; set; }

        /// <summary>
        /// HeadEnd and TailEnd share one type, so the same class describes both ends.
        /// </summary>
        public CT_LineEndProperties HeadEnd { get; set; }

        public IEG_LineDashProperties LineDash { get; set; }

        public IEG_LineJoinProperties LineJoin { get; set; }

        public CT_LineEndProperties TailEnd { get; set; }

        public ST_LineWidth? W { get; set; }

        #endregion Properties
    }
}
