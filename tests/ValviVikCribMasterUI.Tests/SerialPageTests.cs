using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A gauge serial's property page (opened as the client opens it, behind its licence
    /// check) opens and its information tab shows the serial.
    /// </summary>
    public class SerialPageTests
    {
        [Fact]
        public void AGaugeSerialsPageOpensAndShowsTheSerial()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('GA252', 'Caliper', 3)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status, Comments) VALUES ('GA252-1', 'GA252', 3, '1', 1, 'Shelf 4')");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.OK, new System.Text.StringBuilder()))
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "GA252-1"));
                    PropertyPageControl page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    Application.DoEvents();
                    var info = IssueReturnTests.Descendants(page).OfType<SerialInformation>().Single();
                    Assert.Equal("GA252-1", IssueReturnTests.Descendants(info).OfType<BaseEdit>().Single(e => e.Name == "serialIdTextEdit").EditValue);
                    Assert.Equal("Shelf 4", IssueReturnTests.Descendants(info).OfType<BaseEdit>().Single(e => e.Name == "commentsMemoEdit").EditValue);
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }

        /// <summary>
        /// A serial's page opened and left unedited does not save (it read as changed and
        /// its save recursed without end); a comment typed on a gauge serial is saved when left.
        /// </summary>
        [Fact]
        public void ASerialsPageLeftUneditedIsNotSavedAndAnEditIs()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('GA253', 'Gauge block', 3)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status, Comments) VALUES ('GA253-1', 'GA253', 3, '1', 1, 'Shelf 4')");
            TestDatabase.Execute("INSERT INTO Gauge (SerialId, GeneralNote) VALUES ('GA253-1', 'Check yearly')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('TL253', 'Drill', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, Status) VALUES ('TL253-1', 'TL253', 1, '1', 1)");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;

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
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "GA253-1"));
                    var gaugeTab = tabs.SelectedPage;
                    Application.DoEvents();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL253-1"));
                    var toolTab = tabs.SelectedPage;
                    Application.DoEvents();
                    tabs.SelectedPage = gaugeTab; // leaves the plain serial's page
                    Application.DoEvents();
                    // A save writes the status setter's status date: neither page, left unedited, saved.
                    Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM ItemSerial WHERE SerialID IN ('GA253-1', 'TL253-1') AND StatusDate IS NOT NULL"));

                    var comments = IssueReturnTests.Descendants(gaugeTab.MdiChild).OfType<BaseEdit>().Single(e => e.Name == "commentsMemoEdit");
                    comments.EditValue = "Shelf 9";
                    comments.DataBindings[0].WriteValue();
                    tabs.SelectedPage = toolTab;
                    Application.DoEvents();
                    Assert.Equal("Shelf 9", TestDatabase.Scalar("SELECT Comments FROM ItemSerial WHERE SerialID = 'GA253-1'"));
                    Assert.Equal(string.Empty, dialogs.ToString());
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
