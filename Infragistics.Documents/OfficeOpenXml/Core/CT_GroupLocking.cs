/*
 * Group-shape locking flags, all plain bools that default to false; unlike frame locking, this set
 * has NoUngrp and NoRot.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GroupLocking
    {
        public bool NoGrp { get; set; }

        public bool NoUngrp { get; set; }

        public bool NoSelect { get; set; }

        public bool NoRot { get; set; }

        public bool NoChangeAspect { get; set; }

        public bool NoMove { get; set; }

        public bool NoResize { get; set; }
    }
}
