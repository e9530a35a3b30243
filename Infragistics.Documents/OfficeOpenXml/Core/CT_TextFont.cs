/*
 * A font description. PitchFamily is nullable, but CharsetValue is a plain sbyte that reads 0 when
 * unset.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_TextFont
    {
        #region Properties

        public string Typeface { get; set; }

        public ST_Panose Panose { get; set; }

        public sbyte? PitchFamily { get; set; }

        public sbyte CharsetValue { get; set; }
        #endregion Properties

    }
}
