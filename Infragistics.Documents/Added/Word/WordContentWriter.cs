using System;
using System.Collections.Generic;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;

namespace Infragistics.Documents.Word
{
	/// <summary>
	/// Writes paragraphs, runs and tables: the content of a document's body, or of a header or footer.
	/// </summary>
	/// <remarks>
	/// Each call records what it writes, with a copy of the properties it is given; the content is written to its part
	/// through the WordProcessingMLMain element writers when the document is saved (<see cref="WordDocumentWriter.EndDocument"/>).
	/// </remarks>
	public abstract class WordContentWriter
	{
		#region Member Variables

		/// <summary>
		/// This holds the write steps in call order, replayed by WriteContent. Starts and ends must
		/// balance, because each End closes the innermost open element.
		/// </summary>
		private readonly List<Action<XmlPartManagerBase>> _content = new List<Action<XmlPartManagerBase>>();
		private readonly WordDocumentWriter _document;
		/// <summary>
		/// This is true only when the outermost table was the last thing closed. It forces a
		/// trailing paragraph and a fresh paragraph for section properties.
		/// </summary>
		private bool _endsWithTable;
		/// <summary>
		/// This is the last paragraph started outside any table since the last section ended; it
		/// receives that section's properties.
		/// </summary>
		private ParagraphStart _lastParagraph;
		/// <summary>
		/// Paragraphs inside table cells, at depth above 0, never become _lastParagraph.
		/// </summary>
		private int _tableDepth;

		#endregion // Member Variables

		#region Constructor

		internal WordContentWriter(WordDocumentWriter document)
		{
			// WordDocumentWriter passes null, so the document writer is its own Document.
			_document = document ?? (WordDocumentWriter)this;
		}

		#endregion // Constructor

		#region Public Methods

		public void AddNewLine()
		{
			// A textWrapping break is a line break inside the paragraph, not a page break.
			this.AddRun(null, partManager => WordProcessingMLMain.WriteBrElement(partManager, ST_BrType.textWrapping, ST_BrClear.none));
		}

		public void AddTextRun(string text)
		{
			this.AddTextRun(text, null);
		}

		public void AddTextRun(string text, Font font)
		{
			this.AddRun(font, partManager => WordProcessingMLMain.WriteTElement(partManager, text));
		}

		public void EndParagraph()
		{
			this.Add(End);
		}

		public void EndTable()
		{
			_tableDepth--;
			// Ending a nested table leaves depth above 0, so _endsWithTable stays false.
			_endsWithTable = _tableDepth == 0;
			this.Add(End);
		}

		public void EndTableCell()
		{
			this.Add(End);
		}

		public void EndTableRow()
		{
			this.Add(End);
		}

		public void StartParagraph()
		{
			this.StartParagraph(null);
		}

		public void StartParagraph(ParagraphProperties properties)
		{
			// The properties are cloned, so later changes to the caller's object don't alter what
			// was recorded.
			ParagraphStart paragraph = new ParagraphStart(properties == null ? null : properties.Clone());

			if (_tableDepth == 0)
			{
				_lastParagraph = paragraph;
				_endsWithTable = false;
			}

			this.Add(paragraph.Write);
		}

		public void StartTable(int columns, TableProperties properties)
		{
			TableProperties table = properties == null ? new TableProperties() : properties.Clone();
			_tableDepth++;
			this.Add(partManager => table.Write(partManager, columns));
		}

		public void StartTableCell(TableCellProperties properties)
		{
			TableCellProperties cell = properties == null ? new TableCellProperties() : properties.Clone();
			this.Add(cell.Write);
		}

		public void StartTableRow()
		{
			this.StartTableRow(null);
		}

		public void StartTableRow(TableRowProperties properties)
		{
			// The header-row flag is read now, not at save time.
			bool isHeaderRow = properties != null && properties.IsHeaderRow;

			this.Add(partManager =>
			{
				WordProcessingMLMain.WriteTrElement(partManager);

				if (isHeaderRow)
				{
					WordProcessingMLMain.WriteTrPrElement(partManager);
					WordProcessingMLMain.WriteTblHeaderElement(partManager, true);
					// The two ends close w:tblHeader and w:trPr; w:tr stays open for EndTableRow.
					End(partManager);
					End(partManager);
				}
			});
		}

