// Stand-in for the mshtml interop types that GAdwords.cs calls. Internet Explorer's engine is a
// renderer that is not rebuilt here and no package serves these types, so they are declarations
// only: nothing implements them, and under Mono HtmlElement.DomElement never hands one out.
namespace mshtml
{
    public interface HTMLInputElement
    {
        void click();
    }

    public interface DispHTMLInputElement
    {
        string value { get; set; }
        void focus();
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    }

    public interface HTMLSelectElement
    {
    }

    public abstract class HTMLSelectElementClass : HTMLSelectElement
    {
        public abstract object IHTMLSelectElement_get_onchange();
    }

    public interface DispHTMLSelectElement
    {
        bool FireEvent(string bstrEventName, ref object pvarEventObject);
    }
}
