// Stand-in for the browser engine "mono-webkit". With MONO_BROWSER_ENGINE=webkit, Mono's
// Mono.WebBrowser.Manager loads this assembly and creates Mono.WebKit.WebBrowser as the engine of
// System.Windows.Forms.WebBrowser; it replaces a real HTML engine (gluezilla or webkit-sharp, which
// Debian does not ship). It parses the HTML it is given with HtmlAgilityPack into a DOM (Dom.cs) and
// answers only what Mono's WebBrowser, HtmlDocument and HtmlElement call for DocumentText, Document,
// Forms, GetElementsByTagName, GetAttribute/SetAttribute and Name, raising the load events that
// become Navigating, Navigated and DocumentCompleted. It draws nothing and runs no script, so a
// page's window.external calls never come from it; members that nothing calls throw
// NotSupportedException.
using System;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    /// <summary>
    /// The engine: loads pages into a <see cref="Document"/> and raises the load events.
    /// </summary>
    public class WebBrowser : IWebBrowser, INavigation
    {
        // A page given as text has no address of its own; a browser reports it as about:blank.
        private const string BlankUri = "about:blank";

        private Document _document;

        public WebBrowser()
        {
            _document = new Document(this, "");
        }

        public IDocument Document
        {
            get { return _document; }
        }

        public INavigation Navigation
        {
            get { return this; }
        }

        public event LoadStartedEventHandler LoadStarted;

        public event LoadCommitedEventHandler LoadCommited;

        public event LoadFinishedEventHandler LoadFinished;

        /// <summary>
        /// Replaces the page with the one parsed from <paramref name="html"/>, raising the load
        /// events in the order a browser does. The events are raised before this returns.
        /// </summary>
        internal void LoadHtml(string html)
        {
            if (LoadStarted != null)
                LoadStarted(this, new LoadStartedEventArgs(BlankUri, null));
            _document = new Document(this, html);
            if (LoadCommited != null)
                LoadCommited(this, new LoadCommitedEventArgs(BlankUri));
            if (LoadFinished != null)
                LoadFinished(this, new LoadFinishedEventArgs(BlankUri));
        }

        public bool Load(IntPtr handle, int width, int height)
        {
            return true;
        }

        // Window management calls: there is nothing drawn to move, focus or free.
        public void Shutdown() { }

        public void FocusOut() { }

        public void Activate() { }

        public void Deactivate() { }

        public void Resize(int width, int height) { }

        // Subscribed to by WebBrowserBase; never raised, as nothing is drawn and no script runs.
        event NodeEventHandler IWebBrowser.MouseClick { add { } remove { } }
        event EventHandler IWebBrowser.Focus { add { } remove { } }
        event CreateNewWindowEventHandler IWebBrowser.CreateNewWindow { add { } remove { } }
        event AlertEventHandler IWebBrowser.Alert { add { } remove { } }
        event ProgressChangedEventHandler IWebBrowser.ProgressChanged { add { } remove { } }
        event StatusChangedEventHandler IWebBrowser.StatusChanged { add { } remove { } }
        event SecurityChangedEventHandler IWebBrowser.SecurityChanged { add { } remove { } }
        event ContextMenuEventHandler IWebBrowser.ContextMenuShown { add { } remove { } }

        /// <summary>
        /// WebBrowser.Url and Navigate: only an empty address or about:blank (the blank page) can be
        /// loaded, as there is no network or file loading.
        /// </summary>
        public void Go(string url)
        {
            if (!string.IsNullOrEmpty(url) && url != BlankUri)
                throw new NotSupportedException("Only about:blank can be loaded: " + url);
            LoadHtml("");
        }

        /// <summary>
        /// WebBrowser.Refresh, which Mono also calls whenever the control is enabled or disabled
        /// (as around a modal dialog): the page is parsed again from its text, with the load events.
        /// </summary>
        public void Reload(ReloadOption option)
        {
            LoadHtml(_document.Text);
        }

        bool IWebBrowser.Initialized { get { throw new NotSupportedException(); } }
        IWindow IWebBrowser.Window { get { throw new NotSupportedException(); } }
        bool IWebBrowser.Offline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.KeyDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.KeyPress { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.KeyUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseDoubleClick { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseDown { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseEnter { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseLeave { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseMove { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NodeEventHandler IWebBrowser.MouseUp { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        event NavigationRequestedEventHandler IWebBrowser.NavigationRequested { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
        void IWebBrowser.FocusIn(FocusOption focus) { throw new NotSupportedException(); }
        void IWebBrowser.Render(byte[] data) { throw new NotSupportedException(); }
        void IWebBrowser.Render(string html) { throw new NotSupportedException(); }
        void IWebBrowser.Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
        void IWebBrowser.ExecuteScript(string script) { throw new NotSupportedException(); }

        bool INavigation.CanGoBack { get { throw new NotSupportedException(); } }
        bool INavigation.CanGoForward { get { throw new NotSupportedException(); } }
        int INavigation.HistoryCount { get { throw new NotSupportedException(); } }
        bool INavigation.Back() { throw new NotSupportedException(); }
        bool INavigation.Forward() { throw new NotSupportedException(); }
        void INavigation.Home() { throw new NotSupportedException(); }
        void INavigation.Reload() { throw new NotSupportedException(); }
        void INavigation.Stop() { throw new NotSupportedException(); }
        void INavigation.Go(int index) { throw new NotSupportedException(); }
        void INavigation.Go(int index, bool relative) { throw new NotSupportedException(); }
        void INavigation.Go(string url, LoadFlags flags) { throw new NotSupportedException(); }
    }
}
