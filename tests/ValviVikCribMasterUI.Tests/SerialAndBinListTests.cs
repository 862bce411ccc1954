using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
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
    /// A serial's Reason Code still shows after Apply Changes; the bin list's columns
    /// come in the order their layout gives.
    /// </summary>
    public class SerialAndBinListTests
    {
        /// <summary>Opens the command's screen in a main window, as the superuser, and runs the step on its tab.</summary>
        static void OnScreen(Action<DevExpress.XtraTabbedMdi.XtraTabbedMdiManager> open)
        {
            PurchasingTests.SignIn();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            bool enabled = Dispatcher.Enabled;
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = false;
            Dispatcher.CommandTable["CribBinObjectList"].RequiresLicense = false;
            try
            {
                using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(1100, 800) })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    open(tabs);
                }
            }
            finally
            {
                Dispatcher.Enabled = enabled;
                Dispatcher.CommandTable["PropertyPageByKey"].RequiresLicense = true;
                Dispatcher.CommandTable["CribBinObjectList"].RequiresLicense = true;
                Application.ThreadException -= onError;
            }
            Assert.True(screenError == null, screenError?.ToString());
        }

        /// <summary>The reason code chosen with a new status is saved by Apply Changes and still shown after it.</summary>
        [Fact]
        public void TheReasonCodeStillShowsAfterApplyChanges()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL601', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('60S-A1', 1, 'TL601', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL601-1', 'TL601', 1, '1', '60S-A1', 1)");
            TestDatabase.Execute("INSERT INTO StatusReasonCode VALUES ('R601A', 'Damaged'), ('R601B', 'Worn'); INSERT INTO StatusReasonCodeExt VALUES ('R601A', 4), ('R601B', 4)");
            OnScreen(tabs =>
            {
                Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL601-1"));
                Application.DoEvents();
                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                var information = IssueReturnTests.Descendants(page).OfType<SerialInformation>().Single();
                ((BaseEdit)PurchasingTests.Field(information, "statusLookUpEdit")).EditValue = GaugeStatuses.InRepair;
                var reason = (LookUpEdit)PurchasingTests.Field(information, "statusReasonCodeLookUpEdit");
                reason.MaskBox.Text = "R601B"; // typed, then the field is left
                reason.DoValidate();
                IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                Application.DoEvents();
                Assert.Equal("4 R601B", TestDatabase.Scalar("SELECT Status || ' ' || ifnull(StatusReasonCode,'-') FROM ItemSerial WHERE SerialID = 'TL601-1'"));
                Assert.Equal("R601B", reason.EditValue);
                Assert.Equal("R601B", reason.Text);
            });
        }

        /// <summary>A new user's bin list shows Crib-Bin, Item and Bin Qty first, in the order the bin's columns give.</summary>
        [Fact]
        public void TheBinListShowsItsColumnsInTheirLayoutOrder()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('60B-A1', 1, 'A1', 'TL602', 3)");
            OnScreen(tabs =>
            {
                Dispatcher.CommandTable["CribBinObjectList"].Invoke(null, null);
                Application.DoEvents();
                var view = (GridView)IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<WxGrid>().First().MainView;
                Assert.Equal(new[] { "Crib-Bin", "Item", "Bin Qty", "Bin Type", "Comment" }, view.VisibleColumns.Take(5).Select(c => c.GetTextCaption()));
            });
        }
    }
}
