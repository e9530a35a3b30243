namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// A structure which can be used to cache a portion of an unknown payload.
	/// </summary>
	internal class UnknownStructure
	{
		#region Constructor
		/// <summary>
		/// The root is set once and cannot be replaced. Its attributes, children and value stay
		/// mutable through the element itself.
		/// </summary>
		public UnknownStructure( UnknownElementCache rootElement )
		{
			_rootElement = rootElement;
		}
		#endregion Constructor

		#region Member Variables

		private readonly UnknownElementCache _rootElement;

		#endregion Member Variables

		#region Properties

		#region RootElement
		/// <summary>
		/// Returns the root element for the structure
		/// </summary>
		public UnknownElementCache RootElement
		{
			get { return _rootElement; }
		}
		#endregion RootElement

		#endregion Properties

	}
}
