/*
 * Reads and writes WordprocessingML elements from fldChar through ind as static members of a
 * partial namespace-definition class. Each Read method works on the element that the part
 * manager's XmlReadManager is positioned on. It first gives every out parameter a default, then
 * walks the element's attributes, resolves each name against the DocumentManager to its strict
 * qualified form, and switches on that form; attributes without a matching case are skipped. Each
 * Write method opens the element with the "w" prefix on the XmlWriteManager and writes its
 * attributes, and none of the methods shown in full writes an end tag. Single-value elements pass
 * their element name to the shared CT_DecimalNumber, CT_String or CT_OnOff helpers.
 */
using System.Collections.Generic;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using System.Diagnostics;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
    internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
    {
		//--------------fldChar--------------//
		public static void ReadFldCharElement(
			XmlPartManagerBase partManager,
			out ST_FldCharType fldCharTypeValue,
			out bool fldLockValue,
			out bool dirtyValue)
		{
			// These defaults stand whenever an attribute is absent. The type falls back to begin
			// and both flags to false, which is how the flags that WriteFldCharElement omits read
			// back.
			fldCharTypeValue = ST_FldCharType.begin;
			fldLockValue = false;
			dirtyValue = false;

			XmlReadManager reader = partManager.XmlReadManager;

			foreach (AttributeValue attrib in reader.CurrentElementAttributes)
			{
				// Case labels compare against the strict qualified form, so matching depends on
				// that resolution rather than on the raw name as it appears in the document; an
				// attribute whose form matches no label leaves every output unchanged.
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case fldCharType:
						// The value so far is passed as the second argument to
						// ParseAttributeEnumValue. That is begin, unless an earlier fldCharType
						// attribute already replaced it.
						fldCharTypeValue = ParseAttributeEnumValue<ST_FldCharType>(attrib.Value, fldCharTypeValue);
						break;

					case fldLock:
						fldLockValue = ST_OnOff.Parse(attrib.Value);
						break;

					case dirty:
						dirtyValue = ST_OnOff.Parse(attrib.Value);
						break;
				}
			}
		}


		public static void WriteFldCharElement(
            XmlPartManagerBase partManager,
			ST_FldCharType fldCharTypeValue, 
            bool fldLockValue = false,
			bool dirtyValue = false
			)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            // fldCharType is written on every call, even when it is begin, so the element always
            // carries its type.
            writer.WriteStartElement(fldChar, "w");

			string attribVal = GetEnumAttributeString<ST_FldCharType>(fldCharTypeValue);
			writer.WriteAttribute(fldCharType, attribVal);

			// Each flag is written only when it is true. A false flag is expressed by leaving the
			// attribute out, and ReadFldCharElement turns that absence back into false, so the
			// round trip holds.
			if (fldLockValue)
			{
				attribVal = ST_OnOff.ToString(fldLockValue);
				writer.WriteAttribute(fldLock, attribVal);
			}

			if (dirtyValue)
			{
				attribVal = ST_OnOff.ToString(dirtyValue);
				writer.WriteAttribute(dirty, attribVal);
			}
        }


		//--------------framePr--------------//
		public static void ReadFramePrElement(
			XmlPartManagerBase partManager, 
			out ST_DropCap? dropCapValue, 
			out ST_DecimalNumber? linesValue,
			out ST_TwipsMeasure? wValue,
			out ST_TwipsMeasure? hValue,
			out ST_TwipsMeasure? vSpaceValue,
			out ST_TwipsMeasure? hSpaceValue,
			out ST_Wrap? wrapValue,
			out ST_HAnchor? hAnchorValue,
			out ST_VAnchor? vAnchorValue,
			out ST_SignedTwipsMeasure? xValue,
			out ST_XAlign? xAlignValue,
			out ST_SignedTwipsMeasure? yValue,
			out ST_YAlign? yAlignValue,
			out ST_HeightRule? hRuleValue,
			out bool? anchorLockValue)
		{
			// All fifteen outputs start as null, so a caller can tell a missing attribute from any
			// parsed value. WriteFramePrElement follows the same rule and writes only the
			// attributes that are non-null.
			dropCapValue = null;
			linesValue = null;
			wValue = null;
			hValue = null;
			vSpaceValue = null;
			hSpaceValue = null;
			wrapValue = null;
			hAnchorValue = null;
			vAnchorValue = null;
			xValue = null;
			xAlignValue = null;
			yValue = null;
			yAlignValue = null;
			hRuleValue = null;
			anchorLockValue = null;

			XmlReadManager reader = partManager.XmlReadManager;

			foreach (AttributeValue attrib in reader.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case dropCap:
						// Each enum parse receives a fixed member as its second argument: none
						// here, none for wrap, page for both anchors, left, bottom and auto for
						// the others. The output stays null only when its attribute is missing.
						dropCapValue = ParseAttributeEnumValue<ST_DropCap>(attrib.Value, ST_DropCap.none);
						break;

					case lines:
						// lines parses as a decimal number. w, h, vSpace and hSpace parse as
						// unsigned twips, while x and y below use the signed twips type, so
						// offsets can be negative.
						linesValue = ST_DecimalNumber.Parse(attrib.Value);
						break;

					case w:
						wValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case h:
						hValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case vSpace:
						vSpaceValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case hSpace:
						hSpaceValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case wrap:
						wrapValue = ParseAttributeEnumValue<ST_Wrap>(attrib.Value, ST_Wrap.none);
						break;

					case hAnchor:
						hAnchorValue = ParseAttributeEnumValue<ST_HAnchor>(attrib.Value, ST_HAnchor.page);
						break;

					case vAnchor:
						vAnchorValue = ParseAttributeEnumValue<ST_VAnchor>(attrib.Value, ST_VAnchor.page);
						break;

					case x:
						xValue = ST_SignedTwipsMeasure.Parse(attrib.Value);
						break;

					case xAlign:
						xAlignValue = ParseAttributeEnumValue<ST_XAlign>(attrib.Value, ST_XAlign.left);
						break;

					case y:
						yValue = ST_SignedTwipsMeasure.Parse(attrib.Value);
						break;

					case yAlign:
						yAlignValue = ParseAttributeEnumValue<ST_YAlign>(attrib.Value, ST_YAlign.bottom);
						break;

					case hRule:
						hRuleValue = ParseAttributeEnumValue<ST_HeightRule>(attrib.Value, ST_HeightRule.auto);
						break;

					case anchorLock:
						anchorLockValue = ST_OnOff.Parse(attrib.Value);
						break;
				}
			}
		}


        public static void WriteFramePrElement(
            XmlPartManagerBase partManager, 
			ST_DropCap? dropCapValue,
            ST_DecimalNumber? linesValue,
			ST_TwipsMeasure? wValue,
			ST_TwipsMeasure? hValue,
			ST_TwipsMeasure? vSpaceValue,
			ST_TwipsMeasure? hSpaceValue,
			ST_Wrap? wrapValue,
			ST_HAnchor? hAnchorValue,
			ST_VAnchor? vAnchorValue,
			ST_SignedTwipsMeasure? xValue,
			ST_XAlign? xAlignValue,
			ST_SignedTwipsMeasure? yValue,
			ST_YAlign? yAlignValue,
			ST_HeightRule? hRuleValue,
			bool? anchorLockValue)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            writer.WriteStartElement(framePr, "w");

			string attribVal;

			// Each attribute is written only when its value is non-null, in the same order as the
			// read switch. After that null check, GetValueOrDefault returns the value actually
			// held.
			if (dropCapValue != null)
			{
				attribVal = GetEnumAttributeString<ST_DropCap>(dropCapValue.GetValueOrDefault());
				writer.WriteAttribute(dropCap, attribVal);
			}

			if (linesValue != null)
			{
				// For a nullable struct that has a value, ToString formats the underlying value
				// with that type's own ToString.
				attribVal = linesValue.ToString();
				writer.WriteAttribute(lines, attribVal);
			}

			if (wValue != null)
			{
				attribVal = wValue.ToString();
				writer.WriteAttribute(w, attribVal);
			}

			if (hValue != null)
			{
				attribVal = hValue.ToString();
				writer.WriteAttribute(h, attribVal);
			}

			if (vSpaceValue != null)
			{
				attribVal = vSpaceValue.ToString();
				writer.WriteAttribute(vSpace, attribVal);
			}

			if (hSpaceValue != null)
			{
				attribVal = hSpaceValue.ToString();
				writer.WriteAttribute(hSpace, attribVal);
			}

			if (wrapValue != null)
			{
				attribVal = GetEnumAttributeString<ST_Wrap>(wrapValue.GetValueOrDefault());
				writer.WriteAttribute(wrap, attribVal);
			}

			if (hAnchorValue != null)
			{
				attribVal = GetEnumAttributeString<ST_HAnchor>(hAnchorValue.GetValueOrDefault());
				writer.WriteAttribute(hAnchor, attribVal);
			}

			if (vAnchorValue != null)
			{
				attribVal = GetEnumAttributeString<ST_VAnchor>(vAnchorValue.GetValueOrDefault());
				writer.WriteAttribute(vAnchor, attribVal);
			}

			if (xValue != null)
			{
				attribVal = xValue.ToString();
				writer.WriteAttribute(x, attribVal);
			}

			if (xAlignValue != null)
			{
				attribVal = GetEnumAttributeString<ST_XAlign>(xAlignValue.GetValueOrDefault());
				writer.WriteAttribute(xAlign, attribVal);
			}

			if (yValue != null)
			{
				attribVal = yValue.ToString();
				writer.WriteAttribute(y, attribVal);
			}

			if (yAlignValue != null)
			{
				attribVal = GetEnumAttributeString<ST_YAlign>(yAlignValue.GetValueOrDefault());
				writer.WriteAttribute(yAlign, attribVal);
			}

			if (hRuleValue != null)
			{
				attribVal = GetEnumAttributeString<ST_HeightRule>(hRuleValue.GetValueOrDefault());
				writer.WriteAttribute(hRule, attribVal);
			}

			// Unlike the fldChar flags, anchorLock is written whenever it has a value, true or
			// false. An explicit false therefore reaches the output instead of being dropped.
			if (anchorLockValue.HasValue == true)
			{
				attribVal = ST_OnOff.ToString(anchorLockValue.Value);
				writer.WriteAttribute(anchorLock, attribVal);
			}
        }


		//--------------gridAfter--------------//
		public static void ReadGridAfterElement(
			XmlPartManagerBase partManager, 
			out ST_DecimalNumber valValue
			)
		{
			// gridAfter, gridBefore and gridSpan share the CT_DecimalNumber helpers. Only the
			// element-name constant passed in differs.
			ReadCT_DecimalNumberElement(partManager, gridAfter, out valValue);
		}


        public static void WriteGridAfterElement(
            XmlPartManagerBase partManager,
			ST_DecimalNumber valValue
			)
        {
			WriteCT_DecimalNumberElement(partManager, gridAfter, valValue);
        }


		//--------------gridBefore--------------//
		public static void ReadGridBeforeElement(
			XmlPartManagerBase partManager, 
			out ST_DecimalNumber valValue
			)
		{
			ReadCT_DecimalNumberElement(partManager, gridBefore, out valValue);
		}


        public static void WriteGridBeforeElement(
            XmlPartManagerBase partManager,
			ST_DecimalNumber valValue
			)
        {
			WriteCT_DecimalNumberElement(partManager, gridBefore, valValue);
        }


		//--------------gridCol--------------//
		public static void ReadGridColElement(
			XmlPartManagerBase partManager,
			out ST_TwipsMeasure wValue
			)
		{
			// If the element has no w attribute, the output keeps default(ST_TwipsMeasure) rather
			// than signalling that the attribute was absent.
			wValue = default(ST_TwipsMeasure);

			XmlReadManager reader = partManager.XmlReadManager;

			foreach (AttributeValue attrib in reader.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case w:
						wValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;
				}
			}
		}


        public static void WriteGridColElement(
            XmlPartManagerBase partManager,
			ST_TwipsMeasure wValue
			)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            writer.WriteStartElement(gridCol, "w");

			// w is written unconditionally, so a width of default(ST_TwipsMeasure) read from an
			// element without w comes back out as an explicit attribute.
			string attribVal = wValue.ToString();
			writer.WriteAttribute(w, attribVal);
        }


		//--------------gridSpan--------------//
		public static void ReadGridSpanElement(
			XmlPartManagerBase partManager, 
			out ST_DecimalNumber valValue
			)
		{
			ReadCT_DecimalNumberElement(partManager, gridSpan, out valValue);
		}


        public static void WriteGridSpanElement(
            XmlPartManagerBase partManager,
			ST_DecimalNumber valValue
			)
        {
			WriteCT_DecimalNumberElement(partManager, gridSpan, valValue);
        }


		//--------------header--------------//
		public static void ReadHeaderElement(
			XmlPartManagerBase partManager, 
			out string valValue
			)
		{
			// header shares the CT_String helpers with its element-name constant, and the string
			// is passed through as read.
			ReadCT_StringElement(partManager, header, out valValue);
		}


        public static void WriteHeaderElement(
            XmlPartManagerBase partManager,
			string valValue
			)
        {
			WriteCT_StringElement(partManager, header, valValue);
        }


		//--------------headers--------------//
        [Conditional("DEBUG")]
		public static void ReadHeadersElement(
			XmlPartManagerBase partManager
			)
		{
			// With the Conditional("DEBUG") attribute, calls to this method are removed from
			// builds that do not define DEBUG. In DEBUG builds, every attribute on the element
			// reaches the default case and fails the assertion, which makes this a check that the
			// element has no attributes.
			foreach (AttributeValue attrib in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
						Debug.Assert(false);
						break;
				}
			}
		}


        public static void WriteHeadersElement(
            XmlPartManagerBase partManager
			)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            // headers gets only a start tag with no attributes, matching the read side, which
            // expects none.
            writer.WriteStartElement(headers, "w");
        }


		//--------------hidden--------------//
		public static void ReadHiddenElement(
			XmlPartManagerBase partManager, 
			out bool valValue
			)
		{
			// hidden, hideMark, iCs, i and imprint all go through the CT_OnOff helpers, which turn
			// the val attribute into a bool.
			ReadCT_OnOffElement(partManager, hidden, out valValue);
		}


        public static void WriteHiddenElement(
            XmlPartManagerBase partManager,
			bool valValue
			)
        {
			WriteCT_OnOffElement(partManager, hidden, valValue);
        }


		//--------------hideMark--------------//
		public static void ReadHideMarkElement(
			XmlPartManagerBase partManager, 
			out bool valValue
			)
		{
			ReadCT_OnOffElement(partManager, hideMark, out valValue);
		}


        public static void WriteHideMarkElement(
            XmlPartManagerBase partManager,
			bool valValue
			)
        {
			WriteCT_OnOffElement(partManager, hideMark, valValue);
        }


		//--------------highlight--------------//
		public static void ReadHighlightElement(
			XmlPartManagerBase partManager, 
			out ST_HighlightColor valValue
			)
		{
			// none is the result when val is missing, and it is also passed as the second argument
			// to ParseAttributeEnumValue.
			valValue = ST_HighlightColor.none;

			XmlReadManager reader = partManager.XmlReadManager;

			foreach (AttributeValue attrib in reader.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case val:
						valValue = ParseAttributeEnumValue<ST_HighlightColor>(attrib.Value, valValue);
						break;
				}
			}
		}


        public static void WriteHighlightElement(
            XmlPartManagerBase partManager,
			ST_HighlightColor valValue
			)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            writer.WriteStartElement(highlight, "w");

			// val is always written, including when the colour is none.
			string attribVal = GetEnumAttributeString<ST_HighlightColor>(valValue);
			writer.WriteAttribute(val, attribVal);
        }


		//--------------hyperlink--------------//
		public static void ReadHyperlinkElement(
			XmlPartManagerBase partManager,
			out string tgtFrameValue,
			out string tooltipValue,
			out string docLocationValue,
			out bool historyValue,
			out string anchorValue,
			out string idValue
			)
		{
			// The string outputs stay null when their attribute is absent, and history stays
			// false.
			tgtFrameValue = null;
			tooltipValue = null;
			docLocationValue = null;
			historyValue = false;
			anchorValue = null;
			idValue = null;

			foreach (AttributeValue attrib in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case tgtFrame:
						tgtFrameValue = attrib.Value;
						break;

					case tooltip:
						tooltipValue = attrib.Value;
						break;

					case docLocation:
						docLocationValue = attrib.Value;
						break;

					case history:
						historyValue = ST_OnOff.Parse(attrib.Value);
						break;

					// anchor and id are matched by literal fully qualified strings instead of name
					// constants. id is taken from the relationships namespace rather than the main
					// WordprocessingML namespace, so an id attribute in any other namespace falls
					// through.
					case "http://purl.oclc.org/ooxml/wordprocessingml/main/anchor":
						anchorValue = attrib.Value;
						break;

					case "http://purl.oclc.org/ooxml/officeDocument/relationships/id":
						idValue = attrib.Value;
						break;
				}
			}
		}


        public static void WriteHyperlinkElement(
            XmlPartManagerBase partManager,
			string tgtFrameValue,
			string tooltipValue,
			string docLocationValue,
			bool historyValue,
			string anchorValue,
			string idValue
			)
        {
            XmlWriteManager writer = partManager.XmlWriteManager;

            writer.WriteStartElement(hyperlink, "w");

			// tgtFrame, tooltip, docLocation, anchor and id are all passed to WriteAttribute
			// without a null check, so null inputs from an absent attribute reach the writer as
			// they are. Only history is gated.
			string attribVal = tgtFrameValue;
			writer.WriteAttribute(tgtFrame, attribVal);

			attribVal = tooltipValue;
			writer.WriteAttribute(tooltip, attribVal);

			attribVal = docLocationValue;
			writer.WriteAttribute(docLocation, attribVal);

			// history follows the fldChar flag rule: it is written only when true, and absence
			// reads back as false.
			if (historyValue)
			{
				attribVal = ST_OnOff.ToString(historyValue);
				writer.WriteAttribute(history, attribVal);
			}

			attribVal = anchorValue;
			writer.WriteAttribute("http://purl.oclc.org/ooxml/wordprocessingml/main/anchor", attribVal);

			attribVal = idValue;
			writer.WriteAttribute("http://purl.oclc.org/ooxml/officeDocument/relationships/id", attribVal);
        }


		//--------------iCs--------------//
		public static void ReadICsElement(
			XmlPartManagerBase partManager, 
			out bool valValue
			)
		{
			ReadCT_OnOffElement(partManager, iCs, out valValue);
		}


        public static void WriteICsElement(
            XmlPartManagerBase partManager,
			bool valValue
			)
        {
			WriteCT_OnOffElement(partManager, iCs, valValue);
        }


		//--------------i--------------//
		public static void ReadIElement(
			XmlPartManagerBase partManager, 
			out bool valValue
			)
		{
			ReadCT_OnOffElement(partManager, i, out valValue);
		}


        public static void WriteIElement(
            XmlPartManagerBase partManager,
			bool valValue
			)
        {
			WriteCT_OnOffElement(partManager, i, valValue);
        }


		//--------------ilvl--------------//
		public static void ReadIlvlElement(
			XmlPartManagerBase partManager, 
			out ST_DecimalNumber valValue
			)
		{
			// ilvl uses the same CT_DecimalNumber delegation as the grid elements, with its own
			// name constant.
			ReadCT_DecimalNumberElement(partManager, ilvl, out valValue);
		}


        public static void WriteIlvlElement(
            XmlPartManagerBase partManager,
			ST_DecimalNumber valValue
			)
        {
			WriteCT_DecimalNumberElement(partManager, ilvl, valValue);
        }


		//--------------imprint--------------//
		public static void ReadImprintElement(
			XmlPartManagerBase partManager, 
			out bool valValue
			)
		{
			ReadCT_OnOffElement(partManager, imprint, out valValue);
		}


        public static void WriteImprintElement(
            XmlPartManagerBase partManager,
			bool valValue
			)
        {
			WriteCT_OnOffElement(partManager, imprint, valValue);
        }


		//--------------ind--------------//
		public static void ReadIndElement(
			XmlPartManagerBase partManager, 
			out ST_SignedTwipsMeasure? startValue,
			out ST_DecimalNumber? startCharsValue,
			out ST_SignedTwipsMeasure? endValue,
			out ST_DecimalNumber? endCharsValue,
			out ST_TwipsMeasure? hangingValue,
			out ST_DecimalNumber? hangingCharsValue,
			out ST_TwipsMeasure? firstLineValue,
			out ST_DecimalNumber? firstLineCharsValue
			)
		{
			// All eight indentation outputs start as null, so each one reports separately whether
			// its attribute appeared.
			startValue = null;
			startCharsValue = null;
			endValue = null;
			endCharsValue = null;
			hangingValue = null;
			hangingCharsValue = null;
			firstLineValue = null;
			firstLineCharsValue = null;

			XmlReadManager reader = partManager.XmlReadManager;

			foreach (AttributeValue attrib in reader.CurrentElementAttributes)
			{
				switch (attrib.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					// left and start both feed startValue, and the same pairing holds for
					// right/end and for the Chars forms. If an element carries both, the later
					// attribute wins. For example, left="720" followed by start="360" leaves
					// startValue parsed from "360".
					case left:
					case start:
						startValue = ST_SignedTwipsMeasure.Parse(attrib.Value);
						break;

					case leftChars:
					case startChars:
						startCharsValue = ST_DecimalNumber.Parse(attrib.Value);
						break;

					case right:
					case end:
						endValue = ST_SignedTwipsMeasure.Parse(attrib.Value);
						break;

					case rightChars:
					case endChars:
						endCharsValue = ST_DecimalNumber.Parse(attrib.Value);
						break;

					// hanging and firstLine parse as unsigned twips, and each has its own Chars
					// decimal value. Nothing here makes them exclusive, so an element carrying
					// both fills both outputs.
					case hanging:
						hangingValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case hangingChars:
						hangingCharsValue = ST_DecimalNumber.Parse(attrib.Value);
						break;

					case firstLine:
						firstLineValue = ST_TwipsMeasure.Parse(attrib.Value);
						break;

					case firstLineChars:
						firstLineCharsValue = ST_DecimalNumber.Parse(attrib.Value);
						break;
				}
			}
		}
	}
}
