// Stands in for namespaces of Infragistics.Documents.Reports that the report imports but takes nothing from
// (Document, Document.Pdf, Report.List): a namespace must hold a type to be imported.

namespace Infragistics.Documents.Reports.Document
{
    internal static class Imported { }
}

namespace Infragistics.Documents.Reports.Document.Pdf
{
    internal static class Imported { }
}

namespace Infragistics.Documents.Reports.Report.List
{
    internal static class Imported { }
}
