using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
using System;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// Singleton definition for the Dublin Core terms namespace. The private constructor makes
	/// Instance the only object.
	/// </summary>
	internal sealed class DcTerms : XmlNamespaceDefinitionBase
	{
		private DcTerms()
		{
		}

		private const string Namespace = "http://purl.org/dc/terms/";
		private const string _NamespacePrefix = "dcterms";

		#region GetNamespaceUri
		/// <summary>
		/// Gets the namespace URI that corresponds to the specified conformance.
		/// </summary>
		/// <param name="conformance">The conformance for which the namespace URI is returned.</param>
		/// <returns>The namespace URI that corresponds to the specified conformance.</returns>
		public override string GetNamespaceUri( ST_ConformanceClass conformance )
		{
			// Every conformance class, including unrecognised values, maps to the same URI, so
			// strict and transitional documents share one namespace.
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

		#region Element Names

		public const string created = Namespace + "created";

		public static void ReadCreatedElement( XmlPartManagerBase partManager, out DateTime value )
		{
			ReadXmlDateTimeElement( partManager, created, out value );
		} 

		public static void WriteCreatedElement( XmlPartManagerBase partManager, DateTime value )
		{
			WriteXmlDateTimeElement( partManager, created, _NamespacePrefix, value );
		} 
		#endregion Element Names
		
		#region modified
		public const string modified = Namespace + "modified";

		public static void ReadModifiedElement( XmlPartManagerBase partManager, out DateTime value )
		{
			ReadXmlDateTimeElement( partManager, modified, out value );
		} 

		public static void WriteModifiedElement( XmlPartManagerBase partManager, DateTime value )
		{
			WriteXmlDateTimeElement( partManager, modified, _NamespacePrefix, value );
		} 
		#endregion modified

		#region w3cdtf
		public const string W3CDTF = Namespace + "W3CDTF";
		#endregion w3cdtf

		/// <summary>
		/// An instance of the namespace.
		/// </summary>
		public static readonly DcTerms Instance = new DcTerms(  );

	}
}
