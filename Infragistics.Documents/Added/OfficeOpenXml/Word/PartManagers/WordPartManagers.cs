using System;
using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using Infragistics.Documents.OfficeOpenXml.Word.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Word.PartManagers
{
	// The parts of a written Word document. Each writes its root element and hands the part manager to the part's
	// data, an action that writes the content (paragraphs, tables, section properties) through WordProcessingMLMain
	// and creates the parts that content targets (headers, footers, images) while it is written.

	#region MainDocumentPartManager

	/// <summary>
	/// The main document part (/word/document.xml): w:document and w:body around the content.
	/// </summary>
	internal sealed class MainDocumentPartManager : DocumentPartManager
	{
		/// <summary>
		/// There is one shared instance; the content to write comes in as the context of each save.
		/// </summary>
		public static readonly MainDocumentPartManager Instance = new MainDocumentPartManager();

		private MainDocumentPartManager()
		{
		}

		/// <summary>
		/// The context must be an Action&lt;XmlPartManagerBase&gt;, or the cast throws. The two
		/// ends close w:body and then w:document.
		/// </summary>
		protected override void SaveCore(object context)
		{
			WordProcessingMLMain.WriteDocumentElement(this, this.DocumentManager.Conformance);
			WordProcessingMLMain.WriteBodyElement(this);
			((Action<XmlPartManagerBase>)context)(this);
			this.XmlWriteManager.WriteEndElement();
			this.XmlWriteManager.WriteEndElement();
		}
	}

	#endregion // MainDocumentPartManager

	#region HeaderFooterPartManager

	/// <summary>
	/// A header (/word/headerN.xml, w:hdr) or footer (/word/footerN.xml, w:ftr) part.
	/// </summary>
	internal sealed class HeaderFooterPartManager : XmlPartManagerBase
	{
		/// <summary>
		/// _name is used three times: as the part name, as the content type suffix and as the
		/// relationship type suffix. For example, "header" gives …wordprocessingml.header+xml.
		/// </summary>
		public static readonly HeaderFooterPartManager HeaderInstance = new HeaderFooterPartManager("header");
		public static readonly HeaderFooterPartManager FooterInstance = new HeaderFooterPartManager("footer");

		private readonly string _name;

		private HeaderFooterPartManager(string name)
		{
			_name = name;
		}

		public override string ContentType
		{
			get { return "application/vnd.openxmlformats-officedocument.wordprocessingml." + _name + "+xml"; }
		}

		public override string GetPartName(OfficeApplication application)
		{
			return "/word/" + _name + ".xml";
		}

		public override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			// Strict documents take the purl.oclc.org relationship type; every other conformance
			// takes the transitional one.
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
					return "http://purl.oclc.org/ooxml/officeDocument/relationships/" + _name;

				default:
					return "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + _name;
			}
		}

		public override bool IsNumbered
		{
			get { return true; }
		}

		protected override void SaveCore(object context)
		{
			// Any name other than "header" writes a footer root.
			if (_name == "header")
				WordProcessingMLMain.WriteHdrElement(this);
			else
				WordProcessingMLMain.WriteFtrElement(this);

			((Action<XmlPartManagerBase>)context)(this);
			this.XmlWriteManager.WriteEndElement();
		}
	}

	#endregion // HeaderFooterPartManager
}
