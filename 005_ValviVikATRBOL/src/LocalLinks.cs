using System;
using System.IO;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Local copies of linked files (documents and images the suite links to items and bins), kept
    /// in the LinkedFiles folder beside the program so the kiosk can show them while disconnected.
    /// A linked file is known by its server path; its local copy by the file name alone.
    /// </summary>
    public static class LocalLinks
    {
        public static string LocalFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LinkedFiles"); }
        }

        private static string LocalPathOf(string serverFileName)
        {
            // Server paths are Windows paths (often UNC); only the file name is kept locally.
            return Path.Combine(LocalFolder, Path.GetFileName(serverFileName.Replace('\\', '/')));
        }

        /// <summary>The local copy's path when there is one, else an empty string.</summary>
        public static string LocalFileExist(string serverFileName)
        {
            if (string.IsNullOrEmpty(serverFileName))
                return string.Empty;
            string local = LocalPathOf(serverFileName);
            return File.Exists(local) ? local : string.Empty;
        }

        /// <summary>
        /// When fetch is true, copies the server file over the local copy and returns the local
        /// path; returns an empty string when not fetching or when the server file can't be read.
        /// </summary>
        public static string GetFile(string serverFileName, bool fetch)
        {
            if (!fetch || string.IsNullOrEmpty(serverFileName))
                return string.Empty;
            try
            {
                if (!File.Exists(serverFileName))
                    return string.Empty;
                Directory.CreateDirectory(LocalFolder);
                string local = LocalPathOf(serverFileName);
                File.Copy(serverFileName, local, true);
                return local;
            }
            catch (IOException)
            {
                return string.Empty;
            }
            catch (UnauthorizedAccessException)
            {
                return string.Empty;
            }
        }
    }
}
