using System;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Word.PartManagers;

namespace Infragistics.Documents.Word
{
	#region SectionHeaderFooterWriterSet

	/// <summary>
	/// The writers of the headers and footers added to a section; those not asked for are null.
	/// </summary>
	public sealed class SectionHeaderFooterWriterSet
	{
		/// <summary>
		/// Each writer is null for a part not asked for.
		/// </summary>
		internal SectionHeaderFooterWriterSet(WordHeaderFooterWriter headerAllPages, WordHeaderFooterWriter footerAllPages, WordHeaderFooterWriter headerFirstPageOnly, WordHeaderFooterWriter footerFirstPageOnly)
		{
			this.HeaderWriterAllPages = headerAllPages;
			this.FooterWriterAllPages = footerAllPages;
			this.HeaderWriterFirstPageOnly = headerFirstPageOnly;
			this.FooterWriterFirstPageOnly = footerFirstPageOnly;
		}

		public WordHeaderFooterWriter FooterWriterAllPages { get; private set; }

		public WordHeaderFooterWriter FooterWriterFirstPageOnly { get; private set; }

		public WordHeaderFooterWriter HeaderWriterAllPages { get; private set; }

		public WordHeaderFooterWriter HeaderWriterFirstPageOnly { get; private set; }
	}

	#endregion // SectionHeaderFooterWriterSet

	#region WordHeaderFooterWriter

	/// <summary>
	/// Writes the content of a header or footer part of a section.
	/// </summary>
	public sealed class WordHeaderFooterWriter : WordContentWriter
	{
		private readonly bool _isHeader;
		private readonly ST_HdrFtr _type;

		/// <summary>
		/// The document writer is shared, so pictures in this part draw ids from the same counter
		/// as the body.
		/// </summary>
		internal WordHeaderFooterWriter(WordDocumentWriter document, bool isHeader, ST_HdrFtr type)
			: base(document)
		{
			_isHeader = isHeader;
			_type = type;
		}

		public void AddAnchoredPicture(AnchoredPicture picture)
		{
			this.Document.AddPicture(this, picture, true);
		}

		/// <summary>
		/// Adds a PAGE field: runs with the field's start, its instructions, its last result and its end.
		/// </summary>
		public void AddPageNumberField(PageNumberFieldFormat format, Font font)
		{
			// A PAGE field is five runs: begin, instruction, separate, the cached result "1" and
			// end. The font applies to every run.
			this.AddRun(font, partManager => WordProcessingMLMain.WriteFldCharElement(partManager, ST_FldCharType.begin));
			// The \* Arabic switch shows the number as an Arabic numeral.
			this.AddRun(font, partManager => WordProcessingMLMain.WriteInstrTextElement(partManager, @" PAGE \* Arabic "));
			this.AddRun(font, partManager => WordProcessingMLMain.WriteFldCharElement(partManager, ST_FldCharType.separate));
			this.AddRun(font, partManager => WordProcessingMLMain.WriteTElement(partManager, "1"));
			this.AddRun(font, partManager => WordProcessingMLMain.WriteFldCharElement(partManager, ST_FldCharType.end));
		}

		/// <summary>
		/// Closes the header or footer: its part is written with the document.
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// Opens the header or footer for writing, from empty.
		/// </summary>
		public void Open()
		{
			// Reopening discards the earlier content instead of appending to it.
			this.ClearContent();
		}

		internal bool IsFirstPage
		{
			// A first-page header or footer makes the section write titlePg.
			get { return _type == ST_HdrFtr.first; }
		}

		/// <summary>
		/// Creates the header or footer part and writes the reference to it in the section properties.
		/// </summary>
		internal void WriteReference(XmlPartManagerBase partManager)
		{
			string relationshipId;
			// The part is created and its content written only now, when the section properties
			// are saved. Each call creates a new part.
			partManager.DocumentManager.CreatePart(_isHeader ? HeaderFooterPartManager.HeaderInstance : HeaderFooterPartManager.FooterInstance,
				(Action<XmlPartManagerBase>)this.WriteContent, out relationshipId);

			if (_isHeader)
				WordProcessingMLMain.WriteHeaderReferenceElement(partManager, _type, relationshipId);
			else
				WordProcessingMLMain.WriteFooterReferenceElement(partManager, _type, relationshipId);

			// Ends the reference element, which has no children.
			End(partManager);
		}
	}

	#endregion // WordHeaderFooterWriter
}
