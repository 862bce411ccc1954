using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Items To Order's grid shows its columns, with one to type the quantity to order in.</summary>
    public class ItemsToOrderTests
    {
        private static void Send(Control target, int message, IntPtr w, IntPtr l)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { Message.Create(target.Handle, message, w, l) });
            Application.DoEvents();
        }

        /// <summary>A quantity clicked into a row's Order Qty cell and typed, as the window system sends the keys, is the PO line's after Purchase.</summary>
        [Fact]
        public void ItemsToOrder_TheQuantityTypedIntoARowIsThePOLines()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (513, 'C513', 'S513')");
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V513', 'Supplier 513')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V513', 'I513', '513-A', 2.5, 5, 5, 513, 0)");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 513;
            GridViewManager.IsAutoPopulate = true; // as the main window does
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
                    var view = (ColumnView)PurchasingTests.Field(control, "wxGridView1");
                    var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
                    var column = display.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Order Qty");
                    Assert.Contains(display.Columns.Cast<DataGridViewColumn>(), c => c.HeaderText == "Item");
                    var cell = display.GetCellDisplayRectangle(column.Index, 0, false);
                    foreach (int message in new[] { 0x201, 0x202 }) // clicked
                        Send(display, message, (IntPtr)(0x202 - message), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5)));
                    Send(IssueReturnTests.Descendants(main).Single(c => c.Focused), 0x102, (IntPtr)'4', IntPtr.Zero); // typed into the editor the click opened
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "purchaseBarButton")).PerformClick();
                }
            }
            finally { GridViewManager.IsAutoPopulate = false; }
            Assert.Equal(4L, TestDatabase.Scalar("SELECT Quantity FROM PODETAIL WHERE Item = 'I513'"));
        }
    }
}
