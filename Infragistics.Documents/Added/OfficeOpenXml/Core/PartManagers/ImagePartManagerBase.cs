/*
 * Shared behaviour for image parts. The part's bytes are read and written unchanged as a byte
 * array, and the relationship type follows the conformance class. Each subclass supplies the
 * format, the content type and the base names per application.
 */
using System.IO;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages an image part: its data is the image file's bytes.
	/// </summary>
	internal abstract class ImagePartManagerBase : PartManagerBase
	{
		#region Constants

		private const string RelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image";
		private const string RelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/image";

		#endregion Constants

		#region Methods

		public abstract Imaging.ImageFormat GetFormat(string partFileName);

		public override string GetPartName(OfficeApplication application)
		{
			switch (application)
			{
				case OfficeApplication.Excel:
					return this.BaseExcelPartName;

				case OfficeApplication.Word:
					return this.BaseWordPartName;

				default:
					return null;
			}
		}

		public override string GetRelationshipType(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
					return RelationshipTypeValueStrict;

				default:
					return RelationshipTypeValueTransitional;
			}
		}

		/// <summary>
		/// Returns the image file's bytes.
		/// </summary>
		public override object Load()
		{
			// Reads the whole part stream into one array; no decoding takes place.
			return Utilities.StreamToArray(this.PartStream);
		}

		/// <summary>
		/// Writes the image file's bytes (a byte array).
		/// </summary>
		public override void Save(object context)
		{
			// context must be a byte array; any other type fails the cast with
			// InvalidCastException. The bytes are written in full from offset 0.
			byte[] data = (byte[])context;
			this.PartStream.Write(data, 0, data.Length);
		}

		#endregion Methods

		#region Properties

		public abstract string BaseExcelPartName { get; }

		public abstract string BasePowerPointPartName { get; }

		public abstract string BaseWordPartName { get; }

		/// <summary>
		/// Numbered, so a package can hold many images of one kind.
		/// </summary>
		public override bool IsNumbered
		{
			get { return true; }
		}

		/// <summary>
		/// With false, a png and a jpeg never share a number.
		/// </summary>
		public override bool NumberedPartsConsiderExtensionWhenDeterminingUniqueness
		{
			get { return false; }
		}

		#endregion Properties
	}
}
