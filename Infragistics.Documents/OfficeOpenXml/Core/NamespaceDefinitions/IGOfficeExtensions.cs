/*
 * Defines the single shared instance for the office-extensions namespace, with prefix "ig", whose
 * URI is the same for every conformance class.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	using Infragistics.Documents.OfficeOpenXml;
	using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
	using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
	
	internal sealed class IGOfficeExtensions : XmlNamespaceDefinitionBase
	{
		#region Constants
		
		private const string Namespace = "http://schemas.infragistics.com/officeExtensions";
		private const string _NamespacePrefix = "ig";
		
		/// <summary>
		/// Each name is the namespace URI, a slash and the local name; for example, isSupported is
		/// the URI followed by "/isSupported".
		/// </summary>
		public const string isSupported = Namespace + "/isSupported";
		public const string listId = Namespace + "/listId";
		public const string nodeId = Namespace + "/nodeId";
		public const string unclosedParagraph = Namespace + "/unclosedParagraph";
		
		#endregion // Constants

		public static readonly IGOfficeExtensions Instance = new IGOfficeExtensions();
		
		private IGOfficeExtensions() { }
		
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
