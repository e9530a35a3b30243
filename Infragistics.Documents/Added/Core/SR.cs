/*
 * Looks up English message templates by resource name and formats them with the current culture;
 * an unknown name is returned, or formatted, as the name itself.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Infragistics.Documents.Core
{
	/// <summary>
	/// The resource strings of Infragistics.Documents.Core (English).
	/// </summary>
	internal static class SR
	{
		private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
		{
			// {0}: type name, {1}: value
			{ "LE_FormatException_TypeError", "The value '{1}' is not a valid {0}." },
			// {0}: type name, {1}: minimum, {2}: maximum
			{ "LE_ArgumentOutOfRangeException_ValueError", "The value of a {0} must be between {1} and {2}." },
		};

		public static string GetString(string name)
		{
			string value;
			// Falls back to the name, so a missing entry shows its key instead of throwing.
			return Strings.TryGetValue(name, out value) ? value : name;
		}

		public static string GetString(string name, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, GetString(name), args);
		}
	}
}
