/*
 * Reads and writes a set of WordprocessingML elements for font size, tab stops, table properties
 * and table style settings. The readers walk the current element's attributes from
 * XmlReadManager.CurrentElementAttributes. Each attribute name is normalized through
 * DocumentManager and then matched against the class's name constants. Each reader with out values
 * assigns them before the loop, so a missing attribute leaves a known value. The writers either
 * start the element with the "w" prefix and add attributes, or pass the element name to a shared
 * CT_ helper, so one parse or write routine serves many elements. The attribute-free readers are
 * marked Conditional("DEBUG"), so calls to them exist only in DEBUG builds.
 */
using System.Diagnostics;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	#region WordProcessingMLMain

	internal sealed partial class WordProcessingMLMain : XmlNamespaceDefinitionBase
	{
		#region Methods

		#region ReadSuppressOverlapElement
		/// <summary>
		/// Reads suppressOverlap through the shared CT_OnOff reader, which is given the element
		/// name so one on/off parsing routine serves every such element. The flag comes back in
		/// valValue.
		/// </summary>
		public static void ReadSuppressOverlapElement(XmlPartManagerBase partManager, out bool valValue)
		{
			WordProcessingMLMain.ReadCT_OnOffElement(partManager, WordProcessingMLMain.suppressOverlap, out valValue);
		}
		#endregion ReadSuppressOverlapElement
	
		#region WriteSuppressOverlapElement
		/// <summary>
		/// Mirrors ReadSuppressOverlapElement: the shared CT_OnOff writer gets the same element
		/// name and the flag.
		/// </summary>
		public static void WriteSuppressOverlapElement(XmlPartManagerBase partManager, bool valValue)
		{
			WordProcessingMLMain.WriteCT_OnOffElement(partManager, WordProcessingMLMain.suppressOverlap, valValue);
		}
		#endregion WriteSuppressOverlapElement
	
		#region ReadSzCsElement
		/// <summary>
		/// szCs and sz share one half-point measure reader and differ only in the element name
		/// passed. A change to how the measure is parsed belongs in ReadCT_HpsMeasureElement, not
		/// in these wrappers.
		/// </summary>
		public static void ReadSzCsElement(XmlPartManagerBase partManager, out ST_HpsMeasure valValue)
		{
			WordProcessingMLMain.ReadCT_HpsMeasureElement(partManager, WordProcessingMLMain.szCs, out valValue);
		}
		#endregion ReadSzCsElement
	
		#region WriteSzCsElement
		/// <summary>
		/// Writes szCs through the shared half-point measure writer, the counterpart of
		/// ReadSzCsElement.
		/// </summary>
		public static void WriteSzCsElement(XmlPartManagerBase partManager, ST_HpsMeasure valValue)
		{
			WordProcessingMLMain.WriteCT_HpsMeasureElement(partManager, WordProcessingMLMain.szCs, valValue);
		}
		#endregion WriteSzCsElement
	
		#region ReadSzElement
		public static void ReadSzElement(XmlPartManagerBase partManager, out ST_HpsMeasure valValue)
		{
			WordProcessingMLMain.ReadCT_HpsMeasureElement(partManager, WordProcessingMLMain.sz, out valValue);
		}
		#endregion ReadSzElement
	
		#region WriteSzElement
		public static void WriteSzElement(XmlPartManagerBase partManager, ST_HpsMeasure valValue)
		{
			WordProcessingMLMain.WriteCT_HpsMeasureElement(partManager, WordProcessingMLMain.sz, valValue);
		}
		#endregion WriteSzElement
	
		#region ReadTabElement
		/// <summary>
		/// Under Conditional("DEBUG") the compiler drops every call to this overload unless DEBUG
		/// is defined, and the body is empty in any case. This parameterless overload pairs with
		/// the parameterless WriteTabElement, which emits an empty tab element.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTabElement(XmlPartManagerBase partManager)
		{
		}
		#endregion ReadTabElement
	
		#region WriteTabElement
		/// <summary>
		/// Emits tab as an empty element through WriteCT_EmptyElement. The form with attributes is
		/// the four-argument overload further down.
		/// </summary>
		public static void WriteTabElement(XmlPartManagerBase partManager)
		{
			WordProcessingMLMain.WriteCT_EmptyElement(partManager, WordProcessingMLMain.tab);
		}
		#endregion WriteTabElement
	
		#region ReadTabElement
		/// <summary>
		/// Reads a tab stop from the current element's attributes. The out values are seeded first:
		/// val starts as bar, leader as null, and pos as a default-constructed measure. A null
		/// leader therefore means the attribute was absent, which is kept apart from an explicit
		/// value.
		/// </summary>
		public static void ReadTabElement(XmlPartManagerBase partManager, out ST_TabJc valValue, out ST_TabTlc? leaderValue, out ST_SignedTwipsMeasure posValue)
		{
			valValue = ST_TabJc.bar;
			leaderValue = null;
			posValue = new ST_SignedTwipsMeasure();
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				// The name is put in its strict qualified form before matching. The case labels
				// are compile-time string constants, as C# requires for a switch on a string.
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.val:
					{
						// Passes the current valValue as the second argument. That is bar unless
						// val was already seen, and it sits in the same position where the other
						// readers pass their default.
						valValue = ParseST_TabJcText(att.Value, valValue, partManager);
						break;
					}
					case WordProcessingMLMain.leader:
					{
						// leaderValue leaves null only when a leader attribute is present; none is
						// passed as the second argument.
						leaderValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_TabTlc>(att.Value, ST_TabTlc.none);
						break;
					}
					case WordProcessingMLMain.pos:
					{
						// Parsing is left to ST_SignedTwipsMeasure.Parse, and this method adds no
						// range check of its own.
						posValue = ST_SignedTwipsMeasure.Parse(att.Value);
						break;
					}
					// Attributes with other names are skipped, so an unrecognized attribute does
					// not stop the read.
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTabElement
	
		#region WriteTabElement
		/// <summary>
		/// Writes a tab stop with val and pos always present and leader only when it has a value. A
		/// null leader from ReadTabElement is therefore left out again on write, and a round trip
		/// adds no leader attribute.
		/// </summary>
		public static void WriteTabElement(XmlPartManagerBase partManager, ST_TabJc valValue, ST_TabTlc? leaderValue, ST_SignedTwipsMeasure posValue)
		{
			// The element is opened with the "w" prefix, and nothing in this method ends it.
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tab, "w");
			// val is converted by GetST_TabJcText, which also takes partManager, unlike the
			// generic enum conversion used for leader.
			string temp = WordProcessingMLMain.GetST_TabJcText(partManager, valValue);
			partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, temp);
			if (leaderValue.HasValue)
			{
				temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_TabTlc>(leaderValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.leader, temp);
			}
			// pos is converted with its own ToString, even when it is the default-constructed
			// measure seeded by the reader.
			temp = posValue.ToString();
			partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.pos, temp);

		}
		#endregion WriteTabElement
	
		#region ReadTabsElement
		/// <summary>
		/// Compiled only with DEBUG, like ReadTabElement(partManager). The loop visits every
		/// attribute of tabs, but the switch has only a default case, so no value is taken from any
		/// of them.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTabsElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTabsElement
	
		#region WriteTabsElement
		/// <summary>
		/// Opens tabs with no attributes and leaves it open.
		/// </summary>
		public static void WriteTabsElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tabs, "w");
		}
		#endregion WriteTabsElement
	
		#region ReadTblBordersElement
		/// <summary>
		/// Has the same shape as ReadTabsElement: it is compiled only with DEBUG, and each
		/// attribute falls to the default case.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblBordersElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblBordersElement
	
		#region WriteTblBordersElement
		/// <summary>
		/// Writes only the tblBorders start tag, with no attributes, and leaves it open.
		/// </summary>
		public static void WriteTblBordersElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblBorders, "w");
		}
		#endregion WriteTblBordersElement
	
		#region ReadTblCellMarElement
		/// <summary>
		/// Compiled only with DEBUG. Each attribute of tblCellMar reaches only the default case.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblCellMarElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblCellMarElement
	
		#region WriteTblCellMarElement
		/// <summary>
		/// Opens tblCellMar with no attributes and leaves it open.
		/// </summary>
		public static void WriteTblCellMarElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblCellMar, "w");
		}
		#endregion WriteTblCellMarElement
	
		#region ReadTblCellSpacingElement
		/// <summary>
		/// Cell spacing uses the shared table-width reader, which yields a measure-or-percent value
		/// and its width type. The trailing true is the same argument passed for tblInd and tblW.
		/// </summary>
		public static void ReadTblCellSpacingElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
		{
			WordProcessingMLMain.ReadCT_TblWidthElement(partManager, WordProcessingMLMain.tblCellSpacing, out wValue, out typeValue, true);
		}
		#endregion ReadTblCellSpacingElement
	
		#region WriteTblCellSpacingElement
		/// <summary>
		/// Writes tblCellSpacing through the shared width writer, which takes no trailing flag,
		/// unlike the read side.
		/// </summary>
		public static void WriteTblCellSpacingElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			WordProcessingMLMain.WriteCT_TblWidthElement(partManager, WordProcessingMLMain.tblCellSpacing, wValue, typeValue);
		}
		#endregion WriteTblCellSpacingElement
	
		#region ReadTblElement
		/// <summary>
		/// Compiled only with DEBUG. Every attribute of tbl falls to the default case.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblElement
	
		#region WriteTblElement
		/// <summary>
		/// Opens tbl with the "w" prefix and leaves it open, without attributes.
		/// </summary>
		public static void WriteTblElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tbl, "w");
		}
		#endregion WriteTblElement
	
		#region ReadTblGridElement
		/// <summary>
		/// Compiled only with DEBUG. Attributes of tblGrid are visited but none is read into a
		/// value.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblGridElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblGridElement
	
		#region WriteTblGridElement
		public static void WriteTblGridElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblGrid, "w");
		}
		#endregion WriteTblGridElement
	
		#region ReadTblIndElement
		/// <summary>
		/// The table indent shares the width reader with tblCellSpacing and tblW and differs only
		/// in the element name.
		/// </summary>
		public static void ReadTblIndElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
		{
			WordProcessingMLMain.ReadCT_TblWidthElement(partManager, WordProcessingMLMain.tblInd, out wValue, out typeValue, true);
		}
		#endregion ReadTblIndElement
	
		#region WriteTblIndElement
		public static void WriteTblIndElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			WordProcessingMLMain.WriteCT_TblWidthElement(partManager, WordProcessingMLMain.tblInd, wValue, typeValue);
		}
		#endregion WriteTblIndElement
	
		#region ReadTblLayoutElement
		/// <summary>
		/// Reads the table layout type, seeded with autofit, so an element without type yields
		/// autofit. The seeded value is also the second argument to the parser.
		/// </summary>
		public static void ReadTblLayoutElement(XmlPartManagerBase partManager, out ST_TblLayoutType typeValue)
		{
			typeValue = ST_TblLayoutType.autofit;
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.type:
					{
						typeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_TblLayoutType>(att.Value, typeValue);
						break;
					}
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblLayoutElement
	
		#region WriteTblLayoutElement
		/// <summary>
		/// Writes type unconditionally, so a layout read with no type attribute is written back
		/// with autofit's attribute string. For example, a bare tblLayout element that is read and
		/// then written gains a type attribute for autofit.
		/// </summary>
		public static void WriteTblLayoutElement(XmlPartManagerBase partManager, ST_TblLayoutType typeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblLayout, "w");
			string temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_TblLayoutType>(typeValue);
			partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.type, temp);

		}
		#endregion WriteTblLayoutElement
	
		#region ReadTblLookElement
		/// <summary>
		/// Reads the table look flags. All seven outputs start null, so a null flag means the
		/// attribute was absent, not that it was false. Unlike most readers here, the switch has no
		/// default case; other names simply match no label.
		/// </summary>
		public static void ReadTblLookElement(XmlPartManagerBase partManager, out bool? firstRowValue, out bool? lastRowValue, out bool? firstColumnValue, out bool? lastColumnValue, out bool? noHBandValue, out bool? noVBandValue, out string valValue)
		{
			firstRowValue = null;
			lastRowValue = null;
			firstColumnValue = null;
			lastColumnValue = null;
			noHBandValue = null;
			noVBandValue = null;
			valValue = null;
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.firstRow:
					{
						// The text is parsed as ST_OnOff and cast to bool through ST_OnOff's
						// explicit conversion. The other five flags follow the same path.
						firstRowValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.lastRow:
					{
						lastRowValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.firstColumn:
					{
						firstColumnValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.lastColumn:
					{
						lastColumnValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.noHBand:
					{
						noHBandValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.noVBand:
					{
						noVBandValue = (bool)(ST_OnOff.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.val:
					{
						// val is kept as the raw attribute string and is not parsed.
						valValue = att.Value;
						break;
					}
				}
			}
		}
		#endregion ReadTblLookElement
	
		#region WriteTblLookElement
		/// <summary>
		/// Writes each table look flag only when it has a value, so flags absent on read stay
		/// absent. There is no parameter for the raw val string that ReadTblLookElement returns, so
		/// no val attribute is written. For example, firstRow true with every other flag null
		/// writes a single firstRow attribute.
		/// </summary>
		public static void WriteTblLookElement(XmlPartManagerBase partManager, bool? firstRowValue, bool? lastRowValue, bool? firstColumnValue, bool? lastColumnValue, bool? noHBandValue, bool? noVBandValue)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblLook, "w");
			string temp;
			if (firstRowValue.HasValue)
			{
				// The bool is cast back to ST_OnOff, and its static ToString gives the attribute
				// text.
				temp = ST_OnOff.ToString((ST_OnOff)firstRowValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.firstRow, temp);
			}
			if (lastRowValue.HasValue)
			{
				temp = ST_OnOff.ToString((ST_OnOff)lastRowValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.lastRow, temp);
			}
			if (firstColumnValue.HasValue)
			{
				temp = ST_OnOff.ToString((ST_OnOff)firstColumnValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.firstColumn, temp);
			}
			if (lastColumnValue.HasValue)
			{
				temp = ST_OnOff.ToString((ST_OnOff)lastColumnValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.lastColumn, temp);
			}
			if (noHBandValue.HasValue)
			{
				temp = ST_OnOff.ToString((ST_OnOff)noHBandValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.noHBand, temp);
			}
			if (noVBandValue.HasValue)
			{
				temp = ST_OnOff.ToString((ST_OnOff)noVBandValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.noVBand, temp);
			}

		}
		#endregion WriteTblLookElement
	
		#region ReadTblOverlapElement
		/// <summary>
		/// Reads tblOverlap's val, seeded with overlap, so an element without val yields overlap.
		/// </summary>
		public static void ReadTblOverlapElement(XmlPartManagerBase partManager, out ST_TblOverlap valValue)
		{
			valValue = ST_TblOverlap.overlap;
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.val:
					{
						valValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_TblOverlap>(att.Value, valValue);
						break;
					}
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblOverlapElement
	
		#region WriteTblOverlapElement
		/// <summary>
		/// val is always written, so the overlap default from the reader becomes explicit on
		/// output.
		/// </summary>
		public static void WriteTblOverlapElement(XmlPartManagerBase partManager, ST_TblOverlap valValue)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblOverlap, "w");
			string temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_TblOverlap>(valValue);
			partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.val, temp);

		}
		#endregion WriteTblOverlapElement
	
		#region ReadTblPPrElement
		/// <summary>
		/// Reads floating table positioning. All ten outputs start null, so absence is kept apart
		/// from any parsed value. The four fromText distances are parsed as ST_TwipsMeasure, and
		/// tblpX and tblpY as ST_SignedTwipsMeasure. Like ReadTblLookElement, the switch has no
		/// default case.
		/// </summary>
		public static void ReadTblPPrElement(XmlPartManagerBase partManager, out ST_TwipsMeasure? leftFromTextValue, out ST_TwipsMeasure? rightFromTextValue, out ST_TwipsMeasure? topFromTextValue, out ST_TwipsMeasure? bottomFromTextValue, out ST_VAnchor? vertAnchorValue, out ST_HAnchor? horzAnchorValue, out ST_XAlign? tblpXSpecValue, out ST_SignedTwipsMeasure? tblpXValue, out ST_YAlign? tblpYSpecValue, out ST_SignedTwipsMeasure? tblpYValue)
		{
			leftFromTextValue = null;
			rightFromTextValue = null;
			topFromTextValue = null;
			bottomFromTextValue = null;
			vertAnchorValue = null;
			horzAnchorValue = null;
			tblpXSpecValue = null;
			tblpXValue = null;
			tblpYSpecValue = null;
			tblpYValue = null;
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				switch (att.AttributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.leftFromText:
					{
						leftFromTextValue = (ST_TwipsMeasure.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.rightFromText:
					{
						rightFromTextValue = (ST_TwipsMeasure.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.topFromText:
					{
						topFromTextValue = (ST_TwipsMeasure.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.bottomFromText:
					{
						bottomFromTextValue = (ST_TwipsMeasure.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.vertAnchor:
					{
						// The two anchors pass page as the second argument to
						// ParseAttributeEnumValue, tblpXSpec passes center and tblpYSpec passes
						// bottom. Once such an attribute is present, its output is set from the
						// parse result rather than staying null.
						vertAnchorValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_VAnchor>(att.Value, ST_VAnchor.page);
						break;
					}
					case WordProcessingMLMain.horzAnchor:
					{
						horzAnchorValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_HAnchor>(att.Value, ST_HAnchor.page);
						break;
					}
					case WordProcessingMLMain.tblpXSpec:
					{
						tblpXSpecValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_XAlign>(att.Value, ST_XAlign.center);
						break;
					}
					case WordProcessingMLMain.tblpX:
					{
						// tblpX is parsed as ST_SignedTwipsMeasure, a different type from the
						// ST_TwipsMeasure used for the four fromText distances.
						tblpXValue = (ST_SignedTwipsMeasure.Parse(att.Value));
						break;
					}
					case WordProcessingMLMain.tblpYSpec:
					{
						tblpYSpecValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_YAlign>(att.Value, ST_YAlign.bottom);
						break;
					}
					case WordProcessingMLMain.tblpY:
					{
						tblpYValue = (ST_SignedTwipsMeasure.Parse(att.Value));
						break;
					}
				}
			}
		}
		#endregion ReadTblPPrElement
	
		#region WriteTblPPrElement
		/// <summary>
		/// Writes the positioning element under the name tblpPr, adding each attribute only when
		/// its value is present. With every argument null, the result is a bare start tag.
		/// </summary>
		public static void WriteTblPPrElement(XmlPartManagerBase partManager, ST_TwipsMeasure? leftFromTextValue, ST_TwipsMeasure? rightFromTextValue, ST_TwipsMeasure? topFromTextValue, ST_TwipsMeasure? bottomFromTextValue, ST_VAnchor? vertAnchorValue, ST_HAnchor? horzAnchorValue, ST_XAlign? tblpXSpecValue, ST_SignedTwipsMeasure? tblpXValue, ST_YAlign? tblpYSpecValue, ST_SignedTwipsMeasure? tblpYValue)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblpPr, "w");
			string temp;
			if (leftFromTextValue.HasValue)
			{
				// ToString on the nullable returns the underlying measure's ToString, because
				// HasValue was just checked.
				temp = leftFromTextValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.leftFromText, temp);
			}
			if (rightFromTextValue.HasValue)
			{
				temp = rightFromTextValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.rightFromText, temp);
			}
			if (topFromTextValue.HasValue)
			{
				temp = topFromTextValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.topFromText, temp);
			}
			if (bottomFromTextValue.HasValue)
			{
				temp = bottomFromTextValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.bottomFromText, temp);
			}
			if (vertAnchorValue.HasValue)
			{
				// Enum attributes go through GetEnumAttributeString rather than ToString, matching
				// the ParseAttributeEnumValue calls used to read them.
				temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_VAnchor>(vertAnchorValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.vertAnchor, temp);
			}
			if (horzAnchorValue.HasValue)
			{
				temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_HAnchor>(horzAnchorValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.horzAnchor, temp);
			}
			if (tblpXSpecValue.HasValue)
			{
				temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_XAlign>(tblpXSpecValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.tblpXSpec, temp);
			}
			if (tblpXValue.HasValue)
			{
				temp = tblpXValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.tblpX, temp);
			}
			if (tblpYSpecValue.HasValue)
			{
				temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_YAlign>(tblpYSpecValue.Value);
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.tblpYSpec, temp);
			}
			if (tblpYValue.HasValue)
			{
				temp = tblpYValue.ToString();
				partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.tblpY, temp);
			}

		}
		#endregion WriteTblPPrElement
	
		#region ReadTblPrElement
		/// <summary>
		/// Compiled only with DEBUG. No attribute of tblPr is read into a value.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblPrElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblPrElement
	
		#region WriteTblPrElement
		/// <summary>
		/// Opens tblPr with no attributes and leaves it open.
		/// </summary>
		public static void WriteTblPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblPr, "w");
		}
		#endregion WriteTblPrElement
	
		#region ReadTblPrExElement
		/// <summary>
		/// Compiled only with DEBUG. Attributes of tblPrEx all fall to the default case.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTblPrExElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblPrExElement
	
		#region WriteTblPrExElement
		public static void WriteTblPrExElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblPrEx, "w");
		}
		#endregion WriteTblPrExElement
	
		#region ReadTblStyleColBandSizeElement
		/// <summary>
		/// The column band size goes through the shared decimal-number reader, and
		/// tblStyleRowBandSize uses the same reader under its own name.
		/// </summary>
		public static void ReadTblStyleColBandSizeElement(XmlPartManagerBase partManager, out ST_DecimalNumber valValue)
		{
			WordProcessingMLMain.ReadCT_DecimalNumberElement(partManager, WordProcessingMLMain.tblStyleColBandSize, out valValue);
		}
		#endregion ReadTblStyleColBandSizeElement
	
		#region WriteTblStyleColBandSizeElement
		public static void WriteTblStyleColBandSizeElement(XmlPartManagerBase partManager, ST_DecimalNumber valValue)
		{
			WordProcessingMLMain.WriteCT_DecimalNumberElement(partManager, WordProcessingMLMain.tblStyleColBandSize, valValue);
		}
		#endregion WriteTblStyleColBandSizeElement
	
		#region ReadTblStyleElement
		/// <summary>
		/// The style reference is read as a plain string by the shared CT_String reader.
		/// </summary>
		public static void ReadTblStyleElement(XmlPartManagerBase partManager, out string valValue)
		{
			WordProcessingMLMain.ReadCT_StringElement(partManager, WordProcessingMLMain.tblStyle, out valValue);
		}
		#endregion ReadTblStyleElement
	
		#region WriteTblStyleElement
		public static void WriteTblStyleElement(XmlPartManagerBase partManager, string valValue)
		{
			WordProcessingMLMain.WriteCT_StringElement(partManager, WordProcessingMLMain.tblStyle, valValue);
		}
		#endregion WriteTblStyleElement
	
		#region ReadTblStylePrElement
		/// <summary>
		/// Reads a table style override's type, seeded with wholeTable, so an element without type
		/// yields wholeTable.
		/// </summary>
		public static void ReadTblStylePrElement(XmlPartManagerBase partManager, out ST_TblStyleOverrideType typeValue)
		{
			typeValue = ST_TblStyleOverrideType.wholeTable;
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					case WordProcessingMLMain.type:
					{
						typeValue = XmlNamespaceDefinitionBase.ParseAttributeEnumValue<ST_TblStyleOverrideType>(att.Value, typeValue);
						break;
					}
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTblStylePrElement
	
		#region WriteTblStylePrElement
		/// <summary>
		/// type is always written, so the wholeTable default becomes explicit on output.
		/// </summary>
		public static void WriteTblStylePrElement(XmlPartManagerBase partManager, ST_TblStyleOverrideType typeValue)
		{
			partManager.XmlWriteManager.WriteStartElement(WordProcessingMLMain.tblStylePr, "w");
			string temp = XmlNamespaceDefinitionBase.GetEnumAttributeString<ST_TblStyleOverrideType>(typeValue);
			partManager.XmlWriteManager.WriteAttribute(WordProcessingMLMain.type, temp);

		}
		#endregion WriteTblStylePrElement
	
		#region ReadTblStyleRowBandSizeElement
		public static void ReadTblStyleRowBandSizeElement(XmlPartManagerBase partManager, out ST_DecimalNumber valValue)
		{
			WordProcessingMLMain.ReadCT_DecimalNumberElement(partManager, WordProcessingMLMain.tblStyleRowBandSize, out valValue);
		}
		#endregion ReadTblStyleRowBandSizeElement
	
		#region WriteTblStyleRowBandSizeElement
		public static void WriteTblStyleRowBandSizeElement(XmlPartManagerBase partManager, ST_DecimalNumber valValue)
		{
			WordProcessingMLMain.WriteCT_DecimalNumberElement(partManager, WordProcessingMLMain.tblStyleRowBandSize, valValue);
		}
		#endregion WriteTblStyleRowBandSizeElement
	
		#region ReadTblWElement
		/// <summary>
		/// Table width is read like tblInd and tblCellSpacing, with the same trailing true.
		/// </summary>
		public static void ReadTblWElement(XmlPartManagerBase partManager, out ST_MeasurementOrPercent wValue, out ST_TblWidth typeValue)
		{
			WordProcessingMLMain.ReadCT_TblWidthElement(partManager, WordProcessingMLMain.tblW, out wValue, out typeValue, true);
		}
		#endregion ReadTblWElement
	
		#region WriteTblWElement
		public static void WriteTblWElement(XmlPartManagerBase partManager, ST_MeasurementOrPercent wValue, ST_TblWidth typeValue)
		{
			WordProcessingMLMain.WriteCT_TblWidthElement(partManager, WordProcessingMLMain.tblW, wValue, typeValue);
		}
		#endregion WriteTblWElement
	
		#region ReadTcBordersElement
		/// <summary>
		/// Compiled only with DEBUG. Each attribute of tcBorders falls to the default case, so
		/// nothing is read.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadTcBordersElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue att in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo attributeName = att.AttributeName;
				switch (attributeName.GetStrictQualifiedName(partManager.DocumentManager))
				{
					default:
					{
						break;
					}
				}
			}
		}
		#endregion ReadTcBordersElement
	
		#endregion Methods
	}

	#endregion WordProcessingMLMain
}
