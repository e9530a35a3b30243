/*
 * A hyperlink data holder. Its constructor sets Action, InvalidUrl, TgtFrame and Tooltip to empty
 * strings and History to true, so only Id and Snd start null.
 */
using System;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_Hyperlink
    {
        public CT_Hyperlink()
        {
            this.InvalidUrl = "";
            this.Action = "";
            this.TgtFrame = "";
            this.Tooltip = "";
            // History is the one flag that starts true; EndSnd and HighlightClick stay false.
            this.History = true;
        }

        public string Action { get; set; }

        public bool EndSnd { get; set; }

        public bool HighlightClick { get; set; }

        public bool History { get; set; }

        public string Id { get; set; }

        public string InvalidUrl { get; set; }

        public CT_EmbeddedWAVAudioFile Snd { get; set; }

        public string TgtFrame { get; set; }

        public string Tooltip { get; set; }
    }
}
