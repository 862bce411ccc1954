using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Csla.WORMapper;
using ValviVik.CmAgentImpl;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.Crystal.Interface;
using Xunit;

namespace ValviVikCmAgentImpl.Tests
{
    public class AgentJobTests
    {
        private static void Run(AgentJob job)
        {
            ProcessAgentJob.Create(job).Save();
        }

        /// <summary>
        /// A CSV file dropped for the agent is imported by the rule file named like it
        /// (Imports\Crib.Rul for Crib-anything.csv): new keys are inserted, known keys updated; a
        /// file without a rule file imports nothing.
        /// </summary>
        [Fact]
        public void CsvImportFollowsItsRuleFile()
        {
            string dataDir = AgentFolders.DataDir;
            File.WriteAllText(Path.Combine(dataDir, "Imports", "Crib.Rul"), "; cribs\r\nTable=Crib\r\nColumns=Crib,Name\r\nKey=Crib\r\nHeader=1\r\n");
            TestDatabase.Execute("INSERT INTO Crib (Crib, Name) VALUES (301, 'Old name')");
            string csv = Path.Combine(dataDir, "Crib-week1.csv");
            File.WriteAllText(csv, "Crib,Name\r\n301,Tool room\r\n302,\"Stores, east\"\r\n");

            Run(new AgentJob(ProcessingCodes.ImportFile) { StringParam = csv });

            Assert.Equal("Tool room", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 301"));
            Assert.Equal("Stores, east", TestDatabase.Scalar("SELECT Name FROM Crib WHERE Crib = 302"));

            string orphan = Path.Combine(dataDir, "Nothing-1.csv");
            File.WriteAllText(orphan, "303,Never\r\n");
            Run(new AgentJob(ProcessingCodes.ImportFile) { StringParam = orphan });
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM Crib WHERE Crib = 303"));
        }

        /// <summary>
        /// With more sites than the licence allows (an unlicensed agent allows none) a batch
        /// file is refused before it is read.
        /// </summary>
        [Fact]
        public void BatchImportIsRefusedOverTheSiteLicence()
        {
            string dataDir = AgentFolders.DataDir;
            TestDatabase.Execute("INSERT OR IGNORE INTO SiteProfile (SiteID, SiteDescription) VALUES ('DEFAULT', 'Main')");
            string bch = Path.Combine(dataDir, "CMBatch-1.bch");
            File.WriteAllText(bch, "1\t01/02/2026 10:00:00\tE1\tCOUNT\tI01-A1\tQ5\r\n");

            Exception e = Assert.ThrowsAny<Exception>(() => Run(new AgentJob(ProcessingCodes.ImportBatchFile) { StringParam = bch }));
            while (e.InnerException != null && !(e is AgentException))
                e = e.InnerException;
            Assert.Contains("license violation", e.Message);
        }

        /// <summary>A plain mail job goes out over SMTP to its address, copy and subject.</summary>
        [Fact]
        public void PlainMailIsSentOverSmtp()
        {
            TestDatabase.EnsureCreated();
            using (var smtp = new SmtpSink())
            {
                GlobalSettingsCache.Write("EMail", "SMTPServer", "127.0.0.1");
                GlobalSettingsCache.Write("EMail", "SMTPPort", smtp.Port);
                var job = new AgentJob(ProcessingCodes.ServerPlainEMail);
                job.PersistantJob1.TheReportRequest = new CmReportRequest
                {
                    EMailAddress = "buyer@example.test",
                    EMailCC = "boss@example.test",
                    Subject = "Stock report",
                    Message = "All bins counted",
                };

                Run(job);

                Assert.True(smtp.WaitForMessage(TimeSpan.FromSeconds(10)));
                Assert.Contains("buyer@example.test", smtp.Recipients.ToString());
                Assert.Contains("boss@example.test", smtp.Recipients.ToString());
                Assert.Contains("Subject: Stock report", smtp.Data);
                Assert.Contains("All bins counted", smtp.Data);
            }
        }

        /// <summary>A request-notifications job on a stored record with no notifications deletes that record.</summary>
        [Fact]
        public void RequestNotificationsJobWorksOffItsRecord()
        {
            TestDatabase.Execute("INSERT INTO BinaryImage (BinaryImageNo, ImageSourceType, EmployeeID) VALUES (701, @p0, 'E1')", (int)BinaryImage.ImageSourceTypes.NotificationRequest);
            var job = new AgentJob(ProcessingCodes.ProcessRequestNotifications);
            job.PersistantJob1.BiNo = 701;

            Run(job);

            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM BinaryImage WHERE BinaryImageNo = 701"));
        }

        /// <summary>
        /// The daily transfer check removes purchasing transfers whose PO line was received
        /// or is gone, and keeps those of open lines and ordinary transfers.
        /// </summary>
        [Fact]
        public void DailyCheckDropsTransfersOfFinishedPOLines()
        {
            TestDatabase.Execute("INSERT INTO PODETAIL (ID, PONumber, Item, Quantity, Received) VALUES (501, 50, 'I1', 0, @p0), (502, 50, 'I2', 4, NULL)", DateTime.Now);
            TestDatabase.Execute("INSERT INTO Transfers (Counter, ItemNumber, Quantity, PODetailID) VALUES (601, 'I1', 1, 501), (602, 'I2', 4, 502), (603, 'I3', 2, 599), (604, 'I4', 1, NULL)");

            DailyAgentTask.VerifyExistingSystemTransfers(null);

            var left = Enumerable.Range(601, 4).Where(c => (long)TestDatabase.Scalar("SELECT COUNT(*) FROM Transfers WHERE Counter = @p0", c) == 1).ToArray();
            Assert.Equal(new[] { 602, 604 }, left);
        }

        /// <summary>
        /// A server job saved for the agent is a PJB BinaryImage row that reads back as
        /// the same job (what the agent and CmAgentPrint do with it).
        /// </summary>
        [Fact]
        public void SavedJobReadsBackFromItsImageRow()
        {
            TestDatabase.EnsureCreated();
            var request = new CmReportRequest(77, PrintCode.ServerEMail) { EMailAddress = "vendor@example.test", AgentDescription = "Send PO 77" };
            PersistantJob job = PersistantJob.Create(ProcessingCodes.ServerSendEmail);
            job.TheReportRequest = request;
            job.Save();

            BinaryImage row = WORMapperBusinessBase<BinaryImage>.GetFirst("ImageSourceType = {0} AND ImageDescription = {1}", string.Empty,
                (int)SingleImageSources.CmrpJ01Assembled, "Send PO 77");
            Assert.Equal("PJB", row.FileExt);
            PersistantJob loaded = PersistantJob.LoadPersistantJobStream(new MemoryStream(row.ImageData));
            Assert.Equal(ProcessingCodes.ServerSendEmail, loaded.Job);
            Assert.Equal(new[] { 77 }, loaded.TheReportRequest.PONumbers);
            Assert.Equal("vendor@example.test", loaded.TheReportRequest.EMailAddress);

            Assert.Null(PersistantJob.LoadPersistantJobStream(new MemoryStream(new byte[] { 1, 2, 3 })));
        }

        /// <summary>
        /// The console start runs the agent's timers (the fill at once, the first
        /// assignment after about six seconds); its database check becomes ready, but with no
        /// licence it takes no job: a file dropped in its Update folder stays there and is not
        /// imported. Its start copies its config to CmAgentPrint's.
        /// </summary>
        [Fact]
        public void ConsoleStartTakesNoJobWithoutLicence()
        {
            string dataDir = AgentFolders.DataDir;
            File.WriteAllText(Path.Combine(dataDir, "Imports", "Crib.Rul"), "Table=Crib\r\nColumns=Crib,Name\r\nKey=Crib\r\n");
            string dropped = Path.Combine(Agent.UpdateDir, "Crib-drop.csv");
            File.WriteAllText(dropped, "401,Dropped\r\n");
            FieldInfo licenceGood = typeof(Agent).GetField("_licenseCodeIsGood", BindingFlags.NonPublic | BindingFlags.Static);
            FieldInfo databaseGood = typeof(Agent).GetField("_databaseIsGoodToGo", BindingFlags.NonPublic | BindingFlags.Static);

            string printConfig = AgentItems.CmAgentPrintExe + ".config";
            string agentConfig = Path.Combine(Path.GetDirectoryName(printConfig), "CmAgent.exe.config");
            if (!File.Exists(agentConfig))
                File.WriteAllText(agentConfig, "<configuration/>");
            File.Delete(printConfig);
            var service = new CmAgent.CmAgentClass();
            service.StartInteractive(new string[0]);
            try
            {
                Assert.True(Agent.KeepWorking);
                Thread.Sleep(8000);
                Assert.True((bool)databaseGood.GetValue(null));
                Assert.False((bool)licenceGood.GetValue(null));
                Assert.True(File.Exists(dropped));
                Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM Crib WHERE Crib = 401"));
                // The next fill (30 s on) hands CmAgentPrint the agent's config beside it.
                for (int i = 0; i < 40 && !File.Exists(printConfig); i++)
                    Thread.Sleep(1000);
                Assert.Equal(File.ReadAllText(printConfig), File.ReadAllText(agentConfig));
            }
            finally
            {
                service.StopInteractive();
            }
            Assert.False(Agent.KeepWorking);
        }
    }
}
