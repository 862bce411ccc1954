using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Unassigns RFID tags.
    /// </summary>
    public class UnassignRFIDTagsCommand : UICommand
    {
        public UnassignRFIDTagsCommand()
            : base("UnassignRFIDTagsCommand", OnInvoke)
        {
            Permissions = "Database Utilities:RFID Definitions";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
