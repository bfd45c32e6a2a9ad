// Stand-in for Syncfusion.XForms.Core's CancelEventArgs: a handler sets Cancel to stop the action.
using System;

namespace Syncfusion.XForms.Core
{
    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}
