/*
 * Converts CLR values to and from typed property values in two layouts. The binary layout writes a
 * 32-bit type tag and then the value, and a vector is written as a count followed by its elements.
 * The XML layout uses docPropsVTypes elements: the read callbacks are registered on a part
 * manager, and the Save methods write the elements. When XML is read, the callbacks share state
 * only through the part manager's context stack: vector and variant elements push containers, and
 * scalar elements store their value into the nearest container, at the current element index.
 * RegisterVariantElementCallbacks must run before a part containing these elements is loaded, or
 * the elements are not turned into values.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;

using Infragistics.Documents.Core;
using Infragistics.Documents.Core.StructuredStorage.FileTypes;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.Core
{
    /// <summary>
    /// Stateless helpers. Every method works only on the reader, writer or part manager passed to
    /// it.
    /// </summary>
    internal static class VariantUtilities
    {
        /// <summary>
        /// Maps a value's runtime type to the tag WriteVariant writes. The checks run in order and
        /// the first match wins. Null gives Null, and any type not listed (for example char, Guid
        /// or byte[]) gives Unknown. Strings always map to LPSTR and never to LPWSTR, so they are
        /// written in the caller's encoding. DateTime maps to FileTime.
        /// </summary>
        internal static VariantType GetVariantType(object variant)
        {
            Array array = variant as Array;
            if (array != null)
            {
                // An empty array has no element to take a type from, so it becomes a vector of
                // Variant. Otherwise the first element's tag is the candidate base type.
                VariantType baseType = array.Length == 0 ? VariantType.Variant : GetVariantType(array.GetValue(0));

                for (int i = 1; i < array.Length; i++)
                {
                    VariantType elementType = GetVariantType(array.GetValue(i));

                    // Any element whose tag differs makes the whole vector Variant. For example,
                    // {1, 2L} gives I4 and then I8, so the result is Vector|Variant, and each
                    // element later carries its own tag. {1, 2, 3} stays Vector|I4.
                    if (elementType != baseType)
                    {
                        baseType = VariantType.Variant;
                        break;
                    }
                }

                // The Vector flag is OR'd onto the base tag, and ReadVariantType and
                // WriteVariantType mask it off again to find the element type.
                return VariantType.Vector | baseType;
            }
            else if (variant is bool)
                return VariantType.Bool;
            else if (variant is decimal)
                return VariantType.Decimal;
            else if (variant is DateTime)
                return VariantType.FileTime;
            else if (variant is int)
                return VariantType.I4;
            else if (variant is sbyte)
                return VariantType.I1;
            else if (variant is short)
                return VariantType.I2;
            else if (variant is long)
                return VariantType.I8;
            else if (variant is float)
                return VariantType.R4;
            else if (variant is double)
                return VariantType.R8;
            else if (variant is byte)
                return VariantType.UI1;
            else if (variant is ushort)
                return VariantType.UI2;
            else if (variant is uint)
                return VariantType.UI4;
            else if (variant is ulong)
                return VariantType.UI8;
            else if (variant is string)
                return VariantType.LPSTR;
            else if (variant == null)
                return VariantType.Null;
            else
                return VariantType.Unknown;
        }

        /// <summary>
        /// Reads a length-prefixed, NUL-terminated string and always consumes the whole declared
        /// length, even when the terminator comes earlier. For single-byte text the prefix is a
        /// byte count. For wide text it is a count of 2-byte characters, which includes the
        /// terminator.
        /// </summary>
        private static string ReadString(BinaryReader reader, Encoding encoding, bool isSingleByte)
        {
            int length = reader.ReadInt32();

            if (!isSingleByte)
            {
                // Wide character counts are rounded up to even before being turned into bytes, so
                // the field covers a multiple of 4 bytes. For example, 5 characters become 6,
                // which is 12 bytes. This matches the padding WriteString adds for wide strings.
                length += length % 2;
                length *= 2;
            }

            byte[] bytes = new byte[length];
            int actualLength;
            // actualLength ends as the number of text bytes, not counting the terminator. If no
            // terminator appears, every declared byte counts as text.
            for (actualLength = 0; actualLength < length; actualLength++)
            {
                byte nextByte = reader.ReadByte();
                // In single-byte mode the first zero byte ends the text. It has been consumed but
                // is not stored.
                if (isSingleByte && nextByte == 0)
                    break;

                bytes[actualLength] = nextByte;

                if (!isSingleByte)
                {
                    ++actualLength;
                    bytes[actualLength] = reader.ReadByte();
                    // In wide mode the terminator is a zero pair that starts on an even offset.
                    // The index is stepped back to the pair's first byte so neither terminator
                    // byte is decoded.
                    if (nextByte == 0 && bytes[actualLength] == 0)
                    {
                        --actualLength;
                        break;
                    }
                }
            }
            // Skips the bytes left after the terminator. Single-byte example: length 8 with "abc"
            // and a NUL stops at actualLength 3, then bytes 4 to 7 are skipped, giving 8 bytes in
            // total. Wide example: count 3 rounds to 8 bytes; "ab" ends at actualLength 4, then
            // bytes 6 and 7 are skipped. With no terminator, the start index is past length and
            // nothing is skipped.
            for (int i = actualLength + (isSingleByte ? 1 : 2); i < length; i++)
                reader.ReadByte();

            return encoding.GetString(bytes, 0, actualLength);
        }

        /// <summary>
        /// Reads a 32-bit tag and then the value it describes. A nested Variant element is read
        /// through this method as well.
        /// </summary>
        internal static object ReadVariant(BinaryReader reader, Encoding encoding)
        {
            VariantType type = (VariantType)reader.ReadInt32();

            return ReadVariantType(reader, type, encoding);
        }

        internal static object ReadVariantType(BinaryReader reader, VariantType type, Encoding encoding)
        {
            // A vector has a 32-bit count, then its elements with no tag of their own, all of the
            // base type. The exception is a base type of Variant: each element is then read
            // through ReadVariant with its own tag. The result is always an object[] whatever the
            // base type, and a count of 0 gives an empty array.
            if ((type & VariantType.Vector) == VariantType.Vector)
            {
                VariantType baseType = type & ~VariantType.Vector;
                int elementCount = reader.ReadInt32();
                object[] value = new object[elementCount];
                for (int i = 0; i < elementCount; i++)
                    value[i] = ReadVariantType(reader, baseType, encoding);
                return value;
            }

            // A tag not handled here, such as Unknown, falls through to the null at the end
            // without consuming any bytes.
            switch (type)
            {
                case VariantType.Bool:
                    return reader.ReadBoolean();
                case VariantType.CLSID:
                    // A CLSID is 16 raw bytes passed to the Guid byte-array constructor.
                    return new Guid(reader.ReadBytes(16));
                case VariantType.Decimal:
                    return reader.ReadDecimal();
                case VariantType.Empty:
                    return null;
                case VariantType.FileTime:
                    // The 64-bit value is a Windows file time. DateTime.FromFileTime converts it
                    // to local time, and ToFileTime in WriteVariantType converts back.
                    return DateTime.FromFileTime(reader.ReadInt64());
                case VariantType.I1:
                    return reader.ReadSByte();
                case VariantType.I2:
                    return reader.ReadInt16();
                case VariantType.I4:
                case VariantType.INT:
                    return reader.ReadInt32();
                case VariantType.I8:
                    return reader.ReadInt64();
                case VariantType.LPSTR:
                    // An LPSTR is read as single-byte text unless the caller's encoding equals
                    // Encoding.Unicode, in which case it is read as wide text.
                    return ReadString(reader, encoding, !encoding.Equals(Encoding.Unicode));
                case VariantType.LPWSTR:
                    return ReadString(reader, Encoding.Unicode, false);
                case VariantType.BLOB:
                    // A BLOB is a 32-bit byte count followed by that many bytes, returned as a
                    // byte[].
                    int length = reader.ReadInt32();
                    return reader.ReadBytes(length);
                case VariantType.Null:
                    return null;
                case VariantType.R4:
                    return reader.ReadSingle();
                case VariantType.R8:
                    return reader.ReadDouble();
                case VariantType.UI1:
                    return reader.ReadByte();
                case VariantType.UI2:
                    return reader.ReadUInt16();
                case VariantType.UI4:
                case VariantType.UINT:
                    return reader.ReadUInt32();
                case VariantType.UI8:
                    return reader.ReadUInt64();
                case VariantType.Variant:
                    return ReadVariant(reader, encoding);
            }

            // Reached only by tags the switch does not list.
            return null;
        }

        /// <summary>
        /// Writes the length prefix and NUL-terminated bytes that ReadString expects. Text is
        /// treated as wide only when the encoding equals Encoding.Unicode.
        /// </summary>
        private static void WriteString(BinaryWriter writer, Encoding encoding, string value, bool alignStringLengthBy4Bytes)
        {
            bool isWide = encoding.Equals(Encoding.Unicode);
            byte[] bytes = encoding.GetBytes(value);
            // The count includes the terminator. It is a byte count for single-byte text and a
            // character count for wide text. For example, "ab" gives 3 in both cases.
            int length = (isWide ? bytes.Length / 2 : bytes.Length) + 1;
            // Only the length field is rounded, through RoundUpToMultiple, and the bytes written
            // here stay at text plus one NUL. For "ab" the field says 4 but 3 bytes follow. The
            // zero padding WriteVariant adds after the value fills the gap when the value starts
            // on a 4-byte boundary.
            if (alignStringLengthBy4Bytes && !isWide)
                length = length.RoundUpToMultiple(4);
            writer.Write(length);
            writer.Write(bytes);
            writer.Write((byte)0);
            if (isWide)
                writer.Write((byte)0);
            // An odd wide count gets one more zero character so the byte total is a multiple of 4.
            // For "ab" that is 4 text bytes, 2 for the NUL and 2 of padding, 8 in all, which is
            // what ReadString reads for a count of 3.
            if (isWide && length % 2 != 0)
                writer.Write((short)0);
        }

        /// <summary>
        /// Defaults to 4-byte alignment, which also rounds single-byte string lengths.
        /// </summary>
        internal static void WriteVariant(BinaryWriter writer, Encoding encoding, object value)
        {
            WriteVariant(writer, encoding, value, true);
        }

        internal static void WriteVariant(BinaryWriter writer, Encoding encoding, object value, bool alignBy4Bytes)
        {
            // The tag comes only from the value's runtime type, so an unlisted type is written as
            // an Unknown tag with no value bytes.
            VariantType type = GetVariantType(value);

            writer.Write((int)type);

            WriteVariantType(writer, type, encoding, value, alignBy4Bytes);

            // Pads with zero bytes until the stream position is a multiple of 4. Vectors are never
            // padded here.
            if (alignBy4Bytes && (type & VariantType.Vector) == 0)
            {
                while (writer.BaseStream.Position % 4 != 0)
                    writer.Write((byte)0);
            }
        }

        /// <summary>
        /// The value must have exactly the CLR type the tag implies, because the unbox casts are
        /// exact. For example, a long passed with I4 throws InvalidCastException. Tags missing from
        /// the switch write nothing after any tag the caller wrote.
        /// </summary>
        internal static void WriteVariantType(BinaryWriter writer, VariantType type, Encoding encoding, object value, bool alignStringLengthBy4Bytes)
        {
            if ((type & VariantType.Vector) == VariantType.Vector)
            {
                VariantType baseType = type & ~VariantType.Vector;
                Array array = (Array)value;
                int count = array.Length;
                // The count goes first so ReadVariantType can size its array before reading the
                // elements.
                writer.Write(count);
                for (int i = 0; i < count; i++)
                    WriteVariantType(writer, baseType, encoding, array.GetValue(i), false);

                return;
            }

            switch (type)
            {
                case VariantType.Bool:
                    writer.Write((bool)value);
                    break;
                case VariantType.Decimal:
                    writer.Write((decimal)value);
                    break;
                case VariantType.Empty:
                    // Empty writes a 4-byte zero here. ReadVariantType returns null for Empty
                    // without reading any bytes.
                    writer.Write((int)0);
                    break;
                case VariantType.FileTime:
                    writer.Write(((DateTime)value).ToFileTime());
                    break;
                case VariantType.I1:
                    writer.Write((sbyte)value);
                    break;
                case VariantType.I2:
                    writer.Write((short)value);
                    break;
                case VariantType.I4:
                case VariantType.INT:
                    writer.Write((int)value);
                    break;
                case VariantType.I8:
                    writer.Write((long)value);
                    break;
                case VariantType.LPSTR:
                    WriteString(writer, encoding, (string)value, alignStringLengthBy4Bytes);
                    break;
                case VariantType.LPWSTR:
                    WriteString(writer, Encoding.Unicode, (string)value, alignStringLengthBy4Bytes);
                    break;
                case VariantType.Null:
                    // Null has only its tag and no value bytes.
                    break;
                case VariantType.R4:
                    writer.Write((float)value);
                    break;
                case VariantType.R8:
                    writer.Write((double)value);
                    break;
                case VariantType.UI1:
                    writer.Write((byte)value);
                    break;
                case VariantType.UI2:
                    writer.Write((ushort)value);
                    break;
                case VariantType.UI4:
                case VariantType.UINT:
                    writer.Write((uint)value);
                    break;
                case VariantType.UI8:
                    writer.Write((ulong)value);
                    break;
                case VariantType.Variant:
                    // A nested Variant writes its own tag through WriteVariant. The
                    // string-alignment flag is passed on as that call's padding flag.
                    WriteVariant(writer, encoding, value, alignStringLengthBy4Bytes);
                    break;
            }
        }

        #region VariantTypes

        /// <summary>
        /// Pattern shared by every scalar Load callback: find the nearest IVariantValueContainer on
        /// the context stack and ignore the element if there is none. Then read the typed value and
        /// store it at the reader's current element index. The cy element is read with the same
        /// decimal reader as the decimal element.
        /// </summary>
        private static void LoadCyElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            decimal value;
            OfficeDocumentDocPropsVTypes.ReadDecimalElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadDecimalElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            decimal value;
            OfficeDocumentDocPropsVTypes.ReadDecimalElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadI1Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            sbyte value;
            OfficeDocumentDocPropsVTypes.ReadI1Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadI2Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            short value;
            OfficeDocumentDocPropsVTypes.ReadI2Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadI4Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            int value;
            OfficeDocumentDocPropsVTypes.ReadI4Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadI8Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            long value;
            OfficeDocumentDocPropsVTypes.ReadI8Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        /// <summary>
        /// The int element is read into an int, and the I4 callback does the same.
        /// </summary>
        private static void LoadIntElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            int value;
            OfficeDocumentDocPropsVTypes.ReadIntElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadLpstrElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            string value;
            OfficeDocumentDocPropsVTypes.ReadLpstrElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadLpwstrElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            string value;
            OfficeDocumentDocPropsVTypes.ReadLpwstrElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadR4Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            float value;
            OfficeDocumentDocPropsVTypes.ReadR4Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadR8Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            double value;
            OfficeDocumentDocPropsVTypes.ReadR8Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadUI1Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            byte value;
            OfficeDocumentDocPropsVTypes.ReadUI1Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadUI2Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            ushort value;
            OfficeDocumentDocPropsVTypes.ReadUI2Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadUI4Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            uint value;
            OfficeDocumentDocPropsVTypes.ReadUI4Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        private static void LoadUI8Element(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            ulong value;
            OfficeDocumentDocPropsVTypes.ReadUI8Element(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        /// <summary>
        /// The uint element is read into a uint, and the UI4 callback does the same.
        /// </summary>
        private static void LoadUIntElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            uint value;
            OfficeDocumentDocPropsVTypes.ReadUIntElement(partManager, out value);

            container.SetValue(value, partManager.XmlReadManager.CurrentElementIndex);
        }

        /// <summary>
        /// Stands in for one slot of a parent container while a variant element's child is loaded,
        /// so the child's value lands in the variant's position.
        /// </summary>
        private class VariantPlaceholder : IVariantValueContainer
        {
            private readonly IVariantValueContainer _container;
            private readonly int _indexInContainer;

            public VariantPlaceholder(IVariantValueContainer container, int indexInContainer)
            {
                _container = container;
                _indexInContainer = indexInContainer;
            }

            void IVariantValueContainer.SetValue(object value, int index)
            {
                // The index the child reports is ignored and the variant's own index is used
                // instead. For example, a variant at vector position 2 whose child reports index 0
                // still fills slot 2.
                _container.SetValue(value, _indexInContainer);
            }
        }

        /// <summary>
        /// Pushes a placeholder that a following scalar callback will find as its nearest
        /// container. Without an enclosing container the variant element is ignored.
        /// </summary>
        private static void LoadVariantElement(XmlPartManagerBase partManager)
        {
            IVariantValueContainer container = partManager.ContextStack.Get<IVariantValueContainer>();

            if (container == null)
                return;

            var placeholder = new VariantPlaceholder(container, partManager.XmlReadManager.CurrentElementIndex);
            partManager.ContextStack.Push(placeholder);
        }

        /// <summary>
        /// Reads the vector's declared base type and size, then pushes a CT_Vector of that size
        /// onto the context stack so later element callbacks can find it there. The size is read as
        /// uint and cast to int for the constructor.
        /// </summary>
        private static void LoadVectorElement(XmlPartManagerBase partManager)
        {
            ST_VectorBaseType baseType;
            uint size;
            OfficeDocumentDocPropsVTypes.ReadVectorElement(partManager, out baseType, out size);

            var vector = new CT_Vector((int)size, baseType);

            partManager.ContextStack.Push(vector);
        }

        /// <summary>
        /// Registers one load callback for each docPropsVTypes element name, keyed by
        /// namespace-qualified name.
        /// </summary>
        public static void RegisterVariantElementCallbacks(XmlPartManagerBase partManager)
        {
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/cy", LoadCyElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/decimal", LoadDecimalElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/i1", LoadI1Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/i2", LoadI2Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/i4", LoadI4Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/i8", LoadI8Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/int", LoadIntElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/lpstr", LoadLpstrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/lpwstr", LoadLpwstrElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/r4", LoadR4Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/r8", LoadR8Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/ui1", LoadUI1Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/ui2", LoadUI2Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/ui4", LoadUI4Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/ui8", LoadUI8Element);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/uint", LoadUIntElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/variant", LoadVariantElement);
            partManager.RegisterOnElementLoadedCallback("http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes/vector", LoadVectorElement);
        }

        #endregion VariantTypes

        /// <summary>
        /// Writes one scalar element for value. Whichever branch runs starts the element, and the
        /// WriteEndElement after the chain closes it. Null, and types not listed such as bool or
        /// DateTime, return early with nothing written and no end element. Strings are tested first
        /// and always go out as lpstr.
        /// </summary>
        public static void SaveValue(XmlPartManagerBase partManager, object value)
        {
            string stringValue = value as string;
            if (stringValue != null)
                OfficeDocumentDocPropsVTypes.WriteLpstrElement(partManager, stringValue);
            else if (value is int)
                OfficeDocumentDocPropsVTypes.WriteI4Element(partManager, (int)value);
            else if (value is sbyte)
                OfficeDocumentDocPropsVTypes.WriteI1Element(partManager, (sbyte)value);
            else if (value is short)
                OfficeDocumentDocPropsVTypes.WriteI2Element(partManager, (short)value);
            else if (value is long)
                OfficeDocumentDocPropsVTypes.WriteI8Element(partManager, (long)value);
            else if (value is byte)
                OfficeDocumentDocPropsVTypes.WriteUI1Element(partManager, (byte)value);
            else if (value is ushort)
                OfficeDocumentDocPropsVTypes.WriteUI2Element(partManager, (ushort)value);
            else if (value is uint)
                OfficeDocumentDocPropsVTypes.WriteUI4Element(partManager, (uint)value);
            else if (value is ulong)
                OfficeDocumentDocPropsVTypes.WriteUI8Element(partManager, (ulong)value);
            else if (value is float)
                OfficeDocumentDocPropsVTypes.WriteR4Element(partManager, (float)value);
            else if (value is double)
                OfficeDocumentDocPropsVTypes.WriteR8Element(partManager, (double)value);
            else if (value is decimal)
                OfficeDocumentDocPropsVTypes.WriteDecimalElement(partManager, (decimal)value);
            else
                return;

            partManager.XmlWriteManager.WriteEndElement();
        }

        /// <summary>
        /// Wraps the value in a variant element. If SaveValue writes nothing, the variant element
        /// is left empty.
        /// </summary>
        public static void SaveVariant(XmlPartManagerBase partManager, object value)
        {
            OfficeDocumentDocPropsVTypes.WriteVariantElement(partManager);
            SaveValue(partManager, value);
            partManager.XmlWriteManager.WriteEndElement();
        }

        /// <summary>
        /// Writes the vector element with its base type and element count. Each element is wrapped
        /// in its own variant element when the base type is variant, and written bare otherwise.
        /// </summary>
        public static void SaveVector(XmlPartManagerBase partManager, CT_Vector vector)
        {
            OfficeDocumentDocPropsVTypes.WriteVectorElement(partManager, vector.BaseType, (uint)vector.Elements.Length);

            if (vector.BaseType == ST_VectorBaseType.variant)
                vector.Elements.ForEach(e => SaveVariant(partManager, e));
            else
                vector.Elements.ForEach(e => SaveValue(partManager, e));

            partManager.XmlWriteManager.WriteEndElement();
        }
    }
}
