using System.Collections.Specialized;
using System.Data.SQLite;
using System.Linq;
using ValviVik.ATR.BOL;
using ValviVik.ATR.BOL.DataIntegrity;
using ValviVik.ATR.BOL.Properties;
using ValviVik.ATR.Hardware;
using Xunit;

namespace ValviVikATRBOL.Tests
{
    /// <summary>The kiosk's sync and tag report on plain data.</summary>
    public class SyncTests
    {
        static void Local(string sql)
        {
            using (var conn = new SQLiteConnection("Data Source=" + LocalDb.File))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A keyword download keeps the local keywords still in use, adds the new one and drops the old one.</summary>
        [Fact]
        public void AKeywordDownloadKeepsTheKeywordsStillInUse()
        {
            Kiosk.Start();
            Kiosk.Suite("INSERT INTO STATION(CribBin, Crib, Item) VALUES (@p0, @p1, @p2)", "1-KW-01", 1, "KW-ITEM");
            Kiosk.Suite("INSERT INTO Keyword(KeywordNo, ObjectType, KeywordValue) VALUES (8502, 0, 'Drill'), (8503, 0, 'Metric')");
            Kiosk.Suite("INSERT INTO LinkedKeyword(LinkedKeywordNo, KeywordNo, KeyName) VALUES (8502, 8502, @p0), (8503, 8503, @p0)", "KW-ITEM");
            Local("DELETE FROM Keyword WHERE KeywordNo BETWEEN 8501 AND 8503");
            Local("INSERT INTO Keyword(KeywordNo, ObjectType, KeywordValue) VALUES (8501, 0, 'Old'), (8503, 0, 'Metric')");
            StringCollection cribs = Settings.Default.MyCribs;
            try
            {
                Settings.Default.MyCribs = new StringCollection { "1" };
                DataDownloader.GetKeywords();
            }
            finally { Settings.Default.MyCribs = cribs; }

            Assert.Equal(0, LocalDb.Count("SELECT COUNT(*) FROM Keyword WHERE KeywordNo = 8501"));
            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM Keyword WHERE KeywordNo = 8502"));
            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM Keyword WHERE KeywordNo = 8503"));
        }

        /// <summary>A harvested tag that no table holds is reported by its number.</summary>
        [Fact]
        public void AnUnknownTagIsReportedByItsNumber()
        {
            Kiosk.Start();
            var result = Queries.GetTagResults(new[] { new RFIDTagInfo("E2008599") }).Single();

            Assert.False(result.ExistsInDatabase);
            Assert.Equal("E2008599", result.Tag);
        }

        /// <summary>Before start-up is done, a returned tag no reader sees is booked by a saved issue transaction.</summary>
        [Fact]
        public void AnUnseenReturnedTagIsBookedAsAnIssueBeforeStartUpIsDone()
        {
            Kiosk.Start();
            Local("DELETE FROM AtrLiteTrans WHERE RFIDNo = 8598");
            var tag = ATRLiteRFID.GlobalManager.LocalRFIDCache.AddNew("E2008598");
            tag.RFIDNo = 8598;
            tag.Status = (short)ValviVik.ATR.Data.LocalRFID.RFIDStatus.Return;
            ATRLiteRFID.GlobalManager.LocalRFIDCache.WriteCache("E2008598", tag);
            var initialized = typeof(ATRLiteManager).GetProperty("Initialized", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            initialized.SetValue(ATRLiteManager.Global, false);
            try { DataSync.MergeHarvestListToLocalRfid(); }
            finally { initialized.SetValue(ATRLiteManager.Global, true); }

            Assert.Equal(1, LocalDb.Count("SELECT COUNT(*) FROM AtrLiteTrans WHERE RFIDNo = 8598 AND Mode = 1"));
        }

        /// <summary>The heartbeat of a kiosk with no client machine reports the missing machine.</summary>
        [Fact]
        public void TheHeartbeatWithoutAClientMachineReportsIt()
        {
            Kiosk.Start();
            string shown = null;
            ATRLiteManager.Global.ErrorMessage = (msg, details, buttons, timeout) => { shown = msg; return System.Windows.Forms.DialogResult.OK; };
            try { DataUploader.CheckInToNetStat(); }
            finally { ATRLiteManager.Global.ErrorMessage = null; }
            Assert.Equal(CommonResources.ATRMessage.No_client_machine_configured, shown);
        }
    }
}
