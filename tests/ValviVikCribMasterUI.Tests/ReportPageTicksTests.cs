using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.Crystal.Interface;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class ReportPageTicksTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The Serialized Item Reports page as the main window shows it: a click on a report's
        /// check cell and one on a status's check cell tick them, Preview shows that report over
        /// that status, and a click on the report list's check header unticks all and leaves no
        /// report chosen.
        /// </summary>
        [Fact]
        public void SerialReportPage_ClickedTicksReachTheReport_HeaderUnticksAll()
        {
            int section = (int)RptDlg.SerialGauge;
            TestDatabase.Execute("DELETE FROM Reports WHERE ReportSectionId = @p0", section);
            TestDatabase.Execute("DELETE FROM RangerSelection WHERE ReportSectionId = @p0", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Serialized Items')", section);
            TestDatabase.Execute("INSERT INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (3511, @p0, 'Serial List', 'I35Ticks.Rpt', 0)", section);
            string dir = ReportDir("I35Ticks.Rpt");
            var securityBefore = SignIn();
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["SerialReports"].Invoke(null, null);
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).ToList();
                    var reports = page.OfType<RangerReportListControl>().Single().CheckGridReportList;
                    var statuses = page.OfType<RangerCheckListControl>().Single(c => c.CheckSaverName == "SerialStatus");
                    var buttons = page.OfType<RangerButtonsControl>().Single();

                    ClickCheckCell(reports, 0);
                    ClickCheckCell((CheckGridControl)PurchasingTests.Field(statuses, "checkGridControl1"), 2);
                    string status = statuses.MyChecksList.Single().Value;
                    ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonPreview")).PerformClick();
                    var viewer = Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().Single();
                    var report = (ICmCrystal)((CrystalDecisions.Windows.Forms.CrystalReportViewer)PurchasingTests.Field(viewer, "_viewer")).ReportSource;
                    report.Export(CmExportFormat.Access, Path.Combine(dir, "export.txt"));
                    viewer.Close();
                    Assert.Contains("Selection\t{SerialStatus.Status} = '" + status + "'", File.ReadAllLines(Path.Combine(dir, "export.txt")));

                    // the header click, as the grid hands its mouse-down to the view
                    var grid = reports.GridControl.Controls.OfType<DataGridView>().Single();
                    var header = grid.GetCellDisplayRectangle(0, -1, false);
                    typeof(DevExpress.XtraGrid.Views.Base.BaseView).GetMethod("RaiseMouseDown", Private).Invoke(reports.GridControl.MainView,
                        new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0) });
                    Assert.Empty(buttons.RangerBO1.ReportsChoosen);
                    main.Close();
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
                SignOff(securityBefore, dir);
            }
        }

        /// <summary>
        /// The PO labels page of one PO, Send to "Txt:" and a path: the path gets a text export of
        /// the label report, selecting that PO's lines.
        /// </summary>
        [Fact]
        public void POLabelPage_SendToTxtAddress_WritesTextExportOfThatPO()
        {
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V35', 1, 0)");
            long poNumber = (long)TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO");
            string dir = ReportDir("Label PO.Rpt");
            string target = Path.Combine(dir, "sent.txt");
            var securityBefore = SignIn();
            try
            {
                InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["PrintPOLabels"].Invoke(null, PO.Get((int)poNumber)), form =>
                {
                    if (form is RptDialog)
                    {
                        ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(((RptDialog)form).RangerButtons, "barLargeButtonSend")).PerformClick();
                        form.DialogResult = DialogResult.OK;
                        return true;
                    }
                    // the address box
                    IssueReturnTests.Descendants(form).OfType<TextBox>().Single().Text = "Txt:" + target;
                    form.AcceptButton.PerformClick();
                    return true;
                });
                Assert.Contains("{PODETAIL.PONumber}=" + poNumber, File.ReadAllText(target));
            }
            finally
            {
                SignOff(securityBefore, dir);
            }
        }

        /// <summary>A click on a row's check cell: the grid hands it to its view as a row cell click.</summary>
        static void ClickCheckCell(CheckGridControl grid, int row)
        {
            typeof(DevExpress.XtraGrid.Views.Grid.GridView).GetMethod("RaiseRowCellClick", Private).Invoke(grid.GridControl.MainView, new object[] { row, 0 });
        }

        static string ReportDir(string reportFile)
        {
            string dir = Path.Combine(Path.GetTempPath(), "i35t-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, reportFile), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            return dir;
        }

        static ValviVik.CribMaster.Data.Security.ICurrentUserPermissions SignIn()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I35EMP', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I35EMP"), true));
            Dispatcher.Enabled = true;
            return securityBefore;
        }

        static void SignOff(ValviVik.CribMaster.Data.Security.ICurrentUserPermissions securityBefore, string dir)
        {
            WxSystem.UserManager.LogOffAll(false);
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
            Directory.Delete(dir, true);
        }
    }
}
