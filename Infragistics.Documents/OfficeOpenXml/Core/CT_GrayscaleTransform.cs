/*
 * An empty type with no members; an instance holds no data beyond its type.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal class CT_GrayscaleTransform
    {
    }
}
