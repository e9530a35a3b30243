using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Excel;

namespace Infragistics.Documents.Core
{
    internal static class Utilities
    {
        #region Constants

        /// <summary>
        /// 12700 EMUs and 20 twips per point give 635 EMUs per twip, the ratio used by EMUToTwips
        /// and TwipsToEMU.
        /// </summary>
        private const double EMUsPerPoint = 12700d;
        private const double TwipsPerPoint = 20d;

        public const RegexOptions RegexOptionsCompiled = RegexOptions.Compiled;

        #endregion Constants

        #region Methods

        /// <summary>
        /// Pads a message in the MD4 way so its length becomes a multiple of 64 bytes: a 0x80 byte,
        /// zeros up to 56 bytes mod 64, then the 64-bit bit length from BitConverter, which follows
        /// machine byte order. For 3 bytes: bitLength 24, paddingBits 424, paddingBytes 53, so the
        /// result is 64 bytes with the length at offset 56.
        /// </summary>
        internal static byte[] AppendDataForMD4(byte[] data)
        {
            ulong bitLength = (ulong)data.Length * 8;
            int paddingLength = (int)(bitLength % 512);
            // A length at or past 448 bits mod 512 needs a further block; at exactly 448 the
            // padding is a full 512 bits.
            int paddingBits = paddingLength < 448
                ? 448 - paddingLength
                : 960 - paddingLength;

            int paddingBytes = paddingBits / 8;
            byte[] result = new byte[data.Length + paddingBytes + 8];
            Buffer.BlockCopy(data, 0, result, 0, data.Length);
            // paddingBytes counts this marker byte; the rest of the padding stays at the array's
            // default zeros.
            result[data.Length] = 0x80;
            Buffer.BlockCopy(BitConverter.GetBytes(bitLength), 0, result, data.Length + paddingBytes, 8);
            return result;
        }

        public static byte[] ComputeMD5Hash(byte[] data)
        {
            return MD5.Create().ComputeHash(data);
        }

        /// <summary>
        /// Returns the exception rather than throwing it, so a caller writes throw with it; T only
        /// supplies the type name placed in the message next to the rejected value.
        /// </summary>
        public static FormatException CreateFormatException<T>(string value)
        {
            return new FormatException(GetString("LE_FormatException_TypeError", typeof(T).Name, value));
        }

        /// <summary>
        /// Loading opens the package read-only over the existing stream; saving uses
        /// FileMode.Create with read-write access so a new package is written into the stream.
        /// </summary>
        public static IPackage CreatePackage(Stream stream, bool isLoading)
        {
            if (isLoading)
            {
                return new PackageWrapper(System.IO.Packaging.Package.Open(stream, FileMode.Open, FileAccess.Read));
            }
            else
            {
                return new PackageWrapper(System.IO.Packaging.Package.Open(stream, FileMode.Create, FileAccess.ReadWrite));
            }
        }

        /// <summary>
        /// Splits an Escher color property into one of four outputs, chosen by its top byte:
        /// palette index (low 16 bits), scheme index (low 8 bits), system color (low 24 bits), or
        /// an RGB color with red in the low byte for any other top byte, including 0. All outputs
        /// stay null when colorPropertyValue is null. Alpha comes from the 16.16 opacity property,
        /// so 0x00008000 (0.5) gives 127.5, rounded to 128; without it alpha is 255.
        /// </summary>
        public static void DecodeEscherColor(uint? colorPropertyValue, uint? opacityPropertyValue, out System.Windows.Media.Color? argbValue, out byte? schemeIndex, out EscherSysIndex? systemColorValue, out short? paletteIndex)
        {
            argbValue = null;
            schemeIndex = null;
            systemColorValue = null;
            paletteIndex = null;
            if (colorPropertyValue == null)
            {
                return;
            }

            byte alpha = 255;
            if (opacityPropertyValue != null)
            {
                float opacityValue = Utilities.DecodeFixedPoint16_16Value(opacityPropertyValue.Value);
                alpha = (byte)Utilities.MidpointRoundingAwayFromZero((float)opacityValue * 255);
            }

            var propValue = colorPropertyValue.Value;

            var colorComponent = (byte)(propValue >> 24);
            // Top-byte values that are not one of the three handled members, such as PaletteRGB,
            // SystemRGB or combined flags, fall to the default RGB branch.
            ColorIndex componentType = (ColorIndex)colorComponent;
            switch (componentType)
            {
                case ColorIndex.PaletteIndex:
                    paletteIndex = (short)(propValue & 0xFFFF);
                    break;
                case ColorIndex.SchemeIndex:
                    schemeIndex = (byte)(propValue & 0xFF);
                    break;
                case ColorIndex.SysIndex:
                    systemColorValue = (EscherSysIndex)(propValue & 0xFFFFFF);
                    break;
                default:
                    byte red = (byte)(propValue & 0xFF);
                    byte green = (byte)((propValue & 0xFF00) >> 8);
                    byte blue = (byte)((propValue & 0xFF0000) >> 16);
                    argbValue = System.Windows.Media.Color.FromArgb(alpha, red, green, blue);
                    break;
            }
        }

