using System.Linq;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>The kiosk's harvest asks the cabinet light for On; relay 1 closes as for LightOn.</summary>
    [Collection("rig")]
    public class CabinetLightTests
    {
        readonly Rig rig;

        public CabinetLightTests(Rig rig) { this.rig = rig; }

        [Fact]
        public void TheKiosksOnTurnsTheCabinetLightOn()
        {
            var settings = Properties.Settings.Default;
            settings.RFIDCABox = true;
            settings.LightBar = false;
            settings.DoorLockPort = rig.TwoRelayPort;
            var cabinetLight = CALightControl.InitializeLight(1);
            cabinetLight.ControlLight(LightState.Off);
            Rig.WaitFor(() => rig.TwoRelay.IsOn(1));
            int before = rig.TwoRelay.History().Length;

            cabinetLight.ControlLight(LightState.On);
            Rig.WaitFor(() => !rig.TwoRelay.IsOn(1));

            Assert.Equal(new[] { "1 off" }, rig.TwoRelay.History().Skip(before));
        }
    }
}
