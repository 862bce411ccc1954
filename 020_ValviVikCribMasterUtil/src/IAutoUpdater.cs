using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// This interface extends the IUpdater interface with more advanced querying
    /// and automatic download/apply features to download software updates 
    /// automatically.  Interface methods mirror those of the Updater program
    /// command line parameters.
    /// </summary>
    public interface IAutoUpdater
    {
        /// <summary>
        /// This method allows you to set a new download URI without having to
        /// reinitialize any objects (since the current property cannot be changed).
        /// </summary>
        bool SetDownloadURL(string cmVersion, Uri updatesUri, Version currentVersion, DateTime licenseExpiration);
        /// <summary>
        /// Each query returns candidate updates, and the DownloadAndApply methods below take the
        /// same filters: all, by release date, by version, or an explicit list.
        /// </summary>
        List<SoftwareUpdateInfo> GetAvailableUpdatesByReleaseDate(DateTime releaseDate);
        List<SoftwareUpdateInfo> GetAvailableUpdatesByVersion(string releaseVersion);
        List<SoftwareUpdateInfo> ListAvailableUpdates();
        void DownloadAndApplyAllUpdates();
        void DownloadAndApplyUpdatesToReleaseDate(DateTime releaseDate);
        void DownloadAndApplyUpdatesToVersion(string minReleaseVersion);
        void DownloadAndApplyUpdates(List<SoftwareUpdateInfo> updatesToDownload);

        /// <summary>
        /// Completion of downloading and completion of applying are reported through separate
        /// events.
        /// </summary>
        event EventHandler<AutoUpdaterEventArgs> DownloadUpdatesComplete;
        event EventHandler<AutoUpdaterEventArgs> ApplyingUpdatesComplete;
    }
}
