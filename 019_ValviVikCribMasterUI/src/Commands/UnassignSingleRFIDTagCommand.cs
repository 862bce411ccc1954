using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Unassigns the RFID tag of the record a menu names.
    /// </summary>
    public class UnassignSingleRFIDTagCommand : UICommand
    {
        public UnassignSingleRFIDTagCommand()
            : base("UnassignSingleRFIDTag", OnInvoke)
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
