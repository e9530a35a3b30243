/*
 * Locking flags for a graphic frame; each is a plain bool that stays false until set.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GraphicalObjectFrameLocking
    {
        public bool NoGrp { get; set; }

        public bool NoDrilldown { get; set; }

        public bool NoSelect { get; set; }

        public bool NoChangeAspect { get; set; }

        public bool NoMove { get; set; }

        public bool NoResize { get; set; }
    }
}
