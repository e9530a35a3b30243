/*
 * Round-trips package bytes through OleDataSpaces encryption into an OpenMcdf compound file and
 * back, and round-trips property values through VariantUtilities. Encrypt writes the fixed Package
 * bytes through the writer callback. Decrypt wraps TryDecrypt with two failure callbacks that both
 * throw, so a wrong password surfaces as an exception, while a false result means TryDecrypt
 * declined without calling either of them. The shared MemoryStream is rewound to position 0 before
 * each decryption, because the same file is read several times.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Infragistics.Documents.Core;
using Infragistics.Documents.Core.MsoCrypto;
using OpenMcdf;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class OleDataSpacesTests
    {
        /// <summary>
        /// Plaintext of 10000 bytes where byte i is i*7 mod 251: bytes 0, 1 and 2 are 0, 7 and 14,
        /// and byte 36 is 252 mod 251 = 1. No byte ever exceeds 250.
        /// </summary>
        private static readonly byte[] Package = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7 % 251)).ToArray();

        [Theory]
        [InlineData(true, new byte[] { 4, 0, 4, 0, 0x40, 0, 0, 0 })]
        [InlineData(false, new byte[] { 4, 0, 2, 0, 0x24, 0, 0, 0 })]
        public void A_package_encrypted_with_a_password_decrypts_with_it_and_not_with_another(bool agile, byte[] infoStart)
        {
            var mode = agile ? OleDataSpacesEncryptionMode.Agile : OleDataSpacesEncryptionMode.Standard;
            MemoryStream file = Encrypt(mode, "Truss-1");

            // LeaveOpen keeps the MemoryStream usable after the compound file is disposed, so the
            // same stream can be rewound and decrypted below.
            using (var root = RootStorage.Open(file, StorageModeFlags.LeaveOpen))
            {
                Storage dataSpaces = root.OpenStorage("\u0006DataSpaces");
                Assert.True(dataSpaces.ContainsEntry("Version"));
                Assert.True(dataSpaces.ContainsEntry("DataSpaceMap"));
                Assert.True(dataSpaces.OpenStorage("DataSpaceInfo").ContainsEntry("StrongEncryptionDataSpace"));
                Assert.True(dataSpaces.OpenStorage("TransformInfo").OpenStorage("StrongEncryptionTransform").ContainsEntry("\x6Primary"));
                byte[] info = new byte[8];
                root.OpenStream("EncryptionInfo").ReadExactly(info);
                // The first eight bytes of EncryptionInfo must equal the header given for the mode
                // by the InlineData rows.
                Assert.Equal(infoStart, info);
                // Skips the first eight bytes of EncryptedPackage and compares the following bytes
                // with the plaintext; they must differ, so the package is not stored as written.
                Assert.NotEqual(Package, Read(root.OpenStream("EncryptedPackage")).Skip(8).Take(Package.Length));
            }

            byte[] loaded = null;
            file.Position = 0;
            // The load callback checks that the detected mode is the one used to encrypt, then
            // copies the decrypted stream out for the comparison below.
            Assert.True(Decrypt(file, "Truss-1", (s, m) => { Assert.Equal(mode, m); loaded = Read(s); }));
            Assert.Equal(Package, loaded);

            file.Position = 0;
            // A wrong password must reach the first failure callback, which throws
            // DocumentEncryptedException, and load must not run.
            Assert.Throws<DocumentEncryptedException>(() => Decrypt(file, "Truss-2", (s, m) => Assert.Fail("loaded")));
        }

        [Fact]
        public void A_tampered_package_fails_the_integrity_check_and_a_plain_package_is_not_decrypted()
        {
            MemoryStream file = Encrypt(OleDataSpacesEncryptionMode.Agile, "Truss-1");
            using (var root = RootStorage.Open(file, StorageModeFlags.LeaveOpen))
            using (CfbStream package = root.OpenStream("EncryptedPackage"))
            {
                package.Position = 100;
                // Flips the lowest bit of the byte at offset 100 of the encrypted stream and
                // writes it back in place; for example, 0x3C would become 0x3D.
                int b = package.ReadByte();
                package.Position = 100;
                package.WriteByte((byte)(b ^ 1));
            }

            file.Position = 0;
            // Both failure callbacks throw, so a false result here means the integrity check
            // rejected the data without calling load or either failure callback.
            Assert.False(Decrypt(file, "Truss-1", (s, m) => Assert.Fail("loaded")));

            // an unencrypted package (a zip) is left to the ordinary loader
            var zip = new MemoryStream(new byte[] { 0x50, 0x4B, 3, 4, 20, 0, 0, 0 });
            Assert.False(Decrypt(zip, "Truss-1", (s, m) => Assert.Fail("loaded")));
            // The zip stream must be left at position 0, so that the ordinary loader can read it
            // from the start.
            Assert.Equal(0, zip.Position);
        }

        [Fact]
        public void Property_values_of_each_variant_type_read_back_as_written()
        {
            // One value of each kind, written in turn. The list includes null and object arrays
            // whose elements are of one type or of mixed types.
            object[] values =
            {
                true, -5, (sbyte)-6, (short)-7, 1L << 40, (byte)200, (ushort)60000, 4000000000u, ulong.MaxValue,
                1.5f, Math.PI, 12.34m, new DateTime(2024, 5, 6, 7, 8, 9), "Dachbinder T1", null,
                new object[] { 1, 2, 3 }, new object[] { "a", "bc" }, new object[] { 7, "mixed", 2.5 },
            };
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            long[] offsets = new long[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Records where each value starts, because values are read back by seeking to
                // these offsets rather than in sequence.
                offsets[i] = stream.Position;
                VariantUtilities.WriteVariant(writer, Encoding.UTF8, values[i]);
                if (values[i] is Array == false)
                    Assert.Equal(0, stream.Position % 4); // values other than vectors are padded to 4 bytes
            }

            var reader = new BinaryReader(stream);
            for (int i = 0; i < values.Length; i++)
            {
                stream.Position = offsets[i];
                // Assert.Equal compares object arrays element by element, so a vector reads back
                // as equal when its items match in order and type.
                Assert.Equal(values[i], VariantUtilities.ReadVariant(reader, Encoding.UTF8));
            }
        }

        private static MemoryStream Encrypt(OleDataSpacesEncryptionMode mode, string password)
        {
            var file = new MemoryStream();
            // The password is passed as UTF-16 little-endian bytes through Encoding.Unicode.
            // Decrypt encodes it the same way, so the two helpers must stay in step.
            OleDataSpaces.Encrypt(file, mode, Encoding.Unicode.GetBytes(password), s => s.Write(Package));
            return file;
        }

        private static bool Decrypt(Stream file, string password, Action<Stream, OleDataSpacesEncryptionMode> load)
        {
            // The second failure callback throws NotSupportedException, which no test expects, so
            // reaching it fails the test.
            return OleDataSpaces.TryDecrypt(file, () => Encoding.Unicode.GetBytes(password), load,
                () => throw new DocumentEncryptedException(), () => throw new NotSupportedException());
        }

        private static byte[] Read(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }
    }
}
