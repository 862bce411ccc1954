/*
 * Holds the lazily created single ATRLiteManager instance and fetches screen layout files that the
 * server reports. CheckForLayouts asks the server, through RemoteScreenLayouts, for a map of
 * layout file names to hashes. It downloads each file whose local copy is missing or has a
 * different hash, and writes it next to the executing assembly. IsInFolder keeps those writes
 * inside that folder. Errors are logged and never propagate to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text;
using VelneTor;
using Csla.WORMapper;
using log4net;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.ATR;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.IssueManager;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using static System.Diagnostics.Debug;

namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager : IDisposable, IComponent
    {
        #region singleton

        private class Creator
        {
            /// <summary>
            /// The empty static constructor stops the runtime from creating _instance early, so the
            /// manager is built on the first access to Creator.
            /// </summary>
            static Creator()
            {
            }

            private Creator()
            {
            }

            internal static readonly ATRLiteManager _instance = new ATRLiteManager();
        }

        #endregion

        #region new ctor/dtr

        private void CheckForLayouts()
        {
            if (string.IsNullOrEmpty(Properties.Settings.Default.ScreenLayoutFolder))
                return;

            try
            {
                // A "Local" data portal has no web service to ask, so the layout check only runs
                // through a remote proxy.
                if (!"Local".Equals(Csla.ApplicationContext.DataPortalProxy))
                {
                    Logger.Info("Checking for layouts...");

                    var folder = Properties.Settings.Default.ScreenLayoutFolder;
                    if (!string.IsNullOrEmpty(folder))
                    {
                        // The result maps each layout's relative file name (Key) to its expected
                        // hash (Value), and gives the server path (URLPath) the files are served
                        // from.
                        var result = CommandWithArg<RemoteScreenLayoutResult, RemoteScreenLayouts, string>.Execute(folder);
                        if (result.LayoutsAvailable)
                        {
                            Logger.Debug($"{result.LayoutFiles.Count} layouts are available...");

                            string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            foreach (KeyValuePair<string, string> layout in result.LayoutFiles)
                            {
                                var assemblyFilePath = Path.GetFullPath(Path.Combine(assemblyFolder, layout.Key));
                                // A key such as "..\x.xml" resolves outside the assembly folder,
                                // fails this check and is skipped.
                                if (!IsInFolder(assemblyFolder, assemblyFilePath))
                                {
                                    Logger.Error($"Layout file '{layout.Key}' is outside the application folder and was skipped.");
                                    continue;
                                }
                                var assemblyFileExists = File.Exists(assemblyFilePath);

                                // skip if exists and hash is the same
                                if (assemblyFileExists)
                                {
                                    // Matching hashes mean the local copy is current, so no
                                    // download is made for it.
                                    if (RemoteScreenLayouts.HashFile(assemblyFilePath).Equals(layout.Value))
                                        continue;
                                }

                                try
                                {
                                    //download file here
                                    var fileUrl = new StringBuilder(VelneTor.SyncSettings.Default.ProgramUpdateURL);
                                    // For example, base "Update", URLPath "Layouts/" and key
                                    // "Main.xml" build "Update/Layouts/Main.xml"; the slash is
                                    // added only when the base lacks one.
                                    if (!VelneTor.SyncSettings.Default.ProgramUpdateURL.EndsWith("/"))
                                        fileUrl.Append("/");
                                    fileUrl.Append(result.URLPath);
                                    fileUrl.Append(layout.Key);

                                    Logger.Info("Downloading layout file '" + fileUrl.ToString());

                                    // The download happens before the delete, so a failed download
                                    // leaves the old file in place.
                                    var fileBytes = ApplicationSync.DownloadFile(fileUrl.ToString());

                                    // delete existing before you write
                                    if (assemblyFileExists)
                                        File.Delete(assemblyFilePath);

                                    File.WriteAllBytes(assemblyFilePath, fileBytes);
                                }
                                catch (Exception ex)
                                {
                                    // Each file has its own catch, so one failed download does not
                                    // stop the remaining layouts.
                                    Logger.Error($"Error downloading file '{layout.Key}'! Details:" + ex.Message);
                                }
                            }
                        }
                        else
                        {
                            Logger.Debug("No layouts were detected. Details: " + result.Details);
                        }
                    }
                }
                else
                {
                    Logger.Info(
                        "Unable to fetch layouts! ATR must be connected to a webservice!");
                }
            }
            catch (Exception ex)
            {
                // Anything else is logged, so a failed layout check does not stop the caller.
                Logger.Error("Error occurred checking for layouts: " + ex.Message);
            }
        }

        /// <summary>
        /// Expects path to be already made full by the caller; only folder is normalised here.
        /// </summary>
        private static bool IsInFolder(string folder, string path)
        {
            var basePath = Path.GetFullPath(folder);
            // The trailing separator stops "C:\App" from matching "C:\AppOther\file".
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            // The ordinal, case-insensitive compare treats paths that differ only in letter case
            // as the same place.
            return path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private void OnUpgradeReady(object sender, EventArgs eventargs)
        {
            // Only records that an upgrade is ready; nothing is run here.
            this._upgradeReady = true;
        }

        public List<String> ChosenUnusables { get; private set; }


        #endregion

        /// <summary>
        /// Each extra name is an alias with the same value as a base stage, so parsing either name
        /// yields the same value.
        /// </summary>
        public enum SyncState
        {
            /// <summary>
            /// The base stages have the values 0, 1 and 2 in order.
            /// </summary>
            PreUpload,
            PreDownload,
            Complete,
            // Other names the machine plug-ins and the shell give these stages.
            Upload = PreUpload,
            Uploading = PreUpload,
            BeginningSync = PreUpload,
            FullDownload = PreDownload,
            SaveAndUpload = PreDownload,
            Syncing = PreDownload,
        }

        #region helper classes

        public class MultiIssueEventargs : EventArgs
        {
            public string CribBin { get; set; }
            public string ItemNumber { get; set; }
            public int Quantity { get; set; }
            public bool BeginIssue { get; set; }
            public bool Successful { get; set; }
        }

        #endregion
    }
}
