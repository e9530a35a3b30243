/*
 * Exercises the CSS support of the document library: parsing text into style sheets, rules,
 * selectors and values; matching selectors against an HTML node tree; and running the cascade to
 * compute each node's property values. The Parse helper feeds every test. The matching and cascade
 * tests build their own small trees before parsing the rules applied to them. Cascade results are
 * read back per node through CSSPropertyTable once Cascade has run.
 */
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Core.CSS;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Parsing;
using Infragistics.Documents.Core.CSS.Properties;
using Infragistics.Documents.Core.CSS.Rules;
using Infragistics.Documents.Core.CSS.Selectors;
using Infragistics.Documents.Core.CSS.Values;
using Infragistics.Documents.Core.Html;
using Xunit;

namespace TrussesPlus.Tests.Core
{
    public class CssTests
    {
        private static CSSStyleSheet Parse(string css)
        {
            return StyleSheetParser.ParseCSSStyleSheet(new ParseContext(), css);
        }

        [Fact]
        public void A_style_sheet_parses_into_its_rules_and_declarations_past_the_errors_in_it()
        {
            CSSStyleSheet sheet = Parse(
                "p { color: red; margin: 1em 2px !important }\n" +
                ".note, #main > em { font-size: 150% }\n" +
                "p..bad { color: blue }\n" +                       // invalid selector: the rule is dropped
                "@unknown-rule x { color: blue }\n" +              // unknown at-rule: dropped
                "a[href^='http']:hover { border: 1px solid #f00 }\n" +
                "/* comment */ li:nth-child(2n+1) ~ li { color: rgb(0, 128, 0) }\n" +
                "@media print { p { color: black } }");

            // Seven rules are written, but the invalid selector and the unknown at-rule are
            // dropped, leaving four style rules and the media rule; the indexes below count from
            // this list, so Rules[2] is the link rule.
            Assert.Equal(new[] { RuleType.Style, RuleType.Style, RuleType.Style, RuleType.Style, RuleType.Media },
                sheet.Rules.Select(r => r.Type));

            var p = (StyleRule)sheet.Rules[0];
            Assert.Equal("p", ((TypeSelector)p.Selector).ElementName);
            Assert.Equal("color", p.Style[0].Name);
            Assert.Equal("red", p.Style[0].Value);
            Assert.False(p.Style[0].IsImportant);
            Assert.True(p.Style["margin"].IsImportant);
            // A multi-value declaration keeps each part as its own value object, in order, and
            // !important marks only the declaration it ends.
            Assert.Equal(new object[] { new DimensionValue(1, "em"), new DimensionValue(2, "px") }, (object[])p.Style["margin"].Value);

            var group = (SelectorGroup)((StyleRule)sheet.Rules[1]).Selector;
            Assert.Equal("note", ((ClassSelector)group.Selectors[0]).ClassName);
            var child = (DescendantCombinatorSelector)group.Selectors[1];
            // The '>' combinator gives a Direct descendant combinator whose ancestor is the
            // '#main' id selector.
            Assert.Equal(DescendantCombinatorType.Direct, child.Type);
            Assert.Equal("main", ((IdSelector)child.AncestorSelector).IdName);
            Assert.Equal(new PercentValue(150), ((StyleRule)sheet.Rules[1]).Style["font-size"].Value);

            var link = (StyleRule)sheet.Rules[2];
            // Components come in source order: the 'a' type selector, the attribute test, then
            // ':hover'.
            SimpleSelector[] parts = ((SimpleSelectorSequence)link.Selector).Components;
            var attribute = (AttributeSelector)parts[1];
            // The quotes around 'http' are not part of the stored value.
            Assert.Equal(new[] { "href", "http" }, new[] { attribute.AttributeName, attribute.ConditionalValue });
            Assert.Equal(AttributeValueComparison.StartsWithValue, attribute.Comparison);
            Assert.Equal(DynamicPseudoClassType.Hover, ((DynamicPseudoClassSelector)parts[2]).Type);
            // The border shorthand is kept as its three values, and the colour keeps its hex
            // digits without the '#'.
            Assert.Equal(new object[] { new DimensionValue(1, "px"), "solid", new HashValue("f00") }, (object[])link.Style["border"].Value);

            var sibling = (SiblingCombinatorSelector)((StyleRule)sheet.Rules[3]).Selector;
            Assert.Equal(SiblingCombinatorType.General, sibling.Type);
            // The leading comment is skipped; '~' makes a General sibling combinator whose
            // previous selector is 'li:nth-child(2n+1)', parsed to a = 2, b = 1.
            var nth = (StructuralPseudoClassSelector)((SimpleSelectorSequence)sibling.PreviousSelector).Components[1];
            Assert.Equal(new ANPlusBExpression(2, 1), nth.Expression);
            var rgb = (CSSFunction)((StyleRule)sheet.Rules[3]).Style["color"].Value;
            Assert.Equal(new object[] { 0, 128, 0 }, rgb.GetAllArguments());

            var media = (MediaRule)sheet.Rules[4];
            // Rules inside '@media print' apply to a print context but not to a screen one, and
            // their parent style sheet is the outer sheet, not the media rule.
            Assert.False(media.Media.IsMediaAllowed(new MediaContext(MediaType.Screen)));
            Assert.True(media.Media.IsMediaAllowed(new MediaContext(MediaType.Print)));
            Assert.Same(sheet, media.Rules[0].ParentStyleSheet);
        }

