using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using StandIns.CABoard;
using StandIns.ModuLock;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using Xunit;

// GlobalManager and the crib settings are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModuLockHardware.Tests
{
    /// <summary>Two socat pty pairs: one for the locker wall, one for the relay board; each test puts fresh
    /// stand-ins on the device ends.</summary>
    public sealed class PtyPairs : IDisposable
    {
        public readonly string WallEnd, BoardEnd;
        readonly List<Process> socats = new List<Process>();

        public PtyPairs()
        {
            string stem = Path.Combine(Path.GetTempPath(), "modulock-" + Process.GetCurrentProcess().Id);
            WallEnd = Pair(stem + "-wall");
            BoardEnd = Pair(stem + "-board");
        }

        string Pair(string end)
        {
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + end + " pty,raw,echo=0,link=" + end + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(end) && File.Exists(end + "-dev")); i++)
                Thread.Sleep(100);
            return end;
        }

        public void Dispose()
        {
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in new[] { WallEnd, WallEnd + "-dev", BoardEnd, BoardEnd + "-dev" })
                File.Delete(link);
        }
    }

    public class ModuLockJobTests : IClassFixture<PtyPairs>, IDisposable
    {
        const int WallCrib = 5, LockerCrib = 8, Station = 1;
        readonly PtyPairs pty;
        readonly List<IDisposable> standIns = new List<IDisposable>();
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;

        public ModuLockJobTests(PtyPairs pty)
        {
            this.pty = pty;
            onError = (message, details, buttons, e) => { machineErrors.Add(message); return true; };
            MachineManager.GlobalManager.MachineError += onError;
            MachineManager.GlobalManager.StationNumberProvider = crib => Station;
        }

        public void Dispose()
        {
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
            foreach (var standIn in standIns)
                standIn.Dispose();
        }

        LockerWall Wall(int lockers = 160)
        {
            var wall = new LockerWall(pty.WallEnd + "-dev", Station, lockers);
            standIns.Add(wall);
            return wall;
        }

        RelayBoard Board()
        {
            var board = new RelayBoard(pty.BoardEnd + "-dev", BoardModel.ProXR);
            standIns.Add(board);
            return board;
        }

        /// <summary>Finds the plug-in by its friendly name among the program's assemblies, creates it and adds it
        /// to GlobalManager for the crib, with the crib's settings pointing at the pty.</summary>
        IMachine LoadMachine(string friendlyName, int crib, string port)
        {
            var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(crib, typeof(ModuLockMachine));
            settings.ComPort = port;
            settings.LockBurst = 100;

            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == friendlyName));
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, crib);
            MachineManager.GlobalManager.Initialize();
            return machine;
        }

        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 40 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void ModuLockIssuePulsesTheLockerThenResetsItsBlock()
        {
            var wall = Wall();
            LoadMachine("ModuLock", WallCrib, pty.WallEnd);

            Assert.True(MachineManager.GlobalManager.Issue("5-13", 1, 1));

            Assert.Equal(new[] { "open 13", "reset block 0" }, wall.History());
            Assert.Empty(wall.OpenLockers());
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void LockerNumberPicksBlockRowColumnAndPairSideAndLettersCountEight()
        {
            var wall = Wall();
            LoadMachine("ModuLock", WallCrib, pty.WallEnd);

            Assert.True(MachineManager.GlobalManager.Issue("5-80", 1, 1));
            Assert.True(MachineManager.GlobalManager.Issue("5-93", 1, 1));
            Assert.True(MachineManager.GlobalManager.Issue("5-B3", 1, 1));

            Assert.Equal(new[] { "open 80", "reset block 0", "open 93", "reset block 1", "open 11", "reset block 0" }, wall.History());
        }

        [Fact]
        public void CountOpensEveryJoinedLocker()
        {
            var wall = Wall();
            LoadMachine("ModuLock", WallCrib, pty.WallEnd);

            Assert.True(MachineManager.GlobalManager.Issue("5-20-3", 0, 6));

            Assert.Equal(new[] { "open 20", "reset block 0", "open 21", "reset block 0", "open 22", "reset block 0" }, wall.History());
        }

        [Fact]
        public void LockerTheWallRefusesFailsTheIssue()
        {
            var wall = Wall(70);
            LoadMachine("ModuLock", WallCrib, pty.WallEnd);

            Assert.False(MachineManager.GlobalManager.Issue("5-75", 1, 1));

            // the NAK ends the tries: the vend frame goes out once, then the block is reset
            Assert.Equal(new[] { "nak", "reset block 0" }, wall.History());
            Assert.Equal(new[] { CommonResources.ATRMessage.Error_communicating_with_ModuLock_Hardware_No_transaction_booked_2 }, machineErrors);
        }

        [Fact]
        public void WallThatDoesNotAnswerFailsTheIssueAfterItsRetries()
        {
            var wall = Wall();
            LoadMachine("ModuLock", WallCrib, pty.WallEnd);
            MachineManager.GlobalManager.StationNumberProvider = crib => Station + 4;   // no controller there
            var watch = Stopwatch.StartNew();

            Assert.False(MachineManager.GlobalManager.Issue("5-13", 1, 1));

            Assert.InRange(watch.ElapsedMilliseconds, 5000, 15000);   // five tries, each reading ReadTry (1000) times 1 ms apart
            Assert.Empty(wall.History());
            Assert.Equal(new[] { CommonResources.ATRMessage.Error_communicating_with_ModuLock_Hardware_No_transaction_booked_2 }, machineErrors);
        }

        [Theory]
        [InlineData("ProLock")]
        [InlineData("DevLock")]
        public void ProLockIssuePulsesTheLockersDoorThroughTheRelayBoard(string friendlyName)
        {
            var board = Board();
            LoadMachine(friendlyName, LockerCrib, pty.BoardEnd);

            Assert.True(MachineManager.GlobalManager.Issue("8-03", 1, 1));

            WaitFor(() => board.History().Contains("group ended"));
            Assert.Equal(new[] { "group fired 2", "2 on", "hold 2", "2 off", "group ended" }, board.History());
        }

        [Fact]
        public void ProLockCountOpensEveryJoinedDoorOfEveryGroupedLocker()
        {
            var board = Board();
            LoadMachine("ProLock", LockerCrib, pty.BoardEnd);

            Assert.True(MachineManager.GlobalManager.Issue("8-03-2G3", 0, 0));

            WaitFor(() => board.History().Contains("group ended"));
            Assert.Equal("group fired 2,3,4,5,6,7", board.History().First());
            Assert.Empty(Enumerable.Range(0, 32).Where(board.IsOn));
        }

        [Fact]
        public void MultiStoreIssueOpensTheUnbinnedDoorsBeforeItsDoorAsOneGroupAndHandsOverTakeAfterIssue()
        {
            var board = Board();
            MachineManager.GlobalManager.CribBinProvider = crib => new[] { "9-02", "9-05" };
            LoadMachine("MultiStore-EL", 9, pty.BoardEnd);
            ValviVik.ATR.BOL.ATRLiteManager.Global.TakeAfterIssue = null;

            // doors 1 and 4 (zero-based) hold bins: 0-1 and 2-4 are the groups
            Assert.True(MachineManager.GlobalManager.Issue("9-05", 1, 1));

            WaitFor(() => board.History().Contains("group ended"));
            Assert.Equal("group fired 2,3,4", board.History().First());
            Assert.Equal(new Func<IList<ValviVik.ATR.Data.STATION>>(CabLockHardware.CabLockMultistore.TakeAfterIssue),
                ValviVik.ATR.BOL.ATRLiteManager.Global.TakeAfterIssue);
        }
    }
}
