using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>The version of one program file beside the running program.</summary>
    [Serializable]
    public class AssemblyVersionDetail
    {
        public string AssemblyName { get; set; }
        public string Version { get; set; }
        /// <summary>False for a file that is no .NET assembly.</summary>
        public bool AssemblyFound { get; set; }
    }

    /// <summary>
    /// The versions of the .NET program files (exe and dll) in the running program's folder, as
    /// the data portal fetches them (criteria unused).
    /// </summary>
    [Serializable]
    public class LocalAssemblyVersionList : List<AssemblyVersionDetail>
    {
        private LocalAssemblyVersionList()
        {
        }

        private void DataPortal_Fetch(object criteria)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            var files = new List<string>(Directory.GetFiles(folder, "*.exe"));
            files.AddRange(Directory.GetFiles(folder, "*.dll"));
            files.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                var detail = new AssemblyVersionDetail { AssemblyName = Path.GetFileName(file) };
                try
                {
                    AssemblyName name = AssemblyName.GetAssemblyName(file);
                    detail.AssemblyName = name.Name;
                    detail.Version = name.Version.ToString();
                    detail.AssemblyFound = true;
                }
                catch (BadImageFormatException)
                {
                    detail.AssemblyFound = false;
                }
                Add(detail);
            }
        }
    }
}
