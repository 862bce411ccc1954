using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Csla;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;
using Xunit;

namespace CribMasterWebService.Tests
{
    /// <summary>
    /// A client whose data portal is remote (App.config) works through the portal server that the
    /// web host stand-in serves; the server's 013 authorizer lets only a registered client through.
    /// </summary>
    public class RemotePortalTests : IDisposable
    {
        // Below the kernel's ephemeral range, so no outgoing connection holds it.
        private const int Port = 27982;
        private static readonly string OutputDir = Path.GetDirectoryName(new Uri(typeof(RemotePortalTests).Assembly.CodeBase).LocalPath);
        private readonly string _site = Path.Combine(Path.GetTempPath(), "cmportal-" + Guid.NewGuid().ToString("N"));
        private readonly Process _host;

        public RemotePortalTests()
        {
            Directory.CreateDirectory(Path.Combine(_site, "bin"));
            Directory.CreateDirectory(Path.Combine(_site, "App_Data"));
            foreach (string file in Directory.GetFiles(Path.Combine(OutputDir, "portal")))
                File.Copy(file, Path.Combine(_site, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(OutputDir, "*.dll").Concat(Directory.GetFiles(OutputDir, "*.dll.config")))
                File.Copy(file, Path.Combine(_site, "bin", Path.GetFileName(file)));
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(_site, "App_Data", "crib.db")))
            {
                connection.Open();
                string sql = File.ReadAllText(Path.Combine(OutputDir, "SQL", "SQLite", "schema.sql")) +
                    "INSERT INTO EMPLOYEE (ID, Name) VALUES ('ADMIN', 'Administrator');" +
                    "INSERT INTO EmployeeSecurityExt (EmployeeID, FunctionID) SELECT 'ADMIN', FunctionId FROM FunctionNames WHERE FunctionGrpName = 'Misc' AND FunctionName = 'Security';" +
                    "INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('ITEM-1', 'Drill'), ('ITEM-2', 'End mill');";
                using (var create = new SQLiteCommand(sql, connection))
                    create.ExecuteNonQuery();
            }
            _host = Process.Start(new ProcessStartInfo("mono", "AspNetHostStandIn.exe " + Port + " \"" + _site + "\"")
            {
                WorkingDirectory = OutputDir,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The host says "Serving" once it listens (a probe connection could meet another socket on the port).
            string line;
            while ((line = _host.StandardOutput.ReadLine()) != null && !line.StartsWith("Serving")) { }
            Assert.NotNull(line);
        }

        public void Dispose()
        {
            _host.Kill();
            _host.WaitForExit();
            ApplicationContext.ClientContext.Clear();
            try { Directory.Delete(_site, true); } catch (IOException) { }
        }

        [Fact]
        public void UnregisteredClientIsRefusedAndARegisteredOneListsTheItems()
        {
            Assert.Equal("Client not authorized", Assert.Throws<DataPortalAccessException>(() => INVENTRY.GetList("")).Message);

            string address = "00:1A:2B:3C:4D:75";
            RegisterDataPortalClient registration = RegisterDataPortalClient.NewRegistration("ADMIN", address).Save();
            ApplicationContext.ClientContext["RDC"] = registration.Token;
            ApplicationContext.ClientContext["RDCA"] = address;

            Assert.Equal(new[] { "ITEM-1", "ITEM-2" }, INVENTRY.GetList("", "ItemNumber").Select(i => i.ItemNumber));
        }
    }
}
