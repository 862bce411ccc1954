using System;
using System.IO;
using ValviVik.CribMaster.Data.Util;

namespace ValviVikCmAgentImpl.Tests
{
    /// <summary>
    /// The test database plus the agent's data folder (Options/DataPath, read once by the agent)
    /// in a temporary folder.
    /// </summary>
    public static class AgentFolders
    {
        private static string _dataDir;

        public static string DataDir
        {
            get
            {
                lock (typeof(AgentFolders))
                {
                    if (_dataDir == null)
                    {
                        TestDatabase.EnsureCreated();
                        string dir = Path.Combine(Path.GetTempPath(), "cmagent-data-" + Guid.NewGuid().ToString("N"));
                        Directory.CreateDirectory(Path.Combine(dir, "Imports"));
                        GlobalSettingsCache.Write("Options", "DataPath", dir);
                        _dataDir = dir;
                    }
                    return _dataDir;
                }
            }
        }
    }
}
