/*
 * Holds a font-family list in priority order and picks the first usable entry. A generic family
 * always counts as usable, and a named one must pass CSSUtilities.IsFontInstalled. It parses
 * either an array of family tokens or a single token, and writes a one-entry list back bare rather
 * than as an array.
 */
using System.Linq;

namespace Infragistics.Documents.Core.CSS.Values
{
    internal class CSSFontFamilyCollection
    {
        public static readonly CSSFontFamilyCollection Default = new CSSFontFamilyCollection(CSSFontFamily.Serif);
        public readonly CSSFontFamily[] Families;

        public CSSFontFamilyCollection(params CSSFontFamily[] families)
        {
            this.Families = families;
        }

        public override bool Equals(object obj)
        {
            CSSFontFamilyCollection faimilyCollection = obj as CSSFontFamilyCollection;
            if (faimilyCollection == null)
                return false;

            if (this.Families.Length != faimilyCollection.Families.Length)
                return false;

            for (int i = 0; i < this.Families.Length; i++)
            {
                if (!this.Families[i].Equals(faimilyCollection.Families[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            for (int i = 0; i < this.Families.Length; i++)
            {
                // Shifts each hash by its position, cycling every 16, so order affects the hash as
                // it does Equals.
                hashCode = hashCode ^ (this.Families[i].GetHashCode() << (i % 16));
            }

            return hashCode;
        }

        public override string ToString()
        {
            if (this.Families.Length == 1)
                return this.Families[0].ToString();

            return string.Join(", ", this.Families.Select(f => f.ToString()));
        }

        /// <summary>
        /// Returns the first generic family or installed named family; for an uninstalled name
        /// followed by sans-serif, that is the generic sans-serif. If no entry qualifies, the last
        /// entry is returned. An empty list falls back to generic Serif.
        /// </summary>
        public CSSFontFamily GetFirstInstalledFontFamily()
        {
            for (int i = 0; i < this.Families.Length; i++)
            {
                CSSFontFamily family = this.Families[i];
                if (family.GenericFamily != null || CSSUtilities.IsFontInstalled(family.FamilyName))
                    return family;
            }

            if (this.Families.Length > 0)
                return this.Families[this.Families.Length - 1];

            return CSSFontFamily.Serif;
        }

        public object ToCSSValue()
        {
            if (this.Families.Length == 1)
                return this.Families[0].ToCSSValue();

            return this.Families.Select(v => v.ToCSSValue()).ToArray();
        }

        /// <summary>
        /// An array parses entry by entry, and a single failing entry rejects the whole value; an
        /// empty array yields an empty collection. Any other value is parsed as a one-entry list.
        /// </summary>
        public static bool TryParse(object value, out CSSFontFamilyCollection fontFamilies)
        {
            fontFamilies = null;

            object[] values = value as object[];
            if (values != null)
            {
                CSSFontFamily[] families = new CSSFontFamily[values.Length];
                for (int i = 0; i < families.Length; i++)
                {
                    if (!CSSFontFamily.TryParse(values[i], out families[i]))
                        return false;
                }

                fontFamilies = new CSSFontFamilyCollection(families);
                return true;
            }

            CSSFontFamily fontFamily;
            if (CSSFontFamily.TryParse(value, out fontFamily))
            {
                fontFamilies = new CSSFontFamilyCollection(fontFamily);
                return true;
            }

            return false;
        }
    }
}
