/*
 * Encrypts and decrypts a package with the agile scheme, and reads and writes its XML encryption
 * descriptor. Writing runs in this order: SetPassword makes the key, the salts and the
 * password-encrypted key and verifier. Then the stream from GetEncryptedStream encrypts what was
 * written to it when it is disposed, AddIntegrityCheck computes the HMAC over the encrypted bytes,
 * and WriteToStream writes the descriptor. Reading runs LoadFromStream, then UnlockWithPassword to
 * recover the key, then DoIntegrityCheck and GetEncryptedStream to decrypt. The package, the HMAC
 * key and the HMAC value are all encrypted with the shared _key, each with an IV hashed from the
 * key data salt and a block key.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Infragistics.Documents.Core.MsoCrypto
{
	/// <summary>
	/// Agile encryption of a package (MS-OFFCRYPTO 2.3.4.10 - 2.3.4.15): a random key encrypts the package in
	/// segments, the password encrypts that key, and an HMAC of the encrypted package checks its integrity.
	/// </summary>
	internal sealed class AgileEncryptionSession
	{
		#region Constants

		/// <summary>
		/// Packages are encrypted in segments of this size, each with its own IV. For example, a
		/// 10001-byte package gives segments 0 and 1 of 4096 bytes and segment 2 of 1809 bytes,
		/// which is zero-padded to 1824. The encrypted stream then holds 8 + 4096 + 4096 + 1824 =
		/// 10024 bytes.
		/// </summary>
		private const int SegmentLength = 4096;
		/// <summary>
		/// Written as the four bytes of the reserved field before the XML descriptor;
		/// LoadFromStream skips those four bytes without reading their value.
		/// </summary>
		private const uint Reserved = 0x40;

		private static readonly XNamespace EncryptionNamespace = "http://schemas.microsoft.com/office/2006/encryption";
		private static readonly XNamespace PasswordNamespace = "http://schemas.microsoft.com/office/2006/keyEncryptor/password";

		/// <summary>
		/// The first three are hashed with the password hash in GetPasswordKey to give three
		/// different keys; the last two are hashed with the key data salt in GetDataIV to give two
		/// different IVs.
		/// </summary>
		private static readonly byte[] VerifierHashInputBlockKey = { 0xFE, 0xA7, 0xD2, 0x76, 0x3B, 0x4B, 0x9E, 0x79 };
		private static readonly byte[] VerifierHashValueBlockKey = { 0xD7, 0xAA, 0x0F, 0x6D, 0x30, 0x61, 0x34, 0x4E };
		private static readonly byte[] KeyValueBlockKey = { 0x14, 0x6E, 0x0B, 0xE7, 0xAB, 0xAC, 0xD0, 0xD6 };
		private static readonly byte[] HmacKeyBlockKey = { 0x5F, 0xB2, 0xAD, 0x01, 0x0C, 0xB9, 0xE1, 0xF6 };
		private static readonly byte[] HmacValueBlockKey = { 0xA0, 0x67, 0x7F, 0x02, 0xB2, 0x2C, 0x84, 0x33 };

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// Sizes in the config are in bits (BlockBits, KeyBits, HashBits) and are divided by 8
		/// wherever bytes are needed.
		/// </summary>
		private readonly AgileEncryptionConfig _config;
		/// <summary>
		/// _keyDataSalt feeds every data IV; _passwordSalt feeds the password hash and, resized, is
		/// the IV of every password encryption.
		/// </summary>
		private byte[] _keyDataSalt;
		private byte[] _passwordSalt;
		private byte[] _encryptedVerifierHashInput;
		private byte[] _encryptedVerifierHashValue;
		private byte[] _encryptedKeyValue;
		private byte[] _encryptedHmacKey;
		private byte[] _encryptedHmacValue;
		/// <summary>
		/// The package key: null until SetPassword or a successful UnlockWithPassword, and every
		/// data Encrypt or Decrypt needs it.
		/// </summary>
		private byte[] _key;

		#endregion // Member Variables

		#region Constructor

		public AgileEncryptionSession(AgileEncryptionConfig config)
		{
			_config = config;
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Computes the HMAC of the encrypted package stream and keeps it, encrypted, for the encryption info.
		/// </summary>
		public void AddIntegrityCheck(Stream encryptedPackageStream)
		{
			// The HMAC key is random and as long as the hash, e.g. 20 bytes for SHA1; zero padding
			// in Encrypt makes its ciphertext 32 bytes. Call this only once the encrypted package
			// is fully written, because the HMAC covers the whole stream.
			byte[] hmacKey = RandomNumberGenerator.GetBytes(_config.HashConfig.HashBits / 8);
			_encryptedHmacKey = Encrypt(_key, GetDataIV(HmacKeyBlockKey), hmacKey);
			_encryptedHmacValue = Encrypt(_key, GetDataIV(HmacValueBlockKey), ComputeHmac(hmacKey, encryptedPackageStream));
		}

		/// <summary>
		/// Whether the HMAC of the encrypted package stream is the one the encryption info holds.
		/// </summary>
		public bool DoIntegrityCheck(Stream encryptedPackageStream)
		{
			int hashSize = _config.HashConfig.HashBits / 8;
			// Needs _key, so UnlockWithPassword must have succeeded first; both values are cut
			// back to the hash size to drop the zero padding added when they were encrypted.
			byte[] hmacKey = Decrypt(_key, GetDataIV(HmacKeyBlockKey), _encryptedHmacKey, hashSize);
			byte[] hmacValue = Decrypt(_key, GetDataIV(HmacValueBlockKey), _encryptedHmacValue, hashSize);
			return ComputeHmac(hmacKey, encryptedPackageStream).SequenceEqual(hmacValue);
		}

		/// <summary>
		/// A stream over the encrypted package stream: it holds the package decrypted if that stream has data;
		/// else what is written to it is encrypted into that stream when it is disposed.
		/// </summary>
		public Stream GetEncryptedStream(Stream encryptedPackageStream)
		{
			return new EncryptedPackageStream(this, encryptedPackageStream);
		}

		/// <summary>
		/// Reads the encryption info that follows the version: reserved field and XML descriptor.
		/// Throws <see cref="InvalidOperationException"/> for algorithms that are not supported.
		/// </summary>
		public static AgileEncryptionSession LoadFromStream(Stream stream)
		{
			// ReadExactly throws if the stream ends before four bytes; the XML descriptor then
			// runs to the end of the stream.
			stream.ReadExactly(new byte[4]); // Reserved
			XElement encryption = XDocument.Load(stream).Root;
			XElement keyData = encryption.Element(EncryptionNamespace + "keyData");
			XElement dataIntegrity = encryption.Element(EncryptionNamespace + "dataIntegrity");
			// Only the first password key encryptor is read; First throws if there is none.
			XElement encryptedKey = encryption.Descendants(PasswordNamespace + "encryptedKey").First();

			// ReadCipherConfig and ReadHashConfig throw for unsupported algorithms, so a session
			// is only built for AES-CBC and a known hash.
			var session = new AgileEncryptionSession(new AgileEncryptionConfig {
				CipherConfig = ReadCipherConfig(keyData),
				HashConfig = ReadHashConfig(keyData),
				PasswordKeyEncryptorConfig = new PasswordKeyEncryptorConfig {
					CipherConfig = ReadCipherConfig(encryptedKey),
					HashConfig = ReadHashConfig(encryptedKey),
					SaltSize = (int)encryptedKey.Attribute("saltSize"),
					SpinCount = (int)encryptedKey.Attribute("spinCount")
				},
				SaltSize = (int)keyData.Attribute("saltSize")
			});
			// The salts and encrypted values are kept as read; none is decrypted until
			// UnlockWithPassword has the password.
			session._keyDataSalt = ReadBase64(keyData, "saltValue");
			session._encryptedHmacKey = ReadBase64(dataIntegrity, "encryptedHmacKey");
			session._encryptedHmacValue = ReadBase64(dataIntegrity, "encryptedHmacValue");
			session._passwordSalt = ReadBase64(encryptedKey, "saltValue");
			session._encryptedVerifierHashInput = ReadBase64(encryptedKey, "encryptedVerifierHashInput");
			session._encryptedVerifierHashValue = ReadBase64(encryptedKey, "encryptedVerifierHashValue");
			session._encryptedKeyValue = ReadBase64(encryptedKey, "encryptedKeyValue");
			return session;
		}

		/// <summary>
		/// Makes a new key and salts and encrypts the key and a password verifier with the password.
		/// </summary>
		public void SetPassword(byte[] passwordUnicode)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			// Each call replaces the key and both salts, so data encrypted after an earlier call
			// no longer matches this key.
			_keyDataSalt = RandomNumberGenerator.GetBytes(_config.SaltSize);
			_key = RandomNumberGenerator.GetBytes(_config.CipherConfig.KeyBits / 8);
			// Must be set before HashPassword and EncryptWithPassword below, which both read it.
			_passwordSalt = RandomNumberGenerator.GetBytes(passwordConfig.SaltSize);
			// The random verifier input is as long as the password salt. Its hash is encrypted
			// separately, which lets UnlockWithPassword test a password without touching the
			// package.
			byte[] verifierHashInput = RandomNumberGenerator.GetBytes(passwordConfig.SaltSize);

			byte[] passwordHash = HashPassword(passwordUnicode);
			_encryptedVerifierHashInput = EncryptWithPassword(passwordHash, VerifierHashInputBlockKey, verifierHashInput);
			_encryptedVerifierHashValue = EncryptWithPassword(passwordHash, VerifierHashValueBlockKey,
				CryptoUtilities.Hash(passwordConfig.HashConfig.Name, verifierHashInput));
			_encryptedKeyValue = EncryptWithPassword(passwordHash, KeyValueBlockKey, _key);
		}

		/// <summary>
		/// Checks the password against the verifier and, if it is right, decrypts the key with it.
		/// </summary>
		public bool UnlockWithPassword(byte[] passwordUnicode)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			byte[] passwordHash = HashPassword(passwordUnicode);
			// A wrong password gives a wrong key, so the decrypted input and hash don't match; the
			// method then returns false and leaves _key as it was.
			byte[] verifierHashInput = DecryptWithPassword(passwordHash, VerifierHashInputBlockKey, _encryptedVerifierHashInput, passwordConfig.SaltSize);
			byte[] verifierHashValue = DecryptWithPassword(passwordHash, VerifierHashValueBlockKey, _encryptedVerifierHashValue, passwordConfig.HashConfig.HashBits / 8);
			if (CryptoUtilities.Hash(passwordConfig.HashConfig.Name, verifierHashInput).SequenceEqual(verifierHashValue) == false)
				return false;

			// The key is cut to KeyBits / 8 bytes, e.g. 32 for a 256-bit key, dropping Encrypt's
			// zero padding.
			_key = DecryptWithPassword(passwordHash, KeyValueBlockKey, _encryptedKeyValue, passwordConfig.CipherConfig.KeyBits / 8);
			return true;
		}

		/// <summary>
		/// Writes the encryption info that follows the version: reserved field and XML descriptor.
		/// </summary>
		public void WriteToStream(Stream stream)
		{
			// BitConverter gives the four bytes of the uint in the machine's byte order.
			stream.Write(BitConverter.GetBytes(Reserved));

			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			// Needs SetPassword and AddIntegrityCheck first, because every salt and encrypted
			// value is written here as Base64. blockSize and hashSize go out in bytes and keyBits
			// in bits, matching how ReadCipherConfig and ReadHashConfig read them back.
			var encryption = new XElement(EncryptionNamespace + "encryption",
				new XAttribute(XNamespace.Xmlns + "p", PasswordNamespace),
				new XElement(EncryptionNamespace + "keyData",
					GetAlgorithmAttributes(_config.SaltSize, _config.CipherConfig, _config.HashConfig, _keyDataSalt)),
				new XElement(EncryptionNamespace + "dataIntegrity",
					new XAttribute("encryptedHmacKey", Convert.ToBase64String(_encryptedHmacKey)),
					new XAttribute("encryptedHmacValue", Convert.ToBase64String(_encryptedHmacValue))),
				new XElement(EncryptionNamespace + "keyEncryptors",
					new XElement(EncryptionNamespace + "keyEncryptor",
						new XAttribute("uri", PasswordNamespace.NamespaceName),
						new XElement(PasswordNamespace + "encryptedKey",
							new XAttribute("spinCount", passwordConfig.SpinCount),
							GetAlgorithmAttributes(passwordConfig.SaltSize, passwordConfig.CipherConfig, passwordConfig.HashConfig, _passwordSalt),
							new XAttribute("encryptedVerifierHashInput", Convert.ToBase64String(_encryptedVerifierHashInput)),
							new XAttribute("encryptedVerifierHashValue", Convert.ToBase64String(_encryptedVerifierHashValue)),
							new XAttribute("encryptedKeyValue", Convert.ToBase64String(_encryptedKeyValue))))));

			// UTF-8 without a byte order mark; CloseOutput keeps its default of false, so
			// disposing the writer leaves the stream open.
			using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
				new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), encryption).Save(writer);
		}

		private byte[] ComputeHmac(byte[] hmacKey, Stream stream)
		{
			// Rewinds so the HMAC covers the whole encrypted stream, including its 8-byte length
			// prefix, whatever position earlier writes left.
			stream.Position = 0;
			using (IncrementalHash hmac = IncrementalHash.CreateHMAC(CryptoUtilities.GetHashAlgorithmName(_config.HashConfig.Name), hmacKey))
			{
				byte[] buffer = new byte[SegmentLength];
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					hmac.AppendData(buffer, 0, count);

				return hmac.GetHashAndReset();
			}
		}

		private static byte[] Decrypt(byte[] key, byte[] iv, byte[] data, int length)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				// With no padding mode the data must be a whole number of blocks; the result is
				// cut to length to drop the zero padding Encrypt added.
				return aes.DecryptCbc(data, iv, PaddingMode.None).AsSpan(0, length).ToArray();
			}
		}

		private byte[] DecryptPackage(Stream encryptedPackageStream)
		{
			encryptedPackageStream.Position = 0;
			var reader = new BinaryReader(encryptedPackageStream);
			// The first 8 bytes hold the plain package length; the rest is the ciphertext of all
			// segments.
			long length = (long)reader.ReadUInt64();
			byte[] data = reader.ReadBytes((int)(encryptedPackageStream.Length - 8));

			var package = new MemoryStream();
			// Segments are decrypted in order with the IV from their index, and the stream is then
			// cut to the stored length. For the 10001-byte example, the 10016 decrypted bytes lose
			// their 15 bytes of padding.
			for (int offset = 0, segment = 0; offset < data.Length; offset += SegmentLength, segment++)
			{
				// The last segment may be short, but it is still a whole number of blocks because
				// Encrypt zero-padded it.
				byte[] block = data.AsSpan(offset, Math.Min(SegmentLength, data.Length - offset)).ToArray();
				package.Write(Decrypt(_key, GetDataIV(BitConverter.GetBytes(segment)), block, block.Length));
			}

			package.SetLength(length);
			return package.ToArray();
		}

		private byte[] DecryptWithPassword(byte[] passwordHash, byte[] blockKey, byte[] data, int length)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			byte[] key = GetPasswordKey(passwordHash, blockKey);
			// The password salt, padded with 0x36 or cut to the block size, is the IV of every
			// password encryption; a 16-byte salt with AES's 16-byte block is used as is.
			return Decrypt(key, Resize(_passwordSalt, passwordConfig.CipherConfig.BlockBits / 8), data, length);
		}

		private static byte[] Encrypt(byte[] key, byte[] iv, byte[] data)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				// Zero padding rounds the output up to a whole block; callers pass a length to
				// Decrypt to drop it again.
				return aes.EncryptCbc(data, iv, PaddingMode.Zeros);
			}
		}

		private void EncryptPackage(byte[] package, Stream encryptedPackageStream)
		{
			// The plain length goes first, as 8 bytes, so DecryptPackage can cut the padding off
			// the last segment.
			encryptedPackageStream.Write(BitConverter.GetBytes((ulong)package.Length));
			for (int offset = 0, segment = 0; offset < package.Length; offset += SegmentLength, segment++)
			{
				byte[] block = package.AsSpan(offset, Math.Min(SegmentLength, package.Length - offset)).ToArray();
				// The segment index as BitConverter bytes, hashed with the key data salt, gives
				// each segment its own IV; output goes to the target at its current position.
				encryptedPackageStream.Write(Encrypt(_key, GetDataIV(BitConverter.GetBytes(segment)), block));
			}
		}

		private byte[] EncryptWithPassword(byte[] passwordHash, byte[] blockKey, byte[] data)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			byte[] key = GetPasswordKey(passwordHash, blockKey);
			return Encrypt(key, Resize(_passwordSalt, passwordConfig.CipherConfig.BlockBits / 8), data);
		}

		/// <summary>
		/// Returned as an array so the XElement constructor adds each attribute; sizes are turned
		/// from bits to bytes except keyBits.
		/// </summary>
		private static object[] GetAlgorithmAttributes(int saltSize, CipherConfig cipherConfig, HashConfig hashConfig, byte[] salt)
		{
			return new object[] {
				new XAttribute("saltSize", saltSize),
				new XAttribute("blockSize", cipherConfig.BlockBits / 8),
				new XAttribute("keyBits", cipherConfig.KeyBits),
				new XAttribute("hashSize", hashConfig.HashBits / 8),
				new XAttribute("cipherAlgorithm", cipherConfig.Name),
				new XAttribute("cipherChaining", cipherConfig.Mode),
				new XAttribute("hashAlgorithm", hashConfig.Name),
				new XAttribute("saltValue", Convert.ToBase64String(salt))
			};
		}

		/// <summary>
		/// The IV of a data block: the hash of the key data salt and the block key, fitted to the block size.
		/// </summary>
		private byte[] GetDataIV(byte[] blockKey)
		{
			// E.g. a 20-byte SHA1 hash is cut to a 16-byte AES block; a shorter hash would be
			// padded with 0x36.
			return Resize(CryptoUtilities.Hash(_config.HashConfig.Name, _keyDataSalt, blockKey), _config.CipherConfig.BlockBits / 8);
		}

		private byte[] GetPasswordKey(byte[] passwordHash, byte[] blockKey)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			// E.g. SHA1 gives 20 bytes: a 256-bit key needs 32, so Resize adds 12 bytes of 0x36,
			// while a 128-bit key takes the first 16.
			byte[] finalHash = CryptoUtilities.Hash(passwordConfig.HashConfig.Name, passwordHash, blockKey);
			return Resize(finalHash, passwordConfig.CipherConfig.KeyBits / 8);
		}

		private byte[] HashPassword(byte[] passwordUnicode)
		{
			PasswordKeyEncryptorConfig passwordConfig = _config.PasswordKeyEncryptorConfig;
			// Reads _passwordSalt, so unlocking reproduces the hash only because LoadFromStream
			// read back the salt that SetPassword made.
			return CryptoUtilities.HashPassword(passwordConfig.HashConfig.Name, _passwordSalt, passwordUnicode, passwordConfig.SpinCount);
		}

		private static byte[] ReadBase64(XElement element, string attributeName)
		{
			return Convert.FromBase64String((string)element.Attribute(attributeName));
		}

		private static CipherConfig ReadCipherConfig(XElement element)
		{
			var config = new CipherConfig {
				BlockBits = (int)element.Attribute("blockSize") * 8,
				KeyBits = (int)element.Attribute("keyBits"),
				Mode = (string)element.Attribute("cipherChaining"),
				Name = (string)element.Attribute("cipherAlgorithm")
			};
			// Only AES in CBC mode is accepted, matching the AES-CBC that Encrypt and Decrypt
			// always use.
			if (config.Name != "AES" || config.Mode != "ChainingModeCBC")
				throw new InvalidOperationException("Cipher not supported: " + config.Name + " " + config.Mode);

			return config;
		}

		private static HashConfig ReadHashConfig(XElement element)
		{
			var config = new HashConfig {
				HashBits = (int)element.Attribute("hashSize") * 8,
				Name = (string)element.Attribute("hashAlgorithm")
			};
			// Called only so that an unsupported hash name throws while loading rather than later.
			CryptoUtilities.GetHashAlgorithmName(config.Name);
			return config;
		}

		/// <summary>
		/// The value truncated or padded with 0x36 bytes to the length (MS-OFFCRYPTO 2.3.4.11).
		/// </summary>
		private static byte[] Resize(byte[] value, int length)
		{
			// Filled with 0x36 first, so whatever the copy doesn't cover stays 0x36; a longer
			// value is cut at length.
			byte[] result = Enumerable.Repeat((byte)0x36, length).ToArray();
			Array.Copy(value, result, Math.Min(value.Length, length));
			return result;
		}

		#endregion // Methods

		#region Nested Type: EncryptedPackageStream

		private sealed class EncryptedPackageStream : MemoryStream
		{
			private readonly AgileEncryptionSession _session;
			private readonly Stream _encryptedPackageStream;
			/// <summary>
			/// True when the target was empty at creation; the stream then collects plain package
			/// bytes to encrypt on disposal.
			/// </summary>
			private bool _isPending;

			public EncryptedPackageStream(AgileEncryptionSession session, Stream encryptedPackageStream)
			{
				_session = session;
				_encryptedPackageStream = encryptedPackageStream;
				// An empty target means writing. Otherwise the package is decrypted at once, which
				// needs _key, and the stream rewinds so reading starts at its first byte.
				_isPending = encryptedPackageStream.Length == 0;
				if (_isPending == false)
				{
					Write(session.DecryptPackage(encryptedPackageStream));
					Position = 0;
				}
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing && _isPending)
				{
					// Cleared before encrypting so a second Dispose doesn't write the package
					// again.
					_isPending = false;
					// ToArray takes every byte written, whatever the current position.
					_session.EncryptPackage(ToArray(), _encryptedPackageStream);
				}

				base.Dispose(disposing);
			}
		}

		#endregion // Nested Type: EncryptedPackageStream
	}
}
