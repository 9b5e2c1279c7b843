// Stand-in for the Internet Explorer document object behind AxWebBrowser.Document: holds the
// HTML text of the loaded file, its <style> blocks as style sheets of rules, and finds elements
// by id. Changes to an element's text are made in the HTML text; changes to rule properties are
// kept in the rule.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using mshtml;

namespace AxSHDocVw
{
    internal class HtmlDocument : IHTMLDocument2, IHTMLDocument3, HTMLStyleSheetsCollection
    {
        readonly List<StyleSheet> sheets = new List<StyleSheet>();

        internal HtmlDocument(string html)
        {
            Html = html;
            // Only <style> blocks become style sheets here, while Internet Explorer's styleSheets
            // also holds sheets loaded from linked files.
            foreach (Match m in Regex.Matches(html, @"<style\b[^>]*>(.*?)</style\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                sheets.Add(new StyleSheet(m.Groups[1].Value));
        }

        internal string Html { get; set; }

        /// <summary>The text of the page as a browser shows it, without markup.</summary>
        internal string Text
        {
            get
            {
                string s = Regex.Replace(Html, @"<(head|style|script)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                s = Regex.Replace(s, @"\s+", " ");
                s = Regex.Replace(s, @"<(br|/p|/tr|/div|/h\d|/li|/table|/caption)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"<(/td|/th)\b[^>]*>", "\t", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"<[^>]*>", "");
                s = WebUtility.HtmlDecode(s);
                s = Regex.Replace(s, @"[ \u00a0]*\n[ \u00a0]*", "\n");
                return Regex.Replace(s, @"\n{3,}", "\n\n").Trim().Replace("\n", "\r\n");
            }
        }

        public HTMLStyleSheetsCollection styleSheets => this;

        int HTMLStyleSheetsCollection.length => sheets.Count;

        object HTMLStyleSheetsCollection.item(ref object pvarIndex)
        {
            return sheets[(int)pvarIndex];
        }

        public IHTMLElement getElementById(string v)
        {
            Match m = Element.Find(Html, v);
            return m.Success ? new Element(this, v) : null;
        }

        class Element : IHTMLElement
        {
            readonly HtmlDocument doc;
            readonly string id;

            internal Element(HtmlDocument doc, string id)
            {
                this.doc = doc;
                this.id = id;
            }

            // Group 2 is the element's content up to its closing tag.
            internal static Match Find(string html, string id)
            {
                return Regex.Match(html, @"<(\w+)\b[^>]*\bid\s*=\s*[""']?" + Regex.Escape(id) + @"[""']?(?=[\s/>])[^>]*>(.*?)</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            public string innerText
            {
                get
                {
                    Match m = Find(doc.Html, id);
                    // Markup inside the element is stripped with no line breaks added and
                    // whitespace kept as written, unlike Internet Explorer's innerText, which
                    // collapses whitespace and turns <br> and block ends into line breaks.
                    return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, @"<[^>]*>", "")) : null;
                }
                set
                {
                    Match m = Find(doc.Html, id);
                    if (m.Success)
                    {
                        Group g = m.Groups[2];
                        doc.Html = doc.Html.Substring(0, g.Index) + WebUtility.HtmlEncode(value) + doc.Html.Substring(g.Index + g.Length);
                    }
                }
            }
        }

        class StyleSheet : IHTMLStyleSheet, IHTMLStyleSheetRulesCollection
        {
            readonly List<Rule> rules = new List<Rule>();

            internal StyleSheet(string css)
            {
                css = Regex.Replace(css, @"/\*.*?\*/|<!--|-->", "", RegexOptions.Singleline);
                foreach (Match m in Regex.Matches(css, @"([^{}]+)\{([^{}]*)\}"))
                    rules.Add(new Rule(m.Groups[2].Value));
            }

            IHTMLStyleSheetRulesCollection IHTMLStyleSheet.rules => this;
            public int length => rules.Count;
            public HTMLStyleSheetRule item(int index) => rules[index];
        }

        class Rule : HTMLStyleSheetRule, IHTMLRuleStyle
        {
            readonly Dictionary<string, string> props = new Dictionary<string, string>();

            internal Rule(string declarations)
            {
                foreach (string d in declarations.Split(';'))
                {
                    int colon = d.IndexOf(':');
                    if (colon > 0)
                        props[d.Substring(0, colon).Trim().ToLowerInvariant()] = d.Substring(colon + 1).Trim();
                }
            }

            public IHTMLRuleStyle style => this;

            object Get(string name) => props.TryGetValue(name, out string v) ? v : null;
            /// <summary>
            /// A value set here stays in the rule only: Text, and so what AxWebBrowser shows and
            /// prints, does not change, unlike Internet Explorer, which lays the page out again
            /// with the new style.
            /// </summary>
            void Set(string name, object value) => props[name] = value?.ToString();

            public object width { get => Get("width"); set => Set("width", value); }
            public object marginTop { get => Get("margin-top"); set => Set("margin-top", value); }
            public object marginBottom { get => Get("margin-bottom"); set => Set("margin-bottom", value); }
            public object marginLeft { get => Get("margin-left"); set => Set("margin-left", value); }
            public object marginRight { get => Get("margin-right"); set => Set("margin-right", value); }
        }
    }
}
