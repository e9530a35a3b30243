namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the GIF format with its content type, its part name for each application and its image
	/// format. The part names differ only in the root folder: xl, ppt or word.
	/// </summary>
	internal sealed class GifPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private GifPartManager()
		{
		} 
		#endregion Constructor

		#endregion Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of a GIF part.
		/// </summary>
		public const string ContentTypeValue = "image/gif";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains GIF graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.gif";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains GIF graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.gif";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains GIF graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.gif";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// One shared object. It holds no fields, so every caller can use it.
		/// </summary>
		public static readonly GifPartManager Instance = new GifPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return GifPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return GifPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return GifPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of a GIF part.
		/// </summary>
		public sealed override string ContentType { get { return GifPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is not consulted. The result is always Gif, even if the part's extension
		/// says otherwise.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Gif;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
