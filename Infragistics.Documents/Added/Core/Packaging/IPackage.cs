using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Documents.Core.Packaging
{
	/// <summary>
	/// An Open Packaging Conventions container (the zip file of an Office document): its parts and the
	/// relationships from the package root.
	/// </summary>
	internal interface IPackage : IDisposable
	{
		/// <summary>
		/// The part name must be absolute, e.g. /xl/workbook.xml; PackageWrapper always compresses
		/// the new part with CompressionOption.Normal.
		/// </summary>
		IPackagePart CreatePart(Uri partUri, string contentType);

		/// <summary>
		/// The id is the key that GetRelationship looks the relationship up by.
		/// </summary>
		IPackageRelationship CreateRelationship(Uri targetUri, RelationshipTargetMode targetMode, string relationshipType, string id);

		/// <summary>
		/// PackageWrapper passes this to Package.GetPart, which throws for a missing part; check
		/// PartExists first.
		/// </summary>
		IPackagePart GetPart(Uri partUri);

		IEnumerable<IPackagePart> GetParts();

		/// <summary>Returns the package-level relationship with the specified id, or null if there is none.</summary>
		IPackageRelationship GetRelationship(string id);

		IList<IPackageRelationship> GetRelationships();

		bool PartExists(Uri partUri);
	}

	/// <summary>
	/// A part of an <see cref="IPackage"/>: a stream with a content type and relationships of its own.
	/// </summary>
	internal interface IPackagePart
	{
		string ContentType { get; }

		Uri Uri { get; }

		IPackageRelationship CreateRelationship(Uri targetUri, RelationshipTargetMode targetMode, string relationshipType, string id);

		Stream GetStream(FileMode mode, FileAccess access);

		/// <summary>Returns the relationship with the specified id, or null if the part has none.</summary>
		IPackageRelationship GetRelationship(string id);

		IList<IPackageRelationship> GetRelationships();
	}

	/// <summary>
	/// A relationship from the package root or from a part to a part or an external resource.
	/// </summary>
	internal interface IPackageRelationship
	{
		string Id { get; }

		string RelationshipType { get; }

		/// <summary>The URI of the source part, or "/" for a relationship of the package root.</summary>
		Uri SourceUri { get; }

		RelationshipTargetMode TargetMode { get; }

		/// <summary>The target, relative to the source for internal relationships.</summary>
		Uri TargetUri { get; }
	}

	/// <summary>
	/// Opens an <see cref="IPackage"/> over a stream.
	/// </summary>
	internal interface IPackageFactory
	{
		/// <summary>
		/// FileMode.Open reads the package in the stream; PackageFactory treats every other mode as
		/// writing a new one.
		/// </summary>
		IPackage Open(Stream stream, FileMode mode);
	}

	/// <summary>
	/// PackageWrapper casts to and from System.IO.Packaging.TargetMode, so the values must stay
	/// Internal = 0 and External = 1.
	/// </summary>
	internal enum RelationshipTargetMode
	{
		Internal,
		External
	}
}
