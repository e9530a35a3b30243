/*
 * Models a Word INCLUDEPICTURE field that names a picture location, with an optional graphics
 * filter and a flag to exclude graphics data. ApplyFieldSpecificSwitch sets these from the c and d
 * switches and passes any other letter to the base, which ignores it. FieldInstructions writes
 * them back after the location.
 */
using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "IncludePicture is a name of Word field")]
    internal class IncludePictureField : Field
    {
        private const string GraphicsFilterSwitch = "c";
        private const string ExcludeGraphicsDataSwitch = "d";

        public IncludePictureField(string pictureLocation)
        {
            PictureLocation = pictureLocation;
        }

        /// <summary>
        /// Readonly and set only by the constructor. A null or empty value is written as a quoted
        /// single space.
        /// </summary>
        public readonly string PictureLocation;

        #region Public properties
        public string GraphicsFilter { get; set; }
        public bool ExcludeGraphicsData { get; set; }
        #endregion //Public properties


        #region Public methods specific for the Fields
        public override void ApplyFieldSpecificSwitch(string switchType, string argument)
        {
            switch (switchType)
            {
                case GraphicsFilterSwitch:
                    // The filter is stored as given. Null leaves \c out of the output, while an
                    // empty string writes \c "".
                    this.GraphicsFilter = argument;
                    break;

                case ExcludeGraphicsDataSwitch:
                    // The d switch is a flag, so any argument passed with it is ignored.
                    this.ExcludeGraphicsData = true;
                    break;

                default:
                    base.ApplyFieldSpecificSwitch(switchType, argument);
                    break;
            }
        }

        #endregion //Public methods specific for the Fields


        #region Overrides
        public override FieldCategory Category
        {
            get { return FieldCategory.LinksAndReferences; }
        }

        public override string FieldInstructions
        {
            get
            {
                var sb = new StringBuilder(this.Type.ToString());

                var fileName = string.IsNullOrEmpty(PictureLocation) ? " " : PictureLocation;
                AppendArgumentString(sb, fileName);

                if (this.GraphicsFilter != null)
                    AppendFieldSpecificSwitch(sb, GraphicsFilterSwitch, GraphicsFilter);

                // Here the formatting switch comes before \d, so a field with MERGEFORMAT and
                // ExcludeGraphicsData set ends in \* MERGEFORMAT \d.
                AppendFormattingSwitches(sb);
                
                if (ExcludeGraphicsData)
                    AppendFieldSpecificSwitch(sb, ExcludeGraphicsDataSwitch);

                return sb.ToString();
            }
        }

        public override FieldType Type
        {
            get { return FieldType.INCLUDEPICTURE; }
        }
        #endregion //Overrides
    }
}
