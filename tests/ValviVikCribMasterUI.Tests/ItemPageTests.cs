using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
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
    /// An item's property page, opened from the item list behind the licence check,
    /// shows the item on its tabs; an edit on the Item Information tab and rows added on the
    /// Check List and Limits tabs are saved by the page, and a limit without its days is refused
    /// by the limit's own rule.
    /// </summary>
    public class ItemPageTests
    {
        private static DXMenuItem RowMenuItem(GridView view, object row, string caption)
        {
            var menu = new GridViewMenu(view) { Tag = row };
            WxContextMenuManager.AddMenuItems(row.GetType(), menu);
            return menu.Items.Cast<DXMenuItem>().Single(i => i.Caption == caption);
        }

        [Fact]
        public void AnItemPageShowsItsTabsEditsAFieldAndAddsListRows()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, Price) VALUES ('I25C', 'Drill', 4.5)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

            Exception screenError = null;
            var dialogs = new System.Text.StringBuilder();
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel, dialogs))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["ItemObjectList"].Invoke(null, null);
                var listPage = tabs.SelectedPage;
                var view = (GridView)IssueReturnTests.Descendants(listPage.MdiChild).OfType<WxGrid>().First().MainView;
                var row = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<INVENTRY>().Single(r => r.ItemNumber == "I25C");
                var properties = RowMenuItem(view, row, "Properties");
                Dispatcher.CommandTable["PropertyPage"].Invoke(properties, properties.Tag);
                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                Func<Type, Control> tab = t =>
                {
                    var control = page.Find(t);
                    page.SelectPageWithControl(control);
                    Application.DoEvents();
                    return control;
                };

                // Field tab: the item's fields are shown; an edit goes into the item.
                var info = tab(typeof(ValviVik.CribMaster.UI.PropertyPage.InventoryControls.ItemInfoControl));
                var editors = IssueReturnTests.Descendants(info).OfType<DevExpress.XtraEditors.BaseEdit>().ToDictionary(e => e.Name);
                Assert.Equal("I25C", editors["itemNumberTextEdit"].EditValue);
                Assert.Equal("Drill", editors["description1TextEdit"].EditValue);
                editors["description1TextEdit"].EditValue = "Long drill";
                ValviVik.CribMaster.UI.Util.ControlHelper.ForceBindingUpdate(editors["description1TextEdit"]);

                // List tabs: Add puts a new row in the item's list.
                Func<Type, object> add = t =>
                {
                    var grid = (GridWithToolbar)tab(t);
                    IssueReturnTests.Descendants(grid).OfType<ToolStrip>().SelectMany(b => b.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Add").PerformClick();
                    return grid.GridBindingSource.Current;
                };
                var step = (CheckList)add(typeof(ValviVik.CribMaster.UI.PropertyPage.InventoryControls.CheckListControl));
                step.CheckListID = "C25";
                step.CheckListInstruction = "Check the chuck";
                var limit = (ITEMLIMIT)add(typeof(ValviVik.CribMaster.UI.PropertyPage.InventoryControls.ItemLimitsControl));
                limit.ItemLimit = 5;

                // The page's save: a limit without its days is refused by the limit's own rule.
                Action save = () => page.DataNavigator.Buttons.DoClick(page.DataNavigator.Buttons.EndEdit);
                save();
                Assert.Contains("ItemLimitInterval", dialogs.ToString());
                Assert.Equal("Drill", TestDatabase.Scalar("SELECT Description1 FROM INVENTRY WHERE ItemNumber = 'I25C'"));

                dialogs.Clear();
                limit.ItemLimitInterval = 7;
                save();
                Assert.True(dialogs.Length == 0, dialogs.ToString());
            }
            Application.ThreadException -= onError;
            Assert.Null(screenError);
            Assert.Equal("Long drill", TestDatabase.Scalar("SELECT Description1 FROM INVENTRY WHERE ItemNumber = 'I25C'"));
            Assert.Equal("Check the chuck", TestDatabase.Scalar("SELECT CheckListInstruction FROM CheckList WHERE ItemNumber = 'I25C' AND CheckListID = 'C25'"));
            Assert.Equal(7L, TestDatabase.Scalar("SELECT ItemLimitInterval FROM ITEMLIMIT WHERE ItemNumber = 'I25C' AND ItemLimit = 5"));
        }
    }
}
