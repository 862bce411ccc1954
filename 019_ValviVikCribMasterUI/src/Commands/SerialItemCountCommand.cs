using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Counts the serial IDs of a bin.
    /// </summary>
    public class SerialItemCountCommand : UICommand
    {
        public SerialItemCountCommand()
            : base("SerialItemCountCommand", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
