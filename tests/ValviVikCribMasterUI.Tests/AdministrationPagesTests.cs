using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Administration, as the desktop client runs its pages behind the licence check: a
    /// set-back database is upgraded and its schema checked, a security group is given a
    /// permission, and the stored passwords are encrypted while the employee still logs in.
    /// </summary>
    public class AdministrationPagesTests
    {
        private static T Page<T>(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs, string command) where T : Control
        {
            Dispatcher.CommandTable[command].Invoke(null, null);
            Application.DoEvents();
            return IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<T>().Single();
        }

        [Fact]
        public void SetBackDatabaseIsUpgradedCheckedSecuredAndItsPasswordsEncrypted()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("UPDATE GlobalSettings SET Int = 930 WHERE KeyName = 'Database_UpdateRevision2'");
            TestDatabase.Execute("DELETE FROM FunctionNames WHERE FunctionGrpName = 'Kit'");
            TestDatabase.Execute("INSERT INTO SecurityGrp (SecurityGrpName) VALUES ('Clerks 26')");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name, EmployeePassword) VALUES ('E261', 'Ann', 'Secret')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;

            Exception screenError = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();

                    // Upgrade: the page lists the pending changes; Upgrade, approved, applies them.
                    var upgrade = Page<DatabaseUpgradeControl>(tabs, "DatabaseUpgrade");
                    Assert.NotEmpty(((ListView)PurchasingTests.Field(upgrade, "_pendingListView")).Items);
                    InventoryMaintenanceTests.AnswerDialogs(() => ((SimpleButton)PurchasingTests.Field(upgrade, "_upgradeButton")).PerformClick(),
                        form => { form.DialogResult = DialogResult.Yes; return true; });
                    Assert.Equal(932L, Convert.ToInt64(TestDatabase.Scalar("SELECT Int FROM GlobalSettings WHERE KeyName = 'Database_UpdateRevision2'")));
                    Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM FunctionNames WHERE FunctionName = 'Lock/Unlock KitBOM'"));

                    // Check: every mapped table is listed with its result.
                    var check = Page<SchemaCheckListControl>(tabs, "CheckDatabaseSchema");
                    var checkButton = (SimpleButton)PurchasingTests.Field(check, "startButton");
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    while (!checkButton.Enabled && DateTime.Now < deadline)
                        Application.DoEvents();
                    var results = ((ListView)PurchasingTests.Field(check, "resultListView")).Items.Cast<ListViewItem>().ToList();
                    Assert.Contains(results, r => r.Text == "FUNCTIONNAMES" && r.SubItems[1].Text == "OK");

                    // Security Access Codes: the group is given the new permission and saved.
                    var security = Page<SecurityGrpPermissionsControl>(tabs, "SecurityAccessCodes");
                    var groups = ((WxGrid)PurchasingTests.Field(security, "groupsGridControl")).MainGridView;
                    groups.FocusedRowHandle = Enumerable.Range(0, groups.RowCount).Single(i => ((SecurityGrp)groups.GetRow(i)).SecurityGrpName == "Clerks 26");
                    var permissions = (CheckedListBox)PurchasingTests.Field(security, "permissionsListBox");
                    permissions.SetItemChecked(Enumerable.Range(0, permissions.Items.Count).Single(i => permissions.Items[i].ToString().Trim() == "Lock/Unlock KitBOM"), true);
                    ((SimpleButton)PurchasingTests.Field(security, "saveButton")).PerformClick();
                    Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM SecurityGrpAccess a JOIN SecurityGrp g ON g.SecurityGrpId = a.SecurityGrpId " +
                        "JOIN FunctionNames f ON f.FunctionId = a.FunctionID WHERE g.SecurityGrpName = 'Clerks 26' AND f.FunctionName = 'Lock/Unlock KitBOM'"));
                }

                // Password Encryption: the stored password is encoded, and the employee still logs in with it.
                InventoryMaintenanceTests.AnswerDialogs(() => Dispatcher.CommandTable["EncryptPasswords"].Invoke(null, null), form =>
                {
                    if (form is EncryptPasswordsForm)
                    {
                        ((SimpleButton)PurchasingTests.Field(form, "encryptButton")).PerformClick();
                        form.DialogResult = DialogResult.Cancel;
                    }
                    else
                        form.DialogResult = DialogResult.Yes;
                    return true;
                });
                Assert.NotEqual("Secret", TestDatabase.Scalar("SELECT EmployeePassword FROM EMPLOYEE WHERE ID = 'E261'"));
                Assert.True(WxIdentity.GetUserIdentity("E261", "Secret").IsAuthenticated);
                Assert.False(WxIdentity.GetUserIdentity("E261", "Wrong").IsAuthenticated);
                Assert.Null(screenError);
            }
            finally
            {
                Application.ThreadException -= onError;
                GlobalSettingsCache.Write("Database", "OptionType", 0);
            }
        }
    }
}
