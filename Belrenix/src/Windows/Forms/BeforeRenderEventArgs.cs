/*
 * Event data for BeforeRender: a name-value collection that handlers fill with parameters before
 * the control renders, as Dic does with "current" and "count".
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Belrenix.Windows.Forms
{
    public class BeforeRenderEventArgs : EventArgs
    {
        NameValueCollection _params = null;

        public NameValueCollection Params
        {
            get { return _params; }
        }

        public BeforeRenderEventArgs(NameValueCollection param)
            : base()
        {
            _params = param;
        }
    }
}
