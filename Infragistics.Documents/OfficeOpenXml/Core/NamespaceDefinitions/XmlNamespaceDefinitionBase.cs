/*
 * Supplies the shared machinery behind the namespace definition classes: each subclass reports a
 * namespace URI and prefix, while static helpers read and write simple typed elements through a
 * part manager's XmlReadManager and XmlWriteManager. Every Read helper scans the current element's
 * attributes, resolving names with GetStrictQualifiedName and handling only the few it knows, then
 * parses CurrentElementValue. Every Write helper opens the element with WriteStartElement, writes
 * any attribute and then the value, and leaves the element open. Enum helpers convert between
 * member names and attribute text, using a leading underscore for text that cannot be a C#
 * identifier, and ParseList splits whitespace-separated lists. String elements pair trimming on
 * read with a space-preserve attribute on write through PreserveSpaceMode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.Core.Packaging;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	internal abstract class XmlNamespaceDefinitionBase
	{
		#region Method Implementations

		public abstract string GetNamespaceUri(ST_ConformanceClass conformance);

		public abstract string NamespacePrefix { get; }

		/// <summary>
		/// Calls are removed from builds without the DEBUG symbol, so attribute loops that reach
		/// their default case do nothing in release builds.
		/// </summary>
		[Conditional("DEBUG")]
		protected static void AssertUnknownAttributeAllowed(XmlPartManagerBase partManager, AttributeValue attribute)
		{
		}

		/// <summary>
		/// Returns null when the value is optional and equals defaultValue. A required value is
		/// always converted, even when it matches the default.
		/// </summary>
		public static string GetEnumAttributeString<T>(T value, T defaultValue, bool valueIsRequired)
		{
			if (!valueIsRequired && EqualityComparer<T>.Default.Equals(value, defaultValue))
				return null;

			return XmlNamespaceDefinitionBase.GetEnumAttributeString(value);
		}

		/// <summary>
		/// Turns an enum member name into attribute text. ST_FillMethod.linearsigma becomes "linear
		/// sigma", and a leading underscore is dropped, so a member named "_1" is written as "1".
		/// This reverses the underscore fallback in ParseAttributeEnumValue.
		/// </summary>
		public static string GetEnumAttributeString<T>(T value_)
		{
			Type type = typeof(T);
			if (type == typeof(ST_FillMethod) && Object.Equals(value_, ST_FillMethod.linearsigma))
				return "linear sigma";

			string value = value_.ToString();

			return value[0] == '_'
				? value.Substring(1)
				: value;
		}

		protected static string GetLocalName(string fullyQualifiedName)
		{
			int index = fullyQualifiedName.LastIndexOf('/');
			if (index < 0)
				return fullyQualifiedName;
			 
			return fullyQualifiedName.Substring(index + 1);
		}

		/// <summary>
		/// Parses attribute text into an enum member by name, case-sensitively. Null or empty text
		/// gives defaultValue, as does text that matches neither the plain nor the
		/// underscore-prefixed member name.
		/// </summary>
		public static T ParseAttributeEnumValue<T>(string value, T defaultValue = default(T))
			where T : struct
		{
			if (String.IsNullOrEmpty(value))
				return defaultValue;

			// forceFail skips the direct parse for the listed keywords and for text starting with
			// a digit. Enum.TryParse would accept "1" as the underlying numeric value 1, so such
			// text must go straight to the "_1" attempt; likewise "default" is resolved as
			// "_default".
			bool forceFail = false;
			switch (value)
			{
				// Keywords should next be parsed this way.
				// Instead of using "continue", one should use "_continue"
				// Keywords in C#
				case "continue":
				case "decimal":
				case "default":
				case "double":
				case "fixed":
				case "long":
				case "short":
				{
					forceFail = true;
                    break;
                }
				// Special handling
				case "linear sigma":
				{
					// The space in "linear sigma" cannot appear in a member name, so the text is
					// replaced by the name of ST_FillMethod.linearsigma before the direct parse.
					value = ST_FillMethod.linearsigma.ToString();
					break;
				}
				default:
				{
					if ('0' <= value[0] && value[0] <= '9')
						forceFail = true;
					break;
				}
			}

			T parsedValue;
			// First attempt to parse it directly.  This will work for any normal values.
			if (!forceFail && Enum.TryParse(value, false, out parsedValue))
				return parsedValue;

			// Now try to parse it using the underscore prefix appended.
			if (Enum.TryParse("_" + value, false, out parsedValue))
				return parsedValue;

			// Finally just return the default value.
			return defaultValue;
		}


		/// <summary>
		/// Null or empty attribute text gives defaultValue without calling parseMethod; otherwise
		/// any exception from parseMethod reaches the caller.
		/// </summary>
		public static T ParseAttributeValue<T>(AttributeValue value, T defaultValue, Func<string, T> parseMethod)
			where T : struct
		{
			if (String.IsNullOrEmpty(value.Value))
				return defaultValue;

			return parseMethod(value.Value);
		}

		/// <summary>
		/// Splits on tab, line feed, carriage return and space. A run of these counts as one
		/// separator, and leading or trailing whitespace is skipped. i holds the start of the
		/// current token, or -1 between tokens. For example, " a  bc\n" yields parseItem("a") then
		/// parseItem("bc"), and an empty or all-whitespace string yields an empty list.
		/// </summary>
		public static List<T> ParseList<T>(string value, Func<string, T> parseItem)
		{
			List<T> list = new List<T>();

			int i = -1;
			for (int e = 0; e < value.Length; e++)
			{
				switch (value[e])
				{
					case '\t':
					case '\n':
					case '\r':
					case ' ':
					{
						if (i != -1)
						{
							list.Add(parseItem(value.Substring(i, e - i)));
							i = -1;
						}
						break;
					}
					default:
					{
						if (i == -1)
						{
							i = e;
						}
						break;
					}
				}
			}
			// The last token has no whitespace after it, so it is added here; for "a b", "b" is
			// only added at this point.
			if (i != -1)
				list.Add(parseItem(value.Substring(i)));

			return list;
		}

		protected static void ReadXmlBooleanElement(XmlPartManagerBase partManager, string elementName, out bool value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}


			// bool.TryParse accepts "true" and "false" in any letter case; any other text goes to
			// ST_OnOff.Parse, whose result is cast to bool.
			if (!bool.TryParse(partManager.XmlReadManager.CurrentElementValue, out value))
				value = (bool)ST_OnOff.Parse(partManager.XmlReadManager.CurrentElementValue);
		}

		protected static void WriteXmlBooleanElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, bool value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			// bool.ToString gives "True" or "False", so it is lowercased to write "true" or
			// "false".
			partManager.XmlWriteManager.WriteValue(value.ToString().ToLowerInvariant());
		}

		/// <summary>
		/// Reads a signed byte, unlike ReadXmlUnsignedByteElement. With invariant parsing,
		/// out-of-range text such as "128" throws OverflowException and non-numeric text throws
		/// FormatException.
		/// </summary>
		protected static void ReadXmlByteElement(XmlPartManagerBase partManager, string elementName, out sbyte value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = sbyte.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlByteElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, sbyte value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlDateTimeElement(XmlPartManagerBase partManager, string elementName, out DateTime value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{
					// An xsi:type attribute is passed to ResolveRawEntityName; the date itself is
					// always parsed from the element text as a W3CDTF value.
					case "http://www.w3.org/2001/XMLSchema-instance/type":
						partManager.XmlReadManager.ResolveRawEntityName(attribute.Value);
						break;

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = PackageUtilities.ParseW3CDTFValue(partManager.XmlReadManager.CurrentElementValue);
		}

		protected static void WriteXmlDateTimeElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, DateTime value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			// Builds the xsi:type value from the DcTerms prefix, the DcTerms URI for the
			// document's conformance and the local name "W3CDTF". It is written before the value
			// so that it lands on the still-open start element.
			QualifiedNameInfo attributeName2 = new QualifiedNameInfo(DcTerms.Instance.NamespacePrefix, DcTerms.Instance.GetNamespaceUri(partManager.DocumentManager.Conformance), XmlNamespaceDefinitionBase.GetLocalName("http://purl.org/dc/terms/W3CDTF"));
			partManager.XmlWriteManager.WriteAttribute("http://www.w3.org/2001/XMLSchema-instance/type", attributeName2.ToString());
			partManager.XmlWriteManager.WriteValue(PackageUtilities.DateTimeToW3CDTFValue(value));
		}

		protected static void ReadXmlDecimalElement(XmlPartManagerBase partManager, string elementName, out decimal value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = decimal.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlDecimalElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, decimal value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			// Numbers are written with invariant culture, matching how the numeric readers parse
			// them, so 1.5m is written as "1.5" whatever the current culture's decimal separator.
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlDoubleElement(XmlPartManagerBase partManager, string elementName, out double value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = double.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlDoubleElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, double value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlFloatElement(XmlPartManagerBase partManager, string elementName, out float value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = float.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlFloatElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, float value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlIntElement(XmlPartManagerBase partManager, string elementName, out int value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			// Parse throws on text outside the target range, such as "2147483648" for int; these
			// numeric readers have no fallback default.
			value = int.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlIntElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, int value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlLongElement(XmlPartManagerBase partManager, string elementName, out long value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = long.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlLongElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, long value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlShortElement(XmlPartManagerBase partManager, string elementName, out short value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = short.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlShortElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, short value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}


		/// <summary>
		/// Only the four XML whitespace characters are trimmed. string.Trim with no arguments would
		/// also remove other Unicode whitespace, such as a non-breaking space.
		/// </summary>
		private static readonly char[] WhiteSpaceCharacters = new char[] { ' ', '\r', '\n', '\t' };

		/// <summary>
		/// Tests the same four characters as WhiteSpaceCharacters. WriteXmlStringElement uses it to
		/// decide whether the ends of a value would be lost to trimming on read.
		/// </summary>
		private static bool IsWhiteSpace(char c)
		{
			switch (c)
			{
				case '\t':
				case '\n':
				case '\r':
				case ' ':
					return true;

				default:
					return false;
			}
		}
		/// <summary>
		/// Bit flags: None is 0, HonorLeadingWhitespace is 2, HonorTrailingWhitespace is 4 and
		/// HonorBoth is 6. A set bit means that end of the text is kept as it is.
		/// </summary>
		[Flags]
		protected enum PreserveSpaceMode : byte
		{
			None = 0,
			HonorLeadingWhitespace = 2,
			HonorTrailingWhitespace = 4,
			HonorBoth = HonorLeadingWhitespace | HonorTrailingWhitespace,
		}

		protected static void ReadXmlStringElement(XmlPartManagerBase partManager, string elementName, out string value, PreserveSpaceMode defaultPreserveSpaceMode = PreserveSpaceMode.None)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{
					// xml:space="preserve" raises the mode to HonorBoth for this element only; any
					// other value leaves the caller's mode unchanged.
					case "http://www.w3.org/XML/1998/namespace/space":
					{
						if (attribute.Value == "preserve")
						{
							defaultPreserveSpaceMode = PreserveSpaceMode.HonorBoth;
						}
						break;
					}
					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = partManager.XmlReadManager.CurrentElementValue;
			if (value != null)
			{
				// Leading whitespace is trimmed first, and the trailing trim is skipped when the
				// remaining text is whitespace only. With None, "  abc  " becomes "abc" and "   "
				// becomes "" after the leading trim. With HonorLeadingWhitespace alone, "   " is
				// kept unchanged. A null value stays null.
				if ((defaultPreserveSpaceMode & PreserveSpaceMode.HonorLeadingWhitespace) == 0)
					value = value.TrimStart(WhiteSpaceCharacters);

				if ((defaultPreserveSpaceMode & PreserveSpaceMode.HonorTrailingWhitespace) == 0 && !String.IsNullOrWhiteSpace(value))
					value = value.TrimEnd(WhiteSpaceCharacters);
			}
		}

		protected static void WriteXmlStringElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, string value, Action beforeWriteValueCallback = null, PreserveSpaceMode defaultPreserveSpaceMode = PreserveSpaceMode.None)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			// With HonorBoth the reader never trims, so no attribute is written. Otherwise the
			// space-preserve attribute is written when the value begins with whitespace and
			// leading whitespace is not honored, or ends with whitespace and trailing whitespace
			// is not honored. With None, " x" and "x " both get it and "x" does not; empty or null
			// values never do.
			if (defaultPreserveSpaceMode != PreserveSpaceMode.HonorBoth && !String.IsNullOrEmpty(value) &&
				(IsWhiteSpace(value[0]) && (defaultPreserveSpaceMode & PreserveSpaceMode.HonorLeadingWhitespace) == 0 ||
				 IsWhiteSpace(value[value.Length - 1]) && (defaultPreserveSpaceMode & PreserveSpaceMode.HonorTrailingWhitespace) == 0))
			{
				XmlNamespace.WriteSpacePreserveAttribute(partManager.XmlWriteManager);
			}
			// The callback runs after the optional space attribute and before the value, while the
			// start element can still take attributes.
			if (beforeWriteValueCallback != null)
				beforeWriteValueCallback();
			partManager.XmlWriteManager.WriteValue(value);
		}

		/// <summary>
		/// Reads an unsigned byte; text such as "-1" or "256" throws OverflowException.
		/// </summary>
		protected static void ReadXmlUnsignedByteElement(XmlPartManagerBase partManager, string elementName, out byte value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = byte.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlUnsignedByteElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, byte value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlUnsignedIntElement(XmlPartManagerBase partManager, string elementName, out uint value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = uint.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlUnsignedIntElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, uint value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlUnsignedLongElement(XmlPartManagerBase partManager, string elementName, out ulong value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = ulong.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlUnsignedLongElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, ulong value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}

		protected static void ReadXmlUnsignedShortElement(XmlPartManagerBase partManager, string elementName, out ushort value)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			// ushort.Parse accepts 0 to 65535; anything else throws, as in the other numeric
			// readers.
			value = ushort.Parse(partManager.XmlReadManager.CurrentElementValue, NumberFormatInfo.InvariantInfo);
		}

		protected static void WriteXmlUnsignedShortElement(XmlPartManagerBase partManager, string elementName, string defaultPrefix, ushort value)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, defaultPrefix);
			partManager.XmlWriteManager.WriteValue(value.ToString(NumberFormatInfo.InvariantInfo));
		}
		#endregion // Method Implementations
	}
}
