namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the JPEG format with its content type, its part name for each application and its
	/// image format. The part names use the ".jpeg" extension, not ".jpg".
	/// </summary>
	internal sealed class JpegPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private JpegPartManager()
		{
		}

		#endregion //Constructor

		#endregion //Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of a JFIF part.
		/// </summary>
		public const string ContentTypeValue = "image/jpeg";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains JFIF graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.jpeg";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains JFIF graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.jpeg";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains JFIF graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.jpeg";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// One shared object. It holds no fields, so every caller can use it.
		/// </summary>
		public static readonly JpegPartManager Instance = new JpegPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return JpegPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return JpegPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return JpegPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of a JFIF part.
		/// </summary>
		public sealed override string ContentType { get { return JpegPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is not consulted. A ".jpg" part or any other name routed here still reports
		/// Jpeg.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Jpeg;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
