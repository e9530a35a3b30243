using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Infragistics.Documents.Core.MsoCrypto
{
	internal static class CryptoUtilities
	{
		#region Methods

		/// <summary>
		/// The hash of the parts joined, with the named algorithm (SHA1, SHA256, SHA384, SHA512 or MD5).
		/// </summary>
		public static byte[] Hash(string hashName, params byte[][] parts)
		{
			// The parts are hashed in order, which gives the same result as hashing them joined
			// into one array.
			using (IncrementalHash hash = IncrementalHash.CreateHash(GetHashAlgorithmName(hashName)))
			{
				foreach (byte[] part in parts)
					hash.AppendData(part);

				return hash.GetHashAndReset();
			}
		}

		/// <summary>
		/// The password hash iterated over the spin count (MS-OFFCRYPTO 2.3.4.7 and 2.3.4.11): H0 = H(salt + password),
		/// Hn = H(iterator + Hn-1) with the iterator as a 32-bit little-endian number from 0.
		/// </summary>
		public static byte[] HashPassword(string hashName, byte[] salt, byte[] passwordUnicode, int spinCount)
		{
			using (IncrementalHash hash = IncrementalHash.CreateHash(GetHashAlgorithmName(hashName)))
			{
				hash.AppendData(salt);
				hash.AppendData(passwordUnicode);
				// The buffer holds the 4-byte iterator followed by the last hash, so each round
				// hashes iterator + previous hash without allocating.
				byte[] buffer = new byte[4 + hash.HashLengthInBytes];
				hash.GetHashAndReset(buffer.AsSpan(4));

				// With a spin count of 0 the result is H0.
				for (int i = 0; i < spinCount; i++)
				{
					BitConverter.TryWriteBytes(buffer.AsSpan(0, 4), i);
					hash.AppendData(buffer);
					hash.GetHashAndReset(buffer.AsSpan(4));
				}

				return buffer.AsSpan(4).ToArray();
			}
		}

		/// <summary>
		/// The named hash algorithm; throws <see cref="InvalidOperationException"/> for one that is not supported.
		/// </summary>
		public static HashAlgorithmName GetHashAlgorithmName(string hashName)
		{
			// Hyphens and case are ignored, so "sha-256" and "SHA256" both give SHA256.
			switch (hashName.Replace("-", string.Empty).ToUpperInvariant())
			{
				case "SHA1": return HashAlgorithmName.SHA1;
				case "SHA256": return HashAlgorithmName.SHA256;
				case "SHA384": return HashAlgorithmName.SHA384;
				case "SHA512": return HashAlgorithmName.SHA512;
				case "MD5": return HashAlgorithmName.MD5;
				default: throw new InvalidOperationException("Hash algorithm not supported: " + hashName);
			}
		}

		/// <summary>
		/// Reads a UNICODE-LP-P4: the byte length, the UTF-16 characters and the padding to 4 bytes.
		/// </summary>
		public static string ReadUnicodeLpP4(BinaryReader reader)
		{
			return ReadLpP4(reader, Encoding.Unicode);
		}

		/// <summary>
		/// Reads a UTF-8-LP-P4: the byte length, the UTF-8 characters and the padding to 4 bytes; null if empty.
		/// </summary>
		public static string ReadUTF8LpP4(BinaryReader reader)
		{
			string value = ReadLpP4(reader, Encoding.UTF8);
			// An empty string reads as null, matching WriteUTF8LpP4, which writes null as empty.
			return value.Length == 0 ? null : value;
		}

		/// <summary>
		/// Transforms the whole blocks of the range with the transform, in place.
		/// </summary>
		public static void TransformInPlace(ICryptoTransform transform, byte[] buffer, int offset, int count)
		{
			transform.TransformBlock(buffer, offset, count, buffer, offset);
		}

		public static void WriteUnicodeLpP4(string value, BinaryWriter writer)
		{
			WriteLpP4(Encoding.Unicode.GetBytes(value), writer);
		}

		/// <summary>
		/// Writes a UTF-8-LP-P4; null is written as the empty string.
		/// </summary>
		public static void WriteUTF8LpP4(string value, BinaryWriter writer)
		{
			WriteLpP4(Encoding.UTF8.GetBytes(value ?? string.Empty), writer);
		}

		private static string ReadLpP4(BinaryReader reader, Encoding encoding)
		{
			int length = reader.ReadInt32();
			string value = encoding.GetString(reader.ReadBytes(length));
			// -length & 3 is the padding to the next multiple of 4: 5 gives 3, 8 gives 0.
			reader.ReadBytes(-length & 3); // padding to 4 bytes
			return value;
		}

		private static void WriteLpP4(byte[] bytes, BinaryWriter writer)
		{
			writer.Write(bytes.Length);
			writer.Write(bytes);
			writer.Write(new byte[-bytes.Length & 3]); // padding to 4 bytes
		}

		#endregion // Methods
	}
}
