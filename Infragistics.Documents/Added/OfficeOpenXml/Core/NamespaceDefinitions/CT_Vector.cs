using Infragistics.Documents.Core.StructuredStorage.FileTypes;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// (Vector) A vt:vector property value: its elements, of the base type, set by index as they are loaded.
	/// </summary>
	internal class CT_Vector : IVariantValueContainer
	{
		public readonly ST_VectorBaseType BaseType;
		public readonly object[] Elements;

		/// <summary>
		/// size fixes the length of Elements for good. Slots not set stay null.
		/// </summary>
		public CT_Vector(int size, ST_VectorBaseType baseType)
		{
			Elements = new object[size];
			BaseType = baseType;
		}

		void IVariantValueContainer.SetValue(object value, int index)
		{
			// An index outside 0 to size - 1 throws IndexOutOfRangeException. Setting an index
			// twice keeps the last value.
			Elements[index] = value;
		}
	}
}
