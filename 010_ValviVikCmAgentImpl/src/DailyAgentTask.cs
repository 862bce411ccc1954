/*
 * Defines one scheduled agent job and holds the static job bodies those jobs run. A DailyAgentTask
 * wraps a DailyAgentTaskInfo and exposes its number, description, frequency, license need,
 * delegate and optional extra check. JobNeedsToRun decides from the agent's current day, week,
 * month and year flags and its license state whether the job is due. Update then invokes the
 * delegate inside the supplied TransactionContext and records the job number in the agent's
 * settings section. The static methods in the jobs region do the work: they read options from
 * GlobalSettingsCache, branch on whether the database is Access, Oracle or SQL Server, and mostly
 * send SQL through the context to purge old rows, roll usage history, record statistics, back up
 * the database or create orders. JobNeedsToRun must run before Update, because it is what sets
 * SettingsSection.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using System.Globalization;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Crystal;

namespace ValviVik.CmAgentImpl
{
    /// <summary>
    /// This class represents a discrete item in the list of jobs presented w/in the agent properties form.  
    /// Users will be able to enable or disable individual jobs.
    /// Each instance object will remember its enabled state internally via the settings manager.
    /// Each instance object will maintain a reference to the delegate to call when the job needs to run.
    /// The encapsulated 'job' of work is represented by the delegate.
    /// </summary>
    /// <remarks>If you are adding new jobs to the CribMaster agent, at a bare minimum you must add 
    ///          new entries to this class. See method DailyAgentTaskInfo.CreateDailyTasks in this
    /// class for details.
    /// You will also need to add a new CaseItem statement to the CmAgentImplControl.cs DeleteAgentItem method.
    /// Any additional checks to run the job should be added to the JobNeedsToRun method.</remarks> 
    [Serializable()]
    public class DailyAgentTask : TransactionableObject<DailyAgentTask>
    {
        /// <summary>
        /// Upper limit, in days, for the running average inventory. UpdateDailyAverageInventory
        /// resets the average when more than this many days have passed, and
        /// ComputeCurrentAvgBinQuantity rejects a month length above it.
        /// </summary>
        private const int MAX_AVGINVENTORYDAYS = 31;

        public override String ToString()
        {
            // Falls back to the number alone when there is no description; otherwise job 5
            // described as Backup gives "Task #5 - Backup".
            if (String.IsNullOrEmpty(JobDescription))
                return "Task #" + JobNumber.ToString();

            return String.Format("Task #{0} - {1}", JobNumber, JobDescription);
        }

        /// <summary>
        /// These read-only properties pass straight through to TaskInfo, so a task keeps no copies
        /// of its own.
        /// </summary>
        public int JobNumber { get { return TaskInfo.JobNumber; } }
        public string JobDescription { get { return TaskInfo.JobDescription; } }
        public bool LogIt { get { return TaskInfo.LogIt; } }
        public Frequency Frequency { get { return TaskInfo.Frequency; } }
        public License LicenseControllerRequired { get { return TaskInfo.LicenseControllerRequired; } }
        /// <summary>
        /// Settings section the job writes its number under. In this class it is assigned only by
        /// JobNeedsToRun, from Agent.SettingsSection, and it is null until then.
        /// </summary>
        public string SettingsSection { get; protected set; }

        public DateTime PassedDate { get; set; }

        /// <summary>
        /// Holds the job's definition; every job property above and both delegates read through it.
        /// </summary>
        public DailyAgentTaskInfo TaskInfo { get; protected set; }

        /// <summary>
        /// This is the only constructor for this class. It acts to encapsulate some code that belongs
        /// in CmAgentImplControl. Having a constructor that sets up a settings item and a delegate
        /// method reference let us maintain a very short list of 'jobs' to do in the daily task CmAgentImplControl 
        /// 
        /// </summary>
        public DailyAgentTask(DailyAgentTaskInfo info)
        {
            TaskInfo = info;
            // Copied from the info into the inherited AutoBeginTrans flag once, at construction.
            AutoBeginTrans = info.AutoBeginTrans;
        }

        /// <summary>
        /// Single/Multicast delegate that contains all of the actual appropriate methods to call.
        /// Will be invoked in the UpdateRoot method.
        /// </summary>
        public DailyTaskDelegate TaskDelegate
        {
            get { return TaskInfo.TaskDelegate; }
        }

        /// <summary>
        /// Method to control running daily jobs.
        /// Delegate defined elsewhere.
        /// </summary>
        public Func<bool> AdditionalOptionCheck
        {
            get { return TaskInfo.AdditionalOptionCheck; }
        }

        /// <summary>
        /// Delegate used below
        /// </summary>
        /// <param name="task"></param>
        /// <param name="context"></param>
        public delegate void DailyTaskDelegate(DailyAgentTask task, TransactionContext context);

        public override void Update(TransactionContext transaction)
        {
            // With no delegate the job does no work but still records its number; if the delegate
            // throws, the write below is skipped.
            if (TaskDelegate != null)
                TaskDelegate(this, transaction);

            // Records this job's number under the key CmServerSection of the section that
            // JobNeedsToRun set.
            GlobalSettingsCache.Write(SettingsSection, "CmServerSection", JobNumber);
        }

        /// <summary>
        /// This method can be overridden by child classes in order to provide detail logic about
        /// when a certain job needs to run (e.g. checking to see if the system is busy)
        /// </summary>
        public virtual bool JobNeedsToRun()
        {
            // Starts false, so a job that fails the license or frequency test is reported as not
            // due.
            bool result = false;
            // Set here because Update writes under this section later.
            SettingsSection = Agent.SettingsSection;

            // A job that requires a license controller runs only when the agent is one; jobs
            // marked License.Any skip that test.
            if (Agent.LicenseController || LicenseControllerRequired == License.Any)
            {
                // The job is due only when the agent is processing the period matching its
                // frequency; for example, a Weekly job on a run where only DoingDay is set stays
                // false.
                if ((Agent.DoingDay && Frequency == Frequency.Daily)
                    || (Agent.DoingWeek && Frequency == Frequency.Weekly)
                    || (Agent.DoingMonth && Frequency == Frequency.Monthly)
                    || (Agent.DoingYear && Frequency == Frequency.Yearly))
                {
                    // The optional extra check has the last word; without one, a matching
                    // frequency and license are enough.
                    if (AdditionalOptionCheck != null)
                        result = AdditionalOptionCheck();
                    else
                        result = true;
                }
            }

            return result;
        }

        #region "AGENT JOBS DELEGATED METHODS"

        /// <summary>
        /// Creates work orders from the schedules dated tomorrow, after first running the run-unit
        /// check.
        /// </summary>
        public static void AutoCreateScheduledWOs(TransactionContext context)
        {
            DateTime nowDate = DateTimeHelper.Now;

            // Run units are checked on every call, before the workday test, so they are processed
            // even on non-workdays.
            WO.CheckRunUnits(context);

            // Skip auto work order creation on non-workdays
            HolidayManager.HolidayCacheDictionary holidays = new HolidayManager.HolidayCacheDictionary();
            // A new holiday cache is created and loaded on each call, and today is tested against
            // it.
            holidays.Load();
            if (!holidays.IsWorkDay(nowDate))
                return;

            // Work orders are generated for the schedule date one day after today; for example, a
            // Monday run selects Tuesday's schedule.
            DateTime schedWODate = DateTimeHelper.Today.AddDays(1);
            WoFromSchedObject schedObj = WoFromSchedObject.Create();
            schedObj.SchedDate = schedWODate;
            try
            {
                // Every schedule matching the date is selected, and the orders are created inside
                // the caller's transaction.
                schedObj.SelectAll();
                schedObj.CreateWorkOrders(false, String.Empty, context);
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped as an important AgentException that carries the
                // original message and the original exception.
                throw new AgentException(EventLogTypes.Important, true, "Creating Work Orders", "Daily", ex.Message, ex);
            }
        }

        /// <summary>
        /// Do automatic satellite inventory transfers
        /// </summary>
        public static void AutomaticSatelliteTransfers(TransactionContext context, string cribFilter = null, int? cribType = null)
        {
            StationForBuddiesList stations;

            // With neither a crib list nor a crib type, transfers are evaluated for every station
            // returned by Fetch; a cribType of 0 counts as no type.
            if (String.IsNullOrEmpty(cribFilter) && ((cribType ?? 0) == 0))
            {
                stations = StationForBuddies.Fetch();
            }
            else
            {
                // Crib numbers from both sources go into one list, which becomes the SQL IN list.
                var cribs = new List<Int32>();

                if ((cribType ?? 0) != 0)
                {
                    // Every crib whose CRIBTYPE equals the given type contributes its crib number.
                    foreach (Crib crib in Csla.WORMapper.WORMapperBusinessBase<Crib>.GetReadOnlyList("CRIBTYPE={0}", "", cribType.Value))
                    {
                        cribs.Add(crib.CribMember);
                    }
                }

                string cribFilterValues = String.Empty;

                if (!String.IsNullOrEmpty(cribFilter))
                {
                    // The filter is a comma-separated list. Entries that do not parse as integers
                    // are dropped, and numbers already collected are not added twice; for example,
                    // cribFilter "3,7,x,3" with no type yields 3 and 7.
                    var cribFilterList = cribFilter.Split(',');
                    foreach (var cribStr in cribFilterList)
                    {
                        Int32 cribAdd;
                        if (Int32.TryParse(cribStr, out cribAdd))
                        {
                            if (!cribs.Contains(cribAdd))
                                cribs.Add(cribAdd);
                            else
                                Agent.LogInfo("AutoTransfers - Skipping invalid value '" + cribStr + "'");
                        }
                    }
                }
                // Cribs 3 and 7 give "3,7", so the station query below reads STATION.CRIB IN
                // (3,7), ordered by CRIBBIN.
                cribFilterValues = string.Join(",", cribs);

                stations = StationForBuddiesList.GetList("STATION.CRIB IN (" + cribFilterValues + ")", "CRIBBIN");
            }
            // ChooseAll is applied to the whole list before Save persists it as one list.
            StationForBuddies.ChooseAll(stations);
            stations.Save();
        }

        /// <summary>
        /// Will determine if the auto purchase needs to be run.  Will return false if certain criteria are not met.
        /// </summary>
        /// <returns>bool</returns>
        public static bool AutoPurchaseNeedsToRun()
        {
            // Defaults to true; only the two weekend options can turn it off.
            bool bResult = true;
            // Uses the weekday of the current time, so the result depends on when the agent runs.
            DayOfWeek weekday = DateTimeHelper.CurrentTime.DayOfWeek;

            // Determine if we can run auto purchasing on a Saturday/Sunday
            if (weekday == DayOfWeek.Saturday && GlobalSettingsCache.Get("Options", "NoSaturdayAuto", false))
            {
                // Saturday is skipped only when Options/NoSaturdayAuto is true, and the skip is
                // logged as an important event.
                EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_NOSATURDAYAUTOPURCHASE, EventLogTypes.Important,
                   ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE, "");
                bResult = false;
            }
            else if (weekday == DayOfWeek.Sunday && GlobalSettingsCache.Get("Options", "NoSundayAuto", false))
            {
                // The same rule applies to Sunday with Options/NoSundayAuto.
                EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_NOSUNDAYAUTOPURCHASE, EventLogTypes.Important,
                    ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE, "");
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Do an automatic purchase order from each supplier's data
        /// </summary>
        public static void AutoPurchase(TransactionContext context)
        {
            // The start time is written in general short format before purchasing, so it is
            // recorded even if the purchase throws.
            GlobalSettingsCache.Write("Server", "AutoPurchase", DateTimeHelper.CurrentTime.ToString("g"));

            Purchaser purchaser = Purchaser.AutoPurchase(false);

            // Logs the mode held in GlobalSettingsCache.AutoPurchase: 0 logs Off, 1 logs Some, and
            // any other value logs All.
            if (GlobalSettingsCache.AutoPurchase == 0)
                EventLog.LogAnEvent("AutoPurchase Off", EventLogTypes.Important, ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE,
                    "");
            else if (GlobalSettingsCache.AutoPurchase == 1)
                EventLog.LogAnEvent("AutoPurchase Some", EventLogTypes.Important, ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE,
                    "");
            else
                EventLog.LogAnEvent("AutoPurchase All", EventLogTypes.Important, ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE,
                    "");

            // The purchaser's print list is handed to Agent.PrintList; a null purchaser sets it to
            // null, so no list from an earlier run remains.
            if (purchaser != null)
                Agent.PrintList = purchaser.PrintList;
            else
                Agent.PrintList = null;
        }

        /// <summary>
        /// Do a daily archive/backup of the database
        /// </summary>
        public static void BackupDatabase(TransactionContext context)
        {
            // The whole backup is skipped unless Options/AutoBackup is true.
            var autoBackup = GlobalSettingsCache.Get("Options", "AutoBackup", false);
            if (!autoBackup)
                return;

            // SevenDays keeps one backup per weekday: a day subfolder for Access, or a weekday
            // number in the file name for SQL Server.
            bool sevenBackups = GlobalSettingsCache.Get("Options", "SevenDays", false);
            string path = GlobalSettingsCache.Get("Options", "BackupPath", string.Empty);

            string backupFolder = path;
            // With no configured path, the backup goes to a Backup folder under
            // GlobalSettingsCache.DataPath, that is {DataPath}\Backup.
            if (string.IsNullOrEmpty(path) || path.Length == 0)
            {
                backupFolder = String.Format(CultureInfo.CurrentCulture, "{0}\\Backup", GlobalSettingsCache.DataPath);
            }

            // Created before any day subfolder is appended to it.
            if (!Directory.Exists(backupFolder))
                Directory.CreateDirectory(backupFolder);

            // folder keeps the directory (the base folder or the day subfolder), so the password
            // file can be placed beside the database copy after backupFolder has become a file
            // path.
            string folder = backupFolder;
            // Day subfolders are used only for Access; SQL Server keeps its seven copies apart by
            // file name instead.
            if (sevenBackups && Agent.IsAccess)
            {
                // Each weekday maps to a subfolder of the same name; a Wednesday run writes into
                // Backup\Wednesday and replaces the previous Wednesday's copy.
                switch (DateTimeHelper.Now.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        backupFolder += "\\Sunday";
                        break;
                    case DayOfWeek.Monday:
                        backupFolder += "\\Monday";
                        break;
                    case DayOfWeek.Tuesday:
                        backupFolder += "\\Tuesday";
                        break;
                    case DayOfWeek.Wednesday:
                        backupFolder += "\\Wednesday";
                        break;
                    case DayOfWeek.Thursday:
                        backupFolder += "\\Thursday";
                        break;
                    case DayOfWeek.Friday:
                        backupFolder += "\\Friday";
                        break;
                    case DayOfWeek.Saturday:
                        backupFolder += "\\Saturday";
                        break;
                }

                if (!Directory.Exists(backupFolder))
                    Directory.CreateDirectory(backupFolder);
                folder = backupFolder;
            }

            if (Agent.IsAccess)
            {
                // For Access the database name is the file path. Any earlier copy is deleted
                // first, because File.Copy without overwrite fails when the target exists.
                string fileName = Cfg.GetDatabaseName(default(SchemaCategory).ToString());
                backupFolder = Path.Combine(backupFolder, Path.GetFileName(fileName));
                File.Delete(backupFolder);
                File.Copy(fileName, backupFolder);
                // Logs the backup destination as a warning-level event, with the source file name.
                EventLog.LogAnEvent(backupFolder, EventLogTypes.Warning, "Backup", Path.GetFileName(fileName));

                // A companion file with the same base name and a .Pwd extension is copied into
                // folder too, when it exists.
                fileName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".Pwd");
                if (File.Exists(fileName))
                {
                    backupFolder = Path.Combine(folder, Path.GetFileName(fileName));
                    File.Delete(backupFolder);
                    File.Copy(fileName, backupFolder);
                }
            }
            else if (Agent.IsSQL)
            {
                // For SQL Server the server itself writes the backup, through a BACKUP DATABASE
                // statement.
                string dbName = Cfg.GetDatabaseName(default(SchemaCategory).ToString());
                string backupcommand = string.Empty;
                // With SevenDays the weekday number is appended, and DayOfWeek counts Sunday as 0,
                // so database Main on a Tuesday gives Main_2.BAK. Otherwise a single Main.BAK is
                // overwritten each time by WITH INIT.
                if (sevenBackups)
                    backupcommand = String.Format(CultureInfo.CurrentCulture, "{0}_{1}.BAK", dbName, (int)DateTimeHelper.Now.DayOfWeek);
                else
                    backupcommand = String.Format(CultureInfo.CurrentCulture, "{0}.BAK", dbName);

                // With no configured path, only the bare file name is sent and the server picks
                // the location. Otherwise the file goes under the configured folder, a path that
                // is resolved on the server.
                if (String.IsNullOrEmpty(path))
                    backupFolder = backupcommand;
                else
                    backupFolder = Path.Combine(backupFolder, backupcommand);

                // BACKUP DATABASE cannot run inside a transaction. Pending work is committed
                // first, and a new transaction is opened afterwards so the caller still holds an
                // open one.
                context.Commit();
                // The database name is bracket-escaped and the path quote-escaped, because both
                // are placed directly in the statement text.
                context.ExecuteCommand(String.Format("BACKUP DATABASE [{0}] TO DISK='{1}' WITH INIT", (dbName ?? String.Empty).Replace("]", "]]"), backupFolder.Replace("'", "''")));
                context.BeginTrans();
            }
        }

        /// <summary>
        /// Checks bins to see if reservation calc is necessary.
        /// </summary>
        public static void CheckReservationNeeds(TransactionContext context)
        {
            // Start and end times are taken around the loop and logged, to show how long the
            // recalculation took.
            DateTime start = DateTimeHelper.Now;
            SQLFilterBuilder filter;
            // On Access, bins are found through a subquery over reservations and their details.
            // Other databases use the VAllCribBinReservOrderQtyLT view, selecting bins whose
            // reservation quantities differ from their order quantities.
            if (Agent.IsAccess)
            {
                filter = "CRIBBIN IN (SELECT RESERVATIONCRIBBIN FROM RESERVATION INNER JOIN RESERVATIONDETAIL ON RESERVATION.RESERVATIONNO = RESERVATIONDETAIL.RESERVATIONNO WHERE ";
                // With Purchasing/OrderForOpenReservations, Open reservations count as well as New
                // and Partial. In both cases only details with no status, or a status below
                // Shipped, are included.
                if (GlobalSettingsCache.Get("Purchasing", "OrderForOpenReservations", false))
                    filter.AppendFormat("(RESERVATIONSTATUS = {0} OR RESERVATIONSTATUS = {1} OR RESERVATIONSTATUS = {2}) AND (ReservationDetail.ReservationDetailStatus IS NULL OR ReservationDetail.ReservationDetailStatus < {3}))",
                        (int)ReservationStatus.Open, (int)ReservationStatus.New, (int)ReservationStatus.Partial, (int)OrderStatus.Shipped);
                else
                    filter.AppendFormat("(RESERVATIONSTATUS = {0} OR RESERVATIONSTATUS = {1}) AND (ReservationDetail.ReservationDetailStatus IS NULL OR ReservationDetail.ReservationDetailStatus < {2}))",
                        (int)ReservationStatus.New, (int)ReservationStatus.Partial, (int)OrderStatus.Shipped);
            }
            else
                filter = "CRIBBIN IN (SELECT CRIBBIN FROM VAllCribBinReservOrderQtyLT WHERE ReservationAddQty <> AdditionalOrderQty OR ReservationMinQty <> MinOrderQty)";

            // Each matching station recomputes its order need and is written back, one at a time,
            // within the caller's transaction.
            foreach (STATION station in WORMapperBusinessBase<STATION>.GetList(filter.GetFilterString(), "CRIBBIN", filter.Parameters))
            {
                station.ComputeOrderNeed();
                station.Update(context);
            }

            DateTime end = DateTimeHelper.Now;
            TimeSpan diff = end.Subtract(start);
            // The elapsed time is cut to its first eight characters, so 00:02:15.1234567 is logged
            // as 00:02:15.
            EventLog.LogAnEvent("Daily Reservation Calcs Started {0} Ended {1} - Time {2}", EventLogTypes.Important, "Reservation Needs",
                    "", start.ToString("MM/dd/yy hh:mm:ss"), end.ToString("MM/dd/yy hh:mm:ss"), diff.ToString().Substring(0, 8));
        }

        /// <summary>
        /// Checks for work order reservation recalculation.
        /// </summary>
        public static void CheckWONeeds(TransactionContext context)
        {
            DateTime start = DateTimeHelper.Now;

            // Uses the same timing and logging pattern as CheckReservationNeeds, around the work
            // order reservation rebuild.
            WO.RebuildWOReservations(context);

            DateTime end = DateTimeHelper.Now;
            TimeSpan diff = end.Subtract(start);
            EventLog.LogAnEvent("Daily WO Calcs Started {0} Ended {1} - Time {2}", EventLogTypes.Important, "Reservation Needs",
                    "", start.ToString("MM/dd/yy hh:mm:ss"), end.ToString("MM/dd/yy hh:mm:ss"), diff.ToString().Substring(0, 8));
        }

        /// <summary>
        /// Checks for discrepancies between transfers referencing a PORDERNO and corresponding POs.
        /// </summary>
        public static void VerifyExistingSystemTransfers(TransactionContext context)
        {
            // The context is not passed on; the manager call takes no transaction argument.
            TransferManager.DeleteAllPurchasingTransfersNoLongerNeeded();
        }

        /// <summary>
        /// Records various weekly red flag breaches into the events table.
        /// </summary>
        public static void WriteWeeklyEvents(TransactionContext context, int code, string label, string iD, string name, string table)
        {
            // {{0}} comes out of String.Format as {0}, the placeholder that ExecuteCommand fills
            // with the current time. {0} to {4} take the event code, the quoted label, the CribBin
            // expression, the description expression and the source table. Only rows whose
            // week-to-date value exceeds a positive red flag are copied.
            string sql = "INSERT INTO Events (EventDate       ,EventType,ItemNumber,BonusKey         ,CribBin,Number1   ,Number2      ,Description) "
                      + "SELECT             {{0}}            ,{0}      ,'{1}'     ,'Weekly Red Flag',{2}  ,WeekToDate,WeeklyRedFlag, {3} "
                      + "FROM {4} "
                      + "WHERE WeeklyRedFlag IS NOT NULL and WeeklyRedFlag > 0 and WeekToDate > WeeklyRedFlag";
            // The label has its quotes doubled because it sits inside a string literal. iD, name
            // and table are inserted as raw SQL, so callers pass column or table expressions.
            context.ExecuteCommand(String.Format(sql, code, (label ?? String.Empty).Replace("'", "''"), iD, name, table), DateTimeHelper.Now);
        }

        /// <summary>
        /// Records various monthly red flag breaches into the events table.
        /// </summary>
        public static void WriteMonthlyEvents(TransactionContext context, int code, string label, string iD, string name, string table)
        {
            // Same layout as WriteWeeklyEvents, but it compares MonthToDate with MonthlyRedFlag
            // and tags rows Monthly Red Flag.
            string sql = "INSERT INTO Events (EventDate       ,EventType,ItemNumber,BonusKey         ,CribBin,Number1   ,Number2      ,Description) "
                      + "SELECT             {{0}}            ,{0}      ,'{1}'     ,'Monthly Red Flag',{2}  ,MonthToDate,MonthlyRedFlag,{3} "
                      + "FROM {4} "
                      + "WHERE MonthlyRedFlag IS NOT NULL and MonthlyRedFlag > 0 and MonthToDate > MonthlyRedFlag";
            context.ExecuteCommand(String.Format(sql, code, (label ?? String.Empty).Replace("'", "''"), iD, name, table), DateTimeHelper.Now);
        }

        /// <summary>
        /// Records various yearly red flag breaches into the events table.
        /// </summary>
        public static void WriteYearlyEvents(TransactionContext context, int code, string label, string iD, string name, string table)
        {
            // Yearly counterpart, comparing YearToDate with YearlyRedFlag.
            string sql = "INSERT INTO Events (EventDate       ,EventType,ItemNumber,BonusKey         ,CribBin,Number1   ,Number2      ,Description) "
                      + "SELECT             {{0}}            ,{0}      ,'{1}'     ,'Yearly Red Flag',{2}  ,YearToDate,YearlyRedFlag,{3} "
                      + "FROM {4} "
                      + "WHERE YearlyRedFlag IS NOT NULL and YearlyRedFlag > 0 and YearToDate > YearlyRedFlag";
            context.ExecuteCommand(String.Format(sql, code, (label ?? String.Empty).Replace("'", "''"), iD, name, table), DateTimeHelper.Now);
        }

        /// <summary>
        /// Save database statistics for charting purposes.
        /// </summary>
        public static void SaveDBStatistics(TransactionContext context, int TypeStart)
        {
            // Stays null for Access and Oracle, which skips both the option changes and their
            // restoration in finally.
            int? savedOptions = null;
            try
            {
                if (Agent.IsSQL)
                {
                    // Reads the session option bits on SQL Server, so the settings changed below
                    // can be turned back afterwards.
                    savedOptions = context.GetScalar<int>("SELECT @@OPTIONS");
                }
                if (savedOptions.HasValue)
                {
                    // Each bit tested here is paired with the setting it guards: 8 with
                    // ANSI_WARNINGS, 64 with ARITHABORT and 128 with ARITHIGNORE. A setting is
                    // touched only when its bit is set.
                    if ((savedOptions.Value & 8) != 0)
                    {
                        context.ExecuteCommand("SET ANSI_WARNINGS OFF");
                    }
                    if ((savedOptions.Value & 64) != 0)
                    {
                        context.ExecuteCommand("SET ARITHABORT OFF");
                    }
                    if ((savedOptions.Value & 128) != 0)
                    {
                        context.ExecuteCommand("SET ARITHIGNORE ON");
                    }
                }

                SQLFilterBuilder sql = new SQLFilterBuilder();
                // One report date is shared by all three inserts, so every row from one run has
                // the same StatisticsDate.
                DateTime reportdate = DateTimeHelper.CurrentDate;
                // Type 1+TypeStart stores, per crib, the bin count and the stock value
                // Quantity*Cost plus any assembly transfer value, with a missing transfer value
                // counted as zero.
                sql.AppendFormat("INSERT INTO CribStatistics ( StatisticsType, Crib, BinCount, StatisticsDate, StatisticsValue ) SELECT {0}, STATION.Crib, Count(*), {1}, Sum(Quantity*Cost) + ", 1 + TypeStart, reportdate);
                // The null-to-zero function differs by platform: NVL for Oracle, IIF for Access
                // and ISNULL otherwise.
                if (Agent.IsOracle)
                    sql.Append("Sum(NVL(VASMBLYTFRADJVALUESBYBIN.TransfersValue, 0)) ");
                else if (Agent.IsAccess)
                    sql.Append("Sum(IIF(VASMBLYTFRADJVALUESBYBIN.TransfersValue IS NULL, 0, VASMBLYTFRADJVALUESBYBIN.TransfersValue)) ");
                else
                    sql.Append("Sum(ISNULL(VASMBLYTFRADJVALUESBYBIN.TransfersValue, 0)) ");

                // Oracle uses a comma join with WHERE conditions; the other platforms use INNER
                // and LEFT OUTER JOIN syntax.
                if (Agent.IsOracle)
                {
                    sql.Append("FROM Station, VITEMCOSTWITHBOM, VASMBLYTFRADJVALUESBYBIN WHERE STATION.Item = VITEMCOSTWITHBOM.ItemNumber AND "
                             + "      STATION.CRIBBIN = VASMBLYTFRADJVALUESBYBIN.AssemblyBin ");
                }
                else
                {
                    sql.Append("FROM (STATION INNER JOIN VITEMCOSTWITHBOM ON STATION.Item = VITEMCOSTWITHBOM.ItemNumber) "
                             + "LEFT OUTER JOIN VASMBLYTFRADJVALUESBYBIN ON STATION.CRIBBIN = VASMBLYTFRADJVALUESBYBIN.AssemblyBin ");
                }

                sql.Append("GROUP BY STATION.Crib");
                context.ExecuteCommand(sql.GetFilterString(), sql.Parameters);

                // A bin counts as idle when it was never issued or was last issued more than 180
                // days before the report date.
                const int BinUsageDays = 180;

                sql.Clear();
                // Type 2+TypeStart repeats the value sum, but only over idle bins.
                sql.AppendFormat("INSERT INTO CribStatistics ( StatisticsType, Crib, BinCount, StatisticsDate, StatisticsValue ) SELECT {0}, STATION.Crib, Count(*), {1}, Sum(Quantity*Cost) + ", 2 + TypeStart, reportdate);
                if (Agent.IsOracle)
                    sql.Append("Sum(NVL(VASMBLYTFRADJVALUESBYBIN.TransfersValue, 0)) ");
                else if (Agent.IsAccess)
                    sql.Append("Sum(IIF(VASMBLYTFRADJVALUESBYBIN.TransfersValue IS NULL, 0, VASMBLYTFRADJVALUESBYBIN.TransfersValue)) ");
                else
                    sql.Append("Sum(ISNULL(VASMBLYTFRADJVALUESBYBIN.TransfersValue, 0)) ");

                if (Agent.IsOracle)
                {
                    sql.AppendFormat("FROM Station, VITEMCOSTWITHBOM, VASMBLYTFRADJVALUESBYBIN WHERE STATION.Item = VITEMCOSTWITHBOM.ItemNumber AND "
                             + "      STATION.CRIBBIN = VASMBLYTFRADJVALUESBYBIN.AssemblyBin AND "
                             + "      (STATION.DateLastIssue Is Null Or STATION.DateLastIssue < {0}) ", reportdate.AddDays(-BinUsageDays));
                }
                else
                {
                    sql.AppendFormat("FROM (STATION INNER JOIN VITEMCOSTWITHBOM ON STATION.Item = VITEMCOSTWITHBOM.ItemNumber) "
                             + "LEFT OUTER JOIN VASMBLYTFRADJVALUESBYBIN ON STATION.CRIBBIN = VASMBLYTFRADJVALUESBYBIN.AssemblyBin "
                             + "WHERE STATION.DateLastIssue Is Null Or STATION.DateLastIssue < {0} ", reportdate.AddDays(-BinUsageDays));
                }

                sql.Append("GROUP BY STATION.Crib");
                context.ExecuteCommand(sql.GetFilterString(), sql.Parameters);

                const int MonthsToStore = 12;

                sql.Clear();
                // Type 3+TypeStart values the stock above twelve months of usage. A bin with
                // Quantity 100 and MonthlyUsage 5 passes 100 > 60 and adds (100 - 60) * Cost, that
                // is 40 * Cost.
                sql.AppendFormat("INSERT INTO CribStatistics ( StatisticsType, Crib, BinCount, StatisticsDate, StatisticsValue ) SELECT {0}, STATION.Crib, Count(*), {1}, Sum((Quantity-(MonthlyUsage * {2}))*Cost) ", 3 + TypeStart, reportdate, MonthsToStore);
                // Bins with negative usage, or with no stock beyond twelve months of usage, are
                // excluded.
                if (Agent.IsOracle)
                    sql.AppendFormat("FROM Station, VITEMCOSTWITHBOM WHERE STATION.Item = VITEMCOSTWITHBOM.ItemNumber AND "
                                   + "      STATION.MonthlyUsage >= 0 AND STATION.Quantity > (Station.MonthlyUsage * {0}) ", MonthsToStore);
                else
                    sql.AppendFormat("FROM  STATION INNER JOIN VITEMCOSTWITHBOM ON STATION.Item = VITEMCOSTWITHBOM.ItemNumber "
                                   + "WHERE STATION.MonthlyUsage >= 0 AND STATION.Quantity > (Station.MonthlyUsage * {0}) ", MonthsToStore);
                sql.Append("GROUP BY STATION.Crib");
                context.ExecuteCommand(sql.GetFilterString(), sql.Parameters);
            }
            finally
            {
                // Runs even when an insert fails, and turns ANSI_WARNINGS and ARITHABORT back on
                // when their bits were set.
                if (savedOptions.HasValue)
                {
                    if ((savedOptions.Value & 8) != 0)
                    {
                        context.ExecuteCommand("SET ANSI_WARNINGS ON");
                    }
                    if ((savedOptions.Value & 64) != 0)
                    {
                        context.ExecuteCommand("SET ARITHABORT ON");
                    }
                    if ((savedOptions.Value & 128) != 0)
                    {
                        context.ExecuteCommand("SET ARITHIGNORE ON");
                    }
                }
            }
        }

        /// <summary>
        /// Inserts missing history records if any bins were added.
        /// </summary>
        public static void InsureStatsionHistoryRecords(TransactionContext context)
        {
            // Works only on the monthly pass, and only when the agent is the license controller.
            if (Agent.DoingMonth && Agent.LicenseController)
            {
                string sql = String.Empty;
                // Adds a StationHistory row for each station that lacks one, using Oracle's (+)
                // outer join or a LEFT OUTER JOIN elsewhere, so the history roll has a row to
                // shift for every bin.
                if (Agent.IsOracle)
                    sql = "INSERT INTO StationHistory (CribBin) SELECT (Station.CribBin) FROM Station, StationHistory WHERE Station.CribBin = StationHistory.CribBin (+) AND StationHistory.CribBin IS NULL";
                else
                    sql = "INSERT INTO StationHistory (CribBin) SELECT (Station.CribBin) FROM Station LEFT OUTER JOIN StationHistory ON StationHistory.CribBin = Station.CribBin WHERE StationHistory.CribBin IS NULL";

                context.ExecuteCommand(sql);
            }
        }

        /// <summary>
        /// Rolls empty history records
        /// </summary>
        public static void RollStatsionHistory(TransactionContext context)
        {
            string sql = String.Empty;
            // Access takes the joined UPDATE form; other databases fill Prev1 with a correlated
            // subquery.
            if (Agent.IsAccess)
            {
                // Every column moves one month back, the value in Prev24 is dropped, and Prev1
                // takes this month's usage. For example, a bin with Prev1 7 and UsageThisMonth 4
                // ends with Prev2 7 and Prev1 4.
                sql = "UPDATE StationHistory INNER JOIN Station ON StationHistory.CribBin = Station.CribBin ";
                sql += "Set Prev24=Prev23,Prev23=Prev22,Prev22=Prev21,Prev21=Prev20,Prev20=Prev19,Prev19=Prev18,";
                sql += "Prev18=Prev17,Prev17=Prev16,Prev16=Prev15,Prev15=Prev14,Prev14=Prev13,Prev13=Prev12,";
                sql += "Prev12=Prev11,Prev11=Prev10,Prev10=Prev9,Prev9=Prev8,Prev8=Prev7,Prev7=Prev6,";
                sql += "Prev6=Prev5,Prev5=Prev4,Prev4=Prev3,Prev3=Prev2,Prev2=Prev1,Prev1=Station.UsageThisMonth";
            }
            else
            {
                sql = "UPDATE StationHistory ";
                sql += "Set Prev24=Prev23,Prev23=Prev22,Prev22=Prev21,Prev21=Prev20,Prev20=Prev19,Prev19=Prev18,";
                sql += "Prev18=Prev17,Prev17=Prev16,Prev16=Prev15,Prev15=Prev14,Prev14=Prev13,Prev13=Prev12,";
                sql += "Prev12=Prev11,Prev11=Prev10,Prev10=Prev9,Prev9=Prev8,Prev8=Prev7,Prev7=Prev6,";
                sql += "Prev6=Prev5,Prev5=Prev4,Prev4=Prev3,Prev3=Prev2,Prev2=Prev1,Prev1=(SELECT UsageThisMonth FROM STATION WHERE StationHistory.CribBin = Station.CribBin)";
            }

            context.ExecuteCommand(sql);

            // Runs after the roll so it targets the new Prev1. With Purchasing/IgnoreZeroUsage, a
            // month with zero usage on an empty bin is stored as null rather than zero.
            if (GlobalSettingsCache.Get("Purchasing", "IgnoreZeroUsage", false))
            {
                sql = "update stationhistory set prev1=null where prev1 = 0 and cribbin in (select cribbin from station where usagethismonth=0 and binquantity=0)";
                context.ExecuteCommand(sql);
            }
        }

        /// <summary>
        /// Checks for cycle count need, advances any cribs to an appropriate date, and autoschedules as well.
        /// </summary>
        public static void CycleCountCheck(TransactionContext context)
        {
            // The cycle dates are advanced first, then every crib is scheduled; the context is
            // passed to neither call.
            BinScheduler.AutoAdvanceCycleDate();
            BinScheduler.AutoScheduleAllCribs(false);
        }

        public static void PrintUnPrintedPOs(TransactionContext context)
        {
            int numPOs = 0;
            CmReportRequest request = new CmReportRequest();
            // Reports go by email unless Advanced/CMOnline is on, in which case the web print code
            // is used.
            request.ThePrintCode = ValviVik.Crystal.Interface.PrintCode.Email;
            if (GlobalSettingsCache.Get("Advanced", "CMOnline", false))
                request.ThePrintCode = ValviVik.Crystal.Interface.PrintCode.Web;

            // ignore POs older than 30 days
            DateTime baseDate = DateTimeHelper.Now.AddDays(-30);

            // Collects the numbers of POs never printed (PrintCount is null), with status Open,
            // Partial, Received or Closed and a PO date within the last 30 days.
            foreach (DataRow row in QueryCommandDataSetFields.Execute<PO>("PONumber", "PrintCount IS NULL AND POSTATUSNO IN ({0}, {1}, {2}, {3}) AND PODATE > {4}"
                    , "PONumber", String.Empty, (int)OrderStatus.Open, (int)OrderStatus.Partial, (int)OrderStatus.Received, (int)OrderStatus.Closed, baseDate).Rows)
            {
                numPOs++;
                request.PONumbers.Add((Int32)row[0]);
            }

            // The request is submitted whether or not any PO was found; only the event below
            // depends on the count.
            CmCrystal.PrintReportRequest(request);

            if (numPOs > 0)
                EventLog.LogAnEvent(ValviVik.CribMaster.BOL.Properties.Resources.IDS_DUNPRINTEDPOSPRINTED, EventLogTypes.Important, "UnPrinted POs", "", numPOs);
        }

        public static void PurgeCameraRecords(TransactionContext context)
        {
            DateTime now = DateTimeHelper.CurrentTime;
            // Retention defaults to 14 days and is raised to 1 when configured lower.
            int days = GlobalSettingsCache.Get("Camera", "MaximumStoredImages", 14);
            if (days < 1)
                days = 1;

            DateTime threshold = now.AddDays(-days);
            // Only quality-control images are removed from BinaryImage; IMAGES rows are removed by
            // capture date alone, against the same threshold.
            context.ExecuteCommand("Delete From BinaryImage Where DateCreated < {0} and ImageSourceType = {1}", threshold, (int)ImageSourceType.QualityControl);
            context.ExecuteCommand("Delete From IMAGES Where CaptureDate < {0}", threshold);
        }

        public static void PurgeEventLog(TransactionContext context)
        {
            DateTime now = DateTimeHelper.CurrentTime;
            // Event retention defaults to 4 months with a floor of 3; connect retention defaults
            // to 1 month with a floor of 1.
            int monthsToRetainEvents = GlobalSettingsCache.Get("Options", "MonthsToRetainEvents", 4);
            int monthsToRetainConnects = GlobalSettingsCache.Get("Options", "MonthsToRetainConnects", 1);

            if (monthsToRetainEvents < 3)
                monthsToRetainEvents = 3;
            if (monthsToRetainConnects < 1)
                monthsToRetainConnects = 1;

            DateTime threshold7 = now.AddDays(-7);
            DateTime threshold3 = now.AddDays(-3);
            DateTime threshold30 = now.AddDays(-30);

            // A month counts as 30 days, plus one extra day, so 4 months gives a cutoff 121 days
            // back and 1 month gives 31.
            DateTime thresholdEvent = now.AddDays(-(1 + (monthsToRetainEvents * 30)));
            DateTime thresholdConnect = now.AddDays(-(1 + (monthsToRetainConnects * 30)));
            // Each event type has its own cutoff: Debug 3 days, Informational 7, Important 30,
            // Deletion and Warning the event retention, and Connect the connect retention.
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", threshold3, (int)EventLogTypes.Debug);
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", thresholdEvent, (int)EventLogTypes.Deletion);
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", threshold7, (int)EventLogTypes.Informational);
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", threshold30, (int)EventLogTypes.Important);
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", thresholdEvent, (int)EventLogTypes.Warning);
            context.ExecuteCommand("Delete From EventLog Where EventLogDate < {0} and EventLogType = {1}", thresholdConnect, (int)EventLogTypes.Connect);
        }

        public static void PurgeReservations(TransactionContext context, DateTime cutoffDate)
        {
            // Check for existing reservation details, existing CW's or XW's associated with reservation number
            SQLFilterBuilder filter1;
            SQLFilterBuilder filter2 = new SQLFilterBuilder();
            // The reservations in scope are Expired or Closed ones with a DateRequired before the
            // cutoff.
            filter2.AppendFormat("DateRequired < {0} AND (ReservationStatus={1} OR ReservationStatus={2})"
                , cutoffDate, (int)ReservationStatus.Expired, (int)ReservationStatus.Closed);

            // delete details for these reservations
            filter1 = "EXISTS (SELECT * FROM RESERVATION WHERE RESERVATIONDETAIL.RESERVATIONNO=RESERVATION.RESERVATIONNO AND ";
            // Details are deleted first because their filter finds them through the parent rows,
            // which no longer exist after the second delete.
            filter1.Append(filter2);
            filter1.Append(')');
            WORMapperBusinessBase<ReservationDetail>.Delete(context, filter1.GetFilterString(), filter1.Parameters);

            // The referential integrity purge rules for Reservation run only when at least one
            // reservation was deleted.
            if (WORMapperBusinessBase<Reservation>.Delete(context, filter2.GetFilterString(), filter2.Parameters) > 0)
            {
                foreach (ReferentialIntegrityRule rule in ReferentialIntegrityRules.GetRules("Reservation", true))
                {
                    context.ExecuteCommand(rule.GetPurgeSQL());
                }
            }
        }

        public static void LogVersionList(TransactionContext context)
        {
            try
            {
                // Only assemblies that were found are recorded, both as a Version setting and as
                // an important event.
                foreach (AssemblyVersionDetail detail in DataPortal.Fetch<LocalAssemblyVersionList>(""))
                {
                    if (detail.AssemblyFound)
                    {
                        GlobalSettingsCache.Write("Version", detail.AssemblyName, detail.Version);
                        EventLog.LogAnEvent(detail.AssemblyName, EventLogTypes.Important, "Version", detail.Version);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go to Agent.LogException and are not rethrown, so the job does not pass
                // the error to its caller.
                Agent.LogException(ex);
            }
        }

        public static void PurgeASN(TransactionContext context)
        {
            // Retention defaults to 3 months and cannot drop below that, giving a cutoff at least
            // 91 days back.
            int months = GlobalSettingsCache.Get("Options", "MonthsToRetainASN", 3);
            if (months < 3)
                months = 3;

            DateTime now = DateTimeHelper.CurrentTime;
            DateTime thresholdASN = now.AddDays(-(1 + (months * 30)));

            const string deleteDetailSql = "DELETE FROM ASNDETAIL WHERE ASNID IN (SELECT ASNID FROM ASN WHERE ImportDate < {0})";
            // Details are removed before their headers because this subquery needs the ASN rows to
            // still exist.
            context.ExecuteCommand(deleteDetailSql, thresholdASN);

            const string deleteSql = "DELETE FROM ASN WHERE ImportDate < {0}";
            context.ExecuteCommand(deleteSql, thresholdASN);

            // ASN headers whose PO no longer exists are removed next. The last statement then
            // clears details left without a header, including those of the headers just deleted.
            context.ExecuteCommand("DELETE FROM ASN WHERE NOT EXISTS (SELECT * FROM PO WHERE ASN.PONUMBER = PO.PONUMBER)");

            context.ExecuteCommand("DELETE FROM ASNDETAIL WHERE NOT EXISTS (SELECT * FROM ASN WHERE ASN.ASNID = ASNDETAIL.ASNID)");
        }

        public static void PurgeTmpFiles(TransactionContext context)
        {
            // The Temp and Error folders under UpdateDir are given day limits of 7 and 90.
            Misc.CleanTempDirectory(Path.Combine(Agent.UpdateDir, "Temp"), 7);
            Misc.CleanTempDirectory(Path.Combine(Agent.UpdateDir, "Error"), 90);

            // The drop box folder is cleaned only when a positive day count and a non-empty path
            // are both configured; the default of 0 leaves it alone.
            int tmpCleanupDays = GlobalSettingsCache.Get("Options", "DaysToRetainEmailDropBoxFiles", 0);
            if (tmpCleanupDays > 0)
            {
                string dropBoxPath = GlobalSettingsCache.Get("Options", "DropBoxPath", "");
                if (!String.IsNullOrEmpty(dropBoxPath))
                {
                    Misc.CleanTempDirectory(dropBoxPath, tmpCleanupDays);
                }
            }
        }

        public static void PurgeWOs(TransactionContext context)
        {
            // A retention between 1 and 11 months is raised to 12 and written back to
            // Agent.MonthsToRetainWOs; 0 or below is left unchanged.
            if (Agent.MonthsToRetainWOs > 0 && Agent.MonthsToRetainWOs < 12)
                Agent.MonthsToRetainWOs = 12;

            DateTime now = DateTimeHelper.CurrentTime;
            // 12 months gives a threshold 361 days back.
            DateTime thresholdWO = now.AddDays(-(1 + (Agent.MonthsToRetainWOs * 30)));
            // The candidates are work orders with status 5 closed before the threshold, or with
            // status 7 created before it.
            WORMapperBusinessListBase<WO> list = WORMapperBusinessBase<WO>.GetList("(WOSTATUSNO=5 AND DATECLOSED < {0}) OR (WOSTATUSNO=7 AND DATECREATED < {1})", String.Empty, thresholdWO, thresholdWO);
            // Walks backwards so RemoveAt does not shift the items not yet visited. Work orders
            // whose key can be deleted are removed from the list, and Update then applies the
            // list's changes through the context.
            for (int xs = list.Count - 1; xs >= 0; xs--)
            {
                WO wo = list[xs];
                if (WORMapperBusinessBase<WO>.CanDeleteKey(context, wo.WONo))
                {
                    list.RemoveAt(xs);
                }
            }
            list.Update(context);
        }

        public static void PurgeEmptyTemporaryBins(TransactionContext context)
        {
            // We no longer use the global setting for when to purge an empty bin in favor of the bins AutoDelete setting.
            // However, this query seems important because it keeps the
            // cache list from filling up with a few bins used once, then never touched again. If we want to do away
            // with this methodology, it would need to occur elsewhere so that the various delete methods are employed.
            WORMapperBusinessListBase<STATION>.Criteria crits = new WORMapperBusinessListBase<STATION>.Criteria("(AutoDelete <> 0  OR BINTYPE={0}) AND BinQuantity = 0 AND Quantity = 0", "CribBin");
            // The {0} placeholder takes the temporary bin type, so bins with AutoDelete set, or of
            // temporary type, qualify when both quantities are zero.
            crits.Parameters = new object[] { (int)BinType.TemporaryBin };

            foreach (DataRow row in QueryCommandDataSetFields.Execute(crits, new String[] { "CRIBBIN" }).Rows)
            {
                // Bins are not deleted here. Each one becomes an AutoBinDelete agent job carrying
                // the AutoDelete flag and the bin key, queued on the agent's item list.
                AgentJob job = new AgentJob(ProcessingCodes.AutoBinDelete);
                job.NumericParam = (int)EditRequestFlags.AutoDelete;
                job.StringParam = (string)row[0];
                Agent.MyAgentItems.AddAgentItem(new AgentItem(job));
            }
        }

        public static void PurgeLogin(TransactionContext context)
        {
            // Password change records are kept at least 3 months; calendar months from AddMonths
            // are used here, not 30-day blocks.
            int months = Math.Max(GlobalSettingsCache.Get("Options", "MonthsToRetainLoginPasswds", 3), 3);
            DateTime now = DateTimeHelper.CurrentTime;
            DateTime threshold = now.AddMonths(-months);

            WORMapperBusinessBase<LoginHistory>.Delete(context, "LoginHistoryDate < {0} AND LoginEventType = {1}", threshold, (int)LoginEventType.PasswordChange);

            months = Math.Max(GlobalSettingsCache.Get("Options", "MonthsToRetainLoginHist", 3), 3);
            threshold = now.AddMonths(-months);
            // Records other than password changes that are older than the history retention are
            // deleted when their type is above Failed, or when the same employee has a later
            // record of type Failed or lower. As a result, each employee's latest record of type
            // Failed or lower is kept.
            WORMapperBusinessBase<LoginHistory>.Delete(context, "LoginHistoryDate < {0} AND LoginEventType <> {1} AND (LoginEventType > {2} OR EXISTS (SELECT * FROM LoginHistory t2 WHERE t2.EmployeeID = LoginHistory.EmployeeID and t2.LoginHistoryDate > LoginHistory.LoginHistoryDate AND t2.LoginEventType <= {3}))", threshold, (int)LoginEventType.PasswordChange, (int)LoginEventType.Failed, (int)LoginEventType.Failed);
        }

        public static void PurgeInactiveUsers(TransactionContext context)
        {
            LoginManager.DisableInactiveUsers();
        }

        public static void RecordServerLicenseExpiration(TransactionContext context)
        {
            // Stored in MM/dd/yyyy form under Server/LicenseExpiration.
            GlobalSettingsCache.Write("Server", "LicenseExpiration", Agent.LicenseManager.ExpirationDate.ToString("MM/dd/yyyy"));
        }

        public static void DoCheckOutAutoScrap(TransactionContext context)
        {
            // Selects checkouts whose item has AutoScrapOption Now, or Overdue with a due date
            // already passed. The current time is written into the filter text as a database date
            // literal.
            ProcessAgentJob.DoAutoScrapWithFilter(context, String.Format(CultureInfo.InvariantCulture, "EXISTS (SELECT * FROM inventry where inventry.itemnumber = checkout.item and (autoscrapoption = {0} OR (datedue < {1} AND autoscrapoption = {2})))", (int)AutoScrapOption.Now, DatabaseHelper.GetDateTimeString(DateTimeHelper.Now), (int)AutoScrapOption.Overdue));
        }

        public static void NotifyLicenseExpiring(TransactionContext context)
        {
            string address = Agent.AgentEMailSubscriptionExpirationWarning;
            // Sends nothing when no warning address is configured, or while expiration is still 45
            // days or more away.
            if (address != null)
            {
                if (Agent.LicenseManager.ExpirationDate < DateTimeHelper.CurrentTime.AddDays(45))
                {
                    TransportManager email = TransportManager.Create(TransportScheme.Email);
                    // The configured address is parsed by the transport, and the recipient name is
                    // left blank.
                    email.ParseRawAddress(address);

                    email.EMailRecipientName = String.Empty;

                    // Once the expiration time has passed, the message says expired; inside the
                    // 45-day window it warns of the coming date.
                    if (Agent.LicenseManager.ExpirationDate < DateTimeHelper.CurrentTime)
                    {
                        email.EMailMessage = "CribMaster subscription expired on " + Agent.LicenseManager.ExpirationDate.ToString("d");
                        email.EMailSubject = "CribMaster Subscription EXPIRED notification for database: " + Agent.DatabaseNotificationID + " on: " + Agent.LicenseManager.ExpirationDate.ToString("d");
                    }
                    else
                    {
                        email.EMailMessage = "CribMaster subscription will expire on " + Agent.LicenseManager.ExpirationDate.ToString("d");
                        email.EMailSubject = "CribMaster Subscription Expiration Warning for database: " + Agent.DatabaseNotificationID + " on: " + Agent.LicenseManager.ExpirationDate.ToString("d");
                    }
                    email.Send();
                }
            }
        }

        public static void AutoCloseExpiredReservations(TransactionContext context)
        {
            // Runs only when Purchasing/AutoCloseReservations is set.
            if (GlobalSettingsCache.Get("Purchasing", "AutoCloseReservations", false))
            {
                DateTime cutoff = DateTimeHelper.Now;
                // Milliseconds are removed from the cutoff before it is used as the status date
                // and in the filter.
                ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref cutoff);
                SQLFilterBuilder builder = new SQLFilterBuilder();
                // Expiry is measured against today's date minus ReservationExpiryInterval days.
                // With an interval of 2 on the 10th, New, Open and Partial reservations that
                // expired before the 8th qualify.
                builder.AppendFormat("ReservationStatus IN ({0}, {1}, {2}) AND ExpirationDate < {3}",
                    (int)ReservationStatus.New, (int)ReservationStatus.Open, (int)ReservationStatus.Partial, cutoff.Date.AddDays(-GlobalSettingsCache.Get("Purchasing", "ReservationExpiryInterval", (int)0)));

                // Zero out last updated dates for bins affected
                string sql = String.Format("UPDATE STATION SET DATELASTRECALCULATED = NULL WHERE EXISTS (SELECT * FROM RESERVATION INNER JOIN RESERVATIONDETAIL ON RESERVATION.RESERVATIONNO=RESERVATIONDETAIL.RESERVATIONNO WHERE RESERVATIONDETAIL.RESERVATIONCRIBBIN = STATION.CRIBBIN AND {0})", builder.GetFilterString());
                // All three statements share this filter on status, so the status update must come
                // last. Run any earlier, it would move the reservations to Expired, and the bin
                // reset and history insert would match nothing.
                context.ExecuteCommand(sql, builder.Parameters);

                // A history row with status Expired and the cutoff time is added for each matching
                // reservation.
                sql = String.Format("INSERT INTO RESERVATIONHISTORY(RESERVATIONNO, RESERVATIONSTATUSDATE, RESERVATIONSTATUSNO) SELECT RESERVATIONNO, {0}, {1} FROM RESERVATION " +
                    " WHERE {2}", DatabaseHelper.GetDateTimeString(cutoff), (int)ReservationStatus.Expired, builder.GetFilterString());
                context.ExecuteCommand(sql, builder.Parameters);

                SQLFilterBuilder builder2 = new SQLFilterBuilder();
                builder2.AppendFormat("UPDATE RESERVATION SET RESERVATIONSTATUS = {0}, RESERVATIONSTATUSDATE = {1} WHERE ", (int)ReservationStatus.Expired, cutoff);
                builder2.Append(builder);
                context.ExecuteCommand(builder2.GetFilterString(), builder2.Parameters);
            }
        }

        public static void UpdateDailyAverageInventory(TransactionContext context)
        {
            // The last run date is stored as dd/MM/yyyy. An empty or unparsable value becomes
            // DateTime.MinValue, which forces a reset below.
            string settingValue = GlobalSettingsCache.Get(Agent.SettingsSection, "AverageInventoryDate", String.Empty);

            DateTime lastRecomputed;
            if (String.IsNullOrEmpty(settingValue) || !DateTime.TryParseExact(settingValue, "dd/MM/yyyy", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out lastRecomputed))
                lastRecomputed = DateTime.MinValue;

            DateTime now = DateTimeHelper.CurrentDate;

            // If inventory quantaties were not updated in over a month, update/reset the data.
            if ((now - lastRecomputed).Days > MAX_AVGINVENTORYDAYS)
            {
                // More than 31 days have passed since the last run, so the running average is
                // simply reset to the current quantities.
                ResetAvgBinQuantity(context);
            }
            else
            {
                // A month boundary was crossed since the last run.
                if (now.Month != lastRecomputed.Month)
                {
                    // If recomputed in the previous month, compute the last time the system was updated

                    if (now.AddMonths(-1).Month != lastRecomputed.Month)
                    {
                        // The last run was before last month, so nothing recent is averaged and
                        // the average is reset.
                        ResetAvgBinQuantity(context);
                    }
                    else
                    {
                        // Yesterday's date. If the last run was yesterday, the final day of last
                        // month is folded in first; for example, a run on 1 April after 31 March
                        // calls ComputeCurrentAvgBinQuantity(1, 31).
                        DateTime lastMonth = now.AddDays(-1);

                        if (lastMonth == lastRecomputed)
                        {
                            ComputeCurrentAvgBinQuantity(context, 1, lastMonth.Day);
                        }
                        else
                            lastMonth = new DateTime(lastRecomputed.Year, lastRecomputed.Month, DateTime.DaysInMonth(lastRecomputed.Year, lastRecomputed.Month));

                        // Otherwise the record is dated the last day of the last run's month; last
                        // run 28 March and now 2 April records for 31 March without folding in the
                        // missing days. Either way the month's average is stored and then
                        // restarted from the current quantities.
                        RecordMonthlyAverageInventory(context, lastMonth);
                        ResetAvgBinQuantity(context);
                    }
                }
                else
                {
                    // Same month: weight by the days since the last run, so a last run on the 14th
                    // and now the 15th gives ComputeCurrentAvgBinQuantity(1, 15).
                    int elapsed = (now - lastRecomputed).Days;
                    ComputeCurrentAvgBinQuantity(context, elapsed, now.Day);
                }
            }
            // Today's date is saved after every path, so the next run measures from here.
            GlobalSettingsCache.Write(Agent.SettingsSection, "AverageInventoryDate", now.ToString("dd/MM/yyyy"));
        }

        /// <summary>
        /// Adds the current average bin quantity using elapsed time since last bin balance
        /// </summary>
        /// <param name="elapsedDays">Days elapsed between this month and the last computed date</param>
        /// <param name="totalDays">Total days in this month</param>
        private static void ComputeCurrentAvgBinQuantity(TransactionContext context, int elapsedDays, int totalDays)
        {
            // Does nothing when totalDays is 0 or less.
            if (totalDays > 0)
            {
                // There should always be an elapsed day between 0 and pieces of 30 days max
                // for the days of the current month.
                if (elapsedDays < 0 || elapsedDays > totalDays || totalDays > MAX_AVGINVENTORYDAYS)
                    throw new ArgumentException(String.Format("Cannot recompute average bin quantity using elapsed value of {0} and total value of {1}", elapsedDays, totalDays));

                // The new average weights the old average by the days before and the bin quantity
                // by the elapsed days. With elapsed 1 and total 15, an average of 10 and a
                // quantity of 25 become (10*14 + 25*1)/15 = 11. A null average takes the bin
                // quantity, and bins whose quantity already equals the average are left alone.
                string sql1 = "UPDATE STATION SET AVGBINQUANTITY = CASE WHEN AVGBINQUANTITY IS NULL THEN ISNULL(BINQUANTITY,0) ELSE (AVGBINQUANTITY * {0} + ISNULL(BINQUANTITY,0) * {1}) / {2} END WHERE ITEM IS NOT NULL AND ISNULL(BINQUANTITY,0) <> ISNULL(AVGBINQUANTITY,0)";
                // ISNULL is swapped for NVL in the statement text on Oracle.
                if (context.IsOracleDatabase())
                    sql1 = sql1.Replace("ISNULL", "NVL");
                // The parameters are the old-average weight, the new-quantity weight and the
                // divisor.
                context.ExecuteCommand(sql1, totalDays - elapsedDays, elapsedDays, totalDays);
            }
        }

        /// <summary>
        /// Resets the average inventory to the current level
        /// </summary>
        /// <param name="context"></param>
        private static void ResetAvgBinQuantity(TransactionContext context)
        {
            // Every bin with an item restarts its average by copying BINQUANTITY as it stands.
            context.ExecuteCommand("UPDATE STATION SET AVGBINQUANTITY=BINQUANTITY WHERE ITEM IS NOT NULL");
        }

        /// <summary>
        /// Records the bin monthly inventory quantities for the month specified.
        /// </summary>
        /// <param name="lastDayOfMonth">the day of the month to use for this monthly report</param>
        private static void RecordMonthlyAverageInventory(TransactionContext context, DateTime lastDayOfMonth)
        {
            // Writes one row per bin with an item, storing its average (zero when null) under the
            // AverageInventory type and the given date.
            string sql2 = "INSERT INTO CribStatistics ( StatisticsType, Crib, CribBin, ItemNumber, StatisticsDate, StatisticsValue) SELECT {0}, STATION.Crib, STATION.CRIBBIN, STATION.ITEM, {1}, ISNULL(STATION.AVGBINQUANTITY,0) FROM STATION WHERE ITEM IS NOT NULL";
            if (context.IsOracleDatabase())
                sql2 = sql2.Replace("ISNULL", "NVL");
            context.ExecuteCommand(sql2, (int)StatisticsKeyCode.AverageInventory, lastDayOfMonth);
        }

        public static void PurgeBatchTransactions(TransactionContext context)
        {
            // The cutoff comes from Agent.GetRetentionDateFromMonths, with the
            // MonthsToRetainBatchTrans setting and 3 as both further arguments.
            DateTime evalDate = Agent.GetRetentionDateFromMonths("Options", "MonthsToRetainBatchTrans", 3, 3);

            // Only batch log rows with status code 1 that are older than the cutoff are deleted.
            const string deleteDetailSql = "DELETE FROM BATCHLOG WHERE BATCHSTATUSCODE=1 AND BATCHTRANSDATE<{0}";
            context.ExecuteCommand(deleteDetailSql, evalDate);
        }

        public static void RunGenerateDashboardSummaries(TransactionContext context)
        {
            // Runs the GenerateDashboardSummaries stored procedure only when
            // Advanced/AutoDashboardTables is on and the database is not Oracle.
            if (GlobalSettingsCache.Get("Advanced", "AutoDashboardTables", false) && !context.IsOracleDatabase())
            {
                const string sql = "exec GenerateDashboardSummaries";
                context.ExecuteCommand(sql, null);
            }
        }
        #endregion
    }
}
