using System;
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// Encapsulates information about a qualified name of an XML construct.
	/// </summary>
	internal struct QualifiedNameInfo
	{
		#region Constructor
		public QualifiedNameInfo( string prefix, string namespaceURI, string localName )
		{
			// An empty prefix is stored as null, so ToString writes the bare local name instead of
			// ":name".
			if ( prefix == String.Empty )
				prefix = null;

			this.Prefix = prefix;
			this.NamespaceURI = namespaceURI;
			this.LocalName = localName;
		}
		#endregion Constructor

		#region Member Variables

		public readonly string Prefix;
		public readonly string NamespaceURI;
		public readonly string LocalName;

		/// <summary>
		/// There is one cache per thread, so no locking is needed. It must be created lazily,
		/// because a ThreadStatic initializer would run on only one thread.
		/// </summary>
		[ThreadStatic]
		private static Dictionary<ValueTuple<string, string>, string> _cachedQualifiedNames;

		#endregion Member Variables

		#region Methods

		#region Public Methods

		#region ToString
		public override string ToString()
		{
			string prefix = this.Prefix;
			string localName = this.LocalName;

			if ( prefix == null )
				return localName;

			return prefix + ":" + localName;
		} 
		#endregion ToString

		#endregion Public Methods

		#region Private Methods

		#region CreateQualifiedName

		/// <summary>
		/// Creates a fully qualified name given a namespace uri and a local name.
		/// </summary>
		/// <param name="namespaceUri">Namespace uri. Can be null.</param>
		/// <param name="localName">Local name.</param>
		/// <returns>Fully qualified name.</returns>
		private static string CreateQualifiedName(string namespaceUri, string localName)
		{
			// For a null or empty namespace the local name is returned unchanged and nothing is
			// cached.
			if (string.IsNullOrEmpty(namespaceUri))
				return localName;

			if (_cachedQualifiedNames == null)
				_cachedQualifiedNames = new Dictionary<ValueTuple<string, string>, string>();

			// The key holds the namespace before any '/' is appended. So "ns" and "ns/" are cached
			// separately, but both give "ns/name" for local name "name".
			ValueTuple<string, string> nameKey = ValueTuple.Create(namespaceUri, localName);
			string result;
			if (!_cachedQualifiedNames.TryGetValue(nameKey, out result))
			{
				// Add a trailing '/' to the namespace uri, i.e. convert:
				//   http://schemas.openxmlformats.org/officeDocument/2006/relationships
				// to:
				//   http://schemas.openxmlformats.org/officeDocument/2006/relationships/
				if (namespaceUri[namespaceUri.Length - 1] != '/')
					namespaceUri += '/';

				// generate the fully qualified name
				_cachedQualifiedNames[nameKey] = result = namespaceUri + localName;
			}

			return result;
		}

		#endregion CreateQualifiedName

		#endregion Private Methods

		#endregion Methods

		#region Properties

		#region GetStrictQualifiedName

		/// <summary>
		/// Returns the string that represents the node name with strict conformance.
		/// </summary>
		/// <param name="documentManager">The document manager that will return the uri for the strict conforming 
		/// namespace, if the document is in strict mode and if one is appropriate</param>
		/// <returns>A qualified name for an OOXML package node, in strict form.</returns>
		public string GetStrictQualifiedName( OfficeDocumentManager documentManager )
		{
			if ( this.NamespaceURI == null )
				return this.LocalName;

			// Without a document manager the namespace is used as given, with no strict
			// resolution.
			if ( documentManager == null )
				return CreateQualifiedName( this.NamespaceURI, this.LocalName );

			return CreateQualifiedName( documentManager.ResolveStrictNamespaceUri( this.NamespaceURI ), this.LocalName );
		} 

		#endregion GetStrictQualifiedName

		#region ToCurrentConformance

		/// <summary>
		/// Creates a new instance of <see cref="QualifiedNameInfo"/> with the qualified name
		/// converted to the conformance level of the document.
		/// </summary>
		/// <param name="documentManager">The document manager used to resolve the namespace uri. Can be null.</param>
		/// <returns>The converted qualified name, or this instance if no conversion applies.</returns>
		public QualifiedNameInfo ToCurrentConformance( OfficeDocumentManager documentManager )
		{
			// no namespace
			if ( this.NamespaceURI == null )
				return this;

			// no document manager - so just leave as is
			if ( documentManager == null )
				return this;

			// The prefix is kept; only the namespace URI is replaced by the resolved one.
			return new QualifiedNameInfo( this.Prefix, documentManager.ResolveStrictNamespaceUri( this.NamespaceURI ), this.LocalName );
		} 
		#endregion ToCurrentConformance

		#region IsEmpty

		/// <summary>
		/// Returns a boolean value indicating whether the qualified name is empty.
		/// </summary>
		public bool IsEmpty { get { return this.LocalName == null; } }

		#endregion IsEmpty

		#endregion Properties

		#region Constants

		/// <summary>
		/// Same as default(QualifiedNameInfo): all fields are null, so IsEmpty is true.
		/// </summary>
		public static readonly QualifiedNameInfo Empty = new QualifiedNameInfo();

		#endregion //Constants
	}
}
