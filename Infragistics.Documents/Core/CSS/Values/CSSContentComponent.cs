/*
 * Models the pieces of a CSS content value: literal text, a url, attr(), counter(), counters() and
 * quote keywords. The static TryParse turns one parsed value into the matching subclass, and
 * ToCSSValue turns a component back into the parsed form TryParse accepts. GetComputedValue
 * resolves a component against the cascader, mostly into plain text built from the element's
 * attributes, counter values or quote level. Quote components change the cascader's quote depth
 * while they compute, so the order of computation decides which quote strings appear.
 */
using System;
using System.Linq;
using Infragistics.Documents.Core.CSS.Cascading;

namespace Infragistics.Documents.Core.CSS.Values
{
    internal abstract class CSSContentComponent
    {
        /// <summary>
        /// Equals and GetHashCode are abstract, so every subclass must define its own value
        /// equality.
        /// </summary>
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();

        public abstract CSSContentComponent GetComputedValue(CSSCascader cascader);
        public abstract object ToCSSValue();
        /// <summary>
        /// Sealed, so a component's text always comes from the object that ToCSSValue returns.
        /// </summary>
        public sealed override string ToString()
        {
            return this.ToCSSValue().ToString();
        }

        /// <summary>
        /// Checks in a fixed order: string literal, url, the three recognised functions, then quote
        /// keywords. counter and counters return at once with their own parse result. A function
        /// named attr whose argument is not a single bare string falls through to the quote-keyword
        /// check, as does any other function name.
        /// </summary>
        public static bool TryParse(object value, out CSSContentComponent component)
        {
            StringLiteral asStringLiteral = value as StringLiteral;
            if (asStringLiteral != null)
            {
                component = new CSSContentStringComponent(asStringLiteral.Value);
                return true;
            }

            UrlValue asUrl = value as UrlValue;
            if (asUrl != null)
            {
                component = new CSSContentUrlComponent(asUrl);
                return true;
            }

            CSSFunction asFunction = value as CSSFunction;
            if (asFunction != null)
            {
                if (String.Equals(asFunction.Name, "attr", StringComparison.InvariantCultureIgnoreCase))
                {
                    // attr takes one bare identifier; a flattened argument list or a quoted string
                    // literal fails this cast.
                    string name = asFunction.Argument as string;
                    if (name != null)
                    {
                        component = new CSSContentAttributeComponent(name);
                        return true;
                    }
                }
                else if (String.Equals(asFunction.Name, "counter", StringComparison.InvariantCultureIgnoreCase))
                {
                    component = CSSContentCounterComponent.TryParse(asFunction);
                    return component != null;
                }
                else if (String.Equals(asFunction.Name, "counters", StringComparison.InvariantCultureIgnoreCase))
                {
                    component = CSSContentCountersComponent.TryParse(asFunction);
                    return component != null;
                }
            }

            CSSContentQuoteType quoteType;
            if (CSSUtilities.TryParseContentQuoteType(value, out quoteType))
            {
                component = new CSSContentQuoteComponent(quoteType);
                return true;
            }

            component = null;
            return false;
        }
    }

    internal sealed class CSSContentStringComponent : CSSContentComponent
    {
        public readonly string Text;

        public CSSContentStringComponent(string text)
        {
            this.Text = text;
        }

        public override bool Equals(object obj)
        {
            CSSContentStringComponent other = obj as CSSContentStringComponent;
            return other != null
                && this.Text == other.Text;
        }

        public override int GetHashCode()
        {
            return this.Text.GetHashCode();
        }

        /// <summary>
        /// Literal text needs no resolution, so the same instance serves as its computed value.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            return this;
        }

