using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// The console program's install and remove switches: arguments after -INSTALL or -REMOVE
    /// are only taken with -SERVICE; otherwise the usage is shown and nothing is installed.
    /// </summary>
    public class ConsoleTests
    {
        private static string Run(string arguments)
        {
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ConsoleTests).Assembly.CodeBase).LocalPath), "CMMobileConsole.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                return output;
            }
        }

        [Fact]
        public void StrayInstallArgumentsShowTheUsage()
        {
            string output = Run("-install extra");
            Assert.Contains("CMMobileConsole {-install | -remove} [-service servicename]", output);
            Assert.DoesNotContain("installed", output);

            Assert.Contains("USAGE:", Run("-remove extra"));
        }
    }
}
