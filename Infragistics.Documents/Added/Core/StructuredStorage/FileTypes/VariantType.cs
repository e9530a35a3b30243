namespace Infragistics.Documents.Core.StructuredStorage.FileTypes
{
	/// <summary>
	/// The type of a typed property value (VARENUM of the property set format); Vector is combined with the element type.
	/// </summary>
	internal enum VariantType
	{
		/// <summary>
		/// The numbers are those stored in the file, so they must not change.
		/// </summary>
		Empty = 0x0000,
		Null = 0x0001,
		I2 = 0x0002,
		I4 = 0x0003,
		R4 = 0x0004,
		R8 = 0x0005,
		Bool = 0x000B,
		Variant = 0x000C,
		Decimal = 0x000E,
		I1 = 0x0010,
		UI1 = 0x0011,
		UI2 = 0x0012,
		UI4 = 0x0013,
		I8 = 0x0014,
		UI8 = 0x0015,
		INT = 0x0016,
		UINT = 0x0017,
		LPSTR = 0x001E,
		LPWSTR = 0x001F,
		FileTime = 0x0040,
		BLOB = 0x0041,
		CLSID = 0x0048,

		/// <summary>A value of no type the format knows (VT_ILLEGALMASKED).</summary>
		Unknown = 0x0FFF,

		/// <summary>
		/// A flag combined with an element type, e.g. Vector | LPSTR = 0x101E for a vector of
		/// strings.
		/// </summary>
		Vector = 0x1000,
	}
}
