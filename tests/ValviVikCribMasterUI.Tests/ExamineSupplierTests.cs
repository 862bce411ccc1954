using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Examine in the Order Detail of the Items To Order screen (AuthorizePurchasing) opens the
    /// order line's item on its suppliers, which show the order's supplier; Set Supplier puts another of them on
    /// the order line.
    /// </summary>
    public class ExamineSupplierTests
    {
        [Fact]
        public void Examine_from_Authorize_Purchasing_sets_another_supplier_on_the_order_line()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (34, 'I34', 'S34')");
            ContextHelper.CurrentCrib = 34;
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I34', 'Tap')");
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V34A', 'First'), ('V34B', 'Second')");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, VendorItemNumber, Cost) VALUES ('I34', 'V34A', 'A-1', 3), ('I34', 'V34B', 'B-1', 2)");
            long first = (long)TestDatabase.Scalar("SELECT RecNumber FROM AltVendor WHERE VendorNumber = 'V34A'");
            long second = (long)TestDatabase.Scalar("SELECT RecNumber FROM AltVendor WHERE VendorNumber = 'V34B'");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType, AltVendorNo) VALUES ('V34A', 'I34', '34-A', 3, 4, 4, 34, 0, @p0)", first);
            int pendingId = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(Id) FROM PendingOrder"));

            // the examine and the item page it opens are run behind their licence checks (the licence stand-in refuses)
            Dispatcher.CommandTable["ExamineItem"].RequiresLicense = false;
            Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = false;
            try
            {
                using (var dialogs = new PurchasingTests.DialogCloser())
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                    var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                    var orders = (BindingSource)PurchasingTests.Field(control, "ordersBindingSource");
                    var order = orders.List.Cast<EachOrderData>().Single(o => o.Id == pendingId);
                    orders.Position = orders.IndexOf(order);

                    // Properties shows the line's Order Detail, whose Examine opens the item
                    ((BarItem)PurchasingTests.Field(control, "PropertiesItemBarButton")).PerformClick();
                    Application.DoEvents();
                    var detail = IssueReturnTests.Descendants(control).OfType<EachOrderDataControl>().Single();
                    ((DevExpress.XtraEditors.SimpleButton)PurchasingTests.Field(detail, "examineButton")).PerformClick();
                    Application.DoEvents();

                    var suppliers = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<ItemSuppliersControl>().Single();
                    var view = suppliers.GridControl.MainGridView;
                    Func<long, int> row = rec => Enumerable.Range(0, view.RowCount).Single(r => ((AltVendor)view.GetRow(r)).RecNumber == rec);
                    Func<long, bool> marked = rec => (bool)view.GetRowCellValue(row(rec), "OrderSupplier"); // the column "Order's Supplier"
                    Assert.True(marked(first));
                    Assert.False(marked(second));
                    Assert.NotNull(view.Columns.ColumnByFieldName("VendorNumber")); // beside the supplier's own columns

                    view.FocusedRowHandle = row(second);
                    suppliers.DeleteButton.Manager.Items.Single(i => i.Caption == "Set Supplier").PerformClick();

                    Assert.Equal("V34B", order.VendorNumber);
                    Assert.Equal((int)second, order.AltVendorNo);
                    Assert.True(marked(second));
                    Assert.False(marked(first));
                    Assert.Empty(dialogs.Seen);
                }
            }
            finally
            {
                Dispatcher.CommandTable["ExamineItem"].RequiresLicense = true;
                Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true;
            }
        }
    }
}
