/*
 * Event data for showing a dictionary: the HTML input element it is shown for and a DepVal string,
 * both settable after construction.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Belrenix.Windows.Forms
{
    public class ShowDictionaryEventArgs : EventArgs
    {
        string _depVal;
        object _htmlInputElement;

        /// <summary>
        /// Typed as object, like the element Dic takes, so receivers cast it themselves.
        /// </summary>
        public object htmlInputElement
        {
            get {return _htmlInputElement;}
            set {_htmlInputElement = value;}
        }

        public string DepVal
        {
            get { return _depVal; }
            set { _depVal = value; }
        }

        public ShowDictionaryEventArgs() : base() { }
  
        public ShowDictionaryEventArgs(object htmlInputElement, string depVal) : base()
        {
            _depVal = depVal;
            _htmlInputElement = htmlInputElement;
        }
    }
}