        public override object ToCSSValue()
        {
            return new StringLiteral(this.Text);
        }
    }

    internal sealed class CSSContentUrlComponent : CSSContentComponent
    {
        public readonly UrlValue Url;

        public CSSContentUrlComponent(UrlValue Url)
        {
            this.Url = Url;
        }

        public override bool Equals(object obj)
        {
            CSSContentUrlComponent other = obj as CSSContentUrlComponent;
            return other != null
                && this.Url.Equals(other.Url);
        }

        public override int GetHashCode()
        {
            return this.Url.GetHashCode();
        }

        /// <summary>
        /// Resolves the url through UrlValue.GetComputedValue and wraps the result in a new
        /// component, leaving this one unchanged.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            return new CSSContentUrlComponent(UrlValue.GetComputedValue(cascader, this.Url));
        }

        public override object ToCSSValue()
        {
            return this.Url;
        }
    }

    internal sealed class CSSContentCounterComponent : CSSContentComponent
    {
        public readonly string CounterName;
        public readonly CSSListStyleType ListStyleType;

        public CSSContentCounterComponent(string counterName, CSSListStyleType listStyleType = CSSListStyleType.Decimal)
        {
            this.CounterName = counterName;
            this.ListStyleType = listStyleType;
        }

        public override bool Equals(object obj)
        {
            CSSContentCounterComponent other = obj as CSSContentCounterComponent;
            return other != null
                && this.CounterName == other.CounterName
                && this.ListStyleType == other.ListStyleType;
        }

        public override int GetHashCode()
        {
            return this.CounterName.GetHashCode() + (byte)this.ListStyleType;
        }

        /// <summary>
        /// Reads the counter's current value from the cascader and formats it in the list style.
        /// The result is a string component, so computing it again returns it unchanged rather than
        /// re-reading the counter.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            return new CSSContentStringComponent(CSSUtilities.FormatListNumber(cascader.GetCounterValue(CounterName), ListStyleType));
        }

        /// <summary>
        /// Decimal is the default, so it is written as counter(name), which reparses to an equal
        /// component through the single-string branch of TryParse. Other styles are written as a
        /// two-argument separator expression.
        /// </summary>
        public override object ToCSSValue()
        {
            if (this.ListStyleType == CSSListStyleType.Decimal)
                return new CSSFunction("counter", this.CounterName);

            return new CSSFunction("counter", new CSSBinaryExpression(this.CounterName, CSSOperator.ArgumentSeparator, CSSUtilities.ToCSSText(this.ListStyleType)));
        }

        /// <summary>
        /// counter(name) arrives as a plain string argument and gets decimal style. Otherwise the
        /// flattened list must have exactly two entries: a bare name and a style that
        /// TryParseListStyleType accepts. A quoted name flattens to one StringLiteral entry and
        /// yields null, as does a three-argument call.
        /// </summary>
        public static CSSContentCounterComponent TryParse(CSSFunction function)
        {
            string name = function.Argument as string;
            if (name != null)
                return new CSSContentCounterComponent(name, CSSListStyleType.Decimal);

            object[] arguments = function.GetAllArguments();
            if (arguments.Length != 2)
                return null;

            name = arguments[0] as string;
            if (name == null)
                return null;

            CSSListStyleType listStyleType;
            if (!CSSUtilities.TryParseListStyleType(arguments[1], out listStyleType))
                return null;

            return new CSSContentCounterComponent(name, listStyleType);
        }
    }

    internal sealed class CSSContentCountersComponent : CSSContentComponent
    {
        public readonly string CounterName;
        public readonly CSSListStyleType ListStyleType;
        public readonly string Separator;

        public CSSContentCountersComponent(string counterName, string separator, CSSListStyleType listStyleType = CSSListStyleType.Decimal)
        {
            this.CounterName = counterName;
            this.ListStyleType = listStyleType;
            this.Separator = separator;
        }

        public override bool Equals(object obj)
        {
            CSSContentCountersComponent other = obj as CSSContentCountersComponent;
            return other != null
                && this.CounterName == other.CounterName
                && this.Separator == other.Separator
                && this.ListStyleType == other.ListStyleType;
        }

        public override int GetHashCode()
        {
            return (this.CounterName.GetHashCode()
                ^ (this.Separator.GetHashCode() << 4))
                + (byte)this.ListStyleType;
        }

        /// <summary>
        /// Formats every value the cascader returns for the counter name in the list style and
        /// joins them with the separator. For example, three values and a separator "." give three
        /// formatted parts divided by two dots. The parts follow the order in which
        /// GetCounterValues returns them.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            return new CSSContentStringComponent(
                string.Join(
                    this.Separator,
                    cascader.GetCounterValues(CounterName).Select(c => CSSUtilities.FormatListNumber(c, this.ListStyleType))));
        }

        /// <summary>
        /// Decimal is left out as the default. The separator is always written back as a string
        /// literal, because TryParse accepts only a StringLiteral in that position.
        /// </summary>
        public override object ToCSSValue()
        {
            if (this.ListStyleType == CSSListStyleType.Decimal)
                return new CSSFunction("counters", new CSSBinaryExpression(this.CounterName, CSSOperator.ArgumentSeparator, new StringLiteral(this.Separator)));

            return new CSSFunction("counters", CSSBinaryExpression.CreateMultiple(CSSOperator.ArgumentSeparator, this.CounterName, new StringLiteral(this.Separator), CSSUtilities.ToCSSText(this.ListStyleType)));
        }

        /// <summary>
        /// Needs two or three flattened arguments: a bare name, a string-literal separator and an
        /// optional list style. counters(item, ".") gives decimal style. A bare-word separator, a
        /// missing separator, a fourth argument or an unparseable style yields null.
        /// </summary>
        public static CSSContentCountersComponent TryParse(CSSFunction function)
        {
            object[] arguments = function.GetAllArguments();
            if (arguments.Length < 2 || arguments.Length > 3)
                return null;

            string name =arguments[0] as string;
            StringLiteral separator = arguments[1] as StringLiteral;
            if (name == null || separator == null)
                return null;

            // Starts at Decimal so the two-argument form keeps it; the && skips the style parse
            // unless a third argument exists.
            CSSListStyleType listStyleType = CSSListStyleType.Decimal;
            if (arguments.Length == 3 && !CSSUtilities.TryParseListStyleType(arguments[2], out listStyleType))
                return null;

            return new CSSContentCountersComponent(name, separator.Value, listStyleType);
        }
    }

    internal sealed class CSSContentAttributeComponent : CSSContentComponent
    {
        public readonly string AttributeName;

        public CSSContentAttributeComponent(string attributeName)
        {
            this.AttributeName = attributeName;
        }

        public override bool Equals(object obj)
        {
            CSSContentAttributeComponent other = obj as CSSContentAttributeComponent;
            return other != null
                && this.AttributeName == other.AttributeName;
        }

        public override int GetHashCode()
        {
            return this.AttributeName.GetHashCode();
        }

        /// <summary>
        /// Looks the attribute up on the element being finalised with an empty-string fallback, so
        /// a missing attribute produces empty text.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            return new CSSContentStringComponent(
                cascader.FinalizingElement.GetAttributeValue(this.AttributeName, string.Empty));
        }

        public override object ToCSSValue()
        {
            return new CSSFunction("attr", this.AttributeName);
        }
    }

    internal sealed class CSSContentQuoteComponent : CSSContentComponent
    {
        public readonly CSSContentQuoteType Type;

        public CSSContentQuoteComponent(CSSContentQuoteType type)
        {
            this.Type = type;
        }

        public override bool Equals(object obj)
        {
            CSSContentQuoteComponent other = obj as CSSContentQuoteComponent;
            return other != null
                && this.Type == other.Type;
        }

        public override int GetHashCode()
        {
            return this.Type.GetHashCode();
        }

        /// <summary>
        /// Computing a quote component changes the cascader's quote level, so each one must be
        /// computed once and in document order. An open quote reads the string for the current
        /// level and then increments. A close quote decrements first and then reads. So an open and
        /// a close starting at level 0 both use level 0 and leave the level at 0.
        /// </summary>
        public override CSSContentComponent GetComputedValue(CSSCascader cascader)
        {
            switch (this.Type)
            {
                case CSSContentQuoteType.CloseQuote:
                    {
                        cascader.DecrementQuoteLevel();
                        string quote = cascader.FinalizingComputedStyle.GetValue(Properties.CSSPropertyTable.Quotes).GetCloseQuote(cascader.CurrentQuoteLevel);
                        return new CSSContentStringComponent(quote);
                    }
                // The no- forms move the level exactly as the real quotes do but output empty
                // text, which keeps later quotes nested correctly.
                case CSSContentQuoteType.NoOpenQuote:
                    {
                        cascader.IncrementQuoteLevel();
                        return new CSSContentStringComponent(string.Empty);
                    }
                case CSSContentQuoteType.NoCloseQuote:
                    {
                        cascader.DecrementQuoteLevel();
                        return new CSSContentStringComponent(string.Empty);
                    }
                // Any unlisted quote type is treated as an open quote.
                case CSSContentQuoteType.OpenQuote:
                default:
                    {
                        string quote = cascader.FinalizingComputedStyle.GetValue(Properties.CSSPropertyTable.Quotes).GetOpenQuote(cascader.CurrentQuoteLevel);
                        cascader.IncrementQuoteLevel();
                        return new CSSContentStringComponent(quote);
                    }
            }
        }

        public override object ToCSSValue()
        {
            return CSSUtilities.ToCSSText(this.Type);
        }
    }
}
