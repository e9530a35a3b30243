/*
 * Supplies the markup-compatibility namespace, with prefix "mc", and static helpers that read and
 * write its AlternateContent, Choice and Fallback elements. The write helpers only open an
 * element, and Choice also gets its Requires attribute, so callers write the child content and
 * close each element themselves. ReadChoiceElement returns the Requires value for the caller to
 * act on. The other read helpers run only in DEBUG builds.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	using System.Diagnostics;
	using System.Linq;
	using System.Collections.Generic;
	using Infragistics.Documents.OfficeOpenXml;
	using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;
	using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
	
	internal sealed class MarkupCompatibility2006 : XmlNamespaceDefinitionBase
	{
		#region Constants
		
		public const string Namespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";
		private const string _NamespacePrefix = "mc";
		
		/// <summary>
		/// Qualified element names built as namespace URI, slash and local name. They are passed to
		/// WriteStartElement together with the "mc" prefix.
		/// </summary>
		public const string AlternateContent = Namespace + "/" + "AlternateContent";
		public const string Choice = Namespace + "/" + "Choice";
		public const string Fallback = Namespace + "/" + "Fallback";
		public const string Ignorable = Namespace + "/" + "Ignorable";
		
		/// <summary>
		/// Matched against each attribute's strict qualified name when reading, and used as the
		/// attribute name when writing.
		/// </summary>
		private const string Requires_Attribute = "Requires";
		#endregion // Constants

		public static readonly MarkupCompatibility2006 Instance = new MarkupCompatibility2006();
		
		private MarkupCompatibility2006() { }
		
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			return Namespace;
		}
		
		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}
		
		[Conditional("DEBUG")]
		public static void ReadAlternateContentElement(XmlPartManagerBase partManager)
		{
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				string attributeName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}
		
		public static void WriteAlternateContentElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(AlternateContent, _NamespacePrefix);
		}
		
		// this method must be called when a new XML node has started
		public static void ReadChoiceElement(XmlPartManagerBase partManager, out string requiresValue)
		{
			// Stays null when the element has no Requires attribute; if the attribute appeared
			// twice, the last value read would win.
			requiresValue = default(string);
			
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				var attributeName = attribute.AttributeName;
				string attributeNameString = attributeName.GetStrictQualifiedName(partManager.DocumentManager);
				 
				switch (attributeNameString)
				{
					case Requires_Attribute:
						requiresValue = attribute.Value;
						break;
				}
			}
		}
		
		public static void WriteChoiceElement(XmlPartManagerBase partManager, IEnumerable<XmlNamespaceDefinitionBase> requiredNamespaces)
		{
			// Prefixes are joined with single spaces. For example, namespaces with prefixes "vt"
			// and "ig" give "vt ig", and an empty sequence gives an empty string.
			WriteChoiceElement(partManager, string.Join(" ", requiredNamespaces.Select( n => n.NamespacePrefix )));
		}
		
		public static void WriteChoiceElement(XmlPartManagerBase partManager, string requiresValue)
		{
			partManager.XmlWriteManager.WriteStartElement(Choice, _NamespacePrefix);
			
			string stringValue = requiresValue;
			partManager.XmlWriteManager.WriteAttribute(Requires_Attribute, stringValue);
		}
		
		[Conditional("DEBUG")]
		public static void ReadFallbackElement(XmlPartManagerBase partManager)
		{
			foreach (var attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				string attributeName = attribute.AttributeName.GetStrictQualifiedName(partManager.DocumentManager);
			}
		}
		
		public static void WriteFallbackElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(Fallback, _NamespacePrefix);
		}
	}
}
