using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS.Properties
{
    /// <summary>
    /// Shorthand that expands one declared value into its sub-properties and can merge sub-property
    /// declarations back into one shorthand declaration. Sub-property order in SubProperties is the
    /// order values are matched in.
    /// </summary>
    internal class ShorthandPropertyDefinition : ShorthandPropertyDefinitionBase
    {
        /// <summary>
        /// Per-thread scratch sets reused by CanMergeSubProperties to avoid allocating on every
        /// call. Thread-static fields start null on each thread, so they are created lazily there.
        /// </summary>
        [ThreadStatic]
        private static HashSet<PropertyDefinitionBase> _pendingDependentPropertiesInMerge;

        [ThreadStatic]
        private static List<SinglePropertyDefinitionBase> _skippedSubPropertiesInMerge;

        private readonly bool _isOrderRequired;
        private readonly Dictionary<PropertyDefinitionBase, PropertyDefinitionBase> _dependentPropertyPairs;
        private readonly HashSet<PropertyDefinitionBase> _requiredProperties;

        public ShorthandPropertyDefinition(string name, params PropertyDefinitionBase[] subProperties)
            : this(name, true, subProperties)
        {
        }

        public ShorthandPropertyDefinition(string name, bool isOrderRequired, params PropertyDefinitionBase[] subProperties)
            : base(name, subProperties)
        {
            this._isOrderRequired = isOrderRequired;
            this._dependentPropertyPairs = new Dictionary<PropertyDefinitionBase, PropertyDefinitionBase>();
            this._requiredProperties = new HashSet<PropertyDefinitionBase>();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "The complexity is the result of indirection in the way we store the implied declarations, not the actual control flow of the method")]
        protected override IEnumerable<KeyValuePair<PropertyDefinitionBase, object>> GetSubDeclarations(object value, bool isValueRaw)
        {
            // A value that is not object[] is treated as one value, so both forms go through the
            // same matching.
            object[] valuesArray = value as object[];
            if (valuesArray == null)
            {
                valuesArray = new[] { value };
            }

            if (valuesArray.Length == 0)
            {
                // Nothing to expand, so no sub-declarations are produced.
                yield break;
            }

            // check if the value is CSS wide keyword
            if (valuesArray.Length == 1)
            {
                object singleValue = valuesArray[0];
                // A lone CSS-wide keyword applies to every sub-property, delimiter placeholders
                // included.
                if (CSSUtilities.IsCSSWideValue(singleValue, allowUnset: true))
                {
                    for (int i = 0; i < this.SubProperties.Length; i++)
                    {
                        yield return new KeyValuePair<PropertyDefinitionBase, object>(this.SubProperties[i], singleValue);
                    }

                    yield break;
                }
            }
            else
            {
                for (int i = 0; i < valuesArray.Length; i++)
                {
                    // A CSS-wide keyword mixed with other values makes the whole shorthand
                    // invalid, so nothing is yielded.
                    if (CSSUtilities.IsCSSWideValue(valuesArray[i], allowUnset: true))
                    {
                        yield break;
                    }
                }
            }

            // The declared order is tried first. ExpandValues returns null when the values cannot
            // be assigned.
            List<KeyValuePair<PropertyDefinitionBase, object>> definitions = this.ExpandValues(valuesArray, isValueRaw);
            if (definitions != null)
            {
                foreach (KeyValuePair<PropertyDefinitionBase, object> definition in definitions)
                {
                    yield return definition;
                }

                yield break;
            }

            if (this._isOrderRequired)
            {
                // With order required, a failed match in declared order discards the declaration.
                yield break;
            }

            // Otherwise the first ordering that expands wins. There are n! orderings for n values,
            // so the cost grows factorially with the value count.
            foreach (IEnumerable<object> currentValues in PermuteValues(valuesArray))
            {
                definitions = this.ExpandValues(currentValues.ToArray(), isValueRaw);
                if (definitions != null)
                {
                    foreach (KeyValuePair<PropertyDefinitionBase, object> definition in definitions)
                    {
                        yield return definition;
                    }

                    yield break;
                }
            }
        }

        /// <summary>
        /// Yields every ordering of items, one per index p in [0, n!). Starting from the first
        /// item, each next item is inserted at position p % m, where m runs from 2 to n. Example
        /// with [a, b, c]: p = 0 gives mods [0, 0] and [c, b, a]; p = 5 gives mods [1, 2] and [a,
        /// b, c]. For one item, Range(2, 0) is empty, so there is exactly one ordering.
        /// </summary>
        private static IEnumerable<IEnumerable<T>> PermuteValues<T>(IEnumerable<T> items)
        {
            var powers = Enumerable.Range(2, items.Count() - 1).Aggregate(1, (a, b) => a * b);

            return Enumerable.Range(0, powers)
                .Select(p => new { power = p, mods = Enumerable.Range(2, items.Count() - 1).Select(m => p % m).ToArray() })
                .Select(a => a.mods.Aggregate(
                    items.Take(1).ToArray(),
                    (s, i) => s.Take(i).Concat(items.Skip(s.Length).Take(1)).Concat(s.Skip(i)).ToArray())
                    );
        }

        /// <summary>
        /// Sets the properties that have to be present in the CSS shorthand within the declaration, in order for the declaration to be considered valid. Otherwise, the whole shorthand declaration is discarded.
        /// </summary>
        /// <param name="requiredProperties">The required properties.</param>
        /// <returns>This <see cref="ShorthandPropertyDefinition"/> instance to enable chaining configuration.</returns>
        public ShorthandPropertyDefinition SetRequiredProperties(params PropertyDefinitionBase[] requiredProperties)
        {
            // Duplicates are ignored. Calls accumulate rather than replace.
            this._requiredProperties.UnionWith(requiredProperties);
            return this;
        }

        /// <summary>
        /// Sets the sub-properties that have to present as a pair or missing entirely in the CSS shorthand within the declaration, in order for the declaration to be considered valid. Otherwise, the whole shorthand declaration is discarded.
        /// </summary>
        /// <param name="property1">The first sub-property in the pair.</param>
        /// <param name="property2">The second sub-property in the pair.</param>
        /// <returns>This <see cref="ShorthandPropertyDefinition"/> instance to enable chaining configuration.</returns>
        public ShorthandPropertyDefinition SetDependentPropertyPair(
            PropertyDefinitionBase property1,
            PropertyDefinitionBase property2)
        {
            // Both directions are stored so either member finds its partner. Dictionary.Add throws
            // if a property is already in a pair or if both arguments are the same, so a property
            // can belong to at most one pair.
            this._dependentPropertyPairs.Add(property1, property2);
            this._dependentPropertyPairs.Add(property2, property1);
            return this;
        }

        /// <summary>
        /// Greedy left-to-right match. Precondition: values and SubProperties are non-empty. Each
        /// sub-property except the last takes the current value if it accepts it, otherwise gets
        /// "initial". The last takes all remaining values. Example with [A, B, C] and [x, y, z]: A
        /// takes x, B rejects y and gets "initial", then C must accept [y, z] as an array. Returns
        /// null if a required sub-property is unmatched, leftover values are rejected, or a
        /// dependent pair is half-present.
        /// </summary>
        private List<KeyValuePair<PropertyDefinitionBase, object>> ExpandValues(
            object[] values,
            bool areValuesRaw)
        {
            List<KeyValuePair<PropertyDefinitionBase, object>> result =
                new List<KeyValuePair<PropertyDefinitionBase, object>>();

            HashSet<PropertyDefinitionBase> dependentPropertiesSpecified = null;

            int valueIndex = 0;
            object value = values[valueIndex];

            int propertyIndex;
            PropertyDefinitionBase property;

            for (propertyIndex = 0; propertyIndex < this.SubProperties.Length - 1; propertyIndex++)
            {
                property = this.SubProperties[propertyIndex];

                // The "initial" sentinel never matches, which is how sub-properties after the last
                // value fall through to "initial" or to the required check.
                if (!"initial".Equals(value) &&
                    (areValuesRaw ? property.CanParseSingleValue(value) : property.CanConvertSingleValueToCSSValue(value)))
                {
                    if (this._dependentPropertyPairs.ContainsKey(property))
                    {
                        if (dependentPropertiesSpecified == null)
                        {
                            dependentPropertiesSpecified = new HashSet<PropertyDefinitionBase>();
                        }

                        dependentPropertiesSpecified.Add(property);
                    }

                    result.Add(new KeyValuePair<PropertyDefinitionBase, object>(property, value));
                    if (++valueIndex < values.Length)
                    {
                        value = values[valueIndex];
                    }
                    else
                    {
                        // Every remaining non-final sub-property now sees the sentinel, and the
                        // last one sees rest == 0.
                        value = "initial";// skip the remaining sub-properties to the right by setting their value to "initial"
                        continue;
                    }
                }
                else if (this._requiredProperties.Contains(property))
                {
                    return null;
                }
                else
                {
                    result.Add(new KeyValuePair<PropertyDefinitionBase, object>(property, "initial"));
                }
            }

            // handle the last property, which has to pick up the values left
            property = this.SubProperties[this.SubProperties.Length - 1];
            var rest = values.Length - valueIndex;

            object valueAggregated;
            if (0 < rest)
            {
                if (rest == 1)
                {
                    valueAggregated = values[valueIndex];
                }
                else
                {
                    // Several leftover values are passed to the last sub-property as one object[].
                    object[] restValues = new object[rest];
                    System.Array.Copy(values, valueIndex, restValues, 0, rest);
                    valueAggregated = restValues;
                }

                if (areValuesRaw ? property.CanParseSingleValue(valueAggregated) : property.CanConvertSingleValueToCSSValue(valueAggregated))
                {
                    if (this._dependentPropertyPairs.ContainsKey(property))
                    {
                        if (dependentPropertiesSpecified == null)
                        {
                            dependentPropertiesSpecified = new HashSet<PropertyDefinitionBase>();
                        }

                        dependentPropertiesSpecified.Add(property);
                    }

                    result.Add(new KeyValuePair<PropertyDefinitionBase, object>(property, valueAggregated));
                }
                else
                {
                    // Values the last sub-property cannot take would be lost, so the whole
                    // expansion fails.
                    return null;
                }
            }
            else if (this._requiredProperties.Contains(property))
            {
                return null;
            }
            else
            {
                result.Add(new KeyValuePair<PropertyDefinitionBase, object>(property, "initial"));
            }

            // check if the dependent properties are all or none, if any
            if (dependentPropertiesSpecified != null)
            {
                foreach (PropertyDefinitionBase currentProperty in dependentPropertiesSpecified)
                {
                    // Each matched pair member needs its partner matched too, otherwise the
                    // shorthand is invalid.
                    if (!dependentPropertiesSpecified.Contains(this._dependentPropertyPairs[currentProperty]))
                    {
                        return null;
                    }
                }
            }

            return result;
        }

        public override StyleDeclaration TryMergeSubProperties(CSSCascader cascader, StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
        {
            // Merging changes style, so it only happens after every check has passed.
            if (!this.CanMergeSubProperties(cascader, style, computedStyle))
            {
                return null;
            }

            return this.MergeSubPropertyValues(cascader, style);
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Infragistics.Documents.Core.CSS.Properties.ShorthandPropertyDefinition.TryParseValues(System.Object,System.Object[]&)",
            Justification = "The returned result is ignored intentionally, since we do not validate the actual value here. This method is just checking whether the merge required could be performed.")]
        private bool CanMergeSubProperties(CSSCascader cascader, StyleDeclarationBlock style, CSSComputedStyleBase computedStyle)
        {
            // Both scratch collections are reset first, because an early return false below leaves
            // them filled.
            if (_pendingDependentPropertiesInMerge == null)
            {
                _pendingDependentPropertiesInMerge = new HashSet<PropertyDefinitionBase>();
            }
            else
            {
                _pendingDependentPropertiesInMerge.Clear();
            }

            if (_skippedSubPropertiesInMerge == null)
            {
                _skippedSubPropertiesInMerge = new List<SinglePropertyDefinitionBase>();
            }
            else
            {
                _skippedSubPropertiesInMerge.Clear();
            }

            bool? isImportant = null;
            foreach (PropertyDefinitionBase current in this.SubProperties)
            {
                // Placeholders have no declaration of their own and are handled when merging.
                if (current is DelimiterPlaceholderProperty)
                {
                    continue;
                }

                StyleDeclaration declaration = style[current.Name];
                object value;
                if (declaration == null)
                {
                    if (this._requiredProperties.Contains(current))
                    {
                        return false;
                    }

                    // we only support omitting a sub-property for non-inherited properties whose computed value of the
                    // current element under the current context is already equivalent to the computed value of the
                    // initial value of the property. Since css cascading cannot be performed for a shorthand definition
                    // property, we have to allow the merge regardless of specificity, importance, etc. of the cascaded
                    // individual sub-property if we allow to omit it.
                    SinglePropertyDefinitionBase singleProperty = current as SinglePropertyDefinitionBase;
                    // An inherited sub-property cannot be omitted, because the shorthand would
                    // reset it to initial instead of inheriting.
                    if (singleProperty == null || singleProperty.IsInherited)
                    {
                        return false;
                    }

                    object initialValueComputed = singleProperty.GetComputedInitialValue(cascader);
                    object currentValueComputed = computedStyle == null ? null : computedStyle.GetValue(singleProperty.Name);
                    // A null computed value, or no computed style at all, is taken as matching the
                    // initial value.
                    if (currentValueComputed != null && !CSSValueEqualityComparer.Instance.Equals(currentValueComputed, initialValueComputed))
                    {
                        return false;
                    }

                    _skippedSubPropertiesInMerge.Add(singleProperty);
                    value = "initial"; // yield a proxy that indicates skipping this sub value
                }
                else
                {
                    for (int i = 0; i < _skippedSubPropertiesInMerge.Count; i++)
                    {
                        SinglePropertyDefinitionBase skippedProperty = _skippedSubPropertiesInMerge[i];
                        if (skippedProperty.CanParseSingleValue(declaration.Value))
                        {
                            // once we encounter a value for a property we previously skipped due to being the initial value,
                            // we can no longer merge because having that value would have resulted in inheriting from the previous
                            // declaration. Since shorthand definition property does not have inheritence logic, we cannot assume
                            // merging is possible without breaking rules inheritence
                            return false;
                        }
                    }

                    // Only sub-properties skipped since the last present declaration can compete
                    // for the next value, because matching never returns to an earlier
                    // sub-property.
                    _skippedSubPropertiesInMerge.Clear();

                    // all sub-properties of a shorthand property must have the same importance
                    if (!isImportant.HasValue)
                    {
                        isImportant = declaration.IsImportant;
                    }
                    else if (isImportant != declaration.IsImportant)
                    {
                        return false;
                    }

                    value = declaration.Value;
                }

                // values as object[] wouldn't go well for recomposition, so we avoid this situation.
                // the exception to this is font-family. This is a property that has both a shorthand property (font) that can
                // resolve font-family among other properties, but has its own property that supports multiple font families
                // as well as services other properties, such as background-image, cursor, list-style and other properties with
                // a "url" value type processor
                if (value is object[] && current != CSSPropertyTable.FontFamily)
                {
                    return false;
                }

                // Pairing toggles: seeing one member marks its partner pending, and seeing the
                // partner clears it. Omitted sub-properties take part as well. A placeholder
                // partner is never tracked.
                if (!_pendingDependentPropertiesInMerge.Remove(current))
                {
                    PropertyDefinitionBase dependentProperty;
                    if (this._dependentPropertyPairs.TryGetValue(current, out dependentProperty) && !(dependentProperty is DelimiterPlaceholderProperty))
                    {
                        _pendingDependentPropertiesInMerge.Add(dependentProperty);
                    }
                }
            }

            // True only when every dependent pair seen was completed.
            bool result = _pendingDependentPropertiesInMerge.Count == 0;

            // Cleared so the thread-static collections do not keep property references between
            // calls.
            _pendingDependentPropertiesInMerge.Clear();
            _skippedSubPropertiesInMerge.Clear();
            return result;
        }

        /// <summary>
        /// Removes the sub-property declarations from style and inserts one shorthand declaration
        /// at the earliest removed position. Precondition: CanMergeSubProperties returned true, so
        /// importance is uniform and the last importance seen applies to all.
        /// </summary>
        private StyleDeclaration MergeSubPropertyValues(CSSCascader cascader, StyleDeclarationBlock style)
        {
            // we do not check the uniqueness of the values, since it would bring more overhead, and the chance is
            // from marginal to none to have a shorthand has all its sub properties defined there
            List<object> mergedValues = new List<object>();
            int insertionIndex = int.MaxValue;
            bool isImportant = false;
            for (int i = 0; i < this.SubProperties.Length; i++)
            {
                PropertyDefinitionBase property = this.SubProperties[i];
                if (property is DelimiterPlaceholderProperty)
                {
                    PropertyDefinitionBase otherProperty;
                    // A placeholder tied to an absent sub-property is left out, so no delimiter is
                    // written without its value.
                    if (this._dependentPropertyPairs.TryGetValue(property, out otherProperty) && style[otherProperty.Name] == null)
                    {
                        continue;
                    }

                    // The placeholder's Name is written as a literal token between values.
                    mergedValues.Add(property.Name);
                    continue;
                }

                // IndexOf is queried after earlier removals, so each index is valid for the
                // current state of style.
                int index = style.IndexOf(property.Name);
                if (index < 0)
                {
                    continue;
                }

                StyleDeclaration declaration = style[index];
                isImportant = declaration.IsImportant;
                insertionIndex = Math.Min(insertionIndex, index);
                style.RemoveAt(index);

                object[] subArray = declaration.Value as object[];
                if (subArray != null)
                {
                    mergedValues.AddRange(subArray);
                    // An array value is appended flat and ends the walk. Sub-properties after it
                    // are neither removed nor merged.
                    break;
                }

                mergedValues.Add(declaration.Value);
            }

            if (mergedValues.Count == 0)
            {
                // Nothing was found, so style is left unchanged.
                return null;
            }

            StyleDeclaration mergedDeclaration = new StyleDeclaration(this.Name, mergedValues.ToArray(), isImportant);
            style.Insert(insertionIndex, mergedDeclaration);
            return mergedDeclaration;
        }
    }
}
