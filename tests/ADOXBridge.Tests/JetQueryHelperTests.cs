using System;
using System.IO;
using System.Linq;
using ADOXBridge;
using Xunit;

namespace ADOXBridge.Tests
{
    public class JetQueryHelperTests
    {
        /// <summary>The views kept in the database file, as a new catalog on it reads them.</summary>
        private static string[] ViewsIn(string connection)
        {
            var conn = new ADODB.Connection();
            conn.Open(connection, "", "", 0);
            var catalog = new ADOX.Catalog { ActiveConnection = conn };
            return catalog.Views.Cast<ADOX.View>().Select(v => v.Name + ": " + ((ADODB.Command)v.Command).CommandText).ToArray();
        }

        /// <summary>A view is created in the database file, and created again under its name (in any case) replaces it.</summary>
        [Fact]
        public void CreateView_AddsTheView_AndReplacesOneOfTheSameName()
        {
            string file = Path.GetTempFileName();
            string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
            try
            {
                JetQueryHelper.CreateView(connection, "vOpenPO", "SELECT * FROM PO WHERE POStatusNo = 1");
                JetQueryHelper.CreateView(connection, "vBins", "SELECT CribBin FROM STATION");
                JetQueryHelper.CreateView(connection, "VOPENPO", "SELECT * FROM PO WHERE POStatusNo IN (1, 2)");

                Assert.Equal(new[] { "vBins: SELECT CribBin FROM STATION", "VOPENPO: SELECT * FROM PO WHERE POStatusNo IN (1, 2)" }, ViewsIn(connection));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
