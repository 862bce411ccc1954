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
using ValviVik.CribMaster.UI.Util;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A business table browsed in its object list, its rows edited, created and deleted
    /// through the row's context menu and property pages, as the desktop client runs them behind
    /// its licence check (the menu's commands are run from the command table).
    /// </summary>
    public class ObjectListRecordTests
    {
        private static DXMenuItem RowMenuItem(GridView view, object row, string caption)
        {
            var menu = new GridViewMenu(view) { Tag = row };
            WxContextMenuManager.AddMenuItems(row.GetType(), menu);
            return menu.Items.Cast<DXMenuItem>().Single(i => i.Caption == caption);
        }

        private static void Run(string command, DXMenuItem item)
        {
            Assert.True(item.Enabled);
            Dispatcher.CommandTable[command].Invoke(item, item.Tag);
        }

        [Fact]
        public void CraftCodesAreListedEditedCreatedAndDeleted()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO CraftCode (CraftCode, CraftDescription) VALUES ('C531', 'Welder'), ('C532', 'Fitter')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            // The PM tables stay shut: their lists need the PM licence, which is refused.
            Assert.False(Dispatcher.IsEnabled("WorkOrderList", null));
            Assert.True(Dispatcher.IsEnabled("CraftCodeList", null));
            // As the client does once its database is open (WxSystem.LoadDataSource).
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    var dialogs = new System.Text.StringBuilder();
                    using (IssueReturnTests.Answer(DialogResult.Cancel, dialogs)) // an unexpected dialog is noted and closed
                    {
                        UIController.Attach(main, tabs);
                        main.Show();

                        // Browse: the list shows the table's rows.
                        Dispatcher.CommandTable["CraftCodeList"].Invoke(null, null);
                        var listPage = tabs.SelectedPage;
                        var view = (GridView)IssueReturnTests.Descendants(listPage.MdiChild).OfType<WxGrid>().First().MainView;
                        var rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<CraftCode>().ToList();
                        Assert.Equal(new[] { "C531", "C532" }, rows.Select(r => r.CraftCodeMember).Where(c => c.StartsWith("C53")).OrderBy(c => c));

                        // Edit: the row's property page opens; the change is saved when the user goes back to the list.
                        Run("PropertyPageByKey", RowMenuItem(view, rows.Single(r => r.CraftCodeMember == "C531"), "Edit Properties"));
                        var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single().BindingSource;
                        ((CraftCode)page.Current).CraftDescription = "Pipe welder";
                        tabs.SelectedPage = listPage;
                        Assert.Equal("Pipe welder", TestDatabase.Scalar("SELECT CraftDescription FROM CraftCode WHERE CraftCode = 'C531'"));

                        // Create: New entry opens an empty page; it is saved the same way.
                        Run("NewObject:CraftCode", RowMenuItem(view, rows[0], "New entry"));
                        page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single().BindingSource;
                        ((CraftCode)page.Current).CraftCodeMember = "C533";
                        ((CraftCode)page.Current).CraftDescription = "Rigger";
                        tabs.SelectedPage = listPage;
                        Assert.Equal("Rigger", TestDatabase.Scalar("SELECT CraftDescription FROM CraftCode WHERE CraftCode = 'C533'"));

                        // Delete: the row's Delete asks on its own page; Delete there removes it.
                        // the list was reloaded as its tab came back: the row is read again, as a user right-clicks the row shown
                        rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<CraftCode>().ToList();
                        Run("DeleteObjectRecord", RowMenuItem(view, rows.Single(r => r.CraftCodeMember == "C532"), "Delete"));
                        var confirm = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<DeleteRecordConfirmation>().Single();
                        IssueReturnTests.Descendants(confirm).OfType<Button>().Single(b => b.Text == "Delete").PerformClick();
                        Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM CraftCode WHERE CraftCode = 'C532'"));
                        Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM CraftCode WHERE CraftCode LIKE 'C53%'"));
                        Assert.True(dialogs.Length == 0, dialogs.ToString());
                    }
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }

        /// <summary>
        /// A click on an explorer node runs its list's command, which meets the licence check.
        /// </summary>
        [Fact]
        public void AnExplorerNodeClickedRunsItsListCommand()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            bool licenceAsked = false;
            using (var form = new Form())
            {
                var explorer = new Explorer { Dock = DockStyle.Fill };
                form.Controls.Add(explorer);
                form.Show();
                var tree = (DevExpress.XtraTreeList.TreeList)typeof(Explorer).GetField("treeList1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(explorer);
                tree.FocusedNode = tree.FindNode(n => (n.Tag as Explorer.ExplorerNode)?.ViewName == "SupplierObjectList");
                var view = tree.Controls.OfType<TreeView>().Single(); // what the user clicks
                InventoryMaintenanceTests.AnswerDialogs(() => typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }), f =>
                {
                    licenceAsked = f is ValviVik.CribMaster.UI.Forms.LicenseNotificationForm;
                    f.DialogResult = DialogResult.Cancel;
                    return licenceAsked;
                });
            }
            Assert.True(licenceAsked);
        }

        /// <summary>
        /// A supplier's page opens (its related lists include the linked files of suppliers), and
        /// a supplier that nothing uses is deleted: its linked files are let go, another table's stay.
        /// </summary>
        [Fact]
        public void ASupplierPageOpensAndAnUnusedSupplierIsDeleted()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V531', 'Acme'), ('V532', 'Unused')");
            TestDatabase.Execute("INSERT INTO LinkedFiles (KeyName, TableType) VALUES ('V532', 12), ('V532', 0)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            var dialogs = new System.Text.StringBuilder();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel, dialogs))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["SupplierObjectList"].Invoke(null, null);
                var listPage = tabs.SelectedPage;
                var view = (GridView)IssueReturnTests.Descendants(listPage.MdiChild).OfType<WxGrid>().First().MainView;
                var rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<VENDOR>().ToList();

                Run("PropertyPage", RowMenuItem(view, rows.Single(r => r.VendorNumber == "V531"), "Edit properties"));
                Assert.Equal("V531", ((VENDOR)IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single().BindingSource.Current).VendorNumber);
                tabs.SelectedPage = listPage;

                rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<VENDOR>().ToList(); // reloaded as its tab came back
                Run("DeleteObjectRecord", RowMenuItem(view, rows.Single(r => r.VendorNumber == "V532"), "Delete"));
                var confirm = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<DeleteRecordConfirmation>().Single();
                IssueReturnTests.Descendants(confirm).OfType<Button>().Single(b => b.Text == "Delete").PerformClick();
            }
            Application.ThreadException -= onError;
            Assert.Null(screenError);
            Assert.True(dialogs.Length == 0, dialogs.ToString());
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM VENDOR WHERE VendorNumber = 'V532'"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM LinkedFiles WHERE KeyName = 'V532'"));
        }

        /// <summary>
        /// The menu of a request-lines list opened on empty space, with no line under it, is
        /// built with its request item disabled.
        /// </summary>
        [Fact]
        public void RequestLinesMenuOnEmptySpaceDisablesTheRequestItem()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            var menu = new GridViewMenu(new GridView());
            WxContextMenuManager.AddMenuItems(typeof(RequestDetail), menu);
            Assert.False(menu.Items.Cast<DXMenuItem>().Single(i => i.Caption.StartsWith("Request ")).Enabled);
        }

        /// <summary>
        /// A required filter that joins a column condition and a text search gives SQL without a
        /// dangling AND.
        /// </summary>
        [Fact]
        public void AFilterWithATextSearchGivesSqlWithoutADanglingAnd()
        {
            var criteria = new DevExpress.Data.Filtering.GroupOperator(
                new DevExpress.Data.Filtering.BinaryOperator("ItemNumber", "A-1"),
                new DevExpress.Data.Filtering.FunctionOperator(DevExpress.Data.Filtering.FunctionOperatorType.Contains,
                    new DevExpress.Data.Filtering.OperandProperty("Description1"), new DevExpress.Data.Filtering.OperandValue("drill")));
            string sql = FilterHelpers.TranslateCriteriaToSql(criteria).FormattedFilter;
            Assert.DoesNotMatch(@"AND\s*\)", sql);
        }

        /// <summary>
        /// A list whose cached column set is empty (kept from a view with no columns) gets the
        /// default columns again.
        /// </summary>
        [Fact]
        public void AnEmptyCachedColumnSetIsReplacedByTheDefaults()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            string key = "J053.EmptyCachedColumns";
            GridViewManager.ColumnCache[key] = new CachedColumnList();
            CachedColumnList list;
            GridViewManager.GetCachedOrDefaultColumns(typeof(CraftCode), key, out list);
            Assert.NotEmpty(list);
            Assert.Same(list, GridViewManager.ColumnCache[key]);
        }
    }
}
