/*
 * Holds one shared invariant-culture, case-insensitive string comparer.
 */
using System;

namespace Infragistics.Documents.Core
{
	internal static class StringUtilities
	{
		public static readonly StringComparer StringComparerInvariantCultureIgnoreCase = StringComparer.InvariantCultureIgnoreCase;
	}
}
