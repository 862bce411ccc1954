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
    /// Setup mode as an unlicensed (so disconnected) kiosk runs it with AllowOfflineEmployeeUpdate:
    /// a logged-in employee with the options right opens admin mode, taps its setup tile, presses "new employee" and
    /// confirms the employee wizard; the employee is saved to the kiosk's database, marked for
    /// upload. (The online-only pages, craft codes among them, stay behind the licence.)
    /// </summary>
    public class SetupModeTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void AnEmployeeAddedInSetupModeIsSavedForUpload()
        {
            bool offlineUpdate = BolSettings.Default.AllowOfflineEmployeeUpdate;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    var admin = WORMapperBusinessBase<Employee>.Create();
                    admin.Id = "J017A";
                    admin.Name = "Admin, Abe";
                    admin.BadgeNumber = "B-J017A";
                    admin.AllowOptions = 1;
                    admin.User1 = admin.User2 = admin.User3 = admin.User4 = admin.User5 = admin.User6 = "U";
                    admin.Save();
                    BolSettings.Default.AllowOfflineEmployeeUpdate = true;
                    UIController.Global.SwitchScreens(new InitialScreen());
                    ((InitialScreen)UIController.Global.ActiveScreen).HandleBarcode("E", "B-J017A");
                    KioskShell.PumpUntilLoggedIn();

                    // Admin, then the admin screen's setup tile.
                    UIController.Global.TransitionState(UIController.Global.CurrentState, UIController.Transitions.ShowAdminMode);
                    var tiles = (Control)typeof(AlternateAdminScreen).GetField("tileControl1", Private).GetValue(UIController.Global.ActiveScreen);
                    Button setupTile = tiles.Controls.OfType<Button>().Single(b => ((DevExpress.XtraEditors.TileItem)b.Tag).Tag.Equals(UIController.Transitions.ShowSetupMode));
                    typeof(Button).GetMethod("OnClick", Private).Invoke(setupTile, new object[] { System.EventArgs.Empty });
                    var setup = Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                    object newEmployee = typeof(ATRSetupModeScreen).GetField("buttonNewEmployee", Private).GetValue(setup);
                    typeof(ImageButton).GetMethod("OnButtonClick", Private).Invoke(newEmployee, null);
                    var wizard = Assert.IsType<EmployeeWizard>(UIController.Global.ActiveScreen);

                    var entered = (Employee)((BindingSource)typeof(EmployeeWizard).GetField("bindingEmployee", Private).GetValue(wizard)).Current;
                    entered.Id = "J017N";
                    entered.Name = "New, Nia";
                    object steps = typeof(EmployeeWizard).GetField("wizardControl", Private).GetValue(wizard);
                    steps.GetType().GetMethod("GoNext", Private).Invoke(steps, null);

                    Employee saved = WORMapperBusinessBase<Employee>.Get("J017N");
                    Assert.NotNull(saved);
                    Assert.Equal("New, Nia", saved.Name);
                    Assert.Equal((byte?)1, saved.UpdateStatus);
                    Assert.Contains(CommonResources.ATRMessage.Employee_Added, kiosk.Messages);
                    Assert.IsType<ATRSetupModeScreen>(UIController.Global.ActiveScreen);
                }
                finally
                {
                    // the log-in screen offers Options only while the kiosk has no employees
                    ATRLiteManager.Global.Logout();
                    WORMapperBusinessBase<Employee>.DeleteByKey("J017A");
                    WORMapperBusinessBase<Employee>.DeleteByKey("J017N");
                    BolSettings.Default.AllowOfflineEmployeeUpdate = offlineUpdate;
                }
            }
        }
    }
}
