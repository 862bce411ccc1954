/*
 * Exercises the update cycle in temp folders. MakeVersionXML publishes a build folder into a
 * distro folder with a version.xml, UpdateServer serves that folder over HTTP, and ApplicationSync
 * checks for an update, fetches it into an Update folder and applies it to the app folder. Each
 * test gets its own root, created in the constructor and deleted in Dispose, with build, distro,
 * app and app/Update beneath it.
 */
using System;
using System.IO;
using System.Xml;
using VelneTor;
using Xunit;

namespace GalveLia.Tests
{
    public class ApplicationSyncTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "galvelia-" + Guid.NewGuid().ToString("N"));
        string Build => Path.Combine(dir, "build");
        string Distro => Path.Combine(dir, "distro");
        string App => Path.Combine(dir, "app");
        /// <summary>
        /// Update lies inside the app folder, and the sync methods are given both paths.
        /// </summary>
        string Update => Path.Combine(App, "Update");

        public ApplicationSyncTests()
        {
            Directory.CreateDirectory(Build);
            Directory.CreateDirectory(Distro);
            Directory.CreateDirectory(App);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Creates missing parent folders, so nested names like sub/same.txt can be written.
        /// </summary>
        void Write(string root, string name, string text)
        {
            var path = Path.Combine(root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        void Publish(string version)
        {
            // Publishing uses a fresh instance with only DistroPath and Version set.
            new ApplicationSync { DistroPath = Distro, Version = version }.MakeVersionXML(Build);
        }

        [Fact]
        public void PublishedChangedFilesAreDetectedFetchedAndApplied()
        {
            Write(Build, "Tool.dll", "new tool");
            Write(Build, Path.Combine("sub", "same.txt"), "same");
            Write(App, "Tool.dll", "old tool");
            Write(App, Path.Combine("sub", "same.txt"), "same");
            // Tool.dll differs between build and app while sub/same.txt matches; the root element
            // of the published version.xml carries the version id.
            Publish("7");
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Distro, "version.xml"));
            Assert.Equal("7", doc.DocumentElement.GetAttribute("versionid"));

            using (var server = new UpdateServer(Distro))
            {
                var sync = new ApplicationSync();
                bool ready = false;
                sync.UpdateReady += (s, e) => ready = true;
                // UpdateReady fires during FetchUpdate, and only the changed file is fetched: the
                // matching one is absent from Update.
                Assert.True(sync.UpdateAvailable(server.Url, App, Update));

                sync.FetchUpdate(server.Url, App, Update);

                Assert.True(ready);
                Assert.Equal("new tool", File.ReadAllText(Path.Combine(Update, "Tool.dll")));
                Assert.False(File.Exists(Path.Combine(Update, "sub", "same.txt")));

                // The Update path is passed with a trailing separator. Afterwards Update is gone,
                // and a new check finds nothing to fetch because the app now matches.
                sync.UpdateApplication(App, Update + Path.DirectorySeparatorChar);

                Assert.Equal("new tool", File.ReadAllText(Path.Combine(App, "Tool.dll")));
                Assert.False(Directory.Exists(Update));
                Assert.False(new ApplicationSync().UpdateAvailable(server.Url, App, Update));
            }
        }

        [Fact]
        public void FetchSkipsLocalConfigAndDatabaseRejectsBadChecksumAndCleansUnlistedPatches()
        {
            // The config and .sdf files exist in the build but must not be fetched, so the app's
            // own settings and data stay as they are.
            Write(Build, "Tool.exe.config", "server config");
            Write(Build, "local.sdf", "server db");
            Write(Build, "Tool.dll", "published");
            Write(App, "Tool.exe.config", "local config");
            Write(App, Path.Combine("PATCH", "old.bat"), "old patch");
            // PATCH.LOG lists old.bat with a date; after the fetch the script must be gone while
            // the log remains.
            Write(App, Path.Combine("PATCH", "PATCH.LOG"), "old.bat,1/1/2020\r\n");
            Publish("8");
            // Overwriting Tool.dll in the version 8 folder after publishing makes its contents
            // differ from what was published.
            Write(Path.Combine(Distro, "8"), "Tool.dll", "corrupted in transit");

            using (var server = new UpdateServer(Distro))
            {
                var sync = new ApplicationSync();
                bool ready = false;
                sync.UpdateReady += (s, e) => ready = true;

                sync.FetchUpdate(server.Url, App, Update);

                // The corrupted file means UpdateReady never fires.
                Assert.False(ready);
                Assert.False(File.Exists(Path.Combine(Update, "Tool.exe.config")));
                Assert.False(File.Exists(Path.Combine(Update, "local.sdf")));
                Assert.False(File.Exists(Path.Combine(App, "PATCH", "old.bat")));
                Assert.True(File.Exists(Path.Combine(App, "PATCH", "PATCH.LOG")));
            }
        }

        [Fact]
        public void UnreachableServerMeansNoUpdateAndAnError()
        {
            var sync = new ApplicationSync();
            string error = null;
            sync.ErrorMessage += m => error = m;

            // With no server answering at this address, UpdateAvailable returns false and reports
            // through ErrorMessage, whose text must name the version.xml URL it tried.
            Assert.False(sync.UpdateAvailable("http://127.0.0.1:1/", App, Update));
            Assert.Contains("http://127.0.0.1:1/version.xml", error);
        }
    }
}
