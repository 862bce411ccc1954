using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Changes the status of a serial ID.
    /// </summary>
    public class ItemSerialStatusChangeCommand : UICommand
    {
        public ItemSerialStatusChangeCommand()
            : base("ItemSerialStatusChangeCommand", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
