using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Inspects a kit (the serialized kit a menu names).
    /// </summary>
    public class InspectKitCommand : UICommand
    {
        public InspectKitCommand()
            : base("InspectKitCommand", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
