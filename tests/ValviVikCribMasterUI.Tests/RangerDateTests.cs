using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.Controls.Ranger;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class RangerDateTests
    {
        /// <summary>
        /// The Serialized Item Reports page, as the Dispatcher opens it: its date part lists the
        /// section's date fields; a field and a From/To range chosen there reach the RangerBO that
        /// Preview hands to the report request.
        /// </summary>
        [Fact]
        public void SerialReportPage_DateRangeReachesTheReportRequest()
        {
            TestDatabase.EnsureCreated();
            int section = (int)RptDlg.SerialGauge;
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Serialized Items')", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (2601, @p0, 'Serial List', 'I26Serial.Rpt', 1)", section);
            TestDatabase.Execute("INSERT INTO RangerSelection (ReportSectionId, SelOrder, DataName, LabelName, SelType, SortDir) VALUES (@p0, 1, 'ItemSerial.DateLastIssue', 'Last Issue', @p1, 0)", section, (int)RType.Date);
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I26EMP', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I26EMP"), true));
            Dispatcher.Enabled = true;

            CmReportRequest previewed = null;
            Exception screenError = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["SerialReports"].Invoke(null, null);
                Application.DoEvents();
                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                var dates = page.OfType<RangerDateControl>().Single();
                var buttons = page.OfType<RangerButtonsControl>().Single();
                // The empty sequence From/To, printer and sequence editors go back to the RangerBO as null, so each can be left.
                Assert.True(page.OfType<RangerBaseControl>().Single().ValidateChildren());

                var field = (LookUpEdit)PurchasingTests.Field(dates, "dateFieldLookUpEdit");
                field.ItemIndex = 0;
                Assert.Equal("Last Issue", field.Text);
                ((DateEdit)PurchasingTests.Field(dates, "fromDateEdit")).DateTime = new DateTime(2026, 1, 5);
                ((DateEdit)PurchasingTests.Field(dates, "toDateEdit")).DateTime = new DateTime(2026, 2, 20);

                buttons.OnPrintAction += (s, e) => { previewed = e.ReportRequest; e.MarkHandled(); };
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonPreview")).PerformClick();
                main.Close();
            }
            }
            finally
            {
                Application.ThreadException -= onError;
                WxSystem.UserManager.LogOffAll(false);
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
            }

            Assert.Null(screenError);

            Assert.NotNull(previewed);
            Assert.Equal("ItemSerial.DateLastIssue", previewed.RangerBO1.DateField);
            Assert.Equal(new DateTime(2026, 1, 5), previewed.RangerBO1.StartDate);
            Assert.Equal(new DateTime(2026, 2, 20), previewed.RangerBO1.EndDate);
        }
    }
}
