using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class ReportScheduleTests
    {
        /// <summary>
        /// Schedule on Inventory Reports opens the new schedule's page, whose criteria page is rebuilt
        /// (by type name, from the client's CMUserInterface assembly) as the page the selection was made on.
        /// </summary>
        [Fact]
        public void ScheduleOnAReportPage_OpensTheScheduleWithThatPagesCriteria()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Inventory')", (int)RptDlg.RptInventory);
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (3801, @p0, 'Item List', 'I38Items.Rpt', 1)", (int)RptDlg.RptInventory);
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I38SCH', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I38SCH"), true));
            EMPLOYEE.CurrentUserIDProvider = () => WxSystem.UserManager.CurrentUser.ID; // as the client's main window does
            Dispatcher.Enabled = true;
            var propertyPage = Dispatcher.CommandTable["PropertyPage"];
            propertyPage.RequiresLicense = false; // the schedule's page opens behind the licence check
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["InventoryReports"].Invoke(null, null);
                    Application.DoEvents();
                    var reportPage = tabs.SelectedPage;
                    var buttons = IssueReturnTests.Descendants(reportPage.MdiChild).OfType<RangerButtonsControl>().Single();
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonSchedule")).PerformClick();
                    Application.DoEvents();

                    Assert.NotSame(reportPage, tabs.SelectedPage);
                    var schedule = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<RangerButtonsControl>().Single();
                    Assert.Single(IssueReturnTests.Descendants(schedule).OfType<RptInventoryControl>());
                    // the new schedule, with no report chosen, is not saved as the window closes
                    InventoryMaintenanceTests.AnswerDialogs(main.Close, form => { form.DialogResult = DialogResult.Cancel; return true; });
                }
            }
            finally
            {
                propertyPage.RequiresLicense = true;
                EMPLOYEE.CurrentUserIDProvider = null;
                WxSystem.UserManager.LogOffAll(false);
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
            }
        }
    }
}
