/*
 * Wraps a package in a password-encrypted compound (structured storage) file, detects such files,
 * and decrypts them. Encrypt writes the data-space description streams, the encrypted package
 * stream and an encryption-info stream, using either the agile or the standard scheme. TryDecrypt
 * walks the same structure in reverse. It reads the data-space map to find the protected stream
 * and its definition, reads the encryption version, then picks the agile or standard path, which
 * unlocks a session with the password and hands the plaintext to the caller's load callback.
 * Failures are reported through caller-supplied callbacks. The nested types read and write the
 * binary records stored in the data-space streams.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Infragistics.Documents.Core.StructuredStorage;

namespace Infragistics.Documents.Core.MsoCrypto
{
	internal static class OleDataSpaces
	{
		#region Feature Identifiers

		private const string MicrosoftContainerDataSpacesFeatureName = "Microsoft.Container.DataSpaces";

		#endregion Feature Identifiers

		#region Transform Identifiers

		/// <summary>
		/// Written into the transform info header by WriteDataSpaceFiles; the read path does not
		/// compare against these values.
		/// </summary>
		private const string MicrosoftContainerEncryptionTransformId = "{FF9A3F03-56EF-4613-BDD5-5A41C1D07246}";
		private const string MicrosoftContainerEncryptionTransformName = "Microsoft.Container.EncryptionTransform";

		#endregion Transform Identifiers

		#region File Names

		/// <summary>
		/// Stream paths inside the compound file, with a backslash between storage levels. The
		/// writer and the reader build the same paths from these constants, so a change here
		/// affects both directions.
		/// </summary>
		private const string DataSpaceMapFileName = "\u0006DataSpaces\\DataSpaceMap";
		private const string DataSpaceInfoDirectoryName = "\u0006DataSpaces\\DataSpaceInfo\\";
		private const string StrongEncryptionTransformDirectoryName = "StrongEncryptionTransform";
		private const string TransformInfoDirectoryName = "\u0006DataSpaces\\TransformInfo";
		private const string VersionFileName = "\u0006DataSpaces\\Version";
		private const string EncryptionInfoFileName = "EncryptionInfo";
		private const string EncryptedPackageFileName = "EncryptedPackage";
		private const string PrimaryFileName = "\x6Primary";
		private const string StrongEncryptionDataSpaceFileName = "StrongEncryptionDataSpace";

		#endregion File Names

		/// <summary>
		/// Only the Agile and Standard modes are handled; any other mode value falls through the
		/// switch and writes nothing to the stream.
		/// </summary>
		public static void Encrypt(
			Stream stream,
			OleDataSpacesEncryptionMode encryptionMode,
			byte[] passwordUnicode,
			Action<Stream> savePackageAction)
		{
			switch (encryptionMode)
			{
				case OleDataSpacesEncryptionMode.Agile:
					EncryptAgile(stream, passwordUnicode, savePackageAction);
					break;
				case OleDataSpacesEncryptionMode.Standard:
					EncryptStandard(stream, passwordUnicode, savePackageAction);
					break;
			}
		}

		/// <summary>
		/// Both the EncryptionInfo and EncryptedPackage streams must be present; if either is
		/// missing, the file is reported as not encrypted.
		/// </summary>
		public static bool IsEncrypted(StructuredStorageManager manager)
		{
			return
				manager.GetFileStream(EncryptionInfoFileName) != null &&
				manager.GetFileStream(EncryptedPackageFileName) != null;
		}

		/// <summary>
		/// Returns false when the stream is not a compound file, or when it lacks the streams
		/// needed to decrypt. Password and algorithm problems go through the two throw callbacks.
		/// If a callback returns instead of throwing, control continues and can end in the false
		/// return at the bottom.
		/// </summary>
		public static bool TryDecrypt(
			Stream stream,
			Func<byte[]> getPasswordUnicode,
			Action<Stream, OleDataSpacesEncryptionMode> loadPackageAction,
			Action throwInvalidPasswordException,
			Action throwEncryptionAlgorithmNotSupportedException)
		{
			if (!StructuredStorageManager.IsStructuredStorageStream(stream))
				return false; // not an OLE/CDF file; no OLE DataSpaces to decrypt
			long initialStreamPosition = stream.Position;

			using (var manager = new StructuredStorageManager(stream, true))
			{
				// The Version stream is optional; when present it is parsed, which also checks
				// that it is readable, but the parsed value is not kept.
				using (var versionFileStream = manager.GetFileStream(VersionFileName))
				{
					if (versionFileStream != null)
					{
						using (var versionReader = new BinaryReader(versionFileStream))
							DataSpaceVersionsInfo.Read(versionReader);
					}
				}

				string protectedContentPath;
				DataSpaceDefinition dataSpaceDefinition;
				// Only the first data-space map entry is used. If there is no map, or it has no
				// entries, both outputs stay null and the package is looked up under the default
				// EncryptedPackage name.
				ReadDataSpaceFiles(manager, out protectedContentPath, out dataSpaceDefinition);
				if (protectedContentPath == null)
					protectedContentPath = EncryptedPackageFileName;

				using (var encryptionInfoStream = manager.GetFileStream(EncryptionInfoFileName))
				{
					if (encryptionInfoStream != null)
					{
						using (var encryptionInfoReader = new BinaryReader(encryptionInfoStream))
						{
							var encryptionVersion = CryptoVersion.Read(encryptionInfoReader);
							// The password is requested only after an EncryptionInfo stream is
							// found, so unencrypted compound files never prompt for one.
							byte[] passwordUnicode = getPasswordUnicode();
							if (passwordUnicode == null)
								throwInvalidPasswordException();

							var encryptionTransformInfo = ReadPrimary(manager, encryptionVersion, dataSpaceDefinition);

							// Standard is checked first. In the non-standard branch, extensible
							// versions are rejected before the agile check, and any other version
							// is also reported as unsupported.
							switch (encryptionVersion.IsStandard)
							{
								case true:
									return TryDecryptStandard(
										passwordUnicode,
										manager,
										encryptionInfoReader,
										protectedContentPath,
										loadPackageAction,
										throwInvalidPasswordException,
										throwEncryptionAlgorithmNotSupportedException);

								case false:
									if (encryptionVersion.IsExtensible)
										throwEncryptionAlgorithmNotSupportedException();
									else if (encryptionVersion.IsAgile)
									{
										return TryDecryptAgile(
											passwordUnicode,
											manager,
											encryptionInfoStream,
											protectedContentPath,
											loadPackageAction,
											throwInvalidPasswordException,
											throwEncryptionAlgorithmNotSupportedException);
									}
									else
										throwEncryptionAlgorithmNotSupportedException();
									break;
							}
						}
					}
				}
			}

			// Reached only when no decryption took place, so the caller can reread the stream from
			// where it started.
			stream.Position = initialStreamPosition; // restore initial position in stream
			return false;
		}

		private static void EncryptAgile(Stream stream, byte[] passwordUnicode, Action<Stream> savePackageAction)
		{
			// The agile scheme is fixed to AES with 128-bit key and block in CBC mode, SHA1
			// hashing, 16-byte salts and 100000 hash iterations for the password key.
			var cipherConfig = new CipherConfig {
				BlockBits = 128,
				KeyBits = 128,
				Mode = "ChainingModeCBC",
				Name = "AES"
			};
			var hashConfig = new HashConfig {
				HashBits = 160,
				Name = "SHA1"
			};
			const int saltSize = 16;
			const int spinCount = 100000;
			var encryptionConfig = new AgileEncryptionConfig {
				CipherConfig = cipherConfig,
				HashConfig = hashConfig,
				PasswordKeyEncryptorConfig = new PasswordKeyEncryptorConfig {
					CipherConfig = cipherConfig,
					HashConfig = hashConfig,
					SaltSize = saltSize,
					SpinCount = spinCount
				},
				SaltSize = saltSize
			};
			var encryptionSession = new AgileEncryptionSession(encryptionConfig);
			encryptionSession.SetPassword(passwordUnicode);

			// Stream order: data-space description streams first, then the encrypted package, then
			// EncryptionInfo last, after the integrity check has been added to the package.
			using (var manager = new StructuredStorageManager(stream, false))
			{
				WriteDataSpaceFiles(manager);

				using (var encryptedPackageStream = manager.AddFile(EncryptedPackageFileName))
				{
					using (var unencryptedPackageStream = new MemoryStream())
					{
						// The package is written through the encrypting wrapper, so the
						// MemoryStream receives ciphertext. The wrapper is disposed before the
						// copy so that any final buffered block reaches the MemoryStream first.
						using (var encryptedPackageStreamEncryptor = encryptionSession.GetEncryptedStream(unencryptedPackageStream))
							savePackageAction(encryptedPackageStreamEncryptor);
						unencryptedPackageStream.Position = 0;
						unencryptedPackageStream.CopyTo(encryptedPackageStream);
					}
					// Applied to the finished EncryptedPackage stream after all ciphertext has
					// been copied into it.
					encryptionSession.AddIntegrityCheck(encryptedPackageStream);
				}

				using (var encryptionInfoStream = manager.AddFile(EncryptionInfoFileName))
				{
					CryptoVersion.Agile.Write(encryptionInfoStream);
					encryptionSession.WriteToStream(encryptionInfoStream);
				}
			}
		}

		private static void EncryptStandard(Stream stream, byte[] passwordUnicode, Action<Stream> savePackageAction)
		{
			using (var manager = new StructuredStorageManager(stream, false))
			{
				WriteDataSpaceFiles(manager);

				// Unlike the agile path, the session is created after the data-space files are
				// written; it is only needed from the package encryption onward.
				StandardEncryptionSession encryptionSession = StandardEncryptionSession.Create(passwordUnicode);

				using (var encryptedPackageStream = manager.AddFile(EncryptedPackageFileName))
				{
					using (var packageStream = new MemoryStream())
					{
						savePackageAction(packageStream);
						long packageStreamOriginalLength = packageStream.Length;

						ICryptoTransform packageStreamEncryptor = encryptionSession.CreateEncryptor();
						// Zero-pads the plaintext up to a whole number of cipher blocks. For
						// example, a 1000-byte package with a 16-byte block gets 8 zero bytes,
						// giving 1008 bytes. The original length is captured first so the padding
						// can be dropped on decryption.
						while (packageStream.Length % packageStreamEncryptor.InputBlockSize != 0)
							packageStream.WriteByte(0);

						// GetBuffer returns the internal array, which may be longer than the data.
						// That is why both the in-place transform and the write below are limited
						// to packageStream.Length bytes.
						byte[] packageStreamArray = packageStream.GetBuffer();
						CryptoUtilities.TransformInPlace(packageStreamEncryptor, packageStreamArray, 0, (int)packageStream.Length);

						// The stream begins with the unpadded length as an 8-byte unsigned value
						// in BitConverter's machine byte order, followed by the padded ciphertext.
						// TryDecryptStandard reads this length back to trim the padding.
						byte[] packageStreamLengthBytes = BitConverter.GetBytes((ulong)packageStreamOriginalLength);
						encryptedPackageStream.Write(packageStreamLengthBytes, 0, packageStreamLengthBytes.Length);
						encryptedPackageStream.Write(packageStreamArray, 0, (int)packageStream.Length);
					}
				}

				using (var encryptionInfoStream = manager.AddFile(EncryptionInfoFileName))
				{
					using (var encryptionInfoWriter = new BinaryWriter(encryptionInfoStream))
					{
						CryptoVersion.Standard.Write(encryptionInfoWriter);
						encryptionSession.WriteToStream(encryptionInfoWriter);
					}
				}
			}
		}

		private static string GetTransformReferenceFullPath(string transformReference)
		{
			// Builds TransformInfoDirectoryName, the reference name and PrimaryFileName joined by
			// backslashes. WriteDataSpaceFiles and ReadPrimary both use it, so the written and the
			// looked-up paths match.
			return string.Format("{0}\\{1}\\{2}", TransformInfoDirectoryName, transformReference, PrimaryFileName);
		}

		private static void ReadDataSpaceFiles(
			StructuredStorageManager manager,
			out string protectedContentPath,
			out DataSpaceDefinition dataSpaceDefinition)
		{
			protectedContentPath = null;
			dataSpaceDefinition = null;

			// A missing DataSpaceMap stream is not an error here; the caller falls back to default
			// names.
			var dataSpaceMap = ReadDataSpaceMapStream(manager);
			if (dataSpaceMap == null)
				return;

			if (dataSpaceMap.MapEntries.Length == 0)
				return;

			var firstMapEntry = dataSpaceMap.MapEntries[0];
			protectedContentPath = firstMapEntry.GetProtectedContentPath();
			// The definition stream is located by prefixing the entry's data-space name with the
			// DataSpaceInfo storage path. It comes back null if that stream is absent.
			dataSpaceDefinition = ReadDataSpaceStream(manager, firstMapEntry.DataSpaceFullName);
		}

		private static DataSpaceMap ReadDataSpaceMapStream(StructuredStorageManager manager)
		{
			using (var fileStream = manager.GetFileStream(DataSpaceMapFileName))
			{
				if (fileStream == null)
					return null;
				using (var fileReader = new BinaryReader(fileStream))
					return DataSpaceMap.Read(fileReader);
			}
		}

		private static DataSpaceDefinition ReadDataSpaceStream(StructuredStorageManager manager, string dataSpaceName)
		{
			using (var fileStream = manager.GetFileStream(dataSpaceName))
			{
				if (fileStream == null)
					return null;
				using (var fileReader = new BinaryReader(fileStream))
					return DataSpaceDefinition.Read(fileReader);
			}
		}

		/// <summary>
		/// Returns null when there is no definition, no transform reference, or no primary stream
		/// at the referenced path.
		/// </summary>
		private static EncryptionTransformInfo ReadPrimary(
			StructuredStorageManager manager,
			CryptoVersion encryptionVersion,
			DataSpaceDefinition dataSpaceDefinition)
		{
			if (dataSpaceDefinition == null)
				return null;

			if (dataSpaceDefinition.TransformReferences.Length == 0)
				return null;

			string primaryFullPath = GetTransformReferenceFullPath(dataSpaceDefinition.TransformReferences[0]);
			using (var primaryStream = manager.GetFileStream(primaryFullPath))
			{
				if (primaryStream == null)
					return null;
				using (var primaryReader = new BinaryReader(primaryStream))
				{
					// Each attempt parses with a different choice of optional fields:
					// extensibility header and license string. An attempt is accepted only if it
					// ends exactly at the end of the stream. Exceptions are swallowed. If no
					// attempt matches, the last successfully parsed info is returned, which may be
					// null.
					EncryptionTransformInfo info = null;
					bool tryCommonOptions = true;

					// For major version 3 the order is neither field, then both, then the two
					// mixed cases. For any other version it is both, then neither, then the mixed
					// cases. A failed or non-matching attempt leaves the reader wherever that
					// attempt stopped.
					if (encryptionVersion.VMajor == 3)
					{
						// try the more likely options until we succeed or until we have
						// exhausted all options

						try
						{
							info = ReadPrimayHelper(primaryReader, false, false);
							if (primaryStream.Position == primaryStream.Length)
								return info;
						}
						catch { }

						try
						{
							info = ReadPrimayHelper(primaryReader, true, true);
							if (primaryStream.Position == primaryStream.Length)
								return info;
						}
						catch { }

						tryCommonOptions = false;
					}

					if (tryCommonOptions)
					{
						try
						{
							info = ReadPrimayHelper(primaryReader, true, true);
							if (primaryStream.Position == primaryStream.Length)
								return info;
						}
						catch { }

						try
						{
							info = ReadPrimayHelper(primaryReader, false, false);
							if (primaryStream.Position == primaryStream.Length)
								return info;
						}
						catch { }
					}

					try
					{
						info = ReadPrimayHelper(primaryReader, true, false);
						if (primaryStream.Position == primaryStream.Length)
							return info;
					}
					catch { }

					try
					{
						info = ReadPrimayHelper(primaryReader, false, true);
						if (primaryStream.Position == primaryStream.Length)
							return info;
					}
					catch { }

					return info;
				}
			}
		}

		/// <summary>
		/// The transform header and optional fields are read first, then the encryption transform
		/// record from the same position.
		/// </summary>
		private static EncryptionTransformInfo ReadPrimayHelper(
			BinaryReader reader,
			bool readExtensibilityHeader,
			bool readXrMLLicenseS)
		{
			var irmdsTransformInfo = IRMDSTransformInfo.Read(reader, readExtensibilityHeader, readXrMLLicenseS);
			return EncryptionTransformInfo.Read(reader, irmdsTransformInfo);
		}

		private static bool TryDecryptAgile(
			byte[] passwordUnicode,
			StructuredStorageManager manager,
			Stream encryptionInfoStream,
			string protectedContentPath,
			Action<Stream, OleDataSpacesEncryptionMode> loadPackageAction,
			Action throwInvalidPasswordException,
			Action throwEncryptionAlgorithmNotSupportedException)
		{
			AgileEncryptionSession encryptionSession;
			// DocumentEncryptedException is rethrown unchanged so it passes straight to the
			// caller. Only InvalidOperationException from loading or unlocking is turned into the
			// not-supported callback, with false returned if that callback does not throw.
			try
			{
				encryptionSession = AgileEncryptionSession.LoadFromStream(encryptionInfoStream);
				if (!encryptionSession.UnlockWithPassword(passwordUnicode))
					throwInvalidPasswordException();
			}
			catch (DocumentEncryptedException)
			{
				throw;
			}
			catch (InvalidOperationException)
			{
				throwEncryptionAlgorithmNotSupportedException();
				return false;
			}

			using (var protectedPackageStream = manager.GetFileStream(protectedContentPath))
			{
				if (protectedPackageStream == null)
					return false;

				// A failed integrity check returns false instead of calling any throw callback.
				bool integrityCheckResult = encryptionSession.DoIntegrityCheck(protectedPackageStream);
				if (!integrityCheckResult)
					return false;

				// The load callback must finish reading before it returns, because the protected
				// stream is disposed when this using block exits.
				loadPackageAction(encryptionSession.GetEncryptedStream(protectedPackageStream), OleDataSpacesEncryptionMode.Agile);
				return true;
			}
		}

		private static bool TryDecryptStandard(
			byte[] passwordUnicode,
			StructuredStorageManager manager,
			BinaryReader encryptionInfoStreamReader,
			string protectedContentPath,
			Action<Stream, OleDataSpacesEncryptionMode> loadPackageAction,
			Action throwInvalidPasswordException,
			Action throwEncryptionAlgorithmNotSupportedException)
		{
			var encryptionSession = StandardEncryptionSession.LoadFromStream(encryptionInfoStreamReader);
			// The not-supported callback is passed into the unlock so the session can report
			// algorithm problems itself. A false result means the password was wrong.
			if (!encryptionSession.UnlockWithPassword(passwordUnicode, throwEncryptionAlgorithmNotSupportedException))
				throwInvalidPasswordException();

			using (var protectedPackageStream = manager.GetFileStream(protectedContentPath))
			{
				if (protectedPackageStream == null)
					return false;

				using (var protectedPackageStreamReader = new BinaryReader(protectedPackageStream))
				{
					ulong unencryptedStreamLength = protectedPackageStreamReader.ReadUInt64();

					// Reads the 8-byte plaintext length, then everything after it as ciphertext,
					// and decrypts that in place with a single TransformBlock call. Only the first
					// length bytes are kept, which drops the zero padding. For example, a stored
					// length of 1000 with 1008 ciphertext bytes keeps 1000.
					var packageStreamBytes = new byte[(int)unencryptedStreamLength];
					byte[] encryptedStreamLastBlockBytes = protectedPackageStreamReader.ReadBytes((int)(protectedPackageStream.Length - protectedPackageStream.Position));
					ICryptoTransform encryptedStreamDecryptor = encryptionSession.CreateDecryptor();
					encryptedStreamDecryptor.TransformBlock(encryptedStreamLastBlockBytes, 0, encryptedStreamLastBlockBytes.Length, encryptedStreamLastBlockBytes, 0);
					Buffer.BlockCopy(encryptedStreamLastBlockBytes, 0, packageStreamBytes, 0, packageStreamBytes.Length);

					using (var packageStream = new MemoryStream(packageStreamBytes))
					{
						loadPackageAction(packageStream, OleDataSpacesEncryptionMode.Standard);
						return true;
					}
				}
			}
		}

		/// <summary>
		/// Writes four streams: Version, the map linking the EncryptedPackage stream to the
		/// strong-encryption data space, that data space's definition naming its transform, and the
		/// transform's primary stream. These are the paths ReadDataSpaceFiles and ReadPrimary
		/// follow when reading.
		/// </summary>
		private static void WriteDataSpaceFiles(StructuredStorageManager manager)
		{
			var dataSpaceVersionsInfo = new DataSpaceVersionsInfo(
				MicrosoftContainerDataSpacesFeatureName, 
				CryptoVersion.Version1_0, 
				CryptoVersion.Version1_0, 
				CryptoVersion.Version1_0);
			var dataSpaceMapEntry = new DataSpaceMapEntry(
				StrongEncryptionDataSpaceFileName,
				new DataSpaceReferenceComponent(EncryptedPackageFileName, DataSpaceReferenceComponentType.Stream));
			var dataSpaceMap = new DataSpaceMap(dataSpaceMapEntry);
			var dataSpaceDefinition = new DataSpaceDefinition(StrongEncryptionTransformDirectoryName);
			// Written with an extensibility header of length 0 and a null license string.
			// EncryptionTransformInfo gets a null name, so its block size and cipher mode are not
			// written.
			var irmdsTransformInfo = new IRMDSTransformInfo(
				new TransformInfoHeader(
					1, 
					MicrosoftContainerEncryptionTransformId, 
					MicrosoftContainerEncryptionTransformName,
					CryptoVersion.Version1_0,
					CryptoVersion.Version1_0,
					CryptoVersion.Version1_0),
				new ExtensibilityHeader(0),
				null);
			var encryptionTransformInfo = new EncryptionTransformInfo(null, 0, 0);

			using (var fileStream = manager.AddFile(VersionFileName))
			{
				using (var fileWriter = new BinaryWriter(fileStream))
					dataSpaceVersionsInfo.Write(fileWriter);
			}

			using (var fileStream = manager.AddFile(DataSpaceMapFileName))
			{
				using (var fileWriter = new BinaryWriter(fileStream))
					dataSpaceMap.Write(fileWriter);
			}

			using (var fileStream = manager.AddFile(dataSpaceMapEntry.DataSpaceFullName))
			{
				using (var fileWriter = new BinaryWriter(fileStream))
					dataSpaceDefinition.Write(fileWriter);
			}

			// The primary stream's path comes from the definition's first transform reference, as
			// it does in ReadPrimary.
			string transformReference = dataSpaceDefinition.TransformReferences[0];
			string primaryFullPath = GetTransformReferenceFullPath(transformReference);
			using (var fileStream = manager.AddFile(primaryFullPath))
			{
				using (var fileWriter = new BinaryWriter(fileStream))
				{
					irmdsTransformInfo.Write(fileWriter);
					encryptionTransformInfo.Write(fileWriter);
				}
			}
		}

		#region Nested Type: DataSpaceDefinition

		/// <summary>
		/// Holds the list of transform names applied to one data space; the reader uses only the
		/// first.
		/// </summary>
		private class DataSpaceDefinition
		{
			private const uint HeaderLength = 8;

			public readonly string[] TransformReferences;

			public DataSpaceDefinition(params string[] transformReferences)
			{
				TransformReferences = transformReferences;
			}

			public static DataSpaceDefinition Read(BinaryReader reader)
			{
				uint headerLength = reader.ReadUInt32();
				uint transformReferenceCount = reader.ReadUInt32();

				// A header longer than 8 bytes is skipped past. For example, a header length of 12
				// seeks 4 bytes forward before the names are read. Write always emits 8.
				if (headerLength != HeaderLength)
					reader.BaseStream.Seek(headerLength - HeaderLength, SeekOrigin.Current);

				var transformReferences = new string[transformReferenceCount];
				for (int i = 0; i < transformReferenceCount; i++)
					transformReferences[i] = CryptoUtilities.ReadUnicodeLpP4(reader);

				return new DataSpaceDefinition(transformReferences);
			}
			public void Write(BinaryWriter writer)
			{
				writer.Write(HeaderLength);
				writer.Write((uint)TransformReferences.Length);
				for (int i = 0; i < TransformReferences.Length; i++)
					CryptoUtilities.WriteUnicodeLpP4(TransformReferences[i], writer);
			}
		}

		#endregion Nested Type: DataSpaceDefinition
		#region Nested Type: DataSpaceMap

		/// <summary>
		/// Holds the entries that map stored content to data spaces. The reader follows only the
		/// first entry, and Write emits a single-entry map.
		/// </summary>
		private class DataSpaceMap
		{
			private const uint HeaderLength = 8;

			public readonly DataSpaceMapEntry[] MapEntries;

			public DataSpaceMap(params DataSpaceMapEntry[] mapEntries)
			{
				MapEntries = mapEntries;
			}

			public static DataSpaceMap Read(BinaryReader reader)
			{
				uint headerLength = reader.ReadUInt32();
				uint mapEntryCount = reader.ReadUInt32();

				// Same header rule as DataSpaceDefinition: any header bytes beyond 8 are skipped
				// before the entries are read.
				if (headerLength != HeaderLength)
					reader.BaseStream.Seek(headerLength - HeaderLength, SeekOrigin.Current);

				var mapEntries = new DataSpaceMapEntry[mapEntryCount];
				for (int i = 0; i < mapEntryCount; i++)
					mapEntries[i] = DataSpaceMapEntry.Read(reader);

				return new DataSpaceMap(mapEntries);
			}
			public void Write(BinaryWriter writer)
			{
				writer.Write(HeaderLength);
				writer.Write((uint)MapEntries.Length);
				for (int i = 0; i < MapEntries.Length; i++)
					MapEntries[i].Write(writer);
			}
		}

		#endregion Nested Type: DataSpaceMap
		#region Nested Type: DataSpaceMapEntry

		private class DataSpaceMapEntry
		{
			public readonly string DataSpaceName;
			public readonly DataSpaceReferenceComponent[] ReferenceComponents;

			public DataSpaceMapEntry(string dataSpaceName, params DataSpaceReferenceComponent[] referenceComponents)
			{
				DataSpaceName = dataSpaceName;
				ReferenceComponents = referenceComponents;
			}

			/// <summary>
			/// The stored entry length is read and discarded; the entry's extent is taken from
			/// parsing its fields instead.
			/// </summary>
			public static DataSpaceMapEntry Read(BinaryReader reader)
			{
				reader.ReadUInt32(); // the length of this data structure in bytes
				uint referenceComponentCount = reader.ReadUInt32();
				var referenceComponents = new DataSpaceReferenceComponent[referenceComponentCount];
				for (int i = 0; i < referenceComponentCount; i++)
					referenceComponents[i] = DataSpaceReferenceComponent.Read(reader);
				string dataSpaceName = CryptoUtilities.ReadUnicodeLpP4(reader);
				return new DataSpaceMapEntry(dataSpaceName, referenceComponents);
			}

			public void Write(BinaryWriter writer)
			{
				// The length field is backfilled after the body is written. It counts from the
				// start of the length field itself through the end of the name, then the stream
				// position is restored to the end of the entry.
				long mapEntryHeaderStartingPosition = writer.BaseStream.Position;
				writer.Write(0u); // write dummy data - back filled below with actual value at end of method
				writer.Write((uint)ReferenceComponents.Length);
				for (int i = 0; i < ReferenceComponents.Length; i++)
					ReferenceComponents[i].Write(writer);
				CryptoUtilities.WriteUnicodeLpP4(DataSpaceName, writer);

				long mapEntryRecordEndPosition = writer.BaseStream.Position;
				uint thisEntryLength = (uint)(mapEntryRecordEndPosition - mapEntryHeaderStartingPosition);
				writer.BaseStream.Position = mapEntryHeaderStartingPosition;
				writer.Write(thisEntryLength);
				writer.BaseStream.Position = mapEntryRecordEndPosition;
			}

			public string DataSpaceFullName
			{
				get
				{
					return DataSpaceInfoDirectoryName + DataSpaceName;
				}
			}

			/// <summary>
			/// Joins the component names with backslashes, for example "a" and "b" give "a\b".
			/// Returns null when the entry has no components, which makes TryDecrypt fall back to
			/// EncryptedPackage.
			/// </summary>
			public string GetProtectedContentPath()
			{
				if (ReferenceComponents.Length == 0)
					return null;

				var sb = new StringBuilder();
				for (int i = 0; i < ReferenceComponents.Length - 1; i++)
				{
					sb.Append(ReferenceComponents[i].ReferenceComponent);
					sb.Append('\\');
				}
				sb.Append(ReferenceComponents[ReferenceComponents.Length - 1].ReferenceComponent);
				return sb.ToString();
			}
		}

		#endregion Nested Type: DataSpaceMapEntry
		#region Nested Type: DataSpaceReferenceComponent

		/// <summary>
		/// The numeric values are written as the 32-bit type field of each reference component.
		/// </summary>
		private enum DataSpaceReferenceComponentType
		{
			Stream = 0x00000000,

			Storage = 0x00000001,
		}

		private class DataSpaceReferenceComponent
		{
			public readonly string ReferenceComponent;
			public readonly DataSpaceReferenceComponentType Type;

			public DataSpaceReferenceComponent(string referenceComponent, DataSpaceReferenceComponentType type)
			{
				ReferenceComponent = referenceComponent;
				Type = type;
			}

			/// <summary>
			/// The type is read before the name, matching the field order in Write.
			/// </summary>
			public static DataSpaceReferenceComponent Read(BinaryReader reader)
			{
				uint referenceComponentType = reader.ReadUInt32();
				string referenceComponent = CryptoUtilities.ReadUnicodeLpP4(reader);
				return new DataSpaceReferenceComponent(referenceComponent, (DataSpaceReferenceComponentType)referenceComponentType);
			}

			internal void Write(BinaryWriter writer)
			{
				writer.Write((uint)Type);
				CryptoUtilities.WriteUnicodeLpP4(ReferenceComponent, writer);
			}
		}
		#endregion Nested Type: DataSpaceReferenceComponent

		#region Nested Type: DataSpaceVersionsInfo

		private class DataSpaceVersionsInfo
		{
			public readonly string FeatureIdentifier;
			public readonly CryptoVersion ReaderVersion;
			public readonly CryptoVersion UpdaterVersion;
			public readonly CryptoVersion WriterVersion;

			public DataSpaceVersionsInfo(
				string featureIdentifier,
				CryptoVersion readerVersion,
				CryptoVersion updaterVersion,
				CryptoVersion writerVersion)
			{
				FeatureIdentifier = featureIdentifier;
				ReaderVersion = readerVersion;
				UpdaterVersion = updaterVersion;
				WriterVersion = writerVersion;
			}

			/// <summary>
			/// Field order is feature name, then reader, updater and writer versions, the same
			/// order Write uses.
			/// </summary>
			public static DataSpaceVersionsInfo Read(BinaryReader reader)
			{
				var featureIdentifier = CryptoUtilities.ReadUnicodeLpP4(reader);
				var readerVersion = CryptoVersion.Read(reader);
				var updaterVersion = CryptoVersion.Read(reader);
				var writerVersion = CryptoVersion.Read(reader);
				return new DataSpaceVersionsInfo(featureIdentifier, readerVersion, updaterVersion, writerVersion);
			}

			public void Write(BinaryWriter writer)
			{
				CryptoUtilities.WriteUnicodeLpP4(FeatureIdentifier, writer);
				CryptoVersion readerVersion = ReaderVersion; readerVersion.Write(writer);
				CryptoVersion updaterVersion = UpdaterVersion; updaterVersion.Write(writer);
				WriterVersion.Write(writer);
			}
		}

		#endregion Nested Type: DataSpaceVersionsInfo
		#region Nested Type: EncryptionTransformInfo

		private class EncryptionTransformInfo
		{
			public readonly string EncryptionName;
			public readonly uint EncryptionBlockSize;
			public readonly uint CipherMode;

			public EncryptionTransformInfo(string encryptionName, uint encryptionBlockSize, uint cipherMode)
			{
				EncryptionName = encryptionName;
				EncryptionBlockSize = encryptionBlockSize;
				CipherMode = cipherMode;
			}

			/// <summary>
			/// The block size and cipher mode are present only when the name read is null-free;
			/// with a null name, both stay 0. A trailing 32-bit value is read and discarded.
			/// </summary>
			public static EncryptionTransformInfo Read(BinaryReader reader, IRMDSTransformInfo transformInfo)
			{
				string encryptionName = CryptoUtilities.ReadUTF8LpP4(reader);
				uint encryptionBlockSize = 0;
				uint cipherMode = 0;
				if (encryptionName != null)
				{
					encryptionBlockSize = reader.ReadUInt32(); // EncryptionBlockSize
					cipherMode = reader.ReadUInt32(); // CipherMode
				}
				reader.ReadUInt32(); // cbMarshalledStream
				return new EncryptionTransformInfo(encryptionName, encryptionBlockSize, cipherMode);
			}

			/// <summary>
			/// Mirrors Read: the two numbers are written only for a non-null name. The trailing
			/// 32-bit slot is always written as 4, and Read discards it.
			/// </summary>
			public void Write(BinaryWriter writer)
			{
				CryptoUtilities.WriteUTF8LpP4(EncryptionName, writer);
				if (EncryptionName != null)
				{
					writer.Write(EncryptionBlockSize);
					writer.Write(CipherMode);
				}
				writer.Write(0x00000004u);
			}
		}

		#endregion Nested Type: EncryptionTransformInfo
		#region Nested Type: ExtensibilityHeader

		private class ExtensibilityHeader
		{
			public readonly uint Length;

			public ExtensibilityHeader(uint length)
			{
				Length = length;
			}

			public static ExtensibilityHeader Read(BinaryReader reader)
			{
				uint length = reader.ReadUInt32();
				return new ExtensibilityHeader(length);
			}
			public void Write(BinaryWriter writer)
			{
				writer.Write(Length);
			}
		}

		#endregion Nested Type: ExtensibilityHeader
		#region Nested Type: IRMDSTransformInfo

		/// <summary>
		/// Read can skip the extensibility header and license string, leaving them null; this is
		/// how ReadPrimary tries its alternative layouts.
		/// </summary>
		private class IRMDSTransformInfo
		{
			public readonly TransformInfoHeader TransformInfoHeader;
			public readonly ExtensibilityHeader ExtensibilityHeader;
			public readonly string XrMLLicenseS;

			public IRMDSTransformInfo(TransformInfoHeader transformInfoHeader, ExtensibilityHeader extensibilityHeader, string xrMLLicenseS)
			{
				TransformInfoHeader = transformInfoHeader;
				ExtensibilityHeader = extensibilityHeader;
				XrMLLicenseS = xrMLLicenseS;
			}

			public static IRMDSTransformInfo Read(BinaryReader reader, bool readExtensibilityHeader, bool readXrMLLicenseS)
			{
				var transformInfoHeader = TransformInfoHeader.Read(reader);
				var extensibilityHeader = readExtensibilityHeader ? ExtensibilityHeader.Read(reader) : null;
				string xrMLLicenseS = readXrMLLicenseS ? CryptoUtilities.ReadUTF8LpP4(reader) : null;
				return new IRMDSTransformInfo(transformInfoHeader, extensibilityHeader, xrMLLicenseS);
			}

			/// <summary>
			/// Unlike Read, Write always emits both optional fields, so ExtensibilityHeader must be
			/// non-null here.
			/// </summary>
			public void Write(BinaryWriter writer)
			{
				TransformInfoHeader.Write(writer);
				ExtensibilityHeader.Write(writer);
				CryptoUtilities.WriteUTF8LpP4(XrMLLicenseS, writer);
			}
		}

		#endregion Nested Type: IRMDSTransformInfo
		#region Nested Type: TransformInfoHeader

		private class TransformInfoHeader
		{
			public const uint TransformTypeValue = 1;
			public readonly uint TransformType;
			public readonly string TransformId;
			public readonly string TransformName;
			public readonly CryptoVersion ReaderVersion;
			public readonly CryptoVersion UpdaterVersion;
			public readonly CryptoVersion WriterVersion;

			public TransformInfoHeader(uint transformType, string transformId, string transformName, CryptoVersion readerVersion, CryptoVersion updaterVersion, CryptoVersion writerVersion)
			{
				TransformType = transformType;
				TransformId = transformId;
				TransformName = transformName;
				ReaderVersion = readerVersion;
				UpdaterVersion = updaterVersion;
				WriterVersion = writerVersion;
			}

			/// <summary>
			/// The stored header length is discarded; the fields are read in the fixed order Write
			/// produces.
			/// </summary>
			public static TransformInfoHeader Read(BinaryReader reader)
			{
				reader.ReadUInt32(); // header length
				uint transformType = reader.ReadUInt32();
				string transformId = CryptoUtilities.ReadUnicodeLpP4(reader);
				string transformName = CryptoUtilities.ReadUnicodeLpP4(reader);
				var readerVersion = CryptoVersion.Read(reader);
				var updaterVersion = CryptoVersion.Read(reader);
				var writerVersion = CryptoVersion.Read(reader);
				return new TransformInfoHeader(transformType, transformId, transformName, readerVersion, updaterVersion, writerVersion);
			}

			public void Write(BinaryWriter writer)
			{
				// The backfilled header length covers only the length field, the type and the
				// identifier, not the name or versions written after it. The position is moved
				// back to the end so the remaining fields follow the identifier.
				long transformInfoHeaderLengthOffset = writer.BaseStream.Position;
				writer.Write(0u); // write dummy data - back filled below with actual value at end of method
				writer.Write(TransformType);
				CryptoUtilities.WriteUnicodeLpP4(TransformId, writer);
				long currentPosition = writer.BaseStream.Position;
				writer.BaseStream.Position = transformInfoHeaderLengthOffset;
				writer.Write((uint)(currentPosition - transformInfoHeaderLengthOffset));
				writer.BaseStream.Position = currentPosition;
				CryptoUtilities.WriteUnicodeLpP4(TransformName, writer);
				CryptoVersion readerVersion = ReaderVersion; readerVersion.Write(writer);
				CryptoVersion updaterVersion = UpdaterVersion; updaterVersion.Write(writer);
				WriterVersion.Write(writer);
			}
		}

		#endregion Nested Type: TransformInfoHeader
	}
}
