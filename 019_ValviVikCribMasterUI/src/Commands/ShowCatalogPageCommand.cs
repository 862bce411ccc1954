using System;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Shows the supplier's parts catalog page (the supplier's "Catalog Page" link) of the
    /// current row: a supplier, or the supplier of an item or of a bin's item.
    /// </summary>
    public class ShowCatalogPageCommand : UICommand
    {
        public ShowCatalogPageCommand()
            : base("ShowCatalogPage", OnInvoke)
        {
            Description = "Show Supplier Parts Catalog";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            VENDOR vendor = e.Target as VENDOR;
            INVENTRY item = e.Target as INVENTRY;
            if (item == null && e.Target is STATION)
                item = INVENTRY.Get(((STATION)e.Target).Item);
            if (vendor == null && item != null && !string.IsNullOrEmpty(item.VendorNumber))
                vendor = VENDOR.Get(item.VendorNumber);
            if (vendor == null)
                return;
            if (string.IsNullOrEmpty(vendor.CatalogPage))
            {
                WxMessageBox.Show("Supplier {0} has no catalog page.", MessageBoxButtons.OK, MessageBoxIcon.Information, vendor.VendorNumber);
                return;
            }
            Shell.Execute(vendor.CatalogPage, null, null);
        }
    }
}
