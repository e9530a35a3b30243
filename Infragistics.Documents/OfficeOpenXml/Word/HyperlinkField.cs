/*
 * Models a Word HYPERLINK field: a target address plus optional bookmark, image-map, new-window,
 * screen-tip and target-frame settings. ApplyFieldSpecificSwitch fills these settings from switch
 * letters, and letters it does not know fall through to the base, which ignores them.
 * FieldInstructions writes the settings back in a fixed order after the address and ends with any
 * formatting switch.
 */
using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Hyperlink is a name of Word field")]
    internal class HyperlinkField : Field
    {
        private const string DocLocationSwitch = "l";
        private const string AppendCoordinatesForServerSideImageMapSwitch = "m";
        private const string OpenInNewWindowSwitch = "n";
        private const string ScreenTipSwitch = "o";
        private const string TargetFrameSwitch = "t";

        public HyperlinkField(string uri)
        {
            Uri = uri;
        }

        #region Public properties

        /// <summary>
        /// Set only by the constructor. A null or empty value is replaced by a single space when
        /// the instructions are built.
        /// </summary>
        public readonly string Uri;
        public bool AppendCoordinatesForServerSideImageMap { get; set; }
        public string DocLocation { get; set; }
        public bool OpenInNewWindow { get; set; }
        public string ScreenTip { get; set; }
        public string TargetFrame { get; set; }
        #endregion //Public properties

        #region Public methods specific for the Fields
        /// <summary>
        /// The m and n switches are flags: they set their property to true and ignore the argument.
        /// The l, o and t switches store the argument as given, even when it is null.
        /// </summary>
        public override void ApplyFieldSpecificSwitch(string switchType, string argument)
        {
            switch(switchType)
            {
                case DocLocationSwitch:
                    this.DocLocation = argument;
                    break;

                case AppendCoordinatesForServerSideImageMapSwitch:
                    this.AppendCoordinatesForServerSideImageMap = true;
                    break;

                case OpenInNewWindowSwitch:
                    this.OpenInNewWindow = true;
                    break;

                case ScreenTipSwitch:
                    this.ScreenTip = argument;
                    break;

                case TargetFrameSwitch:
                    this.TargetFrame = argument;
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
                var uri = string.IsNullOrEmpty(Uri) ? " " : Uri; // "If you use HYPERLINK without specifying FileName rather than omitting the argument, the setting you enter will be ignored.
                                                                 // To see this problem, create a field with {HYPERLINK [nothing] "mark"} and view the field code in Word.
                                                                 // There's a hidden space inserted in the FileName parameter.
                AppendArgumentString(sb, uri);

                // Switches follow in the order l, m, n, o, t. With DocLocation set to mark,
                // OpenInNewWindow true and no address, the text is HYPERLINK " " \l mark \n. Null
                // string settings are skipped, but an empty string still writes its switch with
                // "".
                if (this.DocLocation != null)
                    AppendFieldSpecificSwitch(sb, DocLocationSwitch, this.DocLocation);

                if (AppendCoordinatesForServerSideImageMap)
                    AppendFieldSpecificSwitch(sb, AppendCoordinatesForServerSideImageMapSwitch);

                if (OpenInNewWindow)
                    AppendFieldSpecificSwitch(sb, OpenInNewWindowSwitch);
                
                if (ScreenTip != null)
                    AppendFieldSpecificSwitch(sb, ScreenTipSwitch, ScreenTip);
                
                if (TargetFrame != null)
                    AppendFieldSpecificSwitch(sb, TargetFrameSwitch, TargetFrame);

                // The formatting switch always comes after every field-specific switch.
                AppendFormattingSwitches(sb);

                return sb.ToString();
            }
        }

        public override FieldType Type
        {
            get { return FieldType.HYPERLINK; }
        }
        #endregion //Overrides
    }
}
