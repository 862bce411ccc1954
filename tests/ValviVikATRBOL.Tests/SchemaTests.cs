using System.Data.SQLite;
using System.IO;
using ValviVik.ATR.BOL;
using Wilson.ORMapper;
using Xunit;

// Settings.Default and the one SQLite file are shared: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikATRBOL.Tests
{
    /// <summary>The local SQLite file the test config names ("Data Source=atr-bol-tests.db").</summary>
    internal static class LocalDb
    {
        public static readonly string File = Path.GetFullPath("atr-bol-tests.db");

        public static void Delete()
        {
            SQLiteConnection.ClearAllPools();
            if (System.IO.File.Exists(File))
                System.IO.File.Delete(File);
        }

        public static long Count(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + File))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                    return (long)cmd.ExecuteScalar();
            }
        }
    }

    /// <summary>At start-up the kiosk checks its local schema and creates what is missing.</summary>
    public class SchemaTests
    {
        [Fact]
        public void CheckSchema_CreatesMissingTablesOnceAndReportsIt()
        {
            Assert.Equal(Provider.SQLite, ATRSchemaManager.GetLocalProvider());
            LocalDb.Delete();

            bool updated;
            ATRSchemaManager.CheckSchema(out updated);
            Assert.True(updated);
            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name='AtrLiteTrans'"));

            ATRSchemaManager.CheckSchema(out updated);
            Assert.False(updated);
        }
    }
}
