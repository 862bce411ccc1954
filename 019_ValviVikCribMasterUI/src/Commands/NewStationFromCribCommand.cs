using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Creates a new bin (station) in the crib a menu names.
    /// </summary>
    public class NewStationFromCribCommand : UICommand
    {
        public NewStationFromCribCommand()
            : base("NewStationFromCrib", OnInvoke)
        {
            Permissions = "Crib/Bin:Add Crib/Bin";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
