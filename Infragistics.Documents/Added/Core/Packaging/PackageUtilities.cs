using System;
using System.Globalization;
using System.IO.Packaging;

namespace Infragistics.Documents.Core.Packaging
{
	internal static class PackageUtilities
	{
		#region Constants

		// Only used to let Uri compute relative paths between part names.
		private static readonly Uri PackageRoot = new Uri("http://package/");

		// The profile of ISO 8601 used by dcterms:W3CDTF (https://www.w3.org/TR/NOTE-datetime).
		private static readonly string[] W3CDTFFormats = new string[]
		{
			"yyyy",
			"yyyy-MM",
			"yyyy-MM-dd",
			"yyyy-MM-dd'T'HH:mmK",
			"yyyy-MM-dd'T'HH:mm:ssK",
			"yyyy-MM-dd'T'HH:mm:ss.FFFFFFFK",
		};

		#endregion // Constants

		#region Methods

		/// <summary>
		/// Formats a date as a W3CDTF value in UTC, e.g. 2015-06-30T14:05:00Z.
		/// </summary>
		public static string DateTimeToW3CDTFValue(DateTime value)
		{
			// Fractions of a second are dropped, and a value of Unspecified kind is taken as local
			// time by ToUniversalTime.
			return value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns the path of <paramref name="targetPartUri"/> relative to the part <paramref name="sourcePartUri"/>
		/// (or to the package root when the source is "/").
		/// </summary>
		public static Uri GetRelativePath(Uri sourcePartUri, Uri targetPartUri)
		{
			// Both names become absolute URIs under the root so MakeRelativeUri can work on them,
			// e.g. from /xl/workbook.xml to /xl/worksheets/sheet1.xml gives worksheets/sheet1.xml.
			Uri source = new Uri(PackageRoot, sourcePartUri);
			Uri target = new Uri(PackageRoot, targetPartUri);
			return source.MakeRelativeUri(target);
		}

		/// <summary>
		/// Returns the absolute part name targeted by an internal relationship.
		/// </summary>
		public static Uri GetTargetPartPath(IPackageRelationship relationship)
		{
			// Internal relationships only; e.g. source /xl/workbook.xml with target
			// worksheets/sheet1.xml gives /xl/worksheets/sheet1.xml.
			return PackUriHelper.ResolvePartUri(relationship.SourceUri, relationship.TargetUri);
		}

		/// <summary>
		/// Parses a W3CDTF value; the result is in UTC (a value without a time zone is taken as UTC).
		/// </summary>
		public static DateTime ParseW3CDTFValue(string value)
		{
			// A value matching none of the formats throws FormatException; an offset is converted,
			// e.g. 2015-06-30T16:05+02:00 gives 14:05 UTC, and 2015 alone gives 2015-01-01 00:00
			// UTC.
			return DateTime.ParseExact(value, W3CDTFFormats, CultureInfo.InvariantCulture,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
		}

		#endregion // Methods
	}
}
