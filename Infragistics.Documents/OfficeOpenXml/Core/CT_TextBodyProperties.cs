/*
 * Text body settings kept as nullable values, so an unset setting reads null and can be told apart
 * from an explicit value.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_TextBodyProperties
    {
        #region Properties

        public ST_TextAnchoringType? Anchor { get; set; }

        public bool? AnchorCenter { get; set; }

        public ST_Coordinate32? BottomInset { get; set; }

        public bool? ColumnsRightToLeft { get; set; }

        public bool? CompatibleLineSpacing { get; set; }

        public bool? ForceAntiAlias { get; set; }

        public bool? FromWordArt { get; set; }

        public ST_Coordinate32? LeftInset { get; set; }

        /// <summary>
        /// No range check here: zero or negative counts are stored as given.
        /// </summary>
        public int? NumberOfColumns { get; set; }

        public bool? ParagraphSpacing { get; set; }

        public ST_Coordinate32? RightInset { get; set; }

        /// <summary>
        /// A plain int? with no normalization; any value is kept as given.
        /// </summary>
        public int? Rotation { get; set; }

        public int? SpaceBetweenColumns { get; set; }

        public ST_TextHorzOverflowType? TextHorizontalOverflow { get; set; }

        /// <summary>
        /// The only non-nullable member here, so it reads false when unset and cannot record that
        /// it is absent.
        /// </summary>
        public bool TextUpright { get; set; }

        public ST_TextVertOverflowType? TextVerticalOverflow { get; set; }

        public ST_TextWrappingType? TextWrappingType { get; set; }

        public ST_Coordinate32? TopInset { get; set; }

        public ST_TextVerticalType? VerticalText { get; set; }
        
        #endregion Properties
        
    }
}
