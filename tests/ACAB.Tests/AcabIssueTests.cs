using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using StandIns.ATRClassic;
using StandIns.LLRP;
using ValviVik.ATR.Hardware;
using Xunit;

namespace ACAB.Tests
{
    /// <summary>
    /// The cabinet as ACAB starts it, its door switch on a pty (carrier detect set through the
    /// shim's lines file): the host's UNLOCK, the door opened, a tag taken and the door shut end in the host's
    /// transaction.
    /// </summary>
    [Collection("ACAB")]
    public class AcabIssueTests : IDisposable
    {
        const string TagA = "E2003411B802011803175A01";
        const string TagB = "E2003411B802011803175A02";
        static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

        readonly AcabFixture _fixture;
        readonly string _door = Path.Combine(Path.GetTempPath(), "acab28-door-" + Process.GetCurrentProcess().Id);
        readonly Process _socat;
        ATRSocket _socket;

        public AcabIssueTests(AcabFixture fixture)
        {
            _fixture = fixture;
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + _door + " pty,raw,echo=0,link=" + _door + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !File.Exists(_door + "-dev"); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (_socket != null)
                _socket.Dispose();
            MachineManager.GlobalManager.Dispose();
            _socat.Kill();
            File.WriteAllText(_fixture.IniPath, _fixture.IniText);
        }

        [Fact]
        public void UnlockDoorOpenedTagTakenDoorShut_EndInTheHostsTransaction()
        {
            var pts = Process.Start(new ProcessStartInfo("readlink", _door) { UseShellExecute = false, RedirectStandardOutput = true });
            string lines = "/tmp/ptyserial-" + pts.StandardOutput.ReadToEnd().Trim().Replace("/dev/", "").Replace("/", "") + ".lines";
            File.WriteAllText(lines, "64"); // the normally-closed door switch reads shut
            using (var reader = new LLRPReader("127.0.28.3"))
            {
                reader.AddTag(TagA, new ushort[0]);
                reader.AddTag(TagB, new ushort[0]);
                GenericLLRPTagReader.Properties.Settings.Default.IpAddress = "127.0.28.3";
                var cabinet = AccuDrawerCAHardware.Properties.Settings.Default;
                cabinet.DoorSwitchPort = _door;
                cabinet.DoorLockPort = "DEBUG";
                cabinet.RFIDCABox = false;
                cabinet.Threshold = 3;
                cabinet.SlowLock = 0;
                ValviVik.ATR.BOL.Properties.Settings.Default.DefaultEmployee = "ACAB"; // as ACAB.exe.config names it
                var host = _fixture.Host;
                int start = host.ReportCount;
                var machine = new AccuDrawerCAHardware.AccuDrawerMachine();
                MachineManager.GlobalManager.AddMachine(machine, 1); // as Program.Start does
                MachineManager.GlobalManager.Initialize();
                _socket = new ATRSocket();
                _socket.Initialize();
                Assert.NotNull(host.WaitFor("ACABInit", start, Wait));
                host.Send("STARTREADING");
                for (int i = 0; i < 100 && machine.GetCurrentTags().Count() < 2; i++)
                    Thread.Sleep(100);

                int mark = host.ReportCount;
                host.Send("UNLOCK[005]");
                Assert.NotNull(host.WaitFor("ACABDomestic", mark, Wait));
                Thread.Sleep(1000); // the cabinet unlocks
                File.WriteAllText(lines, "0");
                Assert.NotNull(host.WaitFor("ACABCabinetOpen", mark, Wait));
                reader.RemoveTag(TagB);
                File.WriteAllText(lines, "64");

                Assert.True(host.WaitFor("ACABEndDialog", mark, Wait) != null, string.Join("\n", host.Reports.Skip(mark)));
                AtrReport taken = host.Reports.Skip(mark).SingleOrDefault(r => r.Type == "StartTransaction" && r["trans-direction"] == "Out");
                Assert.True(taken != null, string.Join("\n", host.Reports.Skip(mark)));
                Assert.Equal(new[] { TagB }, taken.Tags);
                File.Delete(lines);
            }
        }
    }
}
