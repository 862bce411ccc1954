using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Merges the components of a kit item.
    /// </summary>
    public class MergeKitComponentsCommand : UICommand
    {
        public MergeKitComponentsCommand()
            : base("MergeKitComponentsCommand", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
