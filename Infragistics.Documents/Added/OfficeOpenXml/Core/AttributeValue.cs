using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// An attribute of an element: its qualified name and its value as written in the XML.
	/// </summary>
	internal struct AttributeValue
	{
		#region Constructor

		public AttributeValue(string prefix, string namespaceURI, string localName, string value)
		{
			// Prefix, namespace URI and local name are kept together as one name.
			this.AttributeName = new QualifiedNameInfo(prefix, namespaceURI, localName);
			this.Value = value;
		}

		#endregion Constructor

		#region Member Variables

		public readonly QualifiedNameInfo AttributeName;
		/// <summary>
		/// The text as read, not converted to any type.
		/// </summary>
		public readonly string Value;

		#endregion Member Variables
	}

	/// <summary>
	/// The attributes of the element being read.
	/// </summary>
	internal class AttributeValueCollection : List<AttributeValue>
	{
	}
}
