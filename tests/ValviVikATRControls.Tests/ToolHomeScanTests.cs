using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using StandIns.Identix;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// ToolHomeScan loads IdentixReader.dll by name from the kiosk's folder, finds the
    /// reader (the harvester stand-in at the far end of a socat pty linked as /dev/ttyUSB...)
    /// and harvests; a tool put on the reader is looked up only while the kiosk is connected,
    /// which the licence check (in force here) does not allow, so the kiosk says so instead.
    /// </summary>
    public class ToolHomeScanTests
    {
        [Fact]
        public void AToolPutOnTheReaderIsNotLookedUpByAnUnlicensedKiosk()
        {
            string driverEnd = "/dev/ttyUSBidentix" + Process.GetCurrentProcess().Id;
            string deviceEnd = Path.Combine(Path.GetTempPath(), "identix-" + Process.GetCurrentProcess().Id + "-dev");
            string folder = Environment.CurrentDirectory;
            var socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + driverEnd + " pty,raw,echo=0,link=" + deviceEnd) { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50 && !(File.Exists(driverEnd) && File.Exists(deviceEnd)); i++)
                    Thread.Sleep(100);
                using (var kiosk = new KioskShell())
                using (var harvester = new Harvester(deviceEnd) { Round = 100 })
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    ToolHomeScan.Initialize();
                    harvester.Add("3005fb63ac1f3681ec880468");

                    KioskShell.PumpUntil(() => kiosk.Messages.Contains("Unable to find tool in disconnected mode"));
                    Assert.True(harvester.InventoryRunning);
                    Assert.Contains("Unable to find tool in disconnected mode", kiosk.Messages);
                    Assert.False(ATRLiteManager.Connected);

                    ToolHomeScan.TagReader.StopHarvesting();
                }
            }
            finally
            {
                Environment.CurrentDirectory = folder;
                if (ToolHomeScan.TagReader != null) ToolHomeScan.TagReader.Dispose();
                socat.Kill();
                socat.WaitForExit(2000);
                File.Delete(driverEnd);
                File.Delete(deviceEnd);
            }
        }
    }
}
