using System;
using System.Linq;
using System.Windows.Forms;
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
    /// <summary>A recovery bill's status numbers are those of system-value group 38, which its page names.</summary>
    public class RecoveryBillStatusTests
    {
        private static object StatusName(int bill)
        {
            return TestDatabase.Scalar("SELECT SVName FROM SystemValue JOIN RecoveryBill ON SVNumber = RecBillStatusNo WHERE SVType = 38 AND RecoveryBillNo = @p0", bill);
        }

        [Fact]
        public void ARejectedBillStaysListedAndUnprocessed_AndAProcessedApprovedBillIsNamedPaid()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I63EMP', 'Jo')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'I63EMP', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Recovery Bill'");
            int[] bills = new int[2];
            string[] states = { "Approved", "Rejected" };
            for (int i = 0; i < 2; i++)
            {
                TestDatabase.Execute("INSERT INTO RecoveryBill (RecBillNumber, RecBillVendorNumber, RecBillStatusNo) SELECT @p0, 'V63', SVNumber FROM SystemValue WHERE SVType = 38 AND SVName = @p1", "RB63-" + i, states[i]);
                bills[i] = Convert.ToInt32(TestDatabase.Scalar("SELECT MAX(RecoveryBillNo) FROM RecoveryBill"));
            }
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I63EMP"), true));
            Dispatcher.Enabled = true;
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
                    Assert.Contains(bills[1], Enumerable.Range(0, view.RowCount).Select(r => ((RecoveryBill)view.GetRow(r)).RecoveryBillNo));

                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(page, "barItemChooseAll")).PerformClick();
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(page, "barItemProcess")).PerformClick();
                    var worker = (System.ComponentModel.BackgroundWorker)PurchasingTests.Field(page, "backgroundWorker1");
                    for (int i = 0; i < 1000 && worker.IsBusy; i++)
                    {
                        System.Threading.Thread.Sleep(10);
                        Application.DoEvents();
                    }
                    Assert.Empty(dialogs.Texts);
                }
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
            }
            Assert.Equal("Paid", StatusName(bills[0]));
            Assert.Equal("Rejected", StatusName(bills[1]));
        }
    }
}
