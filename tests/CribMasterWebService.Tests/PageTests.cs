using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace CribMasterWebService.Tests
{
    /// <summary>
    /// The diagnostic pages served by the ASP.NET runtime itself (Mono's System.Web, in an
    /// application domain of their own), from a site folder laid out as installed: the part's
    /// .aspx files, Global.asax and Web.config, the part and what it loads in bin/, the database in
    /// App_Data/. (Debian's xsp4 4.2 does not start on Mono 6.8: it needs a Mono.Security TLS type
    /// that Mono 6.8 no longer has.)
    /// </summary>
    public class PageTests : IDisposable
    {
        private static readonly string OutputDir = Path.GetDirectoryName(new Uri(typeof(PageTests).Assembly.CodeBase).LocalPath);
        private readonly List<string> _sites = new List<string>();
        private readonly List<PageHost> _hosts = new List<PageHost>();

        /// <summary>Runs requests inside the site's application domain.</summary>
        public class PageHost : MarshalByRefObject
        {
            public string Get(string page)
            {
                var writer = new StringWriter();
                HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, string.Empty, writer));
                return writer.ToString();
            }

            /// <summary>Where the runtime put the compiled pages and the shadow copies of bin/.</summary>
            public string[] TempDirs()
            {
                AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
                return new[] { HttpRuntime.CodegenDir, Path.Combine(setup.CachePath, setup.ApplicationName) };
            }
        }

        public void Dispose()
        {
            foreach (string site in _hosts.SelectMany(h => h.TempDirs()).Concat(_sites))
            {
                try { Directory.Delete(site, true); } catch (IOException) { }
            }
        }

        /// <summary>Lays out a site: its files, and in bin/ the part with the assemblies it references.</summary>
        private string NewSite(bool withDatabase)
        {
            string site = Path.Combine(Path.GetTempPath(), "cmweb-" + Guid.NewGuid().ToString("N"));
            _sites.Add(site);
            string bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(Path.Combine(OutputDir, "site")))
                File.Copy(file, Path.Combine(site, Path.GetFileName(file)));

            var pending = new Queue<string>(new[] { "CribMasterWebService", typeof(PageHost).Assembly.GetName().Name });
            while (pending.Count > 0)
            {
                string name = pending.Dequeue();
                string source = Path.Combine(OutputDir, name + ".dll");
                if (!File.Exists(source) || File.Exists(Path.Combine(bin, name + ".dll")))
                    continue;
                File.Copy(source, Path.Combine(bin, name + ".dll"));
                if (File.Exists(source + ".config"))
                    File.Copy(source + ".config", Path.Combine(bin, name + ".dll.config"));
                if (name != typeof(PageHost).Assembly.GetName().Name)
                    foreach (AssemblyName reference in Assembly.LoadFrom(source).GetReferencedAssemblies())
                        pending.Enqueue(reference.Name);
            }

            if (withDatabase)
            {
                string data = Path.Combine(site, "App_Data");
                Directory.CreateDirectory(data);
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(data, "crib.db")))
                {
                    connection.Open();
                    using (var create = new SQLiteCommand(File.ReadAllText(Path.Combine(OutputDir, "SQL", "SQLite", "schema.sql")), connection))
                        create.ExecuteNonQuery();
                }
            }
            return site;
        }

        private PageHost Start(string site)
        {
            var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
            _hosts.Add(host);
            return host;
        }

        [Fact]
        public void VersionPageListsTheDllsInBinAndStatusPageFindsTheDatabase()
        {
            string site = NewSite(true);
            PageHost host = Start(site);

            string versions = host.Get("CMVersion.aspx");
            string status = host.Get("DBStatus.aspx");

            string[] dlls = Directory.GetFiles(Path.Combine(site, "bin"));
            Assert.Contains(dlls, f => f.EndsWith(".dll.config"));
            foreach (string file in dlls)
            {
                string cell = "<td style=\"border-width:1px;border-style:Solid;\">" + Path.GetFileName(file) + "</td>";
                if (file.EndsWith(".dll"))
                    Assert.Contains(cell + "<td style=\"border-width:1px;border-style:Solid;\">" + FileVersionInfo.GetVersionInfo(file).FileVersion + "</td>", versions);
                else
                    Assert.DoesNotContain(cell, versions);
            }
            Assert.Contains(">log4net.dll</td><td style=\"border-width:1px;border-style:Solid;\">2.0.12.0</td>", versions);
            Assert.Contains("<span id=\"statusLabel\">DB connection is good</span>", status);
            Assert.Contains("<span id=\"errorMessage\"></span>", status);
        }

        [Fact]
        public void StatusPageReportsADatabaseThatCannotBeOpened()
        {
            PageHost host = Start(NewSite(false));

            string status = host.Get("DBStatus.aspx");

            Assert.Contains("<span id=\"statusLabel\">Connection Failed!</span>", status);
            Assert.Matches("<span id=\"errorMessage\">[^<]+</span>", status);
        }
    }
}
