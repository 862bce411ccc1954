using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Controls.Wizards;
using ValviVik.ATR.Data;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// The kiosk screens and set-up wizards that were empty shells, driven as the kiosk
    /// reaches them (set-up, Find Item, the after-issue screen), on the unlicensed
    /// (so disconnected) kiosk of the other kiosk tests.
    /// </summary>
    public class KioskScreensTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A kiosk employee with the options right, logged in by his badge.</summary>
        private static void LogIn(string id)
        {
            var employee = WORMapperBusinessBase<Employee>.Create();
            employee.Id = id;
            employee.Name = "Screens, " + id;
            employee.BadgeNumber = "B-" + id;
            employee.AllowOptions = 1;
            employee.User1 = employee.User2 = employee.User3 = employee.User4 = employee.User5 = employee.User6 = "U";
            employee.Save();
            UIController.Global.SwitchScreens(new InitialScreen());
            ((InitialScreen)UIController.Global.ActiveScreen).HandleBarcode("E", "B-" + id);
            KioskShell.PumpUntilLoggedIn();
        }

        private static void Next(Control wizard)
        {
            object steps = wizard.GetType().GetField("wizardControl", Private | BindingFlags.FlattenHierarchy).GetValue(wizard);
            steps.GetType().GetMethod("GoNext", Private).Invoke(steps, null);
        }

        [Fact]
        public void TheSetupScreensNewBinWizardAddsTheBin()
        {
            using (new KioskShell())
            {
                try
                {
                    SQLCommandParams.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES ({0}, {1}, {2})", 1, "Kiosk crib", "S1");
                    // as 004's Program sets it; the superuser may add bins
                    ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = ValviVik.CribMaster.BOL.WxUser.SecurityManager.Global;
                    LogIn(ValviVik.CribMaster.BOL.WxUser.WxIdentity.SuperUserId);
                    UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
                    object newBin = typeof(ATRSetupModeScreen).GetField("newBinButton", Private).GetValue(UIController.Global.ActiveScreen);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(newBin, null);
                    var wizard = Assert.IsType<AddBinWizard>(UIController.Global.ActiveScreen);

                    var bin = (ValviVik.CribMaster.Data.STATION)((BindingSource)typeof(RecordWizard).GetProperty("Binding", Private).GetValue(wizard)).Current;
                    bin.Crib = 1;
                    bin.Bin = "J017-9";
                    bin.CribBin = "1-J017-9";
                    Next(wizard);
                    Next(wizard);

                    Assert.NotNull(WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.Get("1-J017-9"));
                    Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                }
                finally
                {
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey(ValviVik.CribMaster.BOL.WxUser.WxIdentity.SuperUserId);
                    ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr = null;
                    WORMapperBusinessBase<ValviVik.CribMaster.Data.STATION>.DeleteByKey("1-J017-9");
                }
            }
        }

        [Fact]
        public void ARowClickInTheEmployeeListOpensThatRow()
        {
            bool offlineUpdate = BolSettings.Default.AllowOfflineEmployeeUpdate;
            using (new KioskShell())
            {
                try
                {
                    BolSettings.Default.AllowOfflineEmployeeUpdate = true;
                    LogIn("J017E100");
                    var other = WORMapperBusinessBase<Employee>.Create();
                    other.Id = "J017E200";
                    other.Name = "Other, Otto";
                    other.Save();
                    UIController.Global.SwitchScreens(typeof(EmployeeWizard), UIController.Mode.Edit);
                    var wizard = Assert.IsType<EmployeeWizard>(UIController.Global.ActiveScreen);
                    var search = (EmployeeSearch)typeof(EmployeeWizard).GetField("employeeSearch", Private).GetValue(wizard);
                    var rows = Enumerable.Range(0, search.gridView1.RowCount).ToList();
                    int e100 = rows.Single(r => ((Employee)search.gridView1.GetRow(r)).Id == "J017E100");
                    int e200 = rows.Single(r => ((Employee)search.gridView1.GetRow(r)).Id == "J017E200");
                    search.gridView1.FocusedRowHandle = e100;

                    // the grid's click on a cell of E200's row, as its DataGridView reports it
                    typeof(DevExpress.XtraGrid.Views.Grid.GridView).GetMethod("RaiseRowCellClick", Private).Invoke(search.gridView1, new object[] { e200, 0 });

                    var opened = (Employee)((BindingSource)typeof(EmployeeWizard).GetField("bindingEmployee", Private).GetValue(wizard)).Current;
                    Assert.Equal("J017E200", opened.Id);
                }
                finally
                {
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey("J017E100");
                    WORMapperBusinessBase<Employee>.DeleteByKey("J017E200");
                    BolSettings.Default.AllowOfflineEmployeeUpdate = offlineUpdate;
                }
            }
        }

        [Fact]
        public void BackOnTheSupervisorLookupReturnsToTheEmployeeWithoutTheLookupPage()
        {
            bool offlineUpdate = BolSettings.Default.AllowOfflineEmployeeUpdate;
            using (new KioskShell())
            {
                try
                {
                    BolSettings.Default.AllowOfflineEmployeeUpdate = true;
                    LogIn("J017E100");
                    UIController.Global.SwitchScreens(typeof(EmployeeWizard), UIController.Mode.Edit);
                    var wizard = Assert.IsType<EmployeeWizard>(UIController.Global.ActiveScreen);
                    var search = (EmployeeSearch)typeof(EmployeeWizard).GetField("employeeSearch", Private).GetValue(wizard);
                    int e100 = Enumerable.Range(0, search.gridView1.RowCount).Single(r => ((Employee)search.gridView1.GetRow(r)).Id == "J017E100");
                    typeof(DevExpress.XtraGrid.Views.Grid.GridView).GetMethod("RaiseRowCellClick", Private).Invoke(search.gridView1, new object[] { e100, 0 });
                    var info = (EmployeeInfo)typeof(EmployeeWizard).GetField("employeeInfo", Private).GetValue(wizard);
                    typeof(Control).GetMethod("OnClick", Private).Invoke(info.employeeSupervisorLookUpEdit, new object[] { EventArgs.Empty });
                    var control = (DevExpress.XtraWizard.WizardControl)typeof(EmployeeWizard).GetField("wizardControl", Private).GetValue(wizard);
                    var lookup = control.SelectedPage;

                    typeof(DevExpress.XtraWizard.WizardControl).GetMethod("GoBack", Private).Invoke(control, null);

                    Assert.False(control.Pages.Contains(lookup));
                    Assert.Same(typeof(EmployeeWizard).GetField("pageEmployeeInfo", Private).GetValue(wizard), control.SelectedPage);
                }
                finally
                {
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey("J017E100");
                    BolSettings.Default.AllowOfflineEmployeeUpdate = offlineUpdate;
                }
            }
        }

        [Fact]
        public void FindItemFromTheTransactionHistoryListsTheItemsBins()
        {
            using (new KioskShell())
            {
                try
                {
                    LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO Inventry (ItemNumber, Description1) VALUES ({0}, {1})", "J082-I", "Drill J082"));
                    LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO STATION (CribBin, Item, Crib, BinQuantity) VALUES ({0}, {1}, 1, 4)", "1-J082-A", "J082-I"));
                    LocalSQLCommand.Execute(new SQLFilterBuilder("INSERT INTO STATION (CribBin, Item, Crib, BinQuantity) VALUES ({0}, {1}, 1, 2)", "1-J082-B", "J082-I"));
                    LogIn("J082");
                    var issued = WORMapperBusinessBase<AtrLiteTrans>.Create();
                    issued.EmployeeID = "J082";
                    issued.Item = "J082-I";
                    issued.CribBin = "1-J082-A";
                    issued.Quantity = 1;
                    issued.Mode = (byte)AtrLiteTrans.Modes.Issue;
                    issued.TransTime = DateTime.Now;
                    issued.Save();

                    UIController.Global.ShowTransactionHistory();
                    Assert.IsType<TransactionScreen>(UIController.Global.ActiveScreen);
                    UIController.Global.TransitionState(UIController.States.TransactionHistory, UIController.Transitions.ShowFindItems);
                    KioskShell.PumpUntil(() => UIController.Global.ActiveScreen is FindItemsScreen);

                    var find = Assert.IsType<FindItemsScreen>(UIController.Global.ActiveScreen);
                    var grid = (DevExpress.XtraGrid.GridControl)find.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
                    Assert.Equal(new[] { "1-J082-A", "1-J082-B" }, ((IEnumerable)grid.DataSource).Cast<FindItemsScreen.FoundBin>().Select(b => b.CribBin).OrderBy(b => b));
                }
                finally
                {
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey("J082");
                    LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM AtrLiteTrans WHERE EmployeeID = {0}", "J082"));
                    LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM STATION WHERE Item = {0}", "J082-I"));
                    LocalSQLCommand.Execute(new SQLFilterBuilder("DELETE FROM Inventry WHERE ItemNumber = {0}", "J082-I"));
                }
            }
        }

        [Fact]
        public void TheScreenAfterAnRfidIssueListsTheRowsJustBooked()
        {
            using (new KioskShell())
            {
                var tag = WORMapperBusinessBase<AtrLiteTrans>.Create();
                try
                {
                    // the RFID kiosk books a tag taken off the counter as a pending transaction, then shows the detail
                    tag.Item = "J088-I";
                    tag.CribBin = "1-J088";
                    tag.Quantity = 1;
                    tag.Mode = (byte)AtrLiteTrans.Modes.Issue;
                    ATRLiteManager.Global.AddPendingTransaction(tag);
                    UIController.Global.ShowTransactionDetail();

                    var show = Assert.IsType<ShowScreen>(UIController.Global.ActiveScreen);
                    var grid = show.Controls.OfType<DevExpress.XtraGrid.GridControl>().Single();
                    Assert.Contains(tag, ((IEnumerable)grid.DataSource).Cast<AtrLiteTrans>());
                }
                finally
                {
                    ATRLiteManager.Global.RemovePendingTransaction(tag);
                }
            }
        }
    }
}
