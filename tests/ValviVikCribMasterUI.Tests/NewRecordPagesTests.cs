using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// New Bin from a crib and Certify/Calibrate Gauge on a serial open the page of the
    /// new record, which is saved and read back.
    /// </summary>
    public class NewRecordPagesTests
    {
        [Fact]
        public void NewBinAndGaugeCertificationAreSavedThroughTheirPages()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (271, 'C271')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I27-GAUGE', 'Caliper')");
            TestDatabase.Execute("INSERT INTO CalibrationReference (CalibrationReferenceID, Revision) VALUES (271, 1)");
            TestDatabase.Execute("INSERT INTO GaugeMeasurement (CalibrationReferenceID, Standard, MinValue, MaxValue) VALUES (271, 10, 9.9, 10.1)");
            TestDatabase.Execute("INSERT INTO InventryGauge (ItemNumber, CalibrationReferenceID) VALUES ('I27-GAUGE', 271)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber) VALUES ('S27-1', 'I27-GAUGE')");
            TestDatabase.Execute("INSERT INTO Gauge (SerialId) VALUES ('S27-1')");
            Assert.True(WxSystem.LoadDataSource());
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
                {
                    UIController.Attach(main, tabs);
                    main.Show();

                    // New Bin from crib 271: the new bin of the crib opens on its page and is saved.
                    Dispatcher.CommandTable["NewStationFromCrib"].Invoke(null, Crib.GetCachedCrib(271));
                    var binPage = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    Application.DoEvents();
                    Assert.Null(screenError);
                    var bin = (STATION)binPage.BindingSource.Current;
                    var binEdit = IssueReturnTests.Descendants(binPage).OfType<DevExpress.XtraEditors.TextEdit>().Single(t => t.Name == "binTextEdit");
                    binEdit.EditValue = "A1"; // typed as a user does
                    binEdit.DataBindings[0].WriteValue();
                    bin.Item = "I27-GAUGE";
                    Assert.True(binPage.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                    Assert.Equal("I27-GAUGE", TestDatabase.Scalar("SELECT Item FROM STATION WHERE Crib = 271 AND Bin = 'A1'"));

                    // Certify Gauge on serial S27-1: its certification page opens with a line for the measurement; saved with it.
                    Dispatcher.CommandTable["CertifyGaugeCommand"].Invoke(null, "S27-1");
                    var certifyPage = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    Application.DoEvents();
                    Assert.Null(screenError);
                    var certification = (GaugeCertify)certifyPage.BindingSource.Current;
                    certification.GaugeCertifyDetailList.Single().PreMeasurement = 10m;
                    certification.OpeningStatus = 1;
                    certification.EndingStatus = 1;
                    Assert.True(certifyPage.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                    Assert.Equal(10L, Convert.ToInt64(TestDatabase.Scalar("SELECT d.PreMeasurement FROM GaugeCertifyDetail d JOIN GaugeCertify c ON c.Id = d.GaugeCertifyID WHERE c.SerialID = 'S27-1'")));
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }
    }
}
