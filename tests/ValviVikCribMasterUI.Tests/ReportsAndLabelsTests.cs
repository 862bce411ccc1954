using System;
using System.IO;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Forms;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class ReportsAndLabelsTests
    {
        /// <summary>
        /// Print Bin Label on one bin: the Dispatcher's licence check refuses it; behind it the
        /// label dialog opens on that bin with the section's auto-selected label report, Print
        /// writes the bin's label as a batch and hands the label report to the printer (there is
        /// none on this machine, so the printer's refusal comes back).
        /// </summary>
        [Fact]
        public void PrintOneBinLabel_WritesTheLabelBatchAndPrints()
        {
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('61-A1', 61, 'J61IT', 1)");
            int section = (int)RptDlg.RptBinLabel;
            TestDatabase.Execute("INSERT OR REPLACE INTO ReportSection (ReportSectionId, ReportSectionName) VALUES (@p0, 'Bin Labels')", section);
            TestDatabase.Execute("INSERT OR REPLACE INTO Reports (ReportId, ReportSectionId, ReportName, ReportFilename, ReportAutoSelect) VALUES (61, @p0, 'Bin Label', 'J61BinLabel.Rpt', 1)", section);
            string dir = Path.Combine(Path.GetTempPath(), "j061-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, "J61BinLabel.Rpt"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 1 });
            GlobalSettingsCache.Write("Options", "ReportPath", dir);
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('J61EMP', 'Jo')");
            var securityBefore = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            WxSystem.UserManager.Login(WxCredential.Create(EMPLOYEE.Get("J61EMP"), true));
            if (!ContextHelper.CustomFieldManager.IsInitialized)
                ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base); // as the client does on opening the database

            Exception printed = null;
            try
            {
                Application.DoEvents(); // no window message left from an earlier test ends the dialogs below
                bool licenceAsked = false;
                InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.ExecuteCommand("PrintOneBinLabel", null, "61-A1"), form =>
                {
                    licenceAsked |= form is LicenseNotificationForm;
                    form.DialogResult = DialogResult.Cancel;
                    return form is LicenseNotificationForm;
                });
                Assert.True(licenceAsked);

                InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["PrintOneBinLabel"].Invoke(null, "61-A1"), form =>
                {
                    if (!(form is RptDialog))
                        return false;
                    var buttons = ((RptDialog)form).RangerButtons;
                    try
                    {
                        ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(buttons, "barLargeButtonPrint")).PerformClick();
                    }
                    catch (Exception e)
                    {
                        printed = e;
                    }
                    form.DialogResult = DialogResult.OK;
                    return true;
                });
            }
            finally
            {
                WxSystem.UserManager.LogOffAll(false);
                ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = securityBefore;
                Directory.Delete(dir, true);
            }

            // One label of the bin, saved as a batch for the report; the report reached the
            // printer, and this machine has none.
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM BinLabel WHERE CribBin = '61-A1' AND BatchId IS NOT NULL"));
            Assert.NotNull(printed);
            Assert.IsType<System.Drawing.Printing.InvalidPrinterException>(printed.InnerException);
        }
    }
}
