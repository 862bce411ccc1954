using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Csla;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Compares the program files of a remote data portal with the assemblies this client has
    /// loaded: a client must run the same versions as its application server.
    /// </summary>
    public static class RemoteAssemblyVersionList
    {
        /// <summary>True when every loaded assembly that the server also has is of the server's version; a local portal is this program itself.</summary>
        public static bool CheckDataPortalVersion(out string message)
        {
            message = string.Empty;
            if (!Cfg.IsRemotePortal)
                return true;

            var local = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetName())
                .GroupBy(n => n.Name, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First().Version.ToString(), StringComparer.OrdinalIgnoreCase);
            var differences = new StringBuilder();
            foreach (AssemblyVersionDetail server in DataPortal.Fetch<LocalAssemblyVersionList>(""))
            {
                string version;
                if (server.AssemblyFound && local.TryGetValue(server.AssemblyName, out version) && version != server.Version)
                    differences.AppendFormat("{0}: this computer {1}, server {2}\n", server.AssemblyName, version, server.Version);
            }
            if (differences.Length == 0)
                return true;
            message = "The program versions on this computer differ from those on the application server:\n" + differences;
            return false;
        }
    }
}
