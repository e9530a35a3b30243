/*
 * Represents a CSS font-size value through constructors that each set exactly one variant: an
 * absolute keyword, a length, a percentage or a relative keyword; the default value holds none.
 * TryParse picks the variant from a parsed token, GetComputedValue resolves it against the
 * cascader into a computed size, and ToCSSValue writes it back. The base that relative forms
 * resolve against depends on which property is being computed.
 */
using System;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
    internal struct CSSFontSize
    {
        public static readonly CSSFontSize Medium = new CSSFontSize(CSSAbsoluteSize.Medium);
        
        public readonly CSSAbsoluteSize? AbsoluteSize;
        public readonly DimensionValue Length;
        public readonly PercentValue Percentage;
        public readonly CSSRelativeSize? RelativeSize;

        public CSSFontSize(CSSAbsoluteSize absoluteSize)
        {
            this.AbsoluteSize = absoluteSize;
            this.Length = null;
            this.Percentage = null;
            this.RelativeSize = null;
        }

        public CSSFontSize(DimensionValue length)
        {
            this.AbsoluteSize = null;
            this.Length = length;
            this.Percentage = null;
            this.RelativeSize = null;
        }

        public CSSFontSize(PercentValue percentage)
        {
            this.AbsoluteSize = null;
            this.Length = null;
            this.Percentage = percentage;
            this.RelativeSize = null;
        }

        public CSSFontSize(CSSRelativeSize relativeSize)
        {
            this.AbsoluteSize = null;
            this.Length = null;
            this.Percentage = null;
            this.RelativeSize = relativeSize;
        }

        public override bool Equals(object obj)
        {
            CSSFontSize? size = obj as CSSFontSize?;
            return size != null
                && this.AbsoluteSize == size.Value.AbsoluteSize
                && Object.Equals(this.Length, size.Value.Length)
                && Object.Equals(this.Percentage, size.Value.Percentage)
                && this.RelativeSize == size.Value.RelativeSize;
        }

        /// <summary>
        /// Each variant shifts its hash by a different amount, so variants whose inner hashes are
        /// equal rarely collide.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.AbsoluteSize != null)
                return this.AbsoluteSize.GetHashCode() << 4;

            if (this.Length != null)
                return this.Length.GetHashCode() << 8;

            if (this.Percentage != null)
                return this.Percentage.GetHashCode() << 12;

            if (this.RelativeSize != null)
                return this.RelativeSize.GetHashCode() << 16;

            return 0;
        }

        public override string ToString()
        {
            return this.ToCSSValue().ToString();
        }

        /// <summary>
        /// Tries a length first, then a percentage, an absolute keyword and a relative keyword; the
        /// first match decides the variant. A failure returns the default value.
        /// </summary>
        public static bool TryParse(object value, out CSSFontSize width)
        {
            DimensionValue length;
            if (CSSUtilities.TryParseLength(value, false, out length))
            {
                width = new CSSFontSize(length);
                return true;
            }

            PercentValue percentage = value as PercentValue;
            if (percentage != null)
            {
                width = new CSSFontSize(percentage);
                return true;
            }

            CSSAbsoluteSize absoluteSize;
            if (CSSUtilities.TryParseAbsoluteSize(value, out absoluteSize))
            {
                width = new CSSFontSize(absoluteSize);
                return true;
            }

            CSSRelativeSize relativeSize;
            if (CSSUtilities.TryParseRelativeSize(value, out relativeSize))
            {
                width = new CSSFontSize(relativeSize);
                return true;
            }

            width = default(CSSFontSize);
            return false;
        }

        /// <summary>
        /// For the font-size property itself, relative forms resolve against the parent's computed
        /// font size, as CSS requires, because the element's own size is what is being computed.
        /// Any other property of this type resolves against the element's own computed font size.
        /// </summary>
        public static CSSFontSize GetComputedValue(CSSCascader cascader, SinglePropertyDefinition<CSSFontSize> property, CSSFontSize specifiedValue)
        {
            if (property == CSSPropertyTable.FontSize)
                return specifiedValue.GetComputedValue(cascader, CSSUtilities.GetAbsoluteFontSizeLength(cascader.FinalizingComputedStyleParent, cascader));

            return specifiedValue.GetComputedValue(cascader, CSSUtilities.GetAbsoluteFontSizeLength(cascader.FinalizingComputedStyle, cascader));
        }

        /// <summary>
        /// Absolute keywords scale from the context's normal font size in points. Relative keywords
        /// and percentages scale the base size. Lengths resolve against the base size and the
        /// element's font family. A value with no variant set computes as medium.
        /// </summary>
        private CSSFontSize GetComputedValue(CSSCascader cascader, DimensionValue baseFontSize)
        {
            if (this.AbsoluteSize != null)
            {
                return new CSSFontSize(CSSUtilities.ToPtSize(this.AbsoluteSize.Value, cascader.Context.NormalFontSizePoints));
            }
            else if (this.RelativeSize != null)
            {
                return new CSSFontSize(CSSUtilities.ToAbsoluteSize(this.RelativeSize.Value, baseFontSize));
            }
            else if (this.Percentage != null)
            {
                return new CSSFontSize(this.Percentage.ResolveAbsoluteLength(baseFontSize));
            }
            else if (this.Length != null)
            {
                return new CSSFontSize(this.Length.ResolveAbsoluteLength(baseFontSize, CSSUtilities.GetFontFamily(cascader.FinalizingComputedStyle)));
            }
            else
            {
                return new CSSFontSize(CSSUtilities.ToPtSize(CSSAbsoluteSize.Medium, cascader.Context.NormalFontSizePoints));
            }
        }

        /// <summary>
        /// Checks variants in a different order from GetComputedValue, which gives the same result
        /// because the constructors set only one. With none set, it writes an empty string.
        /// </summary>
        public object ToCSSValue()
        {
            if (this.AbsoluteSize != null)
                return CSSUtilities.ToCSSText(this.AbsoluteSize.Value);
            else if (this.Length != null)
                return this.Length;
            else if (this.Percentage != null)
                return this.Percentage;
            else if (this.RelativeSize != null)
                return CSSUtilities.ToCSSText(this.RelativeSize.Value);
            else
                return String.Empty;
        }
    }
}
