using System;
using System.IO;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Housekeeping for the agent's working folders.
    /// </summary>
    public static partial class Misc
    {
        /// <summary>
        /// Deletes the files of a folder (not its subfolders) last written more than the given
        /// number of days ago. A missing folder has nothing to clean; a file that is in use or
        /// read-only stays for the next run.
        /// </summary>
        public static void CleanTempDirectory(string path, int days)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return;

            DateTime oldest = DateTime.Now.AddDays(-days);
            foreach (string file in Directory.GetFiles(path))
            {
                try
                {
                    if (File.GetLastWriteTime(file) < oldest)
                        File.Delete(file);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
