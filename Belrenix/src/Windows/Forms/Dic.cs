/*
 * Shows a dictionary in a form hosting a MetaControl rendered with the dictionary.xslt template
 * and InputForms.css. When an HTML input element is supplied, each BeforeRender passes its current
 * value and a count of 50 as parameters. Scripts can fetch that element through the
 * DialogArguments action. Other script actions close the form or re-render the control for paging
 * and search.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Belrenix.Common;
using Belrenix.Common.Xml;
using Belrenix.Windows.Forms;


namespace Belrenix.Windows.Forms
{
    /// <summary>
    /// Summary description for Dic.
    /// </summary>
    public partial class Dic : Form
    {
        public Dic(Belrenix.Common.ISession session, Belrenix.MetaData.IMetaDictionary metaDictionary, object htmlInputElement)
        {
            _metaDictionary = metaDictionary;
            _htmlInputElement = htmlInputElement;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _session = session;
            this.Text = _metaDictionary.Name;
            
            metaControl1.Session = _session;
            metaControl1.Template = "dictionary.xslt";
            metaControl1.CSS = "InputForms.css";
            // The BeforeRender hook is attached only when an input element exists; the handler
            // still checks Params, which may be null.
            if (_htmlInputElement != null)
            {

                metaControl1.BeforeRender += delegate(object sender, BeforeRenderEventArgs e)
                {
                    if (e.Params != null && _htmlInputElement != null)
                    {
                        // An element that is not an HTMLInputElement still gets the count
                        // parameter but no current value.
                        var input = _htmlInputElement as mshtml.HTMLInputElement;
                        if (input != null)
                            e.Params["current"] = input.value;
                        e.Params["count"] = "50";
                    }
                };
            }

            metaControl1.Control = _metaDictionary;
            metaControl1.ScriptMakeAction += delegate(object sender, ScriptMakeActionEventArgs e)
            {
                switch (e.Action)
                {
                    // The element goes back to the script; every other action returns null.
                    case "DialogArguments":
                        return _htmlInputElement;
                    case "Close":
                        Close();
                        break;
                    // All three actions are handled the same way, by re-rendering; any
                    // unrecognised action is ignored.
                    case "MoveBack":
                    case "MoveNext":
                    case "Search":
                        metaControl1.RenderControl();
                        break;
                }
                return null;
            };
        }
    }
}
