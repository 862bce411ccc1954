/*
 * Queues agent work items and runs them in-process, on the thread pool, or as separate processes,
 * then records how each ended. AddAgentItem registers an item in the static ItemsPendingProcessing
 * table under Agent.ProtectItemsPending. StartItem later takes an item in PendingStart and sends
 * it to one of three places: ShellProcessItem, an external CmAgentPrint.exe run, or ProcessItem.
 * ProcessItem dispatches through ProcessItemEx to daily processing, scheduled reports, persisted
 * print jobs or temporary jobs. Failures from those paths go to HandleAgentItemException, which
 * either returns the item to PendingAssignment for another attempt or marks it Error, dispenses
 * its source and logs it. Exited handlers for spawned processes set the final state from the exit
 * code.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Reflection;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;

using Wilson.ORMapper;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CmAgentImpl
{
    /// <summary>
    /// Holds only the items accepted while Agent.IsWindows is true; the static table below tracks
    /// every accepted item regardless.
    /// </summary>
    public class AgentItems : List<AgentItem>
    {
        /// <summary>
        /// Shared by all instances and keyed by AgentItem.ID; AddAgentItem uses it to reject
        /// duplicates, and Process_Exited reads items back from it.
        /// </summary>
        private static Hashtable _itemsPendingProcessing = new Hashtable();
        internal delegate void ProcessItemDelegate(AgentItem ai);
        private ProcessItemDelegate _processItemDelegate;
        /// <summary>
        /// Source of the ascending Counter stamped on each new item; it is advanced only inside the
        /// lock in AddAgentItem.
        /// </summary>
        private static int _lastCounter = 0;
        /// <summary>
        /// Empty means not yet computed; CmAgentPrintExe fills it on first read and reuses it
        /// afterwards.
        /// </summary>
        private static string _cmAgentPrintExe = string.Empty;

        public AgentItems()
        {
        }

        public static Hashtable ItemsPendingProcessing
        {
            get { return _itemsPendingProcessing; }
        }

        public static int PendingCount
        {
            get { return ItemsPendingProcessing.Count; }
        }

        public static string CmAgentPrintExe
        {
            get
            {
                if (_cmAgentPrintExe == string.Empty)
                {
                    // Resolves the executable in the folder of the agent's own module, so a module
                    // in folder D gives D\CmAgentPrint.exe; StartItem checks File.Exists before
                    // launching it.
                    _cmAgentPrintExe = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules(false)[0].FullyQualifiedName), "CmAgentPrint.exe");
                }
                return _cmAgentPrintExe;
            }
        }

        /// <summary>
        /// Accepts an item for later starting. An item whose ID is already pending is silently
        /// ignored, and a file-backed item is refused when its file cannot be opened exclusively.
        /// </summary>
        public void AddAgentItem(AgentItem ai)
        {
            if (_processItemDelegate == null)
            {
                // The delegate is created once per instance, on the first call.
                _processItemDelegate = new ProcessItemDelegate(this.ProcessItem);
            }
            lock (Agent.ProtectItemsPending)
            {
                if (!ItemsPendingProcessing.ContainsKey(ai.ID))
                {
                    // The counter advances before the file check, so a refused item still uses up
                    // a number: if the last counter was 7 and the file is locked, the next
                    // accepted item gets 9.
                    ai.Counter = _lastCounter = _lastCounter + 1;
                    ai.ItemState = AgentItemState.PendingAssignment;
                    if (!string.IsNullOrEmpty(ai.FileName))
                    {
                        try
                        {
                            // Opening with FileShare.None fails while any other handle to the file
                            // is open or when it does not exist; the handle is closed at once
                            // because only the test matters.
                            File.Open(ai.FileName, FileMode.Open, FileAccess.Read, FileShare.None).Close();
                        }
                        catch (Exception)
                        {
                            // Returning here leaves the item out of the table, so the same ID can
                            // be offered again on a later call.
                            return;
                        }
                    }
                    ItemsPendingProcessing.Add(ai.ID, ai);
                    if (Agent.IsWindows)
                    {
                        // Only on Windows does the item also join this list, which is what
                        // GetCount and GetScheduledReportCount enumerate.
                        this.Add(ai);
                    }
                }
            }
        }

        internal int GetScheduledReportCount()
        {
            // Counts the scheduled-report items held in this list, not in the static table.
            return GetCount(x => x.MyType == AgentItemType.ScheduledReport);
        }

        /// <summary>
        /// Given the callback delegate decided if each ProcessItem should result in being counted. 
        /// </summary>
        /// <param name="decide"></param>
        /// <returns></returns>
        internal int GetCount(Func<AgentItem, bool> decide)
        {
            int counter = 0;
            // Takes the same lock as AddAgentItem, so that method cannot add to the list while it
            // is being enumerated.
            lock (Agent.ProtectItemsPending)
            {
                foreach (AgentItem ai in this)
                {
                    if (decide(ai))
                        counter++;
                }
            }
            return counter;
        }

        /// <summary>
        /// Runs every chosen report of the schedule with an .XML extension straight away and counts
        /// the rest. Returns true only when nothing but XML reports were chosen, including when
        /// none were chosen. For example, two .xml files and one .rpt give false, although the two
        /// XML reports have already been run.
        /// </summary>
        bool ProcessScheduledXmlCommands(AgentItem ai)
        {
            bool processedAllItems = false;

            int txtCount = 0;

            foreach (ChosenReport xmlFile in ai.TheReportSchedule.RangerBO.ReportsChoosen)
            {
                // ToUpperInvariant makes the extension test case-insensitive, so a.xml and a.XML
                // both match.
                if (Path.GetExtension(xmlFile.ReportFilename).ToUpperInvariant() == ".XML")
                    Agent.ProcessXMLReportFile(
                        RangerBO.MakeFullReportName(xmlFile.ReportFilename), 0, ai.MyJob.StringParam2);
                else
                    txtCount++;
            }
            if (txtCount == 0)
            {
                processedAllItems = true;
            }
            return processedAllItems;
        }
        

        /// <summary>
        /// Starts only an item in PendingStart; items in any other state are left untouched, and
        /// the assert fires only in debug builds.
        /// </summary>
        internal void StartItem(AgentItem ai)
        {
            Debug.Assert(ai.ItemState == AgentItemState.PendingStart);
            if (ai.ItemState == AgentItemState.PendingStart)
            {
                ai.TimeStarted = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);
                ai.ItemState = AgentItemState.Started;
                if (ai.MyType == AgentItemType.ShellProcess)
                {
                    ShellProcessItem(ai);
                }
                else
                {
                    // Out-of-process route. It is taken only when Agent.UseCmAgentPrint is set and
                    // the item is a scheduled report or carries one of the four print job codes.
                    // For scheduled reports the job code is not read, because of short-circuit
                    // evaluation.
                    if (Agent.UseCmAgentPrint &&
                        (ai.MyType == AgentItemType.ScheduledReport
                            || ai.MyJob.Job == ProcessingCodes.Print_Route
                            || ai.MyJob.Job == ProcessingCodes.Print_Report
                            || ai.MyJob.Job == ProcessingCodes.Print_PO
                            || ai.MyJob.Job == ProcessingCodes.Print_Invoice
                        ))
                    {
                        try
                        {
                            if (ai.MyType == AgentItemType.ScheduledReport)
                            {
                                // A schedule made only of XML reports is completed here without
                                // launching CmAgentPrint.
                                if (ProcessScheduledXmlCommands(ai))
                                {
                                    ai.TimeFinished = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);
                                    ai.ItemState = AgentItemState.Finished;
                                    ai.LogInfo();
                                    ai.DispenseWithJobSource();
                                    return;
                                }
                            }

                            // ProcessForPrinting carries the item, so
                            // ProcessScheduledReport_Exited can recover it from the event sender.
                            ProcessForPrinting p1 = new ProcessForPrinting(ai);
                            p1.StartInfo.FileName = CmAgentPrintExe;
                            if (File.Exists(p1.StartInfo.FileName))
                            {
                                p1.StartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(CmAgentPrintExe);
                                // Arguments are the schedule number, then the binary image number
                                // only when there is no schedule, then a literal 1. Schedule 12
                                // gives "12 0 1"; schedule 0 with BiNo 345 gives "0 345 1".
                                p1.StartInfo.Arguments = string.Format("{0} {1} 1",
                                    ai.ReportScheduleNo, ai.ReportScheduleNo == 0 ? ai.BiNo : 0);
                                p1.StartInfo.UseShellExecute = false;
                                p1.StartInfo.CreateNoWindow = true;
                                p1.StartInfo.ErrorDialog = false;
                                p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                // EnableRaisingEvents must be true before Start for the Exited
                                // handler to be raised.
                                p1.EnableRaisingEvents = true;
                                p1.Exited += new EventHandler(this.ProcessScheduledReport_Exited);
                                p1.Start();

                                ai.ItemState = AgentItemState.Started;
                                ai.MyProcess = p1;

                                if (string.IsNullOrEmpty(ai.Description))
                                {
                                    Agent.LogInfo("{0} {1}", ai.ID, String.Format("Report to CmAgentPrint (PID #{0})", p1.Id));
                                }
                                else
                                {
                                    Agent.LogInfo("{0} {1} - {2}", ai.ID, ai.Description, String.Format("to CmAgentPrint (PID #{0})", p1.Id));
                                }
                            }
                            else
                            {
                                // A missing executable goes through HandleAgentItemException like
                                // any other failure, instead of falling back to in-process
                                // printing.
                                AgentException ae = new AgentException(EventLogTypes.ExceptionLog,
                                    true, "Agent Print", ai.Description, "CmAgentPrint.Exe is missing from the CmAgent folder!", null);
                                HandleAgentItemException(ai, ae);
                                Agent.LogInfo("CmAgentPrint.Exe is missing from the CmAgent folder! - Job will fail - {0}", ai.Description); 
                            }
                        }
                        catch (Exception ex)
                        {
                            // Catches failures from XML report processing as well as from starting
                            // the process.
                            HandleAgentItemException(ai, ex);
                        }
                    }
                    else
                    {
                        // In-process route. Single-threaded mode, scheduled reports and
                        // Print_Report jobs run synchronously, so StartItem returns only when they
                        // are done; anything else is queued to the thread pool.
                        if (Agent.SingleThreaded || ai.MyType == AgentItemType.ScheduledReport
                            || ai.MyJob.Job == ProcessingCodes.Print_Report)
                        {
                            ProcessItem(ai);
                        }
                        else
                        {
                            // The anonymous method captures ai, so each work item processes the
                            // item it was queued for; ProcessItem handles its own exceptions, so
                            // none escape onto the pool thread.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object x)
                            {
                                this.ProcessItem(ai);
                            })
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the item's work, then settles it by its Dispensation. SourceBrewing logs and
        /// dispenses the source, Error logs and moves the item's file to the error directory, and
        /// Error_Da_Serial only logs. Any other value does nothing further.
        /// </summary>
        public void ProcessItem(AgentItem ai)
        {
            try
            {
                ProcessItemEx(ai);
                // Reached only when ProcessItemEx returns normally; ProcessPersistantJob catches
                // its own failures, so a failed print still ends up Finished here.
                ai.ItemState = AgentItemState.Finished;
                ai.TimeFinished = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);
                if (ai.Dispensation == JobDispensation.SourceBrewing)
                {
                    ai.LogInfo();
                    ai.DispenseWithJobSource();
                }
                else if (ai.Dispensation == JobDispensation.Error)
                {
                    Agent.LogError("Job Error - {0} - {1}", ai.Description, ai.Note);
                    Agent.MoveToErrorDir(ai.FileName);
                }
                else if (ai.Dispensation == JobDispensation.Error_Da_Serial)
                {
                    ai.LogInfo();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the AgentException rethrown by ProcessScheduledReport,
                // decides retry or error in HandleAgentItemException.
                HandleAgentItemException(ai, ex);
            }
        }
        
        /// <summary>
        /// Decides between retry and final failure by walking the exception and its InnerException
        /// chain. A PersistenceException anywhere stops the walk and means retry, and a SQL
        /// deadlock also asks for one. A SQL truncation or any AgentException in the chain supplies
        /// the exception used for external logging, and the last one met in the walk wins.
        /// </summary>
        private static void HandleAgentItemException(AgentItem ai, Exception e)
        {
            try
            {
                bool shouldRetry = false;
                bool isAccess = Agent.IsAccess;
                Exception e1 = e;
                AgentException handleWithExternalLogging = null;
                while (e1 != null)
                {
                    // Breaking here leaves e1 on the PersistenceException, which the check after
                    // the loop relies on.
                    if (e1 is Wilson.ORMapper.PersistenceException)
                    {
                        shouldRetry = true;
                        break;
                    }
                    else if (e1 is System.Data.SqlClient.SqlException)
                    {
                        if (e1.Message.IndexOf("String or binary data would be truncated", 0) > -1)
                        {
                            ai.Note = Thread.CurrentThread.ManagedThreadId + " Truncation ";
                            handleWithExternalLogging = new AgentException(EventLogTypes.ExceptionLog, true,
                                "Job Processing", ai.Description, ai.Note, e);
                        }
                        else if (e1.Message.IndexOf("deadlocked on lock resources") > -1)
                        {
                            ai.Note = Thread.CurrentThread.ManagedThreadId + " Deadlock ";
                            shouldRetry = true;
                        }
                    }
                    else if (e1 is AgentException)
                    {
                        handleWithExternalLogging = (AgentException)e1;
                    }
                    e1 = e1.InnerException;
                }
                // After the walk e1 is either null or the PersistenceException that stopped it, so
                // this branch runs only in the second case. Persistence failures get up to 20
                // retries: the 21st failure raises RetryCounter to 21 and gives up.
                if (e1 is Wilson.ORMapper.PersistenceException)
                {
                    ai.Note = Thread.CurrentThread.ManagedThreadId + " Persistence ";
                    if (++ai.RetryCounter > 20)
                    {
                        shouldRetry = false;
                    }
                    else
                    {
                        shouldRetry = true;
                    }
                }
                else if (ai.MyJob.Job == ProcessingCodes.Export_To_Host)
                {
                    // For Export_To_Host jobs without a persistence failure, only the count
                    // decides, whatever the exception was. Failures 1 to 5 are retried and the 6th
                    // gives up, overriding a deadlock result.
                    if (++ai.RetryCounter > 5)
                    {
                        shouldRetry = false;
                    }
                    else
                    {
                        shouldRetry = true;
                    }
                }

                if (shouldRetry)
                {
                    if (ai.MyJob.Job == ProcessingCodes.Export_To_Host)
                    {
                        // Clears the lowest bit of NumericParam before the retry: 5 becomes 4 and
                        // 4 stays 4; a null NumericParam stays null under the lifted & operator.
                        ai.MyJob.NumericParam = ai.MyJob.NumericParam & ~1;
                    }
                    ai.Note = "Retry " + ai.RetryCounter.ToString();
                    // Returns the item to the state AddAgentItem gives new items; it is not
                    // removed from ItemsPendingProcessing here.
                    ai.ItemState = AgentItemState.PendingAssignment;
                }
                else
                {
                    ai.ItemState = AgentItemState.Error;
                    ai.Note = e.Message;
                    // An item with a binary image is dispensed as SourceBrewing and a file-backed
                    // one as Error; an item with neither keeps whatever Dispensation it had.
                    if (ai.BiNo > 0)
                    {
                        ai.Dispensation = JobDispensation.SourceBrewing;
                    }
                    else if (!string.IsNullOrEmpty(ai.FileName))
                    {
                        ai.Dispensation = JobDispensation.Error;
                    }
                    //Issue No. 1496
                    if (ai.MyType != AgentItemType.ScheduledReport)
                        ai.DispenseWithJobSource();

                    // Prefers the AgentException found in the chain, so its message replaces the
                    // note; otherwise the original exception is wrapped for logging.
                    if (handleWithExternalLogging != null)
                    {
                        ai.Note = handleWithExternalLogging.Message;
                        Agent.HandleExceptionAndDoNotThrow(handleWithExternalLogging);
                    }
                    else
                    {
                        Agent.HandleExceptionAndDoNotThrow(
                            new AgentException(EventLogTypes.ExceptionLog, true,
                                "Job Processing", ai.Description, e.Message, e));
                    }
                }
            }
            catch (Exception x) // avoiding completely blind spots for failed jobs.
            {
                // A failure while deciding is still reported, reusing the thrown exception if it
                // is already an AgentException; the empty catch keeps a logging failure from
                // escaping.
                try
                {
                    AgentException agentException = x as AgentException;
                    if (agentException == null)
                        agentException = new AgentException(EventLogTypes.ExceptionLog, true,
                          "Job Processing", ai.Description, x.Message, x);
                    ai.Note = agentException.Message;
                    Agent.HandleExceptionAndDoNotThrow(agentException);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Does the actual work by item type, checked in this order: daily processing, scheduled
        /// report, the Print_Report job code, then temporary jobs. Because the job code is checked
        /// before TmpJob, a TmpJob carrying Print_Report is printed, not saved. Any other type only
        /// gets its start time set.
        /// </summary>
        private void ProcessItemEx(AgentItem ai)
        {
            ai.TimeStarted = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);
            if (ai.MyType == AgentItemType.DailyProcessing)
            {
                Agent.PerformDailyCheck();
            }
            else if (ai.MyType == AgentItemType.ScheduledReport)
            {
                ProcessScheduledReport(ai);
            }
            else if (ai.MyJob.Job == ProcessingCodes.Print_Report)
            {
                ProcessPersistantJob(ai);
            }
            else if (ai.MyType == AgentItemType.TmpJob)
            {
                // A temporary job becomes a ProcessAgentJob built from its AgentJob and is saved.
                ProcessAgentJob pJob = ProcessAgentJob.Create(ai.MyJob);
                pJob.Save();
            }
        }

        

        /// <summary>
        /// Renders the report request stored in the item's persistent job. On failure it logs, adds
        /// the error to the description and dispenses the source, but does not rethrow, so callers
        /// see success.
        /// </summary>
        public static void ProcessPersistantJob(AgentItem ai)
        {
            try
            {
                CmCrystal.RenderReportsChosen((CmReportRequest)ai.MyJob.PersistantJob1.TheReportRequest);
            }
            catch (Exception ex)
            {
                Agent.LogException(ex);
                // Only the innermost exception's message goes into the event log entry and the
                // item description.
                ex = ExceptionHelper.GetInnermostException(ex);
                ValviVik.CribMaster.Data.EventLog.LogAnEvent("Unable to process a CribMaster print request - {0} " +
                   " - CribMaster may need to be updated on the sending computer"
                  , EventLogTypes.EventLogging, "Agent Print", ai.Description, ex.Message);
                ai.Description += string.Format(" - ERROR: {0}", ex.Message);
                ai.LogError();
                ai.DispenseWithJobSource();
            }
        }
        
        /// <summary>
        /// ServerPrint and ServerSend render the request in exactly the same way.
        /// </summary>
        public static void ServerPrint(CmReportRequest crr)
        {
            CmCrystal.RenderReportsChosen(crr);
        }
        public static void ServerSend(CmReportRequest crr)
        {
            CmCrystal.RenderReportsChosen(crr);
        }
        /// <summary>
        /// Builds a request from the PO number and print code, replaces its e-mail address only
        /// when a non-empty override is given, then prints it.
        /// </summary>
        public static void ServerPrintPO(int PONumber, ValviVik.Crystal.Interface.PrintCode PrintCode, string OverrideFaxNumber, string OverrideEMailAddress)
        {
            ValviVik.CribMaster.Data.EventLog.LogAnEvent("Server PrintPO {0}", EventLogTypes.EventLogging,
                "Server PrintPO", PONumber.ToString(), PONumber);
            CmReportRequest crr = new CmReportRequest(PONumber, PrintCode);
            if (!string.IsNullOrEmpty(OverrideEMailAddress))
            {
                crr.EMailAddress = OverrideEMailAddress;
            }
            CmCrystal.PrintReportsChosen(crr);
        }
        /// <summary>
        /// Null means not yet loaded. Empty means there is no banner or the read failed; that
        /// result is cached, so the file is not read again.
        /// </summary>
        private static string _ScheduledReportEmailBanner;
        private static string ScheduledReportEmailBanner
        {
            get
            {
                if (_ScheduledReportEmailBanner == null)
                {
                    // The app setting holds the path of a text file whose whole content becomes
                    // the banner.
                    string bannerFile = System.Configuration.ConfigurationManager.AppSettings["ScheduledReportEmailBanner"];
                    if (!string.IsNullOrEmpty(bannerFile))
                    {
                        try
                        {
                            _ScheduledReportEmailBanner = File.ReadAllText(bannerFile);
                        }
                        catch (Exception ex)
                        {
                            _ScheduledReportEmailBanner = string.Empty;
                            Agent.LogException(ex);
                        }
                    }
                    else
                    {
                        _ScheduledReportEmailBanner = string.Empty;
                    }
                }
                return _ScheduledReportEmailBanner;
            }
        }

        /// <summary>
        /// Runs a schedule in-process. Each non-XML chosen report is printed if ServerPrint is true
        /// and, if the schedule has an e-mail address, exported through one TransportManager whose
        /// collected files are sent at the end. Any failure marks the item Error, dispenses its
        /// source and is rethrown as an AgentException. HandleAgentItemException then uses that
        /// exception for logging and, as the item is a scheduled report, does not dispense it
        /// again.
        /// </summary>
        public static void ProcessScheduledReport(AgentItem ai)
        {
            try
            {
                ai.ItemState = AgentItemState.Started;
                RangerBO rbo = (RangerBO)ai.TheReportSchedule.RangerBO;
                if (ai.TheReportSchedule.IsCppSchedule)
                {
                    rbo.SwitchLabelNamesToDataNames();
                }
                Agent.LogInfo("Begin Scheduled Report {0}", ai.Description);

                TransportManager transportManager = null;
                // A null or empty address means nothing is exported or sent; printing is decided
                // separately, and a null ServerPrint means no print.
                bool sendReport = !string.IsNullOrEmpty(ai.TheReportSchedule.EmailAddress);

                bool printReport = false;
                if (ai.TheReportSchedule.ServerPrint.HasValue)
                {
                    printReport = ai.TheReportSchedule.ServerPrint.Value;
                }

                if (sendReport)
                {
                    // The manager is created with the e-mail scheme, but parsing the raw address
                    // sets the final Scheme; the branches below handle e-mail, fax and any other
                    // scheme.
                    transportManager = TransportManager.Create(TransportScheme.Email);
                    transportManager.ParseRawAddress(ai.TheReportSchedule.EmailAddress);
                }

                int ctr = 0;
                foreach (ChosenReport cr in rbo.ReportsChoosen)
                {
                    if (Path.GetExtension(cr.ReportFilename).ToUpperInvariant() != ".XML")
                    {
                        CmReportRequest crr = new CmReportRequest(cr.ReportFilename);
                        crr.RangerBO1 = rbo;

                        if (printReport)
                        {
                            CmCrystal.PrintReportRequest(crr);
                        }

                        if (sendReport)
                        {
                            // Only the first exported report takes its output name from the
                            // transport settings; later ones reuse the destination with a _n
                            // suffix.
                            if (++ctr == 1)
                            {
                                crr.OutputFileName = transportManager.DecoratedFileName;
                                string emailSubject = string.Empty;
                                if (transportManager.Scheme == TransportScheme.Email && !string.IsNullOrEmpty(transportManager.FileFilename))
                                {
                                    // A subject is added only for e-mail with a file name,
                                    // followed by a | separator; in every other branch
                                    // emailSubject stays empty.
                                    emailSubject = transportManager.EMailSubject + "|";
                                }
                                if (!string.IsNullOrEmpty(transportManager.FileFilename)
                                    && transportManager.Scheme == TransportScheme.Email)
                                {
                                    // chopping off the extension
                                    if (!string.IsNullOrEmpty(transportManager.DesiredExtension))
                                    {
                                        // Swaps the extension: FileFilename stock.rpt with
                                        // DesiredExtension .pdf gives stock.pdf, and a name
                                        // without a dot is left as it is. DesiredExtension is
                                        // appended directly, with no dot added.
                                        int cutback = transportManager.FileFilename.LastIndexOf('.');
                                        if (cutback > -1)
                                        {
                                            transportManager.FileFilename = transportManager.FileFilename.Substring(0, cutback)
                                                   + transportManager.DesiredExtension;
                                        }

                                        if (!string.IsNullOrEmpty(transportManager.FileExportType))
                                        {
                                            // Packs export type, recipients, subject and file name
                                            // into one output name, as in
                                            // type:recipients:subject|stock.pdf; without a
                                            // DesiredExtension the decorated name set above is
                                            // kept.
                                            crr.OutputFileName = transportManager.FileExportType + ":" + transportManager.EMailRecipients + ":"
                                                + emailSubject
                                                + transportManager.FileFilename;
                                        }
                                        else
                                        {
                                            crr.OutputFileName = transportManager.EMailRecipients + ":"
                                                + emailSubject
                                                + transportManager.FileFilename;
                                        }
                                    }
                                }
                                else if (transportManager.Scheme == TransportScheme.Fax)
                                {
                                    // Fax output names join the tag found while parsing the
                                    // address with the export file name.
                                    crr.OutputFileName = transportManager.ParseEMailAddressParts.TagThatWasFound
                                        + transportManager.ParseEMailAddressParts.ExportFileName;
                                }
                                else  //Should be Web
                                {
                                    // Reached for any non-fax scheme when the
                                    // e-mail-with-file-name case did not apply, including e-mail
                                    // without FileFilename. A GUID-based name is created only if
                                    // WebFilename is empty, and emailSubject is always empty here,
                                    // so the output is destination:|name. If WebFilename was
                                    // already set, the decorated name stays.
                                    if (string.IsNullOrEmpty(transportManager.WebFilename))
                                    {
                                        transportManager.WebFilename =
                                            TransportManager.GetTempFileNameFromGuid(transportManager.ParseEMailAddressParts.DesiredExtension);
                                        crr.OutputFileName = transportManager.DestinationAddress + ":" + emailSubject + "|"
                                            + transportManager.WebFilename;
                                    }
                                }
                            }
                            else
                            {
                                int cutback = -1;
                                if (!string.IsNullOrEmpty(transportManager.FileFilename)
                                    && transportManager.Scheme == TransportScheme.Email)
                                {
                                    cutback = transportManager.FileFilename.LastIndexOf('.');
                                    if (cutback > -1)
                                    {
                                        // The suffix goes before the last dot of
                                        // DestinationAddress: x.pdf at ctr 2 gives x_2.pdf. If the
                                        // destination has no dot, OutputFileName keeps whatever
                                        // CmReportRequest set.
                                        cutback = transportManager.DestinationAddress.LastIndexOf('.');
                                        if (cutback > -1)
                                        {
                                            crr.OutputFileName = transportManager.DestinationAddress.Substring(0, cutback)
                                                + "_" + ctr.ToString()
                                                + transportManager.DestinationAddress.Substring(cutback);
                                        }
                                    }
                                    else
                                    {
                                        // When FileFilename has no dot, the counter is appended to
                                        // the destination, so x becomes x_2.
                                        crr.OutputFileName = transportManager.DestinationAddress + "_" + ctr.ToString();
                                    }
                                }
                                else if (!string.IsNullOrEmpty(transportManager.WebFilename))
                                {
                                    // Web names keep the destination up to its last colon, then
                                    // add the web file name with the counter before its extension.
                                    // Destination dest:x with WebFilename abc.pdf gives
                                    // dest/abc_2.pdf at ctr 2; without a colon the name is left
                                    // unchanged.
                                    cutback = transportManager.WebFilename.LastIndexOf('.');
                                    int cutback2 = transportManager.DestinationAddress.LastIndexOf(':');
                                    if (cutback > -1 && cutback2 > -1)
                                    {
                                        crr.OutputFileName = transportManager.DestinationAddress.Substring(0, cutback2)
                                           + "/" + transportManager.WebFilename.Substring(0, cutback)
                                           + "_" + ctr.ToString()
                                           + transportManager.WebFilename.Substring(cutback);
                                    }
                                    else if (cutback2 > -1)
                                    {
                                        crr.OutputFileName = transportManager.DestinationAddress.Substring(0, cutback2)
                                           + "/" + transportManager.WebFilename
                                           + "_" + ctr.ToString();
                                    }
                                }
                            }

                            // Exports the request under the name chosen above and hands the
                            // produced files to the transport, which gathers them for the single
                            // send after the loop.
                            transportManager.AddFiles(CmCrystal.ExportReportRequest(crr));
                        }
                    }
                    else
                    {
                        // Clearing the flag also stops any later non-XML reports from being
                        // exported and cancels the final send, even for reports already exported.
                        sendReport = false; //Bad but temporary way to avoid a send.
                        Agent.ProcessXMLReportFile(
                            RangerBO.MakeFullReportName(cr.ReportFilename), 0, ai.MyJob.StringParam2);
                    }
                }
                // Fax transports are not sent here; e-mail gets the configured banner as its
                // message body before sending.
                if (sendReport && transportManager.Scheme != TransportScheme.Fax)
                {
                    if (transportManager.Scheme == TransportScheme.Email)
                    {
                        transportManager.EMailMessage = ScheduledReportEmailBanner;
                    }
                    transportManager.Send();
                }
            }
            catch (Exception ex)
            {
                ai.ItemState = AgentItemState.Error;
                ai.Note = ex.Message;
                ai.DispenseWithJobSource();
                Agent.LogError("Scheduled Report - {0} - {1}", ai.Description, ex.Message);
                throw new AgentException(EventLogTypes.EventLogging, false,
                    "Scheduled Report", ai.Description, ex.Message, ex);
            }
        }

        /// <summary>
        /// Process Shell Items
        /// </summary>
        /// <param name="ai"></param>
        private void ShellProcessItem(AgentItem ai)
        {
            // Runs the item's file through the shell with no error dialog; Process_Exited
            // completes the item when the process ends.
            Process p1 = new Process();
            p1.StartInfo.FileName = ai.FileName;
            p1.StartInfo.UseShellExecute = true;
            p1.StartInfo.CreateNoWindow = true;
            p1.StartInfo.ErrorDialog = false;
            p1.EnableRaisingEvents = true;
            p1.Exited += new EventHandler(this.Process_Exited);

            ai.ItemState = AgentItemState.Started;
            ai.MyProcess = p1;
            p1.Start();
        }

        /// <summary>
        /// Handles a shell item's exit, on whichever thread the Process class raises Exited. It
        /// finds the item by using the executed file's path as the key into ItemsPendingProcessing.
        /// Exit code 1 sets Error; any other code, such as 0 or 2, sets Finished.
        /// </summary>
        private void Process_Exited(object sender, EventArgs e)
        {
            Process p1 = (Process)sender;
            // The file is deleted first, whatever the exit code.
            File.Delete(p1.StartInfo.FileName);
            AgentItem ai = (AgentItem)ItemsPendingProcessing[p1.StartInfo.FileName];
            ai.TimeFinished = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);
            if (p1.ExitCode == 1)
            {
                ai.ItemState = AgentItemState.Error;
            }
            else
            {
                ai.ItemState = AgentItemState.Finished;
            }
        }

        /// <summary>
        /// Completes a CmAgentPrint run. The item comes from the ProcessForPrinting sender rather
        /// than the table, and only exit code 1 counts as Error.
        /// </summary>
        private void ProcessScheduledReport_Exited(object sender, EventArgs e)
        {
            ProcessForPrinting p1 = (ProcessForPrinting)sender;
            AgentItem ai = p1.Ai;
            ai.TimeFinished = new Nullable<DateTime>(Csla.WORMapper.Util.DateTimeHelper.Now);

            if (p1.ExitCode == 1)
            {
                ai.ItemState = AgentItemState.Error;
            }
            else
            {
                ai.ItemState = AgentItemState.Finished;
            }
        }
    }
}
