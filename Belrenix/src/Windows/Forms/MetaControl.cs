using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Xsl;
using System.Reflection;
using System.Xml;
using System.Text;

using Belrenix.MetaData;
using Belrenix.Common;
using Belrenix.Applications;

namespace Belrenix.Windows.Forms
{
    /// <summary>
    /// Класс API редактора метаформ.
    /// </summary>
    public class MetaControl : UserControl
    {
        private MetaInputException _error;

        private IMetaControl _metaControl;

        private XslCompiledTransform _xslt;

        private string _cssName;

        private string _css;

        private string _template;

        private ISession _session;

        private string _xmltext;

        private XmlDocument _xdoc;

        private string _pageHtml;

        private IContainer components;

        private WebBrowser webBrowser1;

        /// <summary>
        /// Текущая сессия.
        /// </summary>
        public ISession Session
        {
            get
            {
                return _session;
            }
            set
            {
                _session = value;
            }
        }

        /// <summary>
        /// Создание пользовательского контрола.
        /// </summary>
        public MetaControl()
        {
            InitializeComponent();
        }


        #region События и методы вызова событий

        /// <summary>
        /// Событие вызова справочника.
        /// </summary>
        public event EventHandler<ShowDictionaryEventArgs> ShowDictionary;

        /// <summary>
        /// Метод для вызова события справочника из JavaScript.
        /// </summary>
        /// <param name="htmlElement">Html-объект вызова справочника</param>
        public void showDic(Object htmlElement)
        {
            if (ShowDictionary != null)
            {
                // Вызывает событие справочника
                ShowDictionaryEventArgs e = new ShowDictionaryEventArgs(htmlElement, null);
                ShowDictionary(this, e);
            }
        }

        /// <summary>
        /// Метод для вызова события зависящего от другого справочника из JavaScript.
        /// </summary>
        /// <param name="htmlElement">Html-объект вызова справочника</param>
        /// <param name="depval">Значение от которого зависит выбор</param>
        public void showDependDic(Object htmlElement, string depval)
        {
            if (ShowDictionary != null)
            {
                // Вызывает событие справочника
                ShowDictionaryEventArgs e = new ShowDictionaryEventArgs(htmlElement, depval);
                ShowDictionary(this, e);
            }
        }

        /// <summary>
        /// Событие обновления строки.
        /// </summary>
        public event EventHandler<RefreshRowEventArgs> RefreshRow;

        /// <summary>
        /// Метод для вызова события обновления строки из JavaScript.
        /// </summary>
        /// <param name="htmlElement">Html-объект строки</param>
        public void refreshRowName(Object htmlElement)
        {
            if (RefreshRow != null)
            {
                // Вызывает событие обновления строки
                RefreshRowEventArgs e = new RefreshRowEventArgs(htmlElement);
                RefreshRow(this, e);
            }
        }

        /// <summary>
        /// Событие, вызываемое скриптом.
        /// </summary>
        public event ScriptMakeActionEventHandler ScriptMakeAction;
        /// <summary>
        /// Вызывает событие скрипта.
        /// </summary>
        /// <param name="action">Действие.</param>
        /// <returns>Результат обработчика или null.</returns>
        public Object MakeAction(string action)
        {
            if (ScriptMakeAction != null)
            {
                ScriptMakeActionEventArgs e = new ScriptMakeActionEventArgs(action);
                return ScriptMakeAction(this, e);
            }
            return null;
        }

        /// <summary>
        /// Событие перед отрисовкой метаконтрола.
        /// </summary>
        public event BeforeRenderEventHandler BeforeRender;

        #endregion

        #region Свойства метаэлемента

        /// <summary>
        /// Мета-контрол.
        /// </summary>
        public IMetaControl Control
        {
            get
            {
                return _metaControl;
            }
            set
            {
                _metaControl = value;
                // Assigning a control renders it at once, so Session and Template must already be
                // set.
                RenderControl();
            }
        }

