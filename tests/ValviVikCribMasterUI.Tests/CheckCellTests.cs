using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A click or Space on a grid's check cell ticks or clears it.</summary>
    public class CheckCellTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        private static void Send(Control target, int message, IntPtr wParam, IntPtr lParam)
        {
            WndProc.Invoke(target, new object[] { Message.Create(target.Handle, message, wParam, lParam) });
            Application.DoEvents();
        }

        private static DataGridView Display(ColumnView view)
        {
            return IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
        }

        /// <summary>Clicks the row's cell of the column with the left button, as the window system sends it.</summary>
        private static void Click(ColumnView view, int row, GridColumn column)
        {
            view.FocusedRowHandle = row; // shown, as a user scrolls to it
            var display = Display(view);
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column).Index, row, false);
            Send(display, 0x201, (IntPtr)1, (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5)));
            Send(display, 0x202, IntPtr.Zero, (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5)));
        }

        /// <summary>Runs the command on a tab of the client's main window and gives the tab's form to the steps.</summary>
        private static void OnTab(string command, Action<Form> steps)
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I55EMP', 'Jo')");
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I55EMP"), true));
            Dispatcher.Enabled = true;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var dialogs = new PurchasingTests.DialogCloser())
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable[command].Invoke(null, null);
                    Application.DoEvents();
                    steps(tabs.SelectedPage.MdiChild);
                    Assert.Empty(dialogs.Texts);
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
                WxSystem.UserManager.LogOffAll(false);
            }
        }

        /// <summary>On Purchase Order Reports a click on a PO's Select box ticks it and Preview takes only that PO; a second click clears it; Space ticks it again.</summary>
        [Fact]
        public void APOsSelectBoxTicksByClickAndSpace_AndPreviewTakesOnlyThatPO()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (5501, @p0, 'PO 55', 'PO55.Rpt', 1)", (int)ValviVik.CribMaster.Data.Ranger.RptDlg.PoPicker);
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V55', 1, 0)");
            int poNumber = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO"));
            var previewed = new List<int>();
            OnTab("POReports", tab =>
            {
                var page = IssueReturnTests.Descendants(tab).OfType<RptPOControl>().Single();
                var view = (ColumnView)PurchasingTests.Field(page, "wxGridView1");
                var select = (GridColumn)PurchasingTests.Field(page, "gridColumn1");
                var buttons = IssueReturnTests.Descendants(tab).OfType<RangerButtonsControl>().Single();
                var preview = (DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonPreview");
                buttons.OnPrintAction += (s, e) => { previewed.AddRange(e.ReportRequest.PONumbers.Cast<int>()); e.MarkHandled(); };
                int row = Enumerable.Range(0, view.RowCount).Single(r => ((PO)view.GetRow(r)).PONumber == poNumber);

                Click(view, row, select);
                Assert.True(preview.Enabled);
                preview.PerformClick();
                Assert.Equal(new[] { poNumber }, previewed.Distinct()); // each report of the page takes that PO alone

                Click(view, row, select);
                Assert.False(preview.Enabled);

                Send(Display(view), 0x100, (IntPtr)Keys.Space, IntPtr.Zero); // Space on the focused Select cell
                Send(Display(view), 0x102, (IntPtr)' ', IntPtr.Zero);
                Assert.Equal(1, page.GetSelectedPOCount());
                Assert.True(preview.Enabled);
            });
        }

        /// <summary>User Defined Fields shows Table Entry as check boxes, and a click on one saves the setting.</summary>
        [Fact]
        public void UserDefinedFieldsTableEntryIsACheckBoxThatAClickSaves()
        {
            try
            {
                OnTab("UserDefinedFieldOptions", tab =>
                {
                    var view = (ColumnView)IssueReturnTests.Descendants(tab).OfType<DevExpress.XtraGrid.GridControl>().Single().MainView;
                    var tableEntry = view.Columns.ColumnByFieldName("TableEntry");
                    Assert.IsType<DataGridViewCheckBoxColumn>(Display(view).Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == tableEntry));
                    Click(view, 3, tableEntry);
                    Assert.Equal(CheckState.Checked, Display(view).Rows[3].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.Tag == tableEntry).Value);
                });
                Assert.Equal(1L, TestDatabase.Scalar("SELECT Int FROM GlobalSettings WHERE KeyName = 'UserTables_User4TableEntry'"));
            }
            finally
            {
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User4TableEntry", false);
                UserTableInfoList.ClearGlobalList();
            }
        }
    }
}
