/*
 * Refreshes the locally cached server data under one lock. It first checks the connection, the
 * license and optionally a ping, then clears caches and copies security and change-tracking
 * settings into the local settings. It then runs a fixed sequence of fetch steps (options,
 * employees, items, stations and others), each framed by a progress message and a
 * PerformanceManager task. Employee and station queries are built as SQL text with numbered
 * placeholders in a SQLFilterBuilder, and switch to CHANGETABLE-based incremental queries when
 * change tracking applies. When every step succeeds, FreshDownload subscribers are started
 * asynchronously and the next change-tracking version is saved last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValviVik.CribMaster.Data;
using Csla;
using Csla.WORMapper;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data.Util;
using System.Threading;
using System.Globalization;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.BOL;
using System.IO.Ports;
using static ValviVik.ATR.BOL.Utilities;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement;
using static ValviVik.ATR.Data.Employee;
using System.Collections;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using CommonResources;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;
using ValviVik.ATR.BOL.Properties;
using BinaryImage = ValviVik.ATR.Data.BinaryImage;
using Crib = ValviVik.ATR.Data.Crib;
namespace ValviVik.ATR.BOL
{
    public partial class DataDownloader
    {
        /// <summary>
        /// Raised only through OnFreshDownload near the end of a successful Download, and handlers
        /// are started with BeginInvoke rather than run on the downloading thread.
        /// </summary>
        public static event Action FreshDownload;

        /// <summary>
        /// Callers are serialized by _downloadLock for the whole run. The method returns quietly
        /// when not connected, when the license check fails, or after a failed ping marks the
        /// client disconnected. customDownloader may be null; otherwise it runs after all built-in
        /// steps.
        /// </summary>
        public static void Download(Action customDownloader)
        {
            lock(_downloadLock)
            {
                try
                {
                    // Returning here happens before any cache is cleared or timing is started, so
                    // a disconnected client keeps its previous data.
                    if (!ATRLiteManager.Connected) return;

                    PerformanceManager.Start("DATA DOWNLOAD");

                    // Cleared before any setting is read so that the values read below are not
                    // taken from the previous download's cached values.
                    GlobalSettingsCache.Base.ClearCache();
                    SecurityManager.Global.EmployeeCache.ClearCache();
                    ATRLiteManager.Global.ClearCache();
                    // The flag is the inverse of PingOnlyDisconnected. With that setting at its
                    // default of true, PingWhenConnected is false and the ping below is skipped.
                    ATRLiteManager.Global.PingWhenConnected = !GlobalSettingsCache.Get("ATR", "PingOnlyDisconnected", true);
                    Exception pingException = null;

                    // With the ping disabled the first operand is already true, so PingService is
                    // never called. With it enabled, a result of -1 counts as a failed ping.
                    if (LicenseHelper.CheckLicense())
                    {
                        //check server connectivity
                        if (!ATRLiteManager.Global.PingWhenConnected || (ATRLiteManager.Global.PingService(Settings.Default.PingTimeout) != -1))
                        {
                            // do nothing, call will continue into the rest of the function
                        }
                        else
                        {
                            // was disconnected, set us to disconnected
                            ATRLiteManager.SetDisconnected(pingException == null ? new Exception("Ping timed out") : pingException);
                            // The download stops after the client is marked disconnected, and none
                            // of the fetch steps run.
                            return;
                        }
                    }
                    else
                    {
                        // A failed license check ends the download without marking the client
                        // disconnected.
                        return;
                    }
                    

                    // Parsing and formatting in the rest of the download on this thread, such as
                    // Int32.Parse of crib strings, follow the UI culture from here on.
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CurrentUICulture;

                    _mySiteGroupSites = null;
                    // These are copied from server settings before any employee fetch, because
                    // FetchEmployees and SQLFetchEmployees read CribSecurity and ATRTransSecurity
                    // from Settings.Default.
                    Settings.Default.ATRTransSecurity = GlobalSettingsCache.Get("Options", "ATRTransSecurity", false);
                    Settings.Default.CribSecurity = GlobalSettingsCache.CribSecurity;

                    bool changeTrackingEnabled = GlobalSettingsCache.Get("SQLCHANGETRACKING", "EnableInterface", false);
                    // The settings file is written only when the server value differs from the
                    // stored one, not on every download.
                    if (Settings.Default.ChangeTracking != changeTrackingEnabled)
                    {
                        Settings.Default.ChangeTracking = changeTrackingEnabled;
                        Settings.Default.Save();
                    }
                    // Stays 0 when change tracking is off, so the version store at the end of the
                    // download is skipped.
                    int nextChangeTrackingVersion = 0;
                    if (Settings.Default.ChangeTracking)
                    {
                        // The next version is read before any data is fetched, so the version
                        // saved at the end does not run ahead of the data actually downloaded.
                        nextChangeTrackingVersion = GetChangeTrackingVersion();
                        // A stored version above 0 means an earlier sync completed. 0 means
                        // nothing is stored yet, and the log reports a full sync.
                        if (Settings.Default.ChangeTrackingVersion > 0)
                        {
                            ATRLiteManager.Logger.InfoFormat("Performing Incremental Sync - Current Change Tracking Version: {0} - Next Version: {1}", Settings.Default.ChangeTrackingVersion, nextChangeTrackingVersion);
                        }
                        else
                        {
                            ATRLiteManager.Logger.InfoFormat("Performing Full Sync - Next Change Tracking Version: {0}", nextChangeTrackingVersion);
                        }
                    }

                    // A machine whose crib is missing only produces an error message; the download
                    // continues for the other machines.
                    foreach (IMachine m in ATR.Hardware.MachineManager.GlobalManager.Machines)
                    {
                        Crib c = Crib.Get(m.Crib);
                        if (c == null)
                        {
                            ATRLiteManager.Global.OnErrorMessage(string.Format(ATRMessage.Crib_0_does_not_exist_in_your_database, m.Crib));
                        }
                    }


                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Options);
                    PerformanceManager.StartTask("OPTIONS");
                    GetOptions();
                    PerformanceManager.StopTask();

                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Employee_List);
                    PerformanceManager.StartTask("EMPLOYEE");
                    GetEmployees();
                    // The fingerprint cache is loaded only after the employee merge, and only when
                    // a fingerprint reader is present.
                    if (ATRLiteManager.Global.FingerPrintReader != null) ValviVik.ATR.Data.Employee.FingerprintCache.LoadCache();
                    PerformanceManager.StopTask();

                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Item_List);
                    PerformanceManager.StartTask("ITEMS");
                    GetItems();
                    PerformanceManager.StopTask();

                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Bin_List);
                    PerformanceManager.StartTask("STATIONS");
                    GetStations();
                    PerformanceManager.StopTask();

                    // Runs after the stations step and sends no progress message of its own.
                    PerformanceManager.StartTask("ITEMSFROMSTATION");
                    GetItemsFromStation();
                    PerformanceManager.StopTask();

                    // In EDrawer mode the user tables, UDF lengths and linked files are not
                    // downloaded at all.
                    if (!Settings.Default.EDrawer)
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_User_Table_Information);
                        PerformanceManager.StartTask("USERTABLES");


                        // store SQL Table name and its primary key in cache
                        BinaryImage.SaveUserTableInfo();
                        GetUDFLengths();

                        GetUserTables();
                        PerformanceManager.StopTask();

                        //Download linked files if it's enabled
                        if (Settings.Default.DownloadLinkedFiles)
                        {
                            ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Linked_Files);
                            PerformanceManager.StartTask("LINKEDFILES");
                            GetLinkedFiles();
                            PerformanceManager.StopTask();
                        }
                    }

                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Refreshing_crib_options);
                    PerformanceManager.StartTask("CRIBOPTIONS");
                    // Each MyCribs entry must be numeric. A non-numeric entry throws in
                    // Int32.Parse, and the rethrow below then aborts the download before
                    // FreshDownload is raised and before the version is saved.
                    foreach (string cribStr in Settings.Default.MyCribs)
                    {
                        int crib = Int32.Parse(cribStr);
                        ATRLiteManager.Global.TryGetExtraCribOptions(crib);
                    }
                    PerformanceManager.StopTask();

                    // Checkout records and transaction reason codes are needed only by offline
                    // returns or by selecting unusables at login, so either setting alone loads
                    // both.
                    if (Settings.Default.AllowOfflineReturn || Settings.Default.SelectUnusablesOnLogin)
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Check_out_records);
                        PerformanceManager.StartTask("CHECKOUT");
                        GetCHECKOUT();
                        PerformanceManager.StopTask();
                        PerformanceManager.StartTask("Reason Codes");
                        GetTransReason();
                        PerformanceManager.StopTask();
                    }

                    // Runs on every download without a progress message. The flag it returns is
                    // not used here.
                    GetSerialStatusUnusableRC();

                    ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_SerialId);
                    PerformanceManager.StartTask("ItemSerial");
                    GetItemSerial();
                    PerformanceManager.StopTask();

                    if (Settings.Default.AllowToolbags)
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Toolbags);
                        PerformanceManager.StartTask("ToolBag");
                        GetToolBag();
                        PerformanceManager.StopTask();
                    }

                    if (Settings.Default.EnableSearchByKeyword)
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Keywords);
                        PerformanceManager.StartTask("Keywords");
                        GetKeywords();
                        PerformanceManager.StopTask();
                    }

                    if (Settings.Default.IssueLotConfirmation)
                    {
                        ATRLiteManager.Global.OnActionMessage(ATRMessage.Retrieving_Lot_Numbers);
                        PerformanceManager.StartTask("LotNumber");
                        GetLotNumbers();
                        PerformanceManager.StopTask();
                    }

                    ATRLiteManager.Logger.Info("Attempting Custom Download");
                    // The custom step runs after every built-in step and before the broadcast
                    // message check.
                    if (customDownloader != null) customDownloader();

                    CheckBroadCastMessage();

                    // An empty action message follows the last step.
                    ATRLiteManager.Global.OnActionMessage("");
                    PerformanceManager.Stop();

                    // An RFID machine takes precedence. Otherwise, only machines implementing
                    // IShowCheckoutItems lead to CheckItemsOut being called with
                    // ATRLiteManager.Global.CheckItemsOut.
                    if (ATR.Hardware.MachineManager.GlobalManager.HaveRFIDMachine())
                    {
                        ATRLiteRFID.GlobalManager.CheckItemsOut();
                    }
                    else if (ATR.Hardware.MachineManager.GlobalManager.HaveMachineInterfaceType(typeof(IShowCheckoutItems)))
                    {
                        ATRLiteRFID.GlobalManager.CheckItemsOut(ATRLiteManager.Global.CheckItemsOut);
                    }

                    // Subscribers are started before the new change-tracking version is stored.
                    OnFreshDownload();

                    // Saved last, so if any earlier step throws, the stored version is unchanged
                    // and the next download asks for changes since the old version again.
                    if (nextChangeTrackingVersion > 0)
                    {
                        Settings.Default.ChangeTrackingVersion = nextChangeTrackingVersion;
                        Settings.Default.Save();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure leaves the lock and reaches the caller, and nothing after the
                    // failing step runs.
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Each subscriber in the invocation list is started separately with BeginInvoke and an
        /// empty callback. The method does not wait for handlers, and one handler throwing does not
        /// keep the others from being started.
        /// </summary>
        public static void OnFreshDownload()
        {
            // Nothing is started if no handler has subscribed to FreshDownload.
            Action handlers = FreshDownload;
            if (handlers == null) return;
            foreach (Action r in handlers.GetInvocationList())
            {
                r.BeginInvoke(delegate(IAsyncResult ar) { }, null);
            }
        }

        /// <summary>
        /// The serial-status reason codes are saved only when RetSerialStatusUnusableFlag is true.
        /// The same flag is returned, so true means they were saved.
        /// </summary>
        public static bool GetSerialStatusUnusableRC()
        {
            if (Settings.Default.RetSerialStatusUnusableFlag == true)
                BinaryImage.SaveSerialStatusReasonCodes();

            return Settings.Default.RetSerialStatusUnusableFlag;
        }

        /// <summary>
        /// Read from the local settings rather than the server.
        /// </summary>
        public static string GetMySiteId()
        {
            return Settings.Default.MySiteId;
        }

        /// <summary>
        /// A merger is built and DoMerge runs only when it reports Mergable. The lock keeps calls
        /// that take empSyncObject from merging at the same time.
        /// </summary>
        public static void GetEmployees()
        {
            lock (empSyncObject)
            {
                var merger = new SQLEmployeeMerger("");
                if (merger.Mergable)
                {
                    merger.DoMerge();
                }
            }
        }

        /// <summary>
        /// Returns active, login-enabled employees through EMPLOYEE.GetReadOnlyList. When the site
        /// is filtered, results are limited to the site group or the parent site. Under old-style
        /// crib access (CribSecurity off and SiteCribAccessOption 1), they are further limited to
        /// employees linked to one of MyCribs. On any exception the client is marked disconnected
        /// and null is returned.
        /// </summary>
        public static IList<EMPLOYEE> FetchEmployees()
        {
            IList<EMPLOYEE> employees = null;
            StringBuilder cribWhere = new StringBuilder(string.Empty);
            try
            {
                if (Settings.Default.IsSiteFiltered())
                {
                    SiteProfile site = SiteProfile.Get(GetMySiteId());

                    if (!Settings.Default.CribSecurity && site != null)
                    {
                        if (site.SiteCribAccessOption == 1)
                        {
                            // Builds a parenthesized crib list. For MyCribs {"4","7"} the text
                            // grows to "(4,7," and loses its last character, giving "(4,7)".
                            StringBuilder builder = new StringBuilder("(");
                            foreach (string c in Settings.Default.MyCribs)
                            {
                                builder.AppendFormat("{0},", c);
                            }
                            builder.Remove(builder.Length - 1, 1);
                            builder.Append(")");

                            // The crib list is written into the SQL text itself, while the parent
                            // site is supplied later through the object array.
                            cribWhere.AppendFormat("EXISTS(SELECT * FROM EMPLOYEECRIB WHERE EMPLOYEE.ID = EMPLOYEECRIB.EMPLOYEEID AND EMPLOYEECRIB.CRIB IN {0}) AND ", builder);
                        }
                    }


                    // The doubled braces survive this string.Format as "{0}", so GetReadOnlyList
                    // fills that slot with MyParentSite.
                    employees = EMPLOYEE.GetReadOnlyList(cribWhere.ToString() + string.Format("(EmployeeSiteId {0} OR EmployeeSiteId={{0}}) AND ", InSiteGroupFilter())
                                                         + "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL)",
                                                         "ID", new object[] { Settings.Default.MyParentSite });
                                                                                                     
                }
                else
                {                                      
                   

                    // cribWhere is filled only in the site-filtered branch, so here it is always
                    // empty.
                    employees = EMPLOYEE.GetReadOnlyList(cribWhere.ToString() + "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL)", "ID");
                     
                }
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);
                employees = null;
            }
            return employees;
        }


        /// <summary>
        /// Same filters as the parameterless overload, narrowed to one employee whose ID,
        /// EMPLOYEELOCALID or BADGENUMBER equals id. In the site-filtered branch id is slot {1}
        /// after MyParentSite; otherwise it is slot {0}.
        /// </summary>
        public static IList<EMPLOYEE> FetchEmployees(string id)
        {
            IList<EMPLOYEE> employees = null;
            StringBuilder cribWhere = new StringBuilder(string.Empty);
            try
            {
                if (Settings.Default.IsSiteFiltered())
                {
                    SiteProfile site = SiteProfile.Get(GetMySiteId());

                    if (!Settings.Default.CribSecurity && site != null)
                    {
                        if (site.SiteCribAccessOption == 1)
                        {
                            StringBuilder builder = new StringBuilder("(");
                            foreach (string c in Settings.Default.MyCribs)
                            {
                                builder.AppendFormat("{0},", c);
                            }
                            builder.Remove(builder.Length - 1, 1);
                            builder.Append(")");

                            cribWhere.AppendFormat("EXISTS(SELECT * FROM EMPLOYEECRIB WHERE EMPLOYEE.ID = EMPLOYEECRIB.EMPLOYEEID AND EMPLOYEECRIB.CRIB IN {0}) AND ", builder);
                        }
                    }

                    employees = EMPLOYEE.GetReadOnlyList(cribWhere.ToString() + string.Format("(EmployeeSiteId {0} OR EmployeeSiteId={{0}}) AND ", InSiteGroupFilter())
                                                         + "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL) AND (ID = {1} OR EMPLOYEELOCALID = {1} OR BADGENUMBER = {1})",
                                                         "ID", new object[] { Settings.Default.MyParentSite, id });
                                                                                                         
                                                                                                 
                }
                else
                {
                    employees = EMPLOYEE.GetReadOnlyList(cribWhere.ToString() + "(EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL)  AND (ID = {0} OR EMPLOYEELOCALID = {0} OR BADGENUMBER = {0})", "ID", new object[] { id });
                }
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);
                employees = null;
            }
            return employees;
        }

        /// <summary>
        /// Builds the base employee SELECT. Columns come from fEmployee ordered by value, so each
        /// result row lists fields in that order. With change tracking and no single employee, the
        /// query right-joins CHANGETABLE from the stored version, which keeps deleted rows with
        /// only CT.ID set. That branch does not add the inactive and login-disabled filters used by
        /// the full query.
        /// </summary>
        static SQLFilterBuilder BuildBuilder(string singleEmp)
        {
            const string fromFilter = "EMPLOYEE";
            SQLFilterBuilder builder = new SQLFilterBuilder();
            string fields = string.Join(",", fEmployee.OrderBy(q => q.Value).Select(q => q.Key).ToArray());

            if (string.IsNullOrEmpty(singleEmp) && IsChangeTrackingEnabled(fromFilter))
            {
                builder.Append(string.Format("SELECT {1}.{0},CT.ID FROM {1} ", fields, fromFilter));
                builder.Append(string.Format(" RIGHT JOIN CHANGETABLE(CHANGES [dbo].{1}, {0}) as CT ON {1}.ID=CT.ID ", Settings.Default.ChangeTrackingVersion, fromFilter));
                // A changed row is kept when SYS_CHANGE_COLUMNS is null, or when any column in
                // fEmployee is marked as changed in the mask.
                builder.Append(" WHERE (SYS_CHANGE_COLUMNS IS NULL");
                foreach (string key in fEmployee.Keys)
                {
                    builder.AppendFormat(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID({0}), {1}, 'ColumnId'), SYS_CHANGE_COLUMNS)=1", fromFilter, key);
                }
                builder.Append(") ");
            }
            else // no change tracking
            {
                builder.Append(string.Format("SELECT {0} FROM {1} WHERE (EMPLOYEEINACTIVE=0 OR EMPLOYEEINACTIVE IS NULL) AND (LOGINDISABLED=0 OR LOGINDISABLED IS NULL) ", fields, fromFilter));
            }

            // A single-employee lookup always uses the full query, because change tracking applies
            // only when singleEmp is empty.
            if (!string.IsNullOrEmpty(singleEmp))
            {
                builder.AppendFormat(" AND (ID = {0} OR BADGENUMBER = {0} OR EMPLOYEELOCALID = {0}) ", singleEmp);
            }
            return builder;
        }


        /// <summary>
        /// Adds EMPLOYEEACCESSLEVEL = 3, plus any extra condition, to a builder made from the
        /// current state of the given one. It is called before site or crib conditions are
        /// appended, so those employees bypass them.
        /// </summary>
        private static IEnumerable<object[]> FetchGlobalEmployeesToMerge(SQLFilterBuilder builder, string additionalWhere)
        {
            var levelBuilder = new SQLFilterBuilder(builder);
            levelBuilder.Append(" AND EMPLOYEEACCESSLEVEL = 3 ");
            if (!string.IsNullOrEmpty(additionalWhere))
            {
                levelBuilder.Append(additionalWhere);
            }
            return SQLDataListParams.Execute(levelBuilder);
        }

        /// <summary>
        /// builder is assigned before the try, so the caller receives it even when the fetch fails.
        /// Access-level-3 employees fetched separately are unioned in with EmpComparer so that one
        /// found by both queries appears once. On failure the client is marked disconnected and
        /// null is returned, while globalEmployees keeps any value it already received.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchEmployees(string singleEmp, out IEnumerable<object[]> globalEmployees, out SQLFilterBuilder builder)
        {
            globalEmployees = null;
            IEnumerable<object[]> employees = null;
            builder = BuildBuilder(singleEmp);
            try
            {
                bool useNewCribSecurity = Settings.Default.CribSecurity;
                // Transaction security is only in effect together with the new crib security.
                bool useTransactionSecurity = useNewCribSecurity && Settings.Default.ATRTransSecurity;
                SiteProfile site = SiteProfile.Get(GetMySiteId());
                // Old-style crib security applies only when new crib security is off and the site
                // profile exists with SiteCribAccessOption 1.
                bool useOldCribSecurity = !useNewCribSecurity && site != null && site.SiteCribAccessOption == 1;

                if (useTransactionSecurity)// new security and transaction security
                {
                    // In transaction-security mode the global employees are limited to those with
                    // at least one permission row of SCOPETYPE 0.
                    globalEmployees = FetchGlobalEmployeesToMerge(builder, "AND (EXISTS (select * from VEmployeePermissions v2 \r\n" +
                                                                           "                                        WHERE EMPLOYEE.ID = V2.EMPLOYEEID AND v2.SCOPETYPE = 0))");
                    // An employee qualifies for ClientCrib by holding Issue Items, Return Items or
                    // Return All Items there. The permission must have scope type 1, or scope type
                    // 0 with crib access option 1. Function ids are looked up by group and
                    // function name.
                    builder.AppendFormat("and exists (\r\n" +
                                         "                                        select * from VEmployeePermissions v1 inner join VEmployeeSiteCrib v2 on v1.EMPLOYEEID = v2.EMPLOYEEID \r\n" +
                                         "                                        WHERE Crib = {0} AND EMPLOYEE.ID = V1.EMPLOYEEID AND \r\n" +
                                         "                                        (v1.FUNCTIONID = {1} OR v1.FUNCTIONID = {2} OR v1.FUNCTIONID = {3})\r\n" +
                                         "                                        AND (v1.SCOPETYPE = 1 OR (v1.SCOPETYPE = 0 AND v2.CRIBACCESSOPTION = 1)))\r\n\r\n                                        ",
                                         ATRLiteManager.Global.ClientCrib,
                                         FunctionNames.GetField<int>("FUNCTIONID", new[] { "FUNCTIONGRPNAME", "FUNCTIONNAME" }, new object[] { "Transaction", "Issue Items" }),
                                         FunctionNames.GetField<int>("FUNCTIONID", new[] { "FUNCTIONGRPNAME", "FUNCTIONNAME" }, new object[] { "Transaction", "Return Items" }),
                                         FunctionNames.GetField<int>("FUNCTIONID", new[] { "FUNCTIONGRPNAME", "FUNCTIONNAME" }, new object[] { "Touchscreen", "Return All Items" }));
                }
                else if (Settings.Default.IsSiteFiltered())
                {
                    globalEmployees = FetchGlobalEmployeesToMerge(builder, null);
                    // The parentheses opened here are balanced later. With new crib security, the
                    // extra "(" from the next step is closed by the ")" appended after the crib
                    // condition. With neither crib security mode, the surplus ")" is trimmed
                    // further down.
                    builder.Append("AND (");
                    if (useNewCribSecurity)
                    {
                        builder.Append("(");
                    }
                    if (useNewCribSecurity | useOldCribSecurity)
                    {
                        builder.Append("(");
                    }
                    var sb = new StringBuilder();
                    for (int i = 0; i < SiteGroupSites().Count; i++)
                    {
                        sb.Append("{" + i + "},");
                    }
                    // For two site-group sites, sb becomes "{0},{1}," and is trimmed to "{0},{1}",
                    // producing "EmployeeSiteId IN ({0},{1})))" with the site ids as arguments.
                    builder.AppendFormat(string.Format("EmployeeSiteId IN ({0})))", sb.Remove(sb.Length - 1, 1).ToString()), SiteGroupSites().ToArray());
                }


                // In C#, | binds tighter than &&, so this reads as no transaction security and
                // either crib security mode.
                if (!useTransactionSecurity && useNewCribSecurity | useOldCribSecurity)//user site settings
                {
                    // Inside this block transaction security is always off, so the table and
                    // option depend only on useNewCribSecurity.
                    string table = !useTransactionSecurity && useNewCribSecurity ? "VEMPLOYEESITECRIB" : "EMPLOYEECRIB";
                    string option = !useTransactionSecurity && useNewCribSecurity ? "SITEACCESSOPTION" : "CRIBACCESSOPTION";
                    string cond = !useTransactionSecurity && !useNewCribSecurity && Settings.Default.IsSiteFiltered() && !useOldCribSecurity ? "OR" : "AND";
                    var sb = new StringBuilder();
                    for (int i = 0; i < Settings.Default.MyCribs.Count; i++)
                    {
                        sb.Append("{" + i + "},");
                    }
                    // Old security requires the crib access option to equal 1, while the new view
                    // accepts any nonzero site access option.
                    if (useOldCribSecurity)
                    {
                        builder.AppendFormat(string.Format(" {3} (EXISTS (SELECT * FROM {1} WHERE {2}=1 AND EMPLOYEE.ID = {1}.EMPLOYEEID AND {1}.CRIB IN ({0})))", sb.Remove(sb.Length - 1, 1).ToString(), table, option, cond),
                                             Settings.Default.MyCribs.Cast<string>().ToArray());
                    }
                    else
                    {
                        builder.AppendFormat(string.Format(" {3} (EXISTS (SELECT * FROM {1} WHERE {2}<>0 AND EMPLOYEE.ID = {1}.EMPLOYEEID AND {1}.CRIB IN ({0})))", sb.Remove(sb.Length - 1, 1).ToString(), table, option, cond),
                                             Settings.Default.MyCribs.Cast<string>().ToArray());
                    }

                    // Closes the extra parenthesis opened for new crib security in the
                    // site-filtered branch.
                    if (!useTransactionSecurity && useNewCribSecurity && Settings.Default.IsSiteFiltered())
                    {
                        builder.Append(")");
                    }
                }
                else if (!useTransactionSecurity)
                {
                    // Removes the last character. After the site filter this is the surplus ")",
                    // leaving "AND (EmployeeSiteId IN ({0},{1}))". Without a site filter it is the
                    // trailing space from BuildBuilder.
                    builder.Remove(builder.Length - 1, 1);
                }

                employees = SQLDataListParams.Execute(builder);

                if (globalEmployees != null)
                {
                    // Union also drops duplicates within the first sequence, using EmpComparer's
                    // notion of equality.
                    employees = employees.Union(globalEmployees, new EmpComparer());
                }
            }
            catch (Exception ex)
            {
                ATRLiteManager.SetDisconnected(ex);
                employees = null;
            }

            return employees;
        }

        /// <summary>
        /// Returns null when no cribs are configured. Columns are prefixed with STATION because the
        /// change-tracking form joins CT, which also has a CRIBBIN column.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchStations()
        {
            if (Settings.Default.MyCribs == null || Settings.Default.MyCribs.Count == 0) return null;
            string fields = string.Join(",", fStation.OrderBy(q => q.Value).Select(q => string.Format("STATION.{0}", q.Key)).ToArray());
            var sb = new StringBuilder();
            for (int i = 0; i < Settings.Default.MyCribs.Count; i++)
            {
                sb.Append("{" + i + "},");
            }
            SQLFilterBuilder builder = new SQLFilterBuilder();
            if (IsChangeTrackingEnabled("STATION"))
            {
                builder.Append(string.Format("SELECT {0},CT.CRIBBIN FROM STATION ", fields));
                builder.Append(string.Format(" RIGHT JOIN CHANGETABLE(CHANGES [dbo].STATION, {0}) as CT ON STATION.CRIBBIN=CT.CRIBBIN ", Settings.Default.ChangeTrackingVersion));
                builder.Append(" WHERE (SYS_CHANGE_COLUMNS IS NULL");
                foreach (string key in fStation.Keys)
                {
                    builder.AppendFormat(" OR CHANGE_TRACKING_IS_COLUMN_IN_MASK(COLUMNPROPERTY(OBJECT_ID({0}), {1}, 'ColumnId'), SYS_CHANGE_COLUMNS)=1", "STATION", key);
                }
                builder.Append(") AND ");
                // The filter uses CT.CRIB rather than STATION.CRIB so that deleted bins, whose
                // STATION columns are null after the right join, still match by crib.
                builder.AppendFormat(string.Format(" CT.CRIB IN ({0}) ", sb.Remove(sb.Length - 1, 1).ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());
            }
            else
            {
                builder.Append(string.Format("SELECT {0} FROM STATION WHERE ", fields));
                builder.AppendFormat(string.Format(" STATION.CRIB IN ({0}) ", sb.Remove(sb.Length - 1, 1).ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());
            }

            // check if temp bin supported, if not then explicitly exclude them from load.
            if (!Settings.Default.AllowAdjustTempBins)
            {
                // Bins with BinType 1 are left out unless temp-bin adjustment is allowed. Under
                // change tracking, deleted rows have a null BinType and still pass.
                builder.Append(string.Format(" AND {0}", " (BinType IS NULL OR BinType <> 1) "));
            }

            builder.Append(" ORDER BY STATION.CRIBBIN");
            return SQLDataListParams.Execute(builder);
        }

        /// <summary>
        /// Always a full query: it never uses change tracking and always excludes BinType 1 bins,
        /// whatever AllowAdjustTempBins says. cribBins must hold at least one entry, since its
        /// placeholder list is trimmed the same way as the crib list.
        /// </summary>
        public static IEnumerable<object[]> SQLFetchStations(List<string> cribBins)
        {
            if (Settings.Default.MyCribs == null || Settings.Default.MyCribs.Count == 0) return null;
            // Columns need no table prefix here because no other table is joined.
            string fields = string.Join(",", fStation.OrderBy(q => q.Value).Select(q => q.Key).ToArray());
            var sb = new StringBuilder();
            for (int i = 0; i < Settings.Default.MyCribs.Count; i++)
            {
                sb.Append("{" + i + "},");
            }
            var sb2 = new StringBuilder();
            for (int i = 0; i < cribBins.Count; i++)
            {
                sb2.Append("{" + i + "},");
            }
            SQLFilterBuilder builder = new SQLFilterBuilder();
            builder.Append(string.Format("SELECT {0} FROM STATION WHERE ", fields));
            builder.AppendFormat(string.Format(" STATION.CRIB IN ({0}) ", sb.Remove(sb.Length - 1, 1).ToString()), Settings.Default.MyCribs.Cast<string>().ToArray());

            builder.Append(string.Format(" AND {0}", " (BinType IS NULL OR BinType <> 1) "));
            
            // The cribBins values fill their own placeholders numbered from {0}, separately from
            // the crib list added earlier.
            builder.AppendFormat(string.Format(" AND CRIBBIN IN ({0}) ", sb2.Remove(sb2.Length - 1, 1).ToString()), cribBins.ToArray());
            builder.Append(" ORDER BY STATION.CRIBBIN");
            return SQLDataListParams.Execute(builder);
        }
    }
}
