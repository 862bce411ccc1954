using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Csla.WORMapper;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using ValviVik.ATR.BOL;

namespace ValviVikATRBOL.Tests
{
    /// <summary>
    /// The kiosk manager started once as 004 starts it (no crib set, so no machines), with a suite database
    /// (key Base) made from the data part's schema, and the kiosk's log lines kept in memory.
    /// </summary>
    internal static class Kiosk
    {
        public static readonly string SuiteFile = Path.Combine(Path.GetTempPath(), "atr-bol-suite-" + Guid.NewGuid().ToString("N") + ".db");
        public static readonly MemoryAppender Log = new MemoryAppender();
        static readonly Lazy<bool> started = new Lazy<bool>(() =>
        {
            using (var connection = new SQLiteConnection("Data Source=" + SuiteFile))
            {
                connection.Open();
                using (var create = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "SQLite", "schema.sql")), connection))
                    create.ExecuteNonQuery();
            }
            Cfg.MissingDatabaseKey += (sender, args) =>
            {
                if (args.DatabaseKey == "Base")
                {
                    args.Connectionstring = "Data Source=" + SuiteFile;
                    args.ProviderName = "System.Data.SQLite";
                    args.Handled = true;
                }
            };
            ValviVik.CribMaster.Data.GlobalSettings.GetSchemaCategory();
            var root = ((Hierarchy)LogManager.GetRepository()).Root;
            root.Level = log4net.Core.Level.All;
            root.AddAppender(Log);
            LogManager.GetRepository().Configured = true;
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            // the kiosk's screens hand over their light bars (006 UIController); here there are none
            ATRLiteRFID.GetLightBars = () => new ValviVik.ATR.MachineManagement.Hardware.ILightBar[0];
            ATRLiteManager.Global.Initialize();
            return true;
        });

        public static void Start()
        {
            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            _ = started.Value;
        }

        public static void Suite(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection("Data Source=" + SuiteFile))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    command.ExecuteNonQuery();
                }
            }
        }

        public static bool Logged(string text)
        {
            return Log.GetEvents().Any(e => e.RenderedMessage.Contains(text));
        }
    }
}
