using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    /// <summary>
    /// Definition for "http://purl.oclc.org/ooxml/wordprocessingml/main/" namespace.
    /// </summary>
    internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
    {
		#region Constants

        #region ElementName


		#endregion ElementName

		#region AttributeName


		#endregion AttributeName


        #endregion Constants

		#region Methods

        #region Helper methods

		private static ST_TabJc ParseST_TabJcText(string value, ST_TabJc defaultValue, Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Null or empty text returns defaultValue, and so does any unrecognised token.
			if (string.IsNullOrEmpty(value))
				return defaultValue;
			switch(value)
			{
				// Both the older "left"/"right" tokens and the "start"/"end" tokens are accepted.
				// They collapse to start and end, so a value read as "left" is never told apart
				// from "start".
				case "bar":
					return ST_TabJc.bar;
				case "center":
					return ST_TabJc.center;
				case "clear":
					return ST_TabJc.clear;
				// The member is named _decimal because decimal is a C# keyword.
				case "decimal":
					return ST_TabJc._decimal;
				case "num":
					return ST_TabJc.num;
				case "left":
					return ST_TabJc.start;
				case "start":
					return ST_TabJc.start;
				case "right":
					return ST_TabJc.end;
				case "end":
					return ST_TabJc.end;
				default:
					return defaultValue;
			}
		}

		// GetST_TextDirectionText
		private static string GetST_TextDirectionText(Core.PartManagers.XmlPartManagerBase partManager, ST_TextDirection value)
		{
			// In strict conformance the enum name is written as is. Otherwise each value maps to
			// its transitional token, for example lr is written as "btLr" and tb as "lrTb".
			// ParseST_TextDirectionText maps every token back, so a value written in either mode
			// reads back as the same enum member.
			if (partManager.DocumentManager.Conformance == Core.ST_ConformanceClass.strict)
				return value.ToString();
			switch (value)
			{
				case ST_TextDirection.tb:
					return "lrTb";
				case ST_TextDirection.tbV:
					return "lrTbV";
				case ST_TextDirection.lr:
					return "btLr";
				case ST_TextDirection.lrV:
					return "tbLrV";
				case ST_TextDirection.rl:
					return "tbRl";
				case ST_TextDirection.rlV:
					return "tbRlV";
				default:
					return value.ToString();
			}
		}

		// ParseST_TextDirectionText
		private static ST_TextDirection ParseST_TextDirectionText(string value, ST_TextDirection defaultValue, Core.PartManagers.XmlPartManagerBase partManager)
		{
			// Both the transitional tokens and the strict names are accepted whatever the
			// document's conformance, so a file of either class parses. Null, empty or
			// unrecognised text yields defaultValue rather than throwing. Any token added to
			// GetST_TextDirectionText must also be added here, or it will read back as
			// defaultValue.
			if (string.IsNullOrEmpty(value))
				return defaultValue;
			switch (value)
			{
				case "btLr":
					return ST_TextDirection.lr;
				case "lr":
					return ST_TextDirection.lr;
				case "tbLrV":
					return ST_TextDirection.lrV;
				case "lrV":
					return ST_TextDirection.lrV;
				case "tbRl":
					return ST_TextDirection.rl;
				case "rl":
					return ST_TextDirection.rl;
				case "tbRlV":
					return ST_TextDirection.rlV;
				case "rlV":
					return ST_TextDirection.rlV;
				case "lrTb":
					return ST_TextDirection.tb;
				case "tb":
					return ST_TextDirection.tb;
				case "lrTbV":
					return ST_TextDirection.tbV;
				case "tbV":
					return ST_TextDirection.tbV;
				default:
					return defaultValue;
			}
		}

        #endregion Helper methods

		#region Read methods

		/// <summary>
		/// Reads the attribute/elements values from the CT_Border element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Border element name.</param>
		/// <param name="valValue">The val value.</param>
		/// <param name="colorValue">The color value.</param>
		/// <param name="themeColorValue">The theme Color value.</param>
		/// <param name="themeTintValue">The theme Tint value.</param>
		/// <param name="themeShadeValue">The theme Shade value.</param>
		/// <param name="szValue">The sz value.</param>
		/// <param name="spaceValue">The space value.</param>
		/// <param name="shadowValue">The shadow value.</param>
		/// <param name="frameValue">The frame value.</param>
		/// <param name="verifyElementName">If set to <c>true</c> verify the name of the current element.</param>
		private static void ReadCT_BorderElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out ST_Border valValue, out Core.ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out Core.ST_UcharHexNumber? themeTintValue, out Core.ST_UcharHexNumber? themeShadeValue, out Core.ST_EighthPointMeasure? szValue, out Core.ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue, bool verifyElementName = true)
		{
			// Every out value is reset before the loop, so an attribute that is absent leaves its
			// field null, or nil for val. Attributes not listed below are ignored. If a name
			// appears twice, the last occurrence wins.
			valValue = ST_Border.nil;
			colorValue = default(Core.ST_HexColor?);
			themeColorValue = default(ST_ThemeColor?);
			themeTintValue = default(Core.ST_UcharHexNumber?);
			themeShadeValue = default(Core.ST_UcharHexNumber?);
			szValue = default(Core.ST_EighthPointMeasure?);
			spaceValue = default(Core.ST_PointMeasure?);
			shadowValue = default(bool?);
			frameValue = default(bool?);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				// Names are compared in their strict qualified form, so the same attribute matches
				// whichever namespace form the document was read with.
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				// The current value is passed as the fallback, so a val that cannot be parsed
				// leaves the border as nil.
				if (attName == val) { valValue = ParseAttributeEnumValue<ST_Border>(att.Value, valValue); continue; }
				if (attName == color) { colorValue = Core.ST_HexColor.Parse(att.Value); continue; }
				// An unparseable themeColor becomes ST_ThemeColor.none here. ReadBackgroundElement
				// falls back to dark1 instead, so the two readers disagree on bad input.
				if (attName == themeColor) { themeColorValue = ParseAttributeEnumValue<ST_ThemeColor>(att.Value, ST_ThemeColor.none); continue; }
				if (attName == themeTint) { themeTintValue = Core.ST_UcharHexNumber.Parse(att.Value); continue; }
				if (attName == themeShade) { themeShadeValue = Core.ST_UcharHexNumber.Parse(att.Value); continue; }
				if (attName == sz) { szValue = Core.ST_EighthPointMeasure.Parse(att.Value); continue; }
				if (attName == space) { spaceValue = Core.ST_PointMeasure.Parse(att.Value); continue; }
				if (attName == shadow) { shadowValue = Core.ST_OnOff.Parse(att.Value); continue; }
				if (attName == frame) { frameValue = Core.ST_OnOff.Parse(att.Value); continue; }
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_DecimalNumber element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_DecimalNumber element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_DecimalNumberElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out Core.ST_DecimalNumber valValue)
		{
			// If there is no val attribute, the result stays ST_DecimalNumber.Empty.
			valValue = Core.ST_DecimalNumber.Empty;

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = Core.ST_DecimalNumber.Parse(att.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_Empty element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Empty element name.</param>
		[System.Diagnostics.Conditional("DEBUG")]
		private static void ReadCT_EmptyElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName)
		{
			// Because of the Conditional("DEBUG") attribute, calls to this method are removed
			// entirely unless DEBUG is defined. The loop only resolves attribute names and
			// produces no output, so callers must not depend on anything it does.
			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_Language element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Language element name.</param>
		/// <param name="valValue">The val value.</param>
		/// <param name="eastAsiaValue">The east Asia value.</param>
		/// <param name="bidiValue">The bidi value.</param>
		private static void ReadCT_LanguageElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out string valValue, out string eastAsiaValue, out string bidiValue)
		{
			// Missing attributes stay null. The text is passed through unvalidated.
			valValue = default(string);
			eastAsiaValue = default(string);
			bidiValue = default(string);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = att.Value;
						break;
					case eastAsia:
						eastAsiaValue = att.Value;
						break;
					case bidi:
						bidiValue = att.Value;
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_HpsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_HpsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_HpsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out Core.ST_HpsMeasure valValue)
		{
			valValue = default(Core.ST_HpsMeasure);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = Core.ST_HpsMeasure.Parse(att.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_OnOff element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_OnOff element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_OnOffElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out bool valValue)
		{
			// A CT_OnOff element with no val attribute means on, so the default is true and only
			// an explicit val can turn it off. WriteCT_OnOffElement depends on this by omitting
			// val when the value is true.
			valValue = true;

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = Core.ST_OnOff.Parse(att.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_SignedHpsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_SignedHpsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_SignedHpsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out Core.ST_SignedHpsMeasure valValue)
		{
			valValue = default(Core.ST_SignedHpsMeasure);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = Core.ST_SignedHpsMeasure.Parse(att.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_SignedTwipsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_SignedTwipsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_SignedTwipsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out Core.ST_SignedTwipsMeasure valValue)
		{
			valValue = default(Core.ST_SignedTwipsMeasure);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = Core.ST_SignedTwipsMeasure.Parse(att.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_String element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_String element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void ReadCT_StringElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out string valValue)
		{
			valValue = default(string);

			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case val:
						valValue = att.Value;
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values from the CT_TblWidth element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_TblWidth element name.</param>
		/// <param name="wValue">The w value.</param>
		/// <param name="typeValue">The type value.</param>
		/// <param name="verifyElementName">If set to <c>true</c> verify the name of the current element.</param>
		private static void ReadCT_TblWidthElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out Core.ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue, bool verifyElementName = true)
		{
			// Without a w attribute the width defaults to zero. Without a type attribute it
			// defaults to dxa.
			wValue = new Core.ST_DecimalNumberOrPercent(0, true);
			typeValue = ST_TblWidth.dxa;

			// The conformance is read once and used to parse w, because the width text is
			// interpreted according to the document's conformance class.
			var conformance = partManager.DocumentManager.Conformance;
			foreach (Core.AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName = att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName)
				{
					case w:
						wValue = Core.ST_MeasurementOrPercent.Parse(att.Value, conformance);
						break;
					case type:
						// An unparseable type keeps the value already set, dxa unless an earlier
						// type attribute was read.
						typeValue = ParseAttributeEnumValue<ST_TblWidth>(att.Value, typeValue);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the value of an xml element with an xsd:string type.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Text element name.</param>
		/// <param name="value">The string value.</param>
		private static void ReadCT_TextElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, out string value)
		{
			// PreserveSpaceMode.None is passed, so the reader receives no whitespace-preserving
			// instruction from this call.
			ReadXmlStringElement(partManager, elementName, out value, PreserveSpaceMode.None);
		}

        #endregion Read methods

		#region Write methods

		/// <summary>
		/// Writes the attribute/elements values to the CT_Border element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Border element name.</param>
		/// <param name="valValue">The val value.</param>
		/// <param name="colorValue">The color value.</param>
		/// <param name="themeColorValue">The theme Color value.</param>
		/// <param name="themeTintValue">The theme Tint value.</param>
		/// <param name="themeShadeValue">The theme Shade value.</param>
		/// <param name="szValue">The sz value.</param>
		/// <param name="spaceValue">The space value.</param>
		/// <param name="shadowValue">The shadow value.</param>
		/// <param name="frameValue">The frame value.</param>
		private static void WriteCT_BorderElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, ST_Border valValue, Core.ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, Core.ST_UcharHexNumber? themeTintValue, Core.ST_UcharHexNumber? themeShadeValue, Core.ST_EighthPointMeasure? szValue, Core.ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue)
		{
			// Only the start tag and attributes are written here. The method never ends the
			// element, so attributes must be written before anything else is added to it.
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
			string attrText = null;

			// val is always written, even for nil, because it is the one non-nullable border
			// attribute.
			attrText = GetEnumAttributeString<ST_Border>(valValue);
			partManager.XmlWriteManager.WriteAttribute(val, attrText);

			// Optional attributes are written only when they have a value, so a field read as null
			// produces no attribute on output.
			if (colorValue.HasValue) { attrText = colorValue.ToString(); partManager.XmlWriteManager.WriteAttribute(color, attrText); }
			if (themeColorValue.HasValue) { attrText = GetEnumAttributeString<ST_ThemeColor>(themeColorValue.GetValueOrDefault()); partManager.XmlWriteManager.WriteAttribute(themeColor, attrText); }
			if (themeTintValue.HasValue) { attrText = themeTintValue.ToString(); partManager.XmlWriteManager.WriteAttribute(themeTint, attrText); }
			if (themeShadeValue.HasValue) { attrText = themeShadeValue.ToString(); partManager.XmlWriteManager.WriteAttribute(themeShade, attrText); }
			if (szValue.HasValue) { attrText = szValue.ToString(); partManager.XmlWriteManager.WriteAttribute(sz, attrText); }
			if (spaceValue.HasValue) { attrText = spaceValue.ToString(); partManager.XmlWriteManager.WriteAttribute(space, attrText); }
			if (shadowValue.HasValue) { attrText = Core.ST_OnOff.ToString(shadowValue.Value); partManager.XmlWriteManager.WriteAttribute(shadow, attrText); }
			if (frameValue.HasValue) { attrText = Core.ST_OnOff.ToString(frameValue.Value); partManager.XmlWriteManager.WriteAttribute(frame, attrText); }
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_DecimalNumber element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_DecimalNumber element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_DecimalNumberElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, Core.ST_DecimalNumber valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			// val is always written. No default is omitted here, unlike the CT_OnOff writer.
			partManager.XmlWriteManager.WriteAttribute(val, valValue.ToString());
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_Empty element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Empty element name.</param>
		private static void WriteCT_EmptyElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName)
		{
			// CT_Empty carries no attributes, so the element's presence alone is the data.
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_Language element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Language element name.</param>
		/// <param name="valValue">The val value.</param>
		/// <param name="eastAsiaValue">The east Asia value.</param>
		/// <param name="bidiValue">The bidi value.</param>
		private static void WriteCT_LanguageElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, string valValue, string eastAsiaValue, string bidiValue)
		{
			// All three attributes are written unconditionally in the order val, eastAsia, bidi,
			// whether or not the strings are null.
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
			string attrText = null;

			attrText = valValue;
			partManager.XmlWriteManager.WriteAttribute(val, attrText);

			attrText = eastAsiaValue;
			partManager.XmlWriteManager.WriteAttribute(eastAsia, attrText);

			attrText = bidiValue;
			partManager.XmlWriteManager.WriteAttribute(bidi, attrText);
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_HpsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_HpsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_HpsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, Core.ST_HpsMeasure valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			partManager.XmlWriteManager.WriteAttribute(val, valValue.ToString());
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_OnOff element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_OnOff element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_OnOffElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, bool valValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			// val is written only for false. A bare element is read back as true by
			// ReadCT_OnOffElement, so true round-trips without the attribute. Changing either side
			// alone breaks the round trip.
			if (!valValue)
				partManager.XmlWriteManager.WriteAttribute(val, Core.ST_OnOff.ToString(valValue));
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_SignedHpsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_SignedHpsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_SignedHpsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, Core.ST_SignedHpsMeasure valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			partManager.XmlWriteManager.WriteAttribute(val, valValue.ToString());
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_SignedTwipsMeasure element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_SignedTwipsMeasure element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_SignedTwipsMeasureElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, Core.ST_SignedTwipsMeasure valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			partManager.XmlWriteManager.WriteAttribute(val, valValue.ToString());
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_String element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_String element name.</param>
		/// <param name="valValue">The val value.</param>
		private static void WriteCT_StringElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, string valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");

			partManager.XmlWriteManager.WriteAttribute(val, valValue);
		}

		/// <summary>
		/// Writes the attribute/elements values to the CT_TblWidth element.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_TblWidth element name.</param>
		/// <param name="wValue">The w value.</param>
		/// <param name="typeValue">The type value.</param>
		private static void WriteCT_TblWidthElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, Core.ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
			string attrText = null;

			// w is formatted with the document's conformance, matching how ReadCT_TblWidthElement
			// parses it, so a width round-trips within the same conformance class.
			attrText = wValue.ToString(partManager.DocumentManager.Conformance);
			partManager.XmlWriteManager.WriteAttribute(w, attrText);

			// type is always written, even when it is the dxa default the reader would assume.
			attrText = GetEnumAttributeString<ST_TblWidth>(typeValue);
			partManager.XmlWriteManager.WriteAttribute(type, attrText);
		}

		/// <summary>
		/// Writes the value of an xml element with an xsd:string type.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="elementName">The CT_Text element name.</param>
		/// <param name="beforeWriteValueCallback">The callback to invoke to setup anything before writing the value.</param>
		/// <param name="value">The string value.</param>
		private static void WriteCT_TextElement(Core.PartManagers.XmlPartManagerBase partManager, string elementName, string value, System.Action beforeWriteValueCallback)
		{
			// The text goes through the shared string-element writer. The callback lets the caller
			// set up state before the value is emitted.
			WriteXmlStringElement(partManager, elementName, default(string), value, beforeWriteValueCallback, PreserveSpaceMode.None);
		}

		#endregion Write methods

        #region Element methods

		#region Read methods

		/// <summary>
		/// Reads the attribute/elements values for an CT_DecimalNumber element named 'abstractNum'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="abstractNumIdValue">The abstractNumId value.</param/>
		public static void ReadAbstractNumElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out Core.ST_DecimalNumber abstractNumIdValue
		)
		{
			abstractNumIdValue = Core.ST_DecimalNumber.Empty;

			foreach (Core.AttributeValue att_1 in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName_1 = att_1.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName_1)
				{
					// On the abstractNum element the identifier is its own abstractNumId
					// attribute, not a val attribute. This differs from ReadAbstractNumIdElement,
					// which reads val from a child element named abstractNumId.
					case abstractNumId:
						abstractNumIdValue = Core.ST_DecimalNumber.Parse(att_1.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the attribute/elements values for an CT_DecimalNumber element named 'abstractNumId'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param/>
		public static void ReadAbstractNumIdElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out Core.ST_DecimalNumber valValue
		)
		{
			// abstractNumId here is the name of a child element whose number sits in its val
			// attribute.
			ReadCT_DecimalNumberElement(partManager, abstractNumId, out valValue);
		}

		/// <summary>
		/// Reads the attribute/elements values for an CT_OnOff element named 'adjustRightInd'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param/>
		public static void ReadAdjustRightIndElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out bool valValue
		)
		{
			// Absent val reads as true; see ReadCT_OnOffElement.
			ReadCT_OnOffElement(partManager, adjustRightInd, out valValue);
		}

		/// <summary>
		/// Reads the attribute/elements values for an CT_String element named 'aliases'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param/>
		public static void ReadAliasesElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out string valValue
		)
		{
			ReadCT_StringElement(partManager, aliases, out valValue);
		}

		/// <summary>
		/// Reads the attribute/elements values for an CT_OnOff element named 'autoRedefine'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param/>
		public static void ReadAutoRedefineElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out bool valValue
		)
		{
			ReadCT_OnOffElement(partManager, autoRedefine, out valValue);
		}

		/// <summary>
		/// Reads the attribute/elements values for an CT_Shd element named 'background'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="colorValue">The color value.</param/>
		/// <param name="themeColorValue">The themeColor value.</param/>
		/// <param name="themeTintValue">The themeTint value.</param/>
		/// <param name="themeShadeValue">The themeShade value.</param/>
		public static void ReadBackgroundElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, out Core.ST_HexColor? colorValue
			, out ST_ThemeColor? themeColorValue
			, out Core.ST_UcharHexNumber? themeTintValue
			, out Core.ST_UcharHexNumber? themeShadeValue
		)
		{
			// Only the colour and theme attributes of the background are read. Each stays null
			// unless its attribute is present.
			colorValue = default(Core.ST_HexColor?);
			themeColorValue = default(ST_ThemeColor?);
			themeTintValue = default(Core.ST_UcharHexNumber?);
			themeShadeValue = default(Core.ST_UcharHexNumber?);

			foreach (Core.AttributeValue att_1 in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attName_1 = att_1.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
				switch (attName_1)
				{
					case color:
						colorValue = Core.ST_HexColor.Parse(att_1.Value);
						break;

					case themeColor:
						// The fallback for unparseable text is dark1. A themeColor attribute is
						// therefore never left null once it is present, even if it is invalid.
						themeColorValue = ParseAttributeEnumValue<ST_ThemeColor>(att_1.Value, ST_ThemeColor.dark1);
						break;

					case themeTint:
						themeTintValue = Core.ST_UcharHexNumber.Parse(att_1.Value);
						break;

					case themeShade:
						themeShadeValue = Core.ST_UcharHexNumber.Parse(att_1.Value);
						break;
				}
			}
		}

		#endregion Read methods

		#region Write methods

		/// <summary>
		/// Writes the attribute/elements values for an CT_DecimalNumber element named 'abstractNum'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="abstractNumIdValue">The abstractNumId value.</param>
		public static void WriteAbstractNumElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, Core.ST_DecimalNumber abstractNumIdValue
		)
		{
			partManager.XmlWriteManager.WriteStartElement(abstractNum, "w");
			string attrText = null;

			// The identifier goes into an abstractNumId attribute on abstractNum itself, which
			// mirrors ReadAbstractNumElement. Do not route this through
			// WriteCT_DecimalNumberElement, which would write val instead.
			attrText = abstractNumIdValue.ToString();
			partManager.XmlWriteManager.WriteAttribute(abstractNumId, attrText);
		}

		/// <summary>
		/// Writes the attribute/elements values for an CT_DecimalNumber element named 'abstractNumId'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param>
		public static void WriteAbstractNumIdElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, Core.ST_DecimalNumber valValue
		)
		{
			WriteCT_DecimalNumberElement(partManager, abstractNumId, valValue);
		}

		/// <summary>
		/// Writes the attribute/elements values for an CT_OnOff element named 'adjustRightInd'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param>
		public static void WriteAdjustRightIndElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, bool valValue
		)
		{
			// Passing true writes a bare element with no val attribute.
			WriteCT_OnOffElement(partManager, adjustRightInd, valValue);
		}

		/// <summary>
		/// Writes the attribute/elements values for an CT_String element named 'aliases'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param>
		public static void WriteAliasesElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, string valValue
		)
		{
			WriteCT_StringElement(partManager, aliases, valValue);
		}

		/// <summary>
		/// Writes the attribute/elements values for an CT_OnOff element named 'autoRedefine'.
		/// </summary>
		/// <param name="partManager">The part manager.</param>
		/// <param name="valValue">The val value.</param>
		public static void WriteAutoRedefineElement
		(
			Core.PartManagers.XmlPartManagerBase partManager
			, bool valValue
		)
		{
			// As with adjustRightInd, true is written as a bare element and false as an explicit
			// val.
			WriteCT_OnOffElement(partManager, autoRedefine, valValue);
		}

		#endregion Write methods

        #endregion Element methods

		#endregion Methods
    }
}
