using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>More lists of classes written here show the class's display columns, not every property by name.</summary>
    public class MoreDisplayColumnsTests
    {
        /// <summary>A gauge certification's Measurements grid shows each measurement's range and readings first.</summary>
        [Fact]
        public void GaugeCertificationsMeasurementsBeginWithTheRangeAndReadings()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('I63C-G', 'Caliper', 3)");
            TestDatabase.Execute("INSERT INTO CalibrationReference (CalibrationReferenceID, Revision) VALUES (631, 1)");
            TestDatabase.Execute("INSERT INTO GaugeMeasurement (CalibrationReferenceID, Standard, MinValue, MaxValue) VALUES (631, 10, 9.9, 10.1)");
            TestDatabase.Execute("INSERT INTO InventryGauge (ItemNumber, CalibrationReferenceID) VALUES ('I63C-G', 631)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber) VALUES ('S63C-1', 'I63C-G')");
            TestDatabase.Execute("INSERT INTO Gauge (SerialId) VALUES ('S63C-1')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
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
                    Dispatcher.CommandTable["CertifyGaugeCommand"].Invoke(null, "S63C-1");
                    Application.DoEvents();
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<GaugeCalibrationDetailCntrl>().Single();
                    var view = (GridView)PurchasingTests.Field(page, "wxGridView1");
                    Assert.Equal(new[] { "Min Value", "Max Value", "Pre-Calibration", "Post-Calibration" }, view.VisibleColumns.Take(4).Select(c => c.GetTextCaption()));
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
            }
        }
    }
}
