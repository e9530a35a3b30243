using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.OfficeOpenXml.Core.PartManagers
{
	/// <summary>
	/// Knows one kind of package part: its content type, name and relationship type, and how to load and save it.
	/// </summary>
	/// <remarks>
	/// A document manager registers one instance of each part manager as a prototype and loads or saves each part
	/// through a clone of it (<see cref="CloneForSerialization"/>) bound to the document manager and the part's stream.
	/// </remarks>
	internal abstract class PartManagerBase
	{
		#region Member Variables

		private OfficeDocumentManager _documentManager;
		private Stream _partStream;

		#endregion Member Variables

		#region Methods

		#region CloneForSerialization

		/// <summary>
		/// Returns a copy of this prototype that loads from or saves to <paramref name="partStream"/>.
		/// </summary>
		public PartManagerBase CloneForSerialization(OfficeDocumentManager documentManager, Stream partStream)
		{
			// A shallow copy: reference fields of the prototype are shared by every clone.
			// Override OnClonedForSerialization to give a clone its own state.
			PartManagerBase clone = (PartManagerBase)this.MemberwiseClone();
			// Only the clone gets the manager and stream. The registered prototype keeps
			// DocumentManager and PartStream null.
			clone._documentManager = documentManager;
			clone._partStream = partStream;
			// Called after the manager and stream are set, so overrides can use them.
			clone.OnClonedForSerialization();
			return clone;
		}

		/// <summary>
		/// Called on a new clone, to give it state of its own.
		/// </summary>
		protected virtual void OnClonedForSerialization()
		{
		}

		#endregion CloneForSerialization

		/// <summary>
		/// Returns the target part managers whose parts are loaded first, with their order (lowest first), or null.
		/// </summary>
		public virtual Dictionary<PartManagerBase, int> CreateTargetLoadPriorityDictionary()
		{
			// Null means this part imposes no load order on its targets.
			return null;
		}

		public abstract string GetPartName(OfficeApplication application);

		public abstract string GetRelationshipType(ST_ConformanceClass conformance);

		/// <summary>
		/// Loads the part from <see cref="PartStream"/> and returns the object it was loaded into.
		/// </summary>
		public abstract object Load();

		/// <summary>
		/// Called when the part and the parts it targets are loaded.
		/// </summary>
		public virtual void OnPartAndRelationshipsLoaded()
		{
		}

		/// <summary>
		/// Saves <paramref name="context"/> to <see cref="PartStream"/>.
		/// </summary>
		public abstract void Save(object context);

		/// <summary>
		/// Returns true if this part must be loaded before a part of <paramref name="targetPartManager"/> that it targets.
		/// </summary>
		public virtual bool ShouldBeLoadedBeforeTarget(PartManagerBase targetPartManager)
		{
			// By default a part is loaded after the parts it targets.
			return false;
		}

		#endregion Methods

		#region Properties

		public abstract string ContentType { get; }

		public OfficeDocumentManager DocumentManager
		{
			get { return _documentManager; }
		}

		/// <summary>
		/// True if the part name gets a number (image1.png, image2.png, ...) so that a package can hold several such parts.
		/// </summary>
		public abstract bool IsNumbered { get; }

		/// <summary>
		/// True if numbered part names only need to differ with their extension; false if the number must be unique
		/// whatever the extension (media files: image1.png, image2.jpeg).
		/// </summary>
		public virtual bool NumberedPartsConsiderExtensionWhenDeterminingUniqueness
		{
			// By default the numbers only need to be unique per extension, so image1.png and
			// image1.jpeg could coexist.
			get { return true; }
		}

		public Stream PartStream
		{
			get { return _partStream; }
		}

		#endregion Properties
	}
}
