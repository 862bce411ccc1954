using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// The counter screens as a user drives them.
    /// </summary>
    public class CounterScreenTests
    {
        private static long Long(string sql, params object[] values)
        {
            return Convert.ToInt64(TestDatabase.Scalar(sql, values));
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>A checked-in serial ID typed on Issue Items is issued to the employee.</summary>
        [Fact]
        public void ACheckedInSerialIsIssued()
        {
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (461, 'C461')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E461', 'Ida')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL461', 'Torque wrench', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('461-T5', 461, 'TL461', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, CribBin, Status) VALUES ('TL461-1', 'TL461', 1, '461-T5', 1)");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize(); // as the client does at start
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 461;
            var dialogs = new System.Text.StringBuilder();
            using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
            using (var control = new IssueItemControl())
            {
                control.CreateControl();
                if (control.IssueManager == null)
                    control.Reset();
                control.IssueManager.EmployeeID = "E461";
                typeof(IssueItemControl).GetMethod("ProcessItemEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { "TL461-1", true });
                // the issued serial's label is printed last: no label report nor printer here
                var print = Record.Exception(() => Field<DevExpress.XtraBars.BarItem>(control, "barItemIssue").PerformClick());
                Assert.Contains("TransLab.Rpt", print?.Message);
            }
            Assert.True(dialogs.Length == 0, dialogs.ToString());
            Assert.Equal(1L, Long("SELECT Quantity FROM CHECKOUT WHERE Employee = 'E461' AND SerialID = 'TL461-1'"));
            Assert.Equal(1L, Long("SELECT COUNT(*) FROM TRANS WHERE CribBin = '461-T5' AND TypeDescription = 'ISSUE' AND IssuedTo = 'E461'"));
            Assert.Equal(2L, Long("SELECT Status FROM ItemSerial WHERE SerialID = 'TL461-1'"));
        }

        /// <summary>On Receive a code typed in the UPC/bar code box and entered with its button adds one to its line.</summary>
        [Fact]
        public void AScannedCodeAddsOneToItsReceiveLine()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (462, 'C462', 'S462')");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 462;
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, UPCCode) VALUES ('I462', 'Drill', '0462')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('462-A', 462, 'A', 'I462', 0)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V462', 1, 0)");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) VALUES ((SELECT MAX(PONumber) FROM PO), 'I462', 4, '462-A', 'V462')");
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["ReceiveItems"].Invoke(null, null);
                var screen = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<ReceiveItemsControl>().Single();
                var line = ((System.Collections.IEnumerable)Field<BindingSource>(screen, "receiveListBindingSource").List).Cast<ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem>().Single(l => l.Item == "I462");
                int before = line.RecdQuantity;
                var box = Field<DevExpress.XtraEditors.ButtonEdit>(screen, "uPCorBarCodeButtonEdit");
                box.Focus();
                box.MaskBox.Text = "0462";
                var process = IssueReturnTests.Descendants(box).OfType<Button>().Single();
                process.Focus(); // as the click on it does
                process.PerformClick();
                Assert.Equal(before + 1, line.RecdQuantity);
            }
        }

        /// <summary>Transfer to Different Item: a quantity typed into its spin edit is moved, and the TRANSFER row carries the signed-on employee.</summary>
        [Fact]
        public void ATypedQuantityIsTransferredByTheSignedOnEmployee()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E464', 'Tom')");
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (464, 'C464')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('464-A', 464, 'A', 'I464A', 10), ('464-B', 464, 'B', 'I464B', 0)");
            WxSystem.UserManager.Login(WxCredential.Create(ValviVik.CribMaster.Data.EMPLOYEE.Get("E464"), true));
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                    main.Show();
                    ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["InterItemTransfer"].Invoke(null, ValviVik.CribMaster.Data.STATION.Get("464-A"));
                    var screen = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<InterItemTransferControl>().Single();
                    Field<DevExpress.XtraEditors.TextEdit>(screen, "toTextEdit").Text = "464-B";
                    var quantity = Field<DevExpress.XtraEditors.SpinEdit>(screen, "quantitySpinEdit");
                    quantity.Focus();
                    quantity.MaskBox.Text = "3";
                    var transfer = Field<DevExpress.XtraEditors.SimpleButton>(screen, "transferButton");
                    transfer.Focus(); // the click on it takes the focus from the quantity
                    transfer.PerformClick();
                }
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
            }
            Assert.Equal(7L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '464-A'"));
            Assert.Equal("E464", TestDatabase.Scalar("SELECT Employee FROM TRANS WHERE CribBin = '464-B' AND TypeDescription = 'TRANSFER' AND Quantity = 3"));
        }

        /// <summary>
        /// Adjust Bin Count from a bin's row menu shows the first commit's dialog body; a new quantity with its
        /// reason writes one ADJUST row, Yes with the quantity unchanged writes none.
        /// </summary>
        [Fact]
        public void AnAdjustFromTheBinMenuWritesOneRow()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I465', 'Reamer')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('465-A', 465, 'A', 'I465', 10)");
            TestDatabase.Execute("INSERT INTO TransReason (TransReasonCode, TransReasonDescription) VALUES ('DMG', 'Damaged')");
            ValviVik.CribMaster.UI.Commands.Dispatcher.Enabled = true;
            var adjust = ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["BinQuantityChangeCommand"];
            adjust.RequiresLicense = false;
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                ValviVik.CribMaster.UI.Mdi.UIController.Attach(main, tabs);
                main.Show();
                ValviVik.CribMaster.UI.Commands.Dispatcher.CommandTable["CribBinObjectList"].Invoke(null, null);
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<WxGrid>().First().MainView;
                foreach (string quantity in new[] { "1", "1" })
                {
                    // the right click on the bin's row focuses it
                    view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(i => (view.GetRow(i) as ValviVik.CribMaster.Data.STATION)?.CribBin == "465-A");
                    var menu = new DevExpress.XtraGrid.Menu.GridViewMenu(view) { Tag = view.GetFocusedRow() };
                    ValviVik.CribMaster.UI.ContextMenus.WxContextMenuManager.AddMenuItems(typeof(ValviVik.CribMaster.Data.STATION), menu);
                    InventoryMaintenanceTests.AnswerDialogs(menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().Single(i => i.Caption == "Adjust Bin Count").GenerateClickEvent, form =>
                    {
                        var body = InventoryMaintenanceTests.Find<BinQuantityChangeControl>(form);
                        Assert.Equal("Reamer", Field<DevExpress.XtraEditors.TextEdit>(body, "descriptionTextEdit").Text);
                        var spin = Field<DevExpress.XtraEditors.SpinEdit>(body, "newBinQuantitySpinEdit");
                        spin.Focus();
                        spin.MaskBox.Text = quantity;
                        // "Include adjustment in usage calculations" clicked: press and release on its box
                        var include = Field<DevExpress.XtraEditors.CheckEdit>(body, "includeAdjustmentCheckEdit").Controls[0];
                        foreach (int message in new[] { 0x201, 0x202 })
                            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(include, new object[] { Message.Create(include.Handle, message, (IntPtr)(0x202 - message), (IntPtr)0x50005) });
                        var reason = Field<DevExpress.XtraEditors.LookUpEdit>(body, "reasonCodeLookUpEdit");
                        reason.Focus();
                        reason.EditValue = "DMG";
                        var yes = InventoryMaintenanceTests.Find<Button>(form, b => b.Text == "Yes");
                        yes.Focus();
                        yes.PerformClick();
                        return true;
                    });
                }
            }
            adjust.RequiresLicense = true;
            Assert.Equal(9L, Long("SELECT UsageThisMonth FROM STATION WHERE CribBin = '465-A'"));
            Assert.Equal(1L, Long("SELECT BinQuantity FROM STATION WHERE CribBin = '465-A'"));
            Assert.Equal("-9 DMG", TestDatabase.Scalar("SELECT GROUP_CONCAT(Quantity || ' ' || TransReasonCode) FROM TRANS WHERE CribBin = '465-A' AND TypeDescription = 'ADJUST'"));
        }
    }
}
