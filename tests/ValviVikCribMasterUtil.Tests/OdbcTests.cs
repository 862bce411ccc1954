using System;
using System.IO;
using System.Linq;
using ValviVik.CribMaster.Util;
using Xunit;

// This test sets the process's environment (ODBCSYSINI, ODBCINI), which is not safe while other tests run on other
// threads; the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviVikCribMasterUtil.Tests
{
    /// <summary>
    /// On Mono: the ODBC driver list and a DSN's connection string, read through unixODBC (its
    /// installer library mapped in ValviVikCribMasterUtil.dll.config) from an odbcinst.ini and odbc.ini of the test's own.
    /// </summary>
    public class OdbcTests
    {
        [Fact]
        public void DriversAndADsnsConnectionStringComeFromUnixOdbc()
        {
            string dir = Path.Combine(Path.GetTempPath(), "odbc28-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "odbcinst.ini"), "[SQL Server]\nDescription=SQL Server driver\nDriver=/usr/lib/libtdsodbc.so\n");
            File.WriteAllText(Path.Combine(dir, "odbc.ini"), "[Crib28]\nDriver=SQL Server\nServer=127.0.0.1\nDatabase=Crib\n");
            Environment.SetEnvironmentVariable("ODBCSYSINI", dir);
            Environment.SetEnvironmentVariable("ODBCINI", Path.Combine(dir, "odbc.ini"));

            var driver = OdbcEnumerator.GetOdbcDrivers(OdbcDSN.DSNTypeFlag.SQLServer).Single();
            Assert.Equal("SQL Server", driver.Name);
            Assert.Equal("/usr/lib/libtdsodbc.so", driver["Driver"]);
            OdbcDSN dsn = OdbcEnumerator.GetDSN("Crib28");
            Assert.Equal("Data Source=127.0.0.1;Initial Catalog=Crib;Integrated Security=True", dsn.NativeConnectionString);
        }
    }
}
