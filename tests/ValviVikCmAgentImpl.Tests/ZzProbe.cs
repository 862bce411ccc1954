using System;
using System.IO;
using System.Reflection;
using System.Threading;
using ValviVik.CmAgentImpl;
using ValviVik.CribMaster.Data.Util;
using Xunit;
using Xunit.Abstractions;

namespace ValviVikCmAgentImpl.Tests
{
    public class ZzProbe
    {
        private readonly ITestOutputHelper _o;
        public ZzProbe(ITestOutputHelper o) { _o = o; }
        void P(string s) { _o.WriteLine(s + " current=" + (System.Transactions.Transaction.Current == null ? "null" : System.Transactions.Transaction.Current.TransactionInformation.LocalIdentifier)); }
        [Fact]
        public void Probe()
        {
            P("start");
            TestDatabase.EnsureCreated();
            P("created");
            _o.WriteLine("direct init=" + InitDatabaseCommand.Execute());
            P("init");
            var a = new Agent(false);
            typeof(Agent).GetMethod("InitializeBarCodeMappings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a, null);
            P("barcodes");
            var t = typeof(Agent).Assembly.GetType("ValviVik.CmAgentImpl.LogPipeServer");
            var ps = Activator.CreateInstance(t, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { "CMAGENT", 8000 }, null);
            t.GetMethod("Start").Invoke(ps, null);
            P("pipe");
            try { GlobalSettingsCache.Write("IPC", "ConnectionName", "CMAGENT"); P("written"); }
            catch (Exception e) { P("write failed " + e.Message); }
            t.GetMethod("Abort").Invoke(ps, null);
        }
    }
}
