using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// Stores a cache of an unknown element.
	/// </summary>
	[DebuggerDisplay( "UnknownElementCache: {_elementName}" )]
	internal class UnknownElementCache
	{
		#region Constructor
		/// <summary>
		/// The value is stored as given, including null. The attribute and child lists are not
		/// created until first read.
		/// </summary>
		public UnknownElementCache( QualifiedNameInfo elementName, string value )
		{
			_elementName = elementName;
			_value = value;
		}
		#endregion Constructor

		#region Member Variables

		private List<AttributeValue> _attributes;
		private List<UnknownElementCache> _children;
		private readonly QualifiedNameInfo _elementName;
		private object _roundTripTag;
		string _value; 

		#endregion Member Variables

		#region Methods

		#region Public Methods

		#region GetAttribute

		/// <summary>
		/// Names are compared after resolving each one through documentManager, not as stored. The
		/// first match wins, and null means no match. Reading Attributes here creates the empty
		/// list.
		/// </summary>
		public AttributeValue? GetAttribute( string strictAttributeName, OfficeDocumentManager documentManager )
		{
			foreach ( AttributeValue attribute in this.Attributes )
			{
				QualifiedNameInfo attributeName = attribute.AttributeName;

				if ( attributeName.GetStrictQualifiedName( documentManager ) == strictAttributeName )
					return attribute;
			}

			return null;
		}
		#endregion GetAttribute

		#region GetChild

		public UnknownElementCache GetChild( string strictElementName, OfficeDocumentManager documentManager )
		{
			// Searches direct children only and returns null when none match. Reading Children
			// creates the empty list.
			return this.Children.FirstOrDefault( e => e.ElementName.GetStrictQualifiedName( documentManager ) == strictElementName );
		}
		#endregion GetChild

		#region GetChildren

		public IEnumerable<UnknownElementCache> GetChildren( string strictElementName, OfficeDocumentManager documentManager )
		{
			// The filter is deferred. It sees Children as they are when enumerated, and changing
			// that list during enumeration throws.
			return this.Children.Where( e => e.ElementName.GetStrictQualifiedName( documentManager ) == strictElementName );  
		}
		#endregion GetChildren

		#region GetDescendants

		/// <summary>
		/// Depth-first and pre-order: a match is yielded before matches inside it, and matching
		/// children are searched too. Each level nests another iterator, so deep trees cost more
		/// per item.
		/// </summary>
		public IEnumerable<UnknownElementCache> GetDescendants( string strictElementName, OfficeDocumentManager documentManager )
		{
			foreach ( UnknownElementCache child in this.Children )
			{
				if ( child.ElementName.GetStrictQualifiedName( documentManager ) == strictElementName )
					yield return child;

				foreach ( UnknownElementCache descendant in child.GetDescendants( strictElementName, documentManager ) )
					yield return descendant;
			}
		}
		#endregion GetDescendants

		#endregion Public Methods

		#endregion Methods

		#region Properties

		#region Attributes

		/// <summary>
		/// Returns the attributes of the element.
		/// </summary>
		public List<AttributeValue> Attributes
		{
			get
			{
				// Created lazily so elements without attributes allocate nothing. Use
				// HasAttributes to test without creating the list.
				if ( _attributes == null )
					_attributes = new List<AttributeValue>();

				return _attributes;
			}
		} 
		#endregion Attributes

		#region HasAttributes
		/// <summary>
		/// Returns true if there are attributes on the element.
		/// </summary>
		public bool HasAttributes
		{
			get
			{
				// Reads the field rather than the property, so testing never allocates the list.
				return _attributes != null && _attributes.Count > 0;
			}
		} 
		#endregion HasAttributes

		#region Children
		/// <summary>
		/// Returns the child portion of the cache for the element.
		/// </summary>
		public List<UnknownElementCache> Children
		{
			get
			{
				// Created lazily so leaf elements allocate nothing. Use HasChildren to test
				// without creating the list.
				if ( _children == null )
					_children = new List<UnknownElementCache>();

				return _children;
			}
		}  
		#endregion Children

		#region HasChildren
		/// <summary>
		/// Returns true if the cached element has children.
		/// </summary>
		public bool HasChildren
		{
			get
			{
				// Reads the field rather than the property, so testing never allocates the list.
				return _children != null && _children.Count > 0;
			}
		} 
		#endregion HasChildren

		#region ElementName
		/// <summary>
		/// Returns the element name for this element.
		/// </summary>
		public QualifiedNameInfo ElementName
		{
			get { return _elementName; }
		} 
		#endregion ElementName

		#region RoundTripTag

		/// <summary>
		/// Gets or sets an application defined object that may be used to aid in the management of the elements that are contained in this UnknownElementCache.
		/// </summary>
		public object RoundTripTag
		{
			get { return _roundTripTag; }
			set { _roundTripTag = value; }
		}

		#endregion RoundTripTag

		#region Value
		/// <summary>
		/// Gets or sets the value for the element.
		/// </summary>
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}
		#endregion Value

		#endregion Properties

	}
}
