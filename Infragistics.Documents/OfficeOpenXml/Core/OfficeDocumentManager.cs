/*
 * Drives reading and writing of an Office Open XML package, with a derived manager supplying the
 * application, conformance, drawing namespace and part manager prototypes. Load and Save both run
 * Initialize first to register XML namespaces and settle conformance. Loading walks relationships
 * depth-first from the package root, clones the prototype registered for each part's content type
 * to deserialize the part, and records the result by part path. Saving has part managers call
 * CreatePart, which makes the new part the active part, so relationships created while it is
 * written attach to it. The active part, a stack of parent parts and a stack of per-part
 * relationship counters are shared state that these nested calls push and restore in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core;
using Infragistics.Documents.Core.Packaging;
using Infragistics.Documents.OfficeOpenXml.Core.NamespaceDefinitions;
using System.IO;
using System.Diagnostics;
using Infragistics.Documents.OfficeOpenXml.Core.PartManagers;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	internal abstract class OfficeDocumentManager : IDisposable
	{
		#region Constants

		/// <summary>
		/// Only the value for the current conformance is used, by GetHyperlinkRelationshipType, and
		/// relationships of that type are skipped during loading.
		/// </summary>
		private const string HyperlinkRelationshipTypeValueTransitional = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink";
		private const string HyperlinkRelationshipTypeValueStrict = "http://purl.oclc.org/ooxml/officeDocument/relationships/hyperlink";

		/// <summary>
		/// GenerateRelationshipId joins this prefix with a count starting at 1.
		/// </summary>
		public const string RelationshipIdPrefix = "rId";

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// Part whose relationships are read or created; null means the package-level relationships
		/// are used instead.
		/// </summary>
		private IPackagePart _activePart;
		/// <summary>
		/// Stays null until the constructor, Initialize or UpdateConformance sets it; Conformance
		/// reads null as transitional.
		/// </summary>
		private ST_ConformanceClass? _conformance;
		private readonly bool _isLoading;

		/// <summary>
		/// LoadPart adds a path before loading that part's targets, so a part reached twice, or
		/// through a cycle of relationships, is read only once per load.
		/// </summary>
		private readonly HashSet<string> _loadedPartPaths = new HashSet<string>();

		/// <summary>
		/// Holds the parts whose nested work is still in progress: CreatePart pushes the previous
		/// active part and LoadPartRelationships pushes the source part. Part managers can see it
		/// through ParentPartStack.
		/// </summary>
		private Stack<IPackagePart> _parentPartStack = new Stack<IPackagePart>();

		/// <summary>
		/// Maps a part path to its data model object. Saving records the context passed to
		/// CreatePart, and loading records any non-null result of a part manager's Load.
		/// GetPartData and GetPartUri read it.
		/// </summary>
		private readonly Dictionary<string, object> _partDataByPath = new Dictionary<string, object>();

		/// <summary>
		/// The top counter numbers relationships for the part being written; the bottom one, pushed
		/// in the constructor, serves package-level relationships.
		/// </summary>
		private readonly Stack<PartRelationshipCounter> _partRelationshipCounters = new Stack<PartRelationshipCounter>();

		/// <summary>
		/// Each definition is keyed by both its strict and its transitional URI, so a lookup with
		/// either form finds it.
		/// </summary>
		private readonly Dictionary<string, XmlNamespaceDefinitionBase> _registeredNamespacesByNamespceUri = new Dictionary<string, XmlNamespaceDefinitionBase>();

		/// <summary>
		/// Prototypes are never used for reading or writing directly; each part gets a clone from
		/// CloneForSerialization.
		/// </summary>
		private readonly Dictionary<string, PartManagerBase> _registeredPartManagerPrototypesByContentType = new Dictionary<string, PartManagerBase>();

		/// <summary>
		/// Used during loading to find the target's manager from a relationship's type.
		/// </summary>
		private readonly Dictionary<string, PartManagerBase> _registeredPartManagerPrototypesByRelationshipType = new Dictionary<string, PartManagerBase>();

		/// <summary>
		/// Set by RegisterPartManagerPrototype; LoadCore uses it to find and load a theme part that
		/// no relationship reached.
		/// </summary>
		private ThemePartManager _themePartManagerPrototype;

		private IPackage _zipPackage;

		private readonly Stream _zipPackageStream;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// When loading, the package is opened with FileMode.Open, otherwise with FileMode.Create.
		/// If the factory or the stream is null, _zipPackage stays null.
		/// </summary>
		protected OfficeDocumentManager(IPackageFactory packageFactory, Stream stream, bool isLoading, ST_ConformanceClass? conformance)
		{
			this._isLoading = isLoading;
			this._zipPackageStream = stream;

			// CreateRelationship peeks this stack, so the package-level counter has to exist
			// before any relationship is created.
			this._partRelationshipCounters.Push(new PartRelationshipCounter());

			this._conformance = conformance;

			if (null != packageFactory && null != this._zipPackageStream)
			{
				this._zipPackage = packageFactory.Open(this._zipPackageStream, this._isLoading ? FileMode.Open : FileMode.Create);
			}
		}

		#endregion // Constructor

		#region Destructor

		~OfficeDocumentManager()
		{
			this.Dispose(false);
		}

		#endregion // Destructor

		#region Methods

		#region Public

		#region CreateInternalRelationship

		/// <summary>
		/// Creates a relationship with the specified <paramref name="targetUri"/>.
		/// </summary>
		/// <param name="targetUri">The URI of the target.</param>
		/// <param name="targetPartManager">A part manager instance whose semantics match those of the relationship being created.</param>
		public string CreateInternalRelationship(Uri targetUri, PartManagerBase targetPartManager)
		{
			// The relationship type comes from the prototype under the conformance current at the
			// time of the call.
			return this.CreateInternalRelationship(targetUri, targetPartManager.GetRelationshipType(this.Conformance));
		}

		/// <summary>
		/// Creates a relationship with the specified <paramref name="targetUri"/>.
		/// </summary>
		/// <param name="targetUri">The URI of the target.</param>
		/// <param name="relationshipType">The type of relationship.</param>
		public string CreateInternalRelationship(Uri targetUri, string relationshipType)
		{
			return this.CreateRelationship(
				targetUri,
				relationshipType,
				RelationshipTargetMode.Internal);
		}

		/// <summary>
		/// Creates a relationship with the specified <paramref name="targetUri"/>.
		/// </summary>
		/// <param name="targetUri">The URI of the target.</param>
		/// <param name="relationshipType">The type of relationship.</param>
		public string CreateExternalRelationship(Uri targetUri, string relationshipType)
		{
			// For an external target, CreateRelationship stores the URI as given instead of making
			// it relative to the active part.
			return this.CreateRelationship(
				targetUri,
				relationshipType,
				RelationshipTargetMode.External);
		}

		#endregion // CreateInternalRelationship

		#region CreatePart

		/// <summary>
		/// Creates a part.
		/// </summary>
		/// <param name="partManagerPrototype">A part manager instance whose semantics match those of the part being created.</param>
		/// <param name="context">The data model object to save to the part.</param>
		/// <param name="preferredRelationshipId">A string representing the relationship ID which the part manager would specifically like to use, if possible; null if the part manager did not specify a preferred relationship ID.</param>
		/// <returns>The URI of the newly created part.</returns>
		public Uri CreatePart(PartManagerBase partManagerPrototype, object context = null, string preferredRelationshipId = null)
		{
			string dummy;
			// The relationship ID is discarded; callers that need it use the overload with an out
			// parameter.
			return this.CreatePart(partManagerPrototype, context, out dummy, preferredRelationshipId);
		}

		/// <summary>
		/// Creates a part.
		/// </summary>
		/// <param name="partManagerPrototype">A part manager instance whose semantics match those of the part being created.</param>
		/// <param name="context">The data model object to save to the part.</param>
		/// <param name="relationshipId">Receives the ID of the relationship which targets the newly created part.</param>
		/// <param name="preferredRelationshipId">A string representing the relationship ID which the part manager would specifically like to use, if possible; null if the part manager did not specify a preferred relationship ID.</param>
		/// <returns>The URI of the newly created part.</returns>
		public Uri CreatePart(PartManagerBase partManagerPrototype, object context, out string relationshipId, string preferredRelationshipId = null)
		{
			// The prototype's base name for this application is turned into a free numbered name
			// when the part is numbered.
			string partPath = partManagerPrototype.GetPartName(this.Application);

			if (partManagerPrototype.IsNumbered)
			{
				// For example, with base "/a/b.xml" and "/a/b1.xml" already in the package, the
				// name becomes "/a/b2.xml". When the extension is ignored, an existing "/a/b1.bin"
				// also blocks index 1.
				partPath = this.GetNumberedPartName(partPath,
					!partManagerPrototype.NumberedPartsConsiderExtensionWhenDeterminingUniqueness);
			}

			return this.CreatePart(partManagerPrototype, partPath, context, out relationshipId, preferredRelationshipId);
		}

		private Uri CreatePart(PartManagerBase partManagerPrototype, string partPath, object context, out string relationshipId, string preferredRelationshipId = null)
		{
			Uri partUri = new Uri(partPath, UriKind.RelativeOrAbsolute);

			// The preferred ID is used only when no relationship of the active part, or of the
			// package at root level, already has it; otherwise an ID is generated.
			if (preferredRelationshipId != null && this.IsRelationshipIdAvailable(preferredRelationshipId))
			{
				relationshipId = preferredRelationshipId;
				// This overload still advances the active counter, so later generated IDs move
				// past the preferred one as well.
				this.CreateRelationship(partUri, partManagerPrototype.GetRelationshipType(this.Conformance), RelationshipTargetMode.Internal, relationshipId);
			}
			else
			{
				relationshipId = this.CreateRelationship(partUri, partManagerPrototype.GetRelationshipType(this.Conformance), RelationshipTargetMode.Internal);
			}

			// The relationship from the parent already exists at this point. The new part now
			// becomes active so that relationships its manager creates during Save attach to it
			// and are numbered from its own fresh counter.
			var oldActivePart = this._activePart;
			try
			{
				if (null != oldActivePart)
				{
					// Only a real part is pushed; at package level nothing is pushed, and the
					// finally block pops under the same condition.
					this._parentPartStack.Push(oldActivePart);
				}

				var newPart = this._zipPackage.CreatePart(partUri, partManagerPrototype.ContentType);
				this._activePart = newPart;
				this._partRelationshipCounters.Push(new PartRelationshipCounter());

				using (var stream = newPart.GetStream(FileMode.Create, FileAccess.Write))
				{
					// The clone is bound to this manager and to the write stream, and the shared
					// prototype is left untouched.
					PartManagerBase tempInstance = partManagerPrototype.CloneForSerialization(this, stream);
					tempInstance.Save(context);
				}

				// The new part's counter is removed after Save returns, which exposes the parent's
				// counter again.
				this._partRelationshipCounters.Pop();

				// Dictionary.Add throws if the path is already recorded, so a given path can be
				// created only once per manager.
				this._partDataByPath.Add(partPath, context);
			}
			finally
			{
				// Runs even when saving throws, so the parent stack and the active part always
				// return to their state before the call.
				if (null != oldActivePart)
				{
					this._parentPartStack.Pop();
				}

				this._activePart = oldActivePart;
			}

			return partUri;
		}

		/// <summary>
		/// Creates a part.
		/// </summary>
		/// <param name="contentType">The content type of the part.</param>
		/// <param name="partPath">The path of the part.</param>
		/// <param name="context">The data model object to save to the part.</param>
		/// <param name="relationshipId">Receives the ID of the relationship which targets the newly created part.</param>
		/// <param name="preferredRelationshipId">A string representing the relationship ID which the part manager would specifically like to use, if possible; null if the part manager did not specify a preferred relationship ID.</param>
		/// <returns>The URI of the newly created part.</returns>
		public Uri CreatePart(string contentType, string partPath, object context, out string relationshipId, string preferredRelationshipId = null)
		{
			// A null path or an unregistered content type creates neither a part nor a
			// relationship, and both outputs are null.
			if (partPath == null)
			{
				relationshipId = null;
				return null;
			}

			PartManagerBase partManagerPrototype = this.GetPartManagerPrototypeForContentType(contentType);
			if (null == partManagerPrototype)
			{
				relationshipId = null;
				return null;
			}

			return this.CreatePart(partManagerPrototype, partPath, context, out relationshipId, preferredRelationshipId);
		}

		#endregion // CreatePart

		#region GetLocalPath

		public string GetLocalPath()
		{
			if (this._zipPackageStream == null)
			{
				// Without a stream there is no file to name; otherwise Utilities.GetFileName
				// decides the result.
				return null;
			}

			return Utilities.GetFileName(this._zipPackageStream);
		}

		#endregion // GetLocalPath

		#region GetNamespaceDefinition

		public XmlNamespaceDefinitionBase GetNamespaceDefinition(string namespaceUri)
		{
			XmlNamespaceDefinitionBase definition;
			// Returns null for an unregistered URI; a null URI makes the dictionary throw.
			this._registeredNamespacesByNamespceUri.TryGetValue(namespaceUri, out definition);
			return definition;
		}

		#endregion // GetNamespaceDefinition

		#region GetPart

		public IPackagePart GetPart(Uri absolutePartPath)
		{
			return this.ZipPackage.GetPart(absolutePartPath);
		}

		#endregion // GetPart

		#region GetPartData

		public object GetPartData(IPackagePart part)
		{
			// Keyed by the part URI's string form, the same form LoadPart uses to record data.
			return this.GetPartData(part.Uri.ToString());
		}

		public object GetPartData(IPackageRelationship relationship)
		{
			// The relationship's target is resolved to an absolute part path first, so the lookup
			// does not depend on which part holds the relationship.
			string absoluteTargetPath = PackageUtilities.GetTargetPartPath(relationship).OriginalString;
			return this.GetPartData(absoluteTargetPath);
		}

		#endregion // GetPartData

		#region GetPartUri

		public Uri GetPartUri(object data)
		{
			// This is a linear scan with object.Equals that returns the first match in dictionary
			// order. A null argument matches a part that was saved with a null context.
			foreach (var pair in this._partDataByPath)
			{
				if (object.Equals(pair.Value, data))
				{
					return new Uri(pair.Key, UriKind.RelativeOrAbsolute);
				}
			}

			return null;
		}

		#endregion // GetPartUri

		#region GetRelationshipDataFromActivePart
		public object GetRelationshipDataFromActivePart(string relationshipId)
		{
			// The lookup is made in the active part or, at root level, in the package.
			IPackageRelationship relationship = this.GetRelationshipFromActivePart(relationshipId);
			if (relationship == null)
			{
				return null;
			}

			if (relationship.TargetMode == RelationshipTargetMode.External)
			{
				// An external target has no part data, so its URI is returned instead. An internal
				// target returns the recorded data, or null if that part was not loaded or created
				// with data.
				return relationship.TargetUri;
			}
			return this.GetPartData(relationship);
		}
		#endregion // GetRelationshipDataFromActivePart

		#region GetRelationshipFromActivePart
		public IPackageRelationship GetRelationshipFromActivePart(string relationshipId)
		{
			if (this._activePart == null)
			{
				return this._zipPackage.GetRelationship(relationshipId);
			}

			return this._activePart.GetRelationship(relationshipId);
		}

		public IPackageRelationship GetRelationshipFromActivePart(object contextDataForPart)
		{
			// Unlike GetPartUri, this compares by reference. A null argument matches the first
			// relationship whose target has no recorded data.
			foreach (var relationship in this.GetActiveRelationships())
			{
				if (!object.ReferenceEquals(this.GetPartData(relationship), contextDataForPart))
					continue;

				return relationship;
			}

			return null;
		}
		#endregion // GetRelationshipFromActivePart

		#region Initialize

		public virtual void Initialize()
		{
			// Registration assigns through the dictionary indexer, so running Initialize again
			// through both Load and Save overwrites entries instead of throwing.
			RegisterNamespace(XmlNamespace.Instance);
			RegisterNamespace(VmlNamespace.Instance);

			RegisterNamespace(CoreProperties.Instance);

			RegisterNamespace(DcDcmiType.Instance);
			RegisterNamespace(DcElements.Instance);
			RegisterNamespace(DcTerms.Instance);

			RegisterNamespace(Drawing2010Main.Instance);
			RegisterNamespace(Drawing2010Slicer.Instance);

			RegisterNamespace(DrawingMLChart.Instance);
			RegisterNamespace(DrawingMLMain.Instance);

			RegisterNamespace(EmptyNamespace.Instance);

			RegisterNamespace(MarkupCompatibility2006.Instance);

			RegisterNamespace(OfficeDocumentDocPropsVTypes.Instance);
			RegisterNamespace(OfficeDocumentExtendedProperties.Instance);
			RegisterNamespace(OfficeDocumentRelationships.Instance);

			RegisterNamespace(OfficeNamespace.Instance);

			RegisterNamespace(XmlSchemaInstance.Instance);

			RegisterNamespace(IGOfficeExtensions.Instance);

			// The derived manager may return null, in which case no drawing namespace is
			// registered.
			XmlNamespaceDefinitionBase drawingNamespaceDefinition = this.DrawingPropertiesNamespace;
			if (null != drawingNamespaceDefinition)
			{
				this.RegisterNamespace(drawingNamespaceDefinition);
			}

			// A conformance given to the constructor or to UpdateConformance wins; GetConformance
			// is consulted only while none is set.
			if (!this._conformance.HasValue)
			{
				this._conformance = GetConformance();
			}
		}

		#endregion // Initialize

		#region IsNamespaceRecognized

		public bool IsNamespaceRecognized(string namespaceUri)
		{
			return this._registeredNamespacesByNamespceUri.ContainsKey(namespaceUri);
		}

		#endregion // IsNamespaceRecognized

		#region Load

		public void Load()
		{
			// Initialize has to run first so that namespaces and conformance are ready before any
			// part is read.
			this.Initialize();
			this.LoadCore();
		}

		#endregion // Load

		#region OnUnsupportedContentDetected

		/// <summary>
		/// No-op hook; OnUnknownPartLoaded calls it for each part that has no registered prototype.
		/// </summary>
		public virtual void OnUnsupportedContentDetected()
		{
		}

		#endregion // OnUnsupportedContentDetected

		#region ResolveStrictNamespaceUri

		public string ResolveStrictNamespaceUri(string namespaceUri)
		{
			// A registered URI in either form maps to the strict form, and an unregistered URI is
			// returned unchanged.
			XmlNamespaceDefinitionBase namespaceDefinition = this.GetNamespaceDefinition(namespaceUri);
			if (null != namespaceDefinition)
			{
				namespaceUri = namespaceDefinition.GetNamespaceUri(ST_ConformanceClass.strict);
			}
			return namespaceUri;
		}

		#endregion // ResolveStrictNamespaceUri

		#region Save

		public void Save()
		{
			this.Initialize();
			this.SaveCore();
		}

		#endregion // Save

		#region UpdateConformance

		public void UpdateConformance(ST_ConformanceClass conformance)
		{
			this._conformance = conformance;
		}

		#endregion // UpdateConformance

		#endregion // Public

		#region Protected

		#region Dispose

		protected virtual void Dispose(bool disposing)
		{
			// The package is disposed once and the field cleared, so a second call does nothing.
			// The stream passed to the constructor is not disposed here.
			if (this._zipPackage != null)
			{
				this._zipPackage.Dispose();
				this._zipPackage = null;
			}
		}

		#endregion // Dispose

		#region LoadCore

		protected virtual void LoadCore()
		{
			bool wereRelationshipsSkippedDummy;
			// Root relationships are loaded with no source part and no prototype, so they are
			// neither sorted nor deferred and all of them load in one pass.
			this.LoadPartRelationships(null, null, this._zipPackage.GetRelationships(), false,
				out wereRelationshipsSkippedDummy);

			if (null != this._themePartManagerPrototype
				&& !this.IsThemePartLoaded)
			{
				// per ECMA-376, many parts which implicitly reference the theme part
				// may be missing relationships to it, so just always load the theme
				// part if it is present

				string themePartName = this.GetNumberedPartName(this._themePartManagerPrototype.GetPartName(this.Application),
					ignoreOtherParts: true);

				Uri themePartUri;
				// With ignoreOtherParts the first index is returned at once, so "/a/t.xml" becomes
				// "/a/t1.xml". The part is loaded only if it was not visited, forms a valid
				// relative URI and exists in the package.
				if (!this._loadedPartPaths.Contains(themePartName)
					&& Uri.TryCreate(themePartName, UriKind.Relative, out themePartUri)
					&& this._zipPackage.PartExists(themePartUri))
				{
					this.LoadPart(this._zipPackage.GetPart(themePartUri));
				}
			}
		}

		#endregion // LoadCore

		#region OnUnknownPartLoaded

		/// <summary>
		/// Method called when a part with an unrecognized format is detected. Unrecognized parts 
		/// should be preserved during the load and save process.
		/// </summary>
		protected virtual void OnUnknownPartLoaded(IPackagePart part)
		{
			// Debug-only check that this is reached only for content types without a registered
			// prototype.
			Debug.Assert(null == this.GetPartManagerPrototypeForContentType(part.ContentType));

			this.OnUnsupportedContentDetected();
		}

		#endregion // OnUnknownPartLoaded

		#region RegisterNamespace

		protected void RegisterNamespace(XmlNamespaceDefinitionBase namespaceDefinition)
		{
			// When both conformance classes give the same URI, the second assignment just rewrites
			// the same key.
			this._registeredNamespacesByNamespceUri[namespaceDefinition.GetNamespaceUri(ST_ConformanceClass.strict)] = namespaceDefinition;
			this._registeredNamespacesByNamespceUri[namespaceDefinition.GetNamespaceUri(ST_ConformanceClass.transitional)] = namespaceDefinition;
		}

		protected void RegisterPartManagerPrototype(PartManagerBase partManagerPrototype)
		{
			this._registeredPartManagerPrototypesByContentType[partManagerPrototype.ContentType] = partManagerPrototype;
			// The relationship-type key uses the conformance current at registration; a later
			// UpdateConformance does not re-key the entries already stored.
			this._registeredPartManagerPrototypesByRelationshipType[partManagerPrototype.GetRelationshipType(this.Conformance)] = partManagerPrototype;

			var themePartManagerPrototype = partManagerPrototype as ThemePartManager;
			if (null != themePartManagerPrototype)
			{
				// When several theme prototypes are registered, the last one is kept.
				this._themePartManagerPrototype = themePartManagerPrototype;
			}
		}

		#endregion // RegisterPartManagerPrototype

		#endregion // Protected

		#region Private

		#region ActivePart

		/// <summary>
		/// Null while package-level relationships are being handled.
		/// </summary>
		public IPackagePart ActivePart
		{
			get
			{
				return this._activePart;
			}
		}

		#endregion // ActivePart

		#region CreateRelationship

		private string CreateRelationship(Uri targetPartName, string relationshipType, RelationshipTargetMode targetMode)
		{
			string relationshipId;

			// Generation starts from the active part's current count and skips IDs already
			// present, such as preferred IDs. For example, at count 2 it tries "rId3"; if that is
			// taken, the count becomes 3 and it tries "rId4", and the overload below then raises
			// the count to 4.
			PartRelationshipCounter counter = this._partRelationshipCounters.Peek();
			relationshipId = GenerateRelationshipId(counter.RelationshipCount);
			while (!this.IsRelationshipIdAvailable(relationshipId))
			{
				counter.IncrementRelationshipCount();
				relationshipId = GenerateRelationshipId(counter.RelationshipCount);
			}

			this.CreateRelationship(targetPartName, relationshipType, targetMode, relationshipId);

			return relationshipId;
		}

		private void CreateRelationship(Uri targetPartName, string relationshipType, RelationshipTargetMode targetMode, string relationshipId)
		{
			// Every relationship created, whether its ID was generated or preferred, advances the
			// active counter.
			this._partRelationshipCounters.Peek().IncrementRelationshipCount();

			Uri targetUri;

			if (targetMode == RelationshipTargetMode.Internal)
			{
				// since the createRelationship method is called prior to creating the parts themselves, 
				// we aren't able to just compare the parts' Uris because we would get an exception in 
				// the call to Package.GetRelativeUri. The part names that are registered in 
				// PartManagerBase.GetPartName always have a '/', so we need to convert it to that style 
				// here in order for the call to Package.GetRelativeUri to succeed. 
				if (this._activePart == null)
				{
					// At package level, targets are made relative to the root "/".
					Uri baseUri = new Uri('/'.ToString(), UriKind.RelativeOrAbsolute);
					targetUri = PackageUtilities.GetRelativePath(baseUri, targetPartName);
				}
				else
				{
					targetUri = PackageUtilities.GetRelativePath(this._activePart.Uri, targetPartName);
				}
			}
			else
				targetUri = targetPartName;

			// The relationship is stored on the active part or, when there is none, on the
			// package.
			if (null == this._activePart)
			{
				this._zipPackage.CreateRelationship(targetUri, targetMode, relationshipType, relationshipId);
			}
			else
			{
				this._activePart.CreateRelationship(targetUri, targetMode, relationshipType, relationshipId);
			}
		}

		internal static string GenerateRelationshipId(int currentRelationshipCount)
		{
			// A count of 0 gives "rId1".
			return OfficeDocumentManager.RelationshipIdPrefix + (currentRelationshipCount + 1);
		}

		#endregion // CreateRelationship

		#region GetActiveRelationships

		private IEnumerable<IPackageRelationship> GetActiveRelationships()
		{
			if (null == this._activePart)
				return this._zipPackage.GetRelationships();

			return this._activePart.GetRelationships();
		}

		#endregion // GetActiveRelationships

		#region GetConformance

		protected abstract ST_ConformanceClass GetConformance();
		
		#endregion // GetConformance

		#region GetHyperlinkRelationshipType

		private string GetHyperlinkRelationshipType()
		{
			// Any value other than strict or transitional is treated as transitional.
			switch (this.Conformance)
			{
				case ST_ConformanceClass.transitional:
					return HyperlinkRelationshipTypeValueTransitional;
				case ST_ConformanceClass.strict:
					return HyperlinkRelationshipTypeValueStrict;
				default:
					return HyperlinkRelationshipTypeValueTransitional;
			}
		}

		#endregion // GetHyperlinkRelationshipType

		#region GetNumberedPartName

		private string GetNumberedPartName(string basePartName, bool ignoreExtensionWhenDeterminingUniqueness = false, bool ignoreOtherParts = false)
		{
			// Paths are compared case-insensitively with the invariant culture.
			HashSet<string> currentExtantPaths = new HashSet<string>(StringUtilities.StringComparerInvariantCultureIgnoreCase);
			if (!ignoreOtherParts)
			{
				// The set is filled only when extensions are ignored. When the extension counts,
				// each candidate is checked with PartExists instead.
				if (ignoreExtensionWhenDeterminingUniqueness)
				{
					foreach (var part in this._zipPackage.GetParts())
					{
						string path = part.Uri.ToString();
						string extension = Path.GetExtension(path);
						string pathWithoutExtension = path.Substring(0, path.Length - extension.Length);
						currentExtantPaths.Add(pathWithoutExtension);
					}
				}
			}

			string extension2 = Path.GetExtension(basePartName);
			string pathWithoutExtension2 = basePartName.Substring(0, basePartName.Length - extension2.Length);
			// The index starts at 1 and grows until a candidate is free. With ignoreOtherParts,
			// index 1 is returned without any check.
			int index = 1;
			while (true)
			{
				if (ignoreExtensionWhenDeterminingUniqueness)
				{
					string newPathWithoutExtension = pathWithoutExtension2 + index;
					if (ignoreOtherParts || currentExtantPaths.Contains(newPathWithoutExtension) == false)
					{
						newPathWithoutExtension += extension2;
						return newPathWithoutExtension;
					}
				}
				else
				{
					string newPath = pathWithoutExtension2 + index + extension2;
					if (ignoreOtherParts || this._zipPackage.PartExists(new Uri(newPath, UriKind.RelativeOrAbsolute)) == false)
					{
						return newPath;
					}
				}
				index++;
			}
		}

		#endregion // GetNumberedPartName

		#region GetPartData

		private object GetPartData(string absolutePartPath)
		{
			object data;
			// Returns null for a path with no recorded data.
			this._partDataByPath.TryGetValue(absolutePartPath, out data);
			return data;
		}

		#endregion // GetPartData

		#region GetPartManagerPrototypeForContentType

		private PartManagerBase GetPartManagerPrototypeForContentType(string partContentType)
		{
			PartManagerBase relationshipDefinition;
			this._registeredPartManagerPrototypesByContentType.TryGetValue(partContentType, out relationshipDefinition);
			return relationshipDefinition;
		}

		#endregion // GetPartManagerPrototypeForContentType

		#region GetPartManagerPrototypeForRelationshipType

		private PartManagerBase GetPartManagerPrototypeForRelationshipType(string partRelationshipType)
		{
			PartManagerBase relationshipDefinition;
			this._registeredPartManagerPrototypesByRelationshipType.TryGetValue(partRelationshipType, out relationshipDefinition);
			return relationshipDefinition;
		}

		#endregion // GetPartManagerPrototypeForRelationshipType

		#region IsRelationshipIdAvailable

		private bool IsRelationshipIdAvailable(string relationshipId)
		{
			// This is a linear scan over the relationships of the active part, or of the package
			// when no part is active.
			foreach (var relationship in this.GetActiveRelationships())
			{
				if (relationship.Id == relationshipId)
				{
					return false;
				}
			}

			return true;
		}

		#endregion // IsRelationshipIdAvailable

		#region LoadPart

		private void LoadPart(IPackagePart part)
		{
			// The prototype may be null; an unknown part still has its relationships followed.
			PartManagerBase partManagerPrototype = this.GetPartManagerPrototypeForContentType(part.ContentType);

			var relationships = part.GetRelationships();

			var partPath = part.Uri.ToString();
			// HashSet.Add returns false for a path that was already visited, which ends the
			// recursion for that part.
			if (!this._loadedPartPaths.Add(partPath))
			{
				return;
			}

			bool relationshipsWereSkipped;
			// First pass: targets that have to be available before this part's own data is read.
			this.LoadPartRelationships(part, partManagerPrototype, relationships, false, out relationshipsWereSkipped);

			object data = null;
			PartManagerBase activeTempDeserializationInstance = null;
			if (null != partManagerPrototype)
			{
				var oldActivePart = this._activePart;
				try
				{
					// Making the part active lets the part manager resolve relationship IDs
					// against this part while it loads.
					this._activePart = part;

					using (var stream = part.GetStream(FileMode.Open, FileAccess.Read))
					{
						activeTempDeserializationInstance = partManagerPrototype.CloneForSerialization(this, stream);
						data = activeTempDeserializationInstance.Load();
					}
				}
				finally
				{
					this._activePart = oldActivePart;
				}
			}
			else
			{
				// Parts without a prototype produce no data and trigger the unsupported-content
				// hook.
				this.OnUnknownPartLoaded(part);
			}

			if (null != data)
			{
				// Null results are not recorded, so GetPartData returns null for those parts.
				this._partDataByPath[partPath] = data;
			}

			if (relationshipsWereSkipped)
			{
				// in the first pass, we load those parts which need to be loaded before the part being loaded;
				// in the second pass, we load those parts which need to be loaded after the part being loaded
				this.LoadPartRelationships(part, partManagerPrototype, relationships, true, out relationshipsWereSkipped);
			}

			if (null != activeTempDeserializationInstance)
			{
				// This is called after both passes, so the manager sees every target loaded.
				activeTempDeserializationInstance.OnPartAndRelationshipsLoaded();
			}
		}

		#endregion // LoadPart

		#region LoadPartRelationships

		private void LoadPartRelationships(IPackagePart sourcePart, PartManagerBase sourcePartManagerPrototype, IEnumerable<IPackageRelationship> relationships, bool hasSourcePartBeenLoaded, out bool wereRelationshipsSkipped)
		{
			try
			{
				// The source part is pushed so that nested loads can see the chain; it is popped
				// in the finally block even on failure.
				if (null != sourcePart)
					this._parentPartStack.Push(sourcePart);

				wereRelationshipsSkipped = false;

				this.SortRelationshipsByPriority(sourcePartManagerPrototype, ref relationships);
				foreach (var relationship in relationships)
				{
					// Relationships of the current conformance's hyperlink type are skipped, and
					// so are all external targets.
					if (relationship.RelationshipType == this.GetHyperlinkRelationshipType())
					{
						continue;
					}

					switch (relationship.TargetMode)
					{
						case RelationshipTargetMode.External:
							// hyperlinks
							continue;
						case RelationshipTargetMode.Internal:
							// parts
							break;
						default:
							continue;
					}

					if (null != sourcePartManagerPrototype)
					{
						var relatedPartManager = this.GetPartManagerPrototypeForRelationshipType(relationship.RelationshipType);
						// In the first pass, a target is loaded when no prototype is registered
						// for its type or when ShouldBeLoadedBeforeTarget returns false. The other
						// targets are skipped and reported through the out flag. The second pass
						// loads exactly those skipped targets. Without a source prototype nothing
						// is deferred.
						bool isRelatedPartManagerLoadedBeforeSource = null != relatedPartManager && sourcePartManagerPrototype.ShouldBeLoadedBeforeTarget(relatedPartManager);
						if (hasSourcePartBeenLoaded != isRelatedPartManagerLoadedBeforeSource)
						{
							wereRelationshipsSkipped = true;
							continue;
						}
					}

					var targetPartName = PackageUtilities.GetTargetPartPath(relationship);
					// Loading recurses depth-first; a part that was already visited returns early
					// inside LoadPart.
					this.LoadPart(this._zipPackage.GetPart(targetPartName));
				}
			}
			finally
			{
				if (null != sourcePart)
				{
					this._parentPartStack.Pop();
				}
			}
		}

		#endregion // LoadPartRelationships

		#region SortRelationshipsByPriority

		private void SortRelationshipsByPriority(PartManagerBase partManagerPrototype, ref IEnumerable<IPackageRelationship> relationships)
		{
			// Without a prototype or a priority dictionary, the relationships keep their original
			// order.
			if (null == partManagerPrototype)
				return;

			var signedPartManagersAndPriorities = partManagerPrototype.CreateTargetLoadPriorityDictionary();
			if (null == signedPartManagersAndPriorities)
				return;

			Dictionary<string, int> relationshipPriorities = new Dictionary<string, int>();
			foreach (var pair in signedPartManagersAndPriorities)
			{
				// Add throws if two prioritized managers map to the same relationship type under
				// the current conformance.
				relationshipPriorities.Add(pair.Key.GetRelationshipType(this.Conformance), pair.Value);
			}

			List<IPackageRelationship> newRelationshipsList = new List<IPackageRelationship>(relationships);
			// Relationships with a priority come first in ascending priority, and the rest follow.
			// For example, with A at 2 and B at 1, B then A come before all others. List.Sort is
			// not stable, so items that compare equal have no guaranteed relative order.
			newRelationshipsList.Sort((p1, p2) =>
			{
				int relationshipIndex1, relationshipIndex2;
				bool p1HasIndex = relationshipPriorities.TryGetValue(p1.RelationshipType, out relationshipIndex1);
				bool p2HasIndex = relationshipPriorities.TryGetValue(p2.RelationshipType, out relationshipIndex2);

				if (!p1HasIndex && !p2HasIndex)
				{
					// neither is higher priority
					return 0;
				}
				else if (p1HasIndex && !p2HasIndex)
				{
					// p1 is higher priority
					return -1;
				}
				else if (!p1HasIndex && p2HasIndex)
				{
					// p2 is higher priority
					return 1;
				}

				return relationshipIndex1.CompareTo(relationshipIndex2);
			});

			// The caller's reference is replaced by the sorted copy; the original sequence is left
			// as it was.
			relationships = newRelationshipsList;
		}

		#endregion // SortRelationshipsByPriority

		#endregion // Private

		#endregion // Methods

		#region Properties

		#region Public

		#region Abstract

		public abstract OfficeApplication Application
		{
			get;
		}
		
		#endregion // Abstract

		#region Conformance

		public ST_ConformanceClass Conformance
		{
			get
			{
				// An unset conformance reads as transitional.
				return this._conformance ?? ST_ConformanceClass.transitional;
			}
		}

		#endregion // Conformance

		#region DrawingPropertiesNamespace
		public abstract DrawingNamespaceDefinitionBase DrawingPropertiesNamespace { get; }
		#endregion // DrawingPropertiesNamespace

		#region IsLoading

		public bool IsLoading
		{
			get
			{
				return this._isLoading;
			}
		}

		#endregion // IsLoading

		#region IsThemePartLoaded
		/// <summary>
		/// When true, LoadCore skips its fallback search for the theme part.
		/// </summary>
		public bool IsThemePartLoaded
		{
			get;
			set;
		}
		#endregion // IsThemePartLoaded

		#endregion // Public

		#region Protected

		#region ParentPartStack

		/// <summary>
		/// This is the same stack instance that CreatePart and LoadPartRelationships push and pop.
		/// </summary>
		public Stack<IPackagePart> ParentPartStack
		{
			get
			{
				return this._parentPartStack;
			}
		}

		#endregion // ParentPartStack

		#region ZipPackage

		protected IPackage ZipPackage
		{
			get
			{
				return this._zipPackage;
			}
		}

		#endregion // ZipPackage

		#endregion // Protected

		#endregion // Properties

		#region SaveCore

		/// <summary>
		/// Called by Save after Initialize has registered namespaces and settled conformance.
		/// </summary>
		protected abstract void SaveCore();

		#endregion // SaveCore

		#region Nested
		#region PartRelationshipCounter

		/// <summary>
		/// Counts the relationships created for one part (or for the package);
		/// GenerateRelationshipId turns the count into the next ID.
		/// </summary>
		private class PartRelationshipCounter
		{
			#region Member Variables

			private int _relationshipCount;

			#endregion // Member Variables

			#region Methods

			#region Public

			#region Constructor

			public PartRelationshipCounter()
			{
			}

			#endregion // Constructor

			#region IncrementRelationshipCount

			public void IncrementRelationshipCount()
			{
				this._relationshipCount++;
			}

			#endregion // IncrementRelationshipCount

			#endregion // Public

			#endregion // Methods

			#region Properties

			#region Public

			#region RelationshipCount

			public int RelationshipCount
			{
				get
				{
					return this._relationshipCount;
				}
			}

			#endregion // RelationshipCount

			#endregion // Public

			#endregion // Properties
		}

		#endregion // PartRelationshipCounter

		#endregion // Nested

		#region IDisposable

		void IDisposable.Dispose()
		{
			// The finalizer is suppressed before disposing, so cleanup runs only once through this
			// path.
			GC.SuppressFinalize(this);
			this.Dispose(true);
		}

		#endregion // IDisposable
	}
}
