/*
 * Writes the section-level WordProcessingML elements through the part manager's XmlWriteManager.
 * The header and footer reference writers share one private helper, and so do the w:hdr and w:ftr
 * root writers. The pgMar, pgSz, sectPr and on/off writers write their elements directly. Each
 * method only starts its element and nothing is balanced until the caller's WriteEndElement, so a
 * w:sectPr stays open while its references, page size, margins and title page mark are written
 * inside it.
 */
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions
{
	// The WordProcessingML elements that no other fragment writes: the section properties with their page size,
	// margins and header and footer references, the header and footer parts' root elements and the header row mark.
	// As in the other fragments, each Write*Element method starts the element and writes its attributes; the caller
	// writes the content and ends it with XmlWriteManager.WriteEndElement.
	internal sealed partial class WordProcessingMLMain
	{
		#region Constants

		/// <summary>
		/// Element names are the strict namespace URI followed by the local name, and each one is
		/// started with the prefix w.
		/// </summary>
		public const string footerReference = @"http://purl.oclc.org/ooxml/wordprocessingml/main/footerReference";
		public const string ftr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/ftr";
		public const string hdr = @"http://purl.oclc.org/ooxml/wordprocessingml/main/hdr";
		public const string headerReference = @"http://purl.oclc.org/ooxml/wordprocessingml/main/headerReference";
		public const string pgMar = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pgMar";
		public const string pgSz = @"http://purl.oclc.org/ooxml/wordprocessingml/main/pgSz";
		public const string tblHeader = @"http://purl.oclc.org/ooxml/wordprocessingml/main/tblHeader";
		public const string titlePg = @"http://purl.oclc.org/ooxml/wordprocessingml/main/titlePg";

		/// <summary>
		/// These are attribute names, used here as the footer and gutter attributes of w:pgMar.
		/// </summary>
		public const string footer = @"http://purl.oclc.org/ooxml/wordprocessingml/main/footer";
		public const string gutter = @"http://purl.oclc.org/ooxml/wordprocessingml/main/gutter";

		#endregion // Constants

		#region WriteFooterReferenceElement

		/// <summary>
		/// Writes w:footerReference with w:type from typeValue and the relationship id in r:id.
		/// idValue must be the id that CreatePart returned for the footer part, which is what
		/// WordHeaderFooterWriter.WriteReference passes.
		/// </summary>
		public static void WriteFooterReferenceElement(XmlPartManagerBase partManager, ST_HdrFtr typeValue, string idValue)
		{
			WriteCT_HdrFtrRefElement(partManager, footerReference, typeValue, idValue);
		}

		#endregion // WriteFooterReferenceElement

		#region WriteFtrElement

		/// <summary>
		/// Writes &lt;w:ftr&gt;, the root of a footer part, with the namespaces its content uses.
		/// </summary>
		public static void WriteFtrElement(XmlPartManagerBase partManager)
		{
			WriteCT_HdrFtrElement(partManager, ftr);
		}

		#endregion // WriteFtrElement

		#region WriteHdrElement

		/// <summary>
		/// Writes &lt;w:hdr&gt;, the root of a header part, with the namespaces its content uses.
		/// </summary>
		public static void WriteHdrElement(XmlPartManagerBase partManager)
		{
			WriteCT_HdrFtrElement(partManager, hdr);
		}

		#endregion // WriteHdrElement

		#region WriteHeaderReferenceElement

		public static void WriteHeaderReferenceElement(XmlPartManagerBase partManager, ST_HdrFtr typeValue, string idValue)
		{
			WriteCT_HdrFtrRefElement(partManager, headerReference, typeValue, idValue);
		}

		#endregion // WriteHeaderReferenceElement

		#region WritePgMarElement

		/// <summary>
		/// All seven values are in twips, written in the order top, right, bottom, left, header,
		/// footer, gutter. WordDocumentWriter passes 1134 for each side, 567 for the header and
		/// footer distance and 0 for the gutter.
		/// </summary>
		public static void WritePgMarElement(XmlPartManagerBase partManager, ST_TwipsMeasure topValue, ST_TwipsMeasure rightValue, ST_TwipsMeasure bottomValue, ST_TwipsMeasure leftValue, ST_TwipsMeasure headerValue, ST_TwipsMeasure footerValue, ST_TwipsMeasure gutterValue)
		{
			XmlWriteManager writer = partManager.XmlWriteManager;
			writer.WriteStartElement(pgMar, "w");
			writer.WriteAttribute(top, topValue.ToString());
			writer.WriteAttribute(right, rightValue.ToString());
			writer.WriteAttribute(bottom, bottomValue.ToString());
			writer.WriteAttribute(left, leftValue.ToString());
			writer.WriteAttribute(header, headerValue.ToString());
			writer.WriteAttribute(footer, footerValue.ToString());
			writer.WriteAttribute(gutter, gutterValue.ToString());
		}

		#endregion // WritePgMarElement

		#region WritePgSzElement

		/// <summary>
		/// Width and height are in twips. WordDocumentWriter passes 11906 by 16838, a portrait page
		/// because the width is the smaller value.
		/// </summary>
		public static void WritePgSzElement(XmlPartManagerBase partManager, ST_TwipsMeasure wValue, ST_TwipsMeasure hValue)
		{
			partManager.XmlWriteManager.WriteStartElement(pgSz, "w");
			partManager.XmlWriteManager.WriteAttribute(w, wValue.ToString());
			partManager.XmlWriteManager.WriteAttribute(h, hValue.ToString());
		}

		#endregion // WritePgSzElement

		#region WriteSectPrElement

		/// <summary>
		/// Starts an empty w:sectPr. CreateSection then writes the references, w:pgSz, w:pgMar and,
		/// if needed, w:titlePg inside it in that order, and ends it last.
		/// </summary>
		public static void WriteSectPrElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(sectPr, "w");
		}

		#endregion // WriteSectPrElement

		#region WriteTblHeaderElement

		/// <summary>
		/// StartTableRow writes this inside a row's w:trPr, always with true, and only for rows
		/// whose properties mark them as header rows.
		/// </summary>
		public static void WriteTblHeaderElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, tblHeader, valValue);
		}

		#endregion // WriteTblHeaderElement

		#region WriteTitlePgElement

		/// <summary>
		/// CreateSection writes this with true only when at least one of the section's headers or
		/// footers has the first type.
		/// </summary>
		public static void WriteTitlePgElement(XmlPartManagerBase partManager, bool valValue)
		{
			WriteCT_OnOffElement(partManager, titlePg, valValue);
		}

		#endregion // WriteTitlePgElement

		#region Helper methods

		/// <summary>
		/// Declares the main, relationships and drawing namespaces on the root element so that r:id
		/// attributes and the drawing elements of pictures in the header or footer can use their
		/// prefixes.
		/// </summary>
		private static void WriteCT_HdrFtrElement(XmlPartManagerBase partManager, string elementName)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
			partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(OfficeDocumentRelationships.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(DrawingMLWordProcessingDrawing.Instance, false);
		}

		/// <summary>
		/// Shared by both reference writers: the element name picks header or footer, w:type says
		/// which pages the part serves (default or first in the shown callers), and r:id names the
		/// part's relationship.
		/// </summary>
		private static void WriteCT_HdrFtrRefElement(XmlPartManagerBase partManager, string elementName, ST_HdrFtr typeValue, string idValue)
		{
			partManager.XmlWriteManager.WriteStartElement(elementName, "w");
			partManager.XmlWriteManager.WriteAttribute(type, GetEnumAttributeString(typeValue));
			partManager.XmlWriteManager.WriteAttribute(OfficeDocumentRelationships.id, idValue);
		}

		#endregion // Helper methods
	}
}
