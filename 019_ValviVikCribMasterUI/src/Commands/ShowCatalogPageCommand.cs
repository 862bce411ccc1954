using System;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Shows the catalog page of an item.
    /// </summary>
    public class ShowCatalogPageCommand : UICommand
    {
        public ShowCatalogPageCommand()
            : base("ShowCatalogPage", OnInvoke)
        {
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // What this command does is not known from its callers; it says so.
            Dispatcher.ExecuteCommand("NotImplemented", sender, e.Target);
        }
    }
}
