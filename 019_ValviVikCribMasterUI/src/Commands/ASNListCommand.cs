using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Controls;
using DevExpress.XtraTabbedMdi;
using System.Windows.Forms;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    class ASNListCommand : UICommand
    {
        public ASNListCommand() : base("ReviewASNs", Invoke, Enable)
        {
            // Comma-separated permission names. How they combine is decided by UICommand.
            Permissions = "Purchasing:Receive Inventory,Purchasing:Inspect Purchased Items";
        }

        private static void Invoke(object sender, InvokeEventArgs e)
        {
            // This key both tags the new tab and finds an existing one, so the review opens at
            // most once and is re-selected after that.
            string key = "ReviewASNs";

            XtraMdiTabPage theTab;
            if ((theTab = UIController.FindMdiTabPage(key)) != null)
            {
                UIController.MdiMgr.SelectedPage = theTab; // bring to top
            }
            else
            {
                UIController.AddTabbedControl(new ASNListControl(), "Advanced Shipping Notice and PO Acknowledgment").Tag = key;
            }

        }


        private static void Enable(object sender, EnableEventArgs e)
        {
            // Disabled by default. The command is available only when the Prophet 21 interface
            // option is greater than zero.
            e.Enabled = false;

            // ASN commands only make sense if P21 interface is turned on. 
            //
            // + ASNs are uploaded via the P21 interface procedure sp_imp_vend_asn (if P21 interface is enabled)
            //
            if (GlobalSettingsCache.Get("Options", "EnableProphet21Interface", 0) > 0)
            {
                e.Enabled = true;
            }

        }
    }
}
