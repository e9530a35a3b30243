using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using System;
using System.Globalization;
namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	/// <summary>
	/// The class defining the spreadsheetml main namespace, representing the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; XML namespace.
	/// </summary>
	internal sealed partial class SpreadsheetMLMain : Core.NamespaceDefinitions.XmlNamespaceDefinitionBase
	{
		#region Constructor

		/// <summary>
		/// FOR INTERNAL USE ONLY.
		/// </summary>
		private SpreadsheetMLMain()
			: base()
		{
		}

		#endregion // Constructor

		#region Public Methods

		#region GetNamespaceUri

		/// <summary>
		/// Returns the XML namespace name &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt;. 
		/// </summary>
		/// <param name="conformance">The conformance level is determining a URI for namespaces with multiple URIs.</param>
		/// <returns>Returns the XML namespace name &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt;</returns>
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			// Any conformance value other than strict, including values outside the enum, resolves
			// to the transitional namespace.
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
					return NamespaceStrict;
				case ST_ConformanceClass.transitional:
				default:
					return NamespaceTransitional;
			}
		}

		#endregion // GetNamespaceUri

		#endregion // Public Methods

		#region Public Properties

		#region NamespacePrefix

		/// <summary>
		/// Gets the recommanded namespace prefix. 
		/// </summary>
		/// <remarks>
		/// The namespace prefixes can change while reading/writing xml files content. The namespace definitions are defined as attributes inside the &lt;i&gt;xml tags&lt;/i&gt;.
		/// It is recommanded to use the full namespace name with a qualified name.
		/// </remarks>
		public override string NamespacePrefix
		{
			get
			{
				// No preferred prefix is supplied. Per the remarks, prefixes are declared in each
				// document and can differ between files, so names should be qualified with the
				// full namespace.
				return null;
			}
		}
		#endregion // NamespacePrefix
		#endregion // Public Properties

		#region Escape and Unescape

		/// <summary>
		/// Flushes the unchanged run from firstCharIndexToAppend up to, but not including,
		/// currentCharIndex. It then moves the start past currentCharIndex, so that character is
		/// dropped and the caller appends its replacement. The builder is created on first use,
		/// sized to the input length, so strings that need no change never allocate. Requires
		/// firstCharIndexToAppend &lt;= currentCharIndex.
		/// </summary>
		private static void AppendPreviousCharBlock(ref System.Text.StringBuilder result, string value, int currentCharIndex, ref int firstCharIndexToAppend)
		{
			if (result == null)
				result = new System.Text.StringBuilder(value.Length);

			result.Append(value,
				firstCharIndexToAppend,
				currentCharIndex - firstCharIndexToAppend);

			firstCharIndexToAppend = currentCharIndex + 1;
		}

		/// <summary>
		/// Escapes a string for SpreadsheetML text, where a character is written as "_xHHHH_" with
		/// four hex digits. Returns null for null, and returns the same instance when nothing needs
		/// escaping.
		/// </summary>
		private static string EscapeVString(string value)
		{
			if (value == null)
				return null;

			System.Text.StringBuilder escapedValue = null;
			int firstCharIndexToAppend = 0;

			for (int i = 0, count = value.Length; i < count; i++)
			{
				char charValue = value[i];

				// A literal underscore only needs protecting when it starts something that would
				// read back as an escape. It is then replaced by "_x005F_", the escape for '_'
				// itself. For example "a_x003D_" becomes "a_x005F_x003D_", which UnescapeVString
				// turns back into "a_x003D_" rather than "a=". Any other underscore, as in
				// "my_name", is copied unchanged.
				if (charValue == '_')
				{
					// Excel treats "blala_x003d_" as "blala=".
					// we escape the string only if the value contains "_x????_".
					if (value.Length <= i + 6 ||
						value[i + 1] != 'x' ||
						value[i + 6] != '_' ||
						!Utilities.IsHexDigit(value[i + 2]) ||
						!Utilities.IsHexDigit(value[i + 3]) ||
						!Utilities.IsHexDigit(value[i + 4]) ||
						!Utilities.IsHexDigit(value[i + 5]))
						continue; // don't escape

					// After this call firstCharIndexToAppend is i + 1. Only the underscore is
					// replaced; the "x????_" after it is copied later as ordinary text.
					AppendPreviousCharBlock(ref escapedValue, value, i, ref firstCharIndexToAppend);
					escapedValue.Append("_x005F_");
				}

				// See "ECMA-376 Part 1 - 18.4.7 Rules for Encoding Strings in the Shared String Table"
				// * _x0000_ should only be x0009, x000A or x000D
				// * Everything except _x0020_ to _xD7FF_ has to be encoded
				// Note that if we were to exclude x0009, x000A or x000D below, we would have to test for value.Length > 1,
				// because some characters like \tab would not be escaped at all.
				if (charValue != 0x0009 &&
					charValue != 0x000A &&
					charValue != 0x000D &&
					charValue < 0x0020 ||
					(charValue > 0xD7FF &&
					(charValue < 0xE000 ||
					charValue > 0xFFFD) &&
					charValue != char.MaxValue)
					)
				{
					// Because && binds tighter than ||, the tab, LF and CR exclusions apply only
					// to the below-0x20 test. The selected set is: control characters below 0x20
					// other than tab, LF and CR; the surrogate range 0xD800 to 0xDFFF; and 0xFFFE.
					// char.MaxValue is excluded explicitly. Each UTF-16 unit is escaped on its
					// own, so a surrogate pair becomes two escapes.
					AppendPreviousCharBlock(ref escapedValue, value, i, ref firstCharIndexToAppend);
					// X4 gives four uppercase hex digits padded with zeros, so every escape has
					// the 7-character shape the unescaper expects. For example 0x1 gives "_x0001_"
					// and 0xD83D gives "_xD83D_".
					escapedValue.AppendFormat("_x{0:X4}_", (int)charValue);
				}
			}

			// Every replacement leaves firstCharIndexToAppend at 1 or more. A 0 here means no
			// character was escaped and the builder was never created.
			if (firstCharIndexToAppend == 0)
				return value; // nothing to escape

			// Appends the tail after the last replaced character. Passing value.Length as the
			// index copies everything up to the end.
			AppendPreviousCharBlock(ref escapedValue, value, value.Length, ref firstCharIndexToAppend);
			return escapedValue.ToString();
		}

		/// <summary>
		/// Reverses EscapeVString: each "_xHHHH_" becomes the character with that code. When
		/// removeNewLines is true, CR and LF are dropped, not replaced, so "a\r\nb" becomes "ab".
		/// Returns null for null, and returns the same instance when nothing changes.
		/// </summary>
		private static string UnescapeVString(string value, bool removeNewLines = false)
		{
			if (value == null)
				return null;

			System.Text.StringBuilder unescapedValue = null;
			int firstCharIndexToAppend = 0;

			for (int i = 0, count = value.Length; i < count; i++)
			{
				char charValue = value[i];

				switch (charValue)
				{
					case '_':
						// value.Length > i + 6 guarantees the closing underscore at i + 6 exists
						// before it is read.
						if (value.Length > i + 6 &&
							value[i + 1] == 'x' &&
							value[i + 6] == '_')
						{
							string unescapedCharCode = value.Substring(i + 2, 4);
							int charCode;

							// If the four characters do not parse as hex, nothing is replaced. The
							// underscore then stays in the pending block as ordinary text.
							if (int.TryParse(unescapedCharCode, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out charCode))
							{
								AppendPreviousCharBlock(ref unescapedValue, value, i, ref firstCharIndexToAppend);
								unescapedValue.Append((char)charCode);
								// Together with the shift made by AppendPreviousCharBlock, this
								// skips the whole 7-character token. For "a_x0041_b": at i = 1,
								// "a" is flushed and 'A' appended. i becomes 7 and
								// firstCharIndexToAppend becomes 8. The loop resumes at 'b' and
								// the result is "aAb".
								i += 6;
								firstCharIndexToAppend += 6;
							}
						}
						break;
					case '\n':
						// A lone LF is dropped because the flush excludes the character at i.
						if (removeNewLines)
							AppendPreviousCharBlock(ref unescapedValue, value, i, ref firstCharIndexToAppend);
						break;
					case '\r':
						if (removeNewLines)
						{
							AppendPreviousCharBlock(ref unescapedValue, value, i, ref firstCharIndexToAppend);
							if (i + 1 < value.Length &&
								value[i + 1] == '\n')
							{
								// strip entire CR+LF
								i++;
								// The LF after a CR is consumed here so the CR+LF pair is removed
								// as one unit. The block start has to move with i, or the LF would
								// be copied back in on the next flush.
								firstCharIndexToAppend++;
							}
						}
						break;
				}
			}

			// Any unescape or newline removal leaves firstCharIndexToAppend above 0. A 0 here
			// means the input is returned untouched.
			if (firstCharIndexToAppend == 0)
				return value; // nothing to unescape

			AppendPreviousCharBlock(ref unescapedValue, value, value.Length, ref firstCharIndexToAppend);
			return unescapedValue.ToString();
		}

		#endregion Escape and Unescape

		#region CT_XXX types

		#region CT_BooleanProperty

		/// <summary>
		/// Reads a boolean element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="valValue">Value of the 'val'.</param>
		private static void ReadCT_BooleanPropertyElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out bool valValue)
		{
			// Initialize output parameters
			valValue = true;

			// valValue defaults to true because an absent 'val' means on.
			// WriteCT_BooleanPropertyElement relies on this by writing 'val' only when it is
			// false. Attributes not named in the switch are ignored.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case val_Attribute:
					valValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
			}
		}

		/// <summary>
		/// Writes a boolean element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="valValue">Value of the 'val'.</param>
		private static void WriteCT_BooleanPropertyElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, bool valValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, (string)null);

			// Omitting 'val' when true reads back as true through the reader's default, so only
			// false needs writing.
			if (valValue == false)
			{
				string attributeText = ST_OnOff.ToString((ST_OnOff)valValue);
				partManager.XmlWriteManager.WriteAttribute(val_Attribute, attributeText);
			}
		}

		#endregion // CT_BooleanProperty

		#region CT_BorderPr

		/// <summary>
		/// Reads a borderPr element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="styleValue">Value of the 'style'.</param>
		public static void ReadCT_BorderPrElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out ST_BorderStyle styleValue)
		{
			// Initialize output parameters
			styleValue = ST_BorderStyle.none;

			// style defaults to none when absent.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case style_Attribute:
					styleValue = ParseAttributeEnumValue<ST_BorderStyle>(attributeValue.Value, styleValue);
					break;
			}
		}

		/// <summary>
		/// Writes a borderPr element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="styleValue">Value of the 'style'.</param>
		public static void WriteCT_BorderPrElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, ST_BorderStyle styleValue = ST_BorderStyle.none)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, (string)null);

			// none is never written, because the reader already treats a missing style as none.
			if (styleValue != ST_BorderStyle.none)
			{
				string attributeText = GetEnumAttributeString<ST_BorderStyle>(styleValue);
				partManager.XmlWriteManager.WriteAttribute(style_Attribute, attributeText);
			}
		}

		#endregion // CT_BorderPr

		#region CT_Color

		/// <summary>
		/// Reads a color element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="autoValue">Value of the 'auto'.</param>
		/// <param name="indexedValue">Value of the 'indexed'.</param>
		/// <param name="rgbValue">Value of the 'rgb'.</param>
		/// <param name="themeValue">Value of the 'theme'.</param>
		/// <param name="tintValue">Value of the 'tint'.</param>
		private static void ReadCT_ColorElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out bool? autoValue, out uint? indexedValue, out ST_UnsignedIntHex? rgbValue, out uint? themeValue, out double tintValue)
		{
			// Initialize output parameters
			autoValue = null;
			// The nullable outputs keep "absent" distinct from zero, so indexed="0" or theme="0"
			// survives as a real value. tint is not nullable, so an absent tint and 0.0 read the
			// same.
			indexedValue = null;
			rgbValue = null;
			themeValue = null;
			tintValue = 0.0;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case auto_Attribute:
					autoValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case indexed_Attribute:
					// UInt32.Parse throws on a negative or non-numeric value; for example
					// indexed="-1" raises OverflowException. Nothing here catches it.
					indexedValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case rgb_Attribute:
					rgbValue = ST_UnsignedIntHex.Parse(attributeValue.Value);
					break;
				case theme_Attribute:
					themeValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case tint_Attribute:
					// Invariant culture keeps the decimal separator as '.', so "-0.25" parses the
					// same on every machine.
					tintValue = System.Double.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
			}
		}

		/// <summary>
		/// Writes a color element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="autoValue">Value of the 'auto'.</param>
		/// <param name="indexedValue">Value of the 'indexed'.</param>
		/// <param name="rgbValue">Value of the 'rgb'.</param>
		/// <param name="themeValue">Value of the 'theme'.</param>
		/// <param name="tintValue">Value of the 'tint'.</param>
		private static void WriteCT_ColorElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, bool? autoValue = null, uint? indexedValue = null, ST_UnsignedIntHex? rgbValue = null, uint? themeValue = null, double tintValue = 0.0)
		{
			// Only the start tag and its attributes are written here. The element is left open for
			// the caller.
			partManager.XmlWriteManager.WriteStartElement(elementName, (string)null);

			string attributeText;

			if (autoValue.HasValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)autoValue.Value);
				partManager.XmlWriteManager.WriteAttribute(auto_Attribute, attributeText);
			}

			if (indexedValue.HasValue)
			{
				attributeText = indexedValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(indexed_Attribute, attributeText);
			}

			if (rgbValue.HasValue)
			{
				attributeText = rgbValue.Value.ToString();
				partManager.XmlWriteManager.WriteAttribute(rgb_Attribute, attributeText);
			}

			if (themeValue.HasValue)
			{
				attributeText = themeValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(theme_Attribute, attributeText);
			}

			// A zero tint is omitted; it reads back as 0.0 through the reader's default.
			if (tintValue != 0.0)
			{
				// The "R" format writes a string that parses back to the same double, so no
				// precision is lost between reading and writing.
				attributeText = tintValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(tint_Attribute, attributeText);
			}
		}

		#endregion // CT_Color

		#region CT_Formula

		/// <summary>
		/// Reads a formula element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="value">The value of the element.</param>
		private static void ReadCT_FormulaElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out string value)
		{
			ReadXmlStringElement(partManager, elementName, out value, PreserveSpaceMode.None);
		}

		/// <summary>
		/// Writes a formula element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="elementName">The qualified name of the element.</param>
		/// <param name="value">The value of the element.</param>
		private static void WriteCT_FormulaElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, string value)
		{
			WriteXmlStringElement(partManager, elementName, null, value, null, PreserveSpaceMode.None);
		}

		#endregion // CT_Formula

		#region CT_PageBreak

		private static void ReadCT_PageBreakElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out uint countValue, out uint manualBreakCountValue)
		{
			// Initialize output parameters
			countValue = 0U;
			// Both counts default to 0 when absent.
			manualBreakCountValue = 0U;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case count_Attribute:
					countValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case manualBreakCount_Attribute:
					manualBreakCountValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
			}
		}

		private static void WriteCT_PageBreakElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, uint countValue = 0U, uint manualBreakCountValue = 0U)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, (string)null);

			string attributeText;

			// Zero counts are omitted; the reader's defaults of 0 make the omission round-trip.
			if (countValue != 0U)
			{
				attributeText = countValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(count_Attribute, attributeText);
			}

			if (manualBreakCountValue != 0U)
			{
				attributeText = manualBreakCountValue.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(manualBreakCount_Attribute, attributeText);
			}
		}

		#endregion // CT_PageBreak

		#region CT_TableFormula

		private static void ReadCT_TableFormulaElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out string value, out bool arrayValue)
		{
			// Initialize output parameters
			arrayValue = false;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case array_Attribute:
					arrayValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
			}

			// The element text is read after the attributes, and value is assigned only here.
			value = partManager.XmlReadManager.CurrentElementValue;
		}

		private static void WriteCT_TableFormulaElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, string value, bool arrayValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, (string)null);

			if (arrayValue)
			{
				string attributeText = ST_OnOff.ToString((ST_OnOff)arrayValue);
				partManager.XmlWriteManager.WriteAttribute(array_Attribute, attributeText);
			}

			// The 'array' attribute above must be written before this value, because attributes
			// belong to the start tag and text content follows it.
			partManager.XmlWriteManager.WriteValue(value);
		}

		#endregion // CT_TableFormula

		#endregion // CT_XXX types

		#region CT_Alignment

		/// <summary>
		/// Reads a alignment element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="horizontalValue">Value of the 'horizontal'.</param>
		/// <param name="verticalValue">Value of the 'vertical'.</param>
		/// <param name="textRotationValue">Value of the 'textRotation'.</param>
		/// <param name="wrapTextValue">Value of the 'wrapText'.</param>
		/// <param name="indentValue">Value of the 'indent'.</param>
		/// <param name="relativeIndentValue">Value of the 'relativeIndent'.</param>
		/// <param name="justifyLastLineValue">Value of the 'justifyLastLine'.</param>
		/// <param name="shrinkToFitValue">Value of the 'shrinkToFit'.</param>
		/// <param name="readingOrderValue">Value of the 'readingOrder'.</param>
		public static void ReadAlignmentElement(Core.PartManagers.XmlPartManagerBase partManager, out ST_HorizontalAlignment? horizontalValue, out ST_VerticalAlignment? verticalValue, out uint? textRotationValue, out bool wrapTextValue, out uint? indentValue, out int? relativeIndentValue, out bool justifyLastLineValue, out bool shrinkToFitValue, out uint? readingOrderValue)
		{

			// Initialize output parameters
			horizontalValue = null;
			verticalValue = null;
			textRotationValue = null;
			wrapTextValue = false;
			indentValue = null;
			relativeIndentValue = null;
			justifyLastLineValue = false;
			shrinkToFitValue = false;
			readingOrderValue = null;

			// The nullable outputs stay null when the attribute is absent, so the caller can tell
			// an unset alignment from an explicit one. The three flags default to false, and the
			// writer omits them when false.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case horizontal_Attribute:
					horizontalValue = ParseAttributeEnumValue<ST_HorizontalAlignment>(attributeValue.Value, ST_HorizontalAlignment.general);
					break;
				case vertical_Attribute:
					verticalValue = ParseAttributeEnumValue<ST_VerticalAlignment>(attributeValue.Value, ST_VerticalAlignment.top);
					break;
				case textRotation_Attribute:
					textRotationValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case wrapText_Attribute:
					wrapTextValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case indent_Attribute:
					indentValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case relativeIndent_Attribute:
					// relativeIndent is signed, while indent and textRotation are unsigned. So
					// indent="-1" throws OverflowException, but relativeIndent="-1" reads as -1.
					relativeIndentValue = System.Int32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
				case justifyLastLine_Attribute:
					justifyLastLineValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case shrinkToFit_Attribute:
					shrinkToFitValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case readingOrder_Attribute:
					readingOrderValue = System.UInt32.Parse(attributeValue.Value, CultureInfo.InvariantCulture);
					break;
			}
		}

		/// <summary>
		/// Writes a alignment element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="horizontalValue">Value of the 'horizontal'.</param>
		/// <param name="verticalValue">Value of the 'vertical'.</param>
		/// <param name="textRotationValue">Value of the 'textRotation'.</param>
		/// <param name="wrapTextValue">Value of the 'wrapText'.</param>
		/// <param name="indentValue">Value of the 'indent'.</param>
		/// <param name="relativeIndentValue">Value of the 'relativeIndent'.</param>
		/// <param name="justifyLastLineValue">Value of the 'justifyLastLine'.</param>
		/// <param name="shrinkToFitValue">Value of the 'shrinkToFit'.</param>
		/// <param name="readingOrderValue">Value of the 'readingOrder'.</param>
		public static void WriteAlignmentElement(Core.PartManagers.XmlPartManagerBase partManager, ST_HorizontalAlignment? horizontalValue = null, ST_VerticalAlignment? verticalValue = null, uint? textRotationValue = null, bool wrapTextValue = false, uint? indentValue = null, int? relativeIndentValue = null, bool justifyLastLineValue = false, bool shrinkToFitValue = false, uint? readingOrderValue = null)
		{
			// Nullable values are written only when set, and flags only when true. This matches
			// the reader's defaults, so a round trip keeps absent attributes absent.
			partManager.XmlWriteManager.WriteStartElement(alignment, (string)null);

			string attributeText;

			if (horizontalValue.HasValue)
			{
				attributeText = GetEnumAttributeString<ST_HorizontalAlignment>(horizontalValue.Value);
				partManager.XmlWriteManager.WriteAttribute(horizontal_Attribute, attributeText);
			}

			if (verticalValue.HasValue)
			{
				attributeText = GetEnumAttributeString<ST_VerticalAlignment>(verticalValue.Value);
				partManager.XmlWriteManager.WriteAttribute(vertical_Attribute, attributeText);
			}

			if (textRotationValue.HasValue)
			{
				attributeText = textRotationValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(textRotation_Attribute, attributeText);
			}

			if (wrapTextValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)wrapTextValue);
				partManager.XmlWriteManager.WriteAttribute(wrapText_Attribute, attributeText);
			}

			if (indentValue.HasValue)
			{
				attributeText = indentValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(indent_Attribute, attributeText);
			}

			if (relativeIndentValue.HasValue)
			{
				attributeText = relativeIndentValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(relativeIndent_Attribute, attributeText);
			}

			if (justifyLastLineValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)justifyLastLineValue);
				partManager.XmlWriteManager.WriteAttribute(justifyLastLine_Attribute, attributeText);
			}

			if (shrinkToFitValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)shrinkToFitValue);
				partManager.XmlWriteManager.WriteAttribute(shrinkToFit_Attribute, attributeText);
			}

			if (readingOrderValue.HasValue)
			{
				attributeText = readingOrderValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(readingOrder_Attribute, attributeText);
			}
		}

		#endregion // CT_Alignment

		#region CT_Anchor

		/// <summary>
		/// Reads a anchor element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="moveWithCellsValue">Value of the 'moveWithCells'.</param>
		/// <param name="sizeWithCellsValue">Value of the 'sizeWithCells'.</param>
		public static void ReadAnchorElement(Core.PartManagers.XmlPartManagerBase partManager, out bool moveWithCellsValue, out bool sizeWithCellsValue)
		{
			// Initialize output parameters
			moveWithCellsValue = false;
			// Both flags default to false when absent.
			sizeWithCellsValue = false;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case moveWithCells_Attribute:
					moveWithCellsValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case sizeWithCells_Attribute:
					sizeWithCellsValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
			}
		}

		/// <summary>
		/// Writes a anchor element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="moveWithCellsValue">Value of the 'moveWithCells'.</param>
		/// <param name="sizeWithCellsValue">Value of the 'sizeWithCells'.</param>
		public static void WriteAnchorElement(Core.PartManagers.XmlPartManagerBase partManager, bool moveWithCellsValue = false, bool sizeWithCellsValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(anchor, (string)null);

			string attributeText;

			// Each flag is written only when true, matching the reader's false default.
			if (moveWithCellsValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)moveWithCellsValue);
				partManager.XmlWriteManager.WriteAttribute(moveWithCells_Attribute, attributeText);
			}

			if (sizeWithCellsValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)sizeWithCellsValue);
				partManager.XmlWriteManager.WriteAttribute(sizeWithCells_Attribute, attributeText);
			}
		}

		#endregion // CT_Anchor

		#region CT_Author

		/// <summary>
		/// Reads an author element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="value">The value of the element.</param>
		public static void ReadAuthorElement(Core.PartManagers.XmlPartManagerBase partManager, out string value)
		{
			ReadXmlStringElement(partManager, author, out value, PreserveSpaceMode.None);
		}

		/// <summary>
		/// Writes an author element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="value">The value of the element.</param>
		public static void WriteAuthorElement(Core.PartManagers.XmlPartManagerBase partManager, string value)
		{
			WriteXmlStringElement(partManager, author, null, value, null, PreserveSpaceMode.None);
		}

		#endregion // CT_Author

		#region CT_Authors

		/// <summary>
		/// FOR DEBUGGING ONLY. Reads a authors element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		[System.Diagnostics.Conditional("DEBUG")]
		public static void ReadAuthorsElement(Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Conditional("DEBUG") removes calls to this method from release builds, so callers
			// must not depend on anything it does. The loop only visits the attributes.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
			}
		}

		/// <summary>
		/// Writes a authors element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		public static void WriteAuthorsElement(Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Only opens the element; the children and the end tag are left to the caller.
			partManager.XmlWriteManager.WriteStartElement(authors, (string)null);
		}

		#endregion // CT_Authors

		#region CT_AutoFilter

		/// <summary>
		/// Reads a autoFilter element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="refValue">Value of the 'ref'.</param>
		public static void ReadAutoFilterElement(Core.PartManagers.XmlPartManagerBase partManager, out string refValue)
		{
			// Initialize output parameters
			refValue = null;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case ref_Attribute:
					// ref is taken as raw text without parsing, and stays null when absent.
					refValue = attributeValue.Value;
					break;
			}
		}

		/// <summary>
		/// Writes a autoFilter element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="refValue">Value of the 'ref'.</param>
		public static void WriteAutoFilterElement(Core.PartManagers.XmlPartManagerBase partManager, string refValue)
		{
			partManager.XmlWriteManager.WriteStartElement(autoFilter, (string)null);

			// Unlike the optional attributes elsewhere, 'ref' is written on every call.
			string attributeText = refValue;
			partManager.XmlWriteManager.WriteAttribute(ref_Attribute, attributeText);
		}

		#endregion // CT_AutoFilter

		#region CT_B

		/// <summary>
		/// Reads a b element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="valValue">Value of the 'val'.</param>
		public static void ReadBElement(Core.PartManagers.XmlPartManagerBase partManager, out bool valValue)
		{
			// b is a CT_BooleanProperty, so a bare element with no 'val' reads as true.
			ReadCT_BooleanPropertyElement(partManager, b, out valValue);
		}

		/// <summary>
		/// Writes a b element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="valValue">Value of the 'val'.</param>
		public static void WriteBElement(Core.PartManagers.XmlPartManagerBase partManager, bool valValue = true)
		{
			// valValue defaults to true, so calling with only partManager writes a bare element
			// that reads back as true.
			WriteCT_BooleanPropertyElement(partManager, b, valValue);
		}

		#endregion // CT_B

		#region CT_BgColor

		/// <summary>
		/// Reads a bgColor element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="autoValue">Value of the 'auto'.</param>
		/// <param name="indexedValue">Value of the 'indexed'.</param>
		/// <param name="rgbValue">Value of the 'rgb'.</param>
		/// <param name="themeValue">Value of the 'theme'.</param>
		/// <param name="tintValue">Value of the 'tint'.</param>
		public static void ReadBgColorElement(Core.PartManagers.XmlPartManagerBase partManager, out bool? autoValue, out uint? indexedValue, out ST_UnsignedIntHex? rgbValue, out uint? themeValue, out double tintValue)
		{
			// Shares the CT_Color reading; only the element name differs.
			ReadCT_ColorElement(partManager, bgColor, out autoValue, out indexedValue, out rgbValue, out themeValue, out tintValue);
		}

		/// <summary>
		/// Writes a bgColor element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="autoValue">Value of the 'auto'.</param>
		/// <param name="indexedValue">Value of the 'indexed'.</param>
		/// <param name="rgbValue">Value of the 'rgb'.</param>
		/// <param name="themeValue">Value of the 'theme'.</param>
		/// <param name="tintValue">Value of the 'tint'.</param>
		public static void WriteBgColorElement(Core.PartManagers.XmlPartManagerBase partManager, bool? autoValue = null, uint? indexedValue = null, ST_UnsignedIntHex? rgbValue = null, uint? themeValue = null, double tintValue = 0.0)
		{
			// Shares the CT_Color writing; only the element name differs.
			WriteCT_ColorElement(partManager, bgColor, autoValue, indexedValue, rgbValue, themeValue, tintValue);
		}

		#endregion // CT_BgColor

		#region CT_BookViews

		[System.Diagnostics.Conditional("DEBUG")]
		public static void ReadBookViewsElement(Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Conditional("DEBUG") removes calls to this method from release builds. The loop only
			// visits the attributes.
			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
			}
		}

		public static void WriteBookViewsElement(Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Only opens the element; the children and the end tag are left to the caller.
			partManager.XmlWriteManager.WriteStartElement(bookViews, (string)null);
		}

		#endregion // CT_BookViews

		#region CT_Border

		/// <summary>
		/// Reads a border element from the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>  described in the &lt;see href="http://schemas.openxmlformats.org/spreadsheetml/2006/main"&gt;http://schemas.openxmlformats.org/spreadsheetml/2006/main&lt;/see&gt; namespace.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> focused on the desired element.</param>
		/// <param name="diagonalUpValue">Value of the 'diagonalUp'.</param>
		/// <param name="diagonalDownValue">Value of the 'diagonalDown'.</param>
		/// <param name="outlineValue">Value of the 'outline'.</param>
		public static void ReadBorderElement(Core.PartManagers.XmlPartManagerBase partManager, out bool diagonalUpValue, out bool diagonalDownValue, out bool outlineValue)
		{
			// Initialize output parameters
			diagonalUpValue = false;
			diagonalDownValue = false;
			// outline defaults to true, unlike the diagonal flags, so a missing attribute reads as
			// true.
			outlineValue = true;

			foreach (AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes)
			switch (attributeValue.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
			{
				case diagonalUp_Attribute:
					diagonalUpValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case diagonalDown_Attribute:
					diagonalDownValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
				case outline_Attribute:
					outlineValue = (System.Boolean)ST_OnOff.Parse(attributeValue.Value);
					break;
			}
		}

		/// <summary>
		/// Writes a border element to the open xml file represented by the given <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see>.
		/// </summary>
		/// <param name="partManager">The <see href="Infragistics.Documents.OfficeOpenXml.Core.PartManagers.XmlPartManagerBase">xml part manager</see> to write to.</param>
		/// <param name="diagonalUpValue">Value of the 'diagonalUp'.</param>
		/// <param name="diagonalDownValue">Value of the 'diagonalDown'.</param>
		/// <param name="outlineValue">Value of the 'outline'.</param>
		public static void WriteBorderElement(Core.PartManagers.XmlPartManagerBase partManager, bool diagonalUpValue = false, bool diagonalDownValue = false, bool outlineValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(border, (string)null);

			string attributeText;

			if (diagonalUpValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)diagonalUpValue);
				partManager.XmlWriteManager.WriteAttribute(diagonalUp_Attribute, attributeText);
			}

			if (diagonalDownValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)diagonalDownValue);
				partManager.XmlWriteManager.WriteAttribute(diagonalDown_Attribute, attributeText);
			}

			// outline is written only when false, the reverse of the diagonal flags, because true
			// is already its default.
			if (!outlineValue)
			{
				attributeText = ST_OnOff.ToString((ST_OnOff)outlineValue);
				partManager.XmlWriteManager.WriteAttribute(outline_Attribute, attributeText);
			}
		}

		#endregion // CT_Border
	}
}
