using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.ScaleBoard;
using ValviVik.ATR.Data;
using Xunit;

// The ports are shared through static tables and the offsets through static caches: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeighStationMachine.Tests
{
    /// <summary>
    /// A socat pty pair with the scale-board stand-in (boards 0101 and 0102, six channels each, 25 lb
    /// cells) on its device end, and the local database made afresh from the data part's schema.
    /// </summary>
    public sealed class ScaleRig : IDisposable
    {
        public readonly string Port;
        public readonly ScaleBus Bus;
        readonly Process socat;

        public ScaleRig()
        {
            MakeDatabase();
            Port = Path.Combine(Path.GetTempPath(), "scales-" + Process.GetCurrentProcess().Id);
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + Port + "-dev") { UseShellExecute = false });
            for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(Port + "-dev")); i++)
                Thread.Sleep(100);
            Bus = new ScaleBus(Port + "-dev", new Board("0101", 6, "SC0025"), new Board("0102", 6, "SC0025"));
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
            socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(Port);
            File.Delete(Port + "-dev");
        }
    }
}