        [Fact]
        public void A_declaration_without_its_colon_empties_its_block_and_the_next_rule_still_parses()
        {
            CSSStyleSheet sheet = Parse("h1 { color red; font-size: 2em } h2 { color: blue }");

            // The missing colon invalidates the whole block, so font-size is lost too, while
            // parsing picks up again at h2.
            Assert.Equal(0, ((StyleRule)sheet.Rules[0]).Style.Count);
            Assert.Equal("blue", ((StyleRule)sheet.Rules[1]).Style["color"].Value);
        }

        [Fact]
        public void Selectors_match_the_right_nodes_of_a_tree()
        {
            var document = new HtmlDocument();
            var nodes = new Dictionary<string, HtmlNode>();
            // Appends an element, adds the attribute name and value pairs, and records the element
            // under a key; the expected strings list keys in the order the nodes are added.
            HtmlNode Add(HtmlNode parent, string key, string name, params string[] attributes)
            {
                HtmlNode node = parent.AppendChild(document.CreateElement(name));
                for (int i = 0; i < attributes.Length; i += 2)
                    node.Attributes.Add(attributes[i], attributes[i + 1]);
                nodes[key] = node;
                return node;
            }

            HtmlNode body = Add(Add(document.DocumentNode, "html", "html"), "body", "body");
            HtmlNode div = Add(body, "div", "div", "id", "main", "lang", "en-GB");
            // The upper-case 'P' still matches the 'p' selectors below.
            Add(div, "p1", "P", "class", "note first");
            Add(Add(div, "p2", "p"), "em", "em");
            HtmlNode ul = Add(div, "ul", "ul");
            Add(ul, "li1", "li");
            Add(ul, "li2", "li", "title", "two words");
            Add(ul, "li3", "li");
            Add(body, "a", "a", "href", "http://example.com").IsHovered = true;
            // li3 gets an empty text node, which ':empty' still accepts.
            nodes["li3"].AppendChild(document.CreateTextNode(""));

            CSSStyleSheet sheet = Parse(
                "div p {} p > em {} div > em {} .note {} #main {} [lang|=en] {} p:first-child {} li:nth-child(2n) {}" +
                "p + ul {} p ~ p {} a:hover {} a:visited {} [title~=words] {} li:not(:first-child) {} :root {} li:last-of-type {}" +
                "li:empty {} *:lang(en) > p {} ul li + li {}");
            // One entry per rule, in sheet order. For example, 'div > em' matches nothing because
            // em's parent is p2; '[lang|=en]' matches the 'en-GB' div; '*:lang(en) > p' matches
            // both paragraphs through the language inherited from the div; 'a:visited' matches
            // nothing because only hover is set.
            string[] expected =
            {
                "p1 p2", "em", "", "p1", "div", "div", "p1", "li2",
                "ul", "p2", "a", "", "li2", "li2 li3", "html", "li3",
                "li1 li2 li3", "p1 p2", "li2 li3",
            };

            for (int i = 0; i < expected.Length; i++)
            {
                Selector selector = ((StyleRule)sheet.Rules[i]).Selector;
                // Tests every recorded node against the rule's selector; the match list joins
                // their keys with spaces.
                IEnumerable<string> matched = nodes.Where(n => selector.DoesApplyTo(new SelectorQueryInfo(sheet, n.Value), out _)).Select(n => n.Key);
                // The message names the selector and what it matched, to show which rule failed.
                Assert.True(expected[i] == string.Join(" ", matched), selector + ": " + string.Join(" ", matched));
            }
        }

