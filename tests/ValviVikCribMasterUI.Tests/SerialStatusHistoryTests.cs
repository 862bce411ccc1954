using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.ContextMenus;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Set Status on a serial ID (its page open, the serial in a bin) adds one row to the
    /// page's Status History tab. The licence check refuses the command first, and the page it saves
    /// before asking, left unedited, records nothing.
    /// </summary>
    public class SerialStatusHistoryTests
    {
        [Fact]
        public void SetStatusAddsOneRowToTheStatusHistoryTab()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL381', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('381-A1', 1, 'TL381', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL381-1', 'TL381', 1, '1', '381-A1', 1)");
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL381-1"));
                    Application.DoEvents();

                    var setStatus = DesktopClientTests.OpenSubMenu(main, new DXPopupMenu { Tag = ItemSerial.Get("TL381-1") }, "Set Status");
                    DXMenuItem inRepair = (DXMenuItem)setStatus.Cast<ToolStripItem>().Single(i => i.Text == "In Repair").Tag;

                    InventoryMaintenanceTests.AnswerDialogs(() => inRepair.GenerateClickEvent(), form =>
                    {
                        if (!(form is LicenseNotificationForm))
                            return false;
                        form.DialogResult = DialogResult.Cancel;
                        return true;
                    });
                    InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["ItemSerialStatusChangeCommand"].Invoke(inRepair, inRepair.Tag), form =>
                    {
                        if (!(form is StatusChangeForm))
                            return false;
                        form.DialogResult = DialogResult.Yes;
                        return true;
                    });

                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    var history = page.Find(typeof(ItemSerialStatusHistoryControl));
                    page.SelectPageWithControl(history);
                    Application.DoEvents();
                    var view = (GridView)IssueReturnTests.Descendants(history).OfType<GridControl>().Single().MainView;
                    Assert.Equal(1, view.RowCount);
                    Assert.Equal((int)GaugeStatuses.InRepair, ((SerialStatusHistory)view.GetRow(0)).Status);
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
