using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>In Recovery Management a click on a bill's Select cell ticks it, and Process works that bill alone.</summary>
    public class RecoveryBillTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Clicks the row's Select cell with the left button, as the window system sends it.</summary>
        private static void ClickSelect(ColumnView view, int row, GridColumn select)
        {
            view.FocusedRowHandle = row;
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == select).Index, row, false);
            foreach (int message in new[] { 0x201, 0x202 })
            {
                WndProc.Invoke(display, new object[] { Message.Create(display.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5))) });
                Application.DoEvents();
            }
        }

        [Fact]
        public void ABillsSelectCellTicksAndClearsByClick_AndProcessSellsThatBillAlone()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I59EMP', 'Jo')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'I59EMP', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Recovery Bill'"); // Process needs Recovery Bill:Close
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Item, BinQuantity, ConsignmentOption, ConsignedQuantity) VALUES ('59-A1', 59, 'IT59', 10, 1, 10), ('59-A2', 59, 'IT59', 10, 1, 10)");
            int[] bills = new int[2];
            for (int i = 0; i < 2; i++)
            {
                TestDatabase.Execute("INSERT INTO RecoveryBill (RecBillNumber, RecBillVendorNumber, RecBillStatusNo) VALUES (@p0, 'V59', @p1)", "RB59-" + i, (int)RecoveryBillStatus.Approved);
                bills[i] = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(RecoveryBillNo) FROM RecoveryBill"));
                TestDatabase.Execute("INSERT INTO RecoveryBillDetail (RecoveryBillNo, RecBillItemNumber, RecBillCribBin, RecoveryQuantity) VALUES (@p0, 'IT59', @p1, 3)", bills[i], "59-A" + (i + 1));
            }
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I59EMP"), true));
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
                    Dispatcher.CommandTable["RecoveryBills"].Invoke(null, null);
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RecoveryBillingControl>().Single();
                    var view = (ColumnView)PurchasingTests.Field(page, "wxGridView1");
                    var select = (GridColumn)PurchasingTests.Field(page, "gridColumn1");
                    var process = (DevExpress.XtraBars.BarItem)PurchasingTests.Field(page, "barItemProcess");
                    int row = Enumerable.Range(0, view.RowCount).Single(r => ((RecoveryBill)view.GetRow(r)).RecoveryBillNo == bills[0]);

                    ClickSelect(view, row, select);
                    Assert.True(process.Enabled);
                    ClickSelect(view, row, select);
                    Assert.False(process.Enabled);
                    ClickSelect(view, row, select);
                    Assert.True(process.Enabled);

                    process.PerformClick();
                    var worker = (System.ComponentModel.BackgroundWorker)PurchasingTests.Field(page, "backgroundWorker1");
                    for (int i = 0; i < 1000 && worker.IsBusy; i++) // the batch runs on the worker; its end comes back through the message loop
                    {
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                    Assert.Equal("1 of 1 transactions processed successfully", ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(page, "barItemText")).Caption);
                    Assert.Empty(dialogs.Texts);
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
                WxSystem.UserManager.LogOffAll(false);
            }
            Assert.Equal((long)RecoveryBillStatus.Paid, TestDatabase.Scalar("SELECT RecBillStatusNo FROM RecoveryBill WHERE RecoveryBillNo = @p0", bills[0]));
            Assert.Equal((long)RecoveryBillStatus.Approved, TestDatabase.Scalar("SELECT RecBillStatusNo FROM RecoveryBill WHERE RecoveryBillNo = @p0", bills[1]));
            Assert.Equal(7L, TestDatabase.Scalar("SELECT ConsignedQuantity FROM STATION WHERE CribBin = '59-A1'"));
            Assert.Equal(10L, TestDatabase.Scalar("SELECT ConsignedQuantity FROM STATION WHERE CribBin = '59-A2'"));
            Assert.Equal("59-A1", TestDatabase.Scalar("SELECT CribBin FROM TRANS WHERE TypeDescription = 'SELL' AND Item = 'IT59'"));
        }
    }
}