        [Fact]
        public void The_cascade_computes_each_node_by_specificity_order_importance_and_inheritance()
        {
            var document = new HtmlDocument();
            HtmlNode body = document.DocumentNode.AppendChild(document.CreateElement("html")).AppendChild(document.CreateElement("body"));
            // Each node is a p under body with an id and a class, plus an inline style attribute
            // when one is given.
            HtmlNode Add(string id, string cls, string style = null)
            {
                HtmlNode node = body.AppendChild(document.CreateElement("p"));
                node.Attributes.Add("id", id);
                node.Attributes.Add("class", cls);
                if (style != null)
                    node.Attributes.Add("style", style);
                return node;
            }

            HtmlNode plain = Add("a", "");
            HtmlNode note = Add("b", "note");
            HtmlNode byId = Add("x", "note");
            HtmlNode important = Add("x", "note imp");
            HtmlNode inline = Add("x", "note", "color: teal; border-left: thin solid");
            HtmlNode big = Add("c", "big");
            HtmlNode span = big.AppendChild(document.CreateElement("span"));
            span.AppendChild(document.CreateTextNode("text"));
            // The rules are ordered so that a later rule must lose to a stronger one: '.note'
            // follows '#x', and the second 'p' rule follows the first.
            document.StyleSheets.Add(Parse(
                "body { font-size: 20pt; color: navy; background-color: yellow }\n" +
                "p { color: red }\n" +
                ".imp { color: purple !important }\n" +
                "#x { color: blue }\n" +
                ".note { color: green }\n" +
                "p { color: maroon }\n" +
                "p.big { font-size: 1.5em; margin: 0 0 0 2em; border-left-width: 1em }"));

            // The values read below are the ones computed by this call.
            new CSSCascader(document, new CSSCascadeContext()).Cascade();

            Assert.Equal("navy", CSSPropertyTable.Color.GetValue(body));
            Assert.Equal("maroon", CSSPropertyTable.Color.GetValue(plain));      // the later of two equal rules
            Assert.Equal("green", CSSPropertyTable.Color.GetValue(note));        // a class over a type
            Assert.Equal("blue", CSSPropertyTable.Color.GetValue(byId));         // an id over a class, before it or not
            Assert.Equal("purple", CSSPropertyTable.Color.GetValue(important));  // !important over an id
            Assert.Equal("teal", CSSPropertyTable.Color.GetValue(inline));       // the style attribute over an id
            // The span has no rule of its own; its parent 'big' gets maroon from the p rules.
            Assert.Equal("maroon", CSSPropertyTable.Color.GetValue(span));       // inherited
            Assert.Equal("transparent", CSSPropertyTable.BackgroundColor.GetValue(span)); // not inherited: initial
            Assert.Equal(CSSDisplay.Block, CSSPropertyTable.Display.GetValue(plain));   // from the user agent sheet (a stream)
            Assert.Equal(CSSDisplay.Inline, CSSPropertyTable.Display.GetValue(span));

            Assert.Equal(new DimensionValue(20, "pt"), CSSPropertyTable.FontSize.GetValue(plain).Length);
            Assert.Equal(new DimensionValue(30, "pt"), CSSPropertyTable.FontSize.GetValue(big).Length);  // 1.5em of the parent's 20pt
            // The span inherits the computed 30pt, not the 1.5em.
            Assert.Equal(new DimensionValue(30, "pt"), CSSPropertyTable.FontSize.GetValue(span).Length);
            Assert.Equal(new DimensionValue(60, "pt"), CSSPropertyTable.MarginLeft.GetValue(big).Length); // 2em of its own 30pt
            Assert.Equal(new DimensionValue(0, "pt"), CSSPropertyTable.BorderLeftWidth.GetValue(big).Length); // no border style: 0
            // 'thin' in the inline shorthand computes to 1px.
            Assert.Equal(new DimensionValue(1, "px"), CSSPropertyTable.BorderLeftWidth.GetValue(inline).Length);
            Assert.Equal("teal", CSSPropertyTable.BorderLeftColor.GetValue(inline)); // starts as the color
            // 1.12 × the inherited 20pt = 22.4pt.
            Assert.Equal(new DimensionValue(1.12 * 20, "pt"), CSSPropertyTable.MarginTop.GetValue(plain).Length); // user agent 1.12em
        }
    }
}
