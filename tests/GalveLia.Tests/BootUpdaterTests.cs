using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using VelneTor;
using Xunit;

namespace GalveLia.Tests
{
    public class BootUpdaterTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "galvelia-boot-" + Guid.NewGuid().ToString("N"));

        public BootUpdaterTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "PATCH"));
            File.Copy(typeof(ApplicationSync).Assembly.Location, Path.Combine(dir, "Tool-boot.exe"));
            File.WriteAllText(Path.Combine(dir, "Tool.exe"), "old");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        void Script(string name, string body)
        {
            var path = Path.Combine(dir, "Update", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        Process Boot(string waitFor)
        {
            var p = Process.Start(new ProcessStartInfo("mono", "Tool-boot.exe " + waitFor)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            p.StandardInput.Close();
            p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(20000));
            return p;
        }

        static string WaitForFile(string path)
        {
            for (int i = 0; i < 100 && !File.Exists(path); i++) Thread.Sleep(50);
            Thread.Sleep(100);
            return File.ReadAllText(path);
        }

        [Fact]
        public void BooterWaitsForTheAppCopiesTheUpdateRunsEachPatchOnceAndRestartsTheApp()
        {
            // As under Mono: the app's process has another name; its command line runs <name>.exe.
            var waiterName = "glw" + Process.GetCurrentProcess().Id;
            File.WriteAllText(Path.Combine(dir, waiterName + ".exe"), "sleep 2\n");
            var app = Process.Start("sh", Path.Combine(dir, waiterName + ".exe"));
            Script("Tool.exe", "echo started >> started.txt");
            Script(Path.Combine("PATCH", "p1.exe"), "echo p1 >> ran.txt");
            Script(Path.Combine("PATCH", "p2_BAT.txt"), "echo p2 >> ran.txt");
            Script(Path.Combine("PATCH", "readme.txt"), "echo readme >> ran.txt");

            Boot(waiterName);

            Assert.True(app.HasExited);
            Assert.Equal("started\n", WaitForFile(Path.Combine(dir, "started.txt")));
            Assert.Equal("p1\np2\n", File.ReadAllText(Path.Combine(dir, "ran.txt")));
            Assert.False(Directory.Exists(Path.Combine(dir, "Update")));

            Directory.CreateDirectory(Path.Combine(dir, "Update"));
            Boot("none");

            Assert.Equal("p1\np2\n", File.ReadAllText(Path.Combine(dir, "ran.txt")));
            var log = File.ReadAllLines(Path.Combine(dir, "PATCH", "PATCH.LOG"));
            Assert.Equal(2, log.Length);
            Assert.StartsWith("p1.exe,", log[0]);
            Assert.StartsWith("p2.BAT,", log[1]);
        }
    }
}
