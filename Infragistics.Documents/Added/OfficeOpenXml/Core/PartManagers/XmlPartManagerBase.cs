using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Manages a part that holds XML.
	/// </summary>
	/// <remarks>
	/// Loading reads the part with an <see cref="XmlReadManager"/>, which calls the callbacks registered for each element
	/// (by its strict qualified name) and hands elements without callbacks to <see cref="GetUnknownElementAction"/>; unknown
	/// elements cached that way are kept in <see cref="UnknownStructures"/> and <see cref="UnknownXml"/> so that they can be
	/// written back. Saving writes the part with an <see cref="XmlWriteManager"/> through <see cref="SaveCore"/>.
	/// </remarks>
	internal abstract class XmlPartManagerBase : PartManagerBase
	{
		#region Member Variables

		private ContextStack _contextStack = new ContextStack();
		private Dictionary<string, ElementLoadCallbacks> _elementLoadCallbacks = new Dictionary<string, ElementLoadCallbacks>();
		private List<UnknownStructure> _unknownStructures = new List<UnknownStructure>();
		private List<string> _unknownXml = new List<string>();
		private XmlReadManager _xmlReadManager;
		private XmlWriteManager _xmlWriteManager;

		#endregion Member Variables

		#region Methods

		#region Load/Save

		/// <summary>
		/// Creates the reader of the part's XML.
		/// </summary>
		protected virtual XmlReader CreateXmlReader()
		{
			// DTDs are ignored rather than prohibited, so a part with a DOCTYPE still loads
			// instead of throwing as with the default DtdProcessing.Prohibit. Its declarations are
			// not processed.
			return XmlReader.Create(this.PartStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore });
		}

		/// <summary>
		/// Reads the part, calling the registered element callbacks, and returns the innermost object on the
		/// <see cref="ContextStack"/> (what a subclass pushed before loading, or null).
		/// </summary>
		public override object Load()
		{
			using (XmlReader reader = this.CreateXmlReader())
			{
				// The read manager is replaced on every load and kept after the reader is
				// disposed.
				_xmlReadManager = new XmlReadManager(this, reader);

				// MoveToContent skips the declaration, comments and whitespace. If anything other
				// than an element is found there, no callbacks run and Load returns the stack's
				// current object.
				if (reader.MoveToContent() == XmlNodeType.Element)
					_xmlReadManager.LoadChildElements();
			}

			return _contextStack.Current;
		}

		/// <summary>
		/// Writes the XML declaration, then the part's content through <see cref="SaveCore"/>.
		/// </summary>
		public override void Save(object context)
		{
			// UTF8Encoding(false) writes no byte order mark at the start of the part.
			XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };

			using (XmlWriter writer = XmlWriter.Create(this.PartStream, settings))
			{
				_xmlWriteManager = new XmlWriteManager(this, writer);

				// True writes standalone="yes" in the XML declaration.
				writer.WriteStartDocument(true);
				this.SaveCore(context);
				// WriteEndDocument closes any elements SaveCore left open, such as those from
				// start-only write helpers.
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Writes <paramref name="context"/> as the part's root element with <see cref="XmlWriteManager"/>.
		/// </summary>
		protected abstract void SaveCore(object context);

		/// <summary>
		/// Every field holding per-load or per-save state is replaced here. A new field of that
		/// kind must be reset too, or the clone and its prototype would share it.
		/// </summary>
		protected override void OnClonedForSerialization()
		{
			// The element callbacks are shared with the prototype; what is read or written belongs to the clone.
			_contextStack = new ContextStack();
			_unknownStructures = new List<UnknownStructure>();
			_unknownXml = new List<string>();
			_xmlReadManager = null;
			_xmlWriteManager = null;
		}

		#endregion Load/Save

		#region Element callbacks

		public ElementLoadCallbacks GetElementLoadCallbacks(string strictElementName)
		{
			ElementLoadCallbacks callbacks;
			// An unregistered name leaves the default, empty pair. A null name makes the
			// dictionary throw ArgumentNullException.
			_elementLoadCallbacks.TryGetValue(strictElementName, out callbacks);
			return callbacks;
		}

		public ElementLoadCallbacks GetElementLoadCallbacks(QualifiedNameInfo elementName)
		{
			// Registration is keyed by strict qualified name, so the name read is converted with
			// the document manager before the lookup.
			return this.GetElementLoadCallbacks(elementName.GetStrictQualifiedName(this.DocumentManager));
		}

		/// <summary>
		/// Registers the callbacks of the element with the strict qualified name <paramref name="strictElementName"/>.
		/// </summary>
		public void RegisterOnElementLoadedCallback(string strictElementName, Action<XmlPartManagerBase> onElementLoaded, Action<XmlPartManagerBase> onChildrenLoaded = null)
		{
			// Registering a name again replaces the earlier callbacks; it does not chain them.
			_elementLoadCallbacks[strictElementName] = new ElementLoadCallbacks(onElementLoaded, onChildrenLoaded);
		}

		/// <summary>
		/// Returns true if the children of the element are loaded; false skips them.
		/// </summary>
		public virtual bool ShouldLoadChildren(string strictElementName)
		{
			return true;
		}

		/// <summary>
		/// Returns true if an mc:Choice is loaded: when every namespace prefix it requires names a namespace the document manager knows.
		/// </summary>
		public virtual bool ShouldLoadAlternateContentChoice(string requires)
		{
			// A choice without a requires value, whether null or empty, is always loaded.
			if (string.IsNullOrEmpty(requires))
				return true;

			// requires is a space-separated list of prefixes, and all of them must pass. For
			// example, "p q" loads only if both p and q resolve to recognized namespaces.
			foreach (string prefix in requires.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// Prefixes resolve in the scope of the reader's current position, so this is only
				// meaningful during Load. _xmlReadManager is null before the first Load and after
				// cloning.
				string namespaceUri = _xmlReadManager.LookupNamespace(prefix);
				if (namespaceUri == null || this.DocumentManager.IsNamespaceRecognized(namespaceUri) == false)
					return false;
			}

			return true;
		}

		#endregion Element callbacks

		#region Unknown elements

		/// <summary>
		/// Returns what is done with an element that has no callbacks: by default it is kept as an <see cref="UnknownStructure"/>.
		/// </summary>
		public virtual UnknownElementAction GetUnknownElementAction(string strictElementName)
		{
			return UnknownElementAction.CacheStructure;
		}

		/// <summary>
		/// Called for each element of an unknown structure once it and its children are loaded.
		/// </summary>
		public virtual void OnUnknownStructureElementAndChildrenLoaded(UnknownElementCache element)
		{
		}

		/// <summary>
		/// Kept in load order. An override that does not call the base keeps the structure out of
		/// UnknownStructures.
		/// </summary>
		public virtual void OnUnknownStructureLoaded(UnknownStructure unknownStructure)
		{
			_unknownStructures.Add(unknownStructure);
		}

		/// <summary>
		/// Kept in load order. An override that does not call the base keeps the XML out of
		/// UnknownXml.
		/// </summary>
		public virtual void OnUnknownXmlLoaded(string unknownXml)
		{
			_unknownXml.Add(unknownXml);
		}

		/// <summary>
		/// Called for each element of an unknown structure being written back; a part manager may write it (or its start) from its own data instead.
		/// </summary>
		public virtual OverwriteRoundTripDataResult TryOverwriteRoundTripData(UnknownElementCache element, Stack<UnknownElementCache> ancestors)
		{
			// By default nothing is written in its place, so every element goes back exactly as
			// loaded.
			return OverwriteRoundTripDataResult.None;
		}

		#endregion Unknown elements

		#endregion Methods

		#region Properties

		/// <summary>
		/// Cloning replaces the stack instead of clearing it, so a reference taken before cloning
		/// stays on the prototype's stack.
		/// </summary>
		public ContextStack ContextStack
		{
			get { return _contextStack; }
		}

		/// <summary>
		/// The unknown elements kept as structures while loading, in document order (written back with <see cref="Core.XmlWriteManager.WriteUnknownStructure"/>).
		/// </summary>
		public List<UnknownStructure> UnknownStructures
		{
			get { return _unknownStructures; }
		}

		/// <summary>
		/// The outer XML of the unknown elements kept as XML while loading (written back with <see cref="Core.XmlWriteManager.WriteRawXml"/>).
		/// </summary>
		public List<string> UnknownXml
		{
			get { return _unknownXml; }
		}

		/// <summary>
		/// Null until the first Load, replaced on each Load and reset to null by cloning.
		/// </summary>
		public XmlReadManager XmlReadManager
		{
			get { return _xmlReadManager; }
		}

		/// <summary>
		/// Null until the first Save, replaced on each Save and reset to null by cloning.
		/// </summary>
		public XmlWriteManager XmlWriteManager
		{
			get { return _xmlWriteManager; }
		}

		#endregion Properties
	}
}
