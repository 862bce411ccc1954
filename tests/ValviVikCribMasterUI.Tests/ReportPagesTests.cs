using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>The report pages as the Dispatcher opens them in a window of the client's size.</summary>
    public class ReportPagesTests
    {
        /// <summary>Runs the check on each named report page, opened as a tab of a main window whose tab area is the client's.</summary>
        private static void OnPages(Action<Form, Control, DevExpress.XtraTabbedMdi.XtraTabbedMdiManager, Form> check, params string[] commands)
        {
            TestDatabase.EnsureCreated();
            foreach (int section in new[] { (int)RptDlg.RptInventory, (int)RptDlg.SerialGauge })
                TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'I38')", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (3801, @p0, 'Item List', 'I38Items.Rpt', 1)", (int)RptDlg.RptInventory);
            TestDatabase.Execute("DELETE FROM RangerSelection WHERE ReportSectionId = @p0", (int)RptDlg.RptInventory);
            TestDatabase.Execute("INSERT INTO RangerSelection (ReportSectionId, SelOrder, DataName, LabelName, SelType, SortDir) VALUES (@p0, 1, 'INVENTRY.ItemNumber', 'Item', @p1, 1)", (int)RptDlg.RptInventory, (int)RType.String);
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I38EMP', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I38EMP"), true));
            Dispatcher.Enabled = true;
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new Size(888, 610) })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    foreach (string command in commands)
                    {
                        Dispatcher.CommandTable[command].Invoke(null, null);
                        Application.DoEvents();
                        check(main, IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<IRptControl>().Cast<Control>().Single(), tabs, tabs.SelectedPage.MdiChild);
                    }
                    main.Close();
                }
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
            }
        }

        /// <summary>
        /// On Inventory Reports and Serialized Item Reports the range part sits above the report list, with
        /// Printer and the Sequence/From/To row whole in it (no scroll bars); a range typed on Inventory Reports
        /// reaches the selection that Preview hands to the report request.
        /// </summary>
        [Fact]
        public void RangeRowsShowWhole_AndARangeReachesTheSelection()
        {
            string previewed = null;
            OnPages((main, page, tabs, child) =>
            {
                var range = IssueReturnTests.Descendants(page).OfType<RangerBaseControl>().Single();
                var list = IssueReturnTests.Descendants(page).OfType<RangerReportListControl>().Single();
                var layout = (LayoutControl)PurchasingTests.Field(range, "mainLayoutControl");
                Rectangle shown = page.RectangleToScreen(page.ClientRectangle);
                Assert.True(shown.Contains(range.RectangleToScreen(range.ClientRectangle)), page.Name);
                Assert.True(range.RectangleToScreen(range.ClientRectangle).Bottom <= list.RectangleToScreen(list.ClientRectangle).Top, page.Name);
                Assert.False(layout.HorizontalScroll.Visible || layout.VerticalScroll.Visible, page.Name);
                foreach (string editor in new[] { "comboBoxPrinter", "sequenceLookUpEdit", "popupGridEditFrom", "popupGridEditTo" })
                {
                    var c = (Control)PurchasingTests.Field(range, editor);
                    Assert.True(c.Visible && layout.ClientRectangle.Contains(c.Bounds), page.Name + " " + editor + " " + c.Bounds);
                }
                if (page is RptInventoryControl)
                {
                    ((LookUpEdit)PurchasingTests.Field(range, "sequenceLookUpEdit")).ItemIndex = 1;
                    ((PopupGridEdit)PurchasingTests.Field(range, "popupGridEditFrom")).EditValue = "A100";
                    ((PopupGridEdit)PurchasingTests.Field(range, "popupGridEditTo")).EditValue = "Z900";
                    Assert.True(range.ValidateChildren());
                    var buttons = IssueReturnTests.Descendants(child).OfType<RangerButtonsControl>().Single();
                    buttons.OnPrintAction += (s, e) => { previewed = e.ReportRequest.RangerBO1.GetSelectionFormula(); e.MarkHandled(); };
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonPreview")).PerformClick();
                }
            }, "InventoryReports", "SerialReports");

            Assert.Equal("{INVENTRY.ItemNumber} >= 'A100' AND {INVENTRY.ItemNumber} <= 'Z900'", previewed);
        }

        /// <summary>Serialized Item Reports, nothing typed, closes from its tab header's close button.</summary>
        [Fact]
        public void SerialReportPageClosesFromItsTabHeader()
        {
            OnPages((main, page, tabs, child) =>
            {
                var header = main.Controls.OfType<ToolStrip>().Single().Items;
                var pageHeader = header.Cast<ToolStripItem>().Single(i => i.Text == "Serialized Item Reports");
                header[header.IndexOf(pageHeader) + 1].PerformClick(); // its close button
                Application.DoEvents();
                Assert.True(child.IsDisposed);
            }, "SerialReports");
        }

        /// <summary>Employee Card Reports' list, reloaded, shows an employee added after the page opened.</summary>
        [Fact]
        public void EmployeeCardListReloadShowsAnAddedEmployee()
        {
            OnPages((main, page, tabs, child) =>
            {
                var view = (WxGridView)PurchasingTests.Field(page, "wxGridView1");
                TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I46EMP', 'Al')");
                view.ReloadDataSource();
                Assert.Contains("I46EMP", Enumerable.Range(0, view.RowCount).Select(r => ((EMPLOYEE)view.GetRow(r)).ID));
            }, "EmployeeCardReports");
        }
    }
}
