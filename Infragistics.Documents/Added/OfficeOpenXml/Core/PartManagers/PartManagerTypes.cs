using System;
using System.Collections.Generic;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// The application whose package layout a document follows (it decides the part names).
	/// </summary>
	internal enum OfficeApplication
	{
		Excel,
		Word
	}

	/// <summary>
	/// What the reader does with an element that has no load callbacks.
	/// </summary>
	internal enum UnknownElementAction
	{
		/// <summary>Skip the element and its descendants.</summary>
		Ignore,
		/// <summary>Keep the element's outer XML (<see cref="XmlPartManagerBase.OnUnknownXmlLoaded"/>).</summary>
		CacheXml,
		/// <summary>Keep the element as an <see cref="UnknownStructure"/> (<see cref="XmlPartManagerBase.OnUnknownStructureLoaded"/>).</summary>
		CacheStructure,
		/// <summary>Read the element's attributes and load its children as usual.</summary>
		LoadChildrenNormally
	}

	/// <summary>
	/// What a part manager wrote in place of an element of an unknown structure being written back.
	/// </summary>
	internal enum OverwriteRoundTripDataResult
	{
		/// <summary>Nothing: the element is written as it was loaded.</summary>
		None,
		/// <summary>The element's start tag (and attributes): its children are still written as loaded.</summary>
		ElementStartWritten,
		/// <summary>The element and all its descendants.</summary>
		ElementAndDescendantsWritten
	}

	/// <summary>
	/// The callbacks registered for an element: called after its attributes and value are read, and after its children are loaded.
	/// </summary>
	internal struct ElementLoadCallbacks
	{
		/// <summary>
		/// Either callback may be null; a pair with both null is empty and looks the same as no
		/// registration at all.
		/// </summary>
		public ElementLoadCallbacks(Action<XmlPartManagerBase> onElementLoaded, Action<XmlPartManagerBase> onChildrenLoaded)
		{
			this.OnElementLoaded = onElementLoaded;
			this.OnChildrenLoaded = onChildrenLoaded;
		}

		public readonly Action<XmlPartManagerBase> OnElementLoaded;
		public readonly Action<XmlPartManagerBase> OnChildrenLoaded;

		public bool IsEmpty
		{
			// A default instance, which GetElementLoadCallbacks returns for an unregistered name,
			// has both callbacks null and so is empty.
			get { return this.OnElementLoaded == null && this.OnChildrenLoaded == null; }
		}
	}

	/// <summary>
	/// One mc:Choice of an mc:AlternateContent element to write: the namespaces it requires and what writes its content.
	/// </summary>
	internal class AlternateContentChoice
	{
		/// <summary>
		/// The namespace sequence is stored as passed, without being enumerated or copied, and
		/// neither argument is checked for null.
		/// </summary>
		public AlternateContentChoice(IEnumerable<XmlNamespaceDefinitionBase> requiredNamespaces, Action choiceContent)
		{
			this.RequiredNamespaces = requiredNamespaces;
			this.ChoiceContent = choiceContent;
		}

		public Action ChoiceContent { get; private set; }

		public IEnumerable<XmlNamespaceDefinitionBase> RequiredNamespaces { get; private set; }
	}
}
