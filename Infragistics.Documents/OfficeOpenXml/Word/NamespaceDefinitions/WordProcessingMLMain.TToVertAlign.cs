/*
 * Reads and writes a set of WordprocessingML elements for table cells, table rows, text runs,
 * borders, underlines and alignment, as static helpers on a partial namespace-definition class.
 * Each hand-written reader runs while the part manager's read manager sits on an element. It first
 * sets its out values to defaults, then walks CurrentElementAttributes and resolves each attribute
 * name with GetStrictQualifiedName against the document manager. It keeps only the names its
 * switch matches. Each hand-written writer opens the element with the "w" prefix, then adds only
 * the attributes that have values, and none of them ends the element. Many pairs simply forward to
 * shared CT_ helpers (on/off, border, table width, language, text, decimal number), passing the
 * element name constant.
 */
using System;
using System.Diagnostics;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	internal sealed partial class WordProcessingMLMain :
	XmlNamespaceDefinitionBase
	{
		#region CT_TableCellBorders Methods


		/// <summary>
		/// Only the tcBorders start tag is written, with no attributes, so anything inside it comes
		/// from writes the caller makes before ending the element.
		/// </summary>
		public static void WriteTcBordersElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(tcBorders, "w");
		}

		#endregion //CT_TableCellBorders Methods

		#region CT_TableCell Methods

		/// <summary>
		/// The id stays null when the element has no id attribute. If the name occurs more than
		/// once, the last one read wins. Other attributes are resolved but ignored.
		/// </summary>
		public static void ReadTcElement(XmlPartManagerBase partManager, out string idValue)
		{
			idValue = null;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				// The switch compares this resolved name, not the raw attribute text, against the
				// class's name constants.
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.id:
						idValue = val.Value;
						break;
				}
			}
		}

		/// <summary>
		/// A null id writes a bare tc start tag. Any non-null string, even an empty one, is written
		/// as an id attribute, because the test is only against null.
		/// </summary>
		public static void WriteTcElement(XmlPartManagerBase partManager, string idValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(tc, "w");

			if (idValue != null)
			{
				string strVal = idValue;
				partManager.XmlWriteManager.WriteAttribute(id, strVal);
			}
		}
		#endregion //CT_TableCell Methods

		#region CT_OnOff
		#region TcFitText


		/// <summary>
		/// The parsing is left to the shared on/off reader, which gets the tcFitText name so it
		/// knows which element it is handling.
		/// </summary>
		public static void ReadTcFitTextElement(XmlPartManagerBase partManager, out bool valValue)
		{
			ReadCT_OnOffElement(partManager, tcFitText, out valValue);
		}

		public static void WriteTcFitTextElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, tcFitText, valValue);
		}




		#endregion //TcFitText
		#endregion //CT_OnOff


		#region CT_TcMar

		/// <summary>
		/// Conditional("DEBUG") makes the compiler drop every call to this method when DEBUG is not
		/// defined where it is called. In a debug build it only resolves each attribute name and
		/// produces no result.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTcMarElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;

				// We never use the values, so there is no reason to spend the time parsing them.
				attrName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}

		/// <summary>
		/// Only the tcMar start tag is written, with no attributes.
		/// </summary>
		public static void WriteTcMarElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(tcMar, "w");
		}

		#endregion //CT_TcMar

		#region CT_TcPr

		/// <summary>
		/// Like ReadTcMarElement, calls are dropped outside DEBUG builds, and attribute names are
		/// resolved but no value is kept.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTcPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;

				// We never use the values, so there is no reason to spend the time parsing them.
				attrName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}

		/// <summary>
		/// Only the tcPr start tag is written, with no attributes.
		/// </summary>
		public static void WriteTcPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(tcPr, "w");
		}



		#endregion //CT_TcPr

		#region CT_TblWidth Methods

		/// <summary>
		/// The table-width reader gets the tcW name and a trailing true, the same flag
		/// ReadTopElement passes for its width overload.
		/// </summary>
		public static void ReadTcWElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
		{
			ReadCT_TblWidthElement(partManager, tcW, out wValue, out typeValue, true);
		}

		public static void WriteTcWElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			WriteCT_TblWidthElement(partManager, tcW, wValue, typeValue);
		}


		#endregion //CT_TblWidth Methods



		#region CT_Text
