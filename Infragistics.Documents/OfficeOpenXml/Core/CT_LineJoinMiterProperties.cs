/*
 * Miter line join variant carrying an optional Lim; IEG_LineJoinProperties visitors are dispatched
 * to VisitCT_LineJoinMiterProperties with this instance.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_LineJoinMiterProperties: IEG_LineJoinProperties
    {
        #region Properties

        /// <summary>
        /// Null when no limit is given.
        /// </summary>
        public ST_PositivePercentage? Lim { get; set; }

        #endregion Properties

        #region IEG_LineJoinProperties members

        TResult IEG_LineJoinProperties.Accept<TArg, TResult>(IEG_LineJoinPropertiesVisitor<TArg, TResult> visitor, TArg argument)
        {
            return visitor.VisitCT_LineJoinMiterProperties(this, argument);
        }

        #endregion IEG_LineJoinProperties members

    }
}
