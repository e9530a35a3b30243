using System.Diagnostics;
using System.Globalization;
using System.Windows;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Excel.NamespaceDefinitions
{
	internal sealed partial class SpreadsheetMLMain : XmlNamespaceDefinitionBase
	{
		#region firstHeader
		public static void WriteFirstHeaderElement(XmlPartManagerBase partManager, string value)
		{
			// firstHeader is written as a plain string element through the shared helper, the same
			// way as oddHeader and oddFooter.
			WriteXmlStringElement(partManager, SpreadsheetMLMain.firstHeader, null, value, null);
		}
		#endregion //firstHeader


		#region font
		/// <summary>
		/// Calls to this method are removed at compile time unless DEBUG is defined, so release
		/// builds never look at these attributes. The Conditional attribute only accepts a void
		/// method without out parameters, so this signature has to stay that way.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadFontElement(XmlPartManagerBase partManager)
		{
			#region Process attributes on SpreadsheetMLMain.font
			// The loop body makes no use of the name it gets; the call is kept only for the
			// checking described below, and an element without attributes skips the loop.
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				// This will validate that the element doesn't have any attributes even if we don't
				// expect any by just calling GetStrictQualifiedName without checking the value.
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
			}
			#endregion //Process attributes on SpreadsheetMLMain.font
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.font may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteFontElement(XmlPartManagerBase partManager)
		{
			// Only the start of the element is written here; the caller is responsible for its
			// children and for closing it.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.font);
		}
		#endregion //font


		#region fonts
		/// <summary>
		/// Returns null for the count when the attribute is missing; a "0" that is present gives 0,
		/// so callers can tell the two cases apart. The switch passes over attributes with any
		/// other name. If the same name appeared twice, the later value would win.
		/// </summary>
		public static void ReadFontsElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			// Initialize the output parameters
			countValue = default(uint?);
			
			#region Process attributes on SpreadsheetMLMain.fonts
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.count_Attribute:
						// uint.Parse throws FormatException for text such as "abc" and
						// OverflowException for "-1" or for anything above 4294967295. Neither is
						// caught here, so a bad count ends the read.
						countValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.fonts
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.fonts may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		public static void WriteFontsElement(
			XmlPartManagerBase partManager, uint? countValue = default(uint?))
		{
			// The element is opened first so that the attribute written below belongs to it.
			// Nothing here writes the end of the element, so the caller adds any children and
			// closes it.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.fonts);
			
			#region Write attributes on SpreadsheetMLMain.fonts
			// A null count writes no attribute, which the reader turns back into null; a count of
			// 0 is still written as "0".
			if (countValue != null)
			{
				string attributeValuie = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.count_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.fonts
		}
		#endregion //fonts


		#region formula
		public static void ReadFormulaElement(XmlPartManagerBase partManager, out string value)
		{
			// Formula text is read through the shared CT_Formula helper; formula, formula1 and
			// formula2 differ only in the element name passed in.
			SpreadsheetMLMain.ReadCT_FormulaElement(partManager, SpreadsheetMLMain.formula, out value);
		}

		// This WriteFormulaElement only calls WriteCT_FormulaElement 
		// because SpreadsheetMLMain.formula has no attributes. In the future, if we find 
		// that we need to write attributes on SpreadsheetMLMain.formula, we can re-implement this method to
		// call WriteStartElement and then the attribute writing code.
		public static void WriteFormulaElement(XmlPartManagerBase partManager, string value)
		{
			WriteCT_FormulaElement(partManager, SpreadsheetMLMain.formula, value);
		}
		#endregion //formula


		#region formula1
		public static void ReadFormula1Element(XmlPartManagerBase partManager, out string value)
		{
			SpreadsheetMLMain.ReadCT_FormulaElement(partManager, SpreadsheetMLMain.formula1, out value);
		}

		// This WriteFormula1Element only calls WriteCT_FormulaElement 
		// because SpreadsheetMLMain.formula1 has no attributes. In the future, if we find 
		// that we need to write attributes on SpreadsheetMLMain.formula1, we can re-implement this method to
		// call WriteStartElement and then the attribute writing code.
		public static void WriteFormula1Element(XmlPartManagerBase partManager, string value)
		{
			WriteCT_FormulaElement(partManager, SpreadsheetMLMain.formula1, value);
		}
		#endregion //formula1


		#region formula2
		public static void ReadFormula2Element(XmlPartManagerBase partManager, out string value)
		{
			SpreadsheetMLMain.ReadCT_FormulaElement(partManager, SpreadsheetMLMain.formula2, out value);
		}

		// This WriteFormula2Element only calls WriteCT_FormulaElement 
		// because SpreadsheetMLMain.formula2 has no attributes. In the future, if we find 
		// that we need to write attributes on SpreadsheetMLMain.formula2, we can re-implement this method to
		// call WriteStartElement and then the attribute writing code.
		public static void WriteFormula2Element(XmlPartManagerBase partManager, string value)
		{
			WriteCT_FormulaElement(partManager, SpreadsheetMLMain.formula2, value);
		}
		#endregion //formula2


		#region gradientFill
		/// <summary>
		/// Every out value is set before the loop, so a missing attribute keeps its default: linear
		/// for the type and 0 for the degree and the four stops. These defaults must stay equal to
		/// the parameter defaults of WriteGradientFillElement, because the writer leaves out any
		/// attribute that equals them. A degree written as 0 comes back as 0 only because a missing
		/// attribute means 0.
		/// </summary>
		public static void ReadGradientFillElement(
			XmlPartManagerBase partManager,
			out ST_GradientType typeValue, out double degreeValue, out double leftValue, out double rightValue, out double topValue, out double bottomValue)
		{
			// Initialize the output parameters
			typeValue = ST_GradientType.linear;
			degreeValue = 0;
			leftValue = 0;
			rightValue = 0;
			topValue = 0;
			bottomValue = 0;
			
			#region Process attributes on SpreadsheetMLMain.gradientFill
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.type_Attribute:
						// typeValue goes in as the second argument after it was set to linear
						// above, so that assignment has to stay ahead of the loop.
						typeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_GradientType>(av.Value, typeValue);
						break;
					case SpreadsheetMLMain.degree_Attribute:
						// The invariant culture makes "22.5" parse as 22.5 whatever the thread
						// culture is. Under a culture that uses a comma as the decimal separator,
						// culture-sensitive parsing could read it as a different number. Text that
						// is not a number throws FormatException, which is not caught here and
						// stops the read.
						degreeValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case SpreadsheetMLMain.left_Attribute:
						leftValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case SpreadsheetMLMain.right_Attribute:
						rightValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case SpreadsheetMLMain.top_Attribute:
						topValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case SpreadsheetMLMain.bottom_Attribute:
						bottomValue = double.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.gradientFill
		}
		
		// This WriteGradientFillElement writes an empty element.
		public static void WriteGradientFillElement(
			XmlPartManagerBase partManager,
			ST_GradientType typeValue = ST_GradientType.linear, double degreeValue = 0, double leftValue = 0, double rightValue = 0, double topValue = 0, double bottomValue = 0)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.gradientFill);
			
			#region Write attributes on SpreadsheetMLMain.gradientFill
			string attributeValuie;
			
			// linear is the reader's default, so it is left out; an element read back without a
			// type attribute yields linear again.
			if (typeValue != ST_GradientType.linear)
			{
				attributeValuie = XmlNamespaceDefinitionBase.GetEnumAttributeString(typeValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.type_Attribute, attributeValuie);
			}
			
			// Only non-zero values are written. Negative zero compares equal to 0, so it is
			// dropped as well and reads back as positive 0.
			if (degreeValue != 0)
			{
				// The "R" round-trip format writes enough digits for double.Parse to return the
				// identical value; for example 0.1 is written as "0.1" and 45 as "45". The
				// invariant culture keeps a period as the decimal point, to match the reader.
				attributeValuie = degreeValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.degree_Attribute, attributeValuie);
			}
			
			if (leftValue != 0)
			{
				attributeValuie = leftValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.left_Attribute, attributeValuie);
			}
			
			if (rightValue != 0)
			{
				attributeValuie = rightValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.right_Attribute, attributeValuie);
			}
			
			if (topValue != 0)
			{
				attributeValuie = topValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.top_Attribute, attributeValuie);
			}
			
			if (bottomValue != 0)
			{
				attributeValuie = bottomValue.ToString("R", CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.bottom_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.gradientFill
		}
		#endregion //gradientFill


		#region headerFooter
		/// <summary>
		/// A missing attribute reads as false for differentOddEven and differentFirst and as true
		/// for scaleWithDoc and alignWithMargins. The writer leaves out exactly these values, so
		/// the two sets of defaults must change together or a round trip would flip a flag.
		/// </summary>
		public static void ReadHeaderFooterElement(
			XmlPartManagerBase partManager,
			out bool differentOddEvenValue, out bool differentFirstValue, out bool scaleWithDocValue, out bool alignWithMarginsValue)
		{
			// Initialize the output parameters
			differentOddEvenValue = false;
			differentFirstValue = false;
			// Unlike the two flags above, these two default to true. An element with no attributes
			// therefore means scaling and margin alignment are on.
			scaleWithDocValue = true;
			alignWithMarginsValue = true;
			
			#region Process attributes on SpreadsheetMLMain.headerFooter
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.differentOddEven_Attribute:
						differentOddEvenValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case SpreadsheetMLMain.differentFirst_Attribute:
						differentFirstValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case SpreadsheetMLMain.scaleWithDoc_Attribute:
						scaleWithDocValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case SpreadsheetMLMain.alignWithMargins_Attribute:
						alignWithMarginsValue = (bool)ST_OnOff.Parse(av.Value);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.headerFooter
		}
		
		// This WriteHeaderFooterElement writes an empty element.
		public static void WriteHeaderFooterElement(
			XmlPartManagerBase partManager,
			bool differentOddEvenValue = false, bool differentFirstValue = false, bool scaleWithDocValue = true, bool alignWithMarginsValue = true)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.headerFooter);
			
			#region Write attributes on SpreadsheetMLMain.headerFooter
			string attributeValuie;
			
			// WriteCT_BooleanPropertyMembeer (used to be WriteCT_BooleanPropertyElement, but it changed when the elements
			// with CT_Boolean properties changed to attributes) strips out attributes if they 
			// are the default value, even if they are strict. SchemaDefault and 
			// WriteCT_BooleanPropertyElement should be fixed to be aware of the defaults 
			// in the schema, and not include attributes. However, for this generated code, we
			// will hardcode which attributes are default values and not include them.
			if (differentOddEvenValue != false)
			{
				// Only true is written here, because false is the reader's default.
				attributeValuie = ST_OnOff.ToString(differentOddEvenValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.differentOddEven_Attribute, attributeValuie);
			}
			
			// WriteCT_BooleanPropertyMembeer (used to be WriteCT_BooleanPropertyElement, but it changed when the elements
			// with CT_Boolean properties changed to attributes) strips out attributes if they 
			// are the default value, even if they are strict. SchemaDefault and 
			// WriteCT_BooleanPropertyElement should be fixed to be aware of the defaults 
			// in the schema, and not include attributes. However, for this generated code, we
			// will hardcode which attributes are default values and not include them.
			if (differentFirstValue != false)
			{
				attributeValuie = ST_OnOff.ToString(differentFirstValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.differentFirst_Attribute, attributeValuie);
			}
			
			// WriteCT_BooleanPropertyMembeer (used to be WriteCT_BooleanPropertyElement, but it changed when the elements
			// with CT_Boolean properties changed to attributes) strips out attributes if they 
			// are the default value, even if they are strict. SchemaDefault and 
			// WriteCT_BooleanPropertyElement should be fixed to be aware of the defaults 
			// in the schema, and not include attributes. However, for this generated code, we
			// will hardcode which attributes are default values and not include them.
			if (scaleWithDocValue != true)
			{
				// Only false reaches this line, as the string returned by ST_OnOff.ToString; true
				// is the default and is left out.
				attributeValuie = ST_OnOff.ToString(scaleWithDocValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.scaleWithDoc_Attribute, attributeValuie);
			}
			
			// WriteCT_BooleanPropertyMembeer (used to be WriteCT_BooleanPropertyElement, but it changed when the elements
			// with CT_Boolean properties changed to attributes) strips out attributes if they 
			// are the default value, even if they are strict. SchemaDefault and 
			// WriteCT_BooleanPropertyElement should be fixed to be aware of the defaults 
			// in the schema, and not include attributes. However, for this generated code, we
			// will hardcode which attributes are default values and not include them.
			if (alignWithMarginsValue != true)
			{
				// As with scaleWithDoc, only false is written, because true is what a reader
				// assumes when the attribute is missing.
				attributeValuie = ST_OnOff.ToString(alignWithMarginsValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.alignWithMargins_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.headerFooter
		}
		#endregion //headerFooter


		#region horizontal
		public static void ReadHorizontalElement(XmlPartManagerBase partManager, out ST_BorderStyle styleValue)
		{
			// Border sides are read through the shared CT_BorderPr helper with only the element
			// name changing; the writer's default style is none.
			SpreadsheetMLMain.ReadCT_BorderPrElement(partManager, SpreadsheetMLMain.horizontal, out styleValue);
		}

		// This WriteHorizontalElement only calls WriteCT_BorderPrElement 
		// because SpreadsheetMLMain.horizontal has no attributes. In the future, if we find 
		// that we need to write attributes on SpreadsheetMLMain.horizontal, we can re-implement this method to
		// call WriteStartElement and then the attribute writing code.
		public static void WriteHorizontalElement(
			XmlPartManagerBase partManager,
			ST_BorderStyle styleValue = ST_BorderStyle.none)
		{
			WriteCT_BorderPrElement(partManager, SpreadsheetMLMain.horizontal, styleValue);
		}
		#endregion //horizontal


		#region hyperlink
		public static void ReadHyperlinkElement(
			XmlPartManagerBase partManager,
			out string refValue, out string idValue, out string locationValue, out string tooltipValue, out string displayValue)
		{
			// Initialize the output parameters
			refValue = null;
			idValue = null;
			locationValue = null;
			tooltipValue = null;
			displayValue = null;
			
			#region Process attributes on SpreadsheetMLMain.hyperlink
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.ref_Attribute:
						refValue = av.Value;
						break;
					// The relationship id attribute is matched on this literal strict name rather
					// than on a constant. The writer below passes the same literal, so the two
					// must be kept in step.
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = av.Value;
						break;
					case SpreadsheetMLMain.location_Attribute:
						locationValue = av.Value;
						break;
					case SpreadsheetMLMain.tooltip_Attribute:
						tooltipValue = av.Value;
						break;
					case SpreadsheetMLMain.display_Attribute:
						displayValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.hyperlink
		}
		
		// This WriteHyperlinkElement writes an empty element.
		public static void WriteHyperlinkElement(
			XmlPartManagerBase partManager,
			string refValue = null, string idValue = null, string locationValue = null, string tooltipValue = null, string displayValue = null)
		{
			// Every attribute is handed to WriteAttribute, including those still at their null
			// default. This method itself never checks any of them for null.
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.hyperlink);
			
			#region Write attributes on SpreadsheetMLMain.hyperlink
			string attributeValue = refValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.ref_Attribute, attributeValue);
			
			attributeValue = idValue;
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
			
			attributeValue = locationValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.location_Attribute, attributeValue);
			
			attributeValue = tooltipValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.tooltip_Attribute, attributeValue);
			
			attributeValue = displayValue;
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.display_Attribute, attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.hyperlink
		}
		#endregion //hyperlink


		#region hyperlinks
		[Conditional("DEBUG")]
		public static void ReadHyperlinksElement(XmlPartManagerBase partManager)
		{
			#region Process attributes on SpreadsheetMLMain.hyperlinks
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				// This will validate that the element doesn't have any attributes even if we don't
				// expect any by just calling GetStrictQualifiedName without checking the value.
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
			}
			#endregion //Process attributes on SpreadsheetMLMain.hyperlinks
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.hyperlinks may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteHyperlinksElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.hyperlinks);
		}
		#endregion //hyperlinks


		#region iconFilter
		/// <summary>
		/// When absent, iconSet reads as _3Arrows and iconId as null, which keeps "no id" apart
		/// from an id of 0.
		/// </summary>
		public static void ReadIconFilterElement(
			XmlPartManagerBase partManager,
			out ST_IconSetType iconSetValue, out uint? iconIdValue)
		{
			// Initialize the output parameters
			iconSetValue = ST_IconSetType._3Arrows;
			iconIdValue = default(uint?);
			
			#region Process attributes on SpreadsheetMLMain.iconFilter
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.iconSet_Attribute:
						iconSetValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_IconSetType>(av.Value, iconSetValue);
						break;
					case SpreadsheetMLMain.iconId_Attribute:
						iconIdValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.iconFilter
		}
		
		// This WriteIconFilterElement writes an empty element.
		public static void WriteIconFilterElement(
			XmlPartManagerBase partManager,
			ST_IconSetType iconSetValue, uint? iconIdValue = default(uint?))
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.iconFilter);
			
			#region Write attributes on SpreadsheetMLMain.iconFilter
			string attributeValuie;
			
			// iconSetValue has no parameter default and is always written, even when it equals
			// _3Arrows. The reader's default therefore only applies to elements that lack the
			// attribute.
			attributeValuie = XmlNamespaceDefinitionBase.GetEnumAttributeString(iconSetValue);
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.iconSet_Attribute, attributeValuie);
			
			// A null id writes no attribute, which the reader turns back into null.
			if (iconIdValue != null)
			{
				attributeValuie = iconIdValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.iconId_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.iconFilter
		}
		#endregion //iconFilter


		#region i
		public static void ReadIElement(XmlPartManagerBase partManager, out bool valValue)
		{
			// The i element is read through the shared boolean-property helper with its own
			// element name.
			SpreadsheetMLMain.ReadCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.i, out valValue);
		}
		
		/// <summary>
		/// Callers that leave out valValue pass true.
		/// </summary>
		public static void WriteIElement(XmlPartManagerBase partManager, bool valValue = true)
		{
			WriteCT_BooleanPropertyElement(partManager, SpreadsheetMLMain.i, valValue);
		}
		#endregion //i


		#region indexedColors
		[Conditional("DEBUG")]
		public static void ReadIndexedColorsElement(XmlPartManagerBase partManager)
		{
			#region Process attributes on SpreadsheetMLMain.indexedColors
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				// This will validate that the element doesn't have any attributes even if we don't
				// expect any by just calling GetStrictQualifiedName without checking the value.
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
			}
			#endregion //Process attributes on SpreadsheetMLMain.indexedColors
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.indexedColors may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteIndexedColorsElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.indexedColors);
		}
		#endregion //indexedColors


		#region is
		[Conditional("DEBUG")]
		public static void ReadIsElement(XmlPartManagerBase partManager)
		{
			#region Process attributes on SpreadsheetMLMain._is
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				// This will validate that the element doesn't have any attributes even if we don't
				// expect any by just calling GetStrictQualifiedName without checking the value.
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
			}
			#endregion //Process attributes on SpreadsheetMLMain._is
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain._is may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteIsElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain._is);
		}
		#endregion //is


		#region left
		public static void ReadLeftElement(XmlPartManagerBase partManager, out ST_BorderStyle styleValue)
		{
			SpreadsheetMLMain.ReadCT_BorderPrElement(partManager, SpreadsheetMLMain.left, out styleValue);
		}

		// This WriteLeftElement only calls WriteCT_BorderPrElement 
		// because SpreadsheetMLMain.left has no attributes. In the future, if we find 
		// that we need to write attributes on SpreadsheetMLMain.left, we can re-implement this method to
		// call WriteStartElement and then the attribute writing code.
		public static void WriteLeftElement(
			XmlPartManagerBase partManager,
			ST_BorderStyle styleValue = ST_BorderStyle.none)
		{
			WriteCT_BorderPrElement(partManager, SpreadsheetMLMain.left, styleValue);
		}
		#endregion //left


		#region legacyDrawing
		/// <summary>
		/// idValue stays null when the element has no relationship id attribute.
		/// </summary>
		public static void ReadLegacyDrawingElement(XmlPartManagerBase partManager, out string idValue)
		{
			// Initialize the output parameters
			idValue = null;
			
			#region Process attributes on SpreadsheetMLMain.legacyDrawing
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.legacyDrawing
		}
		
		// This WriteLegacyDrawingElement writes an empty element.
		public static void WriteLegacyDrawingElement(XmlPartManagerBase partManager, string idValue)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.legacyDrawing);
			
			#region Write attributes on SpreadsheetMLMain.legacyDrawing
			string attributeValue = idValue;
			// The relationship id is passed to WriteAttribute whether or not it is null, and uses
			// the same literal name as the reader above.
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.legacyDrawing
		}
		#endregion //legacyDrawing


		#region legacyDrawingHF
		public static void ReadLegacyDrawingHFElement(XmlPartManagerBase partManager, out string idValue)
		{
			// Initialize the output parameters
			idValue = null;
			
			#region Process attributes on SpreadsheetMLMain.legacyDrawingHF
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.legacyDrawingHF
		}
		
		// This WriteLegacyDrawingHFElement writes an empty element.
		public static void WriteLegacyDrawingHFElement(XmlPartManagerBase partManager, string idValue)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.legacyDrawingHF);
			
			#region Write attributes on SpreadsheetMLMain.legacyDrawingHF
			string attributeValue = idValue;
			// Uses the same literal relationship id name as ReadLegacyDrawingHFElement, so the two
			// must change together.
			partManager.XmlWriteManager.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.legacyDrawingHF
		}
		#endregion //legacyDrawingHF


		#region mergeCell
		public static void ReadMergeCellElement(XmlPartManagerBase partManager, out string refValue)
		{
			// Initialize the output parameters
			refValue = null;
			
			#region Process attributes on SpreadsheetMLMain.mergeCell
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.ref_Attribute:
						refValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.mergeCell
		}
		
		// This WriteMergeCellElement writes an empty element.
		public static void WriteMergeCellElement(XmlPartManagerBase partManager, string refValue)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.mergeCell);
			
			#region Write attributes on SpreadsheetMLMain.mergeCell
			string attributeValue = refValue;
			// ref is always passed to WriteAttribute; the reader gives null when the attribute is
			// missing.
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.ref_Attribute, attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.mergeCell
		}
		#endregion //mergeCell


		#region mergeCells
		public static void ReadMergeCellsElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			// Initialize the output parameters
			countValue = default(uint?);
			
			#region Process attributes on SpreadsheetMLMain.mergeCells
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.count_Attribute:
						countValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.mergeCells
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.mergeCells may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		public static void WriteMergeCellsElement(
			XmlPartManagerBase partManager, uint? countValue = default(uint?))
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.mergeCells);
			
			#region Write attributes on SpreadsheetMLMain.mergeCells
			if (countValue != null)
			{
				string attributeValuie = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.count_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.mergeCells
		}
		#endregion //mergeCells


		#region name
		public static void ReadNameElement(XmlPartManagerBase partManager, out string valValue)
		{
			// Initialize the output parameters
			valValue = null;
			
			#region Process attributes on SpreadsheetMLMain.name
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.val_Attribute:
						valValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.name
		}
		
		// This WriteNameElement writes an empty element.
		public static void WriteNameElement(XmlPartManagerBase partManager, string valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.name);
			
			#region Write attributes on SpreadsheetMLMain.name
			string attributeValue = valValue;
			// val is always passed to WriteAttribute; the reader gives null when the attribute is
			// missing.
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.val_Attribute, attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.name
		}
		#endregion //name


		#region numFmt
		/// <summary>
		/// When absent, numFmtId reads as 0 and formatCode as null. Because 0 is also a number a
		/// file can contain, a missing id cannot be told apart from an explicit 0.
		/// </summary>
		public static void ReadNumFmtElement(
			XmlPartManagerBase partManager,
			out uint numFmtIdValue, out string formatCodeValue)
		{
			// Initialize the output parameters
			numFmtIdValue = 0;
			formatCodeValue = null;
			
			#region Process attributes on SpreadsheetMLMain.numFmt
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.numFmtId_Attribute:
						numFmtIdValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
					case SpreadsheetMLMain.formatCode_Attribute:
						formatCodeValue = av.Value;
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.numFmt
		}
		
		// This WriteNumFmtElement writes an empty element.
		public static void WriteNumFmtElement(
			XmlPartManagerBase partManager,
			uint numFmtIdValue, string formatCodeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.numFmt);
			
			#region Write attributes on SpreadsheetMLMain.numFmt
			string attributeValue;
			
			// numFmtId is always written, including 0, unlike the optional counts elsewhere in
			// this file, which are skipped when null.
			attributeValue = numFmtIdValue.ToString(CultureInfo.InvariantCulture);
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.numFmtId_Attribute, attributeValue);
			
			attributeValue = formatCodeValue;
			// formatCodeValue is passed through as given, with no null check here.
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.formatCode_Attribute, attributeValue);
			#endregion //Write attributes on SpreadsheetMLMain.numFmt
		}
		#endregion //numFmt


		#region numFmts
		public static void ReadNumFmtsElement(XmlPartManagerBase partManager, out uint? countValue)
		{
			// Initialize the output parameters
			countValue = default(uint?);
			
			#region Process attributes on SpreadsheetMLMain.numFmts
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.count_Attribute:
						countValue = uint.Parse(av.Value, CultureInfo.InvariantCulture);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.numFmts
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.numFmts may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		public static void WriteNumFmtsElement(
			XmlPartManagerBase partManager, uint? countValue = default(uint?))
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.numFmts);
			
			#region Write attributes on SpreadsheetMLMain.numFmts
			if (countValue != null)
			{
				string attributeValuie = countValue.Value.ToString(CultureInfo.InvariantCulture);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.count_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.numFmts
		}
		#endregion //numFmts


		#region oddFooter
		public static void ReadOddFooterElement(XmlPartManagerBase partManager, out string value)
		{
			// oddFooter is read as a plain string through the shared helper, with the element name
			// as the only difference from oddHeader.
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, SpreadsheetMLMain.oddFooter, out value);
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.oddFooter may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteOddFooterElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, SpreadsheetMLMain.oddFooter, null, value, null);
		}
		#endregion //oddFooter


		#region oddHeader
		public static void ReadOddHeaderElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, SpreadsheetMLMain.oddHeader, out value);
		}

		// The WriteXmlStringElement method doesn't write any attribtues. Since SpreadsheetMLMain.oddHeader may have
		// attributes ... yet no members are attribytes ... it is better for performance
		// to call WriteStartElement. WriteXmlStringElement validates that the element doesn't 
		// have any attributes. WriteStartElement does basically the same thing.
		// WriteXmlStringElement doesn't write an open element if there are no attributes. The value must be written after
		// writing the start element, so the WriteXmlStringElement method will take the value as a paramater and
		// write then write the open element, value, and close element.
		public static void WriteOddHeaderElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, SpreadsheetMLMain.oddHeader, null, value, null);
		}
		#endregion //oddHeader


		#region oleItem
		/// <summary>
		/// A missing name reads as null, and the icon, advise and preferPic flags read as false.
		/// The writer drops any flag that is false, so these defaults and the writer's parameter
		/// defaults must stay equal.
		/// </summary>
		public static void ReadOleItemElement(
			XmlPartManagerBase partManager,
			out string nameValue, out bool iconValue, out bool adviseValue, out bool preferPicValue)
		{
			// Initialize the output parameters
			nameValue = null;
			iconValue = false;
			adviseValue = false;
			preferPicValue = false;
			
			#region Process attributes on SpreadsheetMLMain.oleItem
			foreach (AttributeValue av in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qn = av.AttributeName;
				string attributeName = qn.GetStrictQualifiedName(partManager.DocumentManager);
				
				switch (attributeName)
				{
					case SpreadsheetMLMain.name_Attribute:
						nameValue = av.Value;
						break;
					case SpreadsheetMLMain.icon_Attribute:
						iconValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case SpreadsheetMLMain.advise_Attribute:
						adviseValue = (bool)ST_OnOff.Parse(av.Value);
						break;
					case SpreadsheetMLMain.preferPic_Attribute:
						preferPicValue = (bool)ST_OnOff.Parse(av.Value);
						break;
				}
			}
			#endregion //Process attributes on SpreadsheetMLMain.oleItem
		}
		
		// This WriteOleItemElement writes an empty element.
		public static void WriteOleItemElement(
			XmlPartManagerBase partManager,
			string nameValue = null, bool iconValue = false, bool adviseValue = false, bool preferPicValue = false)
		{
			partManager.XmlWriteManager.WriteStartElement(SpreadsheetMLMain.oleItem);
			
			#region Write attributes on SpreadsheetMLMain.oleItem
			string attributeValuie;
			attributeValuie = nameValue;
			// The name is passed through whether or not it is null, while the three flags below
			// are only written when true.
			partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.name_Attribute, attributeValuie);
			
			if (iconValue != false)
			{
				attributeValuie = ST_OnOff.ToString(iconValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.icon_Attribute, attributeValuie);
			}
			
			if (adviseValue != false)
			{
				attributeValuie = ST_OnOff.ToString(adviseValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.advise_Attribute, attributeValuie);
			}
			
			if (preferPicValue != false)
			{
				attributeValuie = ST_OnOff.ToString(preferPicValue);
				partManager.XmlWriteManager.WriteAttribute(SpreadsheetMLMain.preferPic_Attribute, attributeValuie);
			}
			#endregion //Write attributes on SpreadsheetMLMain.oleItem
		}
		#endregion //oleItem

	}
}