        /// <summary>
        /// Reads a signed 16.16 fixed-point value: the high half is a two's-complement integer and
        /// the low half counts 1/65536ths added to it. 0x00018000 gives 1 + 0.5 = 1.5; 0xFFFF8000
        /// gives -1 + 0.5 = -0.5.
        /// </summary>
        public static float DecodeFixedPoint16_16Value(uint value)
        {
            short integralPart = (short)(value >> 16);
            ushort fractionPart = (ushort)(value & 0xFFFF);

            float result = integralPart + ((float)fractionPart / 65536);
            return result;
        }

        /// <summary>
        /// Reverse of DecodeEscherColor. When several inputs are set, the first non-null of
        /// argbValue, schemeIndex, systemColorValue and paletteIndex wins and the rest are ignored;
        /// both outputs stay null when all inputs are null.
        /// </summary>
        internal static void EncodeEscherColor(System.Windows.Media.Color? argbValue, byte? schemeIndex, EscherSysIndex? systemColorValue, short? paletteIndex, out uint? colorPropertyValue, out uint? opacityPropertyValue)
        {
            colorPropertyValue = null;
            opacityPropertyValue = null;
            if (argbValue != null)
            {
                // Packs as 0x00BBGGRR with a zero top byte, which DecodeEscherColor reads back
                // through its default RGB branch.
                colorPropertyValue = (uint)((argbValue.Value.B << 16) + (argbValue.Value.G << 8) + argbValue.Value.R);

                var alpha = argbValue.Value.A;
                // Opaque colors write no opacity property, matching the decoder's default alpha of
                // 255. Alpha 128 gives 128 / 255 ≈ 0.50196, encoded as fraction 32897 (0x8081),
                // which decodes back to 128.
                if (alpha != 255)
                {
                    var opacity = (double)alpha / 255;
                    opacityPropertyValue = EncodeFixedPoint16_16Value(opacity);
                }
            }
            else
            {
                if (schemeIndex != null)
                {
                    colorPropertyValue = ((uint)ColorIndex.SchemeIndex << 24) | schemeIndex.Value;
                }
                else
                {
                    if (systemColorValue != null)
                    {
                        colorPropertyValue = ((uint)ColorIndex.SysIndex << 24) | (uint)systemColorValue.Value;
                    }
                    else
                    {
                        if (paletteIndex != null)
                        {
                            // Casting through ushort keeps a negative short as its 16-bit pattern
                            // instead of sign-extending it into the top byte.
                            colorPropertyValue = ((uint)ColorIndex.PaletteIndex << 24) | (ushort)paletteIndex.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a 16.16 value from the truncated integral part and the fraction times 65536,
        /// rounded. For 1.25: integral 1, fraction 0.25 × 65536 = 16384, result 0x00014000.
        /// </summary>
        public static uint EncodeFixedPoint16_16Value(double value)
        {
            double truncatedValue = Truncate(value);
            short integralPart = (short)truncatedValue;
            truncatedValue = Math.Abs(value - Math.Truncate(value)) * 65536;
            ushort fractionPart = (ushort)Utilities.MidpointRoundingAwayFromZero(truncatedValue);
            uint result = (uint)((integralPart << 16) + fractionPart);
            return result;
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method, including evaluation of their
        /// arguments, are left out of callers compiled without the DEBUG symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugAssert(bool condition, string message = null)
        {
            if (ShouldDisableDebugMessages)
                return;
        }

        /// <summary>
        /// As with DebugAssert, the Conditional attribute drops calls from callers compiled without
        /// DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugFail(string message)
        {
            if (ShouldDisableDebugMessages)
                return;
        }

        /// <summary>
        /// Runs action on each element in enumeration order; the sequence is enumerated once and
        /// the first exception from action ends the loop.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (T element in sequence)
            {
                action(element);
            }
        }

        /// <summary>
        /// Divides by 635 EMUs per twip with no rounding, so 12700 EMUs gives 20 twips and 100 EMUs
        /// gives about 0.157.
        /// </summary>
        public static double EMUToTwips(long emuValue)
        {
            return emuValue * TwipsPerPoint / EMUsPerPoint;
        }

        public static Encoding EncodingGetEncoding(int codePage)
        {
            return Encoding.GetEncoding(codePage);
        }

        public static int EncodingGetCodePage(Encoding encoding)
        {
            return encoding.CodePage;
        }

        /// <summary>
        /// If reading WebName throws, the encoding is named by its numeric code page as text
        /// instead.
        /// </summary>
        public static string EncodingGetWebName(Encoding encoding)
        {
            try
            {
                return encoding.WebName;
            }
            catch
            {
                return EncodingGetCodePage(encoding).ToString();
            }
        }

        public static CultureInfo GetCultureInfo(int culture)
        {
            return CultureInfo.GetCultureInfo(culture);
        }

        /// <summary>
        /// Gives the value 0 to 15 of a hexadecimal digit in either case; every other character
        /// also yields 0, so it cannot be told from '0' without checking IsHexDigit first.
        /// </summary>
        public static int GetHexValue(char c)
        {
            if ('0' <= c && c <= '9')
            {
                return c - '0';
            }

            if ('a' <= c && c <= 'f')
            {
                return (c - 'a') + 10;
            }

            if ('A' <= c && c <= 'F')
            {
                return (c - 'A') + 10;
            }

            return 0;
        }

        public static string GetString(string name)
        {
            return SR.GetString(name);
        }

        public static string GetString(string name, params object[] args)
        {
            return SR.GetString(name, args);
        }

        public static bool IsHexDigit(char c)
        {
            return ('0' <= c && c <= '9') || ('a' <= c && c <= 'f') || ('A' <= c && c <= 'F');
        }

        /// <summary>
        /// Treats DBNull.Value, the database null marker, the same as a null reference.
        /// </summary>
        public static bool IsNullResolved(object value)
        {
            return value == null || ReferenceEquals(value, DBNull.Value);
        }

        /// <summary>
        /// Writes only while a debugger is attached and logging; otherwise the message is dropped.
        /// </summary>
        internal static void LogDebuggerError(string message, int level = 40, string category = "Global")
        {
            if (System.Diagnostics.Debugger.IsAttached
                && System.Diagnostics.Debugger.IsLogging())
            {
                System.Diagnostics.Debugger.Log(level, category, message);
            }
        }

        /// <summary>
        /// Uses MidpointRoundingAwayFromZero to round the value to 0 decimal places.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>Value rounded to 0 decimal places.</returns>
        public static float MidpointRoundingAwayFromZero(float value)
        {
            // Rounds through the double overload with 0 digits, so 2.5f becomes 3 and -2.5f
            // becomes -3.
            return (float)MidpointRoundingAwayFromZero((double)value, 0);
        }

        /// <summary>
        /// Uses MidpointRoundingAwayFromZero to round the value to 0 decimal places.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <returns>Value rounded to 0 decimal places.</returns>
        public static double MidpointRoundingAwayFromZero(double value)
        {
            return MidpointRoundingAwayFromZero(value, 0);
        }

        /// <summary>
        /// Uses MidpointRoundingAwayFromZero to round the value to the specified number of decimal places.
        /// </summary>
        /// <param name="value">The value to be rounded.</param>
        /// <param name="digits">The number of decimal places to round to.</param>
        public static double MidpointRoundingAwayFromZero(double value, int digits)
        {
            if (digits >= 0 && digits <= 15)
            {
                return Math.Round(value, digits, MidpointRounding.AwayFromZero);
            }
            else
            {
                double factor = Math.Pow(10, digits);

                // Math.Round only accepts 0 to 15 digits, so the rounding is performed manually.
                int sign = Math.Sign(value);
                // For digits -2 and 1250: factor 0.01, 12.5 + 0.5 = 13, truncated to 13, divided
                // back to 1300. A zero value has sign 0 and stays 0.
                var result = ((Truncate((value * factor) + (0.5 * sign))) / factor);
                return result;
            }
        }

        /// <summary>
        /// Bits shifted out at the top reappear at the bottom: 0x80000001 rotated by 1 gives
        /// 0x00000003. C# masks shift counts to five bits, so 0 and 32 both return source
        /// unchanged.
        /// </summary>
        public static uint RotateBitsLeft(uint source, int numberOfBits)
        {
            return (source >> (32 - numberOfBits)) | (source << numberOfBits);
        }

        /// <summary>
        /// For positive values rounds up to a multiple of multipleBase, leaving exact multiples
        /// alone: 10 with base 4 gives 10 + 3 - (9 % 4) = 12, and 8 gives 8 + 3 - 3 = 8.
        /// </summary>
        public static int RoundUpToMultiple(this int value, int multipleBase)
        {
            return value + (multipleBase - 1) - ((value - 1) % multipleBase);
        }

        /// <summary>
        /// Sorts the specified list.
        /// </summary>

        /// <typeparam name="T">Element type.</typeparam>/// <param name="list">List to be sorted.</param>/// <param name="comparer">Comparer used by sort operation.</param>
        internal static void SortMergeGeneric<T>(List<T> list, IComparer<T> comparer)
        {
            // Sorts a copy and then refills the list, so the same list instance ends up holding
            // its elements in sorted order.
            T[] arr = list.ToArray();
            SortMergeGeneric(arr, null, comparer);
            list.Clear();
            list.AddRange(arr);
        }

        internal static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer)
        {
            // Sorts indexes 0 to arr.Length - 1; an empty array gives ei = -1 and nothing moves.
            SortMergeGeneric(arr, tmpArr, comparer, 0, arr.Length - 1);
        }

        /// <summary>
        /// Stable merge sort of arr[si..ei]. The helper needs tmpArr to start with the same
        /// contents as arr, so a missing tmpArr is cloned, and a supplied one, which must be at
        /// least arr.Length long, is overwritten with the whole of arr. Afterwards tmpArr holds
        /// scratch data.
        /// </summary>
        internal static void SortMergeGeneric<T>(T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei)
        {
            if (arr == null)
            {
                throw new ArgumentNullException("arr");
            }

            if (comparer == null)
            {
                throw new ArgumentNullException("comparer");
            }

            // if tmpArr wan't supplied as parameter, create new one based upon source array

            if (tmpArr == null)
            {
                tmpArr = (T[])arr.Clone();
            }
            else
            {
                Array.Copy(arr, tmpArr, arr.Length);
            }

            SortMergeHelper(arr, tmpArr, comparer, si, ei);
        }

        /// <summary>
        /// Sorts arr[si..ei] given that tmpArr holds the same elements there. Each level sorts both
        /// halves into tmpArr, with arr as their scratch, then merges them back into arr; swapping
        /// roles keeps the precondition, since each half is untouched until its own call.
        /// </summary>
        private static void SortMergeHelper<T>(T[] arr, T[] tmpArr, IComparer<T> comparer, int si, int ei)
        {
            T v = default(T);
            T v2 = default(T);
            // ei - si < 6 means at most six elements; the insertion sort stops shifting once v is
            // not less than the earlier element, so equal elements keep their order.
            if (ei - si < 6)
            {
                for (int i = si + 1; i <= ei; i++)
                {
                    v = arr[i];
                    int j;
                    for (j = i; j > si; j--)
                    {
                        v2 = arr[j - 1];
                        if (comparer.Compare(v, v2) >= 0)
                        {
                            break;
                        }

                        arr[j] = v2;
                    }

                    if (i != j)
                    {
                        arr[j] = v;
                    }
                }

                return;
            }

            // sj ends the left half; for si 0 and ei 9 the halves are 0..4 and 5..9.
            int sj = (si + ei) / 2;
            SortMergeHelper(tmpArr, arr, comparer, si, sj);
            SortMergeHelper(tmpArr, arr, comparer, sj + 1, ei);

            // x walks the sorted left half and k the right half in tmpArr; each step writes the
            // chosen head into arr.
            int x = si;
            int k = sj + 1;

            // merge
            for (int i = si; i <= ei; i++)
            {
                if (x <= sj)
                {
                    v = tmpArr[x];
                }

                if (k <= ei)
                {
                    v2 = tmpArr[k];
                }

                // Takes the left element when the right half is used up or left ≤ right, so ties
                // keep left-half elements first and the sort stays stable. v or v2 may be stale
                // from a used-up half, but the x and k checks keep it from being chosen.
                if (k > ei || (x <= sj && comparer.Compare(v, v2) <= 0))
                {
                    arr[i] = v;
                    x++;
                }
                else
                {
                    arr[i] = v2;
                    k++;
                }
            }
        }

        /// <summary>
        /// Reads from the current position to the end and leaves the stream there; the result holds
        /// only the bytes actually read.
        /// </summary>
        public static byte[] StreamToArray(Stream stream)
        {
            if (stream.CanSeek)
            {
                // If the stream can be seeked to get its length, use
                // this information to preallocate the result array.
                var arrResult = new byte[stream.Length - stream.Position];
                int offset = 0;
                int cbChunk;
                // Read may return fewer bytes than asked, so it loops until the array is full or
                // Read returns 0.
                while (offset < arrResult.Length && (cbChunk = stream.Read(arrResult, offset, arrResult.Length - offset)) > 0)
                {
                    offset += cbChunk;
                }

                // If the stream ends before its reported length, the array is shrunk to the bytes
                // read.
                if (offset < arrResult.Length)
                {
                    Array.Resize(ref arrResult, offset);
                }

                return arrResult;
            }
            else
            {
                // If the stream cannot be seeked to get its length, we
                // read its contents in fixed-size chunks into a memory
                // stream until we hit the end of the stream.

                byte[] arrBuffer = new byte[16384];

                // Chunks of 16384 bytes are appended to a MemoryStream until Read returns 0.
                using (var memoryStream = new MemoryStream())
                {
                    int cbRead;
                    while ((cbRead = stream.Read(arrBuffer, 0, arrBuffer.Length)) > 0)
                    {
                        memoryStream.Write(arrBuffer, 0, cbRead);
                    }

                    return memoryStream.ToArray();
                }
            }
        }

        public static void Swap<T>(ref T value1, ref T value2)
        {
            T temp = value1;
            value1 = value2;
            value2 = temp;
        }

        public static double Truncate(double value)
        {
            return Math.Truncate(value);
        }

        /// <summary>
        /// Combines path with sourcePath as a URI base when sourcePath is given, then reads the
        /// whole resource through WebClient into a MemoryStream at position 0. Any exception, from
        /// building the URI or from the download, is swallowed and null is returned; resolvedPath
        /// is then null if the URI step failed, or the combined path if the download failed.
        /// </summary>
        public static Stream TryGetFileStream(string sourcePath, string path, out string resolvedPath)
        {
            resolvedPath = null;

            try
            {
                if (sourcePath == null)
                {
                    resolvedPath = path;
                }
                else
                {
                    resolvedPath = new Uri(new Uri(sourcePath, UriKind.RelativeOrAbsolute), path).OriginalString;
                }

                using (var webClient = new WebClient())
                {
                    return new MemoryStream(webClient.DownloadData(resolvedPath));
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Multiplies by 635 EMUs per twip and rounds half away from zero: 1.5 twips gives 952.5,
        /// rounded to 953.
        /// </summary>
        public static long TwipsToEMU(double twipsValue)
        {
            return (long)MidpointRoundingAwayFromZero(twipsValue / TwipsPerPoint * EMUsPerPoint);
        }

        public static void VerifyNotNull(object value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Bounds are inclusive; NaN fails both comparisons and throws. T only names the type in
        /// the message.
        /// </summary>
        public static void VerifyValueInRange<T>(double value, string paramName, double minValue, double maxValue)
        {
            if ((minValue <= value) && (value <= maxValue))
            {
                return;
            }

            string message = GetString("LE_ArgumentOutOfRangeException_ValueError", typeof(T).Name, minValue, maxValue);
            throw new ArgumentOutOfRangeException(paramName, value, message);
        }

        /// <summary>
        /// Returns FileStream.Name, or null when the stream is any other kind, such as a
        /// MemoryStream.
        /// </summary>
        public static string GetFileName(this Stream stream)
        {
            FileStream fileStream = stream as FileStream;
            if (fileStream == null)
            {
                return null;
            }

            return fileStream.Name;
        }

        /// <summary>
        /// Reads UTF-16LE two bytes at a time until a pair that is both zero; the terminator is
        /// consumed but not returned. A zero byte inside a character, as in 'A' (0x41 0x00), does
        /// not end the string. With no terminator ReadByte throws EndOfStreamException.
        /// </summary>
        public static string ReadNullTerminatedUnicodeString(this BinaryReader reader)
        {
            var buffer = new List<byte>();
            while (true)
            {
                byte b1 = reader.ReadByte();
                byte b2 = reader.ReadByte();

                if ((b1 == 0) && (b2 == 0))
                {
                    break;
                }

                buffer.Add(b1);
                buffer.Add(b2);
            }

            string result = Encoding.Unicode.GetString(buffer.ToArray());
            return result;
        }

        /// <summary>
        /// Maps cell types to their text without Enum.ToString; every value not listed gives "str".
        /// </summary>
        public static string ToStringFast(this ST_CellType cellType)
        {
            switch (cellType)
            {
                case ST_CellType.b:
                    return "b";
                case ST_CellType.d:
                    return "d";
                case ST_CellType.inlineStr:
                    return "inlineStr";
                case ST_CellType.n:
                    return "n";
                case ST_CellType.e:
                    return "e";
                case ST_CellType.s:
                    return "s";
                default:
                    return "str";
            }
        }

        /// <summary>
        /// Writes the UTF-16LE bytes with no length prefix, then two zero bytes, the format
        /// ReadNullTerminatedUnicodeString reads; a string holding '\0' would be cut there when
        /// read back.
        /// </summary>
        public static void WriteNullTerminatedUnicodeString(this BinaryWriter writer, string value)
        {
            writer.Write(Encoding.Unicode.GetBytes(value));

            writer.Write((byte)0);
            writer.Write((byte)0);
        }

        #endregion Methods

        #region Properties

        public static int CurrentCultureInfoLCID
        {
            get
            {
                return CultureInfo.CurrentCulture.LCID;
            }
        }

        /// <summary>
        /// Encoding.Default depends on the runtime: the system ANSI code page on .NET Framework,
        /// UTF-8 on .NET Core and later.
        /// </summary>
        public static Encoding EncodingDefault
        {
            get { return Encoding.Default; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether debug messages are disabled.
        /// </summary>
        public static bool ShouldDisableDebugMessages { get; set; }

        #endregion Properties
        #region Nested Types

        /// <summary>
        /// Values of the top byte of an Escher color property, read by DecodeEscherColor and
        /// written by EncodeEscherColor.
        /// </summary>
        private enum ColorIndex : byte
        {
            PaletteIndex = 0x01,
            PaletteRGB = 0x02,
            SystemRGB = 0x04,
            SchemeIndex = 0x08,
            SysIndex = 0x10
        }

        #endregion Nested Types
    }

    /// <summary>
    /// Lets type arguments be inferred from the items: Create(1, "a") gives ValueTuple&lt;int,
    /// string&gt;.
    /// </summary>
    internal class ValueTuple
    {
        public static ValueTuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
        {
            return new ValueTuple<T1, T2>(item1, item2);
        }
    }

    /// <summary>
    /// Immutable two-item value pair with item-by-item equality through each type's default
    /// equality comparer.
    /// </summary>
    internal struct ValueTuple<T1, T2> : IEquatable<ValueTuple<T1, T2>>
    {
        public readonly T1 Item1;
        public readonly T2 Item2;

        public ValueTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
        
        /// <summary>
        /// Compares item by item with the default comparers, so a null item equals only a null
        /// item.
        /// </summary>
        public bool Equals(ValueTuple<T1, T2> other)
        {
            return comparer1.Equals(Item1, other.Item1) && comparer2.Equals(Item2, other.Item2);
        }

        /// <summary>
        /// Returns false for null and for any object that is not a boxed pair with the same type
        /// arguments.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ValueTuple<T1, T2>))
            {
                return false;
            }

            return Equals((ValueTuple<T1, T2>)obj);
        }

        /// <summary>
        /// Shifts the first item's hash left by 5 and XORs in the second's, so swapping two
        /// equal-typed items usually changes the hash; a null item hashes to 0 through the default
        /// comparer.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = comparer1.GetHashCode(Item1) << 5;
            hashCode = hashCode ^ comparer2.GetHashCode(Item2);
            return hashCode;
        }

        public static bool operator ==(ValueTuple<T1, T2> left, ValueTuple<T1, T2> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ValueTuple<T1, T2> left, ValueTuple<T1, T2> right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Looked up once per closed generic type, so each comparison and hash reuses the same
        /// default comparer.
        /// </summary>
        private static readonly EqualityComparer<T1> comparer1 = EqualityComparer<T1>.Default;
        private static readonly EqualityComparer<T2> comparer2 = EqualityComparer<T2>.Default;
    }
}
