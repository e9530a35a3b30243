/*
 * Maps the document-properties variant-types namespace, with prefix "vt", to its transitional or
 * strict URI, and supplies typed read and write helpers for its value elements. Each numeric or
 * string helper passes a qualified element name to a shared base-class routine that does the
 * parsing or formatting, so a pair such as ReadI4Element and WriteI4Element carries an int through
 * an i4 element. The variant and vector writers only open their element and leave the content and
 * the closing to the caller. ReadVectorElement reports the vector's base type and declared size
 * from the current element's attributes.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using Infragistics.Documents.OfficeOpenXml;
	using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
	using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
	
	internal sealed class OfficeDocumentDocPropsVTypes : XmlNamespaceDefinitionBase
	{
		#region Constants
		
		/// <summary>
		/// The URI depends on the conformance class, and GetNamespaceUri picks one of these two for
		/// each document.
		/// </summary>
		private const string NamespaceTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";
		private const string NamespaceStrict = "http://purl.oclc.org/ooxml/officeDocument/docPropsVTypes";
		private const string _NamespacePrefix = "vt";
		
		/// <summary>
		/// Element names are built on the strict URI whatever the document's conformance class; for
		/// example, cy becomes the strict URI followed by "/cy".
		/// </summary>
		public const string cy = NamespaceStrict + "/" + "cy";
		public const string _decimal = NamespaceStrict + "/" + "decimal";
		public const string i1 = NamespaceStrict + "/" + "i1";
		public const string i2 = NamespaceStrict + "/" + "i2";
		public const string i4 = NamespaceStrict + "/" + "i4";
		public const string i8 = NamespaceStrict + "/" + "i8";
		public const string _int = NamespaceStrict + "/" + "int";
		public const string r4 = NamespaceStrict + "/" + "r4";
		public const string r8 = NamespaceStrict + "/" + "r8";
		public const string ui1 = NamespaceStrict + "/" + "ui1";
		public const string ui2 = NamespaceStrict + "/" + "ui2";
		public const string ui4 = NamespaceStrict + "/" + "ui4";
		public const string ui8 = NamespaceStrict + "/" + "ui8";
		public const string _uint = NamespaceStrict + "/" + "uint";
		public const string lpstr = NamespaceStrict + "/" + "lpstr";
		public const string lpwstr = NamespaceStrict + "/" + "lpwstr";
		public const string variant = NamespaceStrict + "/" + "variant";
		public const string vector = NamespaceStrict + "/" + "vector";
		
		/// <summary>
		/// Unqualified attribute names for the vector element, matched against each attribute's
		/// strict qualified name when reading.
		/// </summary>
		private const string baseType_Attribute = "baseType";
		private const string size_Attribute = "size";
		#endregion // Constants

		public static readonly OfficeDocumentDocPropsVTypes Instance = new OfficeDocumentDocPropsVTypes();
		
		private OfficeDocumentDocPropsVTypes() { }
		
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.transitional:
					return NamespaceTransitional;
				case ST_ConformanceClass.strict:
					return NamespaceStrict;
			}
			
			// An unrecognised value fails the assertion in DEBUG builds and falls back to the
			// transitional URI in release builds.
			Debug.Assert(false, "Unknown '{0}' value (ST_ConformanceClass)");
			return NamespaceTransitional;
		}
		
		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
		
		/// <summary>
		/// Currency values are carried as decimal and go through the same routine as the decimal
		/// element; only the element name differs.
		/// </summary>
		public static void ReadCyElement(XmlPartManagerBase partManager, out decimal value)
		{
			ReadXmlDecimalElement(partManager, cy, out value);
		}
		
		public static void WriteCyElement(XmlPartManagerBase partManager, decimal value)
		{
			WriteXmlDecimalElement(partManager, cy, _NamespacePrefix, value);
		}
		
		public static void ReadDecimalElement(XmlPartManagerBase partManager, out decimal value)
		{
			ReadXmlDecimalElement(partManager, _decimal, out value);
		}
		
		public static void WriteDecimalElement(XmlPartManagerBase partManager, decimal value)
		{
			WriteXmlDecimalElement(partManager, _decimal, _NamespacePrefix, value);
		}
		
		/// <summary>
		/// Sizes follow the element name: i1 is carried as sbyte, with a range of -128 to 127, and
		/// ui1 below is carried as byte, with a range of 0 to 255.
		/// </summary>
		public static void ReadI1Element(XmlPartManagerBase partManager, out sbyte value)
		{
			ReadXmlByteElement(partManager, i1, out value);
		}
		
		public static void WriteI1Element(XmlPartManagerBase partManager, sbyte value)
		{
			WriteXmlByteElement(partManager, i1, _NamespacePrefix, value);
		}
		
		public static void ReadI2Element(XmlPartManagerBase partManager, out short value)
		{
			ReadXmlShortElement(partManager, i2, out value);
		}
		
		public static void WriteI2Element(XmlPartManagerBase partManager, short value)
		{
			WriteXmlShortElement(partManager, i2, _NamespacePrefix, value);
		}
		
		public static void ReadI4Element(XmlPartManagerBase partManager, out int value)
		{
			ReadXmlIntElement(partManager, i4, out value);
		}
		
		public static void WriteI4Element(XmlPartManagerBase partManager, int value)
		{
			WriteXmlIntElement(partManager, i4, _NamespacePrefix, value);
		}
		
		public static void ReadI8Element(XmlPartManagerBase partManager, out long value)
		{
			ReadXmlLongElement(partManager, i8, out value);
		}
		
		public static void WriteI8Element(XmlPartManagerBase partManager, long value)
		{
			WriteXmlLongElement(partManager, i8, _NamespacePrefix, value);
		}
		
		/// <summary>
		/// The int element reads and writes through the same int routine as i4; only the qualified
		/// name differs.
		/// </summary>
		public static void ReadIntElement(XmlPartManagerBase partManager, out int value)
		{
			ReadXmlIntElement(partManager, _int, out value);
		}
		
		public static void WriteIntElement(XmlPartManagerBase partManager, int value)
		{
			WriteXmlIntElement(partManager, _int, _NamespacePrefix, value);
		}
		
		/// <summary>
		/// Both lpstr and lpwstr are read and written with PreserveSpaceMode.None, so here the two
		/// differ only in their element name.
		/// </summary>
		public static void ReadLpstrElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, lpstr, out value, PreserveSpaceMode.None);
		}
		
		public static void WriteLpstrElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(partManager, lpstr, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}
		
		public static void ReadLpwstrElement(XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, lpwstr, out value, PreserveSpaceMode.None);
		}
		
		public static void WriteLpwstrElement(XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(partManager, lpwstr, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}
		
		/// <summary>
		/// r4 is carried as float and r8 as double, each through its own base routine.
		/// </summary>
		public static void ReadR4Element(XmlPartManagerBase partManager, out float value)
		{
			ReadXmlFloatElement(partManager, r4, out value);
		}
		
		public static void WriteR4Element(XmlPartManagerBase partManager, float value)
		{
			WriteXmlFloatElement(partManager, r4, _NamespacePrefix, value);
		}
		
		public static void ReadR8Element(XmlPartManagerBase partManager, out double value)
		{
			ReadXmlDoubleElement(partManager, r8, out value);
		}
		
		public static void WriteR8Element(XmlPartManagerBase partManager, double value)
		{
			WriteXmlDoubleElement(partManager, r8, _NamespacePrefix, value);
		}
		
		public static void ReadUI1Element(XmlPartManagerBase partManager, out byte value)
		{
			ReadXmlUnsignedByteElement(partManager, ui1, out value);
		}
		
		public static void WriteUI1Element(XmlPartManagerBase partManager, byte value)
		{
			WriteXmlUnsignedByteElement(partManager, ui1, _NamespacePrefix, value);
		}
		
		public static void ReadUI2Element(XmlPartManagerBase partManager, out ushort value)
		{
			ReadXmlUnsignedShortElement(partManager, ui2, out value);
		}
		
		public static void WriteUI2Element(XmlPartManagerBase partManager, ushort value)
		{
			WriteXmlUnsignedShortElement(partManager, ui2, _NamespacePrefix, value);
		}
		
		public static void ReadUI4Element(XmlPartManagerBase partManager, out uint value)
		{
			ReadXmlUnsignedIntElement(partManager, ui4, out value);
		}
		
		public static void WriteUI4Element(XmlPartManagerBase partManager, uint value)
		{
			WriteXmlUnsignedIntElement(partManager, ui4, _NamespacePrefix, value);
		}
		
		/// <summary>
		/// ui8 maps to ulong, the widest type here, with a range of 0 to 18446744073709551615.
		/// </summary>
		public static void ReadUI8Element(XmlPartManagerBase partManager, out ulong value)
		{
			ReadXmlUnsignedLongElement(partManager, ui8, out value);
		}
		
		public static void WriteUI8Element(XmlPartManagerBase partManager, ulong value)
		{
			WriteXmlUnsignedLongElement(partManager, ui8, _NamespacePrefix, value);
		}
		
		public static void ReadUIntElement(XmlPartManagerBase partManager, out uint value)
		{
			ReadXmlUnsignedIntElement(partManager, ui4, out value);
		}
		
		public static void WriteUIntElement(XmlPartManagerBase partManager, uint value)
		{
			WriteXmlUnsignedIntElement(partManager, ui4, _NamespacePrefix, value);
		}
		
		/// <summary>
		/// Compiled only in DEBUG builds; it resolves each attribute's strict qualified name and
		/// keeps nothing.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadVariantElement(XmlPartManagerBase partManager)
		{
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				string attributeName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}
		
		/// <summary>
		/// Only opens the variant element; the caller writes the typed value element inside it and
		/// closes it.
		/// </summary>
		public static void WriteVariantElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(variant, _NamespacePrefix);
		}
		
		// this method must be called when a new XML node has started
		public static void ReadVectorElement(XmlPartManagerBase partManager, out ST_VectorBaseType baseTypeValue, out uint sizeValue)
		{
			// These defaults are returned when an attribute is absent: base type variant and size
			// 0.
			baseTypeValue = ST_VectorBaseType.variant;
			sizeValue = default(uint);
			
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attribute.AttributeName;
				string attributeNameString = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
				 
				switch (attributeNameString)
				{
					case baseType_Attribute:
						// Parsed by the base-class ParseAttributeEnumValue, which also receives
						// the value held so far, variant by default.
						baseTypeValue = ParseAttributeEnumValue<ST_VectorBaseType>(attribute.Value, baseTypeValue);
						break;
					case size_Attribute:
						// A value above 4294967295 or below zero, such as "-1", throws
						// OverflowException, and non-numeric text throws FormatException; nothing
						// here catches either one.
						sizeValue = UInt32.Parse(attribute.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
		}
		
		/// <summary>
		/// Writes baseType and then size on the opened vector element, and leaves it open for the
		/// caller to add items and close.
		/// </summary>
		public static void WriteVectorElement(XmlPartManagerBase partManager, ST_VectorBaseType baseTypeValue, uint sizeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(vector, _NamespacePrefix);
			
			string stringValue = GetEnumAttributeString<ST_VectorBaseType>(baseTypeValue);
			partManager.XmlWriteManager.WriteAttribute(baseType_Attribute, stringValue);
			// Formatted with the invariant culture to match the invariant parse in
			// ReadVectorElement; for example, a size of 3 is written as "3".
			stringValue = sizeValue.ToString(CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(size_Attribute, stringValue);
		}
	}
}
