/*
 * Builds the rig the scale locker tests share. First the local SQLite database is deleted and
 * rebuilt from the schema embedded in the data assembly. Then three socat pty pairs are made, with
 * the scale bus and relay board objects answering on the -dev end of the first two. The other end
 * of each pair is the port name the tests hand to the machine settings. WaitFor lets tests poll
 * for hardware activity, and Dispose closes the boards, kills socat and removes the links.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.CABoard;
using StandIns.ScaleBoard;
using ValviVik.ATR.Data;
using Xunit;

// Ports, boards and the machine manager are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScaleLockerMachine.Tests
{
    /// <summary>
    /// Three socat pty pairs: the scale boards (0101, 0102 as the locker probes them, and 0001 that the
    /// bench reads), the multi-open relay board and the door switch line; the local database made afresh.
    /// </summary>
    public sealed class LockerRig : IDisposable
    {
        public readonly string ScalePort, LockPort, SwitchPort;
        public readonly ScaleBus Scales;
        public readonly RelayBoard Locks;
        /// <summary>
        /// Each socat process and every link path it made are kept so that Dispose can kill and
        /// delete them.
        /// </summary>
        readonly List<Process> socats = new List<Process>();
        readonly List<string> links = new List<string>();

        public LockerRig()
        {
            MakeDatabase();
            string stem = Path.Combine(Path.GetTempPath(), "locker-" + Process.GetCurrentProcess().Id);
            ScalePort = Pair(stem + "-scales");
            LockPort = Pair(stem + "-locks");
            SwitchPort = Pair(stem + "-switch");
            // One scale bus answers as all three boards on a single line.
            Scales = new ScaleBus(ScalePort + "-dev", new Board("0101", 6, "SC0025"), new Board("0102", 6, "SC0025"), new Board("0001", 2, "SC0025"));
            Locks = new RelayBoard(LockPort + "-dev", BoardModel.ProXR);
        }

        string Pair(string stem)
        {
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + stem + " pty,raw,echo=0,link=" + stem + "-dev") { UseShellExecute = false }));
            // Polls up to 50 times at 100 ms for both links, then carries on regardless.
            for (int i = 0; i < 50 && !(File.Exists(stem) && File.Exists(stem + "-dev")); i++)
                Thread.Sleep(100);
            links.Add(stem);
            links.Add(stem + "-dev");
            return stem;
        }

        static void MakeDatabase()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ATR"].ConnectionString;
            // The file path comes from the Data Source of the "ATR" connection string, made
            // absolute.
            string path = Path.GetFullPath(new SQLiteConnectionStringBuilder(connectionString).DataSource);
            // Deleting the file makes each rig start from an empty database with the current
            // schema.
            if (File.Exists(path))
                File.Delete(path);
            string schema;
            using (Stream stream = typeof(DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // The whole schema script goes in as one command.
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            // The kiosk has its local entities registered under "ATR" (by their first use) before the scales run.
            Csla.WORMapper.Cfg.RegisterMappingAssembly("ATR", typeof(DataManager).Assembly);
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Up to 60 checks 50 ms apart, about 3 seconds. It returns either way, so callers make
            // their assertions afterwards.
            for (int i = 0; i < 60 && !condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            // The board objects close while their pty ends still exist. The links are deleted
            // after socat has exited or its 2 second wait has run out.
            Scales.Dispose();
            Locks.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in links)
                File.Delete(link);
        }
    }
}
