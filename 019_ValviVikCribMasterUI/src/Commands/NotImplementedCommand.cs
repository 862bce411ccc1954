using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Stands behind menu and ribbon items whose function this program does not have: it says so.
    /// </summary>
    public class NotImplementedCommand : UICommand
    {
        public NotImplementedCommand()
            : base("NotImplemented", OnInvoke)
        {
            Description = "Not Implemented";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            WxMessageBox.Show("This function is not available.");
        }
    }
}
