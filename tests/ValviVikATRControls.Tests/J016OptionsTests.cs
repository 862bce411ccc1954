/*
 * Goes from the pre-login state to the Options screen through UIController and clicks its reset
 * button. It then checks that crib 16's DeviceComputerName is cleared and that the success message
 * was shown. A crib row bound to a computer name is inserted and MyCribs is pointed at it. The
 * finally block deletes that row and restores the original MyCribs.
 */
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
    /// J016: from the log-in screen the Options transition opens the OptionsScreen; its "reset
    /// device name" button frees the kiosk's crib from the computer it was bound to.
    /// </summary>
    public class J016OptionsTests
    {
        [Fact]
        public void J016_ResetDeviceNameFreesTheCribFromItsComputer()
        {
            // Saved before the kiosk is built so the original crib list can be put back
            // afterwards.
            StringCollection cribs = BolSettings.Default.MyCribs;
            using (var kiosk = new J01xKiosk())
            {
                try
                {
                    SQLCommandParams.Execute("INSERT INTO Crib (Crib, Name, DeviceComputerName) VALUES ({0}, {1}, {2})", 16, "J016", "OLD-KIOSK-PC");
                    BolSettings.Default.MyCribs = new StringCollection { "16" };

                    Assert.Contains(UIController.Transitions.ShowOptions, UIController.Global.GetAvailableTransitions(UIController.States.PreLogin));
                    UIController.Global.TransitionState(UIController.States.PreLogin, UIController.Transitions.ShowOptions);
                    var options = Assert.IsType<OptionsScreen>(UIController.Global.ActiveScreen);
                    // The reset button is a private field, so it is fetched by reflection and
                    // clicked directly.
                    var reset = (DevExpress.XtraBars.BarItem)typeof(OptionsScreen)
                        .GetField("resetDeviceNameButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(options);
                    reset.PerformClick();

                    // A null column and an empty one both count as freed.
                    Assert.Equal(string.Empty, WORMapperBusinessBase<Crib>.GetField<string>("DeviceComputerName", 16) ?? string.Empty);
                    // The success box is modal; J01xKiosk's timer answers it, and its text ends up
                    // in Messages.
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
