using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A PO made by Items To Order with its PO # left "Auto" shows its number under the Purchase Orders list's "PO No.".</summary>
    public class PurchaseOrderNumberTests
    {
        private static void Send(Control target, int message, IntPtr w, IntPtr l)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { Message.Create(target.Handle, message, w, l) });
            Application.DoEvents();
        }

        [Fact]
        public void ItemsToOrder_ThePOMadeWithAutoPONumberShowsItsNumberInThePOList()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (601, 'C601', 'S601')");
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V601', 'Supplier 601')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V601', 'I601', '601-A', 2.5, 5, 5, 601, 0)");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 601;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            string shown;
            int po;
            try
            {
                using (new PurchasingTests.DialogCloser())
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                    Application.DoEvents();
                    var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                    var display = IssueReturnTests.Descendants(((ColumnView)PurchasingTests.Field(control, "wxGridView1")).GridControl).OfType<DataGridView>().Single();
                    var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Order Qty").Index, 0, false);
                    foreach (int message in new[] { 0x201, 0x202 }) // clicked
                        Send(display, message, (IntPtr)(0x202 - message), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5)));
                    Send(IssueReturnTests.Descendants(main).Single(c => c.Focused), 0x102, (IntPtr)'5', IntPtr.Zero); // typed
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "purchaseBarButton")).PerformClick(); // PO # left "Auto"
                    po = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO WHERE Vendor = 'V601'"));

                    Dispatcher.CommandTable["PoObjectList"].Invoke(null, null);
                    Application.DoEvents();
                    var list = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<DataGridView>().First();
                    var columns = list.Columns.Cast<DataGridViewColumn>().ToList();
                    var row = list.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[columns.Single(c => c.HeaderText == "Seq").Index].FormattedValue) == po.ToString());
                    shown = Convert.ToString(row.Cells[columns.Single(c => c.HeaderText == "PO No.").Index].FormattedValue);
                }
            }
            finally { GridViewManager.IsAutoPopulate = false; }
            Assert.Equal(po.ToString(), shown);
        }

        /// <summary>With every supplier shown, the supplier panel (PO #, address, comments) is disabled: typed there it would go to the first supplier's PO.</summary>
        [Fact]
        public void ItemsToOrder_WithAllSuppliersThePONumberTakesNoTyping()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                Application.DoEvents();
                var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                Assert.False(((Control)PurchasingTests.Field(control, "textEdit4")).Enabled);
            }
        }
    }
}
