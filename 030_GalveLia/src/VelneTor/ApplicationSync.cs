/*
 * Publishes and consumes versioned application updates. MakeVersionXML copies a build into a
 * version folder and writes a manifest listing each file's relative name, Base64 MD5 and write
 * time, with the version in a versionid root attribute. On the client, UpdateAvailable and
 * FetchUpdate download that manifest from a base URL, compare each listed hash with the local
 * file, and FetchUpdate stages differing files under an Update directory beside the executable.
 * UpdateApplication later copies the staged files over the application directory, deletes Update,
 * and runs scripts from the PATCH folder that are not yet recorded in PATCH.LOG. Progress and
 * failures leave only through the InfoMessage and ErrorMessage events, so nothing is reported
 * without a subscriber. The expected sequence is FetchUpdate, then RestartApplication, which
 * starts the booter that calls UpdateApplicationSync once the application has exited.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using VelneTor.Properties;
using System.Collections.Generic;

namespace VelneTor
{
    public class ApplicationSync
    {
        #region Events

        /// <summary>
        /// FetchUpdate raises this only if at least one file was downloaded and the loop was not
        /// stopped by a failed download or a checksum mismatch.
        /// </summary>
        public event EventHandler<EventArgs> UpdateReady;

        /// <summary>
        /// Handlers run synchronously on whichever thread raised the message, including a
        /// thread-pool thread when UpdateApplication() is used.
        /// </summary>
        public event Action<string> ErrorMessage;

        private void OnErrorMessage(string msg)
        {
            if (ErrorMessage != null)
                ErrorMessage(msg);
        }

        public event Action<string> InfoMessage;

        private void OnInfoMessage(string msg)
        {
            if (InfoMessage != null)
                InfoMessage(msg);
        }

        private void OnDebugMessage(string msg)
        {
        }
        #endregion
        /// <summary>
        /// The actual directory containing the build files
        /// </summary>
        public string DistroPath { get; set; }

        /// <summary>
        /// The version number of a build process. Build files are placed in a directory of the same name
        /// build files, version.xml and version-[Version].xml are placed in the DistroPath directory
        /// all build identifiers are unique or strange errors may occur
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// FileDateTime writes timestamps in this pattern and FetchUpdate parses them back with it:
        /// month and day without leading zeros, and a 12-hour clock with an AM/PM designator.
        /// </summary>
        private const string FileDateFormat = "M/d/yyyy h:mm:ss tt";

        
        /// <summary>
        /// Makes  a version.xml and version-[Version].xml file from files in BuildDirectory 
        /// </summary>
        /// <param name="BuildDirectory"></param>
        public void MakeVersionXML(string BuildDirectory)
        {
            // Every file below BuildDirectory, at any depth, goes into the manifest.
            string[] files = Directory.GetFiles(BuildDirectory,
                                                "*.*",
                                                SearchOption.AllDirectories);

            using (VersionSchema.FileInfoDataTable dataTable = new VersionSchema.FileInfoDataTable())
            {
                int ID = 1;
                // Removes any earlier copy of the same version first, because the File.Copy below
                // does not overwrite existing files.
                if (Directory.Exists(Path.Combine(DistroPath, Version)))
                {
                    Directory.Delete(Path.Combine(DistroPath, Version), true);
                }
                foreach (string FilePath in files)
                {
                    var row = dataTable.NewFileInfoRow();
                    row.id = ID;
                    // The +1 drops the separator after BuildDirectory: "C:\b" with
                    // "C:\b\lib\x.dll" gives "lib\x.dll". BuildDirectory is therefore expected
                    // without a trailing separator.
                    row.FileName = FilePath.Substring(BuildDirectory.Length+1);
                    row.md5Checksum = md5HashForFile(FilePath);
                    row.RelativePath = Version + "\\";
                    // A new random UUID is generated for each row on each publish, so
                    // re-publishing unchanged files still changes the manifest.
                    row.UUID = Guid.NewGuid().ToString();

                    row.DateTime = FileDateTime(FilePath);
                    dataTable.AddFileInfoRow(row);

                    //copy files to version distro directory
                    ID++;
                    var DestinationPath = Path.Combine(DistroPath, Version);
                    DestinationPath = Path.Combine(DestinationPath, row.FileName);
                    var DestinationParentDirectory = Path.GetDirectoryName(DestinationPath);
                    if (!Directory.Exists(DestinationParentDirectory))
                    {
                        Directory.CreateDirectory(DestinationParentDirectory);
                    }
                    File.Copy(FilePath, DestinationPath);
                }
                dataTable.AcceptChanges();
                //update version numbers
                {                    
                    // version.xml always describes the latest publish. The versionid attribute
                    // added to its root element is what clients read to build per-file download
                    // URLs.
                    string FileVersionPath = Path.Combine(DistroPath, "version.xml");
                    if (File.Exists(FileVersionPath))
                    {
                        File.Delete(FileVersionPath);
                    }
                    dataTable.WriteXml(FileVersionPath);
                    XmlDocument SettingDoc = new XmlDocument();

                    SettingDoc.Load(FileVersionPath);
                    SettingDoc.DocumentElement.SetAttribute("versionid", Version);
                    SettingDoc.Save(FileVersionPath);
                }
                {
                    // A per-version copy of the same manifest is kept next to version.xml.
                    string FileVersionPath = Path.Combine(DistroPath, string.Format("version-{0}.xml", Version));
                    dataTable.WriteXml(FileVersionPath);
                    XmlDocument SettingDoc = new XmlDocument();

                    SettingDoc.Load(FileVersionPath);
                    SettingDoc.DocumentElement.SetAttribute("versionid", Version);
                    SettingDoc.Save(FileVersionPath);
                }
            }
        }

        /// <summary>
        /// A missing file yields the sentinel "EMPTY", which never equals a real 24-character
        /// Base64 MD5, so a missing local file always counts as changed.
        /// </summary>
        private string md5HashForFile(string FilePath)
        {
            if (!File.Exists(FilePath))
            {
                return "EMPTY";
            }
            // The whole file is loaded into memory before hashing.
            byte[] bytes = File.ReadAllBytes(FilePath);
            byte[] HashSum = MD5.Create().ComputeHash(bytes);
            return Convert.ToBase64String(HashSum);
        }

        public string FileDateTime(string FilePath)
        {
            // This is the local write time, formatted with the current culture.
            var time = File.GetLastWriteTime(FilePath).ToString(FileDateFormat);
            return time;
        }

        public void DownloadUpdate()
        {
            string ApplicationDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            string ApplicationUpdateDirectory = Path.Combine(ApplicationDirectory, "Update");

            // With no configured URL, FetchUpdate returns at once without touching the disk.
            FetchUpdate(SyncSettings.Default.ProgramUpdateURL, ApplicationDirectory, ApplicationUpdateDirectory);
        }

        /// <summary>
        /// Fetches a set of files from a remote server
        /// </summary>
        /// <param name="BaseUrl">Root URL of the update service</param>
        /// <param name="ApplicationDirectory"></param>
        /// <param name="ApplicationUpdateDirectory"></param>
        public void FetchUpdate(string BaseUrl, string ApplicationDirectory, string ApplicationUpdateDirectory)
        {
            if (string.IsNullOrEmpty(BaseUrl))
            {
                return;
            }
            if (!Directory.Exists(ApplicationUpdateDirectory))
            {
                Directory.CreateDirectory(ApplicationUpdateDirectory);
            }
            if (!Directory.Exists(ApplicationDirectory))
            {
                Directory.CreateDirectory(ApplicationDirectory);
            }
            //download version.xml
            FetchUpdate(BaseUrl, "version.xml",ApplicationDirectory,ApplicationUpdateDirectory);
        }

        public void FetchUpdate(string BaseURL, string VersionFileName, string AppDirectory, string Destination)
        {
            var xmlDoc = new XmlDocument();
            // The manifest URL inserts "/" after the base. File URLs further down concatenate the
            // base and version directly, so the base is expected to end with "/".
            byte[] buf = FetchFileFromServer(string.Format("{0}/{1}", BaseURL, VersionFileName));
            if (buf == null)
            {
                return;
            }
            var memStream = new MemoryStream(buf);
            xmlDoc.Load(memStream);
            // The buffer is read twice: once by XmlDocument for versionid, then rewound so the
            // DataTable can read the rows from the start.
            memStream.Position = 0;
            //need to get version from xml
            var version = xmlDoc.DocumentElement.GetAttribute("versionid");
            if (!Directory.Exists(Destination))
                Directory.CreateDirectory(Destination);
            //download each file if needed
            bool ok=false;
            bool PatchRequired = false;
            using (VersionSchema.FileInfoDataTable dataTable = new VersionSchema.FileInfoDataTable())
            {
                //load schema
                var WebRequest = System.Net.WebRequest.Create(string.Format("{0}/{1}", BaseURL, VersionFileName));
                dataTable.ReadXml(memStream);
                foreach (VersionSchema.FileInfoRow row in dataTable.Rows.Cast<VersionSchema.FileInfoRow>())
                {
                    var ApplicationPath = Path.Combine(AppDirectory, row.FileName);
                    string TemporaryPath = Path.Combine(Destination, row.FileName);
                    // A FileName such as "..\x.dll" or an absolute path resolves outside the
                    // application or staging directory, and that row is reported and skipped.
                    if (!IsInsideDirectory(AppDirectory, ApplicationPath) || !IsInsideDirectory(Destination, TemporaryPath))
                    {
                        OnErrorMessage(string.Format("Skipping file outside the application directory: {0}", row.FileName));
                        continue;
                    }
                    //skip existing configuration files outside the patch directory
                    if (row.FileName.EndsWith(".config") 
                        && !row.FileName.ToUpper().Contains("PATCH")
                        && File.Exists(ApplicationPath))
                        continue;
                    //skip database files, they need good planning
                    if (row.FileName.EndsWith(".sdf"))
                        continue;

                    //make directories if needed
                    if (!Directory.Exists(Path.GetDirectoryName(ApplicationPath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(ApplicationPath));
                    // Matching uses the platform separator, so on Windows a row such as
                    // "patch\fix.bat" marks that a patch is present. When no row reached sets this
                    // flag, CleanPatchDirectory empties PATCH afterwards.
                    if (!PatchRequired && row.FileName.ToUpper().Contains("PATCH" + Path.DirectorySeparatorChar))
                    {
                        OnInfoMessage(string.Format("Patch file found in version file: {0}", row.FileName));
                        PatchRequired = true;
                    }
                    // The current application copy is compared against the manifest hash; only
                    // rows that differ are downloaded.
                    var applicationMD5 = md5HashForFile(ApplicationPath);
                    if (applicationMD5.CompareTo(row.md5Checksum) != 0)
                    {

                        if (!Directory.Exists(Path.GetDirectoryName(TemporaryPath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(TemporaryPath));
                        //fetch files if they exist and are not the same as the old file
                        if (!File.Exists(TemporaryPath) || (applicationMD5.CompareTo(md5HashForFile(TemporaryPath)) != 0))
                        {
                            byte[] buffer = null;
                            int NumAttempts = 10;
                            // Example: base "B/", versionid "12" and row "lib\x.dll" give
                            // "B/12/lib/x.dll".
                            var TargetURL = BaseURL + version + "/" + row.FileName.Replace('\\', '/');
                            // Up to 10 immediate attempts with no pause between them; each failure
                            // is also reported by FetchFileFromServer.
                            for (; buffer == null && NumAttempts > 0; NumAttempts--)
                            {
                                buffer = FetchFileFromServer(TargetURL);
                            }
                            if (buffer == null)
                            {
                                OnErrorMessage(string.Format("ABORTING UPGRADE AFTER 10 ATTEMPTS: " + Properties.Resources.Unable_to_fetch_file_from_server_0_1_2, TargetURL, "", ""));                                
                                ok = false;
                                // Stops processing the remaining rows. The patch-folder check
                                // below still runs, using only the rows seen so far.
                                break;
                            }
                            if (File.Exists(TemporaryPath))
                            {
                                File.Delete(TemporaryPath);
                            }
                            File.WriteAllBytes(TemporaryPath, buffer);
                            try
                            {
                                DateTime fileDateTime;
                                // Copies the manifest's write time onto the staged file. If
                                // parsing fails, the write time stays at download time, and errors
                                // are reported rather than rethrown.
                                if (DateTime.TryParseExact(row.DateTime, FileDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeLocal,out fileDateTime))
                                {
                                    File.SetLastWriteTime(TemporaryPath, fileDateTime);
                                }
                            }
                            catch (Exception ex)
                            {
                                OnErrorMessage(ex.Message);
                            }
                            var newLocalMd5 = md5HashForFile(TemporaryPath);
                            // The downloaded bytes must hash to the manifest value. On a mismatch
                            // the loop stops with ok false, and the file stays in the staging
                            // directory.
                            if (row.md5Checksum.CompareTo(newLocalMd5) != 0)
                            {
                                ok = false;
                                break;
                            }
                            ok = true;
                        }                        
                    }
                }
            }
            if (!PatchRequired)
            {
                CleanPatchDirectory(AppDirectory);
            }
            if (ok && UpdateReady != null)
                UpdateReady(this, EventArgs.Empty);
        }

        /// <summary>
        /// WebClient.DownloadData throws on failure, whereas FetchFileFromServer reports the error
        /// and returns null.
        /// </summary>
        public static byte[] DownloadFile(string Url)
        {
            using (var client = new WebClient())
            {
                return client.DownloadData(Url);
            }
        }

        public byte[] FetchFileFromServer(string Url)
        {
            byte[] tempBuffer = new byte[4096];
            byte[] retVal;
            try
            {
                var WebRequest = System.Net.WebRequest.Create(Url);
                using (System.Net.WebResponse response = WebRequest.GetResponse())
                {
                    using (Stream SourceStream = response.GetResponseStream())
                    {
                        using (MemoryStream DataStream = new MemoryStream())
                        {
                            int numBytesRead = 0;
                            // Copies the response in 4096-byte chunks until Read returns 0 at end
                            // of stream.
                            do
                            {
                                numBytesRead = SourceStream.Read(tempBuffer, 0, tempBuffer.Length);
                                DataStream.Write(tempBuffer, 0, numBytesRead);
                            } while (numBytesRead != 0);
                            retVal = DataStream.ToArray();
                        }
                    }
                }   
            }
            catch (Exception ex)
            {
                // Any failure, including an HTTP error status thrown by GetResponse, is reported
                // with URL, message and stack trace, and yields null, which every caller treats as
                // "not fetched".
                OnErrorMessage(string.Format(Properties.Resources.Unable_to_fetch_file_from_server_0_1_2,Url,ex.Message, ex.StackTrace));
                return null;
            }
            return retVal;
        }

        public void UpdateApplication()
        {
            //I am applying the appdirectory/update files to appdirectory/update/patchfiles
            //checking hashes when implemented so that there is minimal disruption

            ThreadPool.QueueUserWorkItem(state 
                =>
            {
                // Runs on a thread-pool thread and returns immediately, so message handlers are
                // called off the UI thread.
                string ApplicationDirectoy =Path.GetDirectoryName(Application.ExecutablePath);
                string UpdateDirectory = Path.Combine(ApplicationDirectoy, "Update") + Path.DirectorySeparatorChar;
                UpdateApplication(ApplicationDirectoy, UpdateDirectory);
            });
        }
        public void UpdateApplicationSync()
        {
            //I am applying the appdirectory/update files to appdirectory/update/patchfiles
            //checking hashes when implemented so that there is minimal disruption            
            string ApplicationDirectoy = Path.GetDirectoryName(Application.ExecutablePath);
            // The trailing separator is required: UpdateApplication removes UpdateDirectory.Length
            // characters from each file path. Without it, the relative name would start with "\",
            // and Path.Combine would drop the application directory.
            string UpdateDirectory = Path.Combine(ApplicationDirectoy, "Update") + Path.DirectorySeparatorChar;
            UpdateApplication(ApplicationDirectoy, UpdateDirectory);
        }


        /// <summary>
        /// Refreshes the booter first, then exits and starts it with this process's name. If the
        /// booter file is missing, nothing is exited or started.
        /// </summary>
        public void RestartApplication()
        {
            //update controller
            UpdateBooter();

            //launch patcher
            string BooterFileName=Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), string.Format(@"{0}-boot.exe",Path.GetFileNameWithoutExtension(Application.ExecutablePath)));
            if (!File.Exists(BooterFileName))
            {
                return;
            }
            var ParentName = Process.GetCurrentProcess().ProcessName;
            // Application.Exit closes the message loops but does not end the process immediately,
            // which is why the booter waits for the named process to disappear.
            Application.Exit();
            Process.Start(BooterFileName, ParentName);            
        }

        /// <summary>
        /// Update the Update application/patcher with an update
        /// </summary>
        public bool UpdateBooter()
        {
            var UpdateDirectory = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Update");
            //should only update the controller - the main app does not really need to be updated, simply continued to be monitored
            return UpdatePatcher(UpdateDirectory);
        }

        /// <summary>
        /// Copies all files in UpdateDirectory to ApplicationDirectory and then deletes UpdateDirectory
        /// </summary>
        /// <param name="ApplicationDirectoy"></param>
        /// <param name="UpdateDirectory"></param>
        public void UpdateApplication(string ApplicationDirectoy, string UpdateDirectory)
        {            
            if (!Directory.Exists(UpdateDirectory))
            {
                OnErrorMessage(string.Format(Properties.Resources.Update_directory_0_does_not_exist, UpdateDirectory));
                return;
            }
            string[] files = Directory.GetFiles(UpdateDirectory,
                       "*.*",
                       SearchOption.AllDirectories);
            foreach (var file in files)
            {
                FileSecurity fSecurity=null;
                try
                {
                    //get the relative path of the file
                    var FileName =file.Substring(UpdateDirectory.Length);
                    var ApplicationPath =Path.Combine(ApplicationDirectoy,FileName);
                    var FileInformation=new FileInfo(ApplicationPath);

                    if (File.Exists(ApplicationPath))
                    {
                        // The running executable is not deleted beforehand; the overwriting Copy
                        // below is attempted anyway, and any error there is caught for that file
                        // alone.
                        if (!ApplicationPath.Equals(Application.ExecutablePath))
                        {
                            File.Delete(ApplicationPath);
                        }
                    }
                    File.Copy(file, ApplicationPath, true);
                    OnInfoMessage(string.Format("Successfully copied: {0}", file));
                }
                catch (Exception ex)
                {
                    OnErrorMessage(string.Format(Properties.Resources.Could_not_copy_0,file));
                    OnErrorMessage(ex.Message);
                    OnErrorMessage(ex.StackTrace);
                    
                }
            }
            try
            {
                Directory.Delete(UpdateDirectory, true);
            }
            catch (Exception ex)
            {
                OnErrorMessage(ex.Message);
                OnErrorMessage(ex.StackTrace);
            }

            // Patches run only after the staged files are in place, so scripts see the new files.
            ApplyPatches(ApplicationDirectoy);
        }

        
        /// <summary>
        /// Checks if a new version of the updater(ApplicationNameBoot.exe) is available, and replaces it if needed 
        /// </summary>
        /// <param name="UpdateDirectory"></param>
        /// <returns></returns>
        public bool UpdatePatcher(string UpdateDirectory)
        {
            // For "MyApp.exe" this is "MyApp-boot.exe" in the executable's directory.
            string PatcherFileName = string.Format(@"{0}-boot.exe", Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            string PatcherPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), PatcherFileName);

            var PatherMD5Sum = md5HashForFile(PatcherPath);
            // A relative name, so the temporary copy is written in the current working directory.
            var UpdatePatcherExecutablePath = string.Format(@"new.{0}", PatcherFileName);
            OnInfoMessage(string.Format("Updating Updater: Copying {0} to {1}", UpdatePatcherExecutablePath, PatcherPath));
            // UpdateDirectory is a local path; WebRequest.Create treats an absolute local path as
            // a file URI, so this reads the staged booter.
            var PatcherBuffer = FetchFileFromServer(Path.Combine(UpdateDirectory, PatcherFileName));

            if (PatcherBuffer == null)
            {
                OnErrorMessage(string.Format(Properties.Resources.Unable_to_find_0_1_on_server, UpdateDirectory, PatcherFileName));
                return false;
            }
            if (File.Exists(UpdatePatcherExecutablePath))
            {
                File.Delete(UpdatePatcherExecutablePath);
            }
            File.WriteAllBytes(UpdatePatcherExecutablePath, PatcherBuffer);

            string NewPatcherMD5 = md5HashForFile(UpdatePatcherExecutablePath);
            //if files are different
            if (PatherMD5Sum != NewPatcherMD5)
            {
                File.Copy(UpdatePatcherExecutablePath, PatcherPath, true);
            }
            else
            {
                File.Delete(UpdatePatcherExecutablePath);
            }
            return true;
        }

        /// <summary>
        /// Determines if any changes are necessary (check the remote version
        /// and compare with the local version and md5 checksum).
        /// </summary>
        /// <returns></returns>
        public bool UpdateRequired()
        {
            // Returns false without any network access when no update URL is configured.
            if (string.IsNullOrEmpty(SyncSettings.Default.ProgramUpdateURL)) return false;

            var url = SyncSettings.Default.ProgramUpdateURL;
            var ApplicationDirectory =  Path.GetDirectoryName(Application.ExecutablePath);
            var ApplicationUpdateDirectory = Path.Combine(ApplicationDirectory, "Update");
            return UpdateAvailable(url, ApplicationDirectory, ApplicationUpdateDirectory);
        }

        public bool UpdateAvailable(string BaseUrl, string AppDirectory, string Destination)
        {
            var xmlDoc = new XmlDocument();
            // Unlike FetchUpdate, no "/" is inserted here, so a base URL ending in "/" works for
            // both methods.
            byte[] buf = FetchFileFromServer(string.Format("{0}{1}", BaseUrl, "version.xml"));
            if (buf == null)
            {
                return false;
            }
            var memStream = new MemoryStream(buf);
            xmlDoc.Load(memStream);
            memStream.Position = 0;
            //need to get version from xml
            var newVersion = xmlDoc.DocumentElement.GetAttribute("versionid");
            
            using (VersionSchema.FileInfoDataTable dataTable = new VersionSchema.FileInfoDataTable())
            {
                //load schema
                var WebRequest = System.Net.WebRequest.Create(string.Format("{0}/{1}", BaseUrl, "version.xml"));
                dataTable.ReadXml(memStream);
                foreach (VersionSchema.FileInfoRow row in dataTable.Rows.Cast<VersionSchema.FileInfoRow>())
                {
                    // All .config files except those ending in "exe.config" are ignored,
                    // case-insensitively, whether or not they exist locally; .sdf files are
                    // ignored as well.
                    if (!row.FileName.EndsWith("exe.config", StringComparison.CurrentCultureIgnoreCase) &&
                        row.FileName.EndsWith(".config", StringComparison.CurrentCultureIgnoreCase)) continue;
                    if (row.FileName.EndsWith(".sdf", StringComparison.CurrentCultureIgnoreCase)) continue;

                    var ApplicationPath = Path.Combine(AppDirectory, row.FileName);
                    // A missing folder means the listed file cannot exist locally, so an update is
                    // reported without hashing.
                    if (!Directory.Exists(Path.GetDirectoryName(ApplicationPath)))
                    {
                        StartFetch();
                        return true;
                    }
                    //in memory cache of md5 for files
                    //Now: it will crawl the files on the first use of this method, then subsequently by lookup into the dictionary
                    if (!LocalMD5FileCache.ContainsKey(ApplicationPath))
                    {
                        LocalMD5FileCache.Add(ApplicationPath, md5HashForFile(ApplicationPath));
                    }

                    // Returns on the first mismatch; the remaining rows are not examined.
                    if (LocalMD5FileCache[ApplicationPath].CompareTo(row.md5Checksum) != 0)
                    {
                        StartFetch();
                        return true;
                    }
                }
            }
            return false;
        }

        private void StartFetch()
        {
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // The base is normalised to exactly one trailing separator, so "C:\app" accepts
            // "C:\app\x" but not "C:\app2\x". An empty base means the current directory, and paths
            // are compared case-insensitively.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static string[] GetFiles(string sourceFolder, string filters, SearchOption searchOption)
        {
            // Each "|"-separated pattern is searched separately, and results are concatenated in
            // pattern order. A file that matches two patterns appears twice.
            return filters.Split('|').SelectMany(filter => Directory.GetFiles(sourceFolder, filter, searchOption)).ToArray();
        }

        /// <summary>
        /// Applies patches to the application directory
        /// </summary>
        /// <param name="ApplicationDirectoy"></param>
        public void ApplyPatches(string ApplicationDirectoy)
        {
            try
            {
                string PatchDirectory = Path.Combine(ApplicationDirectoy, "PATCH");
                if (Directory.Exists(PatchDirectory))
                {
                    // Only the top level of PATCH is searched; executables and batch files run
                    // directly.
                    var files = GetFiles(PatchDirectory, "*.exe|*.bat|*.txt", SearchOption.TopDirectoryOnly);
                    for (int i = 0; i <= files.GetUpperBound(0); i++)
                    {
                        var FilePath = files[i];
                        if (FilePath.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                        {
                            // A .txt file is copied to its real name first, e.g. "setup_BAT.txt"
                            // becomes "setup.BAT". Files without such a suffix, and _CONFIG
                            // copies, are skipped and not executed.
                            FilePath = RenameObfuscatedPatchFile(FilePath);
                            if (string.IsNullOrEmpty(FilePath) || FilePath.EndsWith(".config", StringComparison.OrdinalIgnoreCase)) continue;
                        }
                        // Whether a patch has run is decided by its file name in PATCH.LOG, so
                        // renaming a script makes it run again.
                        if (!PreviouslyApplied(FilePath))
                        {
                            OnInfoMessage(String.Format("Applying patch: {0}", FilePath));
                            //use the shell to execute batch files
                            ProcessStartInfo pi = new ProcessStartInfo(FilePath);
                            
                            // Shell execution lets .bat and .BAT files run through their file
                            // association, with the application directory as working directory.
                            pi.UseShellExecute = true;
                            pi.WorkingDirectory = ApplicationDirectoy;
                            var runningP = Process.Start(pi);
                            // Waits up to 60 s. On timeout no log entry is written, so the same
                            // patch runs again on the next update.
                            if (!runningP.WaitForExit(60000))
                            {
                                OnErrorMessage(string.Format(Properties.Resources.Could_not_verify_patch_completion_0, FilePath));
                            }
                            else
                            {
                                LogPatchExecution(FilePath);
                            }
                        }
                        else
                        {
                            OnInfoMessage(string.Format("Bypassing previously applied patch: {0}",FilePath));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorMessage(ex.Message);
                OnErrorMessage(ex.StackTrace);
            }
        }
        private string RenameObfuscatedPatchFile(string patch)
        {
            var origExt = new[] {"_BAT", "_CONFIG"};
            var FileNameWithoutExtension = Path.GetFileNameWithoutExtension(patch);
            foreach (var ext in origExt)
            {
                if (FileNameWithoutExtension.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                {
                    // The suffix's underscore becomes a dot: "x_CONFIG" becomes "x.CONFIG". The
                    // copy overwrites any file already there.
                    var newFileName = FileNameWithoutExtension.Substring(0, FileNameWithoutExtension.Length - ext.Length) + "." + ext.Substring(1);
                    var newFilePath = Path.Combine(Path.GetDirectoryName(patch),newFileName);
                    File.Copy(patch, newFilePath, true);
                    return newFilePath;
                }
            }
            return string.Empty;
        }

        private void LogPatchExecution(string patch)
        {
            var UpdateLogFile=Path.Combine(Path.GetDirectoryName(patch),"PATCH.LOG");
            // Appends one line per run, in the form "file name,local timestamp", which
            // PreviouslyApplied matches by prefix.
            string update = string.Format("{0},{1}\r\n", Path.GetFileName(patch), DateTime.Now.ToString());
            File.AppendAllText(UpdateLogFile, update);
        }

        private bool PreviouslyApplied(string patch)
        {
            var UpdateLogFile = Path.Combine(Path.GetDirectoryName(patch), "PATCH.LOG");
            if (File.Exists(UpdateLogFile))
            {
                var FileName = Path.GetFileName(patch);
                var FileLines = File.ReadAllLines(UpdateLogFile);
                foreach (var line in FileLines)
                {
                    // A case-sensitive prefix match against each log line; any line that begins
                    // with the file name counts as applied.
                    if (line.StartsWith(FileName))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Empties PATCH but keeps PATCH.LOG, so the record of applied scripts survives when the
        /// patch files are removed.
        /// </summary>
        public void CleanPatchDirectory(string AppDirectory)
        {
            OnInfoMessage("Cleaning patch directory");
            var PatchDirectory = Path.Combine(AppDirectory, "PATCH");
            try
            {
                if (Directory.Exists(PatchDirectory))
                {
                    var di = new DirectoryInfo(PatchDirectory);
                    foreach (FileSystemInfo d in di.GetFileSystemInfos())
                    {
                        // An entry is removed only when its parent path string equals
                        // PatchDirectory exactly.
                        if (string.Equals(Path.GetDirectoryName(d.FullName), PatchDirectory))
                        {
                            if (!string.Equals(d.Name, "PATCH.LOG", StringComparison.OrdinalIgnoreCase))
                            {
                                if ((d.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                                {
                                    Directory.Delete(d.FullName, true);
                                }
                                else
                                {
                                    File.Delete(d.FullName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorMessage(ex.Message);
                OnErrorMessage(ex.StackTrace);
            }
        }
        /// <summary>
        /// Maps a full local path to its Base64 MD5, or to "EMPTY" for a missing file.
        /// UpdateAvailable fills it lazily.
        /// </summary>
        private Dictionary<string,string> LocalMD5FileCache=new Dictionary<string,string>();
    }
}
