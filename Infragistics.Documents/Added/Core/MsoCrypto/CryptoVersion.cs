/*
 * Holds a major and minor version, reads and writes them as two little-endian 16-bit numbers, and
 * sorts the pair into agile, standard or extensible.
 */
using System.IO;

namespace Infragistics.Documents.Core.MsoCrypto
{
	/// <summary>
	/// A major and minor version number pair (MS-OFFCRYPTO Version), which also tells the encryption type.
	/// </summary>
	internal struct CryptoVersion
	{
		public static readonly CryptoVersion Agile = new CryptoVersion(4, 4);
		public static readonly CryptoVersion Standard = new CryptoVersion(4, 2);
		public static readonly CryptoVersion Version1_0 = new CryptoVersion(1, 0);

		public readonly ushort VMajor;
		public readonly ushort VMinor;

		public CryptoVersion(ushort vMajor, ushort vMinor)
		{
			VMajor = vMajor;
			VMinor = vMinor;
		}

		public bool IsAgile
		{
			get { return VMajor == 4 && VMinor == 4; }
		}

		public bool IsExtensible
		{
			get { return (VMajor == 3 || VMajor == 4) && VMinor == 3; }
		}

		public bool IsStandard
		{
			// Any major from 2 to 4 with minor 2 counts, so both (4, 2) and (3, 2) pass.
			get { return VMajor >= 2 && VMajor <= 4 && VMinor == 2; }
		}

		public static CryptoVersion Read(BinaryReader reader)
		{
			ushort vMajor = reader.ReadUInt16();
			return new CryptoVersion(vMajor, reader.ReadUInt16());
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(VMajor);
			writer.Write(VMinor);
		}

		public void Write(Stream stream)
		{
			// Writes the same four little-endian bytes as Write(BinaryWriter), major first,
			// without needing a writer.
			stream.Write(new byte[] { (byte)VMajor, (byte)(VMajor >> 8), (byte)VMinor, (byte)(VMinor >> 8) }, 0, 4);
		}
	}
}
