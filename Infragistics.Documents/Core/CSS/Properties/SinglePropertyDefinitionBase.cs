/*
 * Common base for single, non-shorthand CSS properties that chains the abstract stages a concrete
 * definition supplies: raw value to declared value, declared to specified, and specified to
 * computed. It feeds both the cascader's declaration list and style attribute blocks. A missing
 * cascaded value becomes 'inherit' or 'initial' according to IsInherited.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Selectors;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS.Properties
{
    internal abstract class SinglePropertyDefinitionBase : PropertyDefinitionBase
    {
        private readonly int _indexInPropertyTable;

        protected SinglePropertyDefinitionBase(int indexInPropertyTable, string name)
            : base(name)
        {
            this._indexInPropertyTable = indexInPropertyTable;
        }

        /// <summary>
        /// A raw value that GetDeclaredValue rejects by returning null adds nothing, so invalid
        /// values drop out before cascading.
        /// </summary>
        public override sealed void AddDeclaredValues(List<CSSCascader.DeclarationInfo> declarations, object valueRaw, DeclarationOrigin origin, SelectorSpecificity specificity, int scopeLevel)
        {
            object declaredValue = GetDeclaredValue(valueRaw);
            if (declaredValue != null)
            {
                declarations.Add(new CSSCascader.DeclarationInfo(this, declaredValue, origin, specificity, scopeLevel));
            }
        }

        /// <summary>
        /// A null declaration from CreateStyleDeclaration means the value is not added to the style
        /// block.
        /// </summary>
        protected override sealed void AddDeclaredValuesOnStyleAttributeCore(StyleDeclarationBlock style, object declaredValue, bool isImportant)
        {
            var styleDeclaration = this.CreateStyleDeclaration(declaredValue, isImportant);
            if (styleDeclaration != null)
            {
                style.Add(styleDeclaration);
            }
        }

        protected abstract StyleDeclaration CreateStyleDeclaration(object value, bool isImportant = false);

        /// <summary>
        /// FinalizingComputedStyle must be set before this call. With no cascaded value it uses
        /// UnsetValue, so an inherited property takes its parent's value and any other property
        /// takes its initial value.
        /// </summary>
        public object GetComputedValue(CSSCascader cascader)
        {
            object cascadedValue = cascader.FinalizingComputedStyle.GetValue(Name);
            if (cascadedValue == null)
            {
                cascadedValue = UnsetValue;
            }

            return GetComputedValue(cascader, cascadedValue);
        }

        /// <summary>
        /// Runs all three stages on one raw value; an unparseable value gives null without reaching
        /// the computed stage.
        /// </summary>
        public object GetComputedValueFromRaw(CSSCascader cascader, object valueRaw)
        {
            object declaredValue = GetDeclaredValue(valueRaw);
            if (declaredValue == null)
            {
                return null;
            }

            object specifiedValue = GetSpecifiedValue(declaredValue);
            return GetComputedValue(cascader, specifiedValue);
        }

        public abstract object GetComputedInitialValue(CSSCascader cascader);
        public abstract object GetComputedValue(CSSCascader cascader, object specifiedValue);
        public abstract object GetDeclaredValue(object valueRaw);

        /// <summary>
        /// A null dictionary or a missing entry counts as not cascaded and gives UnsetValue.
        /// </summary>
        public object GetSpecifiedValue(Dictionary<string, object> cascadedValues)
        {
            object cascadedValue;
            if (cascadedValues == null || !cascadedValues.TryGetValue(Name, out cascadedValue))
            {
                return UnsetValue;
            }

            return GetSpecifiedValue(cascadedValue);
        }

        public abstract bool IsInherited { get; }
        public int IndexInPropertyTable { get { return this._indexInPropertyTable; } }
        public abstract object GetSpecifiedValue(object cascadedValue);

        protected string UnsetValue
        {
            get
            {
                return this.IsInherited ? "inherit" : "initial";
            }
        }
    }
}
