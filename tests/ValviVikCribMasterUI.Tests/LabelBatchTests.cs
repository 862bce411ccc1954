using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls.Ranger;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.Crystal.Interface;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A label run's report selects the label batch the run saved.</summary>
    public class LabelBatchTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Clicks the row's Select cell with the left button, as the window system sends it.</summary>
        private static void ClickSelect(ColumnView view, GridColumn select, string cribBin)
        {
            int row = Enumerable.Range(0, view.RowCount).Single(r => ((STATION)view.GetRow(r)).CribBin == cribBin);
            view.FocusedRowHandle = row;
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            var cell = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == select).Index, row, false);
            foreach (int message in new[] { 0x201, 0x202 })
                WndProc.Invoke(display, new object[] { Message.Create(display.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)(((cell.Y + 5) << 16) | (cell.X + 5))) });
            Application.DoEvents();
        }

        /// <summary>
        /// Bin Label Reports as the Dispatcher opens it: one bin ticked and previewed, then another
        /// bin alone; the second viewer's report selects the second run's label batch alone.
        /// </summary>
        [Fact]
        public void SecondBinLabelPreviewSelectsOnlyItsOwnBatch()
        {
            int section = (int)RptDlg.RptBinLabel;
            TestDatabase.Execute("DELETE FROM Reports WHERE ReportSectionId = @p0", section);
            TestDatabase.Execute("INSERT INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (5901, @p0, 'Bin Label 59', 'I59BinLabel.Rpt', 1)", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('59-A1', @p0, 'I59IT', 1), ('59-A2', @p0, 'I59IT', 1)", Crib.CurrentCribNo);
            string dir = Path.Combine(Path.GetTempPath(), "i59-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "I59BinLabel.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('I59EMP', 'Jo')");
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("I59EMP"), true));
            Dispatcher.Enabled = true;
            GridViewManager.IsAutoPopulate = true; // as the main window does

            string selection;
            try
            {
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["BinLabelReports"].Invoke(null, null);
                    Application.DoEvents();
                    var tab = tabs.SelectedPage.MdiChild;
                    var page = IssueReturnTests.Descendants(tab).OfType<RptBinLabelControl>().Single();
                    var view = (ColumnView)PurchasingTests.Field(page, "wxGridView1");
                    var select = (GridColumn)PurchasingTests.Field(page, "gridColumn1");
                    var preview = (DevExpress.XtraBars.BarItem)PurchasingTests.Field(IssueReturnTests.Descendants(tab).OfType<RangerButtonsControl>().Single(), "barLargeButtonPreview");

                    ClickSelect(view, select, "59-A1");
                    preview.PerformClick();
                    ClickSelect(view, select, "59-A1"); // cleared
                    ClickSelect(view, select, "59-A2");
                    preview.PerformClick();

                    var viewer = Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().Last();
                    var report = (ICmCrystal)((CrystalDecisions.Windows.Forms.CrystalReportViewer)PurchasingTests.Field(viewer, "_viewer")).ReportSource;
                    string export = Path.Combine(dir, "export.txt");
                    report.Export(CmExportFormat.Access, export); // tab-separated rows
                    selection = File.ReadAllLines(export).Single(l => l.StartsWith("Selection\t")).Substring("Selection\t".Length);
                    main.Close();
                }
            }
            finally
            {
                foreach (Form viewer in Application.OpenForms.OfType<ICmCrystalViewer>().Cast<Form>().ToArray())
                    viewer.Close();
                GridViewManager.IsAutoPopulate = false;
                WxSystem.UserManager.LogOffAll(false);
                Directory.Delete(dir, true);
            }

            object first = TestDatabase.Scalar("SELECT BatchId FROM BinLabel WHERE CribBin = '59-A1'");
            object second = TestDatabase.Scalar("SELECT BatchId FROM BinLabel WHERE CribBin = '59-A2'");
            Assert.NotEqual(first, second);
            Assert.Equal("{BinLabel.BatchId} = " + second, selection);
        }
    }
}
