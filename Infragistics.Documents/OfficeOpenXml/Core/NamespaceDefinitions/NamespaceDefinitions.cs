/*
 * Defines singleton namespace definitions for the standard xml and xsi prefixes. Each class fixes
 * one namespace URI and one prefix and exposes them through the XmlNamespaceDefinitionBase
 * overrides, so a document manager can register them by URI. XmlNamespace also publishes full
 * attribute names built from its URI and writes the xml:space="preserve" attribute.
 */
using Infragistics.Documents.Core;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	#region XmlNamespace

	internal sealed class XmlNamespace : XmlNamespaceDefinitionBase
	{
		#region Constants

		private const string Namespace = "http://www.w3.org/XML/1998/namespace";

		private const string _NamespacePrefix = "xml";

		/// <summary>
		/// Each full name is the namespace URI followed by "/" and the local name, so it can be
		/// matched as one string against a combined namespace-and-name value.
		/// </summary>
		public const string lang = (XmlNamespace.Namespace + "/lang");

		public const string space = (XmlNamespace.Namespace + "/space");

		#endregion // Constants

		#region Singleton

		/// <summary>
		/// The constructor is private, so this field is the only instance and registration always
		/// stores the same object.
		/// </summary>
		public static readonly XmlNamespace Instance = new XmlNamespace();

		private XmlNamespace()
		{
		}

		#endregion // Singleton

		#region Methods

		#region Public Methods

		#region Overrides

		public override string GetNamespaceUri(ST_ConformanceClass conformance)
		{
			// Strict, transitional and any other value all return the same URI, so a manager that
			// registers this definition under both conformance keys stores it under one key.
			switch (conformance)
			{
				case ST_ConformanceClass.strict:
				case ST_ConformanceClass.transitional:
					return Namespace;
				default:
					return Namespace;
			}
		}

		#endregion // Overrides

		#endregion // Public Methods

		#endregion // Methods

		#region Properties

		#region Public Properties

		#region Overrides

		public override string NamespacePrefix
		{
			get
			{
				return _NamespacePrefix;
			}
		}

		#endregion // Overrides

		#endregion // Public Properties

		#endregion // Properties

		#region Static Methods

		public static void WriteSpacePreserveAttribute(XmlWriteManager writeManager)
		{
			// The attribute is written with the fixed prefix, the local name "space" and this
			// class's URI, so the prefix and namespace stay paired.
			writeManager.WriteAttribute(_NamespacePrefix, "space", Namespace, "preserve");
		}

		#endregion // Static Methods
	}

	#endregion // XmlNamespace

	#region XmlSchemaInstance

	internal sealed class XmlSchemaInstance : XmlNamespaceDefinitionBase
	{
		#region Constants

		private const string Namespace = "http://www.w3.org/2001/XMLSchema-instance";

		private const string _NamespacePrefix = "xsi";

		/// <summary>
		/// The namespace URI followed by "/type", in the same form as the XmlNamespace constants.
		/// </summary>
		public const string type = (XmlSchemaInstance.Namespace + "/type");

		#endregion // Constants

		#region Singleton

		public static readonly XmlSchemaInstance Instance = new XmlSchemaInstance();

		private XmlSchemaInstance()
		{
		}

		#endregion // Singleton

		#region Methods

		#region Public Methods

		#region Overrides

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

		#endregion // Overrides

		#endregion // Public Methods

		#endregion // Methods

		#region Properties

		#region Public Properties

		#region Overrides

		public override string NamespacePrefix
		{
			get
			{
				return _NamespacePrefix;
			}
		}

		#endregion // Overrides

		#endregion // Public Properties

		#endregion // Properties
	}

	#endregion // XmlSchemaInstance
}
