/*
 * Represents the value of counter-increment or counter-reset as an ordered list of counter names,
 * each with an optional integer. TryParse builds the list from parsed tokens. GetComputedValue
 * applies each pair to the cascader's counters as the property is computed. ToCSSValue flattens
 * the pairs back into tokens. Equality and hashing both depend on pair order.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Properties;

namespace Infragistics.Documents.Core.CSS.Values
{
    internal class CSSCounterValuePairs
    {
        /// <summary>
        /// Shared empty instance that TryParse returns for none.
        /// </summary>
        public static readonly CSSCounterValuePairs None = new CSSCounterValuePairs(new CSSCounterValuePair[0]);

        private readonly CSSCounterValuePair[] _pairs;

        public CSSCounterValuePairs(params CSSCounterValuePair[] pairs)
        {
            this._pairs = pairs;
        }

        public override bool Equals(object obj)
        {
            CSSCounterValuePairs asPairs = obj as CSSCounterValuePairs;
            if (asPairs == null)
                return false;

            if (this._pairs.Length != asPairs._pairs.Length)
                return false;

            for (int i = 0; i < this._pairs.Length; i++)
            {
                if (!this._pairs[i].Equals(asPairs._pairs[i]))
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            for (int i = 0; i < this._pairs.Length; i++)
            {
                // Shifts each pair's hash by its position, cycling every 16, so the same pairs in
                // another order usually hash differently.
                hashCode = hashCode ^ (this._pairs[i].GetHashCode() << (i % 16));
            }

            return hashCode;
        }

        public override string ToString()
        {
            return String.Join(" ", this._pairs);
        }

        /// <summary>
        /// Per-thread scratch list reused by TryParse. A ThreadStatic field starts null on each
        /// thread, hence the lazy creation below.
        /// </summary>
        [ThreadStatic]
        private static List<CSSCounterValuePair> _parsedPairs;
        /// <summary>
        /// For counter-increment each pair adds to its counter, and for counter-reset each pair
        /// resets it; a null value is passed through for the cascader to handle. Other properties
        /// and empty lists change nothing. The specified value is returned unchanged, but the
        /// counter changes happen on every call, so computing the same element twice applies them
        /// twice.
        /// </summary>
        public static CSSCounterValuePairs GetComputedValue(CSSCascader cascader, SinglePropertyDefinition<CSSCounterValuePairs> property, CSSCounterValuePairs specifiedValue)
        {
            if (specifiedValue._pairs.Length != 0)
            {
                if (property == CSSPropertyTable.CounterIncrement)
                {
                    foreach (var pair in specifiedValue._pairs)
                    {
                        cascader.IncrementCounter(pair.CounterName, pair.Value);
                    }
                }
                else if (property == CSSPropertyTable.CounterReset)
                {
                    foreach (var pair in specifiedValue._pairs)
                    {
                        cascader.ResetCounter(pair.CounterName, pair.Value);
                    }
                }
            }

            return specifiedValue;
        }

        public object ToCSSValue()
        {
            List<object> cssValues = new List<object>(this._pairs.Length);
            for (int i = 0; i < this._pairs.Length; i++)
            {
                this._pairs[i].AddCSSValues(cssValues);
            }

            // A single token is returned bare, so one pair with no value gives just its name. An
            // empty list gives an empty array.
            if (cssValues.Count == 1)
                return cssValues[0];

            return cssValues.ToArray();
        }

        public static bool TryParse(object value, out CSSCounterValuePairs pairs)
        {
            if (StringComparer.InvariantCultureIgnoreCase.Equals(value, "none"))
            {
                pairs = CSSCounterValuePairs.None;
                return true;
            }

            String name = value as String;
            if (name != null)
            {
                pairs = new CSSCounterValuePairs(new CSSCounterValuePair(name));
                return true;
            }

            pairs = null;
            object[] values = value as object[];
            if (values != null)
            {
                if (CSSCounterValuePairs._parsedPairs == null)
                    CSSCounterValuePairs._parsedPairs = new List<CSSCounterValuePair>();
                else
                    CSSCounterValuePairs._parsedPairs.Clear();

                // Walks names left to right and consumes a following integer as that name's value:
                // chapter 2 section becomes (chapter, 2) and (section, no value). A non-string
                // where a name is expected fails the parse, such as a leading integer or two
                // integers in a row. none anywhere in the array turns the whole value into None.
                for (int i = 0; i < values.Length; i++)
                {
                    name = values[i] as String;
                    if (name == null)
                        return false;

                    if (StringComparer.InvariantCultureIgnoreCase.Equals(name, "none"))
                    {
                        pairs = CSSCounterValuePairs.None;
                        return true;
                    }

                    int? int32 = null;
                    if (i + 1 < values.Length && values[i + 1] is Int32)
                    {
                        i++;
                        int32 = (int)values[i];
                    }

                    CSSCounterValuePairs._parsedPairs.Add(new CSSCounterValuePair(name, int32));
                }

                // ToArray copies the pairs before the shared list is cleared. Entries left behind
                // by the early returns above are removed by the Clear at the start of the next
                // call.
                pairs = new CSSCounterValuePairs(CSSCounterValuePairs._parsedPairs.ToArray());
                CSSCounterValuePairs._parsedPairs.Clear();
                return true;
            }

            return false;
        }
    }

    internal struct CSSCounterValuePair
    {
        public readonly String CounterName;
        public readonly int? Value;

        public CSSCounterValuePair(string counterName, int? value = null)
        {
            this.CounterName = counterName;
            this.Value = value;
        }

        public override bool Equals(object obj)
        {
            CSSCounterValuePair? asPair = obj as CSSCounterValuePair?;
            return asPair != null
                && this.CounterName == asPair.Value.CounterName
                && this.Value == asPair.Value.Value;
        }

        public override int GetHashCode()
        {
            // A missing value hashes the same as an explicit 1; Equals still tells them apart.
            return this.CounterName.GetHashCode() ^ (this.Value.GetValueOrDefault(1) << 4);
        }

        public override string ToString()
        {
            if (this.Value == null)
                return this.CounterName;

            return String.Format("{0} {1}", this.CounterName, this.Value.Value);
        }

        /// <summary>
        /// Appends the name and, when present, its integer as separate tokens, the sequence that
        /// TryParse reads back.
        /// </summary>
        public void AddCSSValues(List<object> cssValues)
        {
            cssValues.Add(this.CounterName);
            if (this.Value != null)
                cssValues.Add(this.Value.Value);
        }
    }
}
