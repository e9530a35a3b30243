using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;
using Infragistics.Documents.OfficeOpenXml.Word.PartManagers;

namespace Infragistics.Documents.Word
{
	/// <summary>
	/// Writes a Word document (.docx): paragraphs, tables, pictures and shapes in sections with headers and footers.
	/// </summary>
	/// <remarks>
	/// The content is recorded as it is written and saved by <see cref="EndDocument"/> through a <see cref="WordDocumentManager"/>:
	/// the main document part, and the header, footer and image parts that it targets, created as it is written.
	/// </remarks>
	public sealed class WordDocumentWriter : WordContentWriter
	{
		#region Constants

		// An A4 portrait page with 2 cm margins, the header and footer 1 cm from the edge, in twips.
		internal const double PageWidth = 11906;
		/// <summary>
		/// 16838 twips is 297 mm, and 11906 twips is 210 mm.
		/// </summary>
		internal const double PageHeight = 16838;
		internal const double Margin = 1134;
		internal const double HeaderFooterDistance = 567;
		/// <summary>
		/// This comes to 11906 − 2 × 1134 = 9638 twips, about 17 cm.
		/// </summary>
		internal const double TextWidth = PageWidth - 2 * Margin;

		#endregion // Constants

		#region Member Variables

		private readonly string _filename;
		private readonly List<WordHeaderFooterWriter> _headersFooters = new List<WordHeaderFooterWriter>();
		/// <summary>
		/// The counter is shared by the body and every header and footer writer, so drawing ids are
		/// unique in the document. The first id is 1.
		/// </summary>
		private uint _lastDrawingId;
		/// <summary>
		/// This stays null until StartDocument.
		/// </summary>
		private Stream _stream;

		#endregion // Member Variables

		#region Constructor

		private WordDocumentWriter(string filename)
			: base(null)
		{
			_filename = filename;
		}

		#endregion // Constructor

		#region Public Methods

		public static WordDocumentWriter Create(string filename)
		{
			return new WordDocumentWriter(filename);
		}

		public void AddInlinePicture(InlinePicture picture)
		{
			this.AddPicture(picture, false);
		}

		public void AddInlineShape(VmlShape shape)
		{
			// The shape is cloned, so later changes to its size or color don't alter the recorded
			// run.
			this.AddRun(null, shape.Clone().Write);
		}

		/// <summary>
		/// Adds headers and footers to the section being written (the one that the next <see cref="DefineSection"/>, or the
		/// end of the document, ends).
		/// </summary>
		public SectionHeaderFooterWriterSet AddSectionHeaderFooter(SectionHeaderFooterParts parts)
		{
			// Only the writers for the parts asked for are recorded. Their order (default header,
			// default footer, first-page header, first-page footer) is the order of the references
			// in sectPr.
			return new SectionHeaderFooterWriterSet(
				this.AddHeaderFooter(parts, SectionHeaderFooterParts.HeaderAllPages, true, ST_HdrFtr._default),
				this.AddHeaderFooter(parts, SectionHeaderFooterParts.FooterAllPages, false, ST_HdrFtr._default),
				this.AddHeaderFooter(parts, SectionHeaderFooterParts.FirstPageHeader, true, ST_HdrFtr.first),
				this.AddHeaderFooter(parts, SectionHeaderFooterParts.FirstPageFooter, false, ST_HdrFtr.first));
		}

		/// <summary>
		/// Closes the file.
		/// </summary>
		public void Close()
		{
			// Does nothing if StartDocument was never called.
			if (_stream != null)
				_stream.Dispose();
		}

		public AnchoredPicture CreateAnchoredPicture(BitmapSource image)
		{
			// BitmapSource.Width is in 1/96-inch units, so × 0.75 gives points. For example, 200
			// units give 150 pt.
			return new AnchoredPicture(EncodePng(image), image.Width * 0.75, image.Height * 0.75);
		}

		public Font CreateFont()
		{
			return new Font();
		}

		public InlinePicture CreateInlinePicture(BitmapSource image)
		{
			return new InlinePicture(EncodePng(image), image.Width * 0.75, image.Height * 0.75);
		}

		public ParagraphProperties CreateParagraphProperties()
		{
			return new ParagraphProperties();
		}

		public SectionProperties CreateSectionProperties()
		{
			return new SectionProperties();
		}

		public TableBorderProperties CreateTableBorderProperties()
		{
			return new TableBorderProperties();
		}

		public TableCellProperties CreateTableCellProperties()
		{
			return new TableCellProperties();
		}

		public TableProperties CreateTableProperties()
		{
			return new TableProperties();
		}

		public TableRowProperties CreateTableRowProperties()
		{
			return new TableRowProperties();
		}

		/// <summary>
		/// Ends the section being written here: its properties, with its headers and footers, go into the last paragraph.
		/// </summary>
		public void DefineSection(SectionProperties properties)
		{
			this.EndSection(this.CreateSection());
		}

