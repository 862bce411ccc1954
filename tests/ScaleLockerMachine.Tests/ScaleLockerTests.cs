using System;
using System.IO;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

namespace ScaleLockerMachine.Tests
{
    public class ScaleLockerTests : IClassFixture<LockerRig>
    {
        readonly LockerRig rig;

        public ScaleLockerTests(LockerRig rig)
        {
            this.rig = rig;
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(1, typeof(LockerScaleMachine));
            settings.ScaleComPort = rig.ScalePort;
            settings.LockComPort = rig.LockPort;
            settings.SwitchComPort = rig.SwitchPort;
        }

        static string Bench(string input)
        {
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                TestProgram.Main();
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        [Fact]
        public void BenchHarnessZeroesAndReadsScalesAndIssueOpensTheLocker()
        {
            rig.Scales["0001"].Channels[1].Load = 4.25;
            Bench("SCALES\n" + rig.ScalePort + "\nZ\nR\n\n");
            Assert.Equal(0, rig.Scales["0001"].Channels[1].Weight, 3);
            Assert.Equal(new[] { "Z00010", "Z00011", "T0001" }, rig.Scales.History().Skip(rig.Scales.History().Length - 3));

            int before = rig.Locks.History().Length;
            try
            {
                string log = Bench("ALL\nI\n\n");
                // The locker probed both scale boards, and the issue from 01-01 pulsed relay 0 as a group.
                Assert.Contains("Q0101", rig.Scales.History());
                Assert.Contains("T0102", rig.Scales.History());
                LockerRig.WaitFor(() => rig.Locks.History().Skip(before).Contains("group ended"));
                Assert.Equal(new[] { "group fired 0", "0 on", "hold 0", "0 off", "group ended" }, rig.Locks.History().Skip(before));
                Assert.Contains("Scale locker issue of 1 from 01-01", log);
            }
            finally
            {
                MachineManager.GlobalManager.Dispose();
            }
        }

        /// <summary>
        /// The bench is a program of its own (here an application domain of its own, where nothing has
        /// registered the local data mapping that the scales read their offsets through); SCALES R prints the weights.
        /// </summary>
        [Fact]
        public void BenchReadsTheWeightsOnItsOwn()
        {
            rig.Scales["0001"].Channels[0].Load = 1.25;
            rig.Scales["0001"].Channels[1].Load = 4.5;
            AppDomain bench = AppDomain.CreateDomain("bench", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                bench.SetData("input", "SCALES\n" + rig.ScalePort + "\nR\n\n");
                bench.DoCallBack(RunBench);
                Assert.Contains("[0, 1.25], [1, 4.5]", (string)bench.GetData("output"));
            }
            finally
            {
                AppDomain.Unload(bench);
            }
        }

        static void RunBench()
        {
            AppDomain.CurrentDomain.SetData("output", Bench((string)AppDomain.CurrentDomain.GetData("input")));
        }

        [Fact]
        public void JoinedAndGroupedLockersOpenTogether()
        {
            var hardware = new LockerScaleMachineInterface { Crib = 1 };
            hardware.Initialize();
            try
            {
                int before = rig.Locks.History().Length;
                // Locker 5, two joined, two groups: lockers 5 to 8, relays 4 to 7.
                hardware.Open("01-05-2G2");
                Assert.Equal("group fired 4,5,6,7", rig.Locks.History()[before]);
                // A door switch loop that is not closed reads open.
                Assert.True(hardware.IsDoorOpen());
                Assert.Equal(HardwareStatus.OK, hardware.QueryStatus("01-05"));
            }
            finally
            {
                hardware.Dispose();
            }
        }
    }
}
