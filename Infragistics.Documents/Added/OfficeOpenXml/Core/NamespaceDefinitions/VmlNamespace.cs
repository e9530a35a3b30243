namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// The Vector Markup Language namespace of legacy drawings (the same in both conformance classes).
	/// </summary>
	internal sealed class VmlNamespace : XmlNamespaceDefinitionBase
	{
		#region Constants

		/// <summary>
		/// A URN, not a URL. It is matched as a plain string like any other namespace URI.
		/// </summary>
		private const string Namespace = "urn:schemas-microsoft-com:vml";
		private const string _NamespacePrefix = "v";

		#endregion // Constants

		/// <summary>
		/// Private constructor: this is the one instance.
		/// </summary>
		public static readonly VmlNamespace Instance = new VmlNamespace();

		private VmlNamespace()
		{
		}

		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			return Namespace;
		}

		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
	}
}
