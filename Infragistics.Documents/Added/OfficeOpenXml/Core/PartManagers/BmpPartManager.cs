/*
 * Image part manager for bitmap files: a fixed content type and base part names per application,
 * which the base class numbers.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages a bitmap (image/bmp) image part.
	/// </summary>
	internal sealed class BmpPartManager : ImagePartManagerBase
	{
		public const string ContentTypeValue = "image/bmp";

		/// <summary>
		/// BmpInstance is the only instance, since the constructor is private.
		/// </summary>
		public static readonly BmpPartManager BmpInstance = new BmpPartManager();

		private BmpPartManager()
		{
		}

		public override string BaseExcelPartName
		{
			get { return "/xl/media/image.bmp"; }
		}

		public override string BasePowerPointPartName
		{
			get { return "/ppt/media/image.bmp"; }
		}

		public override string BaseWordPartName
		{
			get { return "/word/media/image.bmp"; }
		}

		public override string ContentType
		{
			get { return BmpPartManager.ContentTypeValue; }
		}

		/// <summary>
		/// The format is always Bmp; the part file name is not looked at.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Bmp;
		}
	}
}
