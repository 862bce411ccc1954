using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using ValviVik.CribMaster.UI.PropertyPage.CribControls;
using ValviVik.CribMaster.UI.PropertyPage.EmployeeControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A crib's, an employee's and a bin's property pages (opened as the client opens
    /// them, behind its licence check) show their record on their tabs; an edit on a field tab and
    /// a row added on a list tab are saved with the record; the crib's own rule refuses an empty
    /// site; a data-dictionary custom field is edited on the bin's Custom Fields tab.
    /// </summary>
    public class CribEmployeePageTests
    {
        private static PropertyPageControl Open(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs, Type type, object key)
        {
            Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(type, key));
            return IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
        }

        /// <summary>Shows the page's tab holding a control of type T, as a click on its header does.</summary>
        private static T Tab<T>(PropertyPageControl page, Func<T, bool> match = null) where T : Control
        {
            foreach (DevExpress.XtraLayout.LayoutControlGroup group in page.TabbedControl.TabPages)
            {
                T control = group.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().Select(i => i.Control).OfType<T>().FirstOrDefault(c => match == null || match(c));
                if (control != null)
                {
                    page.TabbedControl.SelectedTabPage = group;
                    Application.DoEvents();
                    return control;
                }
            }
            throw new InvalidOperationException(typeof(T).Name);
        }

        private static void Type(Control tab, string editor, object value)
        {
            var edit = IssueReturnTests.Descendants(tab).OfType<BaseEdit>().Single(e => e.Name == editor);
            edit.EditValue = value;
            edit.DataBindings[0].WriteValue(); // as leaving the field does
        }

        [Fact]
        public void ACribsAndAnEmployeesTabsShowAndSaveTheirRecord()
        {
            TestDatabase.EnsureCreated();
            // (No SiteProfile row: a site more than the licence allows shuts the licensed screens of the other tests.)
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (251, 'Crib 251', 'S251')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name, EmployeeSiteID) VALUES ('E251', 'Doe, Jane', 'S251')");
            TestDatabase.Execute("INSERT INTO TRANS (Item, Employee, Quantity, TypeDescription) VALUES ('IT251', 'E251', 2, 'ISSUE')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('IT251', 'Gloves')");
            // A bin with an item and a primary bin: the bin page's item editors cannot yet show an empty one after a save.
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, PrimaryCribBin, BinQuantity) VALUES ('251-A1', 251, 'A1', 'IT251', '251-A1', 0)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global; // as the main window does
            DataDictionary.CreateCustomField("STATION", "T251", "Shelf Color", 20, false, true, "General");
            ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base); // as the client does once its database is open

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

                    // Crib: its information tab shows and edits the crib; a link added on Links is saved with it.
                    PropertyPageControl page = Open(tabs, typeof(Crib), (short)251);
                    var info = Tab<CribInfoControl>(page);
                    Assert.Equal("Crib 251", IssueReturnTests.Descendants(info).OfType<BaseEdit>().Single(e => e.Name == "nameTextEdit").EditValue);
                    Type(info, "nameTextEdit", "Tool Room");
                    var links = Tab<LinkedFilesPage>(page);
                    ((DevExpress.XtraBars.BarItem)typeof(GridWithToolbar).GetField("_addButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(links)).PerformClick();
                    var link = (LinkedFiles)links.GridBindingSource.Current;
                    link.Description = "Layout";
                    link.FileName = "http://127.0.0.1/layout.pdf";
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal("Tool Room", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 251"));
                    Assert.Equal("Layout", TestDatabase.Scalar("SELECT Description FROM LinkedFiles WHERE KeyName = '251' AND TableType = 10"));

                    // The crib's rule refuses an empty site: nothing is written.
                    info = Tab<CribInfoControl>(page);
                    Type(info, "siteIDLookUpEdit", string.Empty);
                    Assert.False(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal("S251", TestDatabase.Scalar("SELECT SiteID FROM Crib WHERE Crib = 251"));
                    Assert.Contains("SiteID", dialogs.ToString());
                    dialogs.Clear();
                    Type(info, "siteIDLookUpEdit", "S251");

                    // Employee: Name and ID shows, Transactions lists its TRANS rows, a crib ticked
                    // on Crib Access is saved with the employee.
                    Assert.Null(screenError);
                    page = Open(tabs, typeof(EMPLOYEE), "E251");
                    Tab<EmployeeInfoControl>(page);
                    var trans = Tab<GridWithToolbar>(page, g => g.LazyChildrenGridControl.Name.EndsWith("TransactionList"));
                    Assert.Equal("E251", ((System.Collections.IList)trans.GridBindingSource.List).Cast<TRANS>().Single().Employee);
                    var access = Tab<EmployeeCribAccessCntrl>(page);
                    var grid = IssueReturnTests.Descendants(access).OfType<CheckGridControl>().Single();
                    Crib crib = ((System.Collections.IList)((BindingSource)grid.DataSource).List).Cast<Crib>().Single(c => c.CribMember == 251);
                    grid.CheckHelper.SelectRow(crib, true);
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM EmployeeCrib WHERE EmployeeID = 'E251' AND Crib = 251"));
                    Assert.Null(screenError);

                    // Bin: the data dictionary's field is on its Custom Fields tab; its edit is saved.
                    page = Open(tabs, typeof(STATION), "251-A1");
                    var custom = Tab<CustomFieldsPanel>(page);
                    Type(custom, "UDFT251TextEdit", "Blue");
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal("Blue", TestDatabase.Scalar("SELECT UDFT251 FROM STATION WHERE CribBin = '251-A1'"));
                    Assert.True(dialogs.Length == 0, dialogs.ToString());
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }
            /// <summary>
        /// After an item page, a crib's ATR Options tab lists its options of every crib
        /// type and its Advanced tab shows without a binding error; a link added on a bin's page is
        /// stored with the bins' table type the kiosk download reads (11).
        /// </summary>
        [Fact]
        public void ACribsOptionsAndAdvancedTabsShowAfterAnItemPageAndABinsLinkHasTheKiosksType()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (252, 'Crib 252', 'S252')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('IT252', 'Tape')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Bin, Item, PrimaryCribBin, BinQuantity) VALUES ('252-A1', 252, 'A1', 'IT252', '252-A1', 0)");
            TestDatabase.Execute("INSERT INTO ATRSettings (Crib, KeyName, Int) VALUES (252, 'AutoLogoutSeconds', 30), (252, 'IdleSeconds', 60)");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;
            if (!ContextHelper.CustomFieldManager.IsInitialized)
                ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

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
                    Open(tabs, typeof(INVENTRY), "IT252");
                    PropertyPageControl page = Open(tabs, typeof(Crib), (short)252);
                    var options = IssueReturnTests.Descendants(Tab<OptionValueListWithTemplateCntrl>(page)).OfType<OptionValueListCntrl>().Single();
                    Assert.Equal(2, options.GridView.RowCount);
                    Tab<CribAdvancedControl>(page);
                    Assert.Null(screenError);

                    page = Open(tabs, typeof(STATION), "252-A1");
                    var links = Tab<LinkedFilesPage>(page);
                    ((DevExpress.XtraBars.BarItem)typeof(GridWithToolbar).GetField("_addButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(links)).PerformClick();
                    var link = (LinkedFiles)links.GridBindingSource.Current;
                    link.Description = "Bin photo";
                    link.FileName = "http://127.0.0.1/bin.jpg";
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal(11L, TestDatabase.Scalar("SELECT TableType FROM LinkedFiles WHERE KeyName = '252-A1'"));
                }
            }
            finally
            {
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }

        /// <summary>
        /// Ticking "Override User Defined Fields" on a crib's User Defined Field
        /// Configuration tab lists the six user fields; a name edited there is saved with the crib.
        /// </summary>
        [Fact]
        public void ACribsUserFieldOverrideIsListedWhenTickedAndSaved()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name, SiteID) VALUES (253, 'Crib 253', 'S253')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = SecurityManager.Global;
            if (!ContextHelper.CustomFieldManager.IsInitialized)
                ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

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
                    PropertyPageControl page = Open(tabs, typeof(Crib), (short)253);
                    var tab = Tab<UserOverrideCntrl>(page);
                    var grid = IssueReturnTests.Descendants(tab).OfType<WxGrid>().Single(g => g.Name == "userOverrideGrid");
                    Assert.Equal(0, grid.MainGridView.RowCount);
                    IssueReturnTests.Descendants(tab).OfType<CheckEdit>().Single(c => c.Name == "isUserOverrideCheckEdit").EditValue = true;
                    Assert.Equal(6, grid.MainGridView.RowCount);
                    grid.MainGridView.SetRowCellValue(0, "Name", "Dept");
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay());
                    Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM Crib WHERE Crib = 253 AND CribUserOverrideNo IS NOT NULL"));
                    Assert.Equal("Dept", TestDatabase.Scalar("SELECT User1Name FROM UserOverride WHERE UserOverrideNo = (SELECT CribUserOverrideNo FROM Crib WHERE Crib = 253)"));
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
