/*
 * Runs TalleNor.Run end to end against a live BriraDex reader server and a ReaderStandIn that
 * connects to it, then checks the CSV it writes. TestEndpoints supplies free loopback ports and a
 * per-run settings folder that every test class shares. The test works in a fresh temp directory.
 * Whatever the outcome, it restores the working directory, stops the reader and the server, and
 * deletes its folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BriraDexSettings = BriraDex.BriraDexSettings;
using MultiPlexerState = BriraDex.MultiPlexerState;
using TalleNor.Protocol;
using TalvemexReader;
using Xunit;

namespace TalleNor.Tests
{
    /// <summary>
    /// Reader server endpoints for this test run. TalleNor's static constructor starts its ZeroMQ
    /// client from the environment, so every test class touches these before it calls TalleNor.
    /// </summary>
    static class TestEndpoints
    {
        /// <summary>
        /// Each of the four ports comes from its own FreePort probe. The status intermediate URL is
        /// in-process and needs no port.
        /// </summary>
        public static readonly BriraDexSettings Settings = new BriraDexSettings
        {
            listen_address = "127.0.0.1",
            listen_port = FreePort(),
            zmq_tags_url = "tcp://127.0.0.1:" + FreePort(),
            zmq_status_url = "tcp://127.0.0.1:" + FreePort(),
            zmq_command_url = "tcp://127.0.0.1:" + FreePort(),
            zmq_status_intermiedate_url = "inproc://tallenor-status",
            settings_path = Path.Combine(Path.GetTempPath(), "tallenor-settings-" + Guid.NewGuid().ToString("N"))
        };

        static TestEndpoints()
        {
            Environment.SetEnvironmentVariable("TALLENOR_STATUS_URL", Settings.zmq_status_url);
            Environment.SetEnvironmentVariable("TALLENOR_COMMAND_URL", Settings.zmq_command_url);
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused loopback port. The listener is stopped at
        /// once so that the server can take the port.
        /// </summary>
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    public class TuningRunTests
    {
        static InventorySettings Inventory(int y, int attempt)
        {
            return new InventorySettings
            {
                Name = "SS=14 Power=130 X=0 Y=" + y + " Q=7->10->15",
                Attempt = attempt,
                power_level = 130,
                multiplexer_states = new[] { new MultiPlexerState { inventory_period = 300, switch_state = 14, args = new[] { 130 } } }
            };
        }

        [Fact]
        public void RunDrivesEachInventoryThroughTheReaderServerAndWritesOneCsvRowPerRun()
        {
            // An empty NLog configuration has no rules, so nothing is logged during the test.
            NLog.LogManager.Configuration = new NLog.Config.LoggingConfiguration();
            var settings = TestEndpoints.Settings;
            var server = new BriraDex.BriraDex();
            server.loadSettings(settings);
            server.Start();
            var reader = new ReaderStandIn("127.0.0.1", settings.listen_port, 4242, new[] { "3008000000000000000000a1", "3008000000000000000000a2", "3008000000000000000000a3" }, 100);
            new Thread(reader.Run) { IsBackground = true }.Start();
            string dir = Path.Combine(Path.GetTempPath(), "tallenor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string cwd = Environment.CurrentDirectory;
            try
            {
                // Run writes its CSV into the current directory and returns only the file name,
                // which is why the file is read from dir below.
                Environment.CurrentDirectory = dir;

                // Two inventories with attempts 1 and 2, the label Chan and 7, and read
                // checkpoints at 50 ms and 1000 ms. These become the header columns and the file
                // name suffix.
                string csv = TalleNor.Run(new List<InventorySettings> { Inventory(80, 1), Inventory(81, 2) }, "Chan", "7", new[] { 50, 1000 });

                Assert.Equal(4242, TalleNor.ReaderId);
                Assert.EndsWith("-4242-chan7.csv", csv);
                var lines = File.ReadAllLines(Path.Combine(dir, csv));
                Assert.Equal("inventory,attempt,status1,status2,reads_at_50ms,reads_at_1000ms", lines[0]);
                Assert.Equal(3, lines.Length);
                Assert.Contains("\"SS=14 Power=130 X=0 Y=80 Q=7->10->15\",1,0,-1,3,3", lines);
                Assert.Contains("\"SS=14 Power=130 X=0 Y=81 Q=7->10->15\",2,0,-1,3,3", lines);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                reader.Stop();
                server.Stop();
                Directory.Delete(dir, true);
                if (Directory.Exists(settings.settings_path))
                    Directory.Delete(settings.settings_path, true);
            }
        }
    }
}
