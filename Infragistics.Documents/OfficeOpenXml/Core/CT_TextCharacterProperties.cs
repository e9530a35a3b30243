/*
 * Character formatting for a text run, mostly nullable so that unset values stay distinguishable,
 * plus a shallow copy helper. CloneShallow lets callers derive changed formatting from an existing
 * instance while the original keeps its own value-typed and string settings.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_TextCharacterProperties
    {
        #region Methods

        public CT_TextCharacterProperties CloneShallow()
        {
            // MemberwiseClone copies field values only. Ln, Fill, Latin, Ea and Cs stay shared
            // with the source, so changing those objects through the copy also changes the
            // original.
            return (CT_TextCharacterProperties)this.MemberwiseClone();
        }

        #endregion Methods

        #region Properties

        public CT_LineProperties Ln { get; set; }

        public IEG_FillProperties Fill { get; set; }

        public CT_TextFont Latin { get; set; }

        public CT_TextFont Ea { get; set; }

        public CT_TextFont Cs { get; set; }

        public bool? Kumimoji { get; set; }

        public string Lang { get; set; }

        public string AltLang { get; set; }

        public int? Sz { get; set; }

        public bool? B { get; set; }

        public bool? I { get; set; }

        public ST_TextUnderlineType? U { get; set; }

        public ST_TextStrikeType? Strike { get; set; }

        public int? Kern { get; set; }

        public ST_TextCapsType? Cap { get; set; }

        public ST_TextPoint? Spc { get; set; }

        public bool? NormalizeH { get; set; }

        public ST_Percentage? Baseline { get; set; }

        public bool? NoProof { get; set; }

        /// <summary>
        /// Dirty, Err, SmtClean and SmtId are non-nullable, so they read false or 0 when unset.
        /// </summary>
        public bool Dirty { get; set; }

        public bool Err { get; set; }

        public bool SmtClean { get; set; }

        public uint SmtId { get; set; }

        public string Bmk { get; set; }
        #endregion Properties

    }
}
