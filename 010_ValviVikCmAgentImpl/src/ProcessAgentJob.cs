/*
 * Runs one queued agent job. Create wraps an AgentJob, and Update enters a local context around
 * UpdateEx. UpdateEx hands the work to the job's own Processor when it has one, and otherwise
 * switches on the processing code to a private handler. Each handler reads its inputs from the
 * job's generic string, numeric, date and override fields, so what those fields mean depends on
 * the code. Several handlers queue further work through MarkProcessingNeeded or PersistantJob (bin
 * updates, supplier build times, report mails, continuation batches), so one job can fan out into
 * many later jobs. Some handlers open their own transaction instead of using the context they are
 * given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.BOL.Importing;

using ValviVik.Crystal.Interface;

using BoxLockAPIClient = ValviVik.CribMaster.BOL.CMLockAPI.BoxLockAPIClient;
using NotificationRecord = ValviVik.CribMaster.BOL.CMLockAPI.NotificationRecord;
using ActivityType = ValviVik.CribMaster.BOL.CMLockAPI.BoxLockAPIClient.ActivityType;

using BinManager = ValviVik.CribMaster.BOL.Managers.BinManager.BinManager;
using IssueManager = ValviVik.CribMaster.BOL.Managers.IssueManager;
using Resources = ValviVik.CribMaster.BOL.Properties.Resources;

#pragma warning disable 1591

namespace ValviVik.CmAgentImpl {
  /// <summary>
  /// Serializable business object built only through the Create factory below. It holds the job
  /// being run and the dispensation callers can read back.
  /// </summary>
  [Serializable]
  public class ProcessAgentJob : TransactionableObject<ProcessAgentJob>
  {
    /// <summary>
    /// The private constructor blocks direct construction. Instances come from the base class's
    /// parameterless Create, which the overload below calls.
    /// </summary>
    private ProcessAgentJob() {}

    /// <summary>
    /// Builds the object through the inherited factory and attaches the job. Update dereferences
    /// _agentJob, so an instance made without this overload would fail as soon as it ran.
    /// </summary>
    public static ProcessAgentJob Create(AgentJob agentJob) {
      ProcessAgentJob pj = ProcessAgentJob.Create();
      pj._agentJob = agentJob;
      return pj;
    }

    /// <summary>
    /// The job being run. Every handler takes its parameters from here, mostly through StringParam,
    /// StringParam2, NumericParam, NumericParam2, DateParam and PersistantJob1.
    /// </summary>
    private AgentJob _agentJob;
    public JobDispensation JobDispensationReturn { get { return _jobDispensationReturn; } set { _jobDispensationReturn = value; } }
    /// <summary>
    /// Starts as Successful. Nothing in the dispatch path assigns it, so it changes only when a
    /// caller sets the property.
    /// </summary>
    private JobDispensation _jobDispensationReturn = JobDispensation.Successful;
    /// <summary>
    /// Reports false so the framework does not open a transaction for this object. Handlers that
    /// need isolation call TransactionContext.ExecuteInTransaction themselves.
    /// </summary>
    public override bool AutoBeginTrans { get { return false; } }

    public override void Update(TransactionContext context) {
  // The using block keeps this instance registered as local context only while UpdateEx runs. The
  // context is removed even if a handler throws.
  using (new AutoLocalContext<ProcessAgentJob>(this))
      UpdateEx(context);
    }

    private void UpdateEx(TransactionContext context) {
      // A job that carries its own Processor bypasses the processing-code switch entirely and runs
      // in the given context.
      if (_agentJob.Processor != null) {
        _agentJob.Processor.Execute(context);
        return;
      }
      switch (_agentJob.Job) {
        case ProcessingCodes.RebuildLeadTime:
          // This code runs RebuildUsage, which only recomputes order need for the bin named in
          // StringParam and updates it. It does not rebuild lead times, and it runs in a fresh
          // transaction on the global database key rather than in the passed context.
          TransactionContext.ExecuteInTransaction(GlobalSettings.DatabaseKey, new TransactionContext.Action(RebuildUsage));
          break;
        case ProcessingCodes.RebuildLeadTimesForItem:
          // StringParam is a crib-bin key. The lambda keeps the string overload's bool result
          // inside a new transaction of its own.
          TransactionContext.ExecuteInTransaction(GlobalSettings.DatabaseKey, (x) => RebuildLeadTime(x, _agentJob.StringParam));
          break;
        case ProcessingCodes.RebuildBuildTimesForSupplier:
          // StringParam is a vendor number. This path uses the caller's context, and the bool
          // result is ignored.
          RebuildBuildTime(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.AutoPurchase:
          // A one-time purchase needs all three conditions: DateParam set, NumericParam equal to
          // PurchaseOnceOnly, and a positive NumericParam2. Then NumericParam2 is the crib and the
          // manual flag is false. Example: NumericParam = PurchaseOnceOnly, NumericParam2 = 12,
          // DateParam set gives crib 12, non-manual. Otherwise NumericParam (null becomes 0) is
          // the crib and the flag is true.
          if (_agentJob.DateParam != null && _agentJob.NumericParam == (int)AgentCommand.PurchaseOnceOnly && _agentJob.NumericParam2 > 0) {
            DoAutoPurchase(context, _agentJob.NumericParam2 ?? 0, _agentJob.StringParam, _agentJob.StringParam2, false);
          }
          else {
            DoAutoPurchase(context, _agentJob.NumericParam ?? 0, _agentJob.StringParam, _agentJob.StringParam2, true);
          }
          break;
        case ProcessingCodes.UpdateBin:
          // Bin updates run in their own transaction on the global key. A failure inside
          // UpdateBinRecord rolls back only that bin's work.
          TransactionContext.ExecuteInTransaction(GlobalSettings.DatabaseKey, new TransactionContext.Action(UpdateBinRecord));
          break;
        case ProcessingCodes.CheckInTray:
          // StringParam is the crib-bin key to scrap from. The returned scrap count is discarded
          // here.
          DoAutoScrap(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.ServerPrint:
          // The report request comes from the persisted job record, so PersistantJob1 must be
          // loaded for this code.
          ServerPrint(context, _agentJob.PersistantJob1.TheReportRequest);
          break;
        case ProcessingCodes.PORSPrint:
          // NumericParam is the PO number and NumericParam2 the print code. Both are cast from
          // nullable ints, so either being null throws InvalidOperationException before any
          // printing starts.
          ServerPrintPO(context, (int)_agentJob.NumericParam, (PrintCode)_agentJob.NumericParam2, (string)_agentJob.OverrideFaxNumber, (string)_agentJob.OverrideEMailAddress);
          break;
        case ProcessingCodes.ImportFile:
          ImportFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.AdvantageWebImport:
          // StringParam is the site ID and StringParam2 the uploaded file name. Failures are
          // reported by mail inside the handler rather than thrown.
          ImportFileForWeb(context, _agentJob.StringParam, _agentJob.StringParam2, _agentJob.OverrideEMailAddress, _agentJob.GetJobEmployeeID());
          break;
        case ProcessingCodes.RecomputeCalDateByItem:
          RecomputeCalDateByItem(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.RecomputeCalDate:
          RecomputeCalDate(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.ImportBatchFile:
          ImportBatchFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.Update100Suppliers:
          Update100Suppliers(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.UnPrintedPOs:
          DailyAgentTask.PrintUnPrintedPOs(context);
          break;
        case ProcessingCodes.DoScheduledReport:
          // NumericParam2 holds the schedule number. The cast throws if it is null.
          DoScheduledReport(context, (int)_agentJob.NumericParam2);
          break;
        case ProcessingCodes.ProcessFTPEDIFile:
          ProcessFTPEDIFile(context);
          break;
        case ProcessingCodes.CopyFileToFTPLocation:
          CopyFileToFTPLocation(context);
          break;
        case ProcessingCodes.CheckBatchLog:
          CheckBatchLog(context, _agentJob.NumericParam);
          break;
        case ProcessingCodes.SQLFile:
          DoSqlFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.UpdateAllBins:
          // NumericParam is the crib number. Zero means only the UpdateBinsDate setting is
          // stamped.
          UpdateAllBins(context, (int)_agentJob.NumericParam);
          break;
        case ProcessingCodes.ProcessXmlRequest:
          DoXmlRequestFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.ServerSendEmail:
          ServerSendEMail(context, _agentJob.PersistantJob1.TheReportRequest);
          break;
        case ProcessingCodes.CheckATRConnection:
          CheckForDownMachines(context);
          break;
        case ProcessingCodes.CheckCribOutOfStock:
          // NumericParam is the transaction number, NumericParam2 the crib and StringParam the
          // item.
          CheckCribOutOfStock(context, (int)_agentJob.NumericParam, (int)_agentJob.NumericParam2, _agentJob.StringParam);
          break;
        case ProcessingCodes.ProcessRexFile:
          DoRexFile(context);
          break;
        case ProcessingCodes.ProcessFchFile:
          DoFchFile(context);
          break;
        case ProcessingCodes.ExportFile:
          // NumericParam is the PO number, NumericParam2 a type code and StringParam an optional
          // export definition file name.
          DoP21XMLExport(context, (int)_agentJob.NumericParam, (int)_agentJob.NumericParam2, _agentJob.StringParam);
          break;
        case ProcessingCodes.ProcessSendFile:
          DoSendFile(context);
          break;
        case ProcessingCodes.ServerPlainEMail:
          PlainEMail(context);
          break;
        case ProcessingCodes.ProcessTmpFile:
          DoTmpFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.AutoDeliverPO:
          AutoDeliverPO(context, _agentJob.NumericParam);
          break;
        case ProcessingCodes.StatusChange:
        case ProcessingCodes.DetailStatusChange:
        case ProcessingCodes.DetailTransactionStatusChange:
          // All three status-change codes share one handler, which branches again on _agentJob.Job
          // to choose route, request-status or detail-status notifications.
          DoRequestStatusChange(context);
          break;
        case ProcessingCodes.ProcessRequestNotifications:
          // BiNo identifies the stored binary image that holds one employee's notification set.
          ProcessRequestNotifications(context, _agentJob.PersistantJob1.BiNo);
          break;
        case ProcessingCodes.ExportAgentLog:
          AgentSendLog(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.ExportAgentConfig:
          AgentSendConfig(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.AddSiteAutoPurchaseXmlFile:
          AddSiteAutoPurchaseXMLFile(context, _agentJob.StringParam);
          break;
        case ProcessingCodes.CheckPrinterLPRConnection:
          CheckForDownLPRs(context);
          break;
        case ProcessingCodes.CheckCMLocks:
          CheckCMLocks(context);
          break;
        case ProcessingCodes.ServerSendEmailDirect:
          ServerSendEmailDirect(context, _agentJob.StringParam, _agentJob.StringParam2);
          break;
        case ProcessingCodes.CheckAutomaticSatelliteTransfers:
          // StringParam and NumericParam are passed through unchanged. Their meaning is decided by
          // DailyAgentTask.
          DailyAgentTask.AutomaticSatelliteTransfers(context, _agentJob.StringParam, _agentJob.NumericParam);
          break;
        case ProcessingCodes.ProcessAndDeleteXmlRequest:
        case ProcessingCodes.RebuildLeadTimesForItemWOBuildTime:
        case ProcessingCodes.AutoPurchaseOnPOReceiving:
        case ProcessingCodes.ServerFormPrint:
        case ProcessingCodes.ServerPlainEMail1:
        case ProcessingCodes.ServerEMailErrorReport:
        case ProcessingCodes.StartWindowsService:
        case ProcessingCodes.StopWindowsService:
        case ProcessingCodes.Uninstall:
        case ProcessingCodes.EnableSubAssemblies:
        case ProcessingCodes.DisableSubAssemblies:
        // The codes listed above and any unrecognised code end the job without doing anything and
        // without raising an error.
        default:
          break;
      }
    }

    /// <summary>
    /// For each comma-separated site it writes an XML request file into the custom report path,
    /// registers that file as a server report, and creates a daily server-print schedule for it.
    /// Failures in deleting the old file, saving the report row or saving the schedule are all
    /// ignored, so running it again for a site that is already set up just rewrites the file.
    /// </summary>
    private void AddSiteAutoPurchaseXMLFile(TransactionContext context, string sites) {
      string outPath = RangerBO.GetCustomPath();
      foreach (string siteName in sites.Split(',')) {
        // Trimming lets input like "S1, S2" resolve both site IDs. Without it the second entry
        // would carry a leading space and fail the SiteProfile lookup.
        string site = siteName.Trim();
        SiteProfile sp = SiteProfile.Get(site);
        // An unknown site is logged as an error event and skipped. The remaining sites are still
        // processed.
        if (sp == null) {
          EventLog.LogAnEvent("Site does not exist", EventLogTypes.Error, "Add AutoPurchase XML", site);
          continue;
        }
        // The description doubles as the report name and the file stem. Example: site "S1" with
        // site name "Main" gives "S1 AutoPurchase Main" and the file "S1 AutoPurchase Main.Xml".
        // Trim only removes spaces at either end.
        string desc = site + " AutoPurchase " + sp.SiteName;
        desc = desc.Trim();
        string fileName = Path.Combine(outPath, desc + ".Xml");
        // The verbatim string keeps the line breaks. The site ID goes into stringparam and the
        // site name only into an XML comment, so the file's payload depends on the ID alone. The
        // processing code is the one its inline comment labels as auto purchase.
        string jobXml = string.Format(@"<serverrequest>
 <serverjob>
  <processingcode>5</processingcode> <!-- processingcode 5 is Auto Purchase -->
  <stringparam>{0}</stringparam> <!-- {1} -->
 </serverjob>
</serverrequest>", site, sp.SiteName);

        if (File.Exists(fileName)) {
          try {
            // A failed delete is swallowed. FileMode.Create below truncates an existing file
            // anyway, so the rewrite still replaces its contents when the file can be opened.
            File.Delete(fileName);
          }
          catch (Exception) {
          }
        }
        // FileShare.None opens the file exclusively while it is written. Closing the writer
        // flushes the text before the stream itself is closed.
        var s = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
        var w = new StreamWriter(s);
        if (w != null) {
          w.Write(jobXml);
          w.Close();
          s.Close();
        }
        var reports = Reports.Create();
        reports.ReportSectionId = (int)ReportSection.ServerReports;
        reports.ReportName = desc;
        // The report file name must match the file just written so the schedule's chosen report
        // points at it.
        reports.ReportFilename = desc + ".Xml";
        try {
          reports.Save();
        }
        catch (Exception) {
          //entry could exist already
        }
        // The schedule is built around a RangerBO set to the server XML file dialog in the server
        // reports section. It chooses the report registered above, runs daily and is marked for
        // server printing.
        var rs = ReportSchedule.Create();

        RangerBO r = RangerBO.Create();
        r.RptDialog = RptDlg.ServerXmlFile;
        r.SectionId = (int)ReportSection.ServerReports;
        rs.RangerBO = r;
        rs.RangerBO.ReportsChoosen.Add(ChosenReport.Create(reports.ReportFilename, reports.ReportName));
        rs.ExecuteInterval = (byte)Agent.ExecuteIntervals.Daily;
        rs.ServerPrint = true;
        rs.ReportDescription = desc;
        try {
          // ReCheckRules runs before Save so the schedule's validation rules reflect the fields
          // just set. A failing save, for example for an existing schedule, is ignored.
          rs.ReCheckRules();
          rs.Save();
        }
        catch (Exception) {
        }
      }
    }

    /// <summary>
    /// Mails the agent's log file as an attachment, with the database name in the subject and the
    /// DEFAULT site's company name in the body. Nothing is sent when either the log file name or
    /// the address is empty. The DEFAULT site profile is only read inside that branch.
    /// </summary>
    private void AgentSendLog(TransactionContext context, string emailAddress) {
      SiteProfile sp = SiteProfile.Get("DEFAULT");
      string agentLogFileName = Agent.GetLogFileName();
      string message = "CmAgent Logfile for ";
      message += Cfg.DatabaseName();
      if (!string.IsNullOrEmpty(agentLogFileName) && !string.IsNullOrEmpty(emailAddress)) {
        TransportManager tm = TransportManager.Create();
        tm.ParseRawAddress(emailAddress);
        tm.AddFile(agentLogFileName, 0, false);
        tm.EMailSubject = message;
        tm.EMailMessage = "DEFAULT Site Name = " + sp.SiteCompanyName;
        tm.Send();
        Agent.LogInfo(string.Format("Agent Logfile sent to {0}", emailAddress));
      }
    }

    /// <summary>
    /// Mails a configuration report containing the DEFAULT site name, the license manager's machine
    /// ID and the printers installed on the agent host, plus the agent's config file when it
    /// exists. Nothing is sent for an empty address.
    /// </summary>
    private void AgentSendConfig(TransactionContext context, string emailAddress) {
      SiteProfile sp = SiteProfile.Get("DEFAULT");
      string message = "CmAgent Config for ";
      message += Cfg.DatabaseName();
      if (!string.IsNullOrEmpty(emailAddress)) {
        TransportManager tm = TransportManager.Create();
        tm.ParseRawAddress(emailAddress);
        tm.EMailSubject = message;
        tm.EMailMessage = "DEFAULT Site Name: " + sp.SiteName + "\r\n";
        tm.EMailMessage += "Server Hardware ID: " + Agent.LicenseManager.GetMachineID() + "\r\n\r\n";
        try
        {
          tm.EMailMessage += "List of Printers seen by CmAgent:\r\n\r\n";
          // The printer list is built inside a try. If enumeration fails, a fixed line replaces
          // the list and the rest of the mail still goes out.
          for(int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
          {
            tm.EMailMessage += System.Drawing.Printing.PrinterSettings.InstalledPrinters[i] + "\r\n";
          }
        }
        catch(Exception)
        {
          tm.EMailMessage += "Unable to list installed printers";
        }

        // The config file name is relative, so it is looked up in the process's current directory
        // rather than next to the executable.
        if (File.Exists("CmAgent.exe.config"))
        {
          tm.AddFile("CmAgent.exe.config", 0, false);
        }
        tm.Send();
        Agent.LogInfo(string.Format("Agent CmAgent.Exe.Config and Printer List sent to {0}", emailAddress));
      }
    }

    private void AutoDeliverPO(TransactionContext context, int? poNumber) {
      // When the PO is found, each print request Purchaser builds for it is rendered through
      // ServerSendEMail. A missing PO does nothing.
      var po = PO.Get(poNumber);
      if (po != null) {
        Collection<CmReportRequest> al = Purchaser.AddPOPrintRequest(po);
        foreach (CmReportRequest crr in al) {
          ServerSendEMail(context, crr);
        }
      }
    }

    /// <summary>
    /// Commits any open transaction first, so the batch check sees edits already made in this
    /// context. It logs and records an event only when at least one item completed or failed. The
    /// finally block reopens a transaction, so the caller's context is in the same state as before,
    /// but its earlier work is already committed and can no longer be rolled back.
    /// </summary>
    private void CheckBatchLog(TransactionContext context, int? batchNumber) {
      int ItemsFailed = 0;
      //Commit any pending edits from The AutomaticBatchTransactions LDS Setting
      var inTrans = context.TransactionInProgress;
      if (inTrans)
        context.Commit();
      try {
        // batchNumber must have a value, since .Value throws on null. Example message: "Processed
        // Batch 42 - 5 Items Completed and 1 Items Failed".
        int batchItemsCompleted = BatchManager.CheckBatchLog(batchNumber.Value, out ItemsFailed);
        if (batchItemsCompleted > 0 || ItemsFailed > 0) {
          string message = string.Format("Processed Batch {0} - {1} Items Completed and {2} Items Failed", batchNumber, batchItemsCompleted, ItemsFailed);
          Agent.LogInfo(message);
          EventLog.LogAnEvent(message, EventLogTypes.Warning, "Process Batch", ItemsFailed.ToString());
        }
      }
      finally {
        if (inTrans)
          context.BeginTrans();
      }
    }

    private void CheckForAlert(TransactionContext context, STATION ST, int quantityChecked) {
      // The crib's alert address wins when set. Otherwise a vendor is looked up and its alert
      // address is tried before its general address.
      string eMailAddress = Crib.GetField<string>("AlertEMailAddress", ST.Crib);
      string Description1 = string.IsNullOrEmpty(ST.Item) ? string.Empty : INVENTRY.GetField<string>("Description1", ST.Item);
      // Use first priority order
      // 1) Alert E-Mail for Crib
      //  2) "Ovr Alt Vendor No" for alert e-mail
      //  3) "Related Material" supplier for alert e-mail
      //  4) "Related Material" supplier for any e-mail
      string vendorNumber = string.Empty;
      if (string.IsNullOrEmpty(eMailAddress)) {
        // The override alt-vendor record supplies the vendor number first. The item's own vendor
        // is used only if that gives nothing.
        if (ST.OvrAltVendorNo != null) {
          vendorNumber = AltVendor.GetField<string>("VendorNumber", ST.OvrAltVendorNo);
        }

        if (string.IsNullOrEmpty(vendorNumber) && !string.IsNullOrEmpty(ST.Item)) {
          vendorNumber = INVENTRY.GetField<string>("VendorNumber", ST.Item);
        }

        if (!string.IsNullOrEmpty(vendorNumber)) {
          eMailAddress = VENDOR.GetField<string>("AlertEMailAddress", vendorNumber);

          if (string.IsNullOrEmpty(eMailAddress)) {
            eMailAddress = VENDOR.GetField<string>("EMailAddress", vendorNumber);
          }
        }
      }

      if (!string.IsNullOrEmpty(eMailAddress)) {
        // Cribs with no site fall back to the DEFAULT site, whose company name goes into the
        // subject.
        var SiteID = Crib.GetField<string>("SiteID", ST.Crib);
        if (string.IsNullOrEmpty(SiteID))
          SiteID = "DEFAULT";
        var CompanyName = SiteProfile.GetField<string>("SiteCompanyName", SiteID);
        TransportManager tm = TransportManager.Create(TransportScheme.Email);
        tm.ParseRawAddress(eMailAddress);
        tm.EMailSubject = string.Format(Resources.IDS_ALERTFORS, CompanyName);
        // LargeAlerts builds a detailed body. The order point shown is the override when one
        // exists. If the item's alt-vendor record is missing, the short resource message is used
        // instead.
        if (GlobalSettingsCache.Get("Options", "LargeAlerts", false)) {
          var item = INVENTRY.Get(ST.Item);
          var alt = AltVendor.Get(item.AltVendorNo);
          if (alt != null)
            tm.EMailMessage = string.Format("Critical Bin Quantity Alert\r\nItem: {0}\r\nSupplier Item: {1}\r\n\r\n{2}\r\n{3}\r\n\r\nBin: {4}\r\nBin Quantity: {5}\r\nCritical Quantity: {6}\r\nOrder Point (Min): {7}\r\nMax: {8}\r\nIssue Quantity: {9}\r\nCase Size: {10}\r\nOn Order: {11}\r\nCapacity: {12}\r\nBin Comment: {13}", 
              ST.Item, alt.VendorItemNumber, item.Description1, item.Description2, ST.CribBin, quantityChecked, ST.CriticalPoint, (ST.OverrideOrderPoint.HasValue ? ST.OverrideOrderPoint : ST.OrderPoint), ST.Maximum, item.DefaultQty, alt.CaseSize, ST.OnOrder, ST.BinCapacity, ST.Comments);
          else
            tm.EMailMessage = string.Format(Resources.IDS_CRITICALQUANTITYBINSATQTYDOFS, ST.CribBin, quantityChecked, Description1);
        }
        else if (GlobalSettingsCache.Get("Options", "SmallAlertsItemNumber", false)) {
          // The same resource format gets the item number as its third argument and the
          // description appended as {3}. So the slot that otherwise shows the description shows
          // the item number, and the description follows it.
          tm.EMailMessage = string.Format(Resources.IDS_CRITICALQUANTITYBINSATQTYDOFS + " {3}", ST.CribBin, quantityChecked, ST.Item,Description1);
        }
        else {
          tm.EMailMessage = string.Format(Resources.IDS_CRITICALQUANTITYBINSATQTYDOFS, ST.CribBin, quantityChecked, Description1);
        }
        tm.Send();
      }
    }

    /// <summary>
    /// Sends ATR up and down mails for network-status rows, driven by the SendDownMachineAlerts
    /// setting in seconds (0 disables it). NotifyStatus and NotifyStatusDate act as a per-row
    /// latch. A down mail sets it and a later log entry clears it with an up mail, so each outage
    /// produces one mail of each kind instead of one per run.
    /// </summary>
    private void CheckForDownMachines(TransactionContext context) {
      var interval = GlobalSettingsCache.Get("Advanced", "SendDownMachineAlerts", 0);
      if (interval > 0) {
        var now = DateTimeHelper.Now;
        // Example: an interval of 300 seconds gives a cutoff of now minus 315 seconds. Rows whose
        // last log time is older than that count as down.
        var cutOff = now.AddSeconds(-(interval + 15));  //15 seconds is time skew plus exec time allowance
        // First pass: rows already flagged down whose LogTime is later than the flag time have
        // logged since the down mail, so they are treated as back up.
        var stats = NetStatX.GetEditableRootList("NotifyStatus = 1 and LogTime > NotifyStatusDate");
        for (var i = 0; i < stats.Count; i++) {
          var n = stats[i];
          try {
            var crib = Crib.GetCachedCrib(n.StationNumber);
            var eMailAddress = crib == null ? string.Empty : crib.GetATRAlertEMailAddress();
            if (!string.IsNullOrEmpty(eMailAddress)) {
              var tm = TransportManager.Create(TransportScheme.Email);
              tm.ParseRawAddress(eMailAddress);
              tm.EMailSubject = string.Format("{0} Back Up", n.StationNumber);
              tm.EMailMessage = string.Format("Crib {0} - {1}\r\nATR is back up\r\nStatus {2}", n.StationNumber, Crib.GetField<string>("Name", n.StationNumber), n.Action);
              tm.Send();
            }
          }
          catch (Exception e) {
            // Any failure stops the pass and is rethrown as an AgentException. The failing row is
            // not saved, so its flag is unchanged and it is picked up again on the next run.
            throw new AgentException(EventLogTypes.Error, false, "Crib Up Notification", string.Format("Crib {0}", n.StationNumber), e.Message, e);
          }
          n.NotifyStatus = 0;
          n.NotifyStatusDate = now;
          // Each row is saved as soon as it is handled, so status flips one row at a time rather
          // than as one list save at the end.
          stats.SaveItem(i);
        }
        // Second pass: rows not flagged (null or 0) and silent since before the cutoff get a down
        // mail or event and are flagged 1.
        stats = NetStatX.GetEditableRootList("(NotifyStatus IS NULL OR NotifyStatus = 0) and LogTime < {0}", "", cutOff);
        for (var i = 0; i < stats.Count; i++) {
          var n = stats[i];
          try {
            var crib = Crib.GetCachedCrib(n.StationNumber);
            var eMailAddress = crib == null ? string.Empty : crib.GetATRAlertEMailAddress();

            if (!string.IsNullOrEmpty(eMailAddress)) {
              var tm = TransportManager.Create(TransportScheme.Email);
              tm.ParseRawAddress(eMailAddress);
              tm.EMailSubject = string.Format("{0} Down", n.StationNumber);
              tm.EMailMessage = string.Format("Crib {0} - {1}\r\nATR is down\r\nStatus {2}\r\nLast Log {3}", n.StationNumber, Crib.GetField<string>("Name", n.StationNumber), n.Action, n.LogTime.ToString());
              tm.Send();
            } else {
              // Cribs without an ATR alert address still get an information event. The row is
              // flagged regardless, so this is logged once per outage.
              EventLog.LogAnEvent("ATR Down - No Alert EMail Address - Crib {0}", EventLogTypes.Information, "ATR Down", n.StationNumber.ToString(), n.StationNumber);
            }
          }
          catch (Exception e) {
            throw new AgentException(EventLogTypes.Error, false, "Crib Down Notification", String.Format("Crib {0}", n.StationNumber), e.Message, e);
          }
          n.NotifyStatus = 1;
          n.NotifyStatusDate = now;
          stats.SaveItem(i);
        }
      }
    }

    /// <summary>
    /// Polls the lock API for locks mapped to existing cribs and mails warnings for low battery,
    /// long disconnection and a lock left open. Each warning kind uses its own NotificationRecord
    /// key per lock with an expiry, which limits how often it repeats. Missing API key or endpoint
    /// settings end the check with only a debug log.
    /// </summary>
    private void CheckCMLocks(TransactionContext context)
    {
      var apiKey = GlobalSettingsCache.Get("Options", "CMLockAPIKey", "");
      var endPoint = GlobalSettingsCache.Get("Options", "CMLockEndpoint", "");

      if (string.IsNullOrEmpty(apiKey))
      {
        Agent.LogDebug("No API Key found. Check CMLock options");
        return;
      }

      if (string.IsNullOrEmpty(endPoint))
      {
        Agent.LogDebug("No API Endpoint found. Check CMLock options");
        return;
      }

      var boxApiClient = new BoxLockAPIClient(apiKey, endPoint);
      IList<Crib> cribs = Crib.GetAll();
      // A lock matches a crib when its externalId parsed as an integer equals a crib number. Every
      // lock's externalId must parse, or int.Parse throws and the whole check stops.
      var matchedCMLocks = boxApiClient.GetBoxLocks().Where(y => cribs.Any(z => z.CribMember == int.Parse(y.externalId))).ToList();

      foreach (var cmlock in matchedCMLocks)
      {
        //get the users email address
        var email = boxApiClient.getEmail(cmlock.user_id);
        // The lock user's address is used when the API returns one. Otherwise the matched crib's
        // AlertEMailAddress is used.
        email = (string.IsNullOrEmpty(email) ? cribs[cribs.FindIndex(a => a.CribMember == int.Parse(cmlock.externalId))].AlertEMailAddress : email);

        //get the latest activities from the CMLock
        var activities = boxApiClient.GetBoxLockActivitiesByActivityTypes(cmlock.id.ToString(), new int[] { ActivityType.Success.GetHashCode(), ActivityType.Failed.GetHashCode(), ActivityType.MaybeFailed.GetHashCode() });
        var trayActivities = boxApiClient.GetBoxLockActivitiesByActivityTypes(cmlock.id.ToString(), new int[] { ActivityType.CommandSent.GetHashCode() });

        // Battery bands are checked only when the lock is not charging: (15,25], (5,15] and 5 or
        // less. Each band has its own key that expires after a day. Example: level 20 notifies
        // under the _25 key, and a later drop to 12 still notifies under _15 even while _25 is
        // active.
        if (cmlock.batteryCharging == 0)
        {
          var message = string.Format("Warning- CMLock {0} with crib # of {1} battery is at {2}% or less", cmlock.name, cmlock.externalId, cmlock.batteryLevel);
          if (cmlock.batteryLevel > 15 && cmlock.batteryLevel <= 25 && !NotificationRecord.IsNotified(cmlock.id + "_25"))
          {
            NotificationRecord.SetNotified(cmlock.id + "_25", DateTime.Now.AddDays(1));
            ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(email, message, message);
            Agent.LogDebug(string.Format("Email sent for CMLock {0} with crib # of {1} Email Address:{2} Message:{3}", cmlock.name, cmlock.externalId, email, message));
          }
          else if (cmlock.batteryLevel > 5 && cmlock.batteryLevel <= 15 && !NotificationRecord.IsNotified(cmlock.id + "_15"))
          {
            NotificationRecord.SetNotified(cmlock.id + "_15", DateTime.Now.AddDays(1));
            ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(email, message, message);
            Agent.LogDebug(string.Format("Email sent for CMLock {0} with crib # of {1} Email Address:{2} Message:{3}", cmlock.name, cmlock.externalId, email, message));
          }
          else if (cmlock.batteryLevel <= 5 && !NotificationRecord.IsNotified(cmlock.id + "_5"))
          {
            NotificationRecord.SetNotified(cmlock.id + "_5", DateTime.Now.AddDays(1));
            ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(email, message, message);
            Agent.LogDebug(string.Format("Email sent for CMLock {0} with crib # of {1} Email Address:{2} Message:{3}", cmlock.name, cmlock.externalId, email, message));
          }
        }

        // A disconnection warning needs more than 12 hours since the lock's last update and a
        // disconnectedNotificationState of 2. It is repeated no more than every 12 hours.
        var updatedTimespan = DateTime.Now - cmlock.updatedAt;
        if (updatedTimespan.TotalHours > 12 && cmlock.disconnectedNotificationState == 2 && !NotificationRecord.IsNotified(cmlock.id + "_Disconnected"))
        {
          NotificationRecord.SetNotified(cmlock.id + "_Disconnected", DateTime.Now.AddHours(12));
          var message = string.Format("Warning- CMLock {0} with crib # of {1} has been disconnected for over {2} hours.", cmlock.name, cmlock.externalId, updatedTimespan.TotalHours);
          ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(email, message, message);
          Agent.LogDebug(string.Format("Email sent for CMLock {0} with crib # of {1} Email Address:{2} Message:{3}", cmlock.name, cmlock.externalId, email, message));
        }

        // Compares the first entry of each activity list. A lock activity newer than the first
        // command-sent entry counts as an open lock. The key is set only once that activity is
        // over 30 minutes old, and then blocks repeats for 4 hours.
        if (activities.Any() && trayActivities.Any() && trayActivities[0].createdAt < activities[0].createdAt
          && !NotificationRecord.IsNotified(cmlock.id + "_LockError"))
        {
          var lockOpenTimespan = DateTime.Now - activities[0].createdAt;
          if (lockOpenTimespan.TotalMinutes > 30)
          {
            NotificationRecord.SetNotified(cmlock.id + "_LockError", DateTime.Now.AddHours(4));
            var message = string.Format("Warning- CMLock {0} with crib # of {1} has been left open for over {2} minutes.", cmlock.name, cmlock.externalId, lockOpenTimespan.TotalMinutes);
            ValviVik.CribMaster.BOL.Util.AgentSendMailCommand.SendEmailMessage(email, message, message);
            Agent.LogDebug(string.Format("Email sent for CMLock {0} with crib # of {1} Email Address:{2} Message:{3}", cmlock.name, cmlock.externalId, email, message));
          }
        }
      }
    }

    /// <summary>
    /// Checks each LPR service's check-in time against its CheckInInterval setting in minutes (60
    /// when unset) and handles one of three cases. A flagged service that has checked in since the
    /// flag gets an up mail and is cleared. A service silent past the cutoff is mailed and flagged
    /// once. Any other service has its readers inspected.
    /// </summary>
    private void CheckForDownLPRs(TransactionContext context) {
      var statuses = DeviceStatus.GetEditableRootList("DeviceType = 'LPR'");
      foreach (var dev in statuses) {
        var interval = DeviceSettings.GetField<int?>("Int", new object[] { dev.HostName, "CheckInInterval" }) ?? 60;
        var now = DateTimeHelper.Now;
        var cutOff = now.AddMinutes(-interval);
        // Example: an interval of 60 at 10:00:00 gives cutOff 09:00:00 and cutOffPlus 08:59:45. A
        // last check-in before 08:59:45 counts as down.
        var cutOffPlus = cutOff.AddSeconds(-15);  //15 seconds is time skew plus exec time allowance
        if (dev.NotifyStatus == 1 && dev.LastCheckIn > dev.NotifyStatusDate) {
          //Send notification that it's back up!
          try {
            var eMailAddress = DeviceSettings.GetField<string>("String", new object[] { dev.HostName, "AlertEmail" });
            if (!string.IsNullOrEmpty(eMailAddress)) {
              var tm = TransportManager.Create(TransportScheme.Email);
              tm.ParseRawAddress(eMailAddress);
              tm.EMailSubject = string.Format("LPR Service {0} is back up", dev.HostName);
              // NotifyStatusDate is always set together with NotifyStatus below, so .Value is
              // present whenever the flag is 1.
              tm.EMailMessage = string.Format("LPR Service {0} appears to be back up.\r\nLPR Service was down for {1} minutes since notification", dev.HostName, Math.Round((now - dev.NotifyStatusDate.Value).TotalMinutes, 2));
              tm.Send();
            }
            EventLog.LogAnEvent("LPR Service {0} UP ({1} minutes down)", EventLogTypes.Warning, "LPR Service Down", dev.HostName, dev.HostName, Math.Round((dev.LastCheckIn.Value - dev.NotifyStatusDate.Value).TotalMinutes, 2));
          }
          catch (Exception e) {
            throw new AgentException(EventLogTypes.Error, false, "LPR Service Up Notification", string.Format("LPR {0}", dev.HostName), e.Message, e);
          }
          dev.NotifyStatus = 0;
          dev.NotifyStatusDate = now;
          dev.Save();
        }
        else if (dev.LastCheckIn < cutOffPlus) {
          try {
            if (dev.NotifyStatus != 1) {
              var eMailAddress = DeviceSettings.GetField<string>("String", new object[] { dev.HostName, "AlertEmail" });
              if (!string.IsNullOrEmpty(eMailAddress)) {
                var tm = TransportManager.Create(TransportScheme.Email);
                tm.ParseRawAddress(eMailAddress);
                tm.EMailSubject = string.Format("LPR Service {0} alert!", dev.HostName);
                // Minutes are measured from cutOffPlus, not from now. Example: last check-in
                // 08:30:00 with cutOffPlus 08:59:45 reports 29.75.
                tm.EMailMessage = string.Format("LPR Service {0} has not checked in since {1} ({2} minutes)", dev.HostName, dev.LastCheckIn, Math.Round((cutOffPlus - dev.LastCheckIn.Value).TotalMinutes, 2));
                tm.Send();
              }
              EventLog.LogAnEvent("LPR Service {0} Down", EventLogTypes.Warning, "LPR Service Down", dev.HostName, dev.HostName);
            }
          }
          catch (Exception e) {
            throw new AgentException(EventLogTypes.Error, false, "LPR Service Down Notification", string.Format("LPR {0}", dev.HostName), e.Message, e);
          }
          // The flag and date are written only on the first down detection, so NotifyStatusDate
          // keeps the start of the alert window across later runs.
          if (dev.NotifyStatus != 1) {
            dev.NotifyStatus = 1;
            dev.NotifyStatusDate = now;
            dev.Save();
          }
        }
        else {
          // Check the hosts readers
          var hostReaders = DeviceRouting.GetList("HostID = {1} AND DeviceType = {0} AND Status IS NOT NULL AND DEVICEINACTIVE <> 1", string.Empty, DeviceRouting.DeviceTypes.LicensePlateReader, dev.HostName)
              .Where(x => x.Status != 1);
          var notifications = new Dictionary<string, string>();
          foreach (var reader in hostReaders) {
            var emailaddress = string.Empty;
            emailaddress = DeviceSettings.GetField<string>("String", new object[] { reader.DeviceID, "AlertEmail" });
            // A reader with no alert address of its own is reported to its host's address.
            if (string.IsNullOrEmpty(emailaddress))
              emailaddress = DeviceSettings.GetField<string>("String", new object[] { reader.HostID, "AlertEmail" });  // Use Hosts Email Address instead
            if (!string.IsNullOrEmpty(emailaddress)) {
              // Each reader's alert text is keyed to its address, giving one mail per reader.
              // Readers carry no notify flag here, so a reader that stays down is reported on
              // every run.
              notifications.Add(String.Format("Reader: '{0}' for Host '{1}' is {2}", reader.DeviceID, reader.HostID, reader.Status.HasValue ? "Down" : "Unknown"), emailaddress);
            }
          }
          if (notifications.Keys.Count > 0) {
            foreach (var item in notifications) {
              try {
                TransportManager tm = TransportManager.Create(TransportScheme.Email);
                tm.ParseRawAddress(item.Value);
                tm.EMailSubject = string.Format("LPR Reader alert for Service {0}!", dev.HostName);
                tm.EMailMessage = item.Key;
                tm.Send();
              }
              catch (Exception e) {
                throw new AgentException(EventLogTypes.Error, false, "LPR Reader Down Notification", string.Format("LPR {0}", dev.HostName), e.Message, e);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills args with receipt statistics for one bin. Items is the count of matching PO lines,
    /// Days the total whole days from order to receipt, and MaxDays the longest single wait. Only
    /// lines received within the last 365 days up to tomorrow, with a positive quantity, are read.
    /// If the agent is stopping, all three stay 0.
    /// </summary>
    private void ComputeLeadTimes(TransactionContext context, ComputeLeadTimesArgs args) {
      args.Items = 0;
      args.Days = 0;
      args.MaxDays = 0;
      if (Agent.KeepWorking == false)
        return;
      var now = DateTimeHelper.Now;
      var Pods = PODETAIL.GetList("CribBin = {0} AND DateOrdered IS NOT NULL AND Received IS NOT NULL AND Received > {1} AND Received < {2} AND Quantity IS NOT NULL AND Quantity > 0", "Received DESC", args.CribBin, now.AddDays(-365), now.AddDays(1));
      foreach (var pd in Pods) {
        // With a bin vendor set, only that vendor's lines count; the comparison is case-sensitive.
        // With no vendor, every line counts. Example: receipts after 10 and 4 days give Items 2,
        // Days 14, MaxDays 10.
        if (string.IsNullOrEmpty(args.TheBinVendor) || String.Compare(args.TheBinVendor, pd.VendorNumber, false) == 0) {
          args.Items++;
          var aggDays = (pd.Received.Value.Subtract(pd.DateOrdered.Value).Days);
          args.Days += aggDays;
          if (aggDays > args.MaxDays)
            args.MaxDays = aggDays;
        }
      }
    }

    private void CopyFileToFTPLocation(TransactionContext context) {
      // This code reuses the override fields: OverrideFaxNumber carries the FTP address and
      // OverrideEMailAddress the path of the file to send.
      var tm = TransportManager.Create(TransportScheme.Ftp);
      tm.ParseRawAddress(_agentJob.OverrideFaxNumber);
      tm.AddFile(_agentJob.OverrideEMailAddress);
      tm.Send();
    }

    private void DoAutoPurchase(TransactionContext context, int crib, string purchaseingSite, string OverrideEMailAddresFromCommandFile, bool bManualAutopurchase) {
      // A negative site-count check aborts the purchase before anything is written.
      if (Agent.LicenseManager.CheckSiteCount(false) < 0)  {
        throw new Exception("AutoPurchase not permitted because of a Site Profile license violation");
      }
      // The last-run timestamp is written before purchasing, so it is updated even when no scope
      // matches and nothing is bought.
      GlobalSettingsCache.Write("Server", "AutoPurchase", DateTimeHelper.CurrentTime.ToString("g"));
      Purchaser p = null;
      // Scope priority is site first, then a positive crib number, then all sites. A site with no
      // crib leaves p null, so nothing is purchased, logged or queued.
      if (!string.IsNullOrEmpty(purchaseingSite)) {
        var si = Crib.GetFirst("SiteID = {0}", string.Empty, purchaseingSite);
        if (si != null) {
          // The first crib found for the site supplies the number passed with the None selection
          // flag.
          p = Purchaser.CreateForAutoPurchase(bManualAutopurchase, PendingOrder.SelectionFlags.None, (int)si.CribMember);
          p.OverrideDestination = OverrideEMailAddresFromCommandFile;
          p = Purchaser.AutoPurchase(p);
          EventLog.LogAnEvent(Resources.IDS_AUTOPURCHASESITES, EventLogTypes.Warning, Resources.IDS_AUTOPURCHASE, (string)purchaseingSite, purchaseingSite);
        }
      }
      else if (crib > 0) {
        p = Purchaser.CreateForAutoPurchase(bManualAutopurchase, PendingOrder.SelectionFlags.Crib, crib);
        p.OverrideDestination = OverrideEMailAddresFromCommandFile;
        p = Purchaser.AutoPurchase(p);
        EventLog.LogAnEvent(Resources.IDS_AUTOPURCHASECRIBD, EventLogTypes.Warning, Resources.IDS_AUTOPURCHASE, crib.ToString(), crib);
      }
      else {
        p = Purchaser.CreateForAutoPurchase(bManualAutopurchase, PendingOrder.SelectionFlags.AllSites, 0);
        p.OverrideDestination = OverrideEMailAddresFromCommandFile;
        p = Purchaser.AutoPurchase(p);
        EventLog.LogAnEvent(Resources.IDS_AUTOPURCHASE, EventLogTypes.Warning, Resources.IDS_AUTOPURCHASE, string.Empty);
      }
      if (p != null && p.PrintList != null) {
        foreach (CmReportRequest crr in p.PrintList) {
          // Only print requests carrying PO numbers become ServerSendEmail jobs. UpdateEx renders
          // those later through ServerSendEMail, outside this purchase run.
          if (crr.PONumbers.Count > 0) {
            var job = PersistantJob.Create(ProcessingCodes.ServerSendEmail);
            job.TheReportRequest = crr;
            job.Save();
          }
        }
      }
    }
    
    /// <summary>
    /// Loads the checkouts matching the filter, returns them all with the Scrap code in one
    /// return-manager save, and reports how many returns committed. With no matching checkouts
    /// nothing is saved and 0 is returned.
    /// </summary>
    internal static int DoAutoScrapWithFilter(TransactionContext context,
        string checkOutFilter, params object[] parameters)  {
      IList<CHECKOUT> checkOuts = CHECKOUT.GetEditableRootList(checkOutFilter, string.Empty, parameters);
      int returnedCount = 0;
      if (checkOuts.Count > 0) {
        // Permission checking is suspended only for the lifetime of this using block, which covers
        // both building and saving the returns.
        using (new AutoLocalContext<bool>(true, "SuspendPermissionChecking")) {
          var returnManager = IssueManager.ReturnManager.Create();
          foreach (CHECKOUT checkOut in checkOuts) {
            returnManager.ReturnList.Add(checkOut, IssueManager.ReturnCodes.Scrap);
          }
          returnManager = returnManager.Save();
          // Save returns a new instance, so the committed count is read from the saved manager
          // rather than the original.
          returnedCount = returnManager.ReturnList.Count(x => x.IsCommitted);
        }
      }
      return returnedCount;
    }

    /// <summary>
    /// Check ATR option and autoscrap if enabled
    /// </summary>
    private int DoAutoScrap(TransactionContext context, STATION st) {
      // A bin with no item never scraps. The item's AutoScrapOption chooses the mode: null or 0
      // scraps nothing, 1 scraps only checkouts past their due date, and any other value scraps
      // every checkout in the bin.
      if (!string.IsNullOrEmpty(st.Item)) {
        var autoScrap = INVENTRY.GetField<byte?>("AutoScrapOption", st.Item);
        if ((autoScrap ?? default(int)) != 0) {
          Csla.WORMapper.SQLFilterBuilder builder = new Csla.WORMapper.SQLFilterBuilder();
          builder.AppendFormat("CRIBBIN={0}", st.CribBin);

          if (autoScrap == 1) {
            // Example: option 1 on a given bin builds "CRIBBIN={0} AND DATEDUE < {1}", so only
            // overdue checkouts are returned.
            builder.AppendFormat(" AND DATEDUE < {0}", DateTimeHelper.Now);
          }

          return DoAutoScrapWithFilter(context, builder.GetFilterString(), builder.Parameters);
        }

        return 0;
      }

      return 0;
    }

    private int DoAutoScrap(TransactionContext context, string cribBin) {
      // The bin must exist, since the STATION overload reads st.Item without a null check.
      var st = STATION.Get(cribBin);
      return DoAutoScrap(context, st);
    }

    private void DoRexFile(TransactionContext context) {
      var m = new ExportManager();
      // StringParam names the export definition file. It is read as a stream and exported in one
      // step.
      Stream inputStream = new FileStream(_agentJob.StringParam, FileMode.Open, FileAccess.Read);
      m.ReadRexStream(inputStream);
      m.Export();
    }

    private void DoP21XMLExport(TransactionContext context, int poNumber, int ediType, string vendorOverrideRptRexPO) {
      var m = new ExportManager();

      // The default definition is used unless an override ending in ".Rex", in any case, is given.
      // Example: "Vendor1.rex" is used, while "Vendor1.rpt" falls back to the default.
      string ExportREx = "PoExport.Rex";

      if (!String.IsNullOrEmpty(vendorOverrideRptRexPO))
        if (vendorOverrideRptRexPO.EndsWith(".Rex", StringComparison.CurrentCultureIgnoreCase))
          ExportREx = vendorOverrideRptRexPO;

      m.ReadRexFile(RangerBO.MakeFullReportName(ExportREx));

      // The PO number fills the definition's first variable, and the extra filter restricts the
      // exported detail rows to that PO.
      m.TheVars[0] = poNumber;
      m.AdditionalFilter = string.Format("PODetail.PONumber = {0}", poNumber);
      m.Export();
    }

    private void DoFchFile(TransactionContext context) {
      // StringParam names the fetch definition to run.
      ValviVik.CribMaster.BOL.Managers.FetchManager.Fetch(_agentJob.StringParam);
    }
    
    private void DoSendFile(TransactionContext context) {
      // StringParam names the send definition to run.
      ValviVik.CribMaster.BOL.Managers.SendManager.Send(_agentJob.StringParam);
    }

    private void DoScheduledReport(TransactionContext context, int ScheduleNo) {
      // Marks the schedule due now by setting NextExecuteDate. This does not render the report
      // itself. A missing schedule is ignored.
      var rs = ReportSchedule.Get(ScheduleNo);
      if (rs != null) {
        rs.NextExecuteDate = DateTimeHelper.CurrentTime;
        rs.Save();
      }
    }

    private void DoSqlFile(TransactionContext context, string fileName) {
      // SQL files run only when ServerAllowSQLFiles is set (default false). An event is logged
      // either way, and the file runs inside the passed context.
      if (GlobalSettingsCache.Get(Agent.SettingsSection, "ServerAllowSQLFiles", false)) {
        ValviVik.CribMaster.Data.EventLog.LogAnEvent(fileName, EventLogTypes.Information, "SQL File Executed", Path.GetFileName(fileName));
        ValviVik.CribMaster.BOL.Util.Misc.ExecuteSQLFile(context, fileName);
      }
      else {
        ValviVik.CribMaster.Data.EventLog.LogAnEvent(fileName, EventLogTypes.Information, "SQL File Not Allowed", Path.GetFileName(fileName));
      }
    }

    private void DoTmpFile(TransactionContext context, string fileName) {
      // The file's extension tells ProcessStream how to treat the content. The stream is disposed
      // once processing returns.
      using (Stream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
        Agent.ProcessStream(inputStream, Path.GetExtension(fileName), fileName, 0);
      }
    }

    /// <summary>
    /// Loads the request file as XML and hands it to Agent.ProcessXMLDoc. Load or processing
    /// exceptions become warning AgentExceptions and leave the file where it is. An Error
    /// dispensation moves the file to the error directory and throws, Successful moves it to the
    /// success directory, and any other dispensation leaves it in place.
    /// </summary>
    private void DoXmlRequestFile(TransactionContext context, string fileName) {
      var jobSucceeded = JobDispensation.Successful;
      var xd = new WxXmlDocument();
      ValviVik.CribMaster.Data.EventLog.LogAnEvent("Server process XML File {0}", ValviVik.CribMaster.Data.EventLogTypes.Error, "Server Process XML", fileName, fileName);
      try {
        using (Stream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
          xd.Load(inputStream);
        }
        jobSucceeded = Agent.ProcessXMLDoc(xd, fileName, 0, string.Empty);
      }
      catch (Exception e) {
        throw new AgentException(EventLogTypes.Warning, false, "Process XML File", Path.GetFileName(fileName), e.Message, e);
      }
      if (jobSucceeded == JobDispensation.Error) {
        Agent.MoveToErrorDir(fileName);
        throw new AgentException(EventLogTypes.Warning, false, "File To Error Dir", Path.GetFileName(fileName), "Unusable XML File: " + fileName);
      }
      if (jobSucceeded == JobDispensation.Successful) {
        Agent.MoveToSuccessDir(fileName);
      }
    }

    /// <summary>
    /// Imports a file uploaded to the folder named by the WebImportUploadPath app setting and mails
    /// the outcome to EmailNotification. Every exception, including a missing setting or a bad
    /// name, is caught, logged and mailed as a failure and not rethrown. The job therefore
    /// completes even when the import did not.
    /// </summary>
    private void ImportFileForWeb(TransactionContext context, string SiteID, string Filename, string EmailNotification, string employeeID)
    {
      try
      {
        string webTempPath = ConfigurationManager.AppSettings["WebImportUploadPath"];
        if (string.IsNullOrEmpty(webTempPath))
          throw new InvalidOperationException("Web import requires value for WebImportUploadPath setting");

        Agent.LogInfo(string.Format("ADVWEB Import request for site \"{0}\" received", SiteID));

        // Only a plain file name is accepted: not empty, no directory part, not "." or "..".
        // Combining it with the upload or temp path therefore cannot point outside those folders.
        if (string.IsNullOrEmpty(Filename) || Path.GetFileName(Filename) != Filename || Filename == "." || Filename == "..")
          throw new ArgumentException(string.Format("Web import file name \"{0}\" is not a plain file name", Filename));
        
        string strDataFile = Path.Combine(webTempPath, Filename);
        
        string strImportFile = Path.GetFileNameWithoutExtension(Filename);

        // The rule name is the file stem cut at the first '-' when that dash sits past index 1.
        // Example: "Items-2.csv" gives "Items", so the rule file is Imports/WebImports/Items.rul.
        // "A-x.csv" has its dash at index 1 and keeps "A-x".
        int sepPos = strImportFile.IndexOf('-');
        if (sepPos > 1)
          strImportFile = strImportFile.Substring(0, sepPos);

        string strRuleFile = Path.Combine(Agent.DataDir, "Imports", "WebImports", strImportFile + ".rul");

        // A file already in the temp folder, for example from an earlier attempt, is not
        // transferred again.
        if (!File.Exists(Path.Combine(Agent.TempDir, Filename)))
        {
          bool fileTransferred = false;

          try
          {
            if (File.Exists(strDataFile))
            {
              File.Move(strDataFile, Path.Combine(Agent.TempDir, Filename));
              fileTransferred = true;
            }
          }
          catch { }

          // A failed move falls back to a copy. If neither works, an IOException reports the
          // failure by mail through the outer catch.
          if (!fileTransferred)
          {
            try
            {
              if (File.Exists(strDataFile))
              {
                File.Copy(strDataFile, Path.Combine(Agent.TempDir, Filename));
                fileTransferred = true;
              }
            }
            catch { }
          }

          if (!fileTransferred)
            throw new IOException(string.Format("CSV file {0} could not be moved or copied from shared folder {1} to CMAgent TEMP folder", Filename, webTempPath));
        }


        if (File.Exists(strRuleFile) && File.Exists(Path.Combine(Agent.TempDir, Filename)))
        {
          string description = "ADVWEB Import: " + Filename;
          var ruleFileReader = new ValviVik.CribMaster.BOL.Importing.RuleFileReader(strRuleFile);
          ruleFileReader.CsvFileName = Path.Combine(Agent.TempDir, Filename);

          var importer = new ValviVik.CribMaster.BOL.Importing.FlatFileImporter();

          // The importer gets the site and requesting employee. The summary it returns becomes
          // both the log entry and the body of the success mail.
          var Summary = importer.ImportFile(ruleFileReader, true, SiteID, employeeID);


          Agent.LogInfo(string.Format("ADVWEB Import summary for file \"{0}\":\n{1}", Filename,Summary));

          TransportManager tm = TransportManager.Create();
          tm.UseEMail = true;
          tm.EMailRecipients = EmailNotification;
          tm.Scheme = TransportScheme.Email;
          tm.EMailMessage = Summary;
          tm.EMailSubject = "CribMaster AdvantageWEB Import completed";
          tm.Send();

          // The file leaves the temp folder for the success folder only after the summary mail has
          // been sent.
          File.Move(Path.Combine(Agent.TempDir, Filename), Path.Combine(Agent.SuccessDir, Filename));

          ValviVik.CribMaster.Data.EventLog.LogAnEvent(description, EventLogTypes.Information, "ADVWEB Import", Filename);
        }
        else
        {
          throw new IOException(string.Format("CSV ({0}) or RUL file ({1}) could not be found", Filename, strRuleFile));
        }
      }
      catch (Exception ex)
      {
        Agent.LogError(string.Format("ADVWEB import FAILED with exception: {0}", ex.Message));

        TransportManager tm = TransportManager.Create();
        tm.UseEMail = true;
        tm.EMailRecipients = EmailNotification;
        tm.Scheme = TransportScheme.Email;
        tm.EMailMessage = string.Format("An error occured at the Web Server. Your data was NOT imported. Please contact the web administrator for more information...\n\nDetails of the failure are below:\n{0}", ex.Message);
        tm.EMailSubject = "CribMaster AdvantageWEB Import failed";
        tm.Send();
      }
    }

    /// <summary>
    /// Imports a CSV using the rule file named after the CSV's stem, cut at the first '-' past
    /// index 1, from the Imports folder. A missing rule file is logged and recorded as an event
    /// instead of imported. Import exceptions propagate, and then no event is written.
    /// </summary>
    private void ImportFile(TransactionContext context, string fileName) {
      string strImportFile = Path.GetFileNameWithoutExtension(fileName);
      int sepPos = strImportFile.IndexOf('-');
      if (sepPos > 1)
        strImportFile = strImportFile.Substring(0, sepPos);
      string strRuleFile = Path.Combine(Agent.DataDir, "Imports", strImportFile + ".Rul");
      string message;
      if (File.Exists(strRuleFile)) {
        message = "Import: " + fileName;
        ValviVik.CribMaster.BOL.Importing.FlatFileImporter ffi = null;
        try {
          ValviVik.CribMaster.BOL.Importing.RuleFileReader rfr = new ValviVik.CribMaster.BOL.Importing.RuleFileReader(strRuleFile);
          rfr.CsvFileName = fileName;
          ffi = new ValviVik.CribMaster.BOL.Importing.FlatFileImporter();
          // Row-skip warnings are logged only when LogImportWarnings is on. The finally block
          // detaches the handler either way, and removing a handler that was never attached has no
          // effect.
          if (Agent.LogImportWarnings)
            ffi.RowSkipped += new ValviVik.CribMaster.BOL.Importing.RowProcessedEventHandler(ffi_RowSkipped);
          ffi.ImportFile(rfr);
          // A rule file asking for a full recalculation stamps UpdateBinsDate with the current
          // time.
          if (rfr.RecalcAll)
            ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write(Agent.SettingsSection, "UpdateBinsDate", DateTimeHelper.Now.ToString());
        }
        catch (Exception) {
          throw;
        }
        finally {
          if (ffi != null)
            ffi.RowSkipped -= new ValviVik.CribMaster.BOL.Importing.RowProcessedEventHandler(ffi_RowSkipped);
        }
      }
      else {
        message = "RULE FILE MISSING: " + strRuleFile;
        Agent.LogInfo(message);
      }
      ValviVik.CribMaster.Data.EventLog.LogAnEvent(message, EventLogTypes.Warning, "Import CSV", fileName);
    }

    void ffi_RowSkipped(object sender, ValviVik.CribMaster.BOL.Importing.RowProcessedEventArgs e) {
      // Writes each skipped row's message to the agent log as a warning.
      Agent.LogWarning(e.Message);
    }

    private void ImportBatchFile(TransactionContext context, string fileName) {
      var needToCheckDB = false;
      int batchNumber = 0;
      // A license violation stops the import with an AgentException whose message says the file
      // goes to the error directory.
      if (Agent.LicenseManager.CheckSiteCount(false) < 0) {
        throw new AgentException(EventLogTypes.Warning, true, "Batch File Skipped", Path.GetFileName(fileName), "Batch Import File skipped because of license violation - Moved to Error Directory");
      }
      try {
        int batchNo = BatchManager.ImportBatchFile(fileName, true, out needToCheckDB, out batchNumber);
        // A positive batch number runs CheckBatchLog straight away when AutomaticBatchTransactions
        // is on (default true). Any error there is also caught below and converted.
        if (batchNo > 0 && GlobalSettingsCache.Get("Options", "AutomaticBatchTransactions", true))  {
          CheckBatchLog(context, batchNo);
        }
      }
      catch (Exception ex) {
        Agent.LogException(ex);
        // Errors are logged to the agent log and the event log, then rethrown as an AgentException
        // saying the file was moved to the error directory.
        EventLog.LogAnEvent(ex.Message, EventLogTypes.Warning, "Import Batch Error", fileName);
        throw new AgentException(EventLogTypes.Warning, true, "Import Batch Error", Path.GetFileName(fileName), "Batch Import File skipped because of Importing Error - Moved to Error Directory");
      }
    }

    private void PlainEMail(TransactionContext context) {
      var tm = TransportManager.Create(TransportScheme.Email);
      // Recipient, CC, BCC, subject and message come from the persisted report request. Each is
      // applied only when non-empty, and Send is called in every case.
      if (!string.IsNullOrEmpty(_agentJob.PersistantJob1.TheReportRequest.EMailAddress)) {
        tm.ParseRawAddress(_agentJob.PersistantJob1.TheReportRequest.EMailAddress);
        tm.EMailRecipientName = string.Empty;
        string clientType = tm.EMailClient;
        if (!string.IsNullOrEmpty(_agentJob.PersistantJob1.TheReportRequest.EMailCC)) {
          tm.EMailCC = _agentJob.PersistantJob1.TheReportRequest.EMailCC;
        }
        if (!string.IsNullOrEmpty(_agentJob.PersistantJob1.TheReportRequest.EMailBCC)) {
          tm.EMailBCC = _agentJob.PersistantJob1.TheReportRequest.EMailBCC;
        }
        if (!string.IsNullOrEmpty(_agentJob.PersistantJob1.TheReportRequest.Subject)) {
          tm.EMailSubject = _agentJob.PersistantJob1.TheReportRequest.Subject;
        }
        if (!string.IsNullOrEmpty(_agentJob.PersistantJob1.TheReportRequest.Message)) {
          tm.EMailMessage = _agentJob.PersistantJob1.TheReportRequest.Message;
        }
      }
      tm.Send();
    }

    private void ProcessFTPEDIFile(TransactionContext context) {
      var enableProphet21Interface = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "EnableProphet21Interface", false);
      var processFtpEdi = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Options", "EnableServerToMoveProphet21File", false);
      // Both options must be on. The fixed send definition runs before the fixed fetch definition.
      if (enableProphet21Interface && processFtpEdi) {
        SendManager.Send("AutoSend.Send");
        FetchManager.Fetch("AutoFetch.Fch");
      }
    }


    private void ProcessRequestNotifications(TransactionContext context, int bino) {
      // Builds the notification command around the stored image and runs it directly in the
      // current context through IExecuteInTransaction.
      var c = TransactionalCommand<DoRequestNotificationCommand, BinaryImage>.CreateCommand(BinaryImage.Get(bino));
      ((IExecuteInTransaction)c).Execute(context);
    }

    /// <summary>
    /// Sets the vendor's AvgBuildTime. A positive override wins. Otherwise it is the average gap in
    /// days between consecutive dated POs, newest first, with decayCount as the list size argument.
    /// With fewer than two POs the Purchasing BuildTime default (7) is used. It returns false if
    /// the agent stops before saving, and true when the vendor is missing.
    /// </summary>
    private bool RebuildBuildTime(TransactionContext context, string VendorNumber) {
      var success = false;
      var itemCount = 0;
      var totalDays = 0;
      DateTime? date1 = null;
      var BuildTime = GlobalSettingsCache.Get("Purchasing", "BuildTime", 7);
      // decayCount is the BuildOrders setting (default 10) plus 2, so 12 by default.
      var decayCount = GlobalSettingsCache.Get("Purchasing", "BuildOrders", 10) + 2;
      if (Agent.KeepWorking) {
        var vendor = VENDOR.Get(VendorNumber);
        if (Agent.KeepWorking && vendor != null) {
          if (vendor.OverrideBuildTime != null && vendor.OverrideBuildTime > 0) {
            BuildTime = vendor.OverrideBuildTime.Value;
          }
          else {
            // Discover the BuildTime
            if (Agent.KeepWorking) {
              var os = PO.GetReadOnlyList("Vendor = {0} AND PODate IS NOT NULL", "PODate DESC", decayCount, 1, VendorNumber);
              foreach (var o in os) {
                // Each PO after the first adds its gap to the previous, newer one. Example: POs on
                // days 20, 13 and 6 give gaps 7 + 7 = 14 over 3 POs, so 14 / 2 = 7. The integer
                // division truncates.
                if ((itemCount > 0)) {
                  var elapsedTime = ((TimeSpan)(date1 - o.PODate)).Days;
                  totalDays += elapsedTime;
                }
                date1 = o.PODate;
                itemCount += 1;
              }
              if (itemCount > 1) {
                BuildTime = totalDays / (itemCount - 1);
              }
            }
          }
          if (Agent.KeepWorking) {
            vendor.AvgBuildTime = BuildTime;
            vendor.Save();
            success = true;
          }
        }
        else
          success = true;
      }
      return success;
    }

    private bool RebuildLeadTime(TransactionContext context, string CribBin) {
      // An empty bin key is treated as done. Otherwise the result is true whenever the agent is
      // still working at the end, even if the bin was not found.
      if (string.IsNullOrEmpty(CribBin))
        return true;
      var success = false;
      if (Agent.KeepWorking) {
        var st = STATION.Get(CribBin);
        if (st != null) {
          if (Agent.KeepWorking) {
            success = RebuildLeadTime(context, st);
          }
          // The bin is updated in the passed context whenever it was found, including when the
          // agent stopped before its lead time was rebuilt.
          st.Update(context);
        }
        success = true;
      }
      if (!Agent.KeepWorking)
        success = false;
      return success;
    }

    private bool RebuildLeadTime(TransactionContext context, STATION ST) {
      var success = false;
      var addToBuildTime = 0;
      if (Agent.KeepWorking) {
        // Lead times are rebuilt only for bins not stocked from another bin. Order need is
        // recomputed for every bin while the agent keeps working. The bin is changed in memory
        // only; callers update it.
        if (string.IsNullOrEmpty(ST.StockFromCribBin)) {
          string theBinVendor = string.Empty;
          // With IgnoreSupplierForLeadTime set, the history is not filtered by vendor and no build
          // time is added.
          if (!ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "IgnoreSupplierForLeadTime", false)) {
            addToBuildTime = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "AddBuildTime", 0);
            theBinVendor = INVENTRY.GetField<string>("VENDORNUMBER", ST.Item);
          }
          ComputeLeadTimesArgs clt = new ComputeLeadTimesArgs(ST.CribBin, theBinVendor);
          ComputeLeadTimes(context, clt);
          // Without receipt history, Days becomes the Purchasing LeadTime default (7) and MaxDays
          // is raised to at least that value. Items stays 0.
          if (clt.Days == 0) {
            clt.Days = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "LeadTime", 7);
            if (clt.MaxDays < clt.Days)
              clt.MaxDays = clt.Days;
          }
          int buildTime = 0;
          if (!string.IsNullOrEmpty(theBinVendor) && Agent.KeepWorking && addToBuildTime > 0) {
            int? avgBuildTime = VENDOR.GetField<int?>("AvgBuildTime", theBinVendor);
            if (avgBuildTime == null)
              avgBuildTime = ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Get("Purchasing", "BuildTime", 7);
            // AddBuildTime 1 adds half the vendor's average build time, using integer division;
            // any other positive value adds all of it. Example: an average of 9 with setting 1
            // adds 4.
            if (avgBuildTime > 0) {
              if (addToBuildTime == 1)
                buildTime = avgBuildTime.Value / 2;
              else
                buildTime = avgBuildTime.Value;
            }
          }
          ST.UpdateLeadTimes(clt.Items, clt.Days, clt.MaxDays, buildTime);
        }
        if (Agent.KeepWorking) {
          ST.ComputeOrderNeed();
        }
      }
      return success;
    }

    private void RebuildUsage(TransactionContext context) {
      if (Agent.KeepWorking) {
        // Recomputes order need and updates the bin named by the job, without touching lead times.
        // A missing bin is ignored.
        STATION ST = STATION.Get(_agentJob.StringParam);
        if (ST != null) {
          ST.ComputeOrderNeed();
          ST.Update(context);
        }
      }
    }

    private void RecomputeCalDate(TransactionContext context, string SerialID) {
      // The gauge is resolved through the context by serial ID. Its calibration dates are
      // recalculated and saved; a missing gauge is ignored.
      var ser = (Gauge)context.GetObject<Gauge>(SerialID);
      if (ser != null) {
        ser.RecalcGaugeDates();
        ser.Save();
      }
    }

    private void RecomputeCalDateByItem(TransactionContext context, string itemNumber) {
      var item = INVENTRY.Get(itemNumber);
      if (item != null) {
        // Only gauge-type items are processed. Each serial with a gauge is recalculated and saved
        // individually through the list, and serials without a gauge are skipped.
        if (item.IsItemType(ItemTypes.Gauge)) {
          var serialIDs = ItemSerial.GetEditableRootList("ITEMSERIAL.ITEMNUMBER={0}", "SERIALID", itemNumber);
          for (int i = 0; i < serialIDs.Count; i++) {
            Gauge gs = serialIDs[i].Gauge;
            if (gs != null) {
              gs.RecalcGaugeDates();
              serialIDs.SaveItem(i);
            }
          }
        }
      }
    }

    static internal void DoRequestNotifications(BinaryImage bi) {
      // Calls ExtractPendingNotifications and saves the set, without sending mail for the
      // notifications it returns.
      var notifyList = EmailNotificationSet.LoadFrom(bi);
      notifyList.ExtractPendingNotifications(true);
      notifyList.Save();
    }

    private void DoRequestStatusChange(TransactionContext context) {
      // NumericParam2 identifies the status-history row. A missing row or request ends the handler
      // silently.
      var statusHistory = RequestStatusHistory.Get(_agentJob.NumericParam2);
      if (statusHistory != null) {
        var request = Request.Get(statusHistory.ReqNo);
        if (request != null) {
          if (_agentJob.Job == ProcessingCodes.StatusChange) {
            // ROUTE notification
            if (!string.IsNullOrEmpty(statusHistory.ReqStatAssignedToID)) {
              var empNotify = EmailNotificationOptions.Get(statusHistory.ReqStatAssignedToID);
              // A route notification is added to the assignee's set only when their route option
              // is not None, using their chosen notify hour.
              if (empNotify.RouteNotifyOption != EmailNotificationOptions.NotificationSchedule.None) {
                var notifyList = EmailNotificationSet.Get(statusHistory.ReqStatAssignedToID);
                var notify = notifyList.AddRouteNotification(request, statusHistory, empNotify.RouteNotifyOption, empNotify.RouteNotifyHour);
                Agent.LogDebug("Added route notification for {0}: {1}, {2} total pending", statusHistory.ReqStatAssignedToID, notify.Message, notifyList.NotificationList.Count);
                notifyList.Update(context);
              }
            }
          }
          else if (_agentJob.Job == ProcessingCodes.DetailStatusChange) {
            // STATUS notifications
            if (!string.IsNullOrEmpty(request.ReqRequestorID)) {
              AddRequestStatusNotification(context, statusHistory, request, request.ReqRequestorID);
            }
            // The creator is notified separately only when different from the requestor, so one
            // person never gets the same status notification twice.
            if (!string.IsNullOrEmpty(request.ReqCreatedByID) && request.ReqCreatedByID != request.ReqRequestorID) {
              AddRequestStatusNotification(context, statusHistory, request, request.ReqCreatedByID);
            }
          }
          else if (_agentJob.Job == ProcessingCodes.DetailTransactionStatusChange) {
            // STATUS notifications
            var detail = RequestDetail.Get(statusHistory.ReqDetNo);
            if (detail != null) {
              if (!string.IsNullOrEmpty(request.ReqRequestorID)) {
                AddRequestDetailStatusNotification(context, statusHistory, detail, request.ReqRequestorID);
              }
              if (!string.IsNullOrEmpty(request.ReqCreatedByID) && request.ReqCreatedByID != request.ReqRequestorID) {
                AddRequestDetailStatusNotification(context, statusHistory, detail, request.ReqCreatedByID);
              }
            }
            else {
              // A status change whose detail row is missing is logged as an error and nothing is
              // queued.
              Agent.LogError("No REQUESTDETAIL record found for status change.: {0}", statusHistory.ReqDetNo);
            }
          }
        }
      }
    }

    private static void AddRequestStatusNotification(TransactionContext context, RequestStatusHistory status, Request request, string employeeID) {
      // The employee's options map the request's status to a notify type and value pair. None
      // queues nothing; any other type is added to the employee's set and updated in the passed
      // context.
      var notificationType = EmailNotificationOptions.Get(employeeID).GetNotificationType(request.GetStatus());
      if (notificationType.Key != EmailNotificationOptions.NotifyType.None) {
        var notifyList = EmailNotificationSet.Get(employeeID);
        var notify = notifyList.AddStatusNotification(request, status, (int)notificationType.Key, notificationType.Value);
        Agent.LogDebug("Added status notification for {0}: {1}, {2} total pending", employeeID, notify.Message, notifyList.NotificationList.Count);
        notifyList.Update(context);
      }
    }

    private static void AddRequestDetailStatusNotification(TransactionContext context, RequestStatusHistory status, RequestDetail detail, string employeeID) {
      // The detail status comes from the history row's ReqDetStatusNo, with null becoming 0,
      // mapped through RequestDetail.GetStatusValue.
      var notificationType = EmailNotificationOptions.Get(employeeID).GetNotificationType(RequestDetail.GetStatusValue((status.ReqDetStatusNo ?? default(int))));
      if (notificationType.Key != EmailNotificationOptions.NotifyType.None) {
        var notifyList = EmailNotificationSet.Get(employeeID);
        var notify = notifyList.AddDetailStatusNotification(detail, status, (int)notificationType.Key, notificationType.Value);
        Agent.LogDebug("Added detail status notification for {0}: {1}, {2} total pending", employeeID, notify.Message, notifyList.NotificationList.Count);
        notifyList.Update(context);
      }
    }

    private void ResetOnOrder(TransactionContext context, STATION st) {
      // Recomputes on-order from open POs and stores 0 as null. Later checks use ?? 0, so both
      // read as empty. The bin is not saved here.
      st.OnOrder = POManager.ComputeOnOrder(st.CribBin);
      if (st.OnOrder == 0)
        st.OnOrder = null;
    }

    private void ServerPrint(TransactionContext context, CmReportRequest crr) {
      // Both this method and ServerSendEMail pass the request unchanged to RenderReportsChosen.
      CmCrystal.RenderReportsChosen(crr);
    }

    private void ServerPrintPO(TransactionContext context, int PONumber, ValviVik.Crystal.Interface.PrintCode PrintCode, string OverrideFaxNumber, string OverrideEMailAddress) {
      ValviVik.CribMaster.Data.EventLog.LogAnEvent("Server PrintPO {0}",
                    ValviVik.CribMaster.Data.EventLogTypes.Error,
                    "Server PrintPO", PONumber.ToString(), PONumber);
      // The request is built from the PO number and print code. A non-empty override address
      // replaces the request's mail address before rendering.
      CmReportRequest crr = new CmReportRequest(PONumber, PrintCode);
      if (!string.IsNullOrEmpty(OverrideEMailAddress)){
        crr.EMailAddress = OverrideEMailAddress;
      }

      CmCrystal.RenderReportsChosen(crr);
    }

    private void ServerSendEMail(TransactionContext context, CmReportRequest crr) {
      CmCrystal.RenderReportsChosen(crr);
    }

    /// <summary>
    /// Walks vendors in VendorNumber order after the given number, with 200 as the criteria size
    /// argument. It queues a build-time rebuild job for each vendor, then queues itself again
    /// starting after the last vendor read. The chain stops on the first run that finds no vendors.
    /// </summary>
    private void Update100Suppliers(TransactionContext context, string VendorNumber) {
      DataTable vens;
      var criteria = new WORMapperBusinessListBase<VENDOR>.Criteria(
        "VendorNumber > {0}", "VendorNumber", 200, 1, true);
      criteria.Parameters = new object[] { VendorNumber };
      vens = QueryCommandDataSetFields.Execute(criteria, new string[] { "VendorNumber" });
      if (vens.Rows.Count > 0) {
        foreach (DataRow row in vens.Rows) {
          var VendN = (string)row[0];
          ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.RebuildBuildTimesForSupplier, 0, 0, 0, VendN);
        }
        // Example: a batch ending at vendor "V200" queues the next Update100Suppliers with "V200",
        // so the next run starts just after it.
        ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.Update100Suppliers, 0, 0, 0, (string)vens.Rows[vens.Rows.Count - 1][0]);
      }
    }

    private void UpdateAllBins(TransactionContext context, int crib) {
      // Crib 0 only stamps UpdateBinsDate and queues no bin jobs.
      if (crib == 0) {
        ValviVik.CribMaster.Data.Util.GlobalSettingsCache.Write(Agent.SettingsSection, "UpdateBinsDate", DateTimeHelper.Now.ToString());
        return;
      }
      var data = SQLCommandDataTableParams.Execute("Select CribBin FROM Station WHERE Crib = {0}", STATION.DatabaseKey, crib);
      var sDataView = new DataView(data);
      // Each bin in the crib gets an UpdateBin job with on-order, lead-time and plant-quantity
      // flags. The work itself happens later in UpdateBinRecord.
      int intFlags = (int)(ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ComputeOnOrderForRList | ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.RebuildLeadTime | ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ResetPlantQuantity);
      foreach (DataRowView row in sDataView)
        ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.UpdateBin, intFlags, 0, 0, (string)row.Row.ItemArray[0]);
    }

    /// <summary>
    /// Applies the delayed-update flags in NumericParam to the bin in StringParam, in a fixed
    /// order. Scrapping and plant reset come first so quantities are current. On-order is computed
    /// before lead time and need. Auto-delete can return early and skip the alert, save and rework
    /// steps. Any exception is logged with the bin key and rethrown.
    /// </summary>
    private void UpdateBinRecord(TransactionContext context) {
      int IntFlags = (int)_agentJob.NumericParam;
      // Only the three item-related flags are kept here. Of these, only UpdateAutoAdd is tested
      // below.
      int itemUpdateFlags = IntFlags & (int)(ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.UpdateAutoAdd | ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.DoNotSubtract | ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.DoNotUpdatePrimary);
      try {
        STATION st = STATION.Get(_agentJob.StringParam);
        if (st != null) {
          // After a scrap returns anything, the bin is reloaded so later steps see the reduced
          // quantities. Example: three overdue checkouts scrapped, with 3 returned, trigger a
          // refresh.
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.AutoScrap)) != 0 && DoAutoScrap(context, st) > 0) {
            st = st.Refresh();
          }
          // A usage bin linked to a different primary bin passes UpdateAutoAdd on as a delayed
          // update of the primary bin.
          if (st.BinType == (int)STATION.BinTypes.Usage && !string.IsNullOrEmpty(st.PrimaryCribBin) && (itemUpdateFlags & (int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.UpdateAutoAdd) != 0 && string.Compare(st.CribBin, st.PrimaryCribBin) != 0) {
            ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.DelayedUpdateBin(st.PrimaryCribBin, 0, ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.UpdateAutoAdd);
          }
          // DateLastIssue only moves forward: an earlier DateParam never overwrites a later stored
          // date.
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.NeedDateLastIssue)) != 0 && _agentJob.DateParam != null && _agentJob.DateParam > st.DateLastIssue) {
            st.DateLastIssue = _agentJob.DateParam.Value;
          }
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ResetPlantQuantity)) != 0) {
            // ATR Can handle a large quantity of items outside normal quantity - Probably trying to do too much at one time
            // If ResetPlantQuantity was sent, do an Autoscrap first
            if (DoAutoScrap(context, st) > 0) {
              // The reload keeps ResetPlantQuantity from working on pre-scrap quantities.
              st = st.Refresh();
            }
            st.ResetPlantQuantity();
          }

          // On-order is recomputed for ComputeOnOrderForRList. It is also recomputed when
          // FullBinRecalc is on (default true) and a lead-time or need flag is set, because those
          // steps use on-order.
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ComputeOnOrderForRList)) != 0 || (GlobalSettingsCache.Get("Advanced", "FullBinRecalc", true) && (IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.RebuildLeadTime | (int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.NumberUsedInNeed)) != 0)) {
            ResetOnOrder(context, st);
          }
          // The lead-time rebuild already recomputes order need, so NumberUsedInNeed alone is
          // handled only in the else branch.
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.RebuildLeadTime)) != 0) {
            RebuildLeadTime(context, st);
          }
          else if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.NumberUsedInNeed)) != 0) {
            st.ComputeOrderNeed();
          }
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ForceOrderReset)) != 0) {
            st.ForceOrder = null;
          }
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.OrderNowReset)) != 0) {
            st.OrderNowQuantity = null;
          }

          // Auto-delete applies to AutoDelete bins and usage-equipment bins whose quantity,
          // on-order, order-now, transfer, reservation and rework fields are all zero or null.
          // Bins added within the last 10 minutes are kept.
          if (st.AutoDelete == true || st.IsBinType(STATION.BinTypes.UsageEquipment)) {
            if ((st.BinQuantity ?? 0) == 0 && (st.Quantity ?? 0) == 0 && (st.OnOrder ?? 0) == 0 && (st.OrderNowQuantity ?? 0) == 0 &&
                (st.TransfersIn ?? 0) == 0 && (st.TransfersOut ?? 0) == 0 && (st.ReservationAddQty ?? 0) == 0 && (st.ReservationMinQty ?? 0) == 0 &&
                (st.PendingRework ?? 0) == 0 &&
                (st.StationAdddate == null || st.StationAdddate < DateTimeHelper.CurrentTime.AddMinutes(-10))) {
              // Deletion happens only when no references block it. Usage is first transferred to
              // the primary bin for usage bins, then free space is recalculated for the bin's
              // space. The return skips every later step for a deleted bin.
              if (ValviVik.CribMaster.Data.STATION.CanDeleteKey(st.CribBin)) {
                string message = st.CribBin;
                int spaceID = st.CribSpaceId ?? 0;
                if (st.BinType == (int)STATION.BinTypes.Usage && !string.IsNullOrEmpty(st.PrimaryCribBin)) {
                  ValviVik.CribMaster.BOL.Managers.BinManager.BinManager.TransferUsage(context, st.CribBin, st.PrimaryCribBin, false);
                }
                Agent.LogInfo("Auto-delete Bin '{0}'", message);
                EventLog.LogAnEvent(Resources.IDS_KEYSDELETEDFROMTABLES, EventLogTypes.Warning, "Auto-delete Bin", message, message, "Station");
                if (spaceID > 0)
                  BinManager.CalculateCribBinFreeSpace(spaceID);
                st.Refresh();
                st.Delete(context);
                return;
              }
              else {
                Agent.LogInfo("Cannot Auto-delete Bin '{0}' because of references", st.CribBin);
              }
            }
          }
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.UpdateAutoAdd)) != 0 && st.CriticalPoint != null) {
            // For active bins, the alert quantity adds the sum of Quantity across bins that name
            // this bin as their primary. Example: BinQuantity 2 plus 1 borrowed against a critical
            // point of 5 alerts with 3. A null BinQuantity makes the comparison false, so no alert
            // is sent.
            int criticalBorrow = 0;
            if (st.BinType == (int)STATION.BinTypes.Active) {
              criticalBorrow = SQLCommandScalarParamsEx<int>.ExecuteScalar("Select SUM(Quantity) FROM Station WHERE Station.PrimaryCribBin = {0}", st.CribBin);
            }
            if (st.BinQuantity + criticalBorrow <= st.CriticalPoint) {
              CheckForAlert(context, st, (st.BinQuantity.Value + criticalBorrow));
            }
          }
          // The bin is written only when a step changed it, so a job with no effective flags costs
          // no update.
          if (st.IsDirty) {
            st.Update(context);
          }
          // Now also update any materials that are reworked if performance is an issue it can be flagged
          if ((IntFlags & ((int)ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.ReworkMaterialUpdate)) != 0) {
            try {
              // Each item reworked from this bin's item has its bins in the same crib queued for a
              // NumberUsedInNeed update.
              foreach (var itp in INVENTRY.GetList("ReworkedItemNumber = {0}", "ItemNumber", st.Item)) {
                foreach (var otp in STATION.GetList("Item = {0} AND Crib = {1}", "ItemNumber", itp.ItemNumber, st.Crib))
                  ValviVik.CribMaster.Data.Util.MarkProcessingNeededFunctions.DelayedUpdateBin(otp.CribBin, 0, ValviVik.CribMaster.Data.Util.DelayedUpdateFlags.NumberUsedInNeed);
              }
            }
            catch (Exception) {
              throw;
            }
          }

        }
      }
      catch (Exception ex) {
        // Logging before the rethrow keeps the failing bin key in the agent log while the
        // transaction wrapper sees the failure.
        Agent.LogInfo("UpdateBin Failed {0} - {1}", _agentJob.StringParam, ex.Message);
        throw;
      }
    }

    private void ServerSendEmailDirect(TransactionContext context, string addresses, string messageBody)
    {
      // Both addresses and body are required. No subject is set, so the mail goes out with
      // whatever subject the transport manager defaults to.
      if (!string.IsNullOrEmpty(addresses) && !string.IsNullOrEmpty(messageBody)) {
        var tm = TransportManager.Create(TransportScheme.Email);
        tm.ParseRawAddress(addresses);
        tm.EMailMessage = messageBody;
        tm.UseEMail = true;
        tm.Send();
      }
    }

    private void CheckCribOutOfStock(TransactionContext context, int transNum, int crib, string item) {
      if (!string.IsNullOrEmpty(item))
      {
        // With the item present and the crib out of stock, an event is logged and the triggering
        // transaction row is flagged CribOutOfStock. A missing transaction row is ignored.
        if (STATION.IsCribOutOfStock(crib, item))
        {
          EventLog.LogAnEvent(Resources.IDS_ITEMCRIBOUTOFSTOCK, EventLogTypes.Warning, "CribOutOfStock", crib.ToString(), item, crib);

          var TRANS = ValviVik.CribMaster.Data.TRANS.Get(transNum);
          if (TRANS != null) {
            TRANS.CribOutOfStock = true;
            TRANS.Save();
          }
        }
      }
      else
      {
        Agent.LogError("Unable to process Crib Out Os Stock summary. Item is empty");
      }

    }

    /// <summary>
    /// Argument bag for ComputeLeadTimes. CribBin and TheBinVendor are inputs; Items, Days and
    /// MaxDays are outputs, and Days holds a total rather than an average.
    /// </summary>
    private class ComputeLeadTimesArgs {
      public int Items { get; set; }
      public int Days { get; set; }
      public int MaxDays { get; set; }
      public string CribBin { get; set; }
      public string TheBinVendor { get; set; }

      public ComputeLeadTimesArgs(string cribBin, string theBinVendor) {
        CribBin = cribBin;
        TheBinVendor = theBinVendor;
      }
    }

#region Command Pattern
    /// <summary>
    /// Do not use constructor directly - use CreateCommand
    /// </summary>
    [Serializable]
    internal class DoRequestNotificationCommand : TransactionalCommand<ProcessAgentJob.DoRequestNotificationCommand, BinaryImage> {
      public DoRequestNotificationCommand() {
        //Nothing here - do not use constructor directly - use CreateCommand
      }

      /// <summary>
      /// Loads the set from the stored image. An empty set is logged and its image deleted in a
      /// separate transaction on the same database key, independent of the outer context. Otherwise
      /// the pending notifications are extracted, mailed as one message when the employee has an
      /// address, and the set is saved whether or not a mail went out.
      /// </summary>
      protected override void Execute(TransactionContext context) {
        EmailNotificationSet notifyList = null;
        notifyList = EmailNotificationSet.LoadFrom(_arg);
        if (notifyList.NotificationList == null || notifyList.NotificationList.Count == 0) {
          TransactionContext.ExecuteInTransaction(context.DatabaseKey, (newContext) => {
            EventLog.LogAnEvent("Invalid request notification record #{0}. Deleted.", EventLogTypes.Error, "Request Notification", string.Empty, _arg.BinaryImageNo);
            _arg.Delete(newContext);
          });
        }
        else {
          var pendingNotifications = notifyList.ExtractPendingNotifications(true);
          if (pendingNotifications.Count > 0) {
            var e = EMPLOYEE.Get(_arg.EmployeeID);
            var si = SiteProfile.Get("DEFAULT");
            if (e != null && !string.IsNullOrEmpty(e.EmployeeEMailAddress)) {
              var message = string.Empty;
              if (!string.IsNullOrEmpty(e.FirstName))
                message = "Hello " + e.FirstName + ",\r\n\r\n";
              foreach (var item in pendingNotifications) {
                // Each notification becomes an indented line after an optional greeting with the
                // first name. Example with two notifications: the greeting, a blank line, "
                // msg1", "  msg2", then the footer with the DEFAULT site's company name.
                message = message + "  " + item.Message + "\r\n";
              }
              Agent.LogDebug("Sending {0} notifications to employee {1}", pendingNotifications.Count, _arg.EmployeeID);
              message += "\r\nPurchase Request Notification";
              if (!string.IsNullOrEmpty(si.SiteCompanyName))
                message += " from " + si.SiteCompanyName;
              var tm = TransportManager.Create(TransportScheme.Email);
              tm.ParseRawAddress(e.EmployeeEMailAddress);
              tm.EMailRecipientName = e.Name;
              tm.EMailMessage = message;
              tm.EMailSubject = "CmAgent Purchase Request Notification";
              if (!string.IsNullOrEmpty(si.SiteCompanyName))
                tm.EMailSubject = tm.EMailSubject + " - " + si.SiteCompanyName;
              tm.Send();
            }
          }
          // Save returns the saved instance, so it is reassigned before the remaining count is
          // logged.
          notifyList = notifyList.Save();
          Agent.LogDebug("{0} pending notifications remain for employee {1}", notifyList.NotificationList.Count, _arg.EmployeeID);
        }
      }
    }
#endregion Command Pattern
  }
}
