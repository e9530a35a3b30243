using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// Singleton definition for the "a14" namespace. It declares only the URI and prefix and no
	/// element names.
	/// </summary>
	internal sealed class Drawing2010Main : XmlNamespaceDefinitionBase
	{
		private Drawing2010Main()
		{
		}

		private const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/main";
		private const string _NamespacePrefix = "a14";

		#region GetNamespaceUri
		/// <summary>
		/// Gets the namespace URI that corresponds to the specified conformance.
		/// </summary>
		/// <param name="conformance">The conformance for which the namespace URI is returned.</param>
		/// <returns>The namespace URI that corresponds to the specified conformance.</returns>
		public override string GetNamespaceUri( ST_ConformanceClass conformance )
		{
			// The URI does not depend on conformance. Strict, transitional and any other value all
			// return the same string.
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return Namespace;
				case ST_ConformanceClass.strict:
					return Namespace;
				default:
					return Namespace;
			}
		}
		#endregion //GetNamespaceUri

		#region NamespacePrefix
		/// <summary>
		/// Gets a prefix for the namespace.
		/// </summary>
		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
		#endregion //NamespacePrefix

		/// <summary>
		/// An instance of the namespace.
		/// </summary>
		public static readonly Drawing2010Main Instance = new Drawing2010Main(  );
	}
}