		#endregion // Public Methods

		#region Internal Methods

		internal void Add(Action<XmlPartManagerBase> write)
		{
			_content.Add(write);
		}

		/// <summary>
		/// Adds a run: w:r, the font's w:rPr, then the element that <paramref name="writeContent"/> starts (and does not end).
		/// </summary>
		internal void AddRun(Font font, Action<XmlPartManagerBase> writeContent)
		{
			Font runFont = font == null ? null : font.Clone();

			this.Add(partManager =>
			{
				WordProcessingMLMain.WriteRElement(partManager);

				if (runFont != null)
					runFont.Write(partManager);

				writeContent(partManager);
				// The first end closes the element writeContent started, and the second closes
				// w:r.
				End(partManager);
				End(partManager);
			});
		}

		internal void ClearContent()
		{
			_content.Clear();
			_endsWithTable = false;
			_lastParagraph = null;
		}

		/// <summary>
		/// Puts the section properties that <paramref name="writeSection"/> writes into the last paragraph written outside a
		/// table, or into a new empty paragraph if none was written since the last section or a table came after it.
		/// </summary>
		internal void EndSection(Action<XmlPartManagerBase> writeSection)
		{
			if (_lastParagraph == null || _endsWithTable)
			{
				this.StartParagraph();
				this.EndParagraph();
			}

			// Setting Section after the paragraph was recorded still works, because
			// ParagraphStart.Write reads it only at save time.
			_lastParagraph.Section = writeSection;
			// This is cleared so that the next section needs a paragraph of its own.
			_lastParagraph = null;
		}

		internal static void End(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteEndElement();
		}

		/// <summary>
		/// A width in percent as w:tblW and w:tcW of type pct take it: fiftieths of a percent.
		/// </summary>
		internal static ST_MeasurementOrPercent Percent(float percent)
		{
			// Widths are in fiftieths of a percent, so 100 gives 5000 and 33.3 gives 1665.
			// Math.Round rounds a midpoint to even, so 0.25 gives 12.
			return new ST_DecimalNumberOrPercent(new ST_Percentage(Math.Round(percent * 50)), true);
		}

		/// <summary>
		/// Writes the recorded content; a part ends with a paragraph, so one is added after a table at the end.
		/// </summary>
		internal void WriteContent(XmlPartManagerBase partManager)
		{
			foreach (Action<XmlPartManagerBase> write in _content)
				write(partManager);

			// A bare w:p here keeps a table from being the last element of the part.
			if (_endsWithTable)
			{
				WordProcessingMLMain.WritePElement(partManager);
				End(partManager);
			}
		}

		#endregion // Internal Methods

		#region Properties

		internal WordDocumentWriter Document
		{
			get { return _document; }
		}

		#endregion // Properties

		#region ParagraphStart

		/// <summary>
		/// Writes the start of a paragraph: w:p and its w:pPr, which ends with the section properties if the paragraph ends a section.
		/// </summary>
		private sealed class ParagraphStart
		{
			private readonly ParagraphProperties _properties;

			public ParagraphStart(ParagraphProperties properties)
			{
				_properties = properties;
			}

			public Action<XmlPartManagerBase> Section { get; set; }

			public void Write(XmlPartManagerBase partManager)
			{
				WordProcessingMLMain.WritePElement(partManager);

				// w:pPr is written only when there are properties or section properties to put in
				// it.
				if (_properties == null && this.Section == null)
					return;

				WordProcessingMLMain.WritePPrElement(partManager);

				if (_properties != null)
					_properties.Write(partManager);

				// sectPr comes after the paragraph's other properties, in the order the schema
				// gives.
				if (this.Section != null)
					this.Section(partManager);

				End(partManager);
			}
		}

		#endregion // ParagraphStart
	}
}
