using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// The kit and scrap jobs of the bin records list, run from a bin's context
    /// menu behind the licence check as the client runs them.
    /// </summary>
    public class InventoryPagesTests
    {
        /// <summary>Opens the bin records list in a main window and runs the job with the bin row's menu.</summary>
        private static void WithBinList(Action<Func<string, string, DXMenuItem>> job)
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            bool enabled = Dispatcher.Enabled;
            Dispatcher.Enabled = true; // as the main window sets it once the client is started
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["CribBinObjectList"].Invoke(null, null);
                    var view = (GridView)IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<WxGrid>().First().MainView;
                    job((cribBin, caption) =>
                    {
                        object row = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<STATION>().Single(b => b.CribBin == cribBin);
                        var menu = new GridViewMenu(view) { Tag = row };
                        WxContextMenuManager.AddMenuItems(row.GetType(), menu);
                        return menu.Items.Cast<DXMenuItem>().Single(i => i.Caption == caption);
                    });
                }
            }
            finally
            {
                Dispatcher.Enabled = enabled;
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }

        /// <summary>
        /// Assemble Kit on a kit's bin opens its page with the kit's components; Assemble builds
        /// two kits: the components leave their bins and the kits go into the kit's bin.
        /// </summary>
        [Fact]
        public void AssembleKitTakesTheComponentsOutAndPutsTheKitsIn()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('I26KIT', 'Drill kit', 4), ('I26BIT', 'Bit', 0), ('I26KEY', 'Chuck key', 0)");
            TestDatabase.Execute("INSERT INTO KIT (KitNumber, ItemNumber, Quantity, KitSequence) VALUES ('I26KIT', 'I26BIT', 3, 2601), ('I26KIT', 'I26KEY', 1, 2602)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('261-K1', 261, 'K1', 'I26KIT', 0), ('261-B1', 261, 'B1', 'I26BIT', 4), ('261-B2', 261, 'B2', 'I26BIT', 5), ('261-C1', 261, 'C1', 'I26KEY', 2)");

            WithBinList(menuItem =>
            {
                Dispatcher.CommandTable["AssembleKit"].Invoke(null, STATION.Get("261-K1"));
                var page = IssueReturnTests.Descendants(UIController.MdiMgr.SelectedPage.MdiChild).OfType<AssembleKitControl>().Single();
                Assert.Equal(2, IssueReturnTests.Descendants(page).OfType<ListView>().Single().Items.Count);
                IssueReturnTests.Descendants(page).OfType<SpinEdit>().Single().Value = 2;
                IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Assemble").PerformClick();
            });

            Assert.Equal(2L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '261-K1'"));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT SUM(BinQuantity) FROM STATION WHERE Item = 'I26BIT'"));
            Assert.Equal(0L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '261-C1'"));
        }

        /// <summary>
        /// Bin to Scrap on a bin asks the quantity; OK scraps it: the bin quantity drops and a
        /// SCRAP row with the reason records it.
        /// </summary>
        [Fact]
        public void BinToScrapWritesTheScrapRows()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I26SCR', 'Blade')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('262-S1', 262, 'S1', 'I26SCR', 6)");
            TestDatabase.Execute("INSERT INTO TransReason (TransReasonCode, TransReasonDescription) VALUES ('BROKEN', 'Broken')");

            WithBinList(menuItem =>
            {
                DXMenuItem item = menuItem("262-S1", "Bin to Scrap");
                InventoryMaintenanceTests.AnswerDialogs(item.GenerateClickEvent, form =>
                {
                    var page = InventoryMaintenanceTests.Find<BinToScrapControl>(form);
                    IssueReturnTests.Descendants(page).OfType<SpinEdit>().Single().Value = 4;
                    IssueReturnTests.Descendants(page).OfType<ComboBoxEdit>().Single().Text = "BROKEN";
                    IssueReturnTests.Descendants(page).OfType<SimpleButton>().Single(b => b.Text == "OK").PerformClick();
                    return true;
                });
            });

            Assert.Equal(2L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '262-S1'"));
            Assert.Equal(-4L, TestDatabase.Scalar("SELECT Quantity FROM TRANS WHERE CribBin = '262-S1' AND TypeDescription = 'SCRAP' AND TransReasonCode = 'BROKEN'"));
        }
    }
}
