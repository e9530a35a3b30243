namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the WMF format with its content type "image/x-wmf", its part name for each application
	/// and its image format. The part names differ only in the root folder.
	/// </summary>
	internal sealed class WmfPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private WmfPartManager()
		{
		}

		#endregion //Constructor

		#endregion //Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of the WMF part.
		/// </summary>
		public const string ContentTypeValue = "image/x-wmf";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains Windows MetaFormat graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.wmf";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains Windows MetaFormat graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.wmf";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains Windows MetaFormat graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.wmf";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// One shared object. It holds no fields, so every caller can use it.
		/// </summary>
		public static readonly WmfPartManager Instance = new WmfPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return WmfPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return WmfPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return WmfPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of an WMF part manager.
		/// </summary>
		public sealed override string ContentType { get { return WmfPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is ignored. Every part handled by this manager reports Wmf, whatever its
		/// extension.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Wmf;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
