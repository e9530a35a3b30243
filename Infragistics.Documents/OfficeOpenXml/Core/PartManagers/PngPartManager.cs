namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the PNG format with its content type, its part name for each application and its image
	/// format. If the extension in the part names changes, the content type must stay in step with
	/// it.
	/// </summary>
	internal sealed class PngPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private PngPartManager()
		{
		}
		#endregion //Constructor

		#endregion Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of a Portable Network Graphics part.
		/// </summary>
		public const string ContentTypeValue = "image/png";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains Portable Network Graphics graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.png";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains Portable Network Graphics graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.png";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains Portable Network Graphics graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.png";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// One shared object. It holds no fields, so every caller can use it.
		/// </summary>
		public static readonly PngPartManager Instance = new PngPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return PngPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return PngPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return PngPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of a Portable Network Graphics part.
		/// </summary>
		public sealed override string ContentType { get { return PngPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is ignored. Every part handled by this manager reports Png, whatever its
		/// extension.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Png;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
