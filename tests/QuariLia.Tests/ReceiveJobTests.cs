/*
 * Runs a carousel plug-in against a simulated carousel bus over a pseudo-terminal, and checks the
 * commands and outcomes of transfer and receive jobs. Rig creates the pty pair with socat, makes
 * its folder the current directory and builds the suite database. Each test instance opens a
 * CarouselBus on the device end, hooks machine errors and starts a thread that shuts open doors.
 * LoadHelper finds the plug-in by friendly name, registers it and opens its port. The tests then
 * queue jobs on an OpenCommandManager and compare the bus history, the successes and the errors.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Csla.WORMapper;
using LannoNix;
using StandIns.Obtabex;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.CribMaster.BOL.Managers;
using Xunit;

// GlobalManager, the crib settings and OutboundCommand's ports are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuariLia.Tests
{
    /// <summary>A socat pty pair in a fresh folder that becomes the current directory (061 upper-cases its port
    /// name, so the driver end is the relative name "OBTABEX"), and the suite database made from the shipped
    /// SQLite schema.</summary>
    public sealed class Rig : IDisposable
    {
        /// <summary>
        /// Used both for the socat link path and as the port name given to the plug-in.
        /// </summary>
        public const string DriverEnd = "OBTABEX";
        public readonly string DeviceEnd;
        /// <summary>
        /// Named by process ID, so separate test processes do not share a folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "quarilia-" + Process.GetCurrentProcess().Id);
        /// <summary>
        /// Restored in Dispose before the folder is removed.
        /// </summary>
        readonly string oldDirectory = Environment.CurrentDirectory;
        readonly Process socat;

        public Rig()
        {
            Directory.CreateDirectory(folder);
            // Must come before any use of the relative DriverEnd.
            Environment.CurrentDirectory = folder;
            DeviceEnd = Path.Combine(folder, "device");
            // socat links two raw ptys with echo off, one to each path.
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Path.Combine(folder, DriverEnd) + " pty,raw,echo=0,link=" + DeviceEnd) { UseShellExecute = false });
            // Waits up to about five seconds (50 × 100 ms) for both links, then goes on whether or
            // not they appeared.
            for (int i = 0; i < 50 && !(File.Exists(DriverEnd) && File.Exists(DeviceEnd)); i++)
                Thread.Sleep(100);

            string suite = Path.Combine(folder, "suite.db");
            using (var connection = new SQLiteConnection("Data Source=" + suite))
            {
                connection.Open();
                string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(ValviVik.CribMaster.Data.PersistBase<>).Assembly.CodeBase).LocalPath), "SQL", "SQLite", "schema.sql"));
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                // Only the Base key is answered.
                if (args.DatabaseKey != "Base") return;
                args.Connectionstring = "Data Source=" + suite;
                args.ProviderName = "System.Data.SQLite";
                args.Handled = true;
            };
        }

        public void Dispose()
        {
            // socat stops first and pooled SQLite connections are cleared so the file is released.
            // The old directory is restored before the folder is deleted.
            socat.Kill();
            socat.WaitForExit(2000);
            SQLiteConnection.ClearAllPools();
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
        }
    }

    public class ReceiveJobTests : IClassFixture<Rig>, IDisposable
    {
        /// <summary>
        /// Crib number for the settings, the machine and the port. Bin names read crib-zone-slot,
        /// so 3-130-10 is slot 10 on zone 130.
        /// </summary>
        const int Crib = 3;
        readonly CarouselBus bus;
        readonly List<string> machineErrors = new List<string>();
        readonly Func<string, string, System.Windows.Forms.MessageBoxButtons, Exception, bool> onError;
        /// <summary>
        /// Read by the door thread; volatile so the change made in Dispose is seen there.
        /// </summary>
        volatile bool closing = true;
        readonly Thread doorCloser;

        public ReceiveJobTests(Rig rig)
        {
            // Modules exist only for zones 130 and 132; the receive test relies on zone 140 having
            // none.
            bus = new CarouselBus(rig.DeviceEnd, 300, new CarouselBus.Module { Zone = 130 }, new CarouselBus.Module { Zone = 132 });
            // Each error message is recorded and true is returned.
            onError = (message, details, buttons, e) => { lock (machineErrors) machineErrors.Add(message); return true; };
            MachineManager.GlobalManager.MachineError += onError;
            // the stocker shuts each carousel door a moment after it opened
            doorCloser = new Thread(() =>
            {
                while (closing)
                {
                    foreach (int zone in new[] { 130, 132 })
                        if (bus[zone].DoorOpen)
                        {
                            // The door stays open one second before it is shut.
                            Thread.Sleep(1000);
                            bus.ShutDoor(zone);
                        }
                    Thread.Sleep(50);
                }
            }) { IsBackground = true };
            doorCloser.Start();
        }

        public void Dispose()
        {
            // The door thread is stopped before the manager and the bus are disposed.
            closing = false;
            doorCloser.Join(2000);
            MachineManager.GlobalManager.MachineError -= onError;
            MachineManager.GlobalManager.Dispose();
            bus.Dispose();
        }

        /// <summary>Loads the "Prostock" plug-in as GlobalManager does, with the crib's port on the pty, and
        /// returns the helper 061 found for it in QuariLia.dll.</summary>
        ObtabexMachineHelper LoadHelper()
        {
            // Scans every DLL in the base directory, and files that fail to load add no types.
            // Single throws unless exactly one IMachine type carries the Prostock name.
            Type type = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")
                .SelectMany(file =>
                {
                    try { return Assembly.LoadFrom(file).GetExportedTypes(); }
                    catch (Exception) { return new Type[0]; }
                })
                .Single(t => typeof(IMachine).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(FriendlyNameAttribute), false)
                    .Cast<FriendlyNameAttribute>().Any(a => a.Name == "Prostock"));
            // Settings for this crib and type; the timeouts are shortened to suit the simulated
            // bus.
            var settings = (LannoNix.Properties.Settings)LannoNix.Properties.Settings.Default.GetCribSettings(Crib, type);
            settings.ComPort = Rig.DriverEnd;
            settings.CommandTimeout = 500;
            settings.SpinTimeout = 5;
            settings.SleepAfterOpen = 100;
            var machine = (IMachine)Activator.CreateInstance(type);
            MachineManager.GlobalManager.AddMachine(machine, Crib);
            // The upper-cased name matches the upper-case DriverEnd link.
            OutboundCommand.InitializePort(settings.ComPort.ToUpper(), settings.CommandTimeout, Crib);
            // Reads the machine's private _helper field by reflection.
            return (ObtabexMachineHelper)type.GetField("_helper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(machine);
        }

        /// <summary>
        /// The row and the request both carry the same quantity.
        /// </summary>
        static TransferRequest Transfer(string item, string toBin, int quantity)
        {
            var row = WORMapperBusinessBase<ValviVik.CribMaster.Data.Transfers>.Create();
            row.ItemNumber = item;
            row.CribBinTo = toBin;
            row.Quantity = quantity;
            var request = TransferRequest.Create(row, TransferFlags.None);
            request.TsfQuantity = quantity;
            return request;
        }

        /// <summary>
        /// When alternateBin is set, the line is received there and not at cribBin.
        /// </summary>
        static ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem Line(string item, string cribBin, int quantity, string alternateBin = null)
        {
            var detail = WORMapperBusinessBase<ValviVik.CribMaster.Data.PODETAIL>.Create();
            detail.Item = item;
            detail.CribBin = cribBin;
            detail.Quantity = quantity;
            var line = ValviVik.CribMaster.BOL.Managers.Receiving.ReceiveOneItem.Create(detail);
            line.AlternateCribBinForReceive = alternateBin;
            return line;
        }

        [Fact]
        public void TransfersOpenEachDestinationBinOnceCarouselByCarouselAndWaitForTheDoor()
        {
            var helper = LoadHelper();
            var done = new List<OpenCommand>();
            var manager = new OpenCommandManager(helper);
            manager.Success += c => { lock (done) done.Add((OpenCommand)c); };

            // The two A-1 transfers to 3-130-10 merge into one opening of quantity 3. 3-130-20,
            // with quantity 0, opens nothing. 3-132-5 runs on the other carousel.
            manager.QueueBins(new[]
            {
                Transfer("B-2", "3-132-5", 1),
                Transfer("A-1", "3-130-10", 2),
                Transfer("A-1", "3-130-10", 1),
                Transfer("A-1", "3-130-20", 0),
            });

            // each carousel has its own thread
            Assert.Equal(new[] { "rotate 130 to 10 ccw", "unlock 130 door at 10" }, bus.History().Where(h => h.Contains(" 130 ")));
            Assert.Equal(new[] { "rotate 132 to 5 cw", "unlock 132 door at 5" }, bus.History().Where(h => h.Contains(" 132 ")));
            // Sorted, because the two carousels may finish in either order.
            Assert.Equal(new[] { "3-130-10 Done 3", "3-132-5 Done 1" },
                done.Select(c => c.CribBin + " " + c.CurrentState + " " + c.GetTotalQuantity()).OrderBy(s => s));
            Assert.Empty(machineErrors);
        }

        [Fact]
        public void ReceiveLinesGoToTheirAlternateBinAndACarouselThatDoesNotAnswerFailsWithItsQueue()
        {
            var helper = LoadHelper();
            var done = new List<OpenCommand>();
            var manager = new OpenCommandManager(helper);
            manager.Success += c => { lock (done) done.Add((OpenCommand)c); };

            // The first line goes to its alternate 3-130-12 and the second to 3-130-10. Zone 140
            // has no module, so 3-140-5 fails and 3-140-6 is cancelled with its queue.
            manager.QueueBins(new[]
            {
                Line("A-1", "3-130-10", 4, "3-130-12"),
                Line("A-1", "3-130-10", 2),
                Line("C-3", "3-140-5", 1),
                Line("C-3", "3-140-6", 1),
            });

            // Close entries are dropped because the door thread's timing decides where they fall.
            Assert.Equal(new[] { "rotate 130 to 12 ccw", "unlock 130 door at 12", "rotate 130 to 10 ccw", "unlock 130 door at 10" },
                bus.History().Where(h => !h.StartsWith("close")));
            Assert.Equal(new[] { "3-130-10 Done 2", "3-130-12 Done 4", "3-140-5 Unsuccessful 1", "3-140-6 UserCancelled 1" },
                done.Select(c => c.CribBin + " " + c.CurrentState + " " + c.GetTotalQuantity()).OrderBy(s => s));
            // Only the first line of each message is compared, and there is one error for the
            // whole zone 140 queue.
            Assert.Equal(new[] { "Location 140 Slot 5 is currently unavailable." }, machineErrors.Select(m => m.Split('\r', '\n')[0]));
        }
    }
}