#pragma warning disable 1573

		/// <summary>
		/// Reads a t #WordProcessingML element. Text string content is what Microsoft Word will render as visible text. 
		/// This is the easiest way to put some text in a paragraph. #WordProcessingML child root element (with no children).
		/// </summary>
		public static void ReadTElement(XmlPartManagerBase partManager, out string value)
		{
			// The text content is read by the shared CT_Text reader under the t element name.
			ReadCT_TextElement(partManager, t, out value);
		}
		/// <summary>
		/// Writes a t #WordProcessingML element.  Text string content is what Microsoft Word will render as visible text. 
		/// This is the easiest way to put some text in a paragraph. #WordProcessingML child root element (with no children).
		/// </summary>
		public static void WriteTElement(XmlPartManagerBase partManager, string value, Action beforeWriteValueCallback = null)
		{
			// The optional callback is passed to the shared text writer as it stands, so a null
			// callback reaches the helper as null.
			WriteCT_TextElement(partManager, t, value, beforeWriteValueCallback);
		}
#pragma warning restore 1573
		#endregion //CT_Text

		#region CT_TextAlignment



		/// <summary>
		/// auto is the result when the element has no val attribute.
		/// </summary>
		public static void ReadTextAlignmentElement(XmlPartManagerBase partManager, out ST_TextAlignment valValue)
		{
			valValue = ST_TextAlignment.auto;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						// The current value is passed as the fallback argument to the enum parser.
						// For example, the element <w:textAlignment/> with no val yields auto.
						valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_TextAlignment>(val.Value, valValue);
						break;
				}
			}
		}

		public static void WriteTextAlignmentElement(XmlPartManagerBase partManager, ST_TextAlignment valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(textAlignment, "w");
			// The enum value is turned into its attribute text before it is written as val.
			string strVal = XmlNamespaceDefinitionBase.GetEnumAttributeString(valValue);
			partManager.XmlWriteManager.WriteAttribute(val, strVal);
		}

		#endregion //CT_TextAlignment

		#region CT_TextDirection



		public static void ReadTextDirectionElement(XmlPartManagerBase partManager, out ST_TextDirection valValue)
		{
			// tb is the result when no val attribute is present.
			valValue = ST_TextDirection.tb;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						// Text direction uses its own parse routine that also takes the part
						// manager, not the generic enum parser, and the current value is passed as
						// its fallback.
						valValue = ParseST_TextDirectionText(val.Value, valValue, partManager);
						break;
				}
			}
		}

		public static void WriteTextDirectionElement(XmlPartManagerBase partManager, ST_TextDirection valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(textDirection, "w");
			// Turning the value into text goes through GetST_TextDirectionText with the part
			// manager, the writing counterpart of ParseST_TextDirectionText.
			string strVal = GetST_TextDirectionText(partManager, valValue);
			partManager.XmlWriteManager.WriteAttribute(val, strVal);
		}

		#endregion //CT_TextDirection

		#region CT_Language
		#region ThemeFontLang


		/// <summary>
		/// The element's three language strings (val, eastAsia and bidi) are read by the shared
		/// CT_Language reader.
		/// </summary>
		public static void ReadThemeFontLangElement(XmlPartManagerBase partManager, out string valValue, out string eastAsiaValue, out string bidiValue)
		{
			ReadCT_LanguageElement(partManager, themeFontLang, out valValue, out eastAsiaValue, out bidiValue);
		}

		public static void WriteThemeFontLangElement(XmlPartManagerBase partManager, string valValue, string eastAsiaValue, string bidiValue)
		{
			WriteCT_LanguageElement(partManager, themeFontLang, valValue, eastAsiaValue, bidiValue);
		}



		#endregion //ThemeFontLang
		#endregion //CT_Language

		#region CT_Border

		#region Tl2br


		/// <summary>
		/// The shared border reader fills all nine outputs for the tl2br element. The trailing true
		/// matches the other border readers in this class.
		/// </summary>
		public static void ReadTl2brElement(XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue,
		out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
		out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue)
		{
			ReadCT_BorderElement(partManager, WordProcessingMLMain.tl2br, out valValue, out colorValue, out themeColorValue, out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, true);
		}



		/// <summary>
		/// All nine border values go to the shared border writer, with nullable values passed
		/// unchanged.
		/// </summary>
		public static void WriteTl2brElement(XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue)
		{
			WriteCT_BorderElement(partManager, tl2br, valValue, colorValue, themeColorValue, themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
		}




		#endregion //Tl2br

		#region Top


		/// <summary>
		/// There are two ReadTopElement overloads that read the same top name, and the compiler
		/// picks one from the out types the caller passes. This overload reads the element as a
		/// table width (w and type).
		/// </summary>
		public static void ReadTopElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue,
		out ST_TblWidth typeValue)
		{
			ReadCT_TblWidthElement(partManager, top, out wValue, out typeValue, true);
		}

		/// <summary>
		/// This overload writes top as a table width. The border overload below differs only in its
		/// parameter types.
		/// </summary>
		public static void WriteTopElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			WriteCT_TblWidthElement(partManager, top, wValue, typeValue);
		}

		/// <summary>
		/// This overload reads top as a border, filling the same nine values as the tl2br and tr2bl
		/// readers.
		/// </summary>
		public static void ReadTopElement(XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue,
		out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue,
		out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue)
		{
			ReadCT_BorderElement(partManager, WordProcessingMLMain.top, out valValue, out colorValue, out themeColorValue, out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, true);
		}



		public static void WriteTopElement(XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue)
		{
			WriteCT_BorderElement(partManager, top, valValue, colorValue, themeColorValue, themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
		}



		#endregion //Top

		#region TopLinePunct


		/// <summary>
		/// The on/off value is handled by the shared CT_OnOff reader under the topLinePunct name.
		/// </summary>
		public static void ReadTopLinePunctElement(XmlPartManagerBase partManager, out bool valValue)
		{
			ReadCT_OnOffElement(partManager, topLinePunct, out valValue);
		}

		public static void WriteTopLinePunctElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, topLinePunct, valValue);
		}




		#endregion //TopLinePunct

		#region Tr2bl


		/// <summary>
		/// Same as ReadTl2brElement, except the border is read under the tr2bl name.
		/// </summary>
		public static void ReadTr2blElement(XmlPartManagerBase partManager, out ST_Border valValue, out ST_HexColor? colorValue, out ST_ThemeColor? themeColorValue, out ST_UcharHexNumber? themeTintValue, out ST_UcharHexNumber? themeShadeValue, out ST_EighthPointMeasure? szValue, out ST_PointMeasure? spaceValue, out bool? shadowValue, out bool? frameValue)
		{
			ReadCT_BorderElement(partManager, WordProcessingMLMain.tr2bl, out valValue, out colorValue, out themeColorValue, out themeTintValue, out themeShadeValue, out szValue, out spaceValue, out shadowValue, out frameValue, true);
		}



		public static void WriteTr2blElement(XmlPartManagerBase partManager, ST_Border valValue, ST_HexColor? colorValue, ST_ThemeColor? themeColorValue, ST_UcharHexNumber? themeTintValue, ST_UcharHexNumber? themeShadeValue, ST_EighthPointMeasure? szValue, ST_PointMeasure? spaceValue, bool? shadowValue, bool? frameValue)
		{
			WriteCT_BorderElement(partManager, tr2bl, valValue, colorValue, themeColorValue, themeTintValue, themeShadeValue, szValue, spaceValue, shadowValue, frameValue);
		}



		#endregion //Tr2bl
		#endregion //CT_Border

		#region CT_Row

		/// <summary>
		/// Each of the four revision ids stays null unless its attribute is present, so a row with
		/// no rsid attributes returns four nulls.
		/// </summary>
		public static void ReadTrElement(XmlPartManagerBase partManager,
			out ST_LongHexNumber? rsidRPrValue,
			out ST_LongHexNumber? rsidRValue,
			out ST_LongHexNumber? rsidDelValue,
			out ST_LongHexNumber? rsidTrValue)
		{
			rsidRPrValue = null;
			rsidRValue = null;
			rsidDelValue = null;
			rsidTrValue = null;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.rsidRPr:
						// Each matched attribute is parsed with ST_LongHexNumber.Parse, and a
						// repeated attribute overwrites the earlier value.
						rsidRPrValue = ST_LongHexNumber.Parse(val.Value);
						break;
					case WordProcessingMLMain.rsidR:
						rsidRValue = ST_LongHexNumber.Parse(val.Value);
						break;
					case WordProcessingMLMain.rsidDel:
						rsidDelValue = ST_LongHexNumber.Parse(val.Value);
						break;
					case WordProcessingMLMain.rsidTr:
						rsidTrValue = ST_LongHexNumber.Parse(val.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Attributes are always written in the fixed order rsidRPr, rsidR, rsidDel, rsidTr, and
		/// any argument left null is skipped.
		/// </summary>
		public static void WriteTrElement(XmlPartManagerBase partManager,
			ST_LongHexNumber? rsidRPrValue = null,
			ST_LongHexNumber? rsidRValue = null,
			ST_LongHexNumber? rsidDelValue = null,
			ST_LongHexNumber? rsidTrValue = null)
		{
			partManager.XmlWriteManager.WriteStartElement(tr, "w");

			if (rsidRPrValue != null)
			{
				// Because the check above ensures a value is present, Nullable ToString returns
				// the wrapped value's own text.
				string strVal = rsidRPrValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidRPr, strVal);
			}
			if (rsidRValue != null)
			{
				string strVal = rsidRValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidR, strVal);
			}
			if (rsidDelValue != null)
			{
				string strVal = rsidDelValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidDel, strVal);
			}
			if (rsidTrValue != null)
			{
				string strVal = rsidTrValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rsidTr, strVal);
			}
		}



		#endregion //CT_Row

		#region CT_Height

		/// <summary>
		/// Both outputs stay null when their attributes are absent, which lets the caller tell a
		/// missing attribute apart from a parsed one.
		/// </summary>
		public static void ReadTrHeightElement(XmlPartManagerBase partManager, out ST_TwipsMeasure? valValue, out ST_HeightRule? hRuleValue)
		{
			valValue = null;
			hRuleValue = null;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						valValue = ST_TwipsMeasure.Parse(val.Value);
						break;
					case WordProcessingMLMain.hRule:
						// auto is the fallback given to the enum parser, so a height rule that
						// cannot be matched still yields a value instead of null.
						hRuleValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_HeightRule>(val.Value, ST_HeightRule.auto);
						break;
				}
			}
		}

		/// <summary>
		/// val and then hRule are written, each only when non-null. A call with both null writes a
		/// bare trHeight start tag.
		/// </summary>
		public static void WriteTrHeightElement(XmlPartManagerBase partManager, ST_TwipsMeasure? valValue, ST_HeightRule? hRuleValue)
		{
			partManager.XmlWriteManager.WriteStartElement(trHeight, "w");

			if (valValue != null)
			{
				string strVal = valValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(val, strVal);
			}
			if (hRuleValue != null)
			{
				// hRuleValue.Value unwraps the nullable so the enum, not the nullable, is turned
				// into attribute text.
				string strVal = XmlNamespaceDefinitionBase.GetEnumAttributeString(hRuleValue.Value);
				partManager.XmlWriteManager.WriteAttribute(hRule, strVal);
			}
		}

		#endregion //CT_Height

		#region CT_TrPr

		[Conditional("DEBUG")]
		public static void ReadTrPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;

				// We never use the values, so there is no reason to spend the time parsing them.
				attrName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}

		public static void WriteTrPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(trPr, "w");
		}

		#endregion //CT_TrPr

		#region CT_OnOff
		#region UnhideWhenUsed


		/// <summary>
		/// The on/off value is handled by the shared CT_OnOff reader under the unhideWhenUsed name.
		/// </summary>
		public static void ReadUnhideWhenUsedElement(XmlPartManagerBase partManager, out bool valValue)
		{
			ReadCT_OnOffElement(partManager, unhideWhenUsed, out valValue);
		}

		public static void WriteUnhideWhenUsedElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, unhideWhenUsed, valValue);
		}




		#endregion //UnhideWhenUsed
		#endregion //CT_OnOff
		#region CT_PositiveIntegerValue
		#region UIPriority


		/// <summary>
		/// The shared decimal-number reader is used under the uiPriority name, even though the
		/// region is labelled for positive integers.
		/// </summary>
		public static void ReadUIPriorityElement(XmlPartManagerBase partManager, out ST_DecimalNumber valValue)
		{
			ReadCT_DecimalNumberElement(partManager, uiPriority, out valValue);
		}

		public static void WriteUIPriorityElement(XmlPartManagerBase partManager, ST_DecimalNumber valValue)
		{
			WriteCT_DecimalNumberElement(partManager, uiPriority, valValue);
		}




		#endregion//UIPriority
		#endregion //CT_PositiveIntegerValue

		#region CT_Underline Methods

		/// <summary>
		/// All five outputs start as null, and only attributes actually present are filled in.
		/// </summary>
		public static void ReadUElement(XmlPartManagerBase partManager, out ST_Underline? valValue,
			out ST_HexColor? colorValue,
			out ST_ThemeColor? themeColorValue,
			out ST_UcharHexNumber? themeTintValue,
			out ST_UcharHexNumber? themeShadeValue)
		{
			valValue = null;
			colorValue = null;
			themeColorValue = null;
			themeTintValue = null;
			themeShadeValue = null;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						// The enum fallbacks here are ST_Underline.none and ST_ThemeColor.none.
						// color, themeTint and themeShade are parsed by their own types' Parse
						// methods.
						valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_Underline>(val.Value, ST_Underline.none);
						break;
					case WordProcessingMLMain.color:
						colorValue = ST_HexColor.Parse(val.Value);
						break;
					case WordProcessingMLMain.themeColor:
						themeColorValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_ThemeColor>(val.Value, ST_ThemeColor.none);
						break;
					case WordProcessingMLMain.themeTint:
						themeTintValue = ST_UcharHexNumber.Parse(val.Value);
						break;
					case WordProcessingMLMain.themeShade:
						themeShadeValue = ST_UcharHexNumber.Parse(val.Value);
						break;
				}
			}
		}

		/// <summary>
		/// Attributes are written in the fixed order val, color, themeColor, themeTint, themeShade,
		/// each only when its argument has a value. With all five null, only the u start tag is
		/// written.
		/// </summary>
		public static void WriteUElement(XmlPartManagerBase partManager, ST_Underline? valValue,
			ST_HexColor? colorValue,
			ST_ThemeColor? themeColorValue,
			ST_UcharHexNumber? themeTintValue,
			ST_UcharHexNumber? themeShadeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(u, "w");

			if (valValue.HasValue)
			{
				string strVal = XmlNamespaceDefinitionBase.GetEnumAttributeString(valValue.Value);
				partManager.XmlWriteManager.WriteAttribute(val, strVal);
			}

			if (colorValue.HasValue)
			{
				string strVal = colorValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(color, strVal);
			}

			if (themeColorValue.HasValue)
			{
				string strVal = XmlNamespaceDefinitionBase.GetEnumAttributeString(themeColorValue);
				partManager.XmlWriteManager.WriteAttribute(themeColor, strVal);
			}

			if ((byte?)themeTintValue != null)
			{
				string strVal = themeTintValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeTint, strVal);
			}

			if ((byte?)themeShadeValue != null)
			{
				string strVal = themeShadeValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(themeShade, strVal);
			}
		}

		#endregion //CT_Underline Methods

		#region CT_VerticalAlignJc Methods

		/// <summary>
		/// center is the result when the vAlign element has no val attribute.
		/// </summary>
		public static void ReadVAlignElement(XmlPartManagerBase partManager, out ST_VerticalJc valValue)
		{
			valValue = ST_VerticalJc.center;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						// The current value is passed as the enum parser's fallback, the same way
						// the text alignment reader does it.
						valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_VerticalJc>(val.Value, valValue);
						break;
				}
			}
		}

		/// <summary>
		/// The val attribute is always written, because this writer takes a non-nullable value.
		/// </summary>
		public static void WriteVAlignElement(XmlPartManagerBase partManager, ST_VerticalJc valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(vAlign, "w");
			string strVal = XmlNamespaceDefinitionBase.GetEnumAttributeString(valValue);
			partManager.XmlWriteManager.WriteAttribute(val, strVal);
		}


		#endregion //CT_VerticalAlignJc Methods

		#region CT_OnOff
		#region Vanish



		/// <summary>
		/// The on/off value is handled by the shared CT_OnOff reader under the vanish name.
		/// </summary>
		public static void ReadVanishElement(XmlPartManagerBase partManager, out bool valValue)
		{
			ReadCT_OnOffElement(partManager, vanish, out valValue);
		}

		public static void WriteVanishElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, vanish, valValue);
		}

		#endregion //Vanish
		#endregion //CT_OnOff

		#region CT_VerticalAlignRun Methods

		/// <summary>
		/// baseline is the result when the vertAlign element has no val attribute. A val present
		/// more than once leaves the last parsed value.
		/// </summary>
		public static void ReadVertAlignElement(XmlPartManagerBase partManager, out ST_VerticalAlignRun valValue)
		{
			valValue = ST_VerticalAlignRun.baseline;

			foreach (AttributeValue val in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attrName = val.AttributeName;
				string idName = attrName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (idName)
				{
					case WordProcessingMLMain.val:
						valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_VerticalAlignRun>(val.Value, valValue);
						break;
				}
			}
		}



		#endregion //CT_VerticalAlignRun Methods
	} // end of class WordProcessingMLMain
} // end of namespace
