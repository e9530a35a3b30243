namespace Infragistics.Documents.Core.MsoCrypto
{
	/// <summary>
	/// The algorithms of agile encryption (MS-OFFCRYPTO 2.3.4.10): the keyData element.
	/// </summary>
	internal class AgileEncryptionConfig
	{
		/// <summary>
		/// The keyData cipher and hash encrypt the package segments and derive the data IVs and the
		/// HMAC.
		/// </summary>
		public CipherConfig CipherConfig { get; set; }
		public HashConfig HashConfig { get; set; }
		public PasswordKeyEncryptorConfig PasswordKeyEncryptorConfig { get; set; }
		/// <summary>
		/// The length of the key data salt, in bytes.
		/// </summary>
		public int SaltSize { get; set; }
	}

	internal class CipherConfig
	{
		/// <summary>
		/// Sizes in bits. The XML holds blockSize in bytes, so 16 there gives BlockBits 128.
		/// </summary>
		public int BlockBits { get; set; }
		public int KeyBits { get; set; }

		/// <summary>The chaining mode, e.g. ChainingModeCBC.</summary>
		public string Mode { get; set; }

		/// <summary>The cipher algorithm, e.g. AES.</summary>
		public string Name { get; set; }
	}

	internal class HashConfig
	{
		public int HashBits { get; set; }

		/// <summary>The hash algorithm, e.g. SHA1.</summary>
		public string Name { get; set; }
	}

	/// <summary>
	/// The algorithms with which the password encrypts the key: the p:encryptedKey element.
	/// </summary>
	internal class PasswordKeyEncryptorConfig
	{
		public CipherConfig CipherConfig { get; set; }
		public HashConfig HashConfig { get; set; }
		public int SaltSize { get; set; }
		/// <summary>
		/// The number of hash rounds run over the salted password hash.
		/// </summary>
		public int SpinCount { get; set; }
	}
}
