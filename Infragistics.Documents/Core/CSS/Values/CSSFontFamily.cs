/*
 * Represents one entry of a CSS font-family list: either a named family or a generic family
 * keyword, while the default value has neither. Each generic family maps to a fixed face name for
 * rendering, and those names map back to generic families. Names are parsed from bare strings or
 * string literals. The resolved name is used to read the x-height from a WPF Typeface.
 */
using System;
using System.Windows.Media;

namespace Infragistics.Documents.Core.CSS.Values
{
    internal struct CSSFontFamily
    {
        public static readonly CSSFontFamily Serif = new CSSFontFamily(CSSGenericFamily.Serif);

        /// <summary>
        /// The constructors set at most one of FamilyName and GenericFamily; both are null only in
        /// the default value.
        /// </summary>
        public readonly string FamilyName;
        public readonly CSSGenericFamily? GenericFamily;

        public CSSFontFamily(string familyName)
        {
            this.FamilyName = familyName;
            this.GenericFamily = null;
        }

        public CSSFontFamily(CSSGenericFamily genericFamily)
        {
            this.FamilyName = null;
            this.GenericFamily = genericFamily;
        }

        public override bool Equals(object obj)
        {
            CSSFontFamily? other = obj as CSSFontFamily?;
            return other != null
                && this.FamilyName == other.Value.FamilyName
                && this.GenericFamily == other.Value.GenericFamily;
        }

        public override int GetHashCode()
        {
            if (this.FamilyName != null)
                return this.FamilyName.GetHashCode();

            if (this.GenericFamily != null)
                return this.GenericFamily.GetHashCode() << 4;

            return 0;
        }

        public override string ToString()
        {
            return this.ToCSSValue().ToString();
        }

        private const string FontFamilyGenericSerif = "Times New Roman";
        private const string FontFamilyGenericSansSerif = "Helvetica";
        private const string FontFamilyGenericMonospace = "Courier New";
        private const string FontFamilyGenericCursive = "Comic Sans MS";
        private const string FontFamilyGenericFantasy = "Impact";

        /// <summary>
        /// Reverses GetResolvedFamilyName. A name that exactly and case-sensitively matches one of
        /// the fixed face names becomes that generic family, so a named family equal to the serif
        /// face comes back as generic Serif. Any other name becomes a named family.
        /// </summary>
        public static CSSFontFamily FromResolvedFamilyName(string familyName)
        {
            switch (familyName)
            {
                case FontFamilyGenericCursive:
                    return new CSSFontFamily(CSSGenericFamily.Cursive);
                case FontFamilyGenericFantasy:
                    return new CSSFontFamily(CSSGenericFamily.Fantasy);
                case FontFamilyGenericMonospace:
                    return new CSSFontFamily(CSSGenericFamily.Monospace);
                case FontFamilyGenericSansSerif:
                    return new CSSFontFamily(CSSGenericFamily.SansSerif);
                case FontFamilyGenericSerif:
                    return new CSSFontFamily(CSSGenericFamily.Serif);
            }

            return new CSSFontFamily(familyName);
        }

        /// <summary>
        /// Prefers a non-empty family name, then the face mapped to the generic family. An empty
        /// name with no generic family, or the default value, falls back to the serif face.
        /// </summary>
        public string GetResolvedFamilyName()
        {
            if (!String.IsNullOrEmpty(this.FamilyName))
                return this.FamilyName;

            if (this.GenericFamily != null)
            {
                switch (this.GenericFamily.Value)
                {
                    case CSSGenericFamily.Cursive:
                        return FontFamilyGenericCursive;
                    case CSSGenericFamily.Fantasy:
                        return FontFamilyGenericFantasy;
                    case CSSGenericFamily.SansSerif:
                        return FontFamilyGenericSansSerif;
                    case CSSGenericFamily.Serif:
                        return FontFamilyGenericSerif;
                    case CSSGenericFamily.Monospace:
                        return FontFamilyGenericMonospace;
                }
            }

            return FontFamilyGenericSerif;
        }

        /// <summary>
        /// Builds a WPF Typeface from the resolved name and returns its XHeight, so a generic
        /// family is measured through its mapped face.
        /// </summary>
        public double GetXHeight()
        {
            var font = new System.Windows.Media.Typeface(this.GetResolvedFamilyName());

            return font.XHeight;
        }

        /// <summary>
        /// The generic keyword check runs first, so any value it accepts becomes a generic family.
        /// Otherwise a plain string or a StringLiteral becomes a named family. Anything else fails
        /// and returns the default value.
        /// </summary>
        public static bool TryParse(object value, out CSSFontFamily fontFamily)
        {
            CSSGenericFamily genericFamily;
            if (CSSUtilities.TryParseGenericFamily(value, out genericFamily))
            {
                fontFamily = new CSSFontFamily(genericFamily);
                return true;
            }

            string stringLiteralValue = value as String;
            if (stringLiteralValue == null)
            {
                StringLiteral stringLiteral = value as StringLiteral;
                if (stringLiteral != null)
                    stringLiteralValue = stringLiteral.Value;
            }

            if (stringLiteralValue != null)
            {
                fontFamily = new CSSFontFamily(stringLiteralValue);
                return true;
            }

            fontFamily = default(CSSFontFamily);
            return false;
        }

        /// <summary>
        /// Named families are written as string literals and generic families as their keyword; the
        /// default value writes an empty string.
        /// </summary>
        public object ToCSSValue()
        {
            if (this.FamilyName != null)
                return new StringLiteral(this.FamilyName);

            if (this.GenericFamily != null)
                return CSSUtilities.ToCSSText(this.GenericFamily.Value);

            return String.Empty;
        }
    }
}
