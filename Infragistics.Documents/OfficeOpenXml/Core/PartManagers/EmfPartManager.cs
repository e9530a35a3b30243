namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Pairs the EMF format with its content type, its part name for each application and its image
	/// format. The three part names share one file name and differ only in the package root folder.
	/// </summary>
	internal sealed class EmfPartManager : ImagePartManagerBase
	{
		#region Private Members

		#region Constructor

		/// <summary>
		/// Private, so Instance is the only object of this type.
		/// </summary>
		private EmfPartManager()
		{
		}

		#endregion //Constructor

		#endregion //Private Members

		#region Constants

		#region ContentTypeValue

		/// <summary>
		/// The content type of the EMF part.
		/// </summary>
		public const string ContentTypeValue = "image/x-emf";

		#endregion //ContentTypeValue

		#region BaseExcelPartNameValue

		/// <summary>
		/// Name of the package part that contains Enhanced Metafile graphics.
		/// </summary>
		public const string BaseExcelPartNameValue = "/xl/media/image.emf";

		#endregion //BaseExcelPartNameValue

		#region BasePowerPointPartNameValue

		/// <summary>
		/// Name of the package part that contains Enhanced Metafile graphics.
		/// </summary>
		public const string BasePowerPointPartNameValue = "/ppt/media/image.emf";

		#endregion //BasePowerPointPartNameValue

		#region BaseWordPartNameValue

		/// <summary>
		/// Name of the package part that contains Enhanced Metafile graphics.
		/// </summary>
		public const string BaseWordPartNameValue = "/word/media/image.emf";

		#endregion //BaseWordPartNameValue

		#endregion //Constants

		#region Instance

		/// <summary>
		/// Shared by all callers. It is safe to share because the class keeps no per-instance
		/// state.
		/// </summary>
		public static readonly EmfPartManager Instance = new EmfPartManager();

		#endregion //Instance

		#region Overrides

		#region BaseExcelPartName

		public override string BaseExcelPartName
		{
			get { return EmfPartManager.BaseExcelPartNameValue; }
		}

		#endregion //BaseExcelPartName

		#region BasePowerPointPartName

		public override string BasePowerPointPartName
		{
			get { return EmfPartManager.BasePowerPointPartNameValue; }
		}

		#endregion //BasePowerPointPartName

		#region BaseWordPartName

		public override string BaseWordPartName
		{
			get { return EmfPartManager.BaseWordPartNameValue; }
		}

		#endregion //BaseWordPartName

		#region ContentType

		/// <summary>
		/// Content type of an EMF part manager.
		/// </summary>
		public sealed override string ContentType { get { return EmfPartManager.ContentTypeValue; } }

		#endregion //ContentType

		#region GetFormat

		/// <summary>
		/// partFileName is ignored. Any part routed to this manager is reported as EMF, whatever
		/// its extension.
		/// </summary>
		public override Imaging.ImageFormat GetFormat(string partFileName)
		{
			return global::Infragistics.Imaging.ImageFormat.Emf;
		}

		#endregion //GetFormat

		#endregion //Overrides
	}
}