        /// <summary>
        /// CSS-стиль элемента.
        /// </summary>
        public string CSS
        {
            get
            {
                return _cssName;
            }
            set
            {
                _cssName = value;
                
                // Загрузить css
                if (_cssName != null)
                {
                    // The name is resolved against the embedded resources under
                    // Belrenix.Windows.Forms.Resources; an unknown name gives a null stream and
                    // the StreamReader constructor throws.
                    using (Stream file = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        string.Format("Belrenix.Windows.Forms.Resources.{0}", value)))
                    using (StreamReader reader = new StreamReader(file))
                    {
                        _css = reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// XSL-Шаблон визуализации.
        /// </summary>
        public string Template
        {
            get
            {
                return _template;
            }
            set
            {
                _template = value;

                if (_template != null)
                {
                    _xslt = Applications.App.Environment.GetXslt(_template);
                }
            }
        }

        /// <summary>
        /// Текст xml-документа визуализации.
        /// </summary>
        public string XmlText
        {
            get
            {
                return _xmltext;
            }
        }

        /// <summary>
        /// Xml-документ визуализации.
        /// </summary>
        public XmlDocument XmlDoc
        {
            get
            {
                return _xdoc;
            }
        }

        #endregion

        #region Печать и парсинг данных

        /// <summary>
        /// Отрисовывает метаконтрол.
        /// </summary>
        public void RenderControl()
        {
            if (_metaControl != null)
            {
                // Генерация XML
                StringBuilder xml = new StringBuilder();
                using (StringWriter writer = new StringWriter(xml))
                using (XmlTextWriter xtwriter = new XmlTextWriter(writer))
                {
                    // The current browser inputs are read before the new page replaces them, so
                    // entered values go into the next render; ParsePost returns an empty
                    // collection before the first page has loaded.
                    NameValueCollection parms = ParsePost();
                    if (BeforeRender != null)
                        BeforeRender(this, new BeforeRenderEventArgs(parms));

                    // _error is passed in so that after a failed Submit the re-rendered form can
                    // mark the fields that failed.
                    _metaControl.RenderHTML(parms,
                        xtwriter, _session.DefaultContext, _error);
                }
                
                _xmltext = xml.ToString();

                _xdoc = new XmlDocument();
                // XmlDoc is rebuilt from the same text on every render, so it always matches
                // XmlText; malformed output from RenderHTML throws here before any HTML is built.
                _xdoc.LoadXml(_xmltext);

                // Создание HTML
                using (StringReader reader = new StringReader(_xmltext))
                using (XmlTextReader xtreader = new XmlTextReader(reader))
                using (StringWriter writer = new StringWriter())
                {
                    writer.WriteLine("<html>");
                    
                    writer.WriteLine("<head>");
                    
                    writer.WriteLine("<META HTTP-EQUIV=\"MSThemeCompatible\" CONTENT=\"yes\">");
                    
                    // CSS
                    writer.WriteLine("<style>");
                    writer.WriteLine(_css);

                    // Only the RGB part of the system control colour is kept, so the page
                    // background matches the form; for example 0xFFF0F0F0 becomes "F0F0F0", and a
                    // dark colour such as 0x00000F is padded to "00000F".
                    writer.WriteLine("body{ background-color:#" + ((System.Drawing.SystemColors.Control.ToArgb() 
                        & 0xffffff).ToString("X6")) + "}");
                  
                    writer.WriteLine("</style>");

                    writer.WriteLine("<script language=\"javascript\">");
                    writer.WriteLine("\t function contextMenu(){");
                    // Blocks the browser context menu everywhere except on INPUT elements, so copy
                    // and paste still work in the fields.
                    writer.WriteLine("\t if (event.srcElement.tagName!=\"INPUT\"){");
                    writer.WriteLine("\t event.returnValue=false;");
                    writer.WriteLine("\t return false;");
                    writer.WriteLine("\t }");
                    writer.WriteLine("\t return true;");
                    writer.WriteLine("\t }");
                    writer.WriteLine("</script>");
                    writer.WriteLine("</head>");

                    writer.WriteLine("<body oncontextmenu=\"return contextMenu()\">");
                    writer.WriteLine("<div id='TCBodyScroller'>");
                    // The generated markup is wrapped in a single form because ParsePost reads its
                    // values from Document.Forms.
                    writer.WriteLine("<form method='get' action='about:blank'>");

                    // XSLT
                    _xslt.Transform(xtreader, null, writer);

                    writer.WriteLine("</form>");
                    writer.WriteLine("</div>");
                    writer.WriteLine("</body>");
                    writer.WriteLine("</html>");

                    _pageHtml = writer.ToString();

                    // Setting DocumentText to an empty string starts a navigation; the real page
                    // in _pageHtml is loaded from the DocumentCompleted handler once that
                    // finishes.
                    webBrowser1.DocumentText = "";
                    webBrowser1.ObjectForScripting = this;
                }
            }
        }

        /// <summary>
        /// Выполняет парсинг метаконтрола или метаформы.
        /// </summary>
        /// <returns>True - успешно, false - провал.</returns>
        public bool Submit()
        {
            try
            {
                _error = null;
                // _error is cleared first so that a successful parse renders the next page without
                // the old errors.
                return _metaControl.ParsePostBack(ParsePost(), _session.DefaultContext);
            }
            catch (MetaInputException ex)
            {
                _error = ex;
                // The form is redrawn with the error before it is reported. TopLevelControl must
                // be a MainWindow2, or this cast throws.
                RenderControl();
                MainWindow2 form = (MainWindow2)this.TopLevelControl;
                form.ShowError(ex);

                MessageBox.Show("При проверке введенных данных были выявлены ошибки.", "Ошибка", MessageBoxButtons.OK);

                return false;
            }
        }

        /// <summary>
        /// Выполняет парсинг метаконтрола или метаформы.
        /// </summary>
        /// <returns>True - успешно, false - провал.</returns>
        public bool Submit(NameValueCollection addParams, bool showMessageBox)
        {
            try
            {
                _error = null;

                NameValueCollection nvc = ParsePost();
                // Extra parameters are added to the collected values, so a name that exists in
                // both ends up with several values instead of being replaced.
                nvc.Add(addParams);

                return _metaControl.ParsePostBack(nvc, _session.DefaultContext);
            }
            catch (MetaInputException ex)
            {
                _error = ex;
                RenderControl();
                MainWindow2 form = (MainWindow2)this.TopLevelControl;
                form.ShowError(ex);
                if (showMessageBox)
                    MessageBox.Show("При проверке введенных данных были выявлены ошибки.", "Ошибка", MessageBoxButtons.OK);

                return false;
            }
        }

        /// <summary>
        /// Последняя ошибка парсинга.
        /// </summary>
        public MetaInputException Error
        {
            get
            {
                return _error;
            }
        }
        
        #endregion

        /// <summary>
        /// Разбор состояния пользовательского интерфейса.
        /// </summary>
        /// <returns>Состояние.</returns>
        private NameValueCollection ParsePost()
        {
            if (_metaControl != null)
            {
                NameValueCollection parms = new NameValueCollection();
                
                
                // перебор форм (они всегда должны быть одни)
                if (webBrowser1.Document != null)
                    foreach (HtmlElement frm in webBrowser1.Document.Forms)
                    {
                        // Получение параметров
                        foreach (HtmlElement item in frm.GetElementsByTagName("INPUT"))
                        {
                            // Кладем в коллекцию контрол
                            switch (item.GetAttribute("type"))
                            {
                                case "text":
                                case "hidden":
                                case "password":
                                case "submit":
                                case "file":
                                    parms.Add(item.Name, item.GetAttribute("value"));
                                    break;
                                case "checkbox":
                                case "radio":
                                    // WebBrowser returns boolean attributes as the text "True", so
                                    // unchecked boxes and radios are left out entirely.
                                    if (item.GetAttribute("checked") == "True")
                                        parms.Add(item.Name, item.GetAttribute("value"));
                                    break;
                            }
                        }

                        // выпадающие списки
                        foreach (HtmlElement item in frm.GetElementsByTagName("SELECT"))
                            foreach (HtmlElement option in item.GetElementsByTagName("OPTION"))
                                if (option.GetAttribute("selected") == "True")
                                    parms.Add(item.Name, option.GetAttribute("value"));

                        // многострочный ввод
                        foreach (HtmlElement item in frm.GetElementsByTagName("TEXTAREA"))
                        {
                            parms.Add(item.Name, item.GetAttribute("value"));
                        }
                    }

                return parms;
            }
            return null;
        }

        /// <summary>
        /// Завершение загрузки документа браузера.
        /// </summary>
        /// <param name="sender">Объект вызывающий событие.</param>
        /// <param name="e">Параметры события.</param>
        private void webBrowser1_DocumentCompleted_1(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Если дизайн-таймом, то ничего не делаем
            if ((Site != null) && (Site.DesignMode == true))
            {
                return;
            }

            // Если документ не совпадает
            if (_pageHtml != null && _pageHtml != "" && webBrowser1.DocumentText != _pageHtml)
            {
                // This reload fires DocumentCompleted again; it stops once DocumentText equals
                // _pageHtml, and it is skipped while _pageHtml is null or empty.
                webBrowser1.DocumentText = _pageHtml;
                // Set again after each reload so the page's script can still call showDic,
                // showDependDic, refreshRowName and MakeAction on this control.
                webBrowser1.ObjectForScripting = this;
            }
            
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {

        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {

        }

        private void webBrowser1_ContextMenuStripChanged(object sender, EventArgs e)
        {

        }

        private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marks F5 as an input key so the control handles it instead of the browser.
            if (e.KeyCode == Keys.F5)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Освобождение ресурсов.
        /// </summary>
        /// <param name="disposing">True, если освобождаются управляемые ресурсы.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(354, 247);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.ContextMenuStripChanged += new System.EventHandler(this.webBrowser1_ContextMenuStripChanged);
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted_1);
            this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
            // 
            // MetaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "MetaControl";
            this.Size = new System.Drawing.Size(354, 247);
            this.ResumeLayout(false);
        }
    }
}
