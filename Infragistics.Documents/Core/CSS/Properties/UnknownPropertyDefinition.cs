/*
 * Provides one shared definition, with index -1 and an empty name, for a property that has no
 * known definition. Every parse or conversion check fails, and its declared, computed and initial
 * values are all null. As a result its values never enter the cascade or a style block.
 */
using Infragistics.Documents.Core.CSS.Cascading;

namespace Infragistics.Documents.Core.CSS.Properties
{
    internal sealed class UnknownPropertyDefinition : SinglePropertyDefinitionBase
    {
        /// <summary>
        /// This is the only instance, since the constructor is private.
        /// </summary>
        public static readonly UnknownPropertyDefinition Instance = new UnknownPropertyDefinition();

        private UnknownPropertyDefinition()
            : base(-1, string.Empty)
        {
        }

        public override bool CanConvertSingleValueToCSSValue(object declaredValue)
        {
            return false;
        }

        public override bool CanParseSingleValue(object value)
        {
            return false;
        }

        protected override StyleDeclaration CreateStyleDeclaration(object value, bool isImportant = false)
        {
            return null;
        }

        public override object GetComputedInitialValue(CSSCascader cascader)
        {
            return null;
        }

        public override object GetComputedValue(CSSCascader cascader, object specifiedValue)
        {
            return null;
        }

        public override object GetDeclaredValue(object valueRaw)
        {
            return null;
        }

        public override object GetSpecifiedValue(object cascadedValue)
        {
            return string.Empty;
        }

        public override bool IsInherited
        {
            get { return false; }
        }

        public override bool IsKnown
        {
            get
            {
                return false;
            }
        }
    }
}
