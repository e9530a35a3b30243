/*
 * Defines a single CSS property with a typed value T and carries it through the cascade stages.
 * GetDeclaredValue parses a raw value with the parse callback, GetSpecifiedValue resolves 'unset',
 * GetComputedValue resolves 'inherit' and 'initial' and then applies the computed-value callback,
 * and the GetValue overloads read the final typed value back from a computed style. The initial
 * value is either a fixed value or comes from another property with the same T. In that case it is
 * looked up in the style being finalized, and if absent there it falls back along that property's
 * own chain.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Values;
using Infragistics.Documents.Core.Html;

namespace Infragistics.Documents.Core.CSS.Properties
{
    internal class SinglePropertyDefinition<T> : SinglePropertyDefinitionBase
    {
        private readonly bool _hasInitialValue;
        private readonly bool _isComputedValueContextAgnostic;
        private readonly bool _isInherited;
        private readonly T _initialValue;
        private readonly object _initialValueComputed;
        private readonly SinglePropertyDefinition<T> _initialValueProperty;
        private readonly Func<CSSCascader, SinglePropertyDefinition<T>, T, T> _getComputedValueCallback;
        private readonly TryParseValueDelegate<T> _tryParseCallback;
        private readonly Func<T, object> _toCSSValueCallback;

        /// <summary>
        /// Shared setup for both public constructors; when no computed-value callback is given, the
        /// specified value is used unchanged as the computed value.
        /// </summary>
        private SinglePropertyDefinition(
            int indexInPropertyTable,
            string name,
            bool isInherited,
            TryParseValueDelegate<T> tryParseCallback,
            Func<T, object> toCSSValueCallback,
            Func<CSSCascader, SinglePropertyDefinition<T>, T, T> getComputedValueCallback,
            bool isComputedValueContextAgnostic)
            : base(indexInPropertyTable, name)
        {
            this._getComputedValueCallback = getComputedValueCallback ?? ((c, p, s) => s);
            this._isComputedValueContextAgnostic = isComputedValueContextAgnostic;
            this._isInherited = isInherited;
            this._toCSSValueCallback = toCSSValueCallback;
            this._tryParseCallback = tryParseCallback;
        }

        public SinglePropertyDefinition(
            int indexInPropertyTable,
            string name,
            T initialValue,
            bool isInherited,
            TryParseValueDelegate<T> tryParseCallback,
            Func<T, object> toCSSValueCallback,
            Func<CSSCascader, SinglePropertyDefinition<T>, T, T> getComputedValueCallback,
            bool isComputedValueContextAgnostic)
            : this(indexInPropertyTable, name, isInherited, tryParseCallback, toCSSValueCallback, getComputedValueCallback, isComputedValueContextAgnostic)
        {
            this._hasInitialValue = true;
            this._initialValue = initialValue;

            // The computed initial value is cached only when computing it does not depend on the
            // cascader, which is why the callback receives null here; a callback used with
            // isComputedValueContextAgnostic set must cope with a null cascader.
            if (isComputedValueContextAgnostic)
            {
                this._initialValueComputed = this._getComputedValueCallback(null, this, this._initialValue);
            }
        }

        /// <summary>
        /// Used for a property whose initial value comes from another property; _hasInitialValue
        /// stays false and nothing is cached, so each lookup walks GetInitialValue or
        /// GetComputedInitialValue.
        /// </summary>
        public SinglePropertyDefinition(
            int indexInPropertyTable,
            string name,
            SinglePropertyDefinition<T> initialValueProperty,
            bool isInherited,
            TryParseValueDelegate<T> tryParseCallback,
            Func<T, object> toCSSValueCallback,
            Func<CSSCascader, SinglePropertyDefinition<T>, T, T> getComputedValueCallback)
            : this(indexInPropertyTable, name, isInherited, tryParseCallback, toCSSValueCallback, getComputedValueCallback, false)
        {
            this._initialValueProperty = initialValueProperty;
        }

        /// <summary>
        /// Checks only the runtime type of an already declared value; no parsing is attempted.
        /// </summary>
        public override bool CanConvertSingleValueToCSSValue(object declaredValue)
        {
            return declaredValue is T;
        }

        public override bool CanParseSingleValue(object valueRaw)
        {
            T value;
            return this._tryParseCallback(valueRaw, out value);
        }

        /// <summary>
        /// Typed values are turned back into their CSS form through the conversion callback; any
        /// other value, CSS-wide keyword or not, is stored in the declaration as given.
        /// </summary>
        protected override StyleDeclaration CreateStyleDeclaration(object value, bool isImportant = false)
        {
            if (value is T)
            {
                return new StyleDeclaration(this.Name, this._toCSSValueCallback((T)value), isImportant);
            }

            if (CSSUtilities.IsCSSWideValue(value, true))
            {
                return new StyleDeclaration(this.Name, value, isImportant);
            }

            return new StyleDeclaration(this.Name, value, isImportant);
        }

        /// <summary>
        /// Tries, in order: the value cached by the constructor, the fixed initial value passed
        /// through the computed-value callback, the linked property's value in the style being
        /// finalized, and finally the linked property's own computed initial value. A cached null
        /// is not told apart from no cache, so it falls through to the second step and is
        /// recomputed.
        /// </summary>
        public override object GetComputedInitialValue(CSSCascader cascader)
        {
            if (this._initialValueComputed != null)
            {
                return this._initialValueComputed;
            }

            if (this._hasInitialValue)
            {
                return this._getComputedValueCallback(cascader, this, this._initialValue);
            }

            if (this._initialValueProperty != null)
            {
                if (cascader.FinalizingComputedStyle != null)
                {
                    object computedValue = cascader.FinalizingComputedStyle.GetValue(this._initialValueProperty.Name);
                    if (computedValue is T)
                    {
                        return this._getComputedValueCallback(cascader, this, (T)computedValue);
                    }
                }

                // This recursion uses the linked property's callback rather than this one, so the
                // result is that property's computed initial value unchanged.
                return this._initialValueProperty.GetComputedInitialValue(cascader);
            }

            return null;
        }

        /// <summary>
        /// 'inherit' and 'initial' are matched without regard to case. 'inherit' takes the parent's
        /// computed value, and with no parent or no value there it is treated as 'initial'. A null
        /// value is treated as 'initial' too. After that, any value that is not a T, such as an
        /// 'unset' kept by GetSpecifiedValue, yields null.
        /// </summary>
        public override object GetComputedValue(CSSCascader cascader, object specifiedValue)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Equals(specifiedValue, "inherit"))
            {
                CSSComputedStyleBase parent = cascader.FinalizingComputedStyleParent;
                if (parent != null)
                {
                    object computedValue = parent.GetValue(this.Name);
                    if (computedValue != null)
                    {
                        return computedValue;
                    }
                }

                specifiedValue = "initial";
            }

            if (specifiedValue == null || StringComparer.InvariantCultureIgnoreCase.Equals(specifiedValue, "initial"))
            {
                specifiedValue = this.GetInitialValue(cascader.FinalizingComputedStyle);
            }

            if (!(specifiedValue is T))
            {
                return null;
            }

            return this._getComputedValueCallback(cascader, this, (T)specifiedValue);
        }

        /// <summary>
        /// CSS-wide keywords pass through unparsed so later stages can resolve them; a raw value
        /// the callback rejects yields null, which AddDeclaredValues in the base class treats as no
        /// declaration.
        /// </summary>
        public override object GetDeclaredValue(object valueRaw)
        {
            if (CSSUtilities.IsCSSWideValue(valueRaw, !this.CanUseUnsetValue))
            {
                return valueRaw;
            }

            T declaredValue;
            if (this._tryParseCallback(valueRaw, out declaredValue))
            {
                return declaredValue;
            }

            return null;
        }

        /// <summary>
        /// For every property except the two counter properties, 'unset' in any case becomes
        /// 'inherit' or 'initial' according to IsInherited; for the counter properties it is left
        /// as 'unset'.
        /// </summary>
        public override object GetSpecifiedValue(object cascadedValue)
        {
            if (!this.CanUseUnsetValue && StringComparer.InvariantCultureIgnoreCase.Equals(cascadedValue, "unset"))
            {
                cascadedValue = this.UnsetValue;
            }

            return cascadedValue;
        }

        public T GetValue(HtmlNode element)
        {
            return GetValue(element.ComputedStyle, this.InitialValue);
        }

        public T GetValue(HtmlNode element, T defaultValue)
        {
            return GetValue(element.ComputedStyle, defaultValue);
        }

        public T GetValue(CSSComputedStyleBase computedStyle)
        {
            return GetValue(computedStyle, this.InitialValue);
        }

        /// <summary>
        /// A stored value that is missing or not a T, such as an unresolved keyword, gives
        /// defaultValue; the overloads without one pass InitialValue, which is default(T) for a
        /// property defined through another property.
        /// </summary>
        public T GetValue(CSSComputedStyleBase computedStyle, T defaultValue)
        {
            if (computedStyle != null)
            {
                object cascadedValue = computedStyle.GetValue(this.Name);
                if (cascadedValue is T)
                {
                    return (T)cascadedValue;
                }
            }

            return defaultValue;
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "The single property definition property inheritance could only be applied to single property definition, there is no multiple value scenario.")]
        private object GetInitialValue(CSSComputedStyleBase computedStyle)
        {
            if (this._hasInitialValue)
            {
                return this._initialValue;
            }

            if (this._initialValueProperty != null)
            {
                object computedValue = computedStyle.GetValue(this._initialValueProperty.Name);
                if (computedValue is T)
                {
                    return (T)computedValue;
                }

                return this._initialValueProperty.GetInitialValue(computedStyle);
            }

            return null;
        }

        /// <summary>
        /// Gets an indication whether the property disallows the value 'unset' in lieu of 'initial' or 'inherited', depending on the inheritance value of the property.
        /// </summary>
        /// <value><c>true</c> if the property does not allow the 'unset' value to represent either 'initial' or 'inherited' value; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// The value 'unset' is intentionally disallowed to represent 'initial' or 'inherited' for the following properties, since the properties are not
        /// operative if they precede the 'display' property (more info: http://www.w3.org/TR/css3-lists/#counter-properties, last paragraph on page):
        /// 'counter-reset' and 'counter-increment'.
        /// </remarks>
        private bool CanUseUnsetValue
        {
            get
            {
                // True only for the CounterIncrement and CounterReset instances; the comparison is
                // by reference, so another definition with the same name does not match.
                return object.ReferenceEquals(this, CSSPropertyTable.CounterIncrement) ||
                    object.ReferenceEquals(this, CSSPropertyTable.CounterReset);
            }
        }

        public T InitialValue { get { return this._initialValue; } }
        public override bool IsInherited { get { return this._isInherited; } }
    }
}
