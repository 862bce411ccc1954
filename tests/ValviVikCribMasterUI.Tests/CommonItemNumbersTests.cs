using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.CNSControls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CNSControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Common Item Numbers opens the first commit's screen (class tree, the class's common
    /// items, Update Multiple Items); CNS Update Item's Update ticks reach the items.
    /// </summary>
    public class CommonItemNumbersTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        private static void Send(Control target, int message, int x, int y)
        {
            WndProc.Invoke(target, new object[] { Message.Create(target.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), (IntPtr)((y << 16) | x)) });
            Application.DoEvents();
        }

        private static void Click(Control target, System.Drawing.Rectangle at)
        {
            Send(target, 0x201, at.X + 5, at.Y + 5);
            Send(target, 0x202, at.X + 5, at.Y + 5);
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes))
                    yield return c;
            }
        }

        /// <summary>Clicks the class's row in the class tree, as the window system sends it.</summary>
        internal static void ClickClass(TreeList tree, string className)
        {
            var shown = IssueReturnTests.Descendants(tree).OfType<TreeView>().Single();
            var row = All(shown.Nodes).Single(n => (string)((TreeListNode)n.Tag).GetValue("ClassName") == className);
            Click(shown, row.Bounds);
        }

        /// <summary>Clicks the row's cell of the column in the grid, as the window system sends it.</summary>
        private static void ClickCell(ColumnView view, int row, GridColumn column)
        {
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            Click(display, display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == column).Index, row, false));
        }

        private static object Field(object target, string name) { return PurchasingTests.Field(target, name); }

        /// <summary>Opens Common Item Numbers on a tab, shows the common items of the class clicked in the tree and gives the screen to the steps.</summary>
        private static void OnClass(string className, Action<CommonItemNumberControl> steps)
        {
            PurchasingTests.SignIn();
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["CommonItemNumbers"].RequiresLicense = false;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var dialogs = new PurchasingTests.DialogCloser())
                using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["CommonItemNumbers"].Invoke(null, null);
                    Application.DoEvents();
                    var screen = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<CommonItemNumberControl>().Single();
                    ((BarItem)Field(screen, "barButtonCommonItemOnly")).PerformClick(); // View > Common Item Numbers Only
                    var filter = (BarButtonItem)Field(screen, "barFilterByClass");
                    if (!filter.Down)
                        filter.PerformClick(); // Filter: the list shows the focused class's items
                    ClickClass((TreeList)Field(screen, "treeList1"), className);
                    steps(screen);
                    Assert.True(dialogs.Texts.Count == 0, string.Join(" / ", dialogs.Texts)); // a message box (e.g. an item that could not be updated) in full
                }
            }
            finally
            {
                foreach (var form in Application.OpenForms.OfType<CNSUpdateItemControl>().ToList())
                    form.Close();
                GridViewManager.IsAutoPopulate = false;
            }
        }

        private static List<string> Listed(CommonItemNumberControl screen)
        {
            var list = (ColumnView)((DevExpress.XtraGrid.GridControl)Field(screen, "wxGrid2")).MainView;
            return Enumerable.Range(0, list.RowCount).Select(r => ((CommonItem)list.GetRow(r)).CINumber).ToList();
        }

        /// <summary>
        /// The command opens the first commit's screen, whose tree holds the database's major and
        /// minor classes; a click on a minor class lists its common items; Update Multiple Items opens CNS Update
        /// Item for that class.
        /// </summary>
        [Fact]
        public void CommonItemNumbersShowsTheClassTreeAndAClickedMinorClassesItems()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO ClassDef (ClassNo, ParentClassNo, ClassIDCode, ClassName) VALUES (5901, 0, 'D', 'I59 Drills'), (5902, 5901, 'T', 'I59 Twist'), (5903, 5901, 'C', 'I59 Center')");
            TestDatabase.Execute("INSERT INTO CommonItem (CINumber, ClassNo, CIRevision) VALUES ('I59-T1', 5902, 1), ('I59-C1', 5903, 1), ('I59-C2', 5903, 1)");
            OnClass("I59 Center", screen =>
            {
                var tree = (TreeList)Field(screen, "treeList1");
                var major = tree.Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue("ClassName") == "I59 Drills");
                Assert.Equal(new[] { "I59 Center", "I59 Twist" }, major.Nodes.Cast<TreeListNode>().Select(n => (string)n.GetValue("ClassName")).OrderBy(n => n));
                Assert.Equal(new[] { "I59-C1", "I59-C2" }, Listed(screen).OrderBy(n => n));

                ClickClass(tree, "I59 Twist");
                Assert.Equal(new[] { "I59-T1" }, Listed(screen));

                ((BarItem)Field(screen, "barUpdateMultipleItems")).PerformClick();
                Application.DoEvents();
                var update = Application.OpenForms.OfType<CNSUpdateItemControl>().Single();
                Assert.Equal(5902, ((DevExpress.XtraEditors.BaseEdit)Field(update, "minorClass_lookup")).EditValue);
                var items = (ColumnView)Field(update, "wxGridView2");
                Assert.Equal(new[] { "I59-T1" }, Enumerable.Range(0, items.RowCount).Select(r => ((CommonItem)items.GetRow(r)).CINumber));
            });
        }

        /// <summary>
        /// In CNS Update Item two items' Update ticked by clicks mark those two items (CommonItem.IsUpdating,
        /// which Update Now reads) and not the unticked one.
        /// </summary>
        [Fact]
        public void CnsUpdateItemTicksMarkTheTwoTickedItemsAlone()
        {
            TestDatabase.Execute("INSERT OR REPLACE INTO ClassDef (ClassNo, ParentClassNo, ClassIDCode, ClassName) VALUES (5811, 0, 'TP', 'I58 Taps'), (5812, 5811, 'HT', 'I58 Hand Taps')");
            var numbers = new[] { "I58-OLD1", "I58-OLD2", "I58-OLD3" };
            foreach (string number in numbers)
                TestDatabase.Execute("INSERT INTO CommonItem (CINumber, ClassNo, CIRevision, CINumberOvr) VALUES (@p0, 5812, 1, 0)", number);
            OnClass("I58 Hand Taps", screen =>
            {
                ((BarItem)Field(screen, "barUpdateMultipleItems")).PerformClick();
                Application.DoEvents();
                var update = Application.OpenForms.OfType<CNSUpdateItemControl>().Single();
                var items = (ColumnView)Field(update, "wxGridView2");
                Func<string, int> row = number => Enumerable.Range(0, items.RowCount).Single(r => ((CommonItem)items.GetRow(r)).CINumber == number);
                ClickCell(items, row("I58-OLD1"), (GridColumn)Field(update, "cUpdate"));
                ClickCell(items, row("I58-OLD3"), (GridColumn)Field(update, "cUpdate"));
                Assert.Equal(new[] { true, false, true }, numbers.Select(n => ((CommonItem)items.GetRow(row(n))).IsUpdating));
            });
        }

        /// <summary>
        /// In the Common Item Numbers Only view the screen's window is destroyed, as when its tab closes,
        /// with no error (the screen then removes the inventory view's HasCINumber column, which this view has not).
        /// </summary>
        [Fact]
        public void CommonItemNumbersTabClosesInTheCommonItemNumbersOnlyView()
        {
            PurchasingTests.SignIn();
            Dispatcher.Enabled = true;
            Dispatcher.CommandTable["CommonItemNumbers"].RequiresLicense = false;
            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["CommonItemNumbers"].Invoke(null, null);
                Application.DoEvents();
                var screen = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<CommonItemNumberControl>().Single();
                ((BarItem)Field(screen, "barButtonCommonItemOnly")).PerformClick();
                Application.DoEvents();
                WndProc.Invoke(screen, new object[] { Message.Create(screen.Handle, 0x2, IntPtr.Zero, IntPtr.Zero) }); // WM_DESTROY, as the closed tab's window gets it
                Assert.True(dialogs.Texts.Count == 0, string.Join(" / ", dialogs.Texts));
            }
        }

        /// <summary>Save and New on a common item's page makes a new common item in the current one's class.</summary>
        [Fact]
        public void ANewCommonItemMadeFromACommonItemsPageTakesItsClass()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO ClassDef (ClassNo, ParentClassNo, ClassIDCode, ClassName) VALUES (5701, 0, 'R', 'I57 Reamers'), (5702, 5701, 'H', 'I57 Hand')");
            TestDatabase.Execute("INSERT INTO CommonItem (CINumber, ClassNo, CIRevision) VALUES ('I57-H1', 5702, 1)");
            object ci = TestDatabase.Scalar("SELECT CINo FROM CommonItem WHERE CINumber = 'I57-H1'");
            using (new PurchasingTests.DialogCloser())
                LayoutTests.OnMain(tabs =>
                {
                    var page = LayoutTests.Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(CommonItem), Convert.ToInt32(ci)));
                    var control = IssueReturnTests.Descendants(page).OfType<PropertyPageControl>().Single();
                    var current = typeof(PropertyPageControl).GetMethod("GetCurrentObject", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
                    var made = (CommonItem)typeof(PropertyPageControl).GetMethod("CreateNewObject", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { current });
                    Assert.Equal(5702, made.ClassNo);
                });
        }
    }
}
