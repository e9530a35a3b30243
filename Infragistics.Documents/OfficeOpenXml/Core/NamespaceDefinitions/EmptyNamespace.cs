/*
 * Describes a namespace whose URI and prefix are both empty, shared through one instance, and
 * offers static helpers for an element named "xml". Writing opens that element and declares the
 * VML, Office and Excel namespaces on it. The read helper exists only in DEBUG builds and only
 * resolves each attribute's strict qualified name.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	using System.Diagnostics;
	using Infragistics.Documents.OfficeOpenXml;
	using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
	using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
	
	internal sealed class EmptyNamespace : XmlNamespaceDefinitionBase
	{
		public const string xml = "xml";

		public static readonly EmptyNamespace Instance = new EmptyNamespace();
		
		private EmptyNamespace() { }
		
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			return string.Empty;
		}

		public override string NamespacePrefix
		{
			get { return string.Empty; }
		}
		
		/// <summary>
		/// The Conditional attribute removes every call to this method from non-DEBUG builds.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadXmlElement(XmlPartManagerBase partManager)
		{
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				string attributeName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}
		
		public static void WriteXmlElement(XmlPartManagerBase partManager, decimal? startAngleValue = null, decimal? endAngleValue = null)
		{
			// The element is left open here, so the caller writes its content and closes it.
			partManager.XmlWriteManager.WriteStartElement(xml);
			
			ST_ConformanceClass conformance = partManager.DocumentManager.Conformance;
			partManager.XmlWriteManager.WriteNamespaceDeclaration(VmlNamespace.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(OfficeNamespace.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(Excel.NamespaceDefinitions.ExcelNamespace.Instance, false);
		}
	}
}
