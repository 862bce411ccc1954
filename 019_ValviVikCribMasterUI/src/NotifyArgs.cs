/*
 * Carries a dialog result to event handlers; only subclasses can change it.
 */
using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI 
{
    public class NotifyArgs : EventArgs
    {
        public NotifyArgs(DialogResult result)
        {
            DialogResult = result;
        }
        
        public DialogResult DialogResult { get; protected set; }
    }
}
