using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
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
    /// The object lists' Search Table, column menu and auto-filter row, a cell
    /// typed in an editable grid, Delete of the list's current row, New Bin's typed crib, the Employee list's
    /// columns; a partial quantity typed on Receive; a user table's name typed on User Defined Fields.
    /// </summary>
    public class ObjectListSearchAndEditTests
    {
        private static void Login()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
        }

        /// <summary>Runs a command as the client does, on a tab of its main window, and returns the tab's form.</summary>
        private static Form Open(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs, string command)
        {
            Dispatcher.CommandTable[command].Invoke(null, null);
            Application.DoEvents();
            return tabs.SelectedPage.MdiChild;
        }

        private static GridView ListView(Form list)
        {
            return (GridView)IssueReturnTests.Descendants(list).OfType<WxGrid>().First().MainView;
        }

        private static string[] Shown(GridView view, string field)
        {
            return Enumerable.Range(0, view.RowCount).Select(i => Convert.ToString(view.GetRowCellValue(i, field))).ToArray();
        }

        /// <summary>Types into a cell as a user does: a key on the cell opens its editor with the key.</summary>
        private static void Type(GridView view, int row, string field, string text)
        {
            view.FocusedRowHandle = row;
            view.FocusedColumn = view.Columns[field];
            var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(display, new object[] { new KeyPressEventArgs(text[0]) });
            Application.DoEvents();
            ((TextEdit)view.ActiveEditor).MaskBox.Text = text;
        }

        [Fact]
        public void SearchTableColumnMenuAutoFilterAndGridEditNarrowSortAndSaveTheSupplierList()
        {
            Login();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V451', 'Acme 45'), ('V452', 'Bolt 45'), ('V453', 'Cutters 45')");
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                var list = Open(tabs, "SupplierObjectList");
                var view = ListView(list);

                // Search Table opens at its designed size (its layout whole) and the typed words narrow the rows.
                var searchSize = System.Drawing.Size.Empty;
                InventoryMaintenanceTests.AnswerDialogs(() => ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(IssueReturnTests.Descendants(list).OfType<WxGridHost>().Single(), "searchTableButton")).PerformClick(), f =>
                {
                    searchSize = f.ClientSize;
                    ((MRUEdit)PurchasingTests.Field(f, "mruEdit1")).Text = "bolt 45";
                    ((SimpleButton)PurchasingTests.Field(f, "okButton")).PerformClick();
                    return true;
                });
                Assert.Equal(new System.Drawing.Size(479, 394), searchSize);
                Assert.Equal(new[] { "V452" }, Shown(view, "VendorNumber"));
                view.ActiveFilterCriteria = null;

                // The column menu of a right-clicked header: the grid's own items and the list's.
                DXPopupMenu menu = null;
                view.PopupMenuShowing += (s, e) => { menu = e.Menu; e.Allow = false; };
                view.Columns["VendorName"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
                var header = display.GetColumnDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == "Supplier Name").Index, false);
                Cursor.Position = display.PointToScreen(new System.Drawing.Point(header.X + 5, header.Y + 5));
                typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(display, new object[] { new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0) });
                Func<string, DXMenuItem> item = caption => menu.Items.Single(i => i.Caption == caption);
                item("Sort Descending").GenerateClickEvent();
                Assert.Equal("V453", Shown(view, "VendorNumber").First(v => v.StartsWith("V45")));
                item("Clear Sorting").GenerateClickEvent();
                Assert.Equal(0, view.SortInfo.Count);
                item("Enable Auto Filter").GenerateClickEvent();
                Assert.True(view.OptionsView.ShowAutoFilterRow);
                ((TextEdit)view.ActiveEditor).MaskBox.Text = "cutters";
                Assert.Equal(new[] { "V453" }, Shown(view, "VendorNumber"));
                view.HideEditor();
                view.ClearColumnsFilter();

                // Edit Grid: a typed cell is saved when the row is left.
                ((DevExpress.XtraBars.BarButtonItem)PurchasingTests.Field(IssueReturnTests.Descendants(list).OfType<WxGridHost>().Single(), "barItemEditGrid")).Down = true;
                int row = Array.IndexOf(Shown(view, "VendorNumber"), "V451");
                Type(view, row, "VendorName", "Acme Tools 45");
                view.FocusedRowHandle = row == 0 ? 1 : 0;
                Assert.Equal("Acme Tools 45", TestDatabase.Scalar("SELECT VendorName FROM VENDOR WHERE VendorNumber = 'V451'"));
            }
        }

        /// <summary>Delete removes the list's current row after the confirmation; the Employee list shows ID and Name first.</summary>
        [Fact]
        public void TheCurrentRowIsDeletedAndTheEmployeeListShowsItsNamedColumns()
        {
            Login();
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E451', 'Doe, J45'), ('E452', 'Roe, R45')");
            var dialogs = new System.Text.StringBuilder();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel, dialogs))
            {
                UIController.Attach(main, tabs);
                main.Show();
                var view = ListView(Open(tabs, "EmployeeObjectList"));
                Assert.Equal(new[] { "ID", "Name" }, view.VisibleColumns.Take(2).Select(c => c.FieldName));

                view.FocusedRowHandle = Array.IndexOf(Shown(view, "ID"), "E452");
                Dispatcher.CommandTable["DeleteObjectRecord"].Invoke(null, view.GetFocusedRow());
                var confirm = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<DeleteRecordConfirmation>().Single();
                IssueReturnTests.Descendants(confirm).OfType<Button>().Single(b => b.Text == "Delete").PerformClick();
                Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM EMPLOYEE WHERE ID = 'E452'"));
                Assert.DoesNotContain("E452", Shown(view, "ID"));
            }
            Assert.True(dialogs.Length == 0, dialogs.ToString());
        }

        /// <summary>The crib typed into New Bin's crib lookup reaches the bin, whose key is built from it.</summary>
        [Fact]
        public void NewBinTakesTheTypedCrib()
        {
            Login();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name) VALUES (1, 'Main'), (45, 'Crib 45')");
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel))
            {
                UIController.Attach(main, tabs);
                main.Show();
                var info = IssueReturnTests.Descendants(Open(tabs, "NewObject:STATION")).OfType<ValviVik.CribMaster.UI.PropertyPage.BinControls.BinInfoControl>().Single();
                var crib = (LookUpEdit)PurchasingTests.Field(info, "cribLookUpEdit");
                var bin = (TextEdit)PurchasingTests.Field(info, "binTextEdit");
                crib.Focus();
                crib.MaskBox.Text = "45";
                bin.Focus();
                bin.Text = "B45";
                crib.Focus();
                var station = (STATION)info.BindingSource.Current;
                Assert.Equal((short)45, station.Crib);
                Assert.Equal("45-B45", station.CribBin);
                Assert.True(station.IsValid);
            }
        }

        /// <summary>The Receive lines show as the screen names them; a quantity typed on a line is received, the rest stays open.</summary>
        [Fact]
        public void APartialQuantityTypedOnReceiveIsReceived()
        {
            PurchasingTests.SignIn();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (46, 'I46', 'S46')");
            ValviVik.CribMaster.BOL.ContextHelper.CurrentCrib = 46;
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('46-A', 46, 'A', 'I46', 0)");
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type, VendorPO) VALUES ('V46', 1, 0, 'VPO46')");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, VendorNumber) SELECT MAX(PONumber), 'I46', 5, '46-A', 'V46' FROM PO");
            object lineId = TestDatabase.Scalar("SELECT MAX(ID) FROM PODETAIL");
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write("Options", "AutoReceiveReport", false);
            using (var dialogs = new PurchasingTests.DialogCloser())
            using (var control = new ReceiveItemsControl())
            using (var form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                var view = (GridView)IssueReturnTests.Descendants(control).OfType<WxGrid>().Single().MainView;
                Assert.Equal(new[] { "PO Number", "Item" }, view.VisibleColumns.Take(2).Select(c => c.GetCaption()));
                Type(view, 0, "RecdQuantity", "2");
                ((DevExpress.XtraBars.BarItem)PurchasingTests.Field(control, "barItemReceive")).PerformClick();
                Assert.Empty(dialogs.Texts);
            }
            Assert.Equal(2L, TestDatabase.Scalar("SELECT BinQuantity FROM STATION WHERE CribBin = '46-A'"));
            Assert.Equal(3L, TestDatabase.Scalar("SELECT Quantity FROM PODETAIL WHERE ID = @p0", lineId));
            Assert.Equal(2L, TestDatabase.Scalar("SELECT SUM(Quantity) FROM TRANS WHERE CribBin = '46-A' AND TypeDescription = 'RECEIVE'"));
        }

        /// <summary>A user table's name typed in User Defined Fields is saved.</summary>
        [Fact]
        public void AUserTableNameTypedOnUserDefinedFieldsIsSaved()
        {
            Login();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel))
            {
                UIController.Attach(main, tabs);
                main.Show();
                var grid = IssueReturnTests.Descendants(Open(tabs, "UserDefinedFieldOptions")).OfType<DevExpress.XtraGrid.GridControl>().Single();
                var view = (GridView)grid.MainView;
                Type(view, 3, "Name", "Departments 45");
                view.CloseEditor();
            }
            Assert.Equal("Departments 45", TestDatabase.Scalar("SELECT String FROM GlobalSettings WHERE KeyName = 'UserTables_User4Name'"));
        }
    }
}
