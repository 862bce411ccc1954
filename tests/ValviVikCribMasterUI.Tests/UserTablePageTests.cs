using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A user table record's page (User6 set up as a menu table whose values restrict
    /// items and are assigned to employees) opens by the PropertyPage command behind the licence
    /// check and shows the record on every tab; an item ticked on "Assigned Items" and an employee
    /// ticked on "Employee Assignments" are saved by the page and read back.
    /// </summary>
    public class UserTablePageTests
    {
        private static void Setting(string key, object value)
        {
            if (value is bool)
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User6" + key, (bool)value);
            else
                GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User6" + key, (int)value);
        }

        private static void Tick(Control page, string itemValue)
        {
            var list = IssueReturnTests.Descendants(page).OfType<CheckedListBoxControl>().Single();
            int index = Enumerable.Range(0, list.ItemCount).Single(i => (string)list.Items[i].Value == itemValue);
            list.SetItemChecked(index, true);
            Application.DoEvents(); // the control raises ItemCheck through the message loop
        }

        [Fact]
        public void AUserTableRecordPageShowsItAndSavesItsAssignedItemsAndAssignments()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO User6 (ID, Name) VALUES ('U251', 'Paint shop')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I256', 'Brush')");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('E256', 'Ann')");
            GlobalSettingsCache.Write(UserTableInfo.SettingsSection, "User6Name", "Cost Centre");
            Setting("TableEntry", true);
            Setting("MenuItem", true);
            Setting("RestrictedItem", true);
            UserTableInfoList.ClearGlobalList();
            // With no FromIDType set the table's values depend on nothing: the page has no assignments tab.
            Assert.Null(PropertyPageHelper.CreateUserTableControl(6).Find(typeof(AssignedXRefControl)));
            Setting("FromIDType", UserTableInfo.EmployeeTableNumber);
            UserTableInfoList.ClearGlobalList();
            PropertyPageHelper.OnDatabaseReset("Base");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);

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

                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, WORMapperBusinessBase<User6>.Get("U251"));
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    Assert.Equal("U251", IssueReturnTests.Descendants(page).OfType<TextEdit>().Single(e => e.Name == "IdTextEdit").EditValue);

                    foreach (var tab in page.TabbedControl.TabPages.Cast<DevExpress.XtraLayout.LayoutGroup>().ToList())
                    {
                        page.TabbedControl.SelectedTabPage = tab;
                        Application.DoEvents();
                    }

                    var assignedItems = page.Find(typeof(AssignedItemsControl));
                    page.SelectPageWithControl(assignedItems);
                    Application.DoEvents();
                    Tick(assignedItems, "I256");
                    var assignments = page.Find(typeof(AssignedXRefControl));
                    page.SelectPageWithControl(assignments);
                    Application.DoEvents();
                    Assert.Equal("Employee Assignments", assignments.Text);
                    Tick(assignments, "E256");
                    Assert.True(page.SaveCurrentObjectWithErrorDisplay(false), dialogs.ToString());
                    Assert.True(dialogs.Length == 0, dialogs.ToString());
                }
            }
            finally
            {
                Application.ThreadException -= onError;
                Setting("MenuItem", false);
                Setting("RestrictedItem", false);
                Setting("FromIDType", -1);
                UserTableInfoList.ClearGlobalList();
                PropertyPageHelper.OnDatabaseReset("Base");
            }
            Assert.Null(screenError);
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM UserItem6 WHERE ID = 'U251' AND ItemNumber = 'I256'"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM UserXRef WHERE ToID = 'U251' AND ToIDType = 6 AND FromID = 'E256' AND FromIDType = 7"));
            var record = WORMapperBusinessBase<User6>.Get("U251");
            Assert.True(record.IsAssignedItem("I256"));
            Assert.True(record.IsAssignedXRef("E256"));
        }
    }
}
