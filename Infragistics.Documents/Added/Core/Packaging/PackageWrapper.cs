/*
 * Adapts System.IO.Packaging to the library's IPackage, IPackagePart and IPackageRelationship
 * interfaces. PackageWrapper holds one Package and closes it on Dispose. The nested wrappers each
 * hold a PackagePart or PackageRelationship, forward every call to it, and wrap any part or
 * relationship they return. Target modes cross between the two enum types by a numeric cast, and a
 * lookup of a missing relationship id gives null instead of an exception. PackageFactory hands a
 * stream and a read-or-create flag to Utilities.CreatePackage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;

namespace Infragistics.Documents.Core.Packaging
{
	/// <summary>
	/// An <see cref="IPackage"/> over a <see cref="System.IO.Packaging.Package"/>.
	/// </summary>
	internal sealed class PackageWrapper : IPackage
	{
		#region Member Variables

		/// <summary>
		/// The wrapped package, which Dispose closes; every part and relationship wrapper forwards
		/// to objects obtained from it.
		/// </summary>
		private readonly Package _package;

		#endregion // Member Variables

		#region Constructor

		public PackageWrapper(Package package)
		{
			_package = package;
		}

		#endregion // Constructor

		#region IPackage

		public IPackagePart CreatePart(Uri partUri, string contentType)
		{
			// Parts are always created with normal zip compression; the content type is passed
			// through unchanged.
			return new PackagePartWrapper(_package.CreatePart(partUri, contentType, CompressionOption.Normal));
		}

		public IPackageRelationship CreateRelationship(Uri targetUri, RelationshipTargetMode targetMode, string relationshipType, string id)
		{
			// The cast converts by numeric value, so RelationshipTargetMode must keep Internal = 0
			// and External = 1 to match System.IO.Packaging.TargetMode.
			return new PackageRelationshipWrapper(_package.CreateRelationship(targetUri, (TargetMode)targetMode, relationshipType, id));
		}

		public IPackagePart GetPart(Uri partUri)
		{
			return new PackagePartWrapper(_package.GetPart(partUri));
		}

		public IEnumerable<IPackagePart> GetParts()
		{
			// ToList builds the wrappers now, so the result is a snapshot of the parts. Each call
			// creates new wrapper objects, so two wrappers of the same part are different
			// references.
			return _package.GetParts().Select(p => (IPackagePart)new PackagePartWrapper(p)).ToList();
		}

		public IPackageRelationship GetRelationship(string id)
		{
			// Package.GetRelationship throws for an unknown id, so existence is checked first,
			// which lets this method return null as the interface promises.
			if (_package.RelationshipExists(id) == false)
				return null;

			return new PackageRelationshipWrapper(_package.GetRelationship(id));
		}

		public IList<IPackageRelationship> GetRelationships()
		{
			return PackageRelationshipWrapper.Wrap(_package.GetRelationships());
		}

		public bool PartExists(Uri partUri)
		{
			return _package.PartExists(partUri);
		}

		public void Dispose()
		{
			// Closing the package also flushes pending changes when it was opened for writing.
			_package.Close();
		}

		#endregion // IPackage

		#region PackagePartWrapper

		/// <summary>
		/// Forwards to one PackagePart; relationships it creates or returns are wrapped the same
		/// way as package-level ones.
		/// </summary>
		private sealed class PackagePartWrapper : IPackagePart
		{
			private readonly PackagePart _part;

			public PackagePartWrapper(PackagePart part)
			{
				_part = part;
			}

			public string ContentType
			{
				get { return _part.ContentType; }
			}

			public Uri Uri
			{
				get { return _part.Uri; }
			}

			public IPackageRelationship CreateRelationship(Uri targetUri, RelationshipTargetMode targetMode, string relationshipType, string id)
			{
				// Uses the same numeric enum cast as the package-level CreateRelationship.
				return new PackageRelationshipWrapper(_part.CreateRelationship(targetUri, (TargetMode)targetMode, relationshipType, id));
			}

			public Stream GetStream(FileMode mode, FileAccess access)
			{
				return _part.GetStream(mode, access);
			}

			public IPackageRelationship GetRelationship(string id)
			{
				// Uses the same existence check as the package-level GetRelationship, so an
				// unknown id gives null.
				if (_part.RelationshipExists(id) == false)
					return null;

				return new PackageRelationshipWrapper(_part.GetRelationship(id));
			}

			public IList<IPackageRelationship> GetRelationships()
			{
				return PackageRelationshipWrapper.Wrap(_part.GetRelationships());
			}
		}

		#endregion // PackagePartWrapper

		#region PackageRelationshipWrapper

		private sealed class PackageRelationshipWrapper : IPackageRelationship
		{
			private readonly PackageRelationship _relationship;

			public PackageRelationshipWrapper(PackageRelationship relationship)
			{
				_relationship = relationship;
			}

			/// <summary>
			/// Used by both GetRelationships methods; ToList copies the collection, so
			/// relationships added later don't appear in the returned list.
			/// </summary>
			public static IList<IPackageRelationship> Wrap(PackageRelationshipCollection relationships)
			{
				return relationships.Select(r => (IPackageRelationship)new PackageRelationshipWrapper(r)).ToList();
			}

			public string Id
			{
				get { return _relationship.Id; }
			}

			public string RelationshipType
			{
				get { return _relationship.RelationshipType; }
			}

			public Uri SourceUri
			{
				get { return _relationship.SourceUri; }
			}

			public RelationshipTargetMode TargetMode
			{
				// Converts back by numeric value, and relies on the same enum order as the casts
				// used when relationships are created.
				get { return (RelationshipTargetMode)_relationship.TargetMode; }
			}

			public Uri TargetUri
			{
				get { return _relationship.TargetUri; }
			}
		}

		#endregion // PackageRelationshipWrapper
	}

	/// <summary>
	/// Opens packages through <see cref="Utilities.CreatePackage"/>: for reading when the mode is
	/// <see cref="FileMode.Open"/>, otherwise as a new package.
	/// </summary>
	internal sealed class PackageFactory : IPackageFactory
	{
		/// <summary>
		/// This is the only instance, since the constructor is private.
		/// </summary>
		public static readonly PackageFactory Instance = new PackageFactory();

		private PackageFactory()
		{
		}

		public IPackage Open(Stream stream, FileMode mode)
		{
			// Only FileMode.Open passes true; every other mode, including OpenOrCreate, passes
			// false.
			return Utilities.CreatePackage(stream, mode == FileMode.Open);
		}
	}
}
