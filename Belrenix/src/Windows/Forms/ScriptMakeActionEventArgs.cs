/*
 * Event data naming the action a script asked for, such as "Close" or "Search", which
 * ScriptMakeAction handlers switch on.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Belrenix.Windows.Forms
{
    public class ScriptMakeActionEventArgs : EventArgs
    {
        string _action;
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Leaves Action null until it is set.
        /// </summary>
        public ScriptMakeActionEventArgs()
            : base() { }

        public ScriptMakeActionEventArgs(string action)
            : base()
        {
            _action = action;
        }
    }
}
