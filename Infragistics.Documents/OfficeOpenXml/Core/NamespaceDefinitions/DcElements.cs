/*
 * Maps the Dublin Core elements namespace (prefix "dc") to the creator, description, subject and
 * title element names. It provides static read and write helpers for each, all routed through the
 * string element routines of XmlNamespaceDefinitionBase. The single Instance is declared on the
 * core properties root by CoreProperties.WriteCorePropertiesElement.
 */
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	internal sealed class DcElements : XmlNamespaceDefinitionBase
	{
		#region Public and Protected members

		#region Public

		#region Namespace
		private const string Namespace = "http://purl.org/dc/elements/1.1/";
		#endregion // Namespace

		#region Namespace Prefix
		private const string _NamespacePrefix = "dc";
		#endregion Namespace Prefix


		public const string creator = Namespace + "creator";
		public const string description = Namespace + "description";
		public const string subject = Namespace + "subject";
		public const string title = Namespace + "title";

		#endregion // Public
		#region Protected

		#endregion // Protected

		#endregion // Public and Protected members
		#region Internal and Private members

		#region Internal

		#endregion // Internal
		#region Private

		#region Constructor
		private DcElements()
		{
		}
		#endregion // Constructor

		#endregion // Private

		#endregion // Internal and Private members

		#region Method Overrides

		/// <summary>
		/// Returns the same URI whatever the conformance class.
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

		public static readonly DcElements Instance = new DcElements();
		#region Read/Write Elements

		/// <summary>
		/// Creator uses PreserveSpaceMode.None. Surrounding whitespace is trimmed on read unless
		/// xml:space="preserve" is present, and the writer adds the space-preserve attribute
		/// whenever the value begins or ends with whitespace.
		/// </summary>
		public static void ReadCreatorElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, creator, out value, PreserveSpaceMode.None);
		}

		public static void WriteCreatorElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, creator, _NamespacePrefix, value, null, PreserveSpaceMode.None);
		}

		/// <summary>
		/// Description, subject and title use HonorBoth: text is read untrimmed and written without
		/// a space-preserve attribute.
		/// </summary>
		public static void ReadDescriptionElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, description, out value, PreserveSpaceMode.HonorBoth);
		}

		public static void WriteDescriptionElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, description, _NamespacePrefix, value, null, PreserveSpaceMode.HonorBoth);
		}

		public static void ReadSubjectElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, subject, out value, PreserveSpaceMode.HonorBoth);
		}

		public static void WriteSubjectElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, subject, _NamespacePrefix, value, null, PreserveSpaceMode.HonorBoth);
		}

		public static void ReadTitleElement(XmlPartManagerBase partManager, out string value)
		{
			XmlNamespaceDefinitionBase.ReadXmlStringElement(partManager, title, out value, PreserveSpaceMode.HonorBoth);
		}

		public static void WriteTitleElement(XmlPartManagerBase partManager, string value)
		{
			XmlNamespaceDefinitionBase.WriteXmlStringElement(partManager, title, _NamespacePrefix, value, null, PreserveSpaceMode.HonorBoth);
		}

		#endregion // Read/Write Elements

		#endregion // Methods

	}
}
