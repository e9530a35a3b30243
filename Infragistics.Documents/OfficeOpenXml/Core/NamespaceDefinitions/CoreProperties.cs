/*
 * Maps the package core-properties vocabulary (prefix "cp") to element names and supplies static
 * read and write helpers for its text elements, which hand off to the shared string routines in
 * XmlNamespaceDefinitionBase. Each reader works on the element that the part manager's read
 * manager is positioned on. Each writer opens an element through the write manager and writes its
 * text without ending it. WriteCorePropertiesElement opens the root and declares this namespace
 * along with the Dublin Core, DCMI type and XML Schema instance namespaces, so child elements
 * written after it can use those prefixes.
 */
using System.Diagnostics;
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	internal sealed class CoreProperties : XmlNamespaceDefinitionBase
	{
		#region Public and Protected members

		#region Public

		#region Namespace
		private const string Namespace = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
		#endregion // Namespace

		#region Namespace Prefix
		private const string _NamespacePrefix = "cp";
		#endregion Namespace Prefix


		/// <summary>
		/// Element names are the namespace URI, a slash and the local name; GetLocalName recovers
		/// the local part by taking the text after the last slash, so this constant gives
		/// "category".
		/// </summary>
		public const string category = Namespace + "/" + "category";
		public const string contentStatus = Namespace + "/" + "contentStatus";
		public const string coreProperties = Namespace + "/" + "coreProperties";
		public const string keywords = Namespace + "/" + "keywords";
		public const string lastModifiedBy = Namespace + "/" + "lastModifiedBy";
		public const string revision = Namespace + "/" + "revision";
		public const string version = Namespace + "/" + "version";

		#endregion // Public
		#region Protected

		#endregion // Protected

		#endregion // Public and Protected members
		#region Internal and Private members

		#region Internal

		#endregion // Internal
		#region Private

		#region Constructor
		private CoreProperties()
		{
		}
		#endregion // Constructor

		#endregion // Private

		#endregion // Internal and Private members

		#region Method Overrides

		/// <summary>
		/// Both conformance classes, and any other value, return the same URI, so strict and
		/// transitional documents share this namespace.
		/// </summary>
		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
				case ST_ConformanceClass.transitional:
					return Namespace;
				default:
					return Namespace;
			}
		}

		public override string NamespacePrefix
		{
			get { return _NamespacePrefix; }
		}

		#endregion // Method Overrides
		#region Methods

		/// <summary>
		/// The only instance, since the constructor is private; WriteCorePropertiesElement passes
		/// it to WriteNamespaceDeclaration.
		/// </summary>
		public static readonly CoreProperties Instance = new CoreProperties();

		#region Read/Write Elements

		/// <summary>
		/// Category and content status keep leading and trailing whitespace in both directions:
		/// with HonorBoth the reader never trims and the writer never adds a space-preserve
		/// attribute.
		/// </summary>
		public static void ReadCategoryElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, category, out value, PreserveSpaceMode.HonorBoth);
		}

		public static void WriteCategoryElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, category, _NamespacePrefix, value, null, PreserveSpaceMode.HonorBoth);
		}

		public static void ReadContentStatusElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, contentStatus, out value, PreserveSpaceMode.HonorBoth);
		}

		public static void WriteContentStatusElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, contentStatus, _NamespacePrefix, value, null, PreserveSpaceMode.HonorBoth);
		}

		/// <summary>
		/// Calls to this method are removed from builds without the DEBUG symbol. It only walks the
		/// root's attributes and passes each one to AssertUnknownAttributeAllowed, so it reads no
		/// values.
		/// </summary>
		[Conditional("DEBUG")]
		public static void ReadCorePropertiesElement(XmlPartManagerBase partManager)
		{
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}
		}

		/// <summary>
		/// Opens the root element and declares five namespaces on it. No end element is written
		/// here, so the property children and the closing of the root are left to later calls.
		/// </summary>
		public static void WriteCorePropertiesElement(XmlPartManagerBase partManager)
		{
			partManager.XmlWriteManager.WriteStartElement(coreProperties, _NamespacePrefix);
			ST_ConformanceClass conformance1 = partManager.DocumentManager.Conformance;
			partManager.XmlWriteManager.WriteNamespaceDeclaration(CoreProperties.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(DcElements.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(DcTerms.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(DcDcmiType.Instance, false);
			partManager.XmlWriteManager.WriteNamespaceDeclaration(XmlSchemaInstance.Instance, false);
		}

		/// <summary>
		/// Unlike the string helpers, this keeps the element text exactly as read, with no trimming
		/// and no xml:space handling. langValue stays null when no xml:lang attribute is present,
		/// and any other attribute only goes to AssertUnknownAttributeAllowed.
		/// </summary>
		public static void ReadKeywordsElement(XmlPartManagerBase partManager, out string langValue, out string value)
		{
			langValue = null;
			foreach (AttributeValue attribute in partManager.XmlReadManager.CurrentElementAttributes)
			{
				QualifiedNameInfo qualifiedName = attribute.AttributeName;
				string strictQualifiedName1 = qualifiedName.GetStrictQualifiedName(partManager.DocumentManager);

				switch (strictQualifiedName1)
				{
					case "http://www.w3.org/XML/1998/namespace/lang":
						langValue = attribute.Value;
						break;

					default:
						XmlNamespaceDefinitionBase.AssertUnknownAttributeAllowed(partManager, attribute);
						break;
				}
			}

			value = partManager.XmlReadManager.CurrentElementValue;
		}

		public static void WriteKeywordsElement(XmlPartManagerBase partManager, string langValue, string value)
		{
			partManager.XmlWriteManager.WriteStartElement(keywords, _NamespacePrefix);
			string text1 = langValue;
			partManager.XmlWriteManager.WriteAttribute("http://www.w3.org/XML/1998/namespace/lang", text1);
			partManager.XmlWriteManager.WriteValue(value);
		}

		/// <summary>
		/// Last modified by, revision and version use PreserveSpaceMode.None. The reader trims XML
		/// whitespace from both ends unless the element carries xml:space="preserve", and the
		/// writer adds the space-preserve attribute when the value starts or ends with whitespace.
		/// </summary>
		public static void ReadLastModifiedByElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, lastModifiedBy, out value, PreserveSpaceMode.None);
		}

		public static void WriteLastModifiedByElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, lastModifiedBy, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}

		public static void ReadRevisionElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, revision, out value, PreserveSpaceMode.None);
		}

		public static void WriteRevisionElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, revision, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}

		public static void ReadVersionElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, version, out value, PreserveSpaceMode.None);
		}

		public static void WriteVersionElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, version, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}

		#endregion // Read/Write Elements

		#endregion // Methods

	}
}
