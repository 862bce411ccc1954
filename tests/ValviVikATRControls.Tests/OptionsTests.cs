using System.Collections.Specialized;
using System.Reflection;
using Csla.WORMapper;
using ValviVik.ATR.Controls;
using ValviVik.CribMaster.Data;
using Xunit;
using BolSettings = ValviVik.ATR.BOL.Properties.Settings;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// From the log-in screen the Options transition opens the OptionsScreen; its "reset
    /// device name" button frees the kiosk's crib from the computer it was bound to.
    /// </summary>
    public class OptionsTests
    {
        [Fact]
        public void SaveKeepsTheCribMachineAndTheOtherOptions()
        {
            var settings = BolSettings.Default;
            StringCollection cribs = settings.MyCribs;
            using (var kiosk = new KioskShell())
            {
                var warnings = new System.Collections.Generic.List<string>();
                var warning = ValviVik.ATR.BOL.ATRLiteManager.Global.WarningMessage;
                try
                {
                    // as the program starts, the options live in the kiosk's store; crib 16 has a machine
                    ValviVik.ATR.BOL.ATRLiteManager.Global.SyncSettings(false);
                    settings.DefaultEmployee = "J016";
                    settings.AllowSetupMode = false;
                    settings.MyCribs = new StringCollection { "16" };
                    var crib = (BolSettings)settings.GetCribSettings(16, null);
                    ValviVik.ATR.BOL.ATRLiteOptions.Global.AssignProvider(crib);
                    crib.HardwareType = typeof(MachineAdderControl).AssemblyQualifiedName;
                    settings.Save();
                    ValviVik.ATR.BOL.ATRLiteOptions.Global.RequireRestart = false;
                    // the user answers the warnings so that the kiosk stays open
                    ValviVik.ATR.BOL.ATRLiteManager.Global.WarningMessage = (msg, buttons, timeout) => { warnings.Add(msg); return msg.StartsWith("You must add") ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel; };

                    kiosk.Main.FindForm().Show();
                    UIController.Global.SwitchScreens(typeof(OptionsScreen));
                    var options = Assert.IsType<OptionsScreen>(UIController.Global.ActiveScreen);
                    var machines = (MachineAdderControl)typeof(OptionsScreen).GetField("machineAdderControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                    KioskShell.PumpUntil(() => machines.ListBox.ItemCount > 0);
                    var save = (DevExpress.XtraBars.BarItem)typeof(OptionsScreen)
                        .GetField("saveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                    save.PerformClick();

                    Assert.Empty(warnings);
                    Assert.Contains(CommonResources.ATRMessage.Save_Successful, kiosk.Messages);
                    Assert.Equal("16", ValviVik.ATR.Data.LocalSettings.Get("ValviVikATRBOL_MyCribs").String);
                    Assert.Equal(0, ValviVik.ATR.Data.LocalSettings.Get("ValviVikATRBOL_AllowSetupMode").Int);
                    Assert.Equal(crib.HardwareType, ValviVik.ATR.Data.LocalSettings.Get("ValviVikATRBOL_HardwareType_16").String);
                }
                finally
                {
                    ValviVik.ATR.BOL.ATRLiteManager.Global.WarningMessage = warning;
                    settings.MyCribs = cribs;
                }
            }
        }

        [Fact]
        public void ResetDeviceNameFreesTheCribFromItsComputer()
        {
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new KioskShell())
            {
                try
                {
                    SQLCommandParams.Execute("INSERT INTO Crib (Crib, Name, DeviceComputerName) VALUES ({0}, {1}, {2})", 16, "J016", "OLD-KIOSK-PC");
                    BolSettings.Default.MyCribs = new StringCollection { "16" };

                    Assert.Contains(UIController.Transitions.ShowOptions, UIController.Global.GetAvailableTransitions(UIController.States.PreLogin));
                    UIController.Global.TransitionState(UIController.States.PreLogin, UIController.Transitions.ShowOptions);
                    var options = Assert.IsType<OptionsScreen>(UIController.Global.ActiveScreen);
                    var reset = (DevExpress.XtraBars.BarItem)typeof(OptionsScreen)
                        .GetField("resetDeviceNameButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                    reset.PerformClick();

                    Assert.Equal(string.Empty, WORMapperBusinessBase<Crib>.GetField<string>("DeviceComputerName", 16) ?? string.Empty);
                    Assert.Contains(CommonResources.ATRMessage.Device_reset_success, kiosk.Messages);
                }
                finally
                {
                    SQLCommandParams.Execute("DELETE FROM Crib WHERE Crib = {0}", 16);
                    BolSettings.Default.MyCribs = cribs;
                }
            }
        }
    }
}
