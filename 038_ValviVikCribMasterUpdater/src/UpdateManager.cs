/*
 * Checks an update source for newer software updates, downloads their installer files and runs
 * them one after another in the background. A caller first supplies the CM version, source URI,
 * installed version and license expiration through SetDownloadURL, and every public list or
 * download method does nothing until those are valid. The updates list file is cached in an
 * updates folder beside the running assembly, parsed once into SoftwareUpdateInfo entries and
 * filtered by version and license date. One BackgroundWorker downloads the chosen installers and
 * queues process jobs. Its completion handler raises DownloadUpdatesComplete and starts a second
 * worker that runs the queued jobs and raises ApplyingUpdatesComplete with a result code.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using ValviVik.CribMaster.Util;
using System.Collections.Generic;
using System.Linq;

namespace ValviVik.CribMaster.Updater
{
    /// <summary>
    /// Instance state (settings, cached list, the two workers) is shared by the public methods and
    /// both workers, so SetDownloadURL must succeed before anything else does work.
    /// </summary>
    public class UpdateManager : IAutoUpdater
    {
        StringCollection _supportedCMVersions = new StringCollection()
        {
            "9.1",
            "9.2"
        };
        /// <summary>
        /// Root for the cached updates list file, with downloaded installers stored below it as
        /// CMVersion\UpdateID\ServerFileName.
        /// </summary>
        string LOCALUPDATESPATH = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "updates");

        // information about the current updates to apply
        // CribMaster version, Current Version#, update server URL
        string _cmVersion = string.Empty;
        /// <summary>
        /// Holds the construction time until SetDownloadURL replaces it; parsing keeps only updates
        /// whose ReleaseDate is on or before this value.
        /// </summary>
        private DateTime _licenseExpiration = DateTime.Now;

        /// <summary>
        /// Raised with 0 when at least one installer job was queued, otherwise with -1.
        /// </summary>
        public event EventHandler<AutoUpdaterEventArgs> DownloadUpdatesComplete;
        /// <summary>
        /// Raised with the result of InstallTheUpdates, or -1 when the install worker was cancelled
        /// or threw.
        /// </summary>
        public event EventHandler<AutoUpdaterEventArgs> ApplyingUpdatesComplete;

        /// <summary>
        /// class to assign non-blocking threads to download and apply updates
        /// </summary>
        BackgroundWorker backgroundDownloader;
        /// <summary>
        /// Started only from backgroundDownloader_RunWorkerCompleted, with the job queue the
        /// download produced as its argument.
        /// </summary>
        BackgroundWorker backgroundUpdater;
        /// <summary>
        /// Static, so every UpdateManager shares one progress form; each constructor replaces it,
        /// and DownloadAndApplyUpdates recreates it once it has been disposed.
        /// </summary>
        static ProgressUpdateForm progressForm = null;

        /// <summary>
        /// True means the local updates list is taken as current and is not downloaded again. When
        /// the local file exists it is reassigned on every call to GetLocalUpdateConfigFile;
        /// otherwise it keeps its earlier value.
        /// </summary>
        bool _hasDownloadedUpdatesFile = false;
        /// <summary>
        /// Once non-null this cache is returned as is by ParseTheUpdatesConfigFile, and
        /// GetFilteredAndSortedUpdatesList looks dependencies up in it.
        /// </summary>
        List<SoftwareUpdateInfo> _currentUpdatesList = null;
        Version _currentVersion = null;
        Uri _updateSource = null;

        /// <summary>
        /// Each worker is created once and reused, so a new download must not start while the
        /// previous one is still busy, because BackgroundWorker.RunWorkerAsync throws
        /// InvalidOperationException in that case.
        /// </summary>
        public UpdateManager()
        {
            progressForm = new ProgressUpdateForm();

            backgroundDownloader = new BackgroundWorker();
            // Both DoWork methods poll CancellationPending, so a CancelAsync call stops their
            // loops and marks the run as cancelled.
            backgroundDownloader.WorkerSupportsCancellation = true;
            backgroundDownloader.WorkerReportsProgress = true;
            backgroundDownloader.DoWork +=
                new DoWorkEventHandler(backgroundDownloader_DoWork);
            backgroundDownloader.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundDownloader_RunWorkerCompleted);

            backgroundUpdater = new BackgroundWorker();
            backgroundUpdater.WorkerSupportsCancellation = true;
            backgroundUpdater.DoWork +=
                new DoWorkEventHandler(backgroundUpdater_DoWork);
            backgroundUpdater.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(backgroundUpdater_RunWorkerCompleted);
        }

        #region Background worker methods
        /// <summary>
        /// method called when the update job has finished/canceled/failed
        /// </summary>
        void backgroundUpdater_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // -1 covers cancellation and errors; e.Result is read only on success, because reading
            // it after an error or a cancellation throws.
            int jobResult = -1;
            if (!e.Cancelled && e.Error == null)
            {
                //Get updates job result.
                jobResult = (int)e.Result;
            }
            // Notify subscribers
            OnApplyingUpdatesComplete(jobResult);
        }

        /// <summary>
        /// method to perform the actual apply the updates process
        /// DoWork process for the background worker control calls this method
        /// to perform its job.
        /// </summary>
        void backgroundUpdater_DoWork(object sender,
            DoWorkEventArgs e)
        {
            // InstallTheUpdates runs to completion before cancellation is reported, so a cancelled
            // run still runs its installers but is reported as -1 by the completion handler.
            BackgroundWorker w = sender as BackgroundWorker;
            Queue<ProcessStartInfo> jobsToDo = (Queue<ProcessStartInfo>)e.Argument;
            e.Result = InstallTheUpdates(w, jobsToDo);
            if (w.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// method called when the Download job has finished/canceled/failed
        /// </summary>
        void backgroundDownloader_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // jobResult becomes 0 only when the download produced a non-empty queue; an exception,
            // a cancellation or an empty queue all leave -1.
            Queue<ProcessStartInfo> jobsToDo = null;
            int jobResult = -1;
            if (!e.Cancelled && e.Error == null)
            {
                //Get updates job result.
                jobsToDo = (Queue<ProcessStartInfo>)e.Result;

                if (jobsToDo != null && jobsToDo.Count > 0)
                {
                    jobResult = 0;
                }
            }
            // The handler runs on the synchronization context that started the worker, which lets
            // it update the form shown by DownloadAndApplyUpdates.
            if (progressForm != null && progressForm.Visible)
            {
                if (jobResult == 0)
                {
                    progressForm.PrepareToClose(20, "Finished downloading updates.");
                }
                else
                {
                    progressForm.PrepareToClose(5, "No updates were downloaded.");
                }
            }
            // Notify subscribers
            OnDownloadUpdatesComplete(jobResult);

            // Installation starts only after a successful download that queued at least one job.
            if (jobResult == 0 && jobsToDo != null
                && jobsToDo.Count > 0)
            {
                // After the downloads are finished we can call the updater process
                backgroundUpdater.RunWorkerAsync(jobsToDo);
            }
        }

        /// <summary>
        /// method to perform the actual download process
        /// DoWork process for the background worker control calls this method
        /// to perform its job.
        /// </summary>
        void backgroundDownloader_DoWork(object sender,
            DoWorkEventArgs e)
        {
            // The argument is the list passed to DownloadAndApplyUpdates, which may come from any
            // of the public methods.
            BackgroundWorker w = sender as BackgroundWorker;
            List<SoftwareUpdateInfo> updatesToApply =
                (List<SoftwareUpdateInfo>)e.Argument;

            // Any exception during downloading is swallowed, leaving e.Result null, so the
            // completion handler sees no queue and reports -1.
            try
            {
                e.Result = DownloadTheUpdates(w, updatesToApply);
            }
            catch (Exception) { }

            if (w.CancellationPending)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Class Properties
        /// <summary>
        /// method to raise the update completion event
        /// </summary>
        void OnDownloadUpdatesComplete(int exitCode)
        {
            // Notify subscribers
            if (DownloadUpdatesComplete != null)
            {
                // Handlers run synchronously on the calling thread, which here is the thread that
                // raised the worker's completion event.
                DownloadUpdatesComplete(this, new AutoUpdaterEventArgs(exitCode));
            }

        }
        /// <summary>
        /// method to raise the update completion event
        /// </summary>
        void OnApplyingUpdatesComplete(int exitCode)
        {
            // Notify subscribers
            if (ApplyingUpdatesComplete != null)
            {
                ApplyingUpdatesComplete(this, new AutoUpdaterEventArgs(exitCode));
            }

        }

        /// <summary>
        /// The setter turns null into an empty string and silently ignores unsupported values, so
        /// assigning "9.3" after "9.1" leaves "9.1" in place.
        /// </summary>
        private string CMVersion
        {
            get { return _cmVersion; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                // only do this if the values are different
                if (value != _cmVersion
                    // only do this if one of the valid values
                    && _supportedCMVersions.Contains(value))
                {
                    _cmVersion = value;
                }
            }
        }
        private Version CurrentVersion
        {
            get { return _currentVersion; }
            set
            {
                // only do this if the values are different
                if (value != _currentVersion)
                {
                    _currentVersion = value;
                }
            }
        }
        /// <summary>
        /// value.Equals throws on null, so only URIs that have already passed IsValidURI are
        /// assigned here.
        /// </summary>
        private Uri UpdateSource
        {
            get { return _updateSource; }
            set
            {
                // only do this if the values are different
                if (!value.Equals(_updateSource))
                {
                    _updateSource = value;
                }
            }
        }
        private DateTime LicenseExpiration
        {
            get { return _licenseExpiration; }
            set
            {
                // only do this if the values are different
                if (!_licenseExpiration.Equals(value))
                {
                    _licenseExpiration = value;
                }
            }
        }


        /// <summary>
        /// For CMVersion "9.2" this gives "CM-9_2-Updates.txt". The name is appended directly to
        /// the source URI string, so the source must end with a slash to act as a folder.
        /// </summary>
        private string UpdatesFilename
        {
            get { return string.Format("CM-{0}-Updates.txt", CMVersion.Replace('.', '_')); }
        }

        #endregion

        #region Validation Methods
        private bool IsValidCMVersion()
        {
            return IsValidCMVersion(this.CMVersion);
        }

        private bool IsValidCMVersion(string cmVersion)
        {
            return !string.IsNullOrEmpty(cmVersion)
                    && _supportedCMVersions.Contains(cmVersion);
        }

        private bool IsValidCurrentVersion()
        {
            return IsValidCurrentVersion(this.CurrentVersion);
        }

        private bool IsValidCurrentVersion(Version version)
        {
            if (version == null)
            {
                return false;
            }

            string v = string.Format("{0}.{1}", version.Major, version.Minor);

            return IsValidCMVersion(v);
        }

        private bool IsValidURI()
        {
            return IsValidURI(UpdateSource);
        }

        /// <summary>
        /// Only the file, ftp, http and https schemes are accepted, together with a well-formed
        /// original string.
        /// </summary>
        private bool IsValidURI(Uri uri)
        {
            return (uri != null && uri.IsWellFormedOriginalString()
                && (uri.Scheme.Equals(Uri.UriSchemeFile) || uri.Scheme.Equals(Uri.UriSchemeFtp) || uri.Scheme.Equals(Uri.UriSchemeHttp) || uri.Scheme.Equals(Uri.UriSchemeHttps)));
        }

        /// <summary>
        /// LicenseExpiration is not part of this check.
        /// </summary>
        private bool IsValid
        {
            get { return IsValidCMVersion() && IsValidURI() && this.IsValidCurrentVersion(); }
        }

        /// <summary>
        /// Only ftp sources are queried, and any other scheme returns false. For ftp, two separate
        /// requests read the server timestamp and size. The result is true only when the server
        /// file is not newer than the local file's creation time and the sizes differ, for example
        /// server 1200 bytes against local 1100 bytes.
        /// </summary>
        private bool IsLocalFileCurrent(FileInfo localFileInfo, string sourceFilenameUri)
        {
            bool needDownload = false;
            Uri source = new Uri(sourceFilenameUri);

            if (Uri.UriSchemeFtp.Equals(source.Scheme))
            {
                FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(source);
                request.Credentials = new NetworkCredential();
                request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                // A network or server error throws here, and nothing in this method catches it, so
                // it reaches the caller of ListAvailableUpdates.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                var sourceUpdated = response.LastModified;
                response.Close();

                FtpWebRequest request2 = (FtpWebRequest)FtpWebRequest.Create(source);
                request2.Credentials = new NetworkCredential();
                request2.Method = WebRequestMethods.Ftp.GetFileSize;
                FtpWebResponse response2 = (FtpWebResponse)request2.GetResponse();
                var sourceSize = response2.ContentLength;
                response2.Close();

                // source has not changed since the local file was created
                if ((sourceUpdated <= localFileInfo.CreationTime)
                    // and the file sizes differ
                    && (sourceSize != localFileInfo.Length))
                {
                    needDownload = true;
                }
            }

            return needDownload;
        }


        /// <summary>
        /// Returns a FileInfo for the local list path even when the download failed, so the file
        /// may not exist. The parser then reads nothing and caches an empty list.
        /// </summary>
        private FileInfo GetLocalUpdateConfigFile()
        {
            FileInfo updatesFile = null;

            string localFile = Path.Combine(LOCALUPDATESPATH, UpdatesFilename);

            try
            {
                // With an existing local file, IsLocalFileCurrent decides the flag; for an http
                // source it returns false, so the list is fetched again on every call.
                if (File.Exists(localFile))
                {
                    // this gets changed after a server contact (or cached version)
                    // check the _hasDownloadedUpdatesFile before contacting the server
                    _hasDownloadedUpdatesFile = IsLocalFileCurrent(
                       new FileInfo(localFile), UpdateSource.ToString() + UpdatesFilename);
                }
                else
                {
                    try
                    {
                        // Failures creating the folder are ignored; the download that follows then
                        // fails to write its file and returns false.
                        if (!Directory.Exists(LOCALUPDATESPATH))
                        {
                            Directory.CreateDirectory(LOCALUPDATESPATH);
                        }
                    }
                    catch { }
                }

                // E.g. with no local file and the flag still false, the list is fetched from
                // UpdateSource plus UpdatesFilename into LOCALUPDATESPATH.
                if (!_hasDownloadedUpdatesFile)
                {
                    _hasDownloadedUpdatesFile = DownloadFileFromURL(UpdateSource.ToString()
                                                        + UpdatesFilename, localFile);
                }

                updatesFile = new FileInfo(localFile);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return updatesFile;
        }

        /// <summary>
        /// A string that is not an absolute URI makes the Uri constructor throw UriFormatException,
        /// and this method does not catch it.
        /// </summary>
        private bool DownloadFileFromURL(string urlToDownloadFrom,
                                                    string localFilename)
        {
            return DownloadFileFromURL(new Uri(urlToDownloadFrom),
                                            localFilename);
        }
        private bool DownloadFileFromURL(Uri urlToDownloadFrom, string localFilename)
        {
            // For http and https the data streams into a ".part" file that takes the final name
            // only after a complete read. Other schemes (file, ftp) go through WebClient straight
            // to the final name.
            if (urlToDownloadFrom.Scheme == Uri.UriSchemeHttp || urlToDownloadFrom.Scheme == Uri.UriSchemeHttps)
            {
                // For a URL ending in ".gz" and localFilename setup.msi, the data is saved as
                // setup.gz and then decompressed into setup.msi.
                bool isCompressed = urlToDownloadFrom.ToString().EndsWith(".gz");
                string localCompressed = localFilename;
                if (isCompressed)
                {
                    localCompressed = System.IO.Path.ChangeExtension(localCompressed, ".gz");
                }

                bool hasDownloadError = false;
                try
                {
                    WebRequest req = WebRequest.Create(urlToDownloadFrom);
                    // The same empty NetworkCredential is set on every request this class makes.
                    req.Credentials = new NetworkCredential();
                    WebResponse response = null;
                    Stream stream = null;
                    FileStream localFileStream = null;
                    StreamReader reader = null;
                    try
                    {
                        response = req.GetResponse();
                        stream = response.GetResponseStream();
                        // The download goes to a ".part" file first, so an interrupted transfer
                        // never sits under the name that later code treats as finished.
                        localFileStream = File.Create(localCompressed + ".part");

                        // Download in chunks
                        byte[] buffer = new byte[8192];
                        int bytesRead = 0;
                        DateTime startDownload = DateTime.Now;

                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            localFileStream.Write(buffer, 0, bytesRead);
                        }

                        DateTime.Now.Subtract(startDownload);
                    }
                    catch (System.Exception)
                    {
                        hasDownloadError = true;
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                        else if (stream != null)
                            stream.Close();

                        // Closing in finally releases the ".part" file even after a failed read,
                        // so the next attempt can recreate it with File.Create.
                        if (localFileStream != null)
                            localFileStream.Close();
                        if (response != null) response.Close();
                    }
                }
                catch (System.Exception) { hasDownloadError = true; }

                // On failure the partial ".part" file stays on disk; File.Create truncates it on
                // the next attempt.
                if (hasDownloadError) return false;

                // only a completely downloaded file takes the final name
                File.Delete(localCompressed);
                // File.Move throws when the target exists, which is why any older copy is deleted
                // first; File.Delete does nothing when the file is missing.
                File.Move(localCompressed + ".part", localCompressed);

                // decompress the updates file, only do this if we didnt have errors 
                if (isCompressed)
                {
                    // Decompression sits outside the try blocks, so anything it throws reaches the
                    // caller.
                    ValviVik.CribMaster.Util.FileCompression.DecompressFile(localCompressed,
                                                                        localFilename);
                }
            }
            else
            {
                // WebClient handles the file and ftp schemes; any failure returns false.
                WebClient loaderWebClient = new WebClient();
                loaderWebClient.Credentials = new NetworkCredential();
                try
                {
                    loaderWebClient.DownloadFile(urlToDownloadFrom, localFilename);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            // true means the file (decompressed when needed) is at localFilename.
            return true;
        }

        #endregion
        /// <summary>
        /// method to read in the update info file
        /// </summary>
        private List<SoftwareUpdateInfo> ParseTheUpdatesConfigFile(FileInfo fileToParse)
        {
            // Parsing happens once per instance: later calls return the cached list even if
            // SetDownloadURL has changed CurrentVersion or LicenseExpiration, and an empty result
            // from a missing file is cached as well.
            if (_currentUpdatesList == null)
            {
                _currentUpdatesList = new List<SoftwareUpdateInfo>();
                StringCollection configFileContents = new StringCollection();
                StreamReader srFile = null;
                try
                {
                    // Lines are trimmed and blank lines are dropped, so indentation and empty
                    // lines in the file do not matter.
                    using (srFile = new StreamReader(fileToParse.FullName))
                    {
                        string line;
                        while ((line = srFile.ReadLine()) != null)
                        {
                            line = line.Trim();
                            if (!string.IsNullOrEmpty(line))
                            {
                                configFileContents.Add(line);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A read failure keeps the lines read so far, and parsing continues with them.
                    if (srFile != null)
                    {
                        srFile.Close();
                    }
                }

                // The first non-empty line must be exactly ";aiu;", or nothing is parsed. Sections
                // then start with [UpdateID] lines followed by key=value lines. A [General] header
                // does not start a section, so its key lines are ignored before the first section
                // or are added to the section before it.
                if (configFileContents.Count > 0
                    && configFileContents[0].Equals(";aiu;"))
                {
                    // remove the ID line
                    configFileContents.RemoveAt(0);
                    // Each finished section is checked only when the next header or the end of the
                    // file is reached.
                    SoftwareUpdateInfo currentSUInfo = null;

                    foreach (string line in configFileContents)
                    {
                        // check for start of a new section
                        if (line.StartsWith("[") && line.EndsWith("]")
                            && !line.Equals("[General]"))
                        {
                            // if a current section exists, build it then clear it
                            if (currentSUInfo != null && !string.IsNullOrEmpty(currentSUInfo.Version))
                            {
                                // this will only add the update to the current list
                                // if the version is appropriate for the CBU version
                                if (CurrentVersion == null
                                    || new Version(currentSUInfo.Version) > CurrentVersion)
                                {
                                    // if the updates are not beyond the license date
                                    if (currentSUInfo.ReleaseDate <= LicenseExpiration)
                                    {
                                        _currentUpdatesList.Add(currentSUInfo);
                                    }
                                }
                            }

                            // create a new SU section (we are just starting)
                            currentSUInfo = new SoftwareUpdateInfo();

                            // strip out the [ ] chars
                            currentSUInfo.UpdateID = line.Trim('[', ']');

                        }
                        // only do this if we're in a section
                        else if (currentSUInfo != null)
                        {
                            // Exactly one '=' is required, so any value that contains '=', such as
                            // a URL with a query string, drops the whole line.
                            string[] lineParts = line.Split('=');

                            if (lineParts.Length == 2)
                            {
                                // only accept lines that are written in the proper format
                                if ("Name".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Name = lineParts[1];
                                }
                                else if ("URL".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // An invalid URL throws UriFormatException out of the parse.
                                    currentSUInfo.DownloadURL = new Uri(lineParts[1]);
                                }
                                else if ("Size".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    int fileSize;
                                    // A size that is not a valid Int32 is ignored and the previous
                                    // value stays.
                                    if (Int32.TryParse(lineParts[1], out fileSize))
                                    {
                                        currentSUInfo.FileSize = fileSize;
                                    }
                                }
                                else if ("ServerFileName".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.ServerFileName = lineParts[1];
                                }
                                else if ("ReleaseDate".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    DateTime releaseDate;
                                    //Always needs to be dd/MM/yyyy no matter where you are in the world
                                    if (DateTime.TryParseExact(lineParts[1], "dd/MM/yyyy", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out releaseDate))
                                    {
                                        // Only the date part is kept, which matches the date-only
                                        // comparisons used elsewhere.
                                        currentSUInfo.ReleaseDate = releaseDate.Date;
                                    }
                                }
                                else if ("Version".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Version = lineParts[1];
                                }
                                // all change log entries can 'stack'
                                else if (lineParts[0].StartsWith("Description", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Description.Add(lineParts[1]);
                                }
                                else if (lineParts[0].StartsWith("Feature", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Features.Add(lineParts[1]);
                                }
                                else if (lineParts[0].StartsWith("Enhancement", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Enhancements.Add(lineParts[1]);
                                }
                                else if (lineParts[0].StartsWith("BugFix", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.BugFixes.Add(lineParts[1]);
                                }
                                else if ("Depends".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Semicolon-separated UpdateIDs, later matched against section
                                    // header IDs in GetFilteredAndSortedUpdatesList.
                                    currentSUInfo.DependsOn.AddRange(lineParts[1].Split(';'));
                                }
                                else if ("Replaces".Equals(lineParts[0], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    currentSUInfo.Replaces.AddRange(lineParts[1].Split(';'));
                                }
                            }
                        }
                    }

                    // don't forget about the last one we read in
                    if (currentSUInfo != null && !string.IsNullOrEmpty(currentSUInfo.Version))
                    {
                        // Same checks as for the earlier sections, applied to the final section,
                        // which no following header closes.
                        if (CurrentVersion == null || new Version(currentSUInfo.Version) > CurrentVersion)
                        {
                            // if the updates are not beyond the license date
                            if (currentSUInfo.ReleaseDate <= LicenseExpiration)
                            {
                                _currentUpdatesList.Add(currentSUInfo);
                            }
                        }
                    }
                }
            }
            return _currentUpdatesList;
        }

        #region Public Methods

        /// <summary>
        /// method to set the variables to make the download call
        /// </summary>
        public bool SetDownloadURL(string cmVersion, Uri updatesUri, Version currentVersion, DateTime licenseExpiration)
        {
            // set the cm version
            if (IsValidCMVersion(cmVersion))
            {
                CMVersion = cmVersion;
            }
            else
            {
                return false;
            }

            // set the uri
            if (IsValidURI(updatesUri))
            {
                UpdateSource = updatesUri;
            }
            else
            {
                return false;
            }

            // set the current version number
            if (IsValidCurrentVersion(currentVersion))
            {
                CurrentVersion = currentVersion;
            }
            else
            {
                return false;
            }

            // Any DateTime is accepted here without checks.
            LicenseExpiration = licenseExpiration;

            return true;
        }

        /// <summary>
        /// method to list the available updates to download
        /// </summary>
        public List<SoftwareUpdateInfo> GetAvailableUpdatesByReleaseDate(DateTime releaseDate)
        {
            // Only the date parts are compared; ListAvailableUpdates may contact the update source
            // and can throw for ftp sources.
            var results = from su in ListAvailableUpdates()
                          where su.ReleaseDate.Date.Equals(releaseDate.Date)
                          select su;

            if (results == null)
            {
                return new List<SoftwareUpdateInfo>();
            }
            else
            {
                return results.ToList<SoftwareUpdateInfo>();
            }
        }

        public List<SoftwareUpdateInfo> GetAvailableUpdatesByVersion(string releaseVersion)
        {
            var results = from su in ListAvailableUpdates()
                          where su.Version.Equals(releaseVersion)
                          select su;

            if (results == null)
            {
                return new List<SoftwareUpdateInfo>();
            }
            else
            {
                return results.ToList<SoftwareUpdateInfo>();
            }
        }

        /// <summary>
        /// Returns an empty list while the settings are invalid; otherwise it may download the list
        /// file, and errors from that download reach the caller.
        /// </summary>
        public List<SoftwareUpdateInfo> ListAvailableUpdates()
        {
            if (!IsValid)
            {
                return new List<SoftwareUpdateInfo>();
            }

            FileInfo configFile = GetLocalUpdateConfigFile();
            if (configFile == null)
            {
                return new List<SoftwareUpdateInfo>();
            }
            return ParseTheUpdatesConfigFile(configFile);
        }

        /// <summary>
        /// Replaced updates and dependencies are sorted out later, on the download worker.
        /// </summary>
        public void DownloadAndApplyAllUpdates()
        {
            if (!IsValid)
            {
                return;
            }
            DownloadAndApplyUpdates(ListAvailableUpdates());
        }

        public void DownloadAndApplyUpdatesToReleaseDate(DateTime releaseDate)
        {
            if (!IsValid)
            {
                return;
            }

            // Takes every available update released on or before the given day.
            List<SoftwareUpdateInfo> updatesList = ListAvailableUpdates().Where(u => u.ReleaseDate.Date <= releaseDate.Date).ToList();
            DownloadAndApplyUpdates(updatesList);
        }

        /// <summary>
        /// Chooses every available update below the requested version plus the lowest one at or
        /// above it. E.g. with 9.1.1, 9.1.2, 9.1.4 and 9.1.5 available and "9.1.3" requested, it
        /// downloads 9.1.1, 9.1.2 and 9.1.4. Any exception, such as an unparsable version string,
        /// is swallowed and nothing is downloaded.
        /// </summary>
        public void DownloadAndApplyUpdatesToVersion(string minReleaseVersion)
        {
            if (!IsValid || string.IsNullOrEmpty(minReleaseVersion))
            {
                return;
            }

            try
            {
                Version versionDelta = null;

                // we need to build a list of all the versions needed, not all versions between
                List<SoftwareUpdateInfo> updatesToDownload = new List<SoftwareUpdateInfo>();

                // new Version throws for strings such as "9"; the catch below swallows that.
                Version v1 = new Version(minReleaseVersion);
                SoftwareUpdateInfo si = null;
                foreach (SoftwareUpdateInfo item in ListAvailableUpdates())
                {
                    Version v2 = new Version(item.Version);

                    // every version below the requested version is needed
                    if (v2 < v1)
                    {
                        updatesToDownload.Add(item);
                        continue;
                    }

                    // ordering by the version itself matches ordering by its difference from the requested version
                    Version vd = v2;

                    // if there is not yet a versionDelta, set one
                    // if there already is one, only reset it if the new
                    // one is closer
                    if (versionDelta == null || vd < versionDelta)
                    {
                        // Keeps the lowest version seen so far among those at or above v1,
                        // together with its update.
                        versionDelta = vd;
                        si = item;
                    }
                }

                // add the 'closest' version which matches the requested min version
                if (si != null)
                {
                    updatesToDownload.Add(si);
                }


                // download them
                DownloadAndApplyUpdates(updatesToDownload);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// method to to download AND install the update files
        /// </summary>
        public void DownloadAndApplyUpdates(List<SoftwareUpdateInfo> updatesToDownload)
        {
            // Returns at once; results arrive later through DownloadUpdatesComplete and then
            // ApplyingUpdatesComplete.
            if (!IsValid)
            {
                return;
            }

            // A form closed after an earlier run is disposed and cannot be shown again, so a fresh
            // one replaces it.
            if (progressForm.IsDisposed)
            {
                progressForm = new ProgressUpdateForm();
            }
            progressForm.Show();

            progressForm.DisplayText = "Now downloading updates. This process may take a long time to complete.";
            // Throws InvalidOperationException if the previous download is still running.
            backgroundDownloader.RunWorkerAsync(updatesToDownload);
        }

        #endregion
        /// <summary>
        /// method to remove any files that have been replaced 
        /// </summary>
        private List<SoftwareUpdateInfo> GetFilteredAndSortedUpdatesList(
                                            List<SoftwareUpdateInfo> updatesToDownload)
        {
            // Keeps the newest updates and drops those replaced by a kept one. Items are visited
            // newest version first, and since LINQ sorting is stable, equal versions keep newest
            // release date first. E.g. if 9.1.5 lists A in Replaces, update A at 9.1.3 is skipped,
            // and A's own Replaces and DependsOn entries are never collected.
            List<SoftwareUpdateInfo> filteredSUList = new List<SoftwareUpdateInfo>();

            List<string> replaced = new List<string>();
            List<string> dependson = new List<string>();
            foreach (SoftwareUpdateInfo item in updatesToDownload.OrderByDescending(u => u.ReleaseDate).OrderByDescending(u => new Version(u.Version)))
            {
                // only build a list of these that are not replaced
                if (!replaced.Contains(item.UpdateID))
                {
                    filteredSUList.Add(item);
                    // add any updates that are replaced, but not the same one is as the download list
                    foreach (string replaceID in item.Replaces)
                    {
                        // add the SoftwareUpdates which are NOT already being dealt with 
                        if (!replaced.Contains(replaceID))
                        {
                            replaced.Add(replaceID);
                        }
                    }
                    // add any SoftwareUpdates which are dependancys on the one being downloaded
                    foreach (string dependsID in item.DependsOn)
                    {
                        // add the SoftwareUpdates which are NOT already being dealt with 
                        if (!dependson.Contains(dependsID))
                        {
                            dependson.Add(dependsID);
                        }
                    }
                }
            }

            // add what the file actually depends on
            foreach (string mhItem in dependson)
            {
                // Each dependency is looked up in the full parsed list, so it can be added even if
                // it was not requested or was replaced; only direct dependencies are followed. If
                // ListAvailableUpdates never ran, this list is null and the lookup throws, which
                // backgroundDownloader_DoWork swallows.
                SoftwareUpdateInfo dependency = _currentUpdatesList
                                        .FirstOrDefault(su => su.UpdateID.Equals(mhItem));
                if (dependency != null && !filteredSUList.Contains(dependency))
                {
                    filteredSUList.Add(dependency);
                }
            }

           
            return filteredSUList;
        }

        /// <summary>
        /// An .exe is started directly from its own folder; .msi files are installed and .msp
        /// patches applied through msiexec. Any other extension returns null and is not queued. For
        /// msiexec, /passive shows only progress and /l*v writes a verbose log named installLog.txt
        /// in the working directory; an .exe gets the same switches, and their meaning depends on
        /// that installer.
        /// </summary>
        private static ProcessStartInfo BuildProcessInfo(string localupdatesFilename)
        {
            ProcessStartInfo info = null;
            string processArguments = string.Empty;
            FileInfo fi = new FileInfo(localupdatesFilename);

            // exe installer
            if (fi.Extension.Equals(".exe", StringComparison.InvariantCultureIgnoreCase))
            {
                info = new ProcessStartInfo(fi.Name);
                info.WorkingDirectory = fi.DirectoryName;
                info.Arguments = "/passive /l*v installLog.txt";
            }
            // msi files
            else
            {
                if (fi.Extension.Equals(".msi", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Quotes are removed from the file name so that it cannot end the quoted
                    // argument early.
                    processArguments = string.Format("/i \"{0}\" /passive /l*v installLog.txt", fi.Name.Replace("\"", string.Empty));
                }
                else if (fi.Extension.Equals(".msp", StringComparison.InvariantCultureIgnoreCase))
                {
                    processArguments = string.Format("/update \"{0}\" /passive /l*v installLog.txt", fi.Name.Replace("\"", string.Empty));
                }

                if (!string.IsNullOrEmpty(processArguments))
                {
                    info = new ProcessStartInfo("msiexec.exe");
                    // msiexec is started without the shell, so it is found through the process
                    // search path.
                    info.UseShellExecute = false;
                    info.WorkingDirectory = fi.DirectoryName;
                    info.Arguments = processArguments;
                }
            }

            return info;
        }
        /// <summary>
        /// method to download the updat files
        /// </summary>
        private Queue<ProcessStartInfo> DownloadTheUpdates(BackgroundWorker bw,
            List<SoftwareUpdateInfo> updatesToDownload)
        {
            // The while loop runs at most once because of the break at its end; it only skips the
            // work when the list is null or a cancellation is pending.
            Queue<ProcessStartInfo> jobsToDo = new Queue<ProcessStartInfo>();
            while (updatesToDownload != null && !bw.CancellationPending)
            {
                // build a list of the ones we will actually download
                List<SoftwareUpdateInfo> filteredList =
                    GetFilteredAndSortedUpdatesList(updatesToDownload);

                // note the start time so the job lasts at least a few seconds
                DateTime startDownload = DateTime.Now;

                // download each file
                // add in to by version order and handle the replaies after 
                foreach (SoftwareUpdateInfo item in filteredList
                                        .OrderBy(u=>new Version(u.Version)))
                {
                    // Each update gets its own folder, so two updates with the same ServerFileName
                    // do not overwrite each other.
                    string localupdatesFilename = Path.Combine(
                                                                LOCALUPDATESPATH,
                                                                CMVersion,
                                                                item.UpdateID,
                                                                item.ServerFileName);

                    bool isDownloaded = false;

                    // Check if file is already exists
                    if (File.Exists(localupdatesFilename))
                    {
                        // File already exists, download not required
                        isDownloaded = true;
                    }
                    else
                    {
                        // make sure the containing directories are there!
                        if (!Directory.Exists(Path.GetDirectoryName(localupdatesFilename)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(localupdatesFilename));
                        }

                        // The DownloadURL may end in ".gz", in which case the decompressed file
                        // ends up at localupdatesFilename.
                        if (DownloadFileFromURL(item.DownloadURL, localupdatesFilename))
                        {
                            isDownloaded = true;
                        }
                    }

                    // only do this if the files were downloaded correctly
                    if (isDownloaded)
                    {
                        // Failed downloads and unsupported extensions are left out of the queue
                        // while the others still run.
                        ProcessStartInfo psi = BuildProcessInfo(localupdatesFilename);
                        if (psi != null)
                        {
                            jobsToDo.Enqueue(psi);
                        }
                    }
                }
                // Pads the job to about five seconds. currentTime moves ahead one second per
                // one-second sleep, so a download taking 2 seconds sleeps three times. The test
                // reads the Seconds component rather than TotalSeconds, so a 61-second download
                // counts as 1 and sleeps four more times.
                DateTime currentTime = DateTime.Now;
                while (currentTime.Subtract(startDownload).Seconds < 5)
                {
                    Thread.Sleep(1000);
                    currentTime = currentTime.AddSeconds(1);
                }
                break;
            }

            return jobsToDo;
        }
        /// <summary>
        /// method to actually install the updat files
        /// </summary>
        private int InstallTheUpdates(BackgroundWorker bw,
            Queue<ProcessStartInfo> jobsToDo)
        {
            // 0 if every job exits with 0; otherwise the last failure wins, where a nonzero exit
            // code is kept as is and a job that cannot be started or waited on gives -1. E.g. exit
            // codes 0, 1603, 0 return 1603.
            int returnCode = 0;

            while (jobsToDo != null && !bw.CancellationPending)
            {
                bool isDone = false;
                try
                {
                    // Jobs are run in queue order without being dequeued, each waiting for the one
                    // before it to exit.
                    foreach (ProcessStartInfo job in jobsToDo)
                    {
                        Process process = null;
                        try
                        {
                            process = Process.Start(job);
                            process.WaitForExit();
                            if (!process.HasExited)
                            {
                                process.Kill();
                            }

                            int exitCode = process.ExitCode;
                            if (exitCode != 0)
                            {
                                returnCode = exitCode;
                            }
                        }
                        catch (System.Exception)
                        {
                            returnCode = -1;
                        }
                        finally
                        {
                            if (process != null)
                                process.Close();
                        }
                    }
                    // Cancellation is checked only before the jobs start, not between them, and
                    // the loop always ends after a single pass.
                    break;
                }
                catch (System.Exception)
                {

                }
                finally
                {
                    isDone = true;
                }

                // if we are done or the background worker is canceling, cal it a day
                if (isDone || bw.CancellationPending)
                {
                    break;
                }
            }
            return returnCode;
        }
    }
}
