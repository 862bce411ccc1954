using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace AccuDrawerCAHardware.Tests
{
    /// <summary>Lock, alarm, cabinet light and light bar through the relay board stand-ins.</summary>
    [Collection("rig")]
    public class RelayBoardJobTests
    {
        readonly Rig rig;

        public RelayBoardJobTests(Rig rig) { this.rig = rig; }

        [Fact]
        public void TaskKitLockPulsesRelayZeroToUnlockAndRelayOneToLock()
        {
            var states = new List<LockState>();
            var taskKitLock = new TaskKitLock { ComPort = rig.ProXRPort, FireRelay = 150 };
            taskKitLock.LockStateChanged += s => states.Add(s);
            int before = rig.ProXR.History().Length;
            try
            {
                taskKitLock.Unlock();
                Rig.WaitFor(() => rig.ProXR.History().Skip(before).Contains("0 off"));
                taskKitLock.Lock();
                Rig.WaitFor(() => rig.ProXR.History().Skip(before).Contains("1 off"));

                Assert.Equal(new[] { "0 on", "0 off", "1 on", "1 off" }, rig.ProXR.History().Skip(before));
                Assert.Equal("Unlocked Locked", string.Join(" ", states));
            }
            finally
            {
                taskKitLock.Dispose();
            }
        }

        /// <summary>A machine that is its own door switch, moved by the test.</summary>
        sealed class DoorMachine : IMachine, IDoorSwitch
        {
            volatile bool open;

            public void Move(bool toOpen)
            {
                open = toOpen;
                DoorSwitch?.Invoke(toOpen ? SwitchState.Open : SwitchState.Closed);
            }

            public event Action<SwitchState> DoorSwitch;
            public event HardwareEventHandler ReportStatus { add { } remove { } }
            public bool IsDoorOpen() { return open; }
            public void Initialize() { }
            public HardwareStatus QueryStatus(string cribBin) { return open ? HardwareStatus.Open : HardwareStatus.Closed; }
            public IMachineHardwareInterface HardwareInterface { get; set; }
            public int Crib { get; set; }
            public IssueMode MachineIssueMode { get { return IssueMode.Passive; } }
            public int CribType { get { return 8; } }
            public bool Adjust(string cribBin, int newQuantity) { return false; }
            public void Dispose() { }
        }

        [Fact]
        public void AlarmPulsesWhileTheDoorIsHeldOpenAndOnceWhenItCloses()
        {
            var door = new DoorMachine();
            var manager = MachineManager.GlobalManager;
            manager.AddMachine(door, 1);
            manager.Initialize();
            var alarm = new SerialPortAlarm
            {
                ComPort = rig.ProXRPort, LightBar = true, AlarmRelay = 7,
                OpenAlarmDelay = 300, OpenAlarmDuration = 100, OpenAlarmInterval = 300, ClosedAlarmDuration = 150
            };
            try
            {
                alarm.Initialize();

                // Closed again before the delay: only the closing pulse.
                int start = rig.ProXR.History().Length;
                door.Move(true);
                Thread.Sleep(100);
                door.Move(false);
                Rig.WaitFor(() => rig.ProXR.History().Length >= start + 2);
                Thread.Sleep(400);
                Assert.Equal(new[] { "7 on", "7 off" }, rig.ProXR.History().Skip(start));

                // Held open past the delay: a pulse every round until the door closes.
                int held = rig.ProXR.History().Length;
                door.Move(true);
                Thread.Sleep(1500);
                int pulsesWhileOpen = rig.ProXR.History().Skip(held).Count(h => h == "7 on");
                door.Move(false);
                Thread.Sleep(1000);
                int settled = rig.ProXR.History().Length;
                Thread.Sleep(800);

                Assert.True(pulsesWhileOpen >= 2, "pulses while open: " + pulsesWhileOpen);
                Assert.Equal(settled, rig.ProXR.History().Length);
                Assert.False(rig.ProXR.IsOn(7));
            }
            finally
            {
                alarm.Dispose();
                manager.Dispose();
            }
        }

        [Fact]
        public void CabinetLightIsOnWhileRelayOneIsClosed()
        {
            var settings = Properties.Settings.Default;
            settings.RFIDCABox = true;
            settings.LightBar = false;
            settings.DoorLockPort = rig.TwoRelayPort;
            var light = CALightControl.InitializeLight(1);
            int before = rig.TwoRelay.History().Length;

            light.ControlLight(LightState.Off);
            Rig.WaitFor(() => rig.TwoRelay.IsOn(1));
            light.ControlLight(LightState.LightOn);
            Rig.WaitFor(() => !rig.TwoRelay.IsOn(1));

            Assert.Equal(new[] { "1 on", "1 off" }, rig.TwoRelay.History().Skip(before));
        }

        [Fact]
        public void LightBarLightsAColourByOpeningItsRelay()
        {
            var commands = new List<string>();
            Action<string> log = line =>
            {
                if (line.StartsWith("command ") && line != "command FE 19")
                    lock (commands) commands.Add(line.Substring(8));
            };
            rig.ProXR.Log += log;
            try
            {
                var bar = new LightBar(rig.ProXRPort);
                // A new bar counts every light as on: turning one on sends nothing, turning all off reaches every relay.
                bar.TurnOnLight(LightBar.Lights.Green);
                bar.TurnOffAllLights();
                bar.TurnOnLight(LightBar.Lights.Green);
                bar.TurnOnLight(LightBar.Lights.Green);
                Rig.WaitFor(() => rig.ProXR.IsOn(3));
                Assert.True(rig.ProXR.IsOn(3));
                bar.TurnOffLight(LightBar.Lights.Green);
                Rig.WaitFor(() => { lock (commands) return commands.Count >= 6; });

                lock (commands)
                    Assert.Equal(new[] { "FE 02", "FE 05", "FE 03", "FE 04", "FE 0B", "FE 03" }, commands);
                Assert.False(rig.ProXR.IsOn(3));
            }
            finally
            {
                rig.ProXR.Log -= log;
            }
        }

        [Fact]
        public void RefrigeratorSwitchAndLightControlGoTogether()
        {
            var settings = Properties.Settings.Default;
            settings.LightControl = false;
            settings.RefrigeratorSwitch = false;

            settings.RefrigeratorSwitch = true;
            Assert.True(settings.LightControl);

            settings.LightControl = false;
            Assert.False(settings.RefrigeratorSwitch);
        }
    }
}
