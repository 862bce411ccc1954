using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>Row sub-menus, list Refresh, serial status history and reason codes, report schedules and sections.</summary>
    public class DesktopClientTests
    {
        /// <summary>Opens a row's sub-menu as the mouse does (it fills as it opens) and returns its entries.</summary>
        internal static ToolStripItemCollection OpenSubMenu(Control owner, DXPopupMenu menu, string caption)
        {
            WxContextMenuManager.AddMenuItems(menu.Tag.GetType(), menu);
            var shown = (ContextMenuStrip)typeof(DXSubMenuItem).GetMethod("ToContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
            shown.Show(owner, System.Drawing.Point.Empty);
            var strip = shown.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption);
            strip.ShowDropDown();
            return strip.DropDownItems;
        }

        private static void SignIn()
        {
            TestDatabase.EnsureCreated();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;
        }

        /// <summary>Signs on employee I43SCH as the client's main window does; returns the security manager to put back.</summary>
        private static ValviVik.CribMaster.Data.Security.ICurrentUserPermissions SignOnEmployee()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I43SCH', 'Jo')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I43SCH"), true));
            EMPLOYEE.CurrentUserIDProvider = () => WxSystem.UserManager.CurrentUser.ID;
            Dispatcher.Enabled = true;
            return securityBefore;
        }

        private static void SignOff(ValviVik.CribMaster.Data.Security.ICurrentUserPermissions securityBefore)
        {
            EMPLOYEE.CurrentUserIDProvider = null;
            WxSystem.UserManager.LogOffAll(false);
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
        }

        /// <summary>
        /// Set Status on a Serial ID row lists the transitions and sets the one picked, and the
        /// list shows it; a status with its reason code set on the serial's page is saved and is on its
        /// Status History tab.
        /// </summary>
        [Fact]
        public void SetStatusFromTheSerialListAndOnItsPage()
        {
            SignIn();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL431', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('431-A1', 1, 'TL431', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL431-1', 'TL431', 1, '1', '431-A1', 1)");
            TestDatabase.Execute("INSERT INTO StatusReasonCode VALUES ('R431', 'Damaged'); INSERT INTO StatusReasonCodeExt VALUES ('R431', 3)");
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            Dispatcher.CommandTable["ItemSerialStatusChangeCommand"].RequiresLicense = false;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL431-1"));
                    var pageTab = tabs.SelectedPage;
                    var page = IssueReturnTests.Descendants(pageTab.MdiChild).OfType<PropertyPageControl>().Single();
                    var history = page.Find(typeof(ItemSerialStatusHistoryControl));
                    page.SelectPageWithControl(history);
                    Application.DoEvents();
                    var historyView = (GridView)IssueReturnTests.Descendants(history).OfType<GridControl>().Single().MainView;
                    Assert.Equal(0, historyView.RowCount);
                    Dispatcher.CommandTable["SerialIDObjectList"].Invoke(null, null);
                    var listTab = tabs.SelectedPage;
                    var view = (GridView)IssueReturnTests.Descendants(listTab.MdiChild).OfType<WxGrid>().First().MainView;
                    Func<ItemSerial> row = () => Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<ItemSerial>().Single(r => r.SerialID == "TL431-1");
                    var entries = OpenSubMenu(view.GridControl, new GridViewMenu(view) { Tag = row() }, "Set Status");
                    InventoryMaintenanceTests.AnswerDialogs(() => entries.Cast<ToolStripItem>().Single(i => i.Text == "In Repair").PerformClick(), form =>
                    {
                        form.DialogResult = DialogResult.Yes;
                        return form is StatusChangeForm;
                    });
                    Assert.Equal((int)GaugeStatuses.InRepair, row().Status);
                    Assert.Equal(SerialStatusList.GetDescription((int)GaugeStatuses.InRepair), view.GetRowCellDisplayText(view.FindRow(row()), "Status")); // by its name

                    tabs.SelectedPage = pageTab; // the serial's page, open in its own tab, shows the change
                    Application.DoEvents();
                    Assert.Equal(1, historyView.RowCount);
                    var information = IssueReturnTests.Descendants(page).OfType<ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls.SerialInformation>().Single();
                    ((DevExpress.XtraEditors.BaseEdit)PurchasingTests.Field(information, "statusLookUpEdit")).EditValue = GaugeStatuses.InCalibration;
                    var reason = (DevExpress.XtraEditors.LookUpEdit)PurchasingTests.Field(information, "statusReasonCodeLookUpEdit");
                    reason.MaskBox.Text = "R431"; // typed, then the field is left
                    reason.DoValidate();
                    tabs.SelectedPage = listTab; // leaving the page saves it
                    tabs.SelectedPage = pageTab;
                    Application.DoEvents();
                    Assert.Equal("3 R431", TestDatabase.Scalar("SELECT Status || ' ' || ifnull(StatusReasonCode,'-') FROM ItemSerial WHERE SerialID = 'TL431-1'"));
                    Assert.Equal(2, historyView.RowCount);
                }
            }
            finally
            {
                Dispatcher.CommandTable["ItemSerialStatusChangeCommand"].RequiresLicense = true;
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }

        /// <summary>Set Status on a serial ID that no longer exists is refused, naming why.</summary>
        [Fact]
        public void SetStatusOnASerialThatIsGoneNamesTheReason()
        {
            SignIn();
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status) VALUES ('TL432-1', 'TL431', 1, '1', 1)");
            var gone = ItemSerial.Get("TL432-1");
            TestDatabase.Execute("DELETE FROM ItemSerial WHERE SerialID = 'TL432-1'");
            Dispatcher.CommandTable["ItemSerialStatusChangeCommand"].RequiresLicense = false;
            string shown = null;
            try
            {
                using (var main = new Form())
                {
                    main.Show();
                    var entries = OpenSubMenu(main, new DXPopupMenu { Tag = gone }, "Set Status");
                    InventoryMaintenanceTests.AnswerDialogs(() => entries.Cast<ToolStripItem>().Single(i => i.Text == "In Repair").PerformClick(), form =>
                    {
                        shown = InventoryMaintenanceTests.Find<Label>(form).Text;
                        Assert.False(InventoryMaintenanceTests.Find<Button>(form, b => b.Text == "Yes").Enabled);
                        form.DialogResult = DialogResult.No;
                        return form is StatusChangeForm;
                    });
                }
            }
            finally
            {
                Dispatcher.CommandTable["ItemSerialStatusChangeCommand"].RequiresLicense = true;
            }
            Assert.StartsWith("Serial ID 'TL432-1' does not exist.", shown);
        }

        /// <summary>A new report schedule with a ticked report is saved, with its employee, as its tab closes.</summary>
        [Fact]
        public void AScheduleWithATickedReportIsSaved()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Inventory')", (int)ValviVik.CribMaster.Data.Ranger.RptDlg.RptInventory);
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (4301, @p0, 'Item List', 'I43Items.Rpt', 1)", (int)ValviVik.CribMaster.Data.Ranger.RptDlg.RptInventory);
            var securityBefore = SignOnEmployee();
            Dispatcher.CommandTable["PropertyPage"].RequiresLicense = false; // the schedule's page opens behind the licence check
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["InventoryReports"].Invoke(null, null);
                    Application.DoEvents();
                    var reportTab = tabs.SelectedPage;
                    var buttons = IssueReturnTests.Descendants(reportTab.MdiChild).OfType<RangerButtonsControl>().Single();
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonSchedule")).PerformClick();
                    Application.DoEvents();
                    var schedule = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                    var scheduleTab = (DevExpress.XtraTab.XtraTabControl)PurchasingTests.Field(schedule.OfType<RangerButtonsControl>().Single(), "xtraTabControl");
                    var onSchedule = scheduleTab.SelectedTabPage;
                    var fields = IssueReturnTests.Descendants(onSchedule).OfType<TextBox>().ToList();
                    foreach (var typed in new[] { Tuple.Create(0, "I43 weekly"), Tuple.Create(3, "jo@example.com") }) // Description, E-mail Address
                    {
                        fields[typed.Item1].Text = typed.Item2;
                        fields[typed.Item1].DataBindings[0].WriteValue(); // as leaving the field does
                    }
                    InventoryMaintenanceTests.AnswerDialogs(() => tabs.SelectedPage = reportTab, form => false); // leaving the page saves it
                }
            }
            finally
            {
                Dispatcher.CommandTable["PropertyPage"].RequiresLicense = true;
                SignOff(securityBefore);
            }
            Assert.Equal("I43SCH", TestDatabase.Scalar("SELECT EmployeeID FROM ReportSchedule WHERE ReportDescription = 'I43 weekly'"));
        }

        /// <summary>Every report page opens on a fresh database (its section row is shipped), e.g. Purchase Order Reports.</summary>
        [Fact]
        public void EveryReportPageOpensOnAFreshDatabase()
        {
            var securityBefore = SignOnEmployee();
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    foreach (var page in Dispatcher.CommandTable.Values.OfType<Common.ReportTabbedControlWithPermissions>())
                    {
                        page.Invoke(null, null);
                        Application.DoEvents();
                        Assert.True(screenError == null, page.CommandName + ": " + screenError);
                    }
                }
            }
            finally
            {
                Application.ThreadException -= onError;
                SignOff(securityBefore);
            }
        }

        /// <summary>Issue Items' user fields follow the issue's work order; RFID Label Reports' Tag ID reaches the run.</summary>
        [Fact]
        public void IssueItemsAndRfidLabelPagesBindTheirMembers()
        {
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo) VALUES ('W431', 'Pump', 0)");
            var securityBefore = SignOnEmployee();
            try
            {
                using (var issue = new IssueItemControl())
                {
                    issue.CreateControl();
                    if (issue.IssueManager == null)
                        issue.Reset();
                    var userFields = (UserFieldsControl)PurchasingTests.Field(issue, "userFieldsControl1");
                    Assert.True(userFields.DataBindings["UserTableContext"].IsBinding);
                    issue.IssueManager.WONo = Convert.ToInt32(TestDatabase.Scalar("SELECT WONo FROM WO WHERE WOID = 'W431'"));
                    Assert.Equal(ValviVik.CribMaster.Data.Util.UserTableInfo.context.fWO, userFields.UserTableContext);
                }
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["RFIDLabelReports"].Invoke(null, null);
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RptRFIDLabelControl>().Single();
                    var tagId = (DevExpress.XtraEditors.BaseEdit)PurchasingTests.Field(page, "txtRFIDTagID");
                    tagId.EditValue = "0A1";
                    tagId.DataBindings[0].WriteValue(); // as leaving the field does
                    Assert.Equal("0A1", ((RangerBaseControl)PurchasingTests.Field(page, "rangerBaseControl1")).GetRangerBO().RFIDEPCValue);
                }
            }
            finally
            {
                SignOff(securityBefore);
            }
        }
    }
}
