using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Infragistics.Documents.Core.MsoCrypto
{
	/// <summary>
	/// Standard encryption of a package (MS-OFFCRYPTO 2.3.4.5 - 2.3.4.9): AES in ECB mode with a key derived from
	/// the password by SHA-1, and a verifier of the password.
	/// </summary>
	internal sealed class StandardEncryptionSession
	{
		#region Constants

		/// <summary>
		/// The same flags value is written twice, once before the header and once inside it.
		/// </summary>
		private const uint FlagsCryptoApiAes = 0x24; // fCryptoAPI | fAES
		private const uint AlgIdAes128 = 0x660E;
		private const uint AlgIdAes256 = 0x6610;
		private const uint AlgIdHashSha1 = 0x8004;
		private const uint ProviderTypeAes = 0x18;
		private const string CspName = "Microsoft Enhanced RSA and AES Cryptographic Provider";
		/// <summary>
		/// The salt and spin count are fixed when writing; VerifierHashSize is the length of a
		/// SHA-1 hash.
		/// </summary>
		private const int SaltSize = 16;
		private const int SpinCount = 50000;
		private const int VerifierHashSize = 20;

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// These are the defaults for Create; LoadFromStream replaces them with the file's values.
		/// </summary>
		private uint _algId = AlgIdAes128;
		private uint _algIdHash = AlgIdHashSha1;
		private uint _keySize = 128;
		private byte[] _salt;
		private byte[] _encryptedVerifier;
		private byte[] _encryptedVerifierHash;
		private byte[] _key;

		#endregion // Member Variables

		#region Methods

		/// <summary>
		/// A session with a new salt and the verifier of the password, encrypting with AES-128.
		/// </summary>
		public static StandardEncryptionSession Create(byte[] passwordUnicode)
		{
			var session = new StandardEncryptionSession();
			session._salt = RandomNumberGenerator.GetBytes(SaltSize);
			session._key = session.DeriveKey(passwordUnicode);

			// The verifier is one 16-byte AES block. Its 20-byte SHA-1 hash is padded with zeros
			// to 32 bytes, because ECB without padding needs whole blocks.
			byte[] verifier = RandomNumberGenerator.GetBytes(16);
			byte[] verifierHash = new byte[32];
			SHA1.HashData(verifier).CopyTo(verifierHash, 0);
			session._encryptedVerifier = Transform(session.CreateEncryptor(), verifier);
			session._encryptedVerifierHash = Transform(session.CreateEncryptor(), verifierHash);
			return session;
		}

		public ICryptoTransform CreateDecryptor()
		{
			return CreateAes().CreateDecryptor();
		}

		public ICryptoTransform CreateEncryptor()
		{
			return CreateAes().CreateEncryptor();
		}

		/// <summary>
		/// Reads the encryption info that follows the version: flags, header and verifier.
		/// </summary>
		public static StandardEncryptionSession LoadFromStream(BinaryReader reader)
		{
			var session = new StandardEncryptionSession();
			reader.ReadUInt32(); // Flags
			// The header size counts 32 bytes of fixed fields plus the CSP name; the flags before
			// it are outside the header.
			uint headerSize = reader.ReadUInt32();
			reader.ReadUInt32(); // Flags
			reader.ReadUInt32(); // SizeExtra
			session._algId = reader.ReadUInt32();
			session._algIdHash = reader.ReadUInt32();
			session._keySize = reader.ReadUInt32();
			reader.ReadBytes(12); // ProviderType, Reserved1, Reserved2
			reader.ReadBytes((int)headerSize - 32); // CSPName

			int saltSize = reader.ReadInt32();
			session._salt = reader.ReadBytes(saltSize);
			session._encryptedVerifier = reader.ReadBytes(16);
			// The stored hash size is not used; 32 bytes are always read, matching the padded hash
			// that Create writes.
			reader.ReadUInt32(); // VerifierHashSize
			session._encryptedVerifierHash = reader.ReadBytes(32);
			return session;
		}

		/// <summary>
		/// Derives the key from the password and checks it against the verifier. Calls
		/// <paramref name="throwEncryptionAlgorithmNotSupportedException"/> for a cipher other than AES with SHA-1.
		/// </summary>
		public bool UnlockWithPassword(byte[] passwordUnicode, Action throwEncryptionAlgorithmNotSupportedException)
		{
			// The algorithm ID must lie from AlgIdAes128 to AlgIdAes256 inclusive, and the hash ID
			// must be SHA-1 or 0.
			if (_algId < AlgIdAes128 || _algId > AlgIdAes256 || (_algIdHash != AlgIdHashSha1 && _algIdHash != 0))
			{
				throwEncryptionAlgorithmNotSupportedException();
				// This line is reached only if the callback returns without throwing.
				return false;
			}

			_key = DeriveKey(passwordUnicode);
			byte[] verifier = Transform(CreateDecryptor(), _encryptedVerifier);
			byte[] verifierHash = Transform(CreateDecryptor(), _encryptedVerifierHash);
			// Only the first 20 bytes are compared; the rest of the 32 is padding.
			return SHA1.HashData(verifier).SequenceEqual(verifierHash.Take(VerifierHashSize));
		}

		/// <summary>
		/// Writes the encryption info that follows the version: flags, header and verifier.
		/// </summary>
		public void WriteToStream(BinaryWriter writer)
		{
			byte[] cspName = Encoding.Unicode.GetBytes(CspName + "\0");
			writer.Write(FlagsCryptoApiAes);
			// The header size is 32 bytes of fixed fields plus the UTF-16 CSP name with its null
			// terminator.
			writer.Write((uint)(32 + cspName.Length));
			writer.Write(FlagsCryptoApiAes);
			writer.Write(0u); // SizeExtra
			writer.Write(_algId);
			writer.Write(_algIdHash);
			writer.Write(_keySize);
			writer.Write(ProviderTypeAes);
			writer.Write(0u); // Reserved1
			writer.Write(0u); // Reserved2
			writer.Write(cspName);

			writer.Write(_salt.Length);
			writer.Write(_salt);
			writer.Write(_encryptedVerifier);
			writer.Write(VerifierHashSize);
			writer.Write(_encryptedVerifierHash);
		}

		private Aes CreateAes()
		{
			Aes aes = Aes.Create();
			// With ECB and no padding, every buffer passed through these transforms must be whole
			// 16-byte blocks.
			aes.Mode = CipherMode.ECB;
			aes.Padding = PaddingMode.None;
			aes.Key = _key;
			return aes;
		}

		/// <summary>
		/// The key from the password (MS-OFFCRYPTO 2.3.4.7): the SHA-1 hash iterated over the spin count, then
		/// hashed with block 0, then derived with the 0x36 and 0x5C buffers.
		/// </summary>
		private byte[] DeriveKey(byte[] passwordUnicode)
		{
			byte[] passwordHash = CryptoUtilities.HashPassword("SHA1", _salt, passwordUnicode, SpinCount);
			// The 4 zero bytes are block number 0.
			byte[] finalHash = SHA1.HashData(passwordHash.Concat(new byte[4]).ToArray());

			byte[] buffer1 = Enumerable.Repeat((byte)0x36, 64).ToArray();
			byte[] buffer2 = Enumerable.Repeat((byte)0x5C, 64).ToArray();
			// The 20-byte hash is XORed into the start of each 64-byte buffer.
			for (int i = 0; i < finalHash.Length; i++)
			{
				buffer1[i] ^= finalHash[i];
				buffer2[i] ^= finalHash[i];
			}

			// The two hashes give 40 bytes, cut to the key size: 16 bytes for 128 bits, 32 for
			// 256.
			return SHA1.HashData(buffer1).Concat(SHA1.HashData(buffer2)).Take((int)_keySize / 8).ToArray();
		}

		private static byte[] Transform(ICryptoTransform transform, byte[] data)
		{
			// The input is cloned because the transform works in place.
			byte[] result = (byte[])data.Clone();
			CryptoUtilities.TransformInPlace(transform, result, 0, result.Length);
			return result;
		}

		#endregion // Methods
	}
}
