/*
 * Holds a geometry guide name as a plain string, with no parsing or validation.
 */
using System.Windows;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal struct ST_GeomGuideName
    {
        public readonly string Value;

        public ST_GeomGuideName(string value)
        {
            Value = value;
        }

    }
}
