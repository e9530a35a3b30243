namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the TIFF format with its content type, its part name for each application and its
	/// image format. The part names use the four-letter ".tiff" extension, not ".tif".
	/// </summary>
	internal sealed class TiffPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private TiffPartManager()
		{
		}

		#endregion //Constructor

		#endregion //Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of a Tagged Image File Format part.
		/// </summary>
		public const string ContentTypeValue = "image/tiff";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains Tagged Image File Format graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.tiff";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains Tagged Image File Format graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.tiff";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains Tagged Image File Format graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.tiff";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// One shared object. It holds no fields, so every caller can use it.
		/// </summary>
		public static readonly TiffPartManager Instance = new TiffPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return TiffPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return TiffPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return TiffPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of a Tagged Image File Format part manager.
		/// </summary>
		public sealed override string ContentType { get { return TiffPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is not consulted. A ".tif" part or any other name routed here still reports
		/// Tiff.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Tiff;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
