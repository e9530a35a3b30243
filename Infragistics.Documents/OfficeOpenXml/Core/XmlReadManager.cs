using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	/// <summary>
	/// Walks one part's XML with a forward-only XmlReader and dispatches the part manager's element
	/// callbacks. While a callback runs, CurrentElementName, CurrentElementIndex,
	/// CurrentElementAttributes and CurrentElementValue describe the element being reported.
	/// </summary>
	internal class XmlReadManager
	{
		#region Private Struct ElementContext

		/// <summary>
		/// Holds state for one open element while it and its descendants load. The context-stack
		/// snapshot lets PopElementContext undo whatever that element's callbacks pushed.
		/// </summary>
		private struct ElementContext
		{
			#region Member Variables

			public readonly int OriginalContextStackCount;
			public readonly Object OriginalContextStackCurrent;

			private HashSet<string> _ignorableNamespaces;
			public bool UseFastLoading;

			#endregion // Member Variables

			#region Constructor

			public ElementContext(XmlReadManager manager)
			{
				this.OriginalContextStackCount = manager._partManager.ContextStack.Count;
				this.OriginalContextStackCurrent = manager._partManager.ContextStack.Current;

				this.UseFastLoading = false;
				_ignorableNamespaces = null;
			}

			#endregion // Constructor

			#region Public Methods

			public bool ContainsIgnorableNamespace(string namespaceUri)
			{
				return _ignorableNamespaces != null && _ignorableNamespaces.Contains(namespaceUri);
			}

			#endregion // Public Methods

			#region Public Properties

			/// <summary>
			/// The set is created on first access. Because this mutates the struct, it must be
			/// reached through the array element (_elementContexts[i]) and not through a copy, or
			/// the new set is lost.
			/// </summary>
			public HashSet<string> IgnorableNamespaces
			{
				get
				{
					if(_ignorableNamespaces == null)
						_ignorableNamespaces = new HashSet<string>();

					return _ignorableNamespaces;
				}
			}

			#endregion // Public Properties
		}

		#endregion // Private Struct ElementContext

		#region Private AlternateContentStatus Enum

		/// <summary>
		/// Tracks progress through one mc:AlternateContent. It stays pending until a Choice or the
		/// Fallback is accepted, and after that every further Choice or Fallback sibling is
		/// skipped.
		/// </summary>
		private enum AlternateContentStatus
		{
			NotInAlternateContent,
			InAlternateContentPendingAcceptableChoice,
			InAlternateContentChoiceAccepted
		}
		#endregion // Private AlternateContentStatus Enum

		#region Private AlternateContentChoiceContext Class

		private class AlternateContentChoiceContext
		{
			public bool IsUnsupported;
		} 
		#endregion // Private AlternateContentChoiceContext Class

		#region Member Variables

		private readonly Stack<AlternateContentChoiceContext> _alternateContentChoiceContexts;
		private readonly AttributeValueCollection _currentElementAttributes;
		private int _currentElementContextIndex;
		private int _currentElementIndex;
		private QualifiedNameInfo _currentElementName;
		private string _currentElementValue;
		private UnknownElementCache _currentUnknownElementCache;
		/// <summary>
		/// This is indexed by nesting depth. _currentElementContextIndex is -1 while no element is
		/// open.
		/// </summary>
		private ElementContext[] _elementContexts;

		private readonly OfficeDocumentManager _documentManager;
		private readonly XmlPartManagerBase _partManager;
		private readonly XmlReader _xmlReader;

		#endregion // Member Variables

		#region Constructor

		public XmlReadManager(XmlPartManagerBase partManager, XmlReader xmlReader)
		{
			_alternateContentChoiceContexts = new Stack<AlternateContentChoiceContext>();
			_currentElementAttributes = new AttributeValueCollection();
			_currentElementContextIndex = -1;
			_elementContexts = new ElementContext[16];

			_documentManager = partManager.DocumentManager;
			_partManager = partManager;
			_xmlReader = xmlReader;
		}

		#endregion // Constructor

		#region Public Methods

		/// <summary>
		/// An mc:Ignorable declared on the current element or on any open ancestor applies, so
		/// every level from the root up is checked.
		/// </summary>
		public bool CanNamespaceBeIgnored(string namespaceUri)
		{
			for(int i = 0; i <= _currentElementContextIndex; i++)
			{
				if(_elementContexts[i].ContainsIgnorableNamespace(namespaceUri))
					return true;
			}

			return false;
		}

		public void LoadChildElements()
		{
			this.LoadChildElementsHelper();
		}

		/// <summary>
		/// Loads siblings until the parent's end tag. alternateContentStatus is a per-call copy.
		/// Passing Pending makes this call the direct child loop of an AlternateContent, and the
		/// ref updates made by Choice or Fallback are seen only by later siblings in this same
		/// loop.
		/// </summary>
		private void LoadChildElementsHelper(int currentChildIndex = 0, AlternateContentStatus alternateContentStatus = AlternateContentStatus.NotInAlternateContent)
		{
			while(_xmlReader.NodeType != XmlNodeType.EndElement)
			{
				QualifiedNameInfo elementName = this.MoveToNextElement();

				if(elementName.IsEmpty)
					return;

				// This must come before ReadAttributesAndValue, which records mc:Ignorable into
				// the current context.
				this.PushElementContext();

				// this will be true for everything but a skipped Choice or Fallback tag within an AlternateContent tag

				bool incrementChildIndex = true;

				// this will be false when we skip an element because the reader has already
				// been moved past it

				bool postProcessElement = true;

				string strictName = elementName.GetStrictQualifiedName(_documentManager);

				switch(strictName)
				{
					case "http://schemas.openxmlformats.org/markup-compatibility/2006/AlternateContent":
						// The Choice and Fallback children receive the AlternateContent's own
						// child index.
						this.LoadAlternateContentElement(elementName, currentChildIndex);
						break;

					case "http://schemas.openxmlformats.org/markup-compatibility/2006/Choice":
						if(this.TryLoadChoiceElement(elementName, currentChildIndex, ref alternateContentStatus) == false)
						{
							incrementChildIndex = false;
							postProcessElement = false;
						}
						break;

					case "http://schemas.openxmlformats.org/markup-compatibility/2006/Fallback":
						if(this.TryLoadFallbackElement(elementName, currentChildIndex, ref alternateContentStatus) == false)
						{
							incrementChildIndex = false;
							postProcessElement = false;
						}
						break;

					default:
						if(this.TryLoadNormalElement(elementName, strictName, currentChildIndex) == false)
							postProcessElement = false;
						break;
				}

				// if we didn't skip(this would happen if reading an empty element, for example)
				// we need to read the next node ... As an example where we didn't skip is when
				// the last element was an empty element, e.g.:
				//
				//  <meta:generator value="CreativeWriter/26.0"></meta:generator>
				//
				// For Comparison, let's look at an element that didn't have child elements:
				//
				//  <meta:date>1754-13-43T78:21:17</meta:date>
				//  <meta:another_thing>some text</meta:another_thing>
				//
				// After Two passes through the LoadChildElements method, the reader will be on the
				// "another_thing" element that is text. We need to truly be an end element element
				// to know that we can just continue with the next element. The extra Read command
				// makes it so we end up at meta:another_thing element, so when we return back up
				// one level of stack and call MoveToNextElement, it just moves right to the next
				// element or "EndElement" node

				if(postProcessElement == true)
				{
					// Read returns false only at the end of input.
					if(_xmlReader.Read() == false)
						return;
				}

				// A skipped Choice or Fallback does not use up an index, so the next loaded
				// sibling gets the same one.
				if(incrementChildIndex)
					currentChildIndex++;

				// Restores the context stack and drops this element's ignorable namespaces before
				// the next sibling loads.
				this.PopElementContext();
			}
		}

		// This method assumes that we do not need to call any of the OnXXXXXXXXX methods when moving
		// to child elements and so forth. The performance penalty of unneeded OnXXXXXXXXX calls + 
		// extra code/method calls when really, we just need to loop over the element and its children
		// can be significant (e.g. Body parts of worksheets) when dealing with large documents

		private void LoadChildElementsFast()
		{
			// There is no unknown-element handling, no ShouldLoadChildren check and no Choice or
			// Fallback handling here. Descendants recurse into this method too, so fast mode
			// covers the whole subtree. Only AlternateContent goes back to the normal path.
			int currentChildIndex = 0;

			while(_xmlReader.NodeType != XmlNodeType.EndElement)
			{
				QualifiedNameInfo elementName = this.MoveToNextElement();

				if(elementName.IsEmpty)
					return;

				this.PushElementContext();

				string strictName = elementName.GetStrictQualifiedName(_documentManager);

				if(strictName == "http://schemas.openxmlformats.org/markup-compatibility/2006/AlternateContent")
					this.LoadAlternateContentElement(elementName, 0);
				else
				{
					ElementLoadCallbacks callbacks = _partManager.GetElementLoadCallbacks(strictName);

					bool isEmptyElement;
					this.ReadAttributesAndValue(elementName, false, out isEmptyElement);

					if(callbacks.OnElementLoaded != null)
					{
						_currentElementName = elementName;
						_currentElementIndex = currentChildIndex;
						callbacks.OnElementLoaded(_partManager);
					}

					// this check is needed since ReadAttributes may have advanced the reader
					// beyond the end tag for a empty element. This will be true in cases where
					// we have an element that is empty like this:
					// <p:docParts></p:docParts>

					if(isEmptyElement == false)
						this.LoadChildElementsFast();

					if(callbacks.OnChildrenLoaded != null)
					{
						_currentElementName = elementName;
						_currentElementIndex = currentChildIndex;
						callbacks.OnChildrenLoaded(_partManager);
					}
				}

				if(_xmlReader.Read() == false)
					return;

				currentChildIndex++;
				this.PopElementContext();
			}
		}

		public string LookupNamespace(string prefix)
		{
			return _xmlReader.LookupNamespace(prefix);
		}

		/// <summary>
		/// Marks only the innermost Choice being loaded, and does nothing outside a Choice. That
		/// Choice is rejected once its children finish, which leaves a later Choice or the Fallback
		/// eligible.
		/// </summary>
		public void MarkCurrentAlternateContentChoiceUnsupported()
		{
			if(_alternateContentChoiceContexts.Count == 0)
				return;

			this._alternateContentChoiceContexts.Peek().IsUnsupported = true;
		}

		/// <summary>
		/// This only takes effect when called from an OnElementLoaded callback.
		/// TryLoadNormalElement reads the flag after that callback and before loading the children.
		/// </summary>
		public void UseFastLoadingForDescendants()
		{
			_elementContexts[_currentElementContextIndex].UseFastLoading = true;
		}
		#endregion // Public Methods

		#region Private Methods

		/// <summary>
		/// Prefixes with no namespace in scope are dropped.
		/// </summary>
		private void AddIgnorableAttributes(HashSet<string> ignorableAttirbutes, params string[] ignorablePrefixes)
		{
			// while unlikely, the Excel OpenXml SDK indicates that a file could be created where
			// there could be a namespace defined at a part level, so that could be in the LookupNamespace
			// call that is inside this loop

			for(int i = 0; i < ignorablePrefixes.Length; i++)
			{
				string currentIgnorableNamespace = this.LookupNamespace(ignorablePrefixes[i]);

				if(currentIgnorableNamespace != null)
					ignorableAttirbutes.Add(currentIgnorableNamespace);
			}
		}

		/// <summary>
		/// No callbacks run for AlternateContent itself. Its children load in pending state, so the
		/// first acceptable Choice is loaded, or else the Fallback.
		/// </summary>
		private void LoadAlternateContentElement(QualifiedNameInfo elementName, int currentChildIndex)
		{
			bool isEmptyElement;
			this.ReadAttributesAndValue(elementName, false, out isEmptyElement);

			this._currentElementName = elementName;
			this._currentElementIndex = currentChildIndex;

			if(isEmptyElement == false)
				this.LoadChildElementsHelper(currentChildIndex, AlternateContentStatus.InAlternateContentPendingAcceptableChoice);
		}

		private UnknownElementCache LoadUnknownElementCache(QualifiedNameInfo elementName, out bool isEmptyElement)
		{
			// Namespace declarations are kept so the cached element can be written back with them.
			this.ReadAttributesAndValue(elementName, true, out isEmptyElement);
			UnknownElementCache currentElementCache = new UnknownElementCache(elementName, this.CurrentElementValue);

			if(this.CurrentElementAttributes.Count > 0)
				currentElementCache.Attributes.AddRange(this.CurrentElementAttributes);

			return currentElementCache;
		}

		/// <summary>
		/// Loads an element and its whole subtree into a cache. CurrentUnknownElementCache is
		/// non-null only while a callback runs. The reader is left on the element's last node, and
		/// callers Read past it.
		/// </summary>
		private UnknownElementCache LoadUnknownElementChild(QualifiedNameInfo childElementName, int currentChildIndex)
		{
			this.PushElementContext();

			bool isChildEmptyElement;
			UnknownElementCache childCache = this.LoadUnknownElementCache(childElementName, out isChildEmptyElement);

			ElementLoadCallbacks callbacks = _partManager.GetElementLoadCallbacks(childElementName);

			if(callbacks.OnElementLoaded != null)
			{
				_currentElementName = childElementName;
				_currentElementIndex = currentChildIndex;
				_currentUnknownElementCache = childCache;

				callbacks.OnElementLoaded(_partManager);
				_currentUnknownElementCache = null;
			}

			if(isChildEmptyElement == false)
			{
				bool loadChildren = _partManager.ShouldLoadChildren(childElementName.GetStrictQualifiedName(_documentManager));

				if(loadChildren)
					this.LoadUnknownElementChildren(childCache);
				else
				{
					// This stops on the element's end tag so the caller's Read moves past it.
					while(_xmlReader.NodeType != XmlNodeType.EndElement)
						_xmlReader.Skip();
				}
			}

			if(callbacks.OnChildrenLoaded != null)
			{
				_currentElementName = childElementName;
				_currentElementIndex = currentChildIndex;
				_currentUnknownElementCache = childCache;

				callbacks.OnChildrenLoaded(_partManager);
				_currentUnknownElementCache = null;
			}

			_partManager.OnUnknownStructureElementAndChildrenLoaded(childCache);

			this.PopElementContext();
			return childCache;
		}

		private void LoadUnknownElementChildren(UnknownElementCache parentElementCache)
		{
			int currentChildIndex = 0;

			while(_xmlReader.NodeType != XmlNodeType.EndElement)
			{
				QualifiedNameInfo childElementName = this.MoveToNextElement();

				if(childElementName.IsEmpty)
					return;

				parentElementCache.Children.Add(this.LoadUnknownElementChild(childElementName, currentChildIndex));

				if(_xmlReader.Read() == false)
					return;

				currentChildIndex++;
			}
		}

		/// <summary>
		/// Returns true when the element has been consumed and the reader is already past it. False
		/// means the caller should load it as a normal element.
		/// </summary>
		private bool LoadUnknownElementStructure(QualifiedNameInfo elementName, int currentChildIndex)
		{
			string strictName = elementName.GetStrictQualifiedName(_documentManager);
			UnknownElementAction unknownElementAction = _partManager.GetUnknownElementAction(strictName);

			switch(unknownElementAction)
			{
				case UnknownElementAction.Ignore:
					_xmlReader.Skip();
					return true;

				case UnknownElementAction.CacheXml:
					string unknownXml = _xmlReader.ReadOuterXml();
					_partManager.OnUnknownXmlLoaded(unknownXml);
					return true;

				case UnknownElementAction.CacheStructure:
					UnknownElementCache unknownXmlCache = this.LoadUnknownElementChild(elementName, currentChildIndex);
					UnknownStructure unknownStructure = new UnknownStructure(unknownXmlCache);
					_partManager.OnUnknownStructureLoaded(unknownStructure);
					// LoadUnknownElementChild stops on the element's last node, so this Read moves
					// past it, as Skip and ReadOuterXml do in the other branches.
					_xmlReader.Read();
					return true;

				case UnknownElementAction.LoadChildrenNormally:
					return false;

				default:
					Debug.Assert(false, "Unexpected value for UnknownElementAction");
					_xmlReader.Skip();
					return true;
			}
		}

		/// <summary>
		/// Skips comments, whitespace and XML declarations. Any other non-element node, or the end
		/// of input, gives Empty, which ends the caller's loop.
		/// </summary>
		private QualifiedNameInfo MoveToNextElement()
		{
			switch(_xmlReader.NodeType)
			{
				case XmlNodeType.Element:
					return new QualifiedNameInfo(_xmlReader.Prefix, _xmlReader.NamespaceURI, _xmlReader.LocalName);

				case XmlNodeType.Comment:
				case XmlNodeType.Whitespace:
				case XmlNodeType.XmlDeclaration:
					do
					{
						_xmlReader.Read();
					}
					while(_xmlReader.NodeType == XmlNodeType.Whitespace || _xmlReader.NodeType == XmlNodeType.XmlDeclaration || _xmlReader.NodeType == XmlNodeType.Comment);

					return this.MoveToNextElement();

				case XmlNodeType.None:
				default:
					return QualifiedNameInfo.Empty;
			}
		}

		private void PopElementContext()
		{
			_partManager.ContextStack.ClearToCountOrCurrent(
				_elementContexts[_currentElementContextIndex].OriginalContextStackCount,
				_elementContexts[_currentElementContextIndex].OriginalContextStackCurrent);

			// Resetting the slot clears the ignorable set so a later element at the same depth
			// does not inherit it.
			_elementContexts[_currentElementContextIndex] = new ElementContext();
			_currentElementContextIndex--;
		}

		private void PushElementContext()
		{
			_currentElementContextIndex++;

			// The array grows by doubling, so a 17th level turns 16 slots into 32.
			if(_elementContexts.Length <= _currentElementContextIndex)
			{
				ElementContext[] newElementContexts = new ElementContext[_elementContexts.Length * 2];
				Array.Copy(_elementContexts, newElementContexts, _elementContexts.Length);
				_elementContexts = newElementContexts;
			}

			_elementContexts[_currentElementContextIndex] = new ElementContext(this);
		}

		// This will leave the XmlReader on the position with the _last_ element in the element
		// which will be the EndElement tag or the text inside the element if present in the
		// xml text. This final position will be the end tag for an empty element and the text
		// within the element if it has no child elements.
		//
		// e.g., <p:presentation>some text</p:presentation> and <p:presentation></p:presentation>
		//
		// for detecting empty elements, we set a bool. I went back and forth between that or
		// a sentinal value but I dont' think there is a good sentinal value, and don't want
		// to return a nullable string to user code

		private void ReadAttributesAndValue(QualifiedNameInfo elementNameInfo, bool includeNamespaceDeclarations, out bool isEmptyElement)
		{
			this.CurrentElementAttributes.Clear();
			_currentElementValue = null;

			// This is captured before moving onto the attributes, because XmlReader reports
			// IsEmptyElement as false on attribute nodes.
			isEmptyElement = _xmlReader.IsEmptyElement;

			if(_xmlReader.MoveToFirstAttribute())
			{
				do
				{
					// there is no convient way narrow down the loading of namespace declarations. Altough
					// Reading element.Attributes causes the xmlns:whatever and xmlns="whatever" instances to be
					// loaded, we don't want to cache those or they will be written back out whenever we save
					// the file

					if(
						includeNamespaceDeclarations == true
						||
						_xmlReader.NamespaceURI != "http://www.w3.org/2000/xmlns/"
						||
						_xmlReader.LocalName != "xmlns" && _xmlReader.Prefix != "xmlns")
					{
						AttributeValue currentAttribute = 
							new AttributeValue(_xmlReader.Prefix, _xmlReader.NamespaceURI, _xmlReader.LocalName, _xmlReader.Value);

						// mc:Ignorable goes into the current context's set and never into
						// CurrentElementAttributes.
						if(currentAttribute.AttributeName.LocalName == "Ignorable"
							&&
							currentAttribute.AttributeName.GetStrictQualifiedName(_documentManager) == "http://schemas.openxmlformats.org/markup-compatibility/2006/Ignorable")
						{
							AddIgnorableAttributes(
								_elementContexts[_currentElementContextIndex].IgnorableNamespaces,
								currentAttribute.Value.Split(new [] {' '}, StringSplitOptions.RemoveEmptyEntries));
						}
						else
							this.CurrentElementAttributes.Add(currentAttribute);
					}
				}
				while(_xmlReader.MoveToNextAttribute());

				// Returns the reader to the element node so the following Read enters its content.
				_xmlReader.MoveToElement();
			}

			if(isEmptyElement == false && _xmlReader.Read())
			{
				// At some point we may want to standardize on using whitespace preserve, but for now
				// we typically don't have to preserve whitespace except where we know we need to. So
				// here we read any whitespace preserved text

				if(_xmlReader.NodeType == XmlNodeType.Whitespace
					&&
					elementNameInfo.LocalName == "t"
					&&
					elementNameInfo.GetStrictQualifiedName(_documentManager) == "http://purl.oclc.org/ooxml/drawingml/main/t")
				{
					_currentElementValue = _xmlReader.Value;
					return;
				}

				// This works around the fact that the XmlReader comes into elements that contain only text
				// on the Text node, not the element node itself. To know if we're in an element, we rely
				// on the value being stored

				while(_xmlReader.NodeType == XmlNodeType.Whitespace)
					_xmlReader.Read();

				if(_xmlReader.NodeType == XmlNodeType.SignificantWhitespace || _xmlReader.NodeType == XmlNodeType.Text)
				{
					// After this Read, a text-only element leaves the reader on its end tag;
					// otherwise the reader is on the first child. The value stays null when there
					// is no text.
					_currentElementValue = _xmlReader.Value;
					_xmlReader.Read();
				}
			}
		}

		/// <summary>
		/// Turns "prefix:name" into a strict qualified name using the namespaces in scope at the
		/// reader's position. Only the first ':' splits the name.
		/// </summary>
		public string ResolveRawEntityName(string name)
		{
			int colonIndex = name.IndexOf(':');

			// short circuit if the name is already strictly resolved
			if(colonIndex < 0)
				return name;

			// if present, the prefix should never be null unless someone creates
			// our part manage with a bad XmlReader. If someone does this (and we
			// can't fall back to the Current element's namespace), we can just
			// leave namespace null, and the name will never match a valid entity
			// and as such we won't try and resolve the entity at this part

			string prefix = name.Substring(0, colonIndex);
			string unqualifiedEntityName = name.Substring(colonIndex + 1);

			string namespaceUri = this.LookupNamespace(prefix);
			QualifiedNameInfo qualifiedInfo = new QualifiedNameInfo(prefix, namespaceUri, unqualifiedEntityName);

			return qualifiedInfo.GetStrictQualifiedName(_documentManager);
		}

		/// <summary>
		/// A false result means the reader is already past the Choice, so the caller neither reads
		/// again nor advances the child index.
		/// </summary>
		private bool TryLoadChoiceElement(QualifiedNameInfo elementName, int currentChildIndex, ref AlternateContentStatus alternateContentStatus)
		{
			// we only allow a call of a Choice when we're directly within an AlternateContent tag
			// handling by XmlNodeType.Element within the while loop
			if(alternateContentStatus != AlternateContentStatus.InAlternateContentPendingAcceptableChoice)
			{
				_xmlReader.Skip();
				return false;
			}

			bool isEmptyElement;
			this.ReadAttributesAndValue(elementName, false, out isEmptyElement);

			_currentElementName = elementName;
			_currentElementIndex = currentChildIndex;

			string requires;
			NamespaceDefinitions.MarkupCompatibility2006.ReadChoiceElement(_partManager, out requires);
			
			// If we should _not_ load this choice, skip through the child elements until we hit
			// the closing Choice tag. That tag will get hit in the following Read() call and then
			// we're done with this element
			if(_partManager.ShouldLoadAlternateContentChoice(requires) == false)
			{
				while(_xmlReader.NodeType == XmlNodeType.Element)
				{
					_xmlReader.Skip();

					// the XmlReader comes in on an XmlWhiteSpace element at this point everyng
					// works itself out in later read attribute calls, but for the skip we
					// need to skip again so the child elements skip correclty
					if(_xmlReader.NodeType == XmlNodeType.Whitespace)
						_xmlReader.Skip();
				}

				// Moves past the Choice's end tag.
				_xmlReader.Read();
				return false;
			}

			if(isEmptyElement == false)
			{
				// descendants may mark this choice as unsupported while its children are loaded
				this._alternateContentChoiceContexts.Push(new AlternateContentChoiceContext());
				
				this.LoadChildElementsHelper(0, AlternateContentStatus.NotInAlternateContent);

				// an unsupported choice is not accepted, so a following Fallback can still be loaded
				if(this._alternateContentChoiceContexts.Pop().IsUnsupported)
				{
					_xmlReader.Read();
					return false;
				}
			}

			// From here on, later Choice and Fallback siblings are skipped.
			alternateContentStatus = AlternateContentStatus.InAlternateContentChoiceAccepted;
			return true;
		}

		private bool TryLoadFallbackElement(QualifiedNameInfo elementName, int currentChildIndex, ref AlternateContentStatus alternateContentStatus)
		{
			// we only allow a call of a Fallback when we're directly within an AlternateContent tag
			// and no Choice has been accepted yet
			if(alternateContentStatus != AlternateContentStatus.InAlternateContentPendingAcceptableChoice)
			{
				_xmlReader.Skip();
				return false;
			}

			bool isEmptyElement;
			this.ReadAttributesAndValue(elementName, false, out isEmptyElement);

			this._currentElementName = elementName;
			this._currentElementIndex = currentChildIndex;

			if(isEmptyElement == false)
				this.LoadChildElementsHelper();

			alternateContentStatus = AlternateContentStatus.InAlternateContentChoiceAccepted;
			return true;
		}

		/// <summary>
		/// Returns false only when the unknown-element handling consumed the element.
		/// </summary>
		private bool TryLoadNormalElement(QualifiedNameInfo elementName, string strictQualifiedName, int currentChildIndex)
		{
			ElementLoadCallbacks callbacks = _partManager.GetElementLoadCallbacks(strictQualifiedName);

			// here we determine if we know about this element, in two ways
			// 1) did the regular logic return us some combintion of defaults
			// 2) if so, are we ignoring or caching this elemnet or part of an unknonw structure
			if(callbacks.IsEmpty)
			{
				if(this.LoadUnknownElementStructure(elementName, currentChildIndex))
					return false;
			}

			// Normal flow/normal elements that we know about come in here
			bool isEmptyElement;
			this.ReadAttributesAndValue(elementName, false, out isEmptyElement);

			if(callbacks.OnElementLoaded != null)
			{
				_currentElementName = elementName;
				_currentElementIndex = currentChildIndex;
				callbacks.OnElementLoaded(_partManager);
			}

			// this check is needed since ReadAttributes may have advanced the reader
			// beyond the end tag for a empty element. This will be true in cases where
			// we have an element that is empty like this:
			// <p:docParts></p:docParts>
			if(isEmptyElement == false)
			{
				bool loadChildren = _partManager.ShouldLoadChildren(elementName.GetStrictQualifiedName(_documentManager));

				// we must load children here _regardless_ of if we have OnChildrenLoaded
				// call backs, since its possible that we need to get to OnElementLoaded
				// callbacks for non part parsers or other child elements
				if(loadChildren)
				{
					if(_elementContexts[_currentElementContextIndex].UseFastLoading)
						this.LoadChildElementsFast();
					else
						this.LoadChildElementsHelper();
				}
				else
				{
					while(_xmlReader.NodeType != XmlNodeType.EndElement)
						_xmlReader.Skip();
				}
			}

			if(callbacks.OnChildrenLoaded != null)
			{
				_currentElementName = elementName;
				_currentElementIndex = currentChildIndex;
				callbacks.OnChildrenLoaded(_partManager);
			}

			return true;
		}

		#endregion // Private Methods

		#region Public Properties

		public AttributeValueCollection CurrentElementAttributes
		{
			get { return _currentElementAttributes; }
		}

		public int CurrentElementIndex
		{
			get { return _currentElementIndex; }
		}

		public QualifiedNameInfo CurrentElementName
		{
			get { return _currentElementName; }
		}

		public string CurrentElementValue
		{
			get { return _currentElementValue; }
		}

		public UnknownElementCache CurrentUnknownElementCache
		{
			get { return _currentUnknownElementCache; }
		}

		public bool IsInAlternateContentChoice
		{
			get { return this._alternateContentChoiceContexts.Count > 0; }
		}

		public string NamespaceUriRaw
		{
			get { return _xmlReader.NamespaceURI; }
		}

		#endregion // Public Properties
	}
}
