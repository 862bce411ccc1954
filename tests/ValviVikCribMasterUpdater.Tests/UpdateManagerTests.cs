using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Updater;
using ValviVik.CribMaster.Util;
using Xunit;

namespace ValviVikCribMasterUpdater.Tests
{
    // The updater keeps its downloads beside its assembly, so the tests share one folder and run one by one.
    public class UpdateManagerTests
    {
        private static readonly Version Installed = new Version(9, 1, 0, 0);
        private static readonly string UpdatesPath =
            Path.Combine(Path.GetDirectoryName(typeof(UpdateManager).Assembly.Location), "updates");

        public UpdateManagerTests()
        {
            if (Directory.Exists(UpdatesPath))
                Directory.Delete(UpdatesPath, true);
        }

        private static byte[] Bytes(string s)
        {
            return Encoding.ASCII.GetBytes(s);
        }

        /// <summary>Waits for an updater event, pumping the UI thread's messages meanwhile.</summary>
        private static bool WaitFor(ManualResetEvent done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done.WaitOne(50))
                    return true;
            }
            return false;
        }

        [Fact]
        public void DownloadsGunzipsAndHandsTheUpdatesToTheInstaller()
        {
            using (var server = new UpdateServer())
            {
                server.Add("CM910-05", "9.1.0.5", new DateTime(2026, 1, 5), "old.msp", Bytes("old patch"));
                server.Add("CM911", "9.1.1.0", new DateTime(2026, 1, 10), "setup.exe", Bytes("installer bytes"));
                server.Add("CM912", "9.1.2.0", new DateTime(2026, 2, 20), "patch.msp", Bytes("patch bytes patch bytes"),
                           gzip: true, extra: "Replaces=CM910-05\nBugFix1=fixes the issue screen");
                var updater = new UpdateManager();
                Assert.True(updater.SetDownloadURL("9.1", server.BaseUri, Installed, new DateTime(2026, 12, 31)));

                List<SoftwareUpdateInfo> available = updater.ListAvailableUpdates();
                Assert.Equal(new[] { "CM910-05", "CM911", "CM912" }, available.Select(u => u.UpdateID));
                SoftwareUpdateInfo patch = available[2];
                Assert.Equal("9.1.2.0", patch.Version);
                Assert.Equal(new DateTime(2026, 2, 20), patch.ReleaseDate);
                Assert.Equal(new Uri(server.BaseUri, "files/patch.msp.gz"), patch.DownloadURL);
                Assert.Equal(new[] { "CM910-05" }, patch.Replaces);
                Assert.Equal(new[] { "fixes the issue screen" }, patch.BugFixes);

                int downloaded = int.MinValue, applied = int.MinValue;
                var downloadDone = new ManualResetEvent(false);
                var applyDone = new ManualResetEvent(false);
                updater.DownloadUpdatesComplete += (s, e) => { downloaded = e.ReturnCode; downloadDone.Set(); };
                updater.ApplyingUpdatesComplete += (s, e) => { applied = e.ReturnCode; applyDone.Set(); };
                updater.DownloadAndApplyAllUpdates();

                Assert.True(WaitFor(downloadDone, 30));
                Assert.Equal(0, downloaded);
                Assert.Equal("installer bytes", File.ReadAllText(Path.Combine(UpdatesPath, "9.1", "CM911", "setup.exe")));
                Assert.Equal("patch bytes patch bytes", File.ReadAllText(Path.Combine(UpdatesPath, "9.1", "CM912", "patch.msp")));
                // the replaced update is not fetched
                Assert.False(Directory.Exists(Path.Combine(UpdatesPath, "9.1", "CM910-05")));
                Assert.DoesNotContain("/files/old.msp", server.Requests);

                // the installers are started next; neither runs here, and the updater reports that they failed
                Assert.True(WaitFor(applyDone, 30));
                Assert.Equal(-1, applied);
            }
        }

        [Fact]
        public void UpdatesReleasedAfterTheLicenceExpiryAreFilteredOut()
        {
            using (var server = new UpdateServer())
            {
                server.Add("CM911", "9.1.1.0", new DateTime(2026, 3, 15), "a.msp", Bytes("a"));
                server.Add("CM912", "9.1.2.0", new DateTime(2026, 9, 15), "b.msp", Bytes("b"));

                var updater = new UpdateManager();
                updater.SetDownloadURL("9.1", server.BaseUri, Installed, new DateTime(2026, 6, 30));
                Assert.Equal(new[] { "CM911" }, updater.ListAvailableUpdates().Select(u => u.UpdateID));

                // the expiry the licence stand-in reads when no key is found leaves no update at all
                DateTime expiry;
                using (var key = new KeyStoneEx(string.Empty, string.Empty))
                    expiry = key.Expiration;
                var unlicensed = new UpdateManager();
                unlicensed.SetDownloadURL("9.1", server.BaseUri, Installed, expiry);
                Assert.Empty(unlicensed.ListAvailableUpdates());
            }
        }

        [Fact]
        public void DecidesHowEachDownloadedFileIsInstalled()
        {
            MethodInfo build = typeof(UpdateManager).GetMethod("BuildProcessInfo", BindingFlags.NonPublic | BindingFlags.Static);
            string dir = Path.Combine(Path.GetTempPath(), "upd");
            Func<string, ProcessStartInfo> decide = f => (ProcessStartInfo)build.Invoke(null, new object[] { Path.Combine(dir, f) });

            ProcessStartInfo exe = decide("Setup.EXE");
            Assert.Equal("Setup.EXE", exe.FileName);
            Assert.Equal("/passive /l*v installLog.txt", exe.Arguments);
            Assert.Equal(dir, exe.WorkingDirectory);

            ProcessStartInfo msi = decide("suite.msi");
            Assert.Equal("msiexec.exe", msi.FileName);
            Assert.Equal("/i \"suite.msi\" /passive /l*v installLog.txt", msi.Arguments);

            Assert.Equal("/update \"fix.msp\" /passive /l*v installLog.txt", decide("fix.msp").Arguments);
            Assert.Null(decide("notes.txt"));
        }

        [Fact]
        public void BadIndexLinesAreSkippedAndAnIndexWithoutItsMarkerListsNothing()
        {
            using (var server = new UpdateServer())
            {
                server.RawIndex = string.Join("\n",
                    ";aiu;",
                    "[CM911]",
                    "this line is no key",
                    "Size=several",
                    "Name=a=b",
                    "ReleaseDate=01/02/2026",
                    "Version=9.1.1.0",
                    "[NOVERSION]",
                    "ReleaseDate=01/02/2026",
                    "[CM900]",
                    "Version=9.0.0.0");
                var updater = new UpdateManager();
                updater.SetDownloadURL("9.1", server.BaseUri, Installed, new DateTime(2026, 12, 31));
                SoftwareUpdateInfo only = Assert.Single(updater.ListAvailableUpdates());
                Assert.Equal("CM911", only.UpdateID);
                Assert.Equal(0, only.FileSize);
                Assert.Equal(string.Empty, only.Name);

                server.RawIndex = "[CM911]\nVersion=9.1.1.0\nReleaseDate=01/02/2026";
                var unmarked = new UpdateManager();
                unmarked.SetDownloadURL("9.1", server.BaseUri, Installed, new DateTime(2026, 12, 31));
                Assert.Empty(unmarked.ListAvailableUpdates());
            }
        }

        [Fact]
        public void MissingIndexOrUpdateFileDownloadsNothing()
        {
            using (var server = new UpdateServer())
            {
                var noIndex = new UpdateManager();
                Assert.True(noIndex.SetDownloadURL("9.1", new Uri(server.BaseUri, "nothing-here/"), Installed, new DateTime(2026, 12, 31)));
                Assert.Empty(noIndex.ListAvailableUpdates());

                // an https source is taken too; nothing listens there, so nothing is listed
                var secure = new UpdateManager();
                Assert.True(secure.SetDownloadURL("9.1", new Uri("https://localhost:1/"), Installed, new DateTime(2026, 12, 31)));
                Assert.Empty(secure.ListAvailableUpdates());

                server.Add("CM911", "9.1.1.0", new DateTime(2026, 1, 10), "gone.msi", Bytes("x"));
                server.Missing.Add("gone.msi");
                var updater = new UpdateManager();
                updater.SetDownloadURL("9.1", server.BaseUri, Installed, new DateTime(2026, 12, 31));
                int downloaded = int.MinValue;
                var downloadDone = new ManualResetEvent(false);
                var applyDone = new ManualResetEvent(false);
                updater.DownloadUpdatesComplete += (s, e) => { downloaded = e.ReturnCode; downloadDone.Set(); };
                updater.ApplyingUpdatesComplete += (s, e) => applyDone.Set();
                updater.DownloadAndApplyAllUpdates();

                Assert.True(WaitFor(downloadDone, 30));
                Assert.Equal(-1, downloaded);
                Assert.False(File.Exists(Path.Combine(UpdatesPath, "9.1", "CM911", "gone.msi")));
                Assert.False(WaitFor(applyDone, 1));
            }
        }
    }
}
