// Stand-in DOM of the "mono-webkit" browser engine (see WebBrowser.cs): replaces a real HTML
// engine's document model with HtmlAgilityPack's. It answers only what Mono's WebBrowser,
// HtmlDocument and HtmlElement call for DocumentText, Forms, GetElementsByTagName,
// GetAttribute/SetAttribute and Name; members that nothing calls throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    /// <summary>
    /// A loaded page.
    /// </summary>
    internal class Document : Node, IDocument
    {
        private readonly WebBrowser _browser;

        private readonly string _text;

        private readonly HtmlDocument _html = new HtmlDocument();

        private readonly Element _documentElement;

        private bool _changed;

        public Document(WebBrowser browser, string text)
        {
            _browser = browser;
            _text = text ?? "";
            _html.LoadHtml(_text);
            _documentElement = new Element(this, _html.DocumentNode);
        }

        internal WebBrowser Browser
        {
            get { return _browser; }
        }

        /// <summary>
        /// The page as text: the text it was loaded from until an attribute is set, then the
        /// changed DOM written out.
        /// </summary>
        internal string Text
        {
            get { return _changed ? _html.DocumentNode.OuterHtml : _text; }
        }

        internal void MarkChanged()
        {
            _changed = true;
        }

        /// <summary>
        /// Mono's WebBrowser gets and sets DocumentText as the document element's OuterHTML, so the
        /// document element here stands for the whole page (see <see cref="Element.OuterHTML"/>).
        /// </summary>
        public IElement DocumentElement
        {
            get { return _documentElement; }
        }

        public IElementCollection Forms
        {
            get { return _documentElement.GetElementsByTagName("form"); }
        }

        IElement IDocument.Active { get { throw new NotSupportedException(); } }
        string IDocument.ActiveLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Anchors { get { throw new NotSupportedException(); } }
        IElementCollection IDocument.Applets { get { throw new NotSupportedException(); } }
        string IDocument.Background { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.BackColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElement IDocument.Body { get { throw new NotSupportedException(); } }
        string IDocument.Charset { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.Cookie { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IDocumentType IDocument.DocType { get { throw new NotSupportedException(); } }
        string IDocument.Domain { get { throw new NotSupportedException(); } }
        string IDocument.ForeColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Images { get { throw new NotSupportedException(); } }
        IDOMImplementation IDocument.Implementation { get { throw new NotSupportedException(); } }
        string IDocument.LinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IElementCollection IDocument.Links { get { throw new NotSupportedException(); } }
        IStylesheetList IDocument.Stylesheets { get { throw new NotSupportedException(); } }
        string IDocument.Title { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IDocument.Url { get { throw new NotSupportedException(); } }
        string IDocument.VisitedLinkColor { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IWindow IDocument.Window { get { throw new NotSupportedException(); } }
        event EventHandler IDocument.LoadStopped { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        IAttribute IDocument.CreateAttribute(string name) { throw new NotSupportedException(); }
        IElement IDocument.CreateElement(string tagName) { throw new NotSupportedException(); }
        IElement IDocument.GetElementById(string id) { throw new NotSupportedException(); }
        IElement IDocument.GetElement(int x, int y) { throw new NotSupportedException(); }
        /// <summary>
        /// A real DOM document finds elements by tag name itself, but this stub throws here; the
        /// search works only through DocumentElement, which Forms uses.
        /// </summary>
        IElementCollection IDocument.GetElementsByTagName(string id) { throw new NotSupportedException(); }
        void IDocument.Write(string text) { throw new NotSupportedException(); }
        string IDocument.InvokeScript(string script) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An element of a page, or the page itself as its document element.
    /// </summary>
    internal class Element : Node, IElement
    {
        private readonly Document _owner;

        private readonly HtmlNode _node;

        public Element(Document owner, HtmlNode node)
        {
            _owner = owner;
            _node = node;
        }

        /// <summary>
        /// Only the document element's: the whole page as text; setting it loads a new page, as
        /// setting WebBrowser.DocumentText does.
        /// </summary>
        public string OuterHTML
        {
            get
            {
                // In this stub only the document element gives OuterHTML and any other element
                // throws here, unlike an element of a real HTML engine, which gives its own
                // markup.
                if (_node.NodeType != HtmlNodeType.Document)
                    throw new NotSupportedException();
                return _owner.Text;
            }
            set
            {
                if (_node.NodeType != HtmlNodeType.Document)
                    throw new NotSupportedException();
                _owner.Browser.LoadHtml(value);
            }
        }

        /// <summary>
        /// The descendant elements with the given tag name, in document order; the name is not
        /// case-sensitive.
        /// </summary>
        public IElementCollection GetElementsByTagName(string name)
        {
            return new ElementCollection(_node.Descendants()
                .Where(n => n.NodeType == HtmlNodeType.Element
                    && string.Equals(n.Name, name, StringComparison.OrdinalIgnoreCase))
                .Select(n => (IElement)new Element(_owner, n)));
        }

        /// <summary>
        /// An attribute as the form fields report it: "checked" and "selected" as "True" or "False",
        /// an INPUT's "type" in lower case ("text" when absent), a TEXTAREA's "value" as its text.
        /// Entities are decoded; a missing attribute gives "".
        /// </summary>
        public string GetAttribute(string name)
        {
            string attr = name.ToLowerInvariant();
            switch (attr)
            {
                case "checked":
                case "selected":
                    return _node.Attributes[attr] != null ? "True" : "False";
                case "type":
                    if (_node.Name == "input")
                        return Attribute("type", "text").ToLowerInvariant();
                    break;
                case "value":
                    if (_node.Name == "textarea")
                        return HtmlEntity.DeEntitize(_node.InnerHtml);
                    break;
            }
            return Attribute(attr, "");
        }

        /// <summary>
        /// Sets an attribute; the "value" of a TEXTAREA is its text.
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            string attr = name.ToLowerInvariant();
            string encoded = (value ?? "").Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
            if (_node.Name == "textarea" && attr == "value")
                _node.InnerHtml = encoded;
            else
                _node.SetAttributeValue(attr, encoded);
            _owner.MarkChanged();
        }

        private string Attribute(string name, string missing)
        {
            HtmlAttribute attribute = _node.Attributes[name];
            return attribute == null ? missing : HtmlEntity.DeEntitize(attribute.Value);
        }


        IElementCollection IElement.All { get { throw new NotSupportedException(); } }
        IElementCollection IElement.Children { get { throw new NotSupportedException(); } }
        int IElement.ClientWidth { get { throw new NotSupportedException(); } }
        int IElement.ClientHeight { get { throw new NotSupportedException(); } }
        int IElement.ScrollHeight { get { throw new NotSupportedException(); } }
        int IElement.ScrollWidth { get { throw new NotSupportedException(); } }
        int IElement.ScrollLeft { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.ScrollTop { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.OffsetHeight { get { throw new NotSupportedException(); } }
        int IElement.OffsetWidth { get { throw new NotSupportedException(); } }
        int IElement.OffsetLeft { get { throw new NotSupportedException(); } }
        int IElement.OffsetTop { get { throw new NotSupportedException(); } }
        IElement IElement.OffsetParent { get { throw new NotSupportedException(); } }
        string IElement.InnerText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IElement.InnerHTML { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IElement.OuterText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IElement.Style { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        int IElement.TabIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        string IElement.TagName { get { throw new NotSupportedException(); } }
        bool IElement.Disabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        System.IO.Stream IElement.ContentStream { get { throw new NotSupportedException(); } }
        IElement IElement.AppendChild(IElement child) { throw new NotSupportedException(); }
        void IElement.Blur() { throw new NotSupportedException(); }
        void IElement.Focus() { throw new NotSupportedException(); }
        bool IElement.HasAttribute(string name) { throw new NotSupportedException(); }
        void IElement.ScrollIntoView(bool alignWithTop) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The members of INode common to a document and an element; nothing calls them.
    /// </summary>
    internal abstract class Node : INode
    {
        IAttributeCollection INode.Attributes { get { throw new NotSupportedException(); } }
        INodeList INode.ChildNodes { get { throw new NotSupportedException(); } }
        INode INode.FirstChild { get { throw new NotSupportedException(); } }
        INode INode.LastChild { get { throw new NotSupportedException(); } }
        string INode.LocalName { get { throw new NotSupportedException(); } }
        INode INode.Next { get { throw new NotSupportedException(); } }
        IDocument INode.Owner { get { throw new NotSupportedException(); } }
        INode INode.Parent { get { throw new NotSupportedException(); } }
        INode INode.Previous { get { throw new NotSupportedException(); } }
        NodeType INode.Type { get { throw new NotSupportedException(); } }
        string INode.Value { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        IntPtr INode.AccessibleObject { get { throw new NotSupportedException(); } }
        event NodeEventHandler INode.Click { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.DoubleClick { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.KeyDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.KeyPress { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.KeyUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseEnter { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseLeave { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseMove { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseOver { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.MouseUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.OnFocus { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler INode.OnBlur { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        INode INode.InsertBefore(INode newChild, INode refChild) { throw new NotSupportedException(); }
        INode INode.ReplaceChild(INode newChild, INode oldChild) { throw new NotSupportedException(); }
        INode INode.RemoveChild(INode child) { throw new NotSupportedException(); }
        INode INode.AppendChild(INode child) { throw new NotSupportedException(); }
        void INode.FireEvent(string eventName) { throw new NotSupportedException(); }
        void INode.AttachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        void INode.DetachEventHandler(string eventName, EventHandler handler) { throw new NotSupportedException(); }
        void INode.AttachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
        void INode.DetachEventHandler(string eventName, Delegate handler) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A list of elements, read by enumerating it.
    /// </summary>
    internal class ElementCollection : IElementCollection
    {
        private readonly List<IElement> _items;

        public ElementCollection(IEnumerable<IElement> items)
        {
            _items = new List<IElement>(items);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// The indexers here and Count below throw in this stub, so the collection can only be
        /// enumerated, unlike an element collection of a real engine, which reports its length and
        /// gives items by position.
        /// </summary>
        IElement IElementCollection.this[int index] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        INode INodeList.this[int index] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        object IList.this[int index] { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        bool IList.IsReadOnly { get { throw new NotSupportedException(); } }
        bool IList.IsFixedSize { get { throw new NotSupportedException(); } }
        int IList.Add(object value) { throw new NotSupportedException(); }
        bool IList.Contains(object value) { throw new NotSupportedException(); }
        void IList.Clear() { throw new NotSupportedException(); }
        int IList.IndexOf(object value) { throw new NotSupportedException(); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { throw new NotSupportedException(); }
        void IList.RemoveAt(int index) { throw new NotSupportedException(); }
        int ICollection.Count { get { throw new NotSupportedException(); } }
        object ICollection.SyncRoot { get { throw new NotSupportedException(); } }
        bool ICollection.IsSynchronized { get { throw new NotSupportedException(); } }
        void ICollection.CopyTo(Array array, int index) { throw new NotSupportedException(); }
    }
}
