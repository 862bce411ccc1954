using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>The Items To Order toolbar's Examine, the new commands' captions, and the WO type refusal.</summary>
    public class DesktopCommandsTests
    {
        /// <summary>Examine on the Items To Order toolbar opens the line's item on its suppliers with Set Supplier.</summary>
        [Fact]
        public void Examine_on_the_Items_To_Order_toolbar_offers_Set_Supplier()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (38, 'I38', 'S38')");
            ContextHelper.CurrentCrib = 38;
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I38', 'Reamer')");
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V38', 'Only')");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, VendorItemNumber, Cost) VALUES ('I38', 'V38', 'R-1', 3)");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType, AltVendorNo) VALUES ('V38', 'I38', '38-A', 3, 2, 2, 38, 0, (SELECT RecNumber FROM AltVendor WHERE VendorNumber = 'V38'))");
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
                    orders.Position = orders.IndexOf(orders.List.Cast<EachOrderData>().Single(o => o.Id == pendingId));

                    ((BarItem)PurchasingTests.Field(control, "examineBarButton")).PerformClick();
                    Application.DoEvents();

                    var suppliers = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<ItemSuppliersControl>().Single();
                    Assert.Contains(suppliers.DeleteButton.Manager.Items.Cast<BarItem>(), i => i.Caption == "Set Supplier");
                    Assert.Empty(dialogs.Seen);
                }
            }
            finally
            {
                Dispatcher.CommandTable["ExamineItem"].RequiresLicense = true;
                Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true;
            }
        }

        /// <summary>A bin's and an item's row menus, and Help, name the commands written for the program in words.</summary>
        [Fact]
        public void The_row_menus_and_Help_name_the_new_commands_in_words()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I38W', 'Tap')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item) VALUES ('1-I38W', 1, 'I38W', 'I38W')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Func<object, string[]> captions = row =>
            {
                var menu = new DXPopupMenu { Tag = row };
                WxContextMenuManager.AddMenuItems(row.GetType(), menu);
                return menu.Items.Cast<DXMenuItem>().Select(i => i.Caption).ToArray();
            };
            var bin = captions(STATION.Get("1-I38W"));
            Assert.Contains("Examine Item", bin);
            Assert.Contains("Show Item Location", bin);
            Assert.Contains("New Item", captions(INVENTRY.Get("I38W")));

            string[] help = null;
            InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["Help"].Invoke(null, null), form =>
            {
                help = InventoryMaintenanceTests.Find<TextBox>(form).Lines;
                form.DialogResult = DialogResult.Cancel;
                return true;
            });
            Assert.Contains("CertifyGaugeCommand - Certify/Calibrate Gauge", help);
            Assert.Contains("SerialItemCountCommand - Serial ID Count", help);
        }

        /// <summary>A new work order of a type the signed-on employee may not create is refused, naming the type.</summary>
        [Fact]
        public void A_WO_of_a_type_the_user_may_not_create_is_refused_naming_the_type()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I38EMP', 'Lee')");
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxPrincipal.Login(WxIdentity.GetATRIdentity("I38EMP", "Lee"));

            WO wo = WO.CreateNewServiceRequest(false);
            wo.WOTypeNo = 3;

            Assert.Contains("You are not authorized to create WO type Manufacturing.", wo.BrokenRulesCollection.ToString());
        }
    }
}
