using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Imports records from a file.
    /// </summary>
    public class ImportCommand : UICommand
    {
        public ImportCommand()
            : base("ImportCommand", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
