/*
 * Describes the DCMI type namespace with its fixed URI and the "dcmitype" prefix, and exposes one
 * shared instance. It defines no element names or helpers of its own;
 * CoreProperties.WriteCorePropertiesElement declares it on the core properties root.
 */
using Infragistics.Documents;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions
{
	internal sealed class DcDcmiType : XmlNamespaceDefinitionBase
	{
		#region Public and Protected members

		#region Public

		#region Namespace
		private const string Namespace = "http://purl.org/dc/dcmitype/";
		#endregion // Namespace

		#region Namespace Prefix
		private const string _NamespacePrefix = "dcmitype";
		#endregion Namespace Prefix



		#endregion // Public
		#region Protected

		#endregion // Protected

		#endregion // Public and Protected members
		#region Internal and Private members

		#region Internal

		#endregion // Internal
		#region Private

		#region Constructor
		private DcDcmiType()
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

		/// <summary>
		/// The only instance, since the constructor is private.
		/// </summary>
		public static readonly DcDcmiType Instance = new DcDcmiType();
		#endregion // Methods

	}
}
