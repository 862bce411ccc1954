using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ValviVik.CmAgentImpl;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCmAgentImpl.Tests
{
    public class FtpJobTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Run(string ftpAddress, string file)
        {
            ProcessAgentJob.Create(new AgentJob(ProcessingCodes.CopyFileToFTPLocation) { OverrideFaxNumber = ftpAddress, OverrideEMailAddress = file }).Save();
        }

        /// <summary>
        /// The agent's "copy file to FTP location" job puts the file on the FTP server named by
        /// the job's address (pyftpdlib, Debian's python3-pyftpdlib); a wrong password is the job's error.
        /// </summary>
        [Fact]
        public void FileIsCopiedToTheFtpFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "in"));
            string file = Path.Combine(AgentFolders.DataDir, "po-701.csv");
            File.WriteAllText(file, "PO,Line\r\n701,1\r\n");
            int port = FreePort();
            var info = new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d {1} -u agent -P secret", port, root))
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            using (Process server = Process.Start(info))
            {
                try
                {
                    server.StandardError.ReadLine(); // the server says it is serving
                    string address = string.Format("ftp://agent:{0}@127.0.0.1:{1}/in", "{0}", port);

                    Run(string.Format(address, "secret"), file);
                    Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(root, "in", "po-701.csv")));

                    Exception e = Assert.ThrowsAny<Exception>(() => Run(string.Format(address, "wrong"), file));
                    Assert.Contains("530", e.ToString());
                }
                finally
                {
                    server.Kill();
                }
            }
        }
    }
}
