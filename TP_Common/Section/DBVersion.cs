/*
 * Turns version text into a System.Version, and returns null instead of throwing when the text
 * cannot be read.
 */
using System;
using System.Linq;

namespace TP_Common.Section
{
    public class DBVersion
    {
        public static Version GetDbVerion(string version)
        {
            try
            {
                string[] verSplitted;
                // Only the first separator found, checked in the order underscore, hyphen, dot,
                // space, is used to split. So '1_2_3' becomes '1.2.3', and '1_2.3' also ends as
                // '1.2.3' because the dot survives inside a piece.
                if (version.Contains("_"))
                {
                    verSplitted = version.Split('_');
                }
                else if (version.Contains("-"))
                {
                    verSplitted = version.Split('-');
                }
                else if (version.Contains("."))
                {
                    verSplitted = version.Split('.');
                }
                else if (version.Contains(" "))
                {
                    verSplitted = version.Split(' ');
                }
                else
                {
                    // Text with none of these separators, such as '5', yields no pieces and so
                    // returns null.
                    verSplitted = new string[] { };
                }
                if (verSplitted.Length == 0)
                {
                    return null;
                }

                string cleanedVer = string.Join(".", verSplitted);
                // The Version constructor needs two to four numeric parts. Anything else,
                // including a null input, throws, and the catch turns that into null.
                Version valueVer = new Version(cleanedVer);

                return valueVer;
            }
            catch
            {
                return null;
            }
        }
    }
}