		/// <summary>
		/// Ends the last section and saves the document to the file.
		/// </summary>
		public void EndDocument()
		{
			// This is taken before saving, so headers and footers added since the last
			// DefineSection belong to the last section. Its sectPr is written after the content,
			// as the body's last child.
			Action<XmlPartManagerBase> lastSection = this.CreateSection();

			// The manager is disposed even if saving throws.
			using (WriterDocumentManager manager = new WriterDocumentManager(_stream, partManager =>
			{
				this.WriteContent(partManager);
				lastSection(partManager);
			}))
			{
				manager.Save();
			}
		}

		/// <summary>
		/// Creates the file (replacing one of that name) and starts an empty document.
		/// </summary>
		public void StartDocument()
		{
			// FileMode.Create replaces a file that already has this name.
			_stream = new FileStream(_filename, FileMode.Create, FileAccess.ReadWrite);
			this.ClearContent();
		}

		#endregion // Public Methods

		#region Internal Methods

		/// <summary>
		/// Adds a run with the drawing of <paramref name="picture"/>: its size now, and a drawing id unique in the document.
		/// </summary>
		internal void AddPicture(WordContentWriter writer, Picture picture, bool isAnchored)
		{
			Picture copy = picture.Clone();
			// The id is fixed when the picture is added, not when it is written.
			uint id = ++_lastDrawingId;
			writer.AddRun(null, partManager => copy.Write(partManager, id, isAnchored));
		}

		#endregion // Internal Methods

		#region Private Methods

		private WordHeaderFooterWriter AddHeaderFooter(SectionHeaderFooterParts parts, SectionHeaderFooterParts part, bool isHeader, ST_HdrFtr type)
		{
			// Parts not in the flags get no writer, and the set holds null for them.
			if ((parts & part) == 0)
				return null;

			WordHeaderFooterWriter writer = new WordHeaderFooterWriter(this, isHeader, type);
			_headersFooters.Add(writer);
			return writer;
		}

		private void AddPicture(Picture picture, bool isAnchored)
		{
			this.AddPicture(this, picture, isAnchored);
		}

		/// <summary>
		/// Returns what writes the section properties of the section being written, with its headers and footers, and starts the next.
		/// </summary>
		private Action<XmlPartManagerBase> CreateSection()
		{
			// This takes a snapshot and clears the list, so writers added afterwards go to the
			// next section.
			WordHeaderFooterWriter[] headersFooters = _headersFooters.ToArray();
			_headersFooters.Clear();

			return partManager =>
			{
				WordProcessingMLMain.WriteSectPrElement(partManager);

				// Each header and footer part is created here, while the main part is being saved,
				// so its relationship belongs to the main part.
				foreach (WordHeaderFooterWriter headerFooter in headersFooters)
					headerFooter.WriteReference(partManager);

				// pgSz and pgMar have no children, so each is ended right after it starts.
				WordProcessingMLMain.WritePgSzElement(partManager, new ST_TwipsMeasure(PageWidth), new ST_TwipsMeasure(PageHeight));
				End(partManager);
				WordProcessingMLMain.WritePgMarElement(partManager, new ST_TwipsMeasure(Margin), new ST_TwipsMeasure(Margin), new ST_TwipsMeasure(Margin), new ST_TwipsMeasure(Margin),
					new ST_TwipsMeasure(HeaderFooterDistance), new ST_TwipsMeasure(HeaderFooterDistance), new ST_TwipsMeasure(0));
				End(partManager);

				// titlePg is written only when a first-page header or footer was added.
				if (Array.Exists(headersFooters, headerFooter => headerFooter.IsFirstPage))
				{
					WordProcessingMLMain.WriteTitlePgElement(partManager, true);
					End(partManager);
				}

				End(partManager);
			};
		}

		private static byte[] EncodePng(BitmapSource image)
		{
			PngBitmapEncoder encoder = new PngBitmapEncoder();
			encoder.Frames.Add(BitmapFrame.Create(image));

			using (MemoryStream stream = new MemoryStream())
			{
				encoder.Save(stream);
				return stream.ToArray();
			}
		}

		#endregion // Private Methods

		#region Properties

		public UnitOfMeasurement Unit { get; set; }

		#endregion // Properties

		#region WriterDocumentManager

		/// <summary>
		/// Saves the document: the main document part, whose content the given action writes.
		/// </summary>
		private sealed class WriterDocumentManager : WordDocumentManager
		{
			private readonly Action<XmlPartManagerBase> _writeBody;

			public WriterDocumentManager(Stream stream, Action<XmlPartManagerBase> writeBody)
				: base(PackageFactory.Instance, stream, false, null)
			{
				_writeBody = writeBody;
			}

			protected override void SaveCore()
			{
				// Only the main part is created here; the header, footer and image parts are
				// created from within its content.
				this.CreatePart(MainDocumentPartManager.Instance, _writeBody);
			}
		}

		#endregion // WriterDocumentManager
	}
}
