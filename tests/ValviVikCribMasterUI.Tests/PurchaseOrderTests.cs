using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.Crystal.Interface;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A PO's page (PropertyPageByKey) and its lines' pages show and save their values;
    /// Items To Order's header reaches the PO; Print, Send and Print Approved POs; the PO statuses.
    /// </summary>
    public class PurchaseOrderTests
    {
        static int NewPO(string status = "0")
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V42', 'Supplier 42'), ('V42B', 'Other 42')");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E42A', 'Ann'), ('E42B', 'Bob')");
            TestDatabase.Execute("INSERT OR REPLACE INTO INVENTRY (ItemNumber, Description1) VALUES ('I42', 'Drill 42')");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('42-A', 42, 'A', 'I42', 12)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type, Terms, Shipping, POApproverID, ShipTo1) VALUES ('V42', " + status + ", 2, 'Net 30', 'UPS', 'E42A', 'Dock 1')");
            return Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO"));
        }

        static object Scalar(string sql, params object[] values) { return TestDatabase.Scalar(sql, values); }

        /// <summary>Opens the PO's page as the command does, as the superuser, and runs the step, answering the dialogs it opens.</summary>
        static void OnPOPage(int po, Action<TabbedHost> step, Func<Form, bool> answer = null)
        {
            Assert.True(WxSystem.LoadDataSource());
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["PropertyPage"].RequiresLicense = false;
            Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = false;
            Exception screenError = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1100, 800) })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    var host = new TabbedHost { Tabs = tabs };
                    InventoryMaintenanceTests.AnswerDialogs(() =>
                    {
                        Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(PO), po));
                        Application.DoEvents();
                        step(host);
                    }, answer ?? (f => false));
                }
            }
            finally
            {
                Application.ThreadException -= onError;
                Dispatcher.CommandTable["PropertyPage"].RequiresLicense = true;
                Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true;
            }
            Assert.True(screenError == null, screenError?.ToString());
        }

        internal class TabbedHost
        {
            public DevExpress.XtraTabbedMdi.XtraTabbedMdiManager Tabs;
            public PropertyPageControl Page { get { return IssueReturnTests.Descendants(Tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single(); } }
            public T Editor<T>(string name) where T : Control { return IssueReturnTests.Descendants(Page).OfType<T>().First(c => c.Name == name); }
            public object Field(string control, string name) { return PurchasingTests.Field(IssueReturnTests.Descendants(Page).First(c => c.Name == control), name); }
            /// <summary>Types a value into a bound editor as a user leaves it.</summary>
            public void Type(string name, object value)
            {
                Control editor = Editor<Control>(name);
                if (editor is PopupGridEdit) ((PopupGridEdit)editor).DisplayText = (string)value; else ((BaseEdit)editor).EditValue = value;
                editor.DataBindings[0].WriteValue();
            }
            /// <summary>The navigator's button as it is drawn.</summary>
            public void Navigator(string caption) { IssueReturnTests.Descendants(Page).OfType<Button>().Single(b => b.Text == caption && b.Visible).PerformClick(); }
            /// <summary>A click on a row of the PO's lines.</summary>
            public void ClickLine(int row)
            {
                var grid = IssueReturnTests.Descendants(Page).OfType<DataGridView>().First(g => g.Visible);
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, row) });
            }
            public void Bar(string name) { ((BarItem)Field("PurchaseOrderControl", name)).PerformClick(); Application.DoEvents(); }
        }

        /// <summary>The page shows the PO; Terms, Shipping, the approver and a ship-to line typed there are saved by Apply Changes.</summary>
        [Fact]
        public void POPage_ShowsThePO_AndApplyChangesSavesTheTypedHeader()
        {
            int po = NewPO();
            OnPOPage(po, page =>
            {
                Assert.Equal("Net 30", page.Editor<TextEdit>("termsTextEdit").EditValue);
                Assert.Equal("Ann", page.Editor<TextEdit>("pOApproverDescriptionTextEdit").EditValue);
                Assert.Equal("Dock 1", page.Editor<TextEdit>("shipTo1TextEdit").EditValue);
                page.Type("termsTextEdit", "Net 45");
                page.Type("shippingTextEdit", "FedEx");
                page.Type("shipTo2TextEdit", "Gate 7");
                page.Type("pOApproverIDPopupGridEdit", "E42B");
                page.Navigator("Apply Changes");
            });
            Assert.Equal("Net 45|FedEx|Gate 7|E42B", Scalar("SELECT Terms || '|' || Shipping || '|' || ShipTo2 || '|' || POApproverID FROM PO WHERE PONumber = @p0", po));
        }

        /// <summary>Add on the PO opens the new line's page, showing its quantity 1; the item and quantity chosen there are saved.</summary>
        [Fact]
        public void POLine_AddedFromThePOPage_SavesItsItemAndQuantity()
        {
            int po = NewPO();
            OnPOPage(po, page =>
            {
                page.Bar("addItemButton");
                Assert.Equal("New Podetail", page.Tabs.SelectedPage.Text);
                Assert.Equal(1, page.Editor<SpinEdit>("quantitySpinEdit").EditValue);
                page.Type("itemPopupGridEdit", "I42");
                Assert.Equal("Drill 42", page.Editor<TextEdit>("itemDescriptionTextEdit").EditValue);
                page.Type("quantitySpinEdit", 4m);
                page.Navigator("Apply Changes");
            });
            Assert.Equal("I42|4|Drill 42|42-A", Scalar("SELECT Item || '|' || Quantity || '|' || ItemDescription || '|' || CribBin FROM PODETAIL WHERE PONumber = @p0", po));
        }

        /// <summary>Remove asks first and the line goes on Apply; Unreceive of a received line of 1 takes 1 from its bin and keeps the line's quantity.</summary>
        [Fact]
        public void POLines_RemoveAsksFirst_UnreceiveKeepsTheQuantity()
        {
            int po = NewPO();
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber, Received) VALUES (@p0, 'I42', 1, '42-A', 'V42', '2024-01-02')", po);
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) VALUES (@p0, 'I42', 3, '42-A', 'V42')", po);
            object received = Scalar("SELECT MIN(ID) FROM PODETAIL WHERE PONumber = @p0", po);
            var asked = new System.Collections.Generic.List<string>();
            OnPOPage(po, page =>
            {
                page.ClickLine(1);
                page.Bar("removeItemButton");
                page.Navigator("Apply Changes");
                page.ClickLine(0);
                page.Bar("unreceiveItemButton");
            }, form =>
            {
                asked.Add(form.GetType().Name);
                form.DialogResult = form is UnReceiveConfirmationForm ? DialogResult.OK : DialogResult.Yes;
                return true;
            });
            Assert.Equal(new[] { "MessageBoxForm", "UnReceiveConfirmationForm" }, asked);
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM PODETAIL WHERE PONumber = @p0", po));
            Assert.Equal("-|1", Scalar("SELECT COALESCE(Received, '-') || '|' || Quantity FROM PODETAIL WHERE ID = @p0", received));
            Assert.Equal(11L, Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '42-A'"));
        }

        /// <summary>The page shows the PO's type and its Links tab; Refresh shows its lines as they are now stored, Unreceive the line unreceived.</summary>
        [Fact]
        public void POPage_LinksTabShows_RefreshAndUnreceiveShowTheLinesAsStored()
        {
            int po = NewPO();
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber, Received) VALUES (@p0, 'I42', 1, '42-A', 'V42', '2024-01-02')", po);
            OnPOPage(po, page =>
            {
                Assert.Equal("Purchase", page.Editor<TextEdit>("typeTextEdit").EditValue);
                var tabs = page.Page.TabbedControl;
                tabs.SelectedTabPage = tabs.TabPages.Cast<DevExpress.XtraLayout.LayoutControlGroup>().Single(t => t.Text == "Links");
                Application.DoEvents();
                tabs.SelectedTabPage = tabs.TabPages[0];
                Application.DoEvents();
                var view = ((LazyChildrenGridControl)page.Field("PurchaseOrderControl", "lazyChildrenGridControl1")).GridControl.MainGridView;
                TestDatabase.Execute("UPDATE PODETAIL SET Quantity = 2 WHERE PONumber = @p0", po);
                IssueReturnTests.Descendants(page.Page).OfType<SimpleButton>().Single(b => b.Text == "Refresh").PerformClick();
                Assert.Equal(2, ((PODETAIL)view.GetRow(0)).Quantity);
                page.ClickLine(0);
                page.Bar("unreceiveItemButton");
                Assert.Null(((PODETAIL)view.GetRow(0)).Received);
            }, form => { form.DialogResult = DialogResult.OK; return form is UnReceiveConfirmationForm; });
        }

        /// <summary>The header typed in Items To Order's supplier panel is the new PO's header.</summary>
        [Fact]
        public void ItemsToOrder_TheSupplierHeaderTypedReachesTheNewPO()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (42, 'I42', 'S42')");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 42;
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName, Terms) VALUES ('V42P', 'Supplier 42P', 'Net 10')");
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V42P', 'I42', '42-A', 2.5, 5, 5, 42, 0)");
            using (new PurchasingTests.DialogCloser())
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                var control = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                var order = ((BindingSource)PurchasingTests.Field(control, "ordersBindingSource")).List.Cast<EachOrderData>().Single(o => o.VendorNumber == "V42P");
                order.OrderQuantity = 5;
                ((DevExpress.XtraLayout.LayoutControlGroup)PurchasingTests.Field(control, "layoutControlGroupVendorInfo")).Expanded = true; // its expand button
                Application.DoEvents();
                var shipTo = (TextEdit)PurchasingTests.Field(control, "ShipTo1AddressTextEdit");
                shipTo.EditValue = "Bay 4";
                shipTo.DataBindings[0].WriteValue();
                ((DevExpress.XtraLayout.TabbedControlGroup)PurchasingTests.Field(control, "tabbedControlGroup1")).SelectedTabPage = (DevExpress.XtraLayout.LayoutControlGroup)PurchasingTests.Field(control, "layoutControlGroup8"); // Order Instructions
                Application.DoEvents();
                var terms = (TextEdit)PurchasingTests.Field(control, "termsTextEdit");
                Assert.Equal("Net 10", terms.EditValue);
                terms.EditValue = "Net 60";
                terms.DataBindings[0].WriteValue();
                ((BarItem)PurchasingTests.Field(control, "purchaseBarButton")).PerformClick();
            }
            Assert.Equal("Net 60|Bay 4", Scalar("SELECT Terms || '|' || ShipTo1 FROM PO WHERE PONumber = (SELECT MAX(PONumber) FROM PO WHERE Vendor = 'V42P')"));
        }

        /// <summary>Send on a PO opens its dialog; Print on the PO's page opens the PO.Rpt viewer selecting that PO.</summary>
        [Fact]
        public void POSendAndPrint_TheDialogOpens_AndThePrintIsThePOReportOfThatPO()
        {
            int po = NewPO();
            string dir = Path.Combine(Path.GetTempPath(), "i42-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "PO.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            string selection = null, report = null, sendDialog = null;
            try
            {
                OnPOPage(po, page =>
                {
                    Dispatcher.CommandTable["SendPO"].Invoke(null, PO.Get(po));
                    IssueReturnTests.Descendants(page.Page).OfType<SimpleButton>().Single(b => b.Text == "Print").PerformClick();
                    var viewer = Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().Single();
                    var rpt = (ICmCrystal)((CrystalDecisions.Windows.Forms.CrystalReportViewer)PurchasingTests.Field(viewer, "_viewer")).ReportSource;
                    string export = Path.Combine(dir, "export.txt");
                    rpt.Export(CmExportFormat.Access, export);
                    selection = File.ReadAllLines(export).Single(l => l.StartsWith("Selection\t"));
                    report = File.ReadAllLines(export).Single(l => l.StartsWith("Report\t"));
                    viewer.Close();
                }, form =>
                {
                    sendDialog = form.GetType().Name;
                    form.DialogResult = DialogResult.Cancel;
                    return form is SendForm;
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            Assert.Equal("SendForm", sendDialog);
            Assert.Equal("PO.Rpt", Path.GetFileName(report));
            Assert.Equal("Selection\t{PO.PONumber}=" + po, selection);
        }

        /// <summary>Print Approved POs lists and ticks only the signed-on approver's approved POs (status 5); Print Created POs of one PO (first and last number equal) lists that PO alone; the PO row's status menu names the statuses of a fresh database.</summary>
        [Fact]
        public void PrintApprovedPOs_ListsOnlyTheApproversApprovedPOs_AndTheStatusMenuNamesTheStatuses()
        {
            int approved = NewPO("5");
            NewPO("0");
            int created = NewPO();
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type, POApproverID) VALUES ('V42', 5, 2, 'E42B')");
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Purchase Orders')", (int)ValviVik.CribMaster.Data.Ranger.RptDlg.PoPicker);
            Assert.True(WxSystem.LoadDataSource());
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("E42A"), true));
            EMPLOYEE.CurrentUserIDProvider = () => WxSystem.UserManager.CurrentUser.ID; // as the client's main window does
            Dispatcher.Enabled = true;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PrintApprovedPOs"].Invoke(null, null);
                    Application.DoEvents();
                    var list = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RptPOControl>().Single();
                    Assert.Equal(new[] { approved }, ((BindingSource)PurchasingTests.Field(list, "POBindingSource")).List.Cast<PO>().Select(p => p.PONumber));
                    Assert.Equal(1, list.GetSelectedPOCount());

                    Dispatcher.CommandTable["PrintCreatedPOs"].Invoke(null, new System.Collections.Generic.List<int> { created });
                    Application.DoEvents();
                    list = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RptPOControl>().Single();
                    Assert.Equal(new[] { created }, ((BindingSource)PurchasingTests.Field(list, "POBindingSource")).List.Cast<PO>().Select(p => p.PONumber));
                }
            }
            finally
            {
                EMPLOYEE.CurrentUserIDProvider = null;
                WxSystem.UserManager.LogOffAll(false);
            }

            try
            {
                var menu = new DXSubMenuItem("Set Status") { Tag = PO.Get(approved) };
                ValviVik.CribMaster.UI.ContextMenus.POMenuItems.SetStatusSubMenu(menu, EventArgs.Empty);
                Assert.Equal(new[] { "Approved", "Ordered", "Requested", "Rejected", "Quote" }, menu.Items.Cast<DXMenuItem>().Select(i => i.Caption));
            }
            finally { ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore; }
        }

        /// <summary>A PO e-mailed to an address the caller gives goes to that address (here a file), not only to a local export.</summary>
        [Fact]
        public void APOEMailedToAGivenAddressIsSentThere()
        {
            int po = NewPO();
            string dir = Path.Combine(Path.GetTempPath(), "i42e-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "Po.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            // The report takes its company name from the DEFAULT site (dropped again, row and cache: a site counts against the licence).
            TestDatabase.Execute("INSERT OR IGNORE INTO SiteProfile (SiteID, SiteDescription) VALUES ('DEFAULT', 'Main')");
            try
            {
                RangerUI.PrintOnePO(po, PrintCode.Email, Path.Combine(dir, "sent.pdf"), null);
                Assert.True(File.Exists(Path.Combine(dir, "sent.pdf")));
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM SiteProfile WHERE SiteID = 'DEFAULT'");
                SiteProfile.SiteProfileCache.ClearCache();
                Directory.Delete(dir, true);
            }
        }
    }
}
