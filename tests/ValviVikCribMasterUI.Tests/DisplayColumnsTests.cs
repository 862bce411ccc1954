using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A list of a class written here shows the class's display columns, not every property by name.</summary>
    public class DisplayColumnsTests
    {
        /// <summary>Recovery Management's list shows, after its Select ticks, the bill's number, invoice number and supplier.</summary>
        [Fact]
        public void RecoveryManagementsListBeginsWithTheBillNumber()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I63EMP', 'Jo')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'I63EMP', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Recovery Bill'");
            TestDatabase.Execute("INSERT INTO RecoveryBill (RecBillNumber, RecBillVendorNumber, RecBillStatusNo) VALUES ('RB63', 'V63', 0)");
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I63EMP"), true));
            Dispatcher.Enabled = true;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (new PurchasingTests.DialogCloser())
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["RecoveryBills"].Invoke(null, null);
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RecoveryBillingControl>().Single();
                    var view = (GridView)PurchasingTests.Field(page, "wxGridView1");
                    Assert.Equal(new[] { "Select", "No.", "Invoice Number", "Supplier" }, view.VisibleColumns.Take(4).Select(c => c.GetTextCaption()));
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
                WxSystem.UserManager.LogOffAll(false);
            }
        }
    }
}
