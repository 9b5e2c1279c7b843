// Stand-in for the mshtml COM interop (Internet Explorer document object model): only the
// interfaces and members the report forms use, implemented by AxSHDocVw.HtmlDocument.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        HTMLStyleSheetsCollection styleSheets { get; }
    }

    public interface IHTMLDocument3
    {
        /// <summary>The element with this id attribute, or null.</summary>
        IHTMLElement getElementById(string v);
    }

    public interface HTMLStyleSheetsCollection
    {
        int length { get; }
        /// <summary>The style sheet (IHTMLStyleSheet) at the index held in pvarIndex.</summary>
        object item(ref object pvarIndex);
    }

    public interface IHTMLStyleSheet
    {
        IHTMLStyleSheetRulesCollection rules { get; }
    }

    public interface IHTMLStyleSheetRulesCollection
    {
        int length { get; }
        HTMLStyleSheetRule item(int index);
    }

    public interface IHTMLStyleSheetRule
    {
        IHTMLRuleStyle style { get; }
    }

    public interface HTMLStyleSheetRule : IHTMLStyleSheetRule
    {
    }

    /// <summary>CSS properties of a rule; null when the rule does not set the property.</summary>
    public interface IHTMLRuleStyle
    {
        object width { get; set; }
        object marginTop { get; set; }
        object marginBottom { get; set; }
        object marginLeft { get; set; }
        object marginRight { get; set; }
    }

    public interface IHTMLElement
    {
        string innerText { get; set; }
    }
}
