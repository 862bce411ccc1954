using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonResources;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace ZalroMex.Tests
{
    /// <summary>The eDrawer Gen2 as the kiosk loads it (by type, crib settings, the global machine manager).</summary>
    [Collection("drawer")]
    public class DrawerJobTests
    {
        const int Crib = 7;
        static LorsalixDrawer drawer;
        readonly DrawerRig rig;

        public DrawerJobTests(DrawerRig rig)
        {
            this.rig = rig;
            if (drawer != null)
                return;
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(Crib, typeof(LorsalixDrawer));
            settings.LockComPort = rig.LockPort;
            settings.SwitchComPort = rig.SwitchPort;
            settings.DoorUnlockTime = 300;
            drawer = (LorsalixDrawer)Activator.CreateInstance(typeof(LorsalixDrawer));
            MachineManager.GlobalManager.AddMachine(drawer, Crib);
            MachineManager.GlobalManager.Initialize();
        }

        [Fact]
        public void IssueFromTheShutDrawerUnlocksItForTheUnlockTimeThenRelocks()
        {
            rig.Drawer(open: false);
            int before = rig.Board.History().Length;

            Assert.True(MachineManager.GlobalManager.Issue(Crib + "-A1", 1, 5));

            DrawerRig.WaitFor(() => rig.Board.History().Length >= before + 2);
            Assert.Equal(new[] { "0 on", "0 off" }, rig.Board.History().Skip(before));
        }

        [Fact]
        public async Task UnlockWaitsWhileTheDrawerIsOpenAndReportsItThenUnlocksOnceShut()
        {
            var errors = new List<string>();
            Func<string, string, MessageBoxButtons, Exception, bool> onError = (message, details, buttons, e) =>
            {
                lock (errors) errors.Add(message);
                return true;
            };
            MachineManager.GlobalManager.MachineError += onError;
            try
            {
                rig.Drawer(open: true);
                int before = rig.Board.History().Length;

                // An open drawer is not unlocked by an issue; an unlock asked for outright waits.
                Assert.True(drawer.Issue(Crib + "-A1", 1, 5));
                var unlock = Task.Run(() => ((ILockable)drawer.HardwareInterface).Unlock());
                Thread.Sleep(400);
                Assert.False(unlock.IsCompleted);
                Assert.Equal(before, rig.Board.History().Length);
                lock (errors)
                    Assert.Equal(new[] { ATRMessage.The_drawer_is_not_completely_closed_Please_push_it_in_completely }, errors.Distinct());

                rig.Drawer(open: false);
                Assert.Same(unlock, await Task.WhenAny(unlock, Task.Delay(3000)));
                DrawerRig.WaitFor(() => rig.Board.History().Length >= before + 2);
                Assert.Equal(new[] { "0 on", "0 off" }, rig.Board.History().Skip(before));
            }
            finally
            {
                MachineManager.GlobalManager.MachineError -= onError;
                rig.Drawer(open: false);
            }
        }
    }
}
