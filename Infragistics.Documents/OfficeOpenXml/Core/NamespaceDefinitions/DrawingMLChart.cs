using Infragistics.Documents.OfficeOpenXml.Core;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	/// <summary>
	/// The DrawingML Namespace for Chart.
	/// </summary>
	internal sealed class DrawingMLChart : XmlNamespaceDefinitionBase
	{
		/// <summary>
		/// The private constructor makes Instance the only object of this namespace definition.
		/// </summary>
		private DrawingMLChart()
		{
		}

		private const string NamespaceTransitional = "http://schemas.openxmlformats.org/drawingml/2006/chart";
		private const string NamespaceStrict = "http://purl.oclc.org/ooxml/drawingml/chart";
		private const string _NamespacePrefix = "c";

		#region GetNamespaceUri
		/// <summary>
		/// Gets the namespace URI that corresponds to the specified conformance.
		/// </summary>
		/// <param name="conformance">The conformance for which the namespace URI is returned.</param>
		/// <returns>The namespace URI that corresponds to the specified conformance.</returns>
		public override string GetNamespaceUri( ST_ConformanceClass conformance )
		{
			// Strict gets its own URI. Transitional and any unrecognised value both use the
			// transitional URI.
			switch ( conformance )
			{
				case ST_ConformanceClass.transitional:
					return NamespaceTransitional;
				case ST_ConformanceClass.strict:
					return NamespaceStrict;
				default:
					return NamespaceTransitional;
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
		#region chart
		public const string chart = NamespaceStrict + "/chart";

		/// <summary>
		/// idValue stays null when no relationship id attribute is present. Other attributes are
		/// skipped, and a repeated id keeps the last value.
		/// </summary>
		public static void ReadChartElement( XmlPartManagerBase partManager, out string idValue )
		{
			idValue = null;
			foreach ( AttributeValue attrib in partManager.XmlReadManager.CurrentElementAttributes )
			{
				string name = attrib.AttributeName.GetStrictQualifiedName(  partManager.DocumentManager );


				switch ( name )
				{
					case OfficeDocumentRelationships.id:
						// This attribute may occur in elements in other namespaces than "officeDocument/relationships".
						idValue = attrib.Value;
						break;
				}
			}
		}

		public static void WriteChartElement( XmlPartManagerBase partManager, string idValue = null )
		{
			partManager.XmlWriteManager.WriteStartElement( chart, _NamespacePrefix );
            // Both namespaces are declared on the chart element before its attribute, so the
            // relationship id is written with its namespace already in scope.
            partManager.XmlWriteManager.WriteNamespaceDeclaration(Instance, false);
            partManager.XmlWriteManager.WriteNamespaceDeclaration(OfficeDocumentRelationships.Instance, false);
            
            // Write the 'id' attribute of the 'chart' element in the "http://purl.oclc.org/ooxml/officeDocument/relationships" namespace.
			string idValue_String = idValue;
			partManager.XmlWriteManager.WriteAttribute( OfficeDocumentRelationships.id, idValue_String );
		}
		#endregion chart
		#endregion Element Names 

		/// <summary>
		/// The instance of the namespace.
		/// </summary>
		public static readonly DrawingMLChart Instance = new DrawingMLChart(  );
	}
}
