using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.Crystal.Interface;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class ReportSelectionTests
    {
        /// <summary>
        /// The Serialized Item Reports page as the Dispatcher opens it, its one report chosen by
        /// itself: a Serial From/To range, a ticked status and a Last Issue date range, then
        /// Preview. One viewer opens, and its report exports a selection naming those fields and values.
        /// </summary>
        [Fact]
        public void SerialReportPage_ChoicesReachTheReport_InOneViewer()
        {
            int section = (int)RptDlg.SerialGauge;
            TestDatabase.Execute("DELETE FROM Reports WHERE ReportSectionId = @p0", section);
            TestDatabase.Execute("DELETE FROM RangerSelection WHERE ReportSectionId = @p0", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Serialized Items')", section);
            TestDatabase.Execute("INSERT INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (3501, @p0, 'Serial List', 'I35Serial.Rpt', 1)", section);
            TestDatabase.Execute("INSERT INTO RangerSelection (ReportSectionId, SelOrder, DataName, LabelName, SelType, SortDir) VALUES (@p0, 1, 'ItemSerial.DateLastIssue', 'Last Issue', @p1, 0)", section, (int)RType.Date);
            TestDatabase.Execute("INSERT INTO RangerSelection (ReportSectionId, SelOrder, DataName, LabelName, SelType, SortDir) VALUES (@p0, 2, 'ItemSerial.SerialID', 'Serial', @p1, 1)", section, (int)RType.String);
            string dir = Path.Combine(Path.GetTempPath(), "i35-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "I35Serial.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I35EMP', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I35EMP"), true));
            Dispatcher.Enabled = true;

            Form[] viewers;
            string status;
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
                    var range = page.OfType<RangerBaseControl>().Single();
                    var dates = page.OfType<RangerDateControl>().Single();

                    ((LookUpEdit)PurchasingTests.Field(range, "sequenceLookUpEdit")).ItemIndex = 1;
                    ((PopupGridEdit)PurchasingTests.Field(range, "popupGridEditFrom")).EditValue = "S100";
                    ((PopupGridEdit)PurchasingTests.Field(range, "popupGridEditTo")).EditValue = "S199";
                    Assert.True(range.ValidateChildren());
                    var statuses = page.OfType<RangerCheckListControl>().Single(c => c.CheckSaverName == "SerialStatus");
                    ((CheckGridControl)PurchasingTests.Field(statuses, "checkGridControl1")).CheckHelper.SelectRow(0, true);
                    status = statuses.MyChecksList.Single().Value;
                    ((LookUpEdit)PurchasingTests.Field(dates, "dateFieldLookUpEdit")).ItemIndex = 0;
                    ((DateEdit)PurchasingTests.Field(dates, "fromDateEdit")).DateTime = new DateTime(2026, 1, 5);
                    ((DateEdit)PurchasingTests.Field(dates, "toDateEdit")).DateTime = new DateTime(2026, 2, 20);

                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(page.OfType<RangerButtonsControl>().Single(), "barLargeButtonPreview")).PerformClick();
                    viewers = Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().ToArray();
                    main.Close();
                }

                Assert.Single(viewers);
                var report = (ICmCrystal)((CrystalDecisions.Windows.Forms.CrystalReportViewer)PurchasingTests.Field(viewers[0], "_viewer")).ReportSource;
                string export = Path.Combine(dir, "export.txt");
                report.Export(CmExportFormat.Access, export); // tab-separated rows
                string selection = File.ReadAllLines(export).Single(l => l.StartsWith("Selection\t")).Substring("Selection\t".Length);
                Assert.Contains("{ItemSerial.SerialID} >= 'S100' AND {ItemSerial.SerialID} <= 'S199'", selection);
                Assert.Contains("{ItemSerial.DateLastIssue} >= Date(2026,1,5) AND {ItemSerial.DateLastIssue} <= Date(2026,2,20)", selection);
                Assert.Contains("{SerialStatus.Status} = '" + status + "'", selection);
            }
            finally
            {
                foreach (Form viewer in Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().ToArray())
                    viewer.Close();
                WxSystem.UserManager.LogOffAll(false);
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
                Directory.Delete(dir, true);
            }
        }
    }
}
