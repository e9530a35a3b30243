/*
 * Static helpers that convert WordprocessingML elements, from ind through num, between XML and
 * typed values, usually as a Read/Write pair per element. Most readers start each output at a
 * default, walk partManager.XmlReadManager.CurrentElementAttributes, and resolve each attribute
 * name through the document manager. They fill the output whose constant matches and skip any
 * other attribute, so the read manager must already be on the element. Each writer opens its
 * element with XmlWriteManager.WriteStartElement and then adds attributes, leaving the element
 * open. Many pairs pass their element name to shared CT_ helpers (border, on/off, string, text,
 * decimal, language), so elements that share a content type are read and written the same way.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using System;
using System.Diagnostics;
using System.Globalization;





#pragma warning disable 219, 162

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	#region WordProcessingMLMain Class

	
	
	internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
	{
		#region Helper Methods

		
		#region WriteIndElement

		/// <summary>
		/// Opens w:ind and adds one attribute for each non-null argument, in the fixed order start,
		/// startChars, end, endChars, hanging, hangingChars, firstLine, firstLineChars. If every
		/// argument is null, the element is written with no attributes. No end tag is written here,
		/// so the element stays open after the call.
		/// </summary>
		public static void WriteIndElement( XmlPartManagerBase partManager, ST_SignedTwipsMeasure? startValue, ST_DecimalNumber? startCharsValue, ST_SignedTwipsMeasure? endValue, ST_DecimalNumber? endCharsValue, ST_TwipsMeasure? hangingValue, ST_DecimalNumber? hangingCharsValue, ST_TwipsMeasure? firstLineValue, ST_DecimalNumber? firstLineCharsValue )
		{

			// ind,w
			partManager.XmlWriteManager.WriteStartElement( ind, "w" );

			// start,w
			if ( startValue != null )
			{
				// Nullable ToString forwards to the wrapped ST_SignedTwipsMeasure when a value is
				// present, so that type's own formatting decides the attribute text.
				string val = startValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( start, val);
			}

			// startChars,w
			if ( startCharsValue != null )
			{
				// The character-count forms are guarded apart from the twips forms, so passing
				// both start and startChars writes both attributes; nothing here chooses between
				// them.
				string val = startCharsValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( startChars, val);
			}

			// end,w
			if ( endValue != null )
			{
				string val = endValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( end, val);
			}

			// endChars,w
			if ( endCharsValue != null )
			{
				string val = endCharsValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( endChars, val);
			}

			// hanging,w
			if ( hangingValue != null )
			{
				// hanging and firstLine are checked separately, so a caller that supplies both
				// gets both attributes written.
				string val = hangingValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( hanging, val);
			}

			// hangingChars,w
			if ( hangingCharsValue != null )
			{
				string val = hangingCharsValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( hangingChars, val);
			}

			// firstLine,w
			if ( firstLineValue != null )
			{
				string val = firstLineValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( firstLine, val);
			}

			// firstLineChars,w
			if ( firstLineCharsValue != null )
			{
				string val = firstLineCharsValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( firstLineChars, val);
			}

		} // End of WriteIndElement

		#endregion WriteIndElement

		#region ReadInsElement

		/// <summary>
		/// Resets all three outputs to null first, so any attribute the element lacks stays null;
		/// attributes other than author, date and id fall to the default case and are ignored.
		/// </summary>
		public static void ReadInsElement( XmlPartManagerBase partManager, out string authorValue, out DateTime? dateValue, out string idValue )
		{
			authorValue = null;
			dateValue = null;
			idValue = null;

			// w:ins
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				// The name is resolved through the document manager before it is compared with the
				// author, date and id constants.
				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case author:
						authorValue = attributeValue.Value;
						continue;

					case date:
						// DateTime.Parse with the invariant culture throws FormatException on text
						// it cannot read, so a malformed date ends the read with an exception
						// instead of leaving dateValue null; text without an offset comes back
						// with an unspecified Kind.
						dateValue = DateTime.Parse( attributeValue.Value, CultureInfo.InvariantCulture );
						continue;

					case id:
						idValue = attributeValue.Value;
						continue;

					default:
						continue;
				}
			}

		} // End of ReadInsElement

		#endregion ReadInsElement

		#region WriteInsElement

		/// <summary>
		/// Opens w:ins and writes author, then date if present, then id. author and id are handed
		/// to WriteAttribute with no null check, while date is written only when it has a value.
		/// </summary>
		public static void WriteInsElement( XmlPartManagerBase partManager, string authorValue, DateTime? dateValue, string idValue )
		{

			// ins,w
			partManager.XmlWriteManager.WriteStartElement( ins, "w" );

			// author,w
			{
				string val = authorValue;

				partManager.XmlWriteManager.WriteAttribute( author, val);
			}

			// date,w
			if ( dateValue != null )
			{
				// The "s" format gives the yyyy-MM-ddTHH:mm:ss pattern with no fractional seconds
				// and no offset, so a value read back by ReadInsElement loses any sub-second part
				// and its Kind.
				string val = dateValue.Value.ToString( "s", CultureInfo.InvariantCulture);

				partManager.XmlWriteManager.WriteAttribute( date, val);
			}

			// id,w
			{
				string val = idValue;

				partManager.XmlWriteManager.WriteAttribute( id, val);
			}

		} // End of WriteInsElement

		#endregion WriteInsElement

		#region ReadInsideHElement

		public static void ReadInsideHElement( XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue, out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue )
		{
			// Hands the insideH name to the shared CT_Border reader with verifyElementName set, so
			// the reader checks the current element against that name; every out value comes from
			// that reader.
			ReadCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.insideH, valValue: out valValue, colorValue: out colorValue, themeColorValue: out themeColorValue, themeTintValue: out themeTintValue, themeShadeValue: out themeShadeValue, szValue: out szValue, spaceValue: out spaceValue, shadowValue: out shadowValue, frameValue: out frameValue, 
									verifyElementName: true );
		} // End of ReadInsideHElement

		#endregion ReadInsideHElement

		#region WriteInsideHElement

		public static void WriteInsideHElement( XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue )
		{
			// Writes insideH through the shared CT_Border writer, passing every border value
			// through unchanged.
			WriteCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.insideH, valValue: valValue, colorValue: colorValue, themeColorValue: themeColorValue, themeTintValue: themeTintValue, themeShadeValue: themeShadeValue, szValue: szValue, spaceValue: spaceValue, shadowValue: shadowValue, frameValue: frameValue );
		} // End of WriteInsideHElement

		#endregion WriteInsideHElement

		#region ReadInsideVElement

		public static void ReadInsideVElement( XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue, out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue )
		{
			// Same as ReadInsideHElement except for the element name, insideV, given to the shared
			// border reader.
			ReadCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.insideV, valValue: out valValue, colorValue: out colorValue, themeColorValue: out themeColorValue, themeTintValue: out themeTintValue, themeShadeValue: out themeShadeValue, szValue: out szValue, spaceValue: out spaceValue, shadowValue: out shadowValue, frameValue: out frameValue, 
									verifyElementName: true );
		} // End of ReadInsideVElement

		#endregion ReadInsideVElement

		#region WriteInsideVElement

		public static void WriteInsideVElement( XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue )
		{
			// Mirror of WriteInsideHElement for insideV; only the element name differs.
			WriteCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.insideV, valValue: valValue, colorValue: colorValue, themeColorValue: themeColorValue, themeTintValue: themeTintValue, themeShadeValue: themeShadeValue, szValue: szValue, spaceValue: spaceValue, shadowValue: shadowValue, frameValue: frameValue );
		} // End of WriteInsideVElement

		#endregion WriteInsideVElement

		#region ReadInstrTextElement

		public static void ReadInstrTextElement( XmlPartManagerBase partManager, out string value )
		{
			// instrText shares the CT_Text reader, which receives only the element name and
			// returns the text through value.
			ReadCT_TextElement( partManager: partManager, elementName: WordProcessingMLMain.instrText, value: out value );
		} // End of ReadInstrTextElement

		#endregion ReadInstrTextElement

		#region WriteInstrTextElement

		public static void WriteInstrTextElement( XmlPartManagerBase partManager, string value, Action beforeWriteValueCallback = null )
		{
			// The optional callback defaults to null and is forwarded untouched to the shared
			// CT_Text writer, which decides when to invoke it.
			WriteCT_TextElement( partManager: partManager, elementName: WordProcessingMLMain.instrText, value: value, beforeWriteValueCallback: beforeWriteValueCallback );
		} // End of WriteInstrTextElement

		#endregion WriteInstrTextElement

		#region ReadIsLglElement

		public static void ReadIsLglElement( XmlPartManagerBase partManager, out bool valValue )
		{
			// isLgl is an on/off element, read through the shared CT_OnOff helper into a plain
			// bool.
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.isLgl, valValue: out valValue );
		} // End of ReadIsLglElement

		#endregion ReadIsLglElement

		#region WriteIsLglElement

		public static void WriteIsLglElement( XmlPartManagerBase partManager, bool valValue )
		{
			// Writes isLgl through the shared on/off writer.
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.isLgl, valValue: valValue );
		} // End of WriteIsLglElement

		#endregion WriteIsLglElement

		#region ReadJcElement

		public static void ReadJcElement( XmlPartManagerBase partManager, out ST_Jc valValue )
		{
			// Starts from ST_Jc.start, so an element without val yields start. That same value is
			// passed to ParseST_JcText as its defaultValue argument.
			valValue = ST_Jc.start;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case val:
						valValue = ParseST_JcText( value: attributeValue.Value, defaultValue: valValue, partManager: partManager);
						// break leaves only the switch, not the foreach, so every attribute is
						// still visited and a later val would replace an earlier one.
						break;
				}
			}
		} // End of ReadJcElement

		#endregion ReadJcElement

		#region WriteJcElement

		/// <summary>
		/// Always writes val from GetST_JcText. The attribute constant is written as
		/// WordProcessingMLMain.val because the local string named val hides the static field
		/// inside this block.
		/// </summary>
		public static void WriteJcElement( XmlPartManagerBase partManager, ST_Jc valValue )
		{

			// jc,w
			partManager.XmlWriteManager.WriteStartElement( jc, "w" );

			// val,w
			{
				string val = GetST_JcText(partManager: partManager, value: valValue);

				partManager.XmlWriteManager.WriteAttribute( WordProcessingMLMain.val, val);
			}

		} // End of WriteJcElement

		#endregion WriteJcElement

		#region ReadJcElement

		/// <summary>
		/// Overload picked by the ST_JcTable out type, used where table justification is expected;
		/// its default is center rather than start, and parsing goes through ParseST_JcTableText.
		/// </summary>
		public static void ReadJcElement( XmlPartManagerBase partManager, out ST_JcTable valValue )
		{
			valValue = ST_JcTable.center;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case val:
						valValue = ParseST_JcTableText( value: attributeValue.Value, defaultValue: valValue, partManager: partManager);
						break;
				}
			}
		} // End of ReadJcElement

		#endregion ReadJcElement

		#region WriteJcElement

		/// <summary>
		/// Table counterpart of the writer above, converting through GetST_JcTableText. It must
		/// also qualify val because the local string hides the field.
		/// </summary>
		public static void WriteJcElement( XmlPartManagerBase partManager, ST_JcTable valValue )
		{

			// jc,w
			partManager.XmlWriteManager.WriteStartElement( jc, "w" );

			// val,w
			{
				string val = GetST_JcTableText(partManager: partManager, value: valValue);

				partManager.XmlWriteManager.WriteAttribute( WordProcessingMLMain.val, val);
			}

		} // End of WriteJcElement

		#endregion WriteJcElement

		#region ReadKeepLinesElement

		/// <summary>
		/// keepLines is on/off and shares the CT_OnOff reader.
		/// </summary>
		public static void ReadKeepLinesElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.keepLines, valValue: out valValue );
		} // End of ReadKeepLinesElement

		#endregion ReadKeepLinesElement

		#region WriteKeepLinesElement

		/// <summary>
		/// Writes keepLines via the shared on/off writer.
		/// </summary>
		public static void WriteKeepLinesElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.keepLines, valValue: valValue );
		} // End of WriteKeepLinesElement

		#endregion WriteKeepLinesElement

		#region ReadKeepNextElement

		/// <summary>
		/// keepNext uses the same on/off reader with its own element name.
		/// </summary>
		public static void ReadKeepNextElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.keepNext, valValue: out valValue );
		} // End of ReadKeepNextElement

		#endregion ReadKeepNextElement

		#region WriteKeepNextElement

		/// <summary>
		/// Writes keepNext via the shared on/off writer.
		/// </summary>
		public static void WriteKeepNextElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.keepNext, valValue: valValue );
		} // End of WriteKeepNextElement

		#endregion WriteKeepNextElement

		#region ReadKernElement

		/// <summary>
		/// kern shares the CT_HpsMeasure helper and yields a non-nullable ST_HpsMeasure.
		/// </summary>
		public static void ReadKernElement( XmlPartManagerBase partManager, out ST_HpsMeasure valValue )
		{
			ReadCT_HpsMeasureElement( partManager: partManager, elementName: WordProcessingMLMain.kern, valValue: out valValue );
		} // End of ReadKernElement

		#endregion ReadKernElement

		#region WriteKernElement

		/// <summary>
		/// Writes kern through the shared CT_HpsMeasure writer.
		/// </summary>
		public static void WriteKernElement( XmlPartManagerBase partManager, ST_HpsMeasure valValue )
		{
			WriteCT_HpsMeasureElement( partManager: partManager, elementName: WordProcessingMLMain.kern, valValue: valValue );
		} // End of WriteKernElement

		#endregion WriteKernElement

		#region ReadLangElement

		/// <summary>
		/// lang carries three independent strings, val, eastAsia and bidi, all read by the shared
		/// CT_Language helper.
		/// </summary>
		public static void ReadLangElement( XmlPartManagerBase partManager, out string valValue, out string eastAsiaValue, out string bidiValue )
		{
			ReadCT_LanguageElement( partManager: partManager, elementName: WordProcessingMLMain.lang, valValue: out valValue, eastAsiaValue: out eastAsiaValue, bidiValue: out bidiValue );
		} // End of ReadLangElement

		#endregion ReadLangElement

		#region WriteLangElement

		/// <summary>
		/// Passes the three language strings unchanged to the shared CT_Language writer.
		/// </summary>
		public static void WriteLangElement( XmlPartManagerBase partManager, string valValue, string eastAsiaValue, string bidiValue )
		{
			WriteCT_LanguageElement( partManager: partManager, elementName: WordProcessingMLMain.lang, valValue: valValue, eastAsiaValue: eastAsiaValue, bidiValue: bidiValue );
		} // End of WriteLangElement

		#endregion WriteLangElement

		#region ReadLeftElement

		/// <summary>
		/// left is a border element read with name verification through the same CT_Border reader
		/// as insideH and insideV.
		/// </summary>
		public static void ReadLeftElement( XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue, out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue )
		{
			ReadCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.left, valValue: out valValue, colorValue: out colorValue, themeColorValue: out themeColorValue, themeTintValue: out themeTintValue, themeShadeValue: out themeShadeValue, szValue: out szValue, spaceValue: out spaceValue, shadowValue: out shadowValue, frameValue: out frameValue, 
									verifyElementName: true );
		} // End of ReadLeftElement

		#endregion ReadLeftElement

		#region WriteLeftElement

		/// <summary>
		/// Writes left through the shared border writer.
		/// </summary>
		public static void WriteLeftElement( XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue )
		{
			WriteCT_BorderElement( partManager: partManager, elementName: WordProcessingMLMain.left, valValue: valValue, colorValue: colorValue, themeColorValue: themeColorValue, themeTintValue: themeTintValue, themeShadeValue: themeShadeValue, szValue: szValue, spaceValue: spaceValue, shadowValue: shadowValue, frameValue: frameValue );
		} // End of WriteLeftElement

		#endregion WriteLeftElement

		#region ReadLinkElement

		/// <summary>
		/// link holds a single string read through the CT_String helper.
		/// </summary>
		public static void ReadLinkElement( XmlPartManagerBase partManager, out string valValue )
		{
			ReadCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.link, valValue: out valValue );
		} // End of ReadLinkElement

		#endregion ReadLinkElement

		#region WriteLinkElement

		/// <summary>
		/// Writes link through the shared CT_String writer.
		/// </summary>
		public static void WriteLinkElement( XmlPartManagerBase partManager, string valValue )
		{
			WriteCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.link, valValue: valValue );
		} // End of WriteLinkElement

		#endregion WriteLinkElement

		#region ReadLockedElement

		/// <summary>
		/// locked is on/off, read through the shared helper.
		/// </summary>
		public static void ReadLockedElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.locked, valValue: out valValue );
		} // End of ReadLockedElement

		#endregion ReadLockedElement

		#region WriteLockedElement

		/// <summary>
		/// Writes locked via the on/off writer.
		/// </summary>
		public static void WriteLockedElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.locked, valValue: valValue );
		} // End of WriteLockedElement

		#endregion WriteLockedElement

		#region ReadLvlElement

		/// <summary>
		/// ilvl starts as ST_DecimalNumber.Empty, so a missing ilvl leaves that value, not zero;
		/// tplc and tentative stay null when absent. The Parse calls have no fallback, so whatever
		/// they do with bad text applies here.
		/// </summary>
		public static void ReadLvlElement( XmlPartManagerBase partManager, out ST_DecimalNumber ilvlValue, out ST_LongHexNumber? tplcValue, out bool? tentativeValue )
		{
			ilvlValue = ST_DecimalNumber.Empty;
			tplcValue = null;
			tentativeValue = null;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName         = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case ilvl:
						ilvlValue          = ST_DecimalNumber.Parse( attributeValue.Value );
						continue;

					case tplc:
						tplcValue          = ST_LongHexNumber.Parse( attributeValue.Value );
						continue;

					case tentative:
						// ST_OnOff.Parse gives a bool that is lifted into the nullable output, so
						// a present tentative attribute always produces a non-null result.
						tentativeValue     = ST_OnOff.Parse( attributeValue.Value );
						continue;

					default:
						continue;
				}
			}
		} // End of ReadLvlElement

		#endregion ReadLvlElement

		#region WriteLvlElement

		/// <summary>
		/// ilvl is written every time, even when it is ST_DecimalNumber.Empty; tplc and tentative
		/// default to null and are written only when given. tentative is formatted with
		/// ST_OnOff.ToString, the counterpart of the ST_OnOff.Parse used when reading.
		/// </summary>
		public static void WriteLvlElement( XmlPartManagerBase partManager, ST_DecimalNumber ilvlValue, ST_LongHexNumber? tplcValue = null, bool? tentativeValue = null )
		{

			// lvl,w
			partManager.XmlWriteManager.WriteStartElement( lvl, "w" );

			// ilvl,w
			{
				string val = ilvlValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( ilvl, val);
			}

			// tplc,w
			if ( tplcValue != null )
			{
				string val = tplcValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( tplc, val);
			}

			// tentative,w
			if ( tentativeValue != null )
			{
				string val = ST_OnOff.ToString( tentativeValue.Value);

				partManager.XmlWriteManager.WriteAttribute( tentative, val);
			}

		} // End of WriteLvlElement

		#endregion WriteLvlElement

		#region ReadLvlJcElement

		/// <summary>
		/// Same parsing as the ST_Jc overload of ReadJcElement, including the start default and the
		/// fallback passed to ParseST_JcText, but for lvlJc.
		/// </summary>
		public static void ReadLvlJcElement( XmlPartManagerBase partManager, out ST_Jc valValue )
		{
			valValue = ST_Jc.start;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case val:
						valValue = ParseST_JcText( value: attributeValue.Value, defaultValue: valValue, partManager: partManager);
						break;
				}
			}
		} // End of ReadLvlJcElement

		#endregion ReadLvlJcElement

		#region WriteLvlJcElement

		/// <summary>
		/// Writes lvlJc with val always present; WordProcessingMLMain.val is needed because the
		/// local string shadows the field.
		/// </summary>
		public static void WriteLvlJcElement( XmlPartManagerBase partManager, ST_Jc valValue )
		{

			// lvlJc,w
			partManager.XmlWriteManager.WriteStartElement( lvlJc, "w" );

			// val,w
			{
				string val = GetST_JcText(partManager: partManager, value: valValue);

				partManager.XmlWriteManager.WriteAttribute( WordProcessingMLMain.val, val);
			}

		} // End of WriteLvlJcElement

		#endregion WriteLvlJcElement

		#region ReadLvlOverrideElement

		/// <summary>
		/// Only ilvl is recognised; if it is missing, the output stays ST_DecimalNumber.Empty.
		/// </summary>
		public static void ReadLvlOverrideElement( XmlPartManagerBase partManager, out ST_DecimalNumber ilvlValue )
		{
			ilvlValue = ST_DecimalNumber.Empty;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case ilvl:
						ilvlValue = ST_DecimalNumber.Parse( attributeValue.Value );
						break;
				}
			}
		} // End of ReadLvlOverrideElement

		#endregion ReadLvlOverrideElement

		#region WriteLvlOverrideElement

		/// <summary>
		/// Writes lvlOverride with ilvl always present, using ST_DecimalNumber's own text.
		/// </summary>
		public static void WriteLvlOverrideElement( XmlPartManagerBase partManager, ST_DecimalNumber ilvlValue )
		{

			// lvlOverride,w
			partManager.XmlWriteManager.WriteStartElement( lvlOverride, "w" );

			// ilvl,w
			{
				string val = ilvlValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( ilvl, val);
			}

		} // End of WriteLvlOverrideElement

		#endregion WriteLvlOverrideElement

		#region ReadLvlRestartElement

		/// <summary>
		/// lvlRestart is a decimal-valued element read through the shared CT_DecimalNumber helper.
		/// </summary>
		public static void ReadLvlRestartElement( XmlPartManagerBase partManager, out ST_DecimalNumber valValue )
		{
			ReadCT_DecimalNumberElement( partManager: partManager, elementName: WordProcessingMLMain.lvlRestart, valValue: out valValue );
		} // End of ReadLvlRestartElement

		#endregion ReadLvlRestartElement

		#region WriteLvlRestartElement

		/// <summary>
		/// Writes lvlRestart through the shared decimal writer.
		/// </summary>
		public static void WriteLvlRestartElement( XmlPartManagerBase partManager, ST_DecimalNumber valValue )
		{
			WriteCT_DecimalNumberElement( partManager: partManager, elementName: WordProcessingMLMain.lvlRestart, valValue: valValue );
		} // End of WriteLvlRestartElement

		#endregion WriteLvlRestartElement

		#region ReadLvlTextElement

		/// <summary>
		/// Collects val and the null flag while scanning and applies the flag only after the loop,
		/// so a true null flag wins whatever the attribute order. For example, val then null and
		/// null then val both give valValue null.
		/// </summary>
		public static void ReadLvlTextElement( XmlPartManagerBase partManager, out string valValue )
		{
			bool nullValue            = false;
			valValue                  = null;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case val:
						valValue           = attributeValue.Value;
						continue;

					case _null:
						// A null flag that parses to false leaves any val already read in place.
						nullValue          = ST_OnOff.Parse( attributeValue.Value );
						continue;

					default:
						continue;
				}
			}

			if ( nullValue )
			{
				valValue = null;
			}
		} // End of ReadLvlTextElement

		#endregion ReadLvlTextElement

		#region WriteLvlTextElement

		/// <summary>
		/// Writes exactly one attribute: the null flag when valValue is null, otherwise val. An
		/// empty string is not null, so it is written as an empty val and read back as an empty
		/// string, keeping null and empty apart across a round trip.
		/// </summary>
		public static void WriteLvlTextElement( XmlPartManagerBase partManager, string valValue )
		{

			// lvlText,w
			partManager.XmlWriteManager.WriteStartElement( lvlText, "w" );

			if ( valValue == null )
			{

				// null,w
				{
					// The flag text comes from the ST_OnOff true value's own ToString, the same
					// type whose Parse reads the flag in ReadLvlTextElement.
					string nullText = ST_OnOff.True.ToString();

					partManager.XmlWriteManager.WriteAttribute( _null, nullText);
				}
			}
			else
			{

				// val,w
				partManager.XmlWriteManager.WriteAttribute( val, valValue);
			}

		} // End of WriteLvlTextElement

		#endregion WriteLvlTextElement

		#region ReadMirrorIndentsElement

		/// <summary>
		/// mirrorIndents is on/off, read through the shared helper.
		/// </summary>
		public static void ReadMirrorIndentsElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.mirrorIndents, valValue: out valValue );
		} // End of ReadMirrorIndentsElement

		#endregion ReadMirrorIndentsElement

		#region WriteMirrorIndentsElement

		/// <summary>
		/// Writes mirrorIndents via the on/off writer.
		/// </summary>
		public static void WriteMirrorIndentsElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.mirrorIndents, valValue: valValue );
		} // End of WriteMirrorIndentsElement

		#endregion WriteMirrorIndentsElement

		#region ReadMultiLevelTypeElement

		/// <summary>
		/// Defaults to ST_MultiLevelType.multilevel when val is absent; the current value is also
		/// given to ParseAttributeEnumValue as its fallback. break exits only the switch, so
		/// scanning goes on.
		/// </summary>
		public static void ReadMultiLevelTypeElement( XmlPartManagerBase partManager, out ST_MultiLevelType multiLevelTypeValue )
		{
			multiLevelTypeValue      = ST_MultiLevelType.multilevel;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName                    = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case val:
						multiLevelTypeValue          = ParseAttributeEnumValue<ST_MultiLevelType>( attributeValue.Value, multiLevelTypeValue );
						break;
				}
			}
		} // End of ReadMultiLevelTypeElement

		#endregion ReadMultiLevelTypeElement

		#region WriteMultiLevelTypeElement

		/// <summary>
		/// The enum text comes from the base class's generic GetEnumAttributeString rather than a
		/// type-specific GetST_ helper like the jc writers use. WriteStartElement here is called
		/// with the element name alone.
		/// </summary>
		public static void WriteMultiLevelTypeElement( XmlPartManagerBase partManager, ST_MultiLevelType multiLevelTypeValue )
		{
			partManager.XmlWriteManager.WriteStartElement( multiLevelType );

			{
				string val                           = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_MultiLevelType>( multiLevelTypeValue );

				partManager.XmlWriteManager.WriteAttribute( WordProcessingMLMain.val, val);
			}
		} // End of WriteMultiLevelTypeElement

		#endregion WriteMultiLevelTypeElement

		#region ReadNameElement

		/// <summary>
		/// name holds a single string read through the CT_String helper.
		/// </summary>
		public static void ReadNameElement( XmlPartManagerBase partManager, out string valValue )
		{
			ReadCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.name, valValue: out valValue );
		} // End of ReadNameElement

		#endregion ReadNameElement

		#region WriteNameElement

		/// <summary>
		/// Writes name through the shared string writer.
		/// </summary>
		public static void WriteNameElement( XmlPartManagerBase partManager, string valValue )
		{
			WriteCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.name, valValue: valValue );
		} // End of WriteNameElement

		#endregion WriteNameElement

		#region ReadNextElement

		/// <summary>
		/// next is read the same way as name, through the CT_String helper.
		/// </summary>
		public static void ReadNextElement( XmlPartManagerBase partManager, out string valValue )
		{
			ReadCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.next, valValue: out valValue );
		} // End of ReadNextElement

		#endregion ReadNextElement

		#region WriteNextElement

		/// <summary>
		/// Writes next through the shared string writer.
		/// </summary>
		public static void WriteNextElement( XmlPartManagerBase partManager, string valValue )
		{
			WriteCT_StringElement( partManager: partManager, elementName: WordProcessingMLMain.next, valValue: valValue );
		} // End of WriteNextElement

		#endregion WriteNextElement

		#region ReadNoProofElement

		/// <summary>
		/// noProof is on/off, read through the shared helper.
		/// </summary>
		public static void ReadNoProofElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.noProof, valValue: out valValue );
		} // End of ReadNoProofElement

		#endregion ReadNoProofElement

		#region WriteNoProofElement

		/// <summary>
		/// Writes noProof via the on/off writer.
		/// </summary>
		public static void WriteNoProofElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.noProof, valValue: valValue );
		} // End of WriteNoProofElement

		#endregion WriteNoProofElement

		#region ReadNoWrapElement

		/// <summary>
		/// noWrap is on/off, read through the shared helper.
		/// </summary>
		public static void ReadNoWrapElement( XmlPartManagerBase partManager, out bool valValue )
		{
			ReadCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.noWrap, valValue: out valValue );
		} // End of ReadNoWrapElement

		#endregion ReadNoWrapElement

		#region WriteNoWrapElement

		/// <summary>
		/// Writes noWrap via the on/off writer.
		/// </summary>
		public static void WriteNoWrapElement( XmlPartManagerBase partManager, bool valValue )
		{
			WriteCT_OnOffElement( partManager: partManager, elementName: WordProcessingMLMain.noWrap, valValue: valValue );
		} // End of WriteNoWrapElement

		#endregion WriteNoWrapElement

		#region ReadNumberingElement

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are compiled only when DEBUG
		/// is defined where they are made. Its switch has no cases, so it assigns nothing and only
		/// resolves each attribute's name.
		/// </summary>
		[Conditional( "DEBUG" )]
		
		public static void ReadNumberingElement( XmlPartManagerBase partManager )
		{
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
				}
			}
		} // End of ReadNumberingElement

		#endregion ReadNumberingElement

		#region WriteNumberingElement

		/// <summary>
		/// Opens the w:numbering element and declares two namespaces on it, this class's Instance
		/// and IGOfficeExtensions.Instance. The two calls differ in the boolean they pass, whose
		/// effect lies in WriteNamespaceDeclaration. The declarations come right after
		/// WriteStartElement so they attach to this element.
		/// </summary>
		public static void WriteNumberingElement( XmlPartManagerBase partManager )
		{

			// numbering,w
			partManager.XmlWriteManager.WriteStartElement( numbering, "w" );

			// xmlns:w
			partManager.XmlWriteManager.WriteNamespaceDeclaration( Instance, false );
			partManager.XmlWriteManager.WriteNamespaceDeclaration( IGOfficeExtensions.Instance, true );
		} // End of WriteNumberingElement

		#endregion WriteNumberingElement

		#region ReadNumElement

		/// <summary>
		/// Only numId is recognised; a num element without it leaves ST_DecimalNumber.Empty. break
		/// exits the switch but the loop continues, so a repeated numId overwrites the earlier one.
		/// </summary>
		public static void ReadNumElement( XmlPartManagerBase partManager, out ST_DecimalNumber numIdValue )
		{
			numIdValue               = ST_DecimalNumber.Empty;
			foreach ( AttributeValue attributeValue in partManager.XmlReadManager.CurrentElementAttributes )
			{
				var attributeName                = attributeValue.AttributeName;

				switch ( attributeName.GetStrictQualifiedName( partManager.DocumentManager ) )
				{
					case numId:
						numIdValue               = ST_DecimalNumber.Parse( attributeValue.Value );
						break;
				}
			}
		} // End of ReadNumElement

		#endregion ReadNumElement

		#region WriteNumElement

		/// <summary>
		/// Writes num with numId always present, including when it is ST_DecimalNumber.Empty.
		/// </summary>
		public static void WriteNumElement( XmlPartManagerBase partManager, ST_DecimalNumber numIdValue )
		{

			// num,w
			partManager.XmlWriteManager.WriteStartElement( num, "w" );

			// numId,w
			{
				string val = numIdValue.ToString();

				partManager.XmlWriteManager.WriteAttribute( numId, val);
			}

		} // End of WriteNumElement

		#endregion WriteNumElement

		#endregion Helper Methods
	} // End of WordProcessingMLMain






	#endregion WordProcessingMLMain Class

}
