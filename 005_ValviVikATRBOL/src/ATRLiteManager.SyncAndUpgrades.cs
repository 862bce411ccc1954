/*
 * Handles employee logout, UI culture selection, the startup event-log entry, the check for items
 * still checked out, and the timed sync and upgrade cycle of the manager. BeginTimedSync starts a
 * one-second timer, and its handler picks for each tick a full sync (run on a background thread),
 * an upload only, or nothing, using the intervals from LoadSyncIntervals and the last-run
 * timestamps. DoUpload and DoFullSync both check and set CurrentlyDownloading and skip when it is
 * already set. Both let subscribers add work through the Syncing event by way of OnSyncing. Most
 * failures in connection-dependent steps go to SetDisconnected instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using VelneTor;
using ValviVik.ATR.Data;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using MachineManager = ValviVik.ATR.Hardware.MachineManager;
using Resources = ValviVik.CribMaster.BOL.Properties.Resources;
using STATION = ValviVik.ATR.Data.STATION;
using Crib = ValviVik.ATR.Data.Crib;

namespace ValviVik.ATR.BOL
{
    public partial class ATRLiteManager : IDisposable, IComponent
    {
        /// <summary>
        /// Ends the session in a fixed order: it resets the issue and red-flag state, saves pending
        /// transactions, stamps the session end time, clears the login values, and then sets the
        /// upload timestamp according to the RFID setup.
        /// </summary>
        public void Logout()
        {
            MostRecentIssueBin = string.Empty;
            _currentIssueManager = null;
            RedFlagOverridden = false;
            OverRedFlagLimits = false;
            this.SuspendSync = false;
            Logger.InfoFormat("Employee {0} logging out", CurrentEmployee);

            // Must run before ClearOutLoginValues, because it is passed CurrentEmployee, which
            // ClearOutLoginValues sets to null.
            SavePendingTranses(CurrentEmployee);
            // The logout time goes into the second slot of _EmployeeSessionTime.
            _EmployeeSessionTime[1] = LocalDateTimeHelper.CurrentTime;
            this.ClearOutLoginValues();
            // Without an RFID machine, _lastUpload becomes MinValue, so on the next timer tick the
            // upload interval counts as passed and an upload runs at once, unless a full sync or
            // download takes that tick. With an RFID machine, _lastUpload becomes now, so the next
            // timed upload waits a whole interval.
            if (!MachineManager.GlobalManager.HaveRFIDMachine())
            {
                this._lastUpload = DateTime.MinValue;
                if (MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(IShowCheckoutItems)))
                {
                    // Hands over this class's CheckItemsOut method as a delegate, and does so only
                    // when some machine has the IShowCheckoutItems interface.
                    ATRLiteRFID.GlobalManager.CheckItemsOut(CheckItemsOut);
                }
            }
            else
            {
                //Always Forcefully checkout all bins, check item's out, Peripheral pick item's event tends to miss sometimes
                ATRLiteRFID.GlobalManager.CheckItemsOut();
                this._lastUpload = DateTime.Now;
            }
            ChosenUnusables.Clear();
        }

        /// <summary>
        /// Resets every login-scoped value: employee, the six user fields, language, work order,
        /// user table context and supplier flag. It also logs out UserManager. Because
        /// EmployeeLanguage becomes empty, the next EnforceUICulture falls back to the configured
        /// or system default language.
        /// </summary>
        public void ClearOutLoginValues()
        {
            CurrentEmployee = null;
            CurrentUser1 = null;
            CurrentUser2 = null;
            CurrentUser3 = null;
            CurrentUser4 = null;
            CurrentUser5 = null;
            CurrentUser6 = null;
            EmployeeLanguage = string.Empty;
            CurrentWO = null;
            this.CurrentUserTableContext = UserTableInfo.context.NONE;
            SupplierLoggedIn = false;
            UserManager.Global.Logout();
        }

        /// <summary>
        /// If several handlers subscribe, invoking the multicast delegate returns the result of the
        /// last one.
        /// </summary>
        public event Func<Properties.Settings> OptionsRequired;

        /// <summary>
        /// Returns the settings supplied by the OptionsRequired handler when one is subscribed, and
        /// Settings.Default otherwise.
        /// </summary>
        private Properties.Settings GetOptions()
        {
            if (this.OptionsRequired != null)
            {
                return OptionsRequired();
            }
            return Properties.Settings.Default;
        }

        internal bool Initialized { get; private set; }

        public ApplicationSync UpgradeChecker { get; private set; }

        public bool UpgradeReady => _upgradeReady;

        /// <summary>
        /// True from the moment a download starts until the restart, including the time when the
        /// update is ready but waiting for the employee to log out.
        /// </summary>
        public bool UpgradePending => _downloadingUpdate || _upgrading || _upgradeReady;

        /// <summary>
        /// Needs UpgradeChecker to be set; CheckForUpgrades calls this only after its own null
        /// check and download.
        /// </summary>
        public void UpgradeApplication()
        {
            UpgradeChecker.RestartApplication();
        }

        /// <summary>
        /// When LetTriggerCheckAccess is on, access is granted only if a "DEVICE OPEN" transaction
        /// entry can be written to the event log; the entry holds the crib, employee and six user
        /// values. When the setting is off, the method returns true without logging.
        /// </summary>
        public bool CheckTriggerAccess(bool warnOnFail)
        {
            if (Properties.Settings.Default.LetTriggerCheckAccess)
            {
                string memo = string.Format("Crib {0}: Validate Employee {1} UDF Values ({2},{3},{4},{5},{6},{7})", Global.ClientCrib, Global.CurrentEmployee, Global.CurrentUser1, Global.CurrentUser2, Global.CurrentUser3, Global.CurrentUser4, Global.CurrentUser5, Global.CurrentUser6);
                var errorMessage = string.Empty;
                if (!EventLogger.Log(out errorMessage, memo, ValviVik.CribMaster.Data.EventLogTypes.Transaction, "DEVICE OPEN", Global.ClientCrib.ToString()))
                {
                    if (warnOnFail)
                    {
                        // An empty error from the logger is replaced with the standard
                        // machine-disconnected message so the warning is never blank.
                        if (string.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = CommonResources.ATRMessage.Unable_to_check_access_to_cabine_Machine_disconnected;
                        }
                        // Only the text before the first '!' is shown; for example "Access denied!
                        // Call support" becomes "Access denied".
                        int idx = errorMessage.IndexOf('!');
                        if (idx > -1)
                        {
                            errorMessage = errorMessage.Substring(0, idx);
                        }
                        Global.OnWarningMessage(errorMessage);
                    }
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Forwards an event-log request from the machine manager to EventLogger, casting its log
        /// type to this assembly's EventLogTypes.
        /// </summary>
        private void GlobalManager_EventLog(object sender, MachineManager.EventLogEventArgs e)
        {
            EventLogger.Log(e.MsgFormat, (ValviVik.CribMaster.Data.EventLogTypes)e.EventLogType, e.Action, e.Key, e.MsgFormatParams);
        }

        /// <summary>
        /// Chooses the language in this order: the employee's language, then the DefaultLanguage
        /// setting, then SystemDefaultLanguage. It sets both the UI culture and the formatting
        /// culture of the calling thread, so it has to run on each thread that formats text, as
        /// DoUpload and DoFullSync do.
        /// </summary>
        public void EnforceUICulture()
        {
            var newLanguage = string.IsNullOrEmpty(Global.EmployeeLanguage) ? string.IsNullOrEmpty(Properties.Settings.Default.DefaultLanguage) ? Global.SystemDefaultLanguage : Properties.Settings.Default.DefaultLanguage : Global.EmployeeLanguage;
            try
            {
                // A code of two letters or fewer is expanded to a full culture name; longer names
                // are used as given.
                if (!string.IsNullOrEmpty(newLanguage) && newLanguage.Length <= 2)
                {
                    // The list of all cultures is fetched once and kept in allCultures for later
                    // calls.
                    if (allCultures == null)
                    {
                        allCultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);
                    }
                    // First tries the culture whose name repeats the code, so "de" becomes
                    // "de-DE".
                    var c = allCultures.FirstOrDefault((q) => q.Name.Equals(string.Format("{0}-{0}", newLanguage), StringComparison.InvariantCultureIgnoreCase));
                    if (c != null)
                    {
                        newLanguage = c.Name;
                    }
                    else
                    {
                        //Try to get the first match
                        c = allCultures.FirstOrDefault((q) => q.Name.Contains(string.Format("{0}-", newLanguage)));
                        if (c != null)
                        {
                            newLanguage = c.Name;
                        }
                        else
                        {
                            // When no culture name contains the code followed by a dash, the
                            // method falls back to en-US.
                            newLanguage = "en-US";
                        }
                    }
                }

                // The culture is replaced only when the name differs (ignoring case), so repeated
                // calls do not log a switch each time.
                if (!string.IsNullOrEmpty(newLanguage) && !Thread.CurrentThread.CurrentUICulture.Name.Equals(newLanguage, StringComparison.InvariantCultureIgnoreCase))
                {
                    Logger.InfoFormat("Switching Language from {0} to {1}", Thread.CurrentThread.CurrentUICulture.Name, newLanguage);
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(newLanguage);
                    Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(newLanguage);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Failed to Switch Language from {0} to {1} \n\r Exception {2} \n\rStackTrace:{3}", Thread.CurrentThread.CurrentUICulture.Name, newLanguage, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the same language order as EnforceUICulture, but does not expand two-letter codes
        /// and changes only the UI culture. An exception from the CultureInfo constructor is not
        /// caught here and reaches the caller.
        /// </summary>
        public void CurrentUICultureChanged()
        {
            var force = string.IsNullOrEmpty(Global.EmployeeLanguage) ? string.IsNullOrEmpty(Properties.Settings.Default.DefaultLanguage) ? SystemDefaultLanguage : Properties.Settings.Default.DefaultLanguage : Global.EmployeeLanguage;
            if (!string.IsNullOrEmpty(force) && !Thread.CurrentThread.CurrentUICulture.Name.Equals(force, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.InfoFormat("Switching Language from {0} to {1}", Thread.CurrentThread.CurrentUICulture.Name, force);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(force);
            }
        }

        /// <summary>
        /// Returns true when every machine implements IRemote; with no machines at all, All also
        /// returns true.
        /// </summary>
        internal bool AllRemoteMachineTypes()
        {
            return MachineManager.GlobalManager.Machines.All((m) => m is IRemote);
        }

        /// <summary>
        /// Runs only while connected. It reads the NetStatX record for this crib to find the last
        /// report time and writes a startup entry with the down time since then. Any exception
        /// marks the manager disconnected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BirthAnnouncement()
        {
            if (Connected)
            {
                this.OnActionMessage(CommonResources.ATRMessage.Attempting_to_Log_Startup_in_EventLog);
                try
                {
                    DateTime now = DateTimeHelper.Now;
                    NetStatX startupLog;
                    startupLog = NetStatX.GetFirst("StationNumber={0}", "", this.ClientCrib);
                    if (startupLog != null)
                    {
                        string elapsedDays = string.Empty,
                               elapsedHours = string.Empty,
                               elapsedMinutes = string.Empty,
                               elapsedSeconds = string.Empty;
                        // A null LogTime counts as now, which gives zero elapsed time, so all four
                        // parts of the down-time text stay empty.
                        DateTime lastLog = startupLog.LogTime ?? now;
                        // If the clock is earlier than the last report, no span is computed and
                        // the days text carries the notice instead.
                        if (now < lastLog)
                        {
                            elapsedDays = "Down Time Cannot Be Determined";
                        }
                        else
                        {
                            // Zero parts are left out; for example, 1 day, 0 hours, 5 minutes and
                            // 3 seconds gives " Days 1 Minutes 5 Seconds 3".
                            TimeSpan elapsed = now.Subtract(lastLog);
                            int val = elapsed.Days;
                            if (val > 0)
                            {
                                elapsedDays = string.Format(" Days {0}", val);
                            }
                            val = elapsed.Hours;
                            if (val > 0)
                            {
                                elapsedHours = string.Format(" Hours {0}", val);
                            }
                            val = elapsed.Minutes;
                            if (val > 0)
                            {
                                elapsedMinutes = string.Format(" Minutes {0}", val);
                            }
                            val = elapsed.Seconds;
                            if (val > 0)
                            {
                                elapsedSeconds = string.Format(" Seconds {0}", val);
                            }
                        }
                        EventLogger.Log(
                            string.Format("ATR Started, Crib {0}, Last Report {1:MMM dd yyyy HH:mm:ss}, Elapsed Down Time{2}{3}{4}{5}", ClientCrib,
                            lastLog,
                            elapsedDays, elapsedHours, elapsedMinutes, elapsedSeconds),
                            EventLogTypes.General,
                            Resources.IDS_ATR, "ATR START");
                    }
                    else
                    {
                        // With no earlier record, the crib is passed as a format parameter of the
                        // "initial report" message.
                        EventLogger.Log("ATR Started, Crib {0}, This is the initial report",
                            EventLogTypes.General,
                            Resources.IDS_ATR, "ATR Start", ClientCrib);
                    }
                }
                catch (Exception e)
                {
                    SetDisconnected(e);
                }
            }
        }

        /// <summary>
        /// RDC Client UID
        /// </summary>
        public static void LoadClientRegistration()
        {
            // The file sits next to the executable and has the same base name with an .RDC
            // extension; for example, App.exe in the startup folder gives App.RDC. Its whole text
            // goes into the Csla client context under "RDC". When the file is missing, the context
            // is left unchanged.
            string clientRegFile = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".RDC");
            if (File.Exists(clientRegFile))
            {
                Csla.ApplicationContext.ClientContext["RDC"] = File.ReadAllText(clientRegFile);
            }
        }

        /// <summary>
        /// Logs the redo for the current employee and bin, then asks the machine manager to redo at
        /// MostRecentIssueBin.
        /// </summary>
        public void Redo()
        {
            EventLogger.Log(string.Format(Resources.IDS_EMPLOYEESHITREDOONLOCATIONS,
                                         CurrentEmployee,
                                         MostRecentIssueBin), EventLogTypes.General, Resources.IDS_ATR, "");
            MachineManager.GlobalManager.Redo(Global.MostRecentIssueBin);
        }

        public bool ItemsOutExist()
        {
            return ATRLiteRFID.GlobalManager.ItemsCurrentlyOut;
        }

        /// <summary>
        /// Under _itemsoutexistLock, checks the cheapest sources first and stops at the first hit.
        /// First come in-memory pending transactions with Mode 0, or local AtrLiteTrans rows with
        /// MODE 1 and UPDATESTATUS 1. Then, while connected, come server checkouts and item serials
        /// tied to the cribs in MyCribs. Last, while disconnected, come the local checkout and
        /// serial tables.
        /// </summary>
        public bool CheckItemsOut()
        {
            lock (_itemsoutexistLock)
            {
                bool result = false;
                if (_pendingTrans.Any((t) => t.Mode == 0) ||
                    AtrLiteTrans.Count("MODE = 1 AND UPDATESTATUS = 1") > 0)
                {
                    result = true;
                }
                else if (Connected)
                {
                    try
                    {
                        var build = new SQLFilterBuilder();
                        // For MyCribs "1" and "2", the finished filter reads "EXISTS (SELECT *
                        // FROM STATION WHERE STATION.CRIBBIN = CHECKOUT.CRIBBIN AND STATION.CRIB
                        // IN (1,2))".
                        build.Append(("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = CHECKOUT.CRIBBIN AND STATION.CRIB IN ("));
                        foreach (string crib in Properties.Settings.Default.MyCribs)
                        {
                            build.AppendFormat("{0},", int.Parse(crib));
                        }
                        // Removes the trailing comma from the crib list; with an empty MyCribs
                        // the list holds NULL so that no crib matches.
                        if (build[build.Length - 1] == ',')
                            build.Remove(build.Length - 1, 1);
                        else
                            build.Append("NULL");
                        build.Append(")");
                        build.Append(")");
                        // Counts only checkouts whose bin belongs to a station of one of this
                        // device's cribs.
                        result = ValviVik.CribMaster.Data.CHECKOUT.Count(build.GetFilterString(), build.Parameters.ToArray()) > 0;
                        if (!result)
                        {
                            build = new SQLFilterBuilder();
                            // The serial filter matches serials whose home crib is one of MyCribs,
                            // or whose bin lies at a station in one of them. The same
                            // comma-or-NULL rule closes each crib list.
                            build.Append(("(HOMECRIB IN ("));
                            foreach (string crib in Properties.Settings.Default.MyCribs)
                            {
                                build.AppendFormat("{0},", int.Parse(crib));
                            }
                            if (build[build.Length - 1] == ',')
                                build.Remove(build.Length - 1, 1);
                            else
                                build.Append("NULL");
                            build.Append(")");
                            build.Append(" OR EXISTS(SELECT * FROM STATION WHERE STATION.CRIBBIN = ITEMSERIAL.CRIBBIN AND STATION.CRIB IN (");
                            foreach (string crib in Properties.Settings.Default.MyCribs)
                            {
                                build.AppendFormat("{0},", int.Parse(crib));
                            }
                            if (build[build.Length - 1] == ',')
                                build.Remove(build.Length - 1, 1);
                            else
                                build.Append("NULL");
                            build.Append(")))");
                            // Serials with STATUS 1 are left out of the count.
                            build.AppendFormat(" AND STATUS<>{0}", 1);
                            result = ItemSerial.Count(build.GetFilterString(), build.Parameters.ToArray()) > 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed server query marks the manager disconnected, so the local
                        // fallback below can run in the same call.
                        SetDisconnected(ex);
                    }
                }

                // Connected is read again here, so this branch also runs when the server query
                // above failed.
                if (!Connected && !result)
                {
                    result = ValviVik.ATR.Data.CHECKOUT.Count("", "") > 0;
                    if (!result)
                    {
                        var filter = new SQLFilterBuilder();
                        // As on the server, local serials with STATUS 1 are not counted.
                        filter.AppendFormat(" STATUS <> {0}", 1);
                        result = LocalSerial.Count(filter.GetFilterString(), filter.Parameters.ToArray()) > 0;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Runs only when a client registration was loaded under "RDC", and then adds the default
        /// MAC address under "RDCA".
        /// </summary>
        private void
            CheckRemoteContext()
        {
            if (Csla.ApplicationContext.ClientContext.Contains("RDC"))
            {
                Csla.ApplicationContext.ClientContext["RDCA"] = ValviVik.CribMaster.Util.Network.GetDefaultMACAddress();
            }
        }

        /// <summary>
        /// The buttons argument is ignored; the machine error counts as acknowledged only when the
        /// dialog returns OK.
        /// </summary>
        private bool GlobalManager_MachineError(string obj, string errorDetails, MessageBoxButtons buttons, Exception e)
        {
            return OnErrorMessage(obj, errorDetails, false, e) == DialogResult.OK;
        }

        /// <summary>
        /// A bin is included when its station's Crib matches, or when the crib derived from the bin
        /// by CribOf matches. The where filter is lazy and runs again each time the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<string> GetCribBinsForCrib(int crib)
        {
            return (from o in STATION.GetAll()
                    where o.Crib == crib || MachineManagement.Utilities.CribOf(o.CribBin) == crib
                    select o.CribBin);
        }

        /// <summary>
        /// Shows a status message while ATRLiteOptions syncs the settings, then clears it with an
        /// empty message. When uploadOptions is true, it also saves the options through
        /// SaveToOptionChange.
        /// </summary>
        public void SyncSettings(bool uploadOptions)
        {
            ATRLiteManager.Global.OnActionMessage(CommonResources.ATRMessage.Syncing_Application_Settings);
            ATRLiteOptions.SyncSettings();
            //Complete the operation
            ATRLiteManager.Global.OnActionMessage("");
            if (uploadOptions)
            {
                //First time through, should we upload the options?
                ATRLiteManager.FirstTimeOptionsUpload();
            }
        }

        private static void FirstTimeOptionsUpload()
        {
            ATRLiteOptions.Global.SaveToOptionChange();
        }

        private void UpgradeChecker_ErrorMessage(string obj)
        {
            Logger.Error(obj);
        }

        /// <summary>
        /// Reads two crib fields as extra options: User1 nonzero means flip, and User2 is the row
        /// count. It writes them into the crib's settings. It then lines up the crib's type and
        /// device crib in the database with the machine serving that crib. Any exception marks the
        /// manager disconnected.
        /// </summary>
        internal void TryGetExtraCribOptions(int cribNumber)
        {
            try
            {
                var c = Crib.Get(cribNumber);
                if (c != null)
                {
                    bool extraFlip = c.User1.GetValueOrDefault() != 0;
                    int extraStack = c.User2.GetValueOrDefault();
                    // Only row counts from 5 to 7 are kept, and anything else becomes 0. Flip is
                    // then dropped when the count is 0: User1 1 with User2 9 gives Flip false and
                    // MaxRows 0, while User2 6 gives Flip true and MaxRows 6.
                    if (extraStack < 5 || extraStack > 7)
                    {
                        extraStack = 0;
                    }
                    if (extraFlip && extraStack == 0)
                    {
                        extraFlip = false;
                    }
                    var settings = (Properties.Settings)Properties.Settings.Default.GetCribSettings(cribNumber, null);
                    if (settings != null)
                    {
                        settings.Flip = extraFlip;
                        settings.MaxRows = extraStack;
                        settings.Save();
                    }
                    var machine = (from m in MachineManager.GlobalManager.Machines where m.Crib == cribNumber select m).FirstOrDefault();
                    if (machine != null)
                    {
                        // The first entry of MyCribs is taken as the device crib; the parse throws
                        // if the list is empty or the entry is not a number.
                        int deviceCrib = int.Parse(Properties.Settings.Default.MyCribs[0]);
                        // A machine of type 8 keeps a database type of 7; in every other case the
                        // machine's own type is used.
                        int catcher = machine.CribType == 8 && c.CribType == 7 ? c.CribType.Value : machine.CribType;
                        // The database is updated when the type differs, when the device crib
                        // itself has a DeviceCrib set, or when another crib's DeviceCrib is not
                        // the device crib.
                        if (catcher != c.CribType ||
                            (cribNumber == deviceCrib && c.DeviceCrib.HasValue) ||
                            (cribNumber != deviceCrib && deviceCrib != c.DeviceCrib))
                        {
                            Crib.SetCribType(cribNumber, catcher, deviceCrib);
                        }
                    }
                }
                else
                {
                    Global.OnActionMessage(string.Format(CommonResources.ATRMessage.Crib_0_does_not_exist_in_your_database, cribNumber));
                }
            }
            catch (Exception ex)
            {
                SetDisconnected(ex);
            }


        }

        /// <summary>
        /// Crib 0 maps to the default settings, and any other number maps to that crib's own
        /// settings.
        /// </summary>
        private System.Configuration.ApplicationSettingsBase GlobalManager_GetCribSettings(int arg)
        {
            return (arg == 0) ? ValviVik.ATR.BOL.Properties.Settings.Default : (System.Configuration.ApplicationSettingsBase)ValviVik.ATR.BOL.Properties.Settings.Default.GetCribSettings(arg, null);
        }

        /// <summary>
        /// Returns at once while a download or restart is running. Otherwise it downloads an update
        /// if one is required, and restarts only when no employee is logged in, an update is ready,
        /// and the SignalImminentUpgrade handler agrees.
        /// </summary>
        public void CheckForUpgrades()
        {
            if (_downloadingUpdate || _upgrading) { return; }
            if (!this.UpgradeReady)
            {
                try
                {
                    ATRLiteManager.Global.OnActionMessage(CommonResources.ATRMessage.Checking_for_application_updates);
                    if (ATRLiteManager.Global.UpgradeChecker != null &&
                        ATRLiteManager.Global.UpgradeChecker.UpdateRequired())
                    {
                        ATRLiteManager.Global.OnActionMessage(CommonResources.ATRMessage.Downloading_Application_Updates);
                        _downloadingUpdate = true;
                        ATRLiteManager.Global.UpgradeChecker.DownloadUpdate();
                    }
                    this.OnActionMessage("");
                }
                catch (Exception x)
                {
                    Logger.Error(string.Format("Unable to download application updates: {0}", x.Message), x);
                }
                finally
                {
                    // The download flag is cleared even when the download throws, so the next call
                    // can try again.
                    _downloadingUpdate = false;
                }
            }
            // The restart waits until nobody is logged in, so a session is never cut short by an
            // upgrade.
            if (string.IsNullOrEmpty(CurrentEmployee) && UpgradeReady)
            {
                _upgrading = true;
                try
                {
                    Logger.Info("Attempting to upgrade the application");
                    // With no handler subscribed, the restart never happens; the handler is passed
                    // 10 and must return true.
                    if (SignalImminentUpgrade != null && SignalImminentUpgrade(10))
                    {
                        UpgradeApplication();
                    }
                }
                finally
                {
                    _upgrading = false;
                }
            }
            OnActionMessage("");
        }

        /// <summary>
        /// If several handlers subscribe, only the last handler's return value decides whether the
        /// restart goes ahead.
        /// </summary>
        public event Func<int, bool> SignalImminentUpgrade;

        /// <summary>
        /// When this is null, DoFullSync uploads but skips the download step.
        /// </summary>
        public DataSync SyncAgent { get; set; }

        /// <summary>
        /// Stops any running timers and starts a one-second timer that drives all timed sync work.
        /// The intervals are loaded before the timestamps are reset.
        /// </summary>
        public void BeginTimedSync()
        {
            StopAllTimers();
            if (_timers == null)
            {
                _timers = new List<System.Timers.Timer>();
            }
            // The Ping setting is in seconds; for example, 30 gives 30000 milliseconds.
            int pingerInterval = Properties.Settings.Default.Ping * 1000;
            System.Timers.Timer uploadTimer = new System.Timers.Timer(1000);

            uploadTimer.AutoReset = true;
            uploadTimer.Elapsed += uploadTimer_Elapsed;

            LoadSyncIntervals();

            System.Timers.Timer pinger = new System.Timers.Timer(pingerInterval);
            pinger.AutoReset = true;
            pinger.Elapsed += pingElapsed;
            // Every timestamp starts at now, so each action first fires one full interval after
            // start; with UploadInterval 60, the first upload comes about 60 seconds in.
            _lastUpload = _lastDownload = _lastFullSync = _lastNetStatCheck = DateTime.Now;
            _timers.Add(uploadTimer);
            foreach (System.Timers.Timer tmr in _timers)
            {
                tmr.Start();
            }
        }

        /// <summary>
        /// Load the appropriate values for timed uploads, full sync, and download
        /// </summary>
        internal void LoadSyncIntervals()
        {
            _uploadInterval = Properties.Settings.Default.UploadInterval;
            _downLoadInterval = Properties.Settings.Default.DownloadInterval;
            if (Properties.Settings.Default.ChangeTracking)
            {
                _fullSyncInterval = Properties.Settings.Default.FullSyncInterval * 60;
            }
            else
            {
                _fullSyncInterval = 0;
            }
        }

        private void uploadTimer_Elapsed(object sender, EventArgs e)
        {
            // The CompareExchange on _uploadBusy makes a tick that arrives while the previous one
            // is still running skip its work entirely.
            if (Interlocked.CompareExchange(ref _uploadBusy, 1, 0) == 0)
            {
                try
                {
                    // Timed sync pauses while the station is idle or sync is suspended, but the
                    // NetStat check below still runs.
                    if (!IsIdle && !SuspendSync)
                    {
                        bool doDownload = false;
                        bool doUpload = false;
                        // At most one action per tick, chosen in this order: full sync, then
                        // download, then upload.
                        if (_fullSyncInterval > 0 && (DateTime.Now - _lastFullSync).TotalSeconds >= _fullSyncInterval)
                        {
                            doDownload = true;
                            // A full sync resets the saved ChangeTrackingVersion to 0 and saves it
                            // before the download starts; otherwise it works like a timed
                            // download.
                            Properties.Settings.Default.ChangeTrackingVersion = 0;
                            Properties.Settings.Default.Save();
                            _lastFullSync = DateTime.Now;
                        }
                        else if (_downLoadInterval > 0 && (DateTime.Now - _lastDownload).TotalSeconds >= _downLoadInterval)
                        {
                            doDownload = true;
                        }
                        else if (_uploadInterval > 0 && (DateTime.Now - _lastUpload).TotalSeconds >= _uploadInterval)
                        {
                            doUpload = true;
                        }

                        if (doDownload)
                        {
                            // The upload timestamp is reset too, because a full sync uploads
                            // before it downloads.
                            _lastUpload = _lastDownload = DateTime.Now;
                            // The sync runs on its own thread, so _uploadBusy is released before
                            // the sync finishes; the CurrentlyDownloading check in DoFullSync
                            // keeps two syncs from overlapping.
                            DoFullSyncAsync();
                        }
                        else if (doUpload)
                        {
                            _lastUpload = DateTime.Now;
                            // An upload runs on the timer thread, inside the busy guard.
                            DoUpload();
                        }
                    }

                    if ((DateTime.Now - _lastNetStatCheck).TotalSeconds >= 60) //NetStat check is intentionally hard coded to once per minute
                    {
                        _lastNetStatCheck = DateTime.Now;
                        CheckForNetStatReportIn();
                    }
                }
                finally
                {
                    _uploadBusy = 0;
                }
            }
        }

        /// <summary>
        /// Uploads pending transactions once and skips while a sync runs or sync is suspended. A
        /// failure sets disconnected mode and is not thrown. The flag is cleared in finally, so a
        /// failed upload does not block later syncs.
        /// </summary>
        private void DoUpload()
        {
            if (this.CurrentlyDownloading || this.SuspendSync) { return; }
            CurrentlyDownloading = true;
            this.EnforceUICulture();
            try
            {
                // PreUpload subscribers run now; the combined action they return is passed to the
                // uploader, which may be null.
                var postEvent = OnSyncing(SyncState.PreUpload);
                Logger.Info("Attempting upload");
                DataUploader.UploadPendingTransactions(true, postEvent);
                Logger.Info("Upload successful");
            }
            catch (Exception e)
            {
                Logger.Warn("Upload failed...running in disconnected mode");
                SetDisconnected(e);
            }
            finally
            {
                CurrentlyDownloading = false;
            }
        }

        public event Action<bool> CurrentlyDownloadingStateChanged;

        /// <summary>
        /// While true, the timer does no syncing and DoUpload and DoFullSync return at once; Logout
        /// sets it back to false.
        /// </summary>
        public bool SuspendSync { get; set; }

        /// <summary>
        /// The change event fires only when the value actually changes, on whichever thread set it,
        /// which may be the timer or the sync thread.
        /// </summary>
        public bool CurrentlyDownloading
        {
            get { return _downloading; }
            set
            {
                if (_downloading != value)
                {
                    _downloading = value;
                    // The handler is copied to a local first, so an unsubscribe between the null
                    // check and the call cannot leave it null.
                    var proc = CurrentlyDownloadingStateChanged;
                    if (proc != null)
                    {
                        proc(value);
                    }
                }
            }
        }

        public event Func<ATRLiteManager, SyncState, Action> Syncing;

        /// <summary>
        /// The lock on _syncIdleTime keeps _idleTime consistent between this writer and IsIdle on
        /// the timer thread.
        /// </summary>
        public void ResetIdleTime()
        {
            lock (_syncIdleTime)
            {
                _idleTime = DateTime.Now;
            }
        }

        /// <summary>
        /// True only when AdaptiveSync is above 0 and at least that many minutes have passed since
        /// the last ResetIdleTime; with AdaptiveSync 15 and the last reset 20 minutes ago, timed
        /// sync pauses.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                lock (_syncIdleTime)
                {
                    return (Properties.Settings.Default.AdaptiveSync > 0 ? (DateTime.Now.Subtract(_idleTime).TotalMinutes >= Properties.Settings.Default.AdaptiveSync) : false);
                }
            }
        }

        /// <summary>
        /// Each call starts a new lowest-priority background thread, which does not keep the
        /// process alive at exit.
        /// </summary>
        public void DoFullSyncAsync()
        {
            Thread syncer = new Thread(DoFullSync);
            syncer.Priority = ThreadPriority.Lowest;
            syncer.IsBackground = true;
            syncer.Start();
        }

        /// <summary>
        /// Runs the full cycle in a fixed order: upgrade and layout checks, database time and local
        /// clock, upload, download, then the Complete callbacks. A failed upload skips the
        /// download. Settings logging and the forced NetStat report run afterwards, unless a
        /// protocol-violation error is rethrown.
        /// </summary>
        private void DoFullSync()
        {
            if (CurrentlyDownloading || this.SuspendSync) { return; }
            CurrentlyDownloading = true;
            EnforceUICulture();
            // Upgrades and layouts are checked first; a failure in them is logged and the sync
            // goes on.
            try
            {
                CheckForUpgrades();
                CheckForLayouts();
            }
            catch (Exception e)
            {
                Logger.Error("Upgrade or layout check failed", e);
            }
            try
            {
                // The local clock is set from the database time after its settings load, so later
                // transaction times follow the server.
                TRANS.InitDatabaseTimeSettings();
                LocalDateTimeHelper.CurrentTime = Csla.WORMapper.Util.DateTimeHelper.Now;
            }
            catch (Exception e)
            {
                SetDisconnected(e);
            }
            try
            {
                var postEvent = OnSyncing(SyncState.PreUpload);
                Logger.Info("Attempting upload");
                DataUploader.UploadPendingTransactions(true, postEvent);
                Logger.Info("Upload successful");
                // The PreDownload subscribers run before the download, and their combined action
                // goes to SyncAgent to run during synchronization.
                var postEvent2 = OnSyncing(SyncState.PreDownload);
                Logger.Info("Attempting download");
                if (SyncAgent != null)
                {
                    SyncAgent.Synchronize(postEvent2);
                }
                // Complete callbacks run here directly, since nothing else is passed their action.
                var postEvent3 = OnSyncing(SyncState.Complete);
                if (postEvent3 != null)
                {
                    postEvent3();
                }
            }
            catch (WebException ex)
            {
                Logger.Warn("Download failed...running in disconnected mode");
                SetDisconnected(ex);
                // A server protocol violation is rethrown after disconnected mode is set and after
                // finally runs; every other web error is absorbed.
                if (ex.Status == WebExceptionStatus.ServerProtocolViolation)
                {
                    throw;
                }
            }
            catch (Exception e)
            {
                Logger.Warn("Download failed...running in disconnected mode");
                SetDisconnected(e);
            }
            finally
            {
                OnActionMessage("");

                CurrentlyDownloading = false;
            }
            ATRLiteOptions.LogAllSettings();
            ForceNetStatReportIn();
        }

        /// <summary>
        /// Calls each Syncing handler on its own, so one that throws does not stop the rest, and
        /// collects the actions they return. It returns one delegate that runs those actions in
        /// order, each in its own try/catch. When no handler returns an action, it returns null.
        /// </summary>
        public Action OnSyncing(SyncState state)
        {
            List<Action> customSyncers = new List<Action>();
            if (Syncing != null)
            {
                try
                {
                    foreach (Func<ATRLiteManager, SyncState, Action> callback in Syncing.GetInvocationList())
                    {
                        try
                        {
                            Action syncer = callback(this, state);
                            if (syncer != null)
                            {
                                customSyncers.Add(syncer);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Error("Syncing event error in state: " + state, e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error("Syncing event error in state: " + state, e);
                }
                finally
                {
                    // Clears any status message the handlers may have shown.
                    OnActionMessage("");
                }
            }
            if (customSyncers.Count > 0)
            {
                // The returned delegate captures the list and the state; callers run it later, and
                // each failed custom syncer is only logged.
                return delegate ()
                {
                    foreach (Action custSyncer in customSyncers)
                    {
                        try
                        {
                            Logger.InfoFormat("Attempting custom syncer in state {1}: {0}", custSyncer, state);
                            custSyncer();
                        }
                        catch (Exception e)
                        {
                            Logger.ErrorFormat("Custom syncer failed in state {2}: {0}\r\n{1}", custSyncer, e, state);
                        }
                    }
                };
            }
            return null;
        }

        /// <summary>
        /// When true, the pinger also checks the service while connected, so a lost connection can
        /// be detected; otherwise pings are only used to reconnect.
        /// </summary>
        public bool PingWhenConnected { get; internal set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pingElapsed(object sender, EventArgs e)
        {
            if (!Connected || PingWhenConnected)
            {
                // The result is cast to int; -1 or a value above PingTimeout means failure. With
                // PingTimeout 500, a result of 120 reconnects and 700 disconnects.
                int hits = (int)PingService(Properties.Settings.Default.PingTimeout);
                if (hits == -1 || hits > Properties.Settings.Default.PingTimeout)
                {
                    if (Connected)
                    {
                        Logger.Warn("Running in disconnected mode");
                        SetDisconnected(new Exception("Ping timed out"));
                    }
                }
                else if (!Connected)
                {
                    Logger.Info("Running in connected mode");
                    Connected = true;
                }
            }
        }

        /// <summary>
        /// Setting _lastNetStatReport to MinValue makes the time since the last report as large as
        /// a DateTime allows. The _netStatBusy guard skips the reset while another caller holds the
        /// flag.
        /// </summary>
        public void ForceNetStatReportIn()
        {
            if (Interlocked.CompareExchange(ref _netStatBusy, 1, 0) == 0)
            {
                _lastNetStatReport = DateTime.MinValue;
                _netStatBusy = 0;
            }
        }
    }
}
