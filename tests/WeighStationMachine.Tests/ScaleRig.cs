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

// The ports are shared through static tables and the offsets through static caches: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeighStationMachine.Tests
{
    /// <summary>
    /// Socat pty pairs: the scale-board stand-in (boards 0101 and 0102, six channels each, 25 lb cells), the
    /// two-relay door lock board and the door switch (its carrier-detect line, which the pty shim answers from
    /// /tmp/ptyserial-ptsN.lines) on their device ends; the local database made afresh from the data part's schema.
    /// </summary>
    public sealed class ScaleRig : IDisposable
    {
        static int rigs;
        public readonly string Port, LockPort, SwitchPort;
        public readonly ScaleBus Bus;
        public readonly RelayBoard Lock;
        readonly string linesFile;
        readonly List<Process> socats = new List<Process>();

        public ScaleRig()
        {
            MakeDatabase();
            // A rig of its own per test class: the driver keeps its ports open by name.
            string stem = Path.Combine(Path.GetTempPath(), "scales-" + Process.GetCurrentProcess().Id + "-" + ++rigs);
            Port = Pair(stem);
            LockPort = Pair(stem + "-lock");
            SwitchPort = Pair(stem + "-switch");
            Bus = new ScaleBus(Port + "-dev", new Board("0101", 6, "SC0025"), new Board("0102", 6, "SC0025"));
            Lock = new RelayBoard(LockPort + "-dev", BoardModel.TwoRelay);
            var readlink = Process.Start(new ProcessStartInfo("readlink", "-f " + SwitchPort) { UseShellExecute = false, RedirectStandardOutput = true });
            linesFile = "/tmp/ptyserial-pts" + readlink.StandardOutput.ReadToEnd().Trim().Substring("/dev/pts/".Length) + ".lines";
            Door(open: false);
        }

        /// <summary>The door switch is normally closed: carrier detect present while the door is shut.</summary>
        public void Door(bool open)
        {
            File.WriteAllText(linesFile, open ? "0" : "64");
        }

        string Pair(string link)
        {
            socats.Add(Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + "-dev") { UseShellExecute = false }));
            for (int i = 0; i < 50 && !(File.Exists(link) && File.Exists(link + "-dev")); i++)
                Thread.Sleep(100);
            return link;
        }

        static void MakeDatabase()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ATR"].ConnectionString;
            string path = Path.GetFullPath(new SQLiteConnectionStringBuilder(connectionString).DataSource);
            if (File.Exists(path))
                File.Delete(path);
            string schema;
            using (Stream stream = typeof(DataManager).Assembly.GetManifestResourceStream("ValviVik.ATR.Data.Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
                schema = reader.ReadToEnd();
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var create = new SQLiteCommand(schema, connection))
                    create.ExecuteNonQuery();
            }
            // The kiosk has its local entities registered under "ATR" (by their first use) before the scales run.
            Csla.WORMapper.Cfg.RegisterMappingAssembly("ATR", typeof(DataManager).Assembly);
        }

        public void Dispose()
        {
            Bus.Dispose();
            Lock.Dispose();
            foreach (var socat in socats)
            {
                socat.Kill();
                socat.WaitForExit(2000);
            }
            foreach (string link in new[] { Port, LockPort, SwitchPort })
            {
                File.Delete(link);
                File.Delete(link + "-dev");
            }
            File.Delete(linesFile);
        }
    }
}
