using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CMGateApp;
using ValviVik.CribMaster.MGateService;
using Xunit;

namespace CMGateService.Tests
{
    /// <summary>The tray program's gate window, fed by the gate-service client over the control channel.</summary>
    public class GateAppJobTests : IClassFixture<ServiceRig>
    {
        readonly ServiceRig rig;

        public GateAppJobTests(ServiceRig rig) { this.rig = rig; }

        [Fact]
        public void GateWindowShowsTheGatesThatTheServiceRuns()
        {
            string reader = rig.Pair("app-rdr"), relay = rig.Pair("app-rly");
            Directory.CreateDirectory(Path.GetDirectoryName(ServiceRig.GateFile));
            File.WriteAllText(ServiceRig.GateFile, string.Format("Dock,7,{0},{1},NCD\r\n", reader, relay));
            ServiceRig.UseFreePorts();
            rig.StartService();

            string info = ClientServices.Client.GetClientInfo();
            Assert.StartsWith("CribMaster MGate service running!", info);
            Assert.Contains("Gate Dock : Crib 7 Status:", info);

            using (var form = new CMGateMainForm())
            {
                // The window loads the gates once the service control manager reports the service running
                // (Windows only); here the load is called as that branch calls it.
                typeof(CMGateMainForm).GetMethod("LoadGateObjects", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);

                var grid = (DevExpress.XtraGrid.GridControl)Field(form, "MGateObjects");
                var gate = Assert.Single((List<MainFormGateObject>)grid.DataSource);
                Assert.Equal(new[] { "Dock", "7", reader, relay, "NCD" }, new[] { gate.GateName, gate.GateCrib, gate.ReaderCOM, gate.LockCOM, gate.RelayProtocol });
                Assert.Equal("Loaded 1 gates...", ((ToolStripStatusLabel)Field(form, "mainStatus")).Text);
            }
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }
}
