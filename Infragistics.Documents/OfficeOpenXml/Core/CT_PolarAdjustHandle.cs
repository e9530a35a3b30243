namespace Infragistics.Documents.OfficeOpenXml.Core
{
    /// <summary>
    /// Every field except Pos is nullable, so radius and angle limits can each be left unset.
    /// </summary>
    internal class CT_PolarAdjustHandle : IAdjustHandle
    {
        #region Properties

        /// <summary>
        /// Pos starts null.
        /// </summary>
        public CT_AdjPoint2D Pos { get; set; }

        // optional geometry guide reference
        public ST_GeomGuideName? GdRefR { get; set; }

        // optional minimum radius
        public ST_AdjCoordinate? MinR { get; set; }

        // optional maximum radius
        public ST_AdjCoordinate? MaxR { get; set; }

        // optional geometry guide reference
        public ST_GeomGuideName? GdRefAng { get; set; }

        // optional minimum angle
        public ST_AdjAngle? MinAng { get; set; }

        // optional maximum angle
        public ST_AdjAngle? MaxAng { get; set; }

        #endregion Properties

    }
}
