/*
 * Eleven shape locking flags, all plain bools that default to false. It is the only set here with
 * NoTextEdit, and it lacks the picture set's NoCrop.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_ShapeLocking
    {
        public bool NoGrp { get; set; }

        public bool NoSelect { get; set; }

        public bool NoRot { get; set; }

        public bool NoChangeAspect { get; set; }

        public bool NoMove { get; set; }

        public bool NoResize { get; set; }

        public bool NoEditPoints { get; set; }

        public bool NoAdjustHandles { get; set; }

        public bool NoChangeArrowheads { get; set; }
        
        public bool NoChangeShapeType { get; set; }
        
        public bool NoTextEdit { get; set; }
    }
}
