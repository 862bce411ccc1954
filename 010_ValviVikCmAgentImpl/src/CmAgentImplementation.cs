/*
 * Runs agent work items that produce reports. A StaThreader is given one AgentItem, plus a
 * CmReportRequest for ad hoc runs, before one of its parameterless methods is used as a thread
 * entry point. ReportsChosen renders an already built request. ProcessScheduledReport walks a
 * schedule's chosen reports: it can print each Crystal report, export it and attach it to an
 * email, and it runs each .REX export. Both methods mark the item Started, then mark it Finished
 * with a finish time or Error with the exception message, and log it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Csla.Validation;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Crystal;
using ValviVik.CmAgentImpl.Properties;

using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Importing;
using Csla.WORMapper.Util;

namespace ValviVik.CmAgentImpl
{
    /// <summary>
    /// Holds the inputs and the busy flag for one threaded agent job. AgentItem1, and Crr for
    /// ReportsChosen, must be set before the entry point runs, because both methods dereference
    /// them without checks.
    /// </summary>
    public class StaThreader : IDisposable
    {
        public bool IsBusy { get; set; }
        public Thread thread { get; set; }
        public AgentItem AgentItem1 { get; set; }

        /// <summary>
        /// The prepared request that ReportsChosen renders. ProcessScheduledReport builds its own
        /// requests instead.
        /// </summary>
        public CmReportRequest Crr;

        [ComVisible(false)]
        public ParameterizedThreadStart theFuncDelegate { get; set; }
        /// <summary>
        /// Guards every write to IsBusy, so readers that take the same lock see a settled value.
        /// </summary>
        private object thisLocker = new object();

        public StaThreader() { }

        [STAThread]
        public void TheFunction(object obj)
        {
            // IsBusy is raised and cleared in two separate locked blocks, with no work between
            // them.
            lock (thisLocker)
            {
                IsBusy = true;
            }

            lock (thisLocker)
            {
                IsBusy = false;
            }
        }

        [STAThread]
        public void ReportsChosen()
        {
            // Any exception, including one from rendering or cleanup, ends in the catch block. The
            // job then records Error with the message instead of failing its thread.
            try
            {
                AgentItem1.ItemState = AgentItemState.Started;
                CmCrystal.RenderReportsChosen(Crr);

                AgentItem1.TimeFinished = DateTimeHelper.Now;
                AgentItem1.ItemState = AgentItemState.Finished;

                // Called only on success. After an error the job source is left in place.
                AgentItem1.DispenseWithJobSource(); // clean up

                AgentItem1.LogInfo();
            }
            catch (Exception ex)
            {
                AgentItem1.TimeFinished = DateTimeHelper.Now;
                AgentItem1.ItemState = AgentItemState.Error;
                AgentItem1.Description = ex.Message;

                AgentItem1.LogInfo();
            }
        }

        [STAThread]
        public void ProcessScheduledReport()
        {
            try
            {
                AgentItem1.ItemState = AgentItemState.Started;

                // The value from Create is replaced at once by the schedule's own RangerBO. That
                // object supplies the report list and the filter settings for every report below.
                var rb = RangerBO.Create();
                rb = (RangerBO)AgentItem1.TheReportSchedule.RangerBO;
                TransportManager tm = null;
                // Email goes out only when the schedule has an address. tm stays null otherwise,
                // so every later use of tm is guarded by bEmail.
                bool bEmail = !string.IsNullOrEmpty(AgentItem1.TheReportSchedule.EmailAddress);
                if (bEmail)
                {
                    tm = TransportManager.Create(TransportScheme.Email);
                    tm.ParseRawAddress(AgentItem1.TheReportSchedule.EmailAddress);
                }
                // Counts emailed .RPT outputs only. The first one gets the base file name, and
                // later ones get the suffix _2, _3 and so on.
                int idx = 0;
                foreach (var cr in rb.ReportsChoosen)
                {
                    // Makes the extension check case-insensitive. For example, "Stock.rpt" gives
                    // ".RPT". A name with no extension matches no case and is skipped.
                    string sExt = Path.GetExtension(cr.ReportFilename).ToUpperInvariant();
                    switch (sExt)
                    {
                        case ".RPT":
                            {
                                CmReportRequest crr = new CmReportRequest(cr.ReportFilename);
                                crr.RangerBO1 = rb;

                                // Server printing and emailing are independent, so one report can
                                // be both printed and exported.
                                if (AgentItem1.TheReportSchedule.ServerPrint.Value)
                                {
                                    CmCrystal.PrintReportRequest(crr);
                                }

                                if (bEmail)
                                {
                                    // The first emailed report sets the shared naming state. It
                                    // may rewrite tm.FileFilename or create tm.WebFilename, and
                                    // later reports derive their indexed names from that state.
                                    if (++idx == 1)
                                    {
                                        crr.OutputFileName = tm.DecoratedFileName;
                                        string sHeader = string.Empty;
                                        if (tm.Scheme == TransportScheme.Email)
                                        {
                                            if (!string.IsNullOrEmpty(tm.FileFilename))
                                            {
                                                // The subject goes before the file name, separated
                                                // by "|", only when a file name was given. The
                                                // result is "address:subject|file".
                                                sHeader = tm.EMailSubject + "|";
                                            }
                                            else
                                            {
                                                sHeader = string.Empty;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(tm.FileFilename) && tm.Scheme == TransportScheme.Email)
                                        {
                                            // An explicit file name is used only when a desired
                                            // extension is also set. Then "Tools.xls" with
                                            // DesiredExtension ".pdf" becomes "Tools.pdf", and a
                                            // name without a dot is used unchanged.
                                            if (!string.IsNullOrEmpty(tm.DesiredExtension))
                                            {
                                                var ie = tm.FileFilename.LastIndexOf('.');

                                                if (ie > -1)
                                                {
                                                    // replace existing extension with DesiredExtension
                                                    tm.FileFilename = tm.FileFilename.Substring(0, ie) + tm.DesiredExtension;
                                                }
                                                crr.OutputFileName = tm.DestinationAddress + ":" + sHeader + tm.FileFilename;
                                            }
                                        }
                                        else if (string.IsNullOrEmpty(tm.WebFilename))
                                        {
                                            // With no file name given, a GUID-based temporary name
                                            // with the wanted extension is created once and kept
                                            // on tm. Later reports reuse it with an index.
                                            tm.WebFilename = TransportManager.GetTempFileNameFromGuid(tm.ParseEMailAddressParts.DesiredExtension);
                                            crr.OutputFileName = tm.DestinationAddress + ":" + sHeader + tm.WebFilename;
                                        }
                                    }
                                    else
                                    {
                                        var ie = -1;
                                        // Later reports reuse the name fixed by the first report
                                        // and add "_idx". A name without an extension just gets
                                        // the suffix at the end, for example "out" becomes
                                        // "out_3".
                                        if (!string.IsNullOrEmpty(tm.FileFilename)  && tm.Scheme == TransportScheme.Email)
                                        {
                                            ie = tm.FileFilename.LastIndexOf('.');
                                            if (ie > -1)
                                            {
                                                // The index goes before the file name's last dot,
                                                // so "out.pdf" with idx 2 becomes "out_2.pdf",
                                                // keeping the address and subject ahead of it.
                                                ie = tm.FileFilename.LastIndexOf('.');
                                                if (ie > -1)
                                                {
                                                    // add underscore file index
                                                    crr.OutputFileName = tm.DestinationAddress + ":" + tm.EMailSubject + "|" + tm.FileFilename.Substring(0, ie) + "_" + idx.ToString() + tm.FileFilename.Substring(ie);
                                                }
                                            }
                                            else
                                            {
                                                // add underscore file index
                                                crr.OutputFileName = tm.DestinationAddress + ":" + tm.EMailSubject + "|" + tm.FileFilename + "_" + idx.ToString();
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(tm.WebFilename))
                                        {
                                            ie = tm.WebFilename.LastIndexOf('.');
                                            // For web names, everything before the last ':' in the
                                            // destination becomes the path prefix, joined with
                                            // "/". If there is no ':' the output name stays as set
                                            // by the constructor.
                                            var po = tm.DestinationAddress.LastIndexOf(':');

                                            if (ie > -1 && po > -1)
                                            {
                                                // add underscore file index 
                                                crr.OutputFileName = tm.DestinationAddress.Substring(0, po) + "/" + tm.WebFilename.Substring(0, ie ) + "_" + idx.ToString() + tm.WebFilename.Substring(ie);
                                            }
                                            else if (po > -1)
                                            {
                                                // add underscore file index
                                                crr.OutputFileName = tm.DestinationAddress.Substring(0, po) + "/" + tm.WebFilename + "_" + idx.ToString();
                                            }
                                        }
                                    }
                                    // Each export is added to the same TransportManager, so all
                                    // reports go to one destination together.
                                    tm.AddFiles(CmCrystal.ExportReportRequest(crr));
                                }
                            }
                            break;
                        case ".REX":
                            {
                                // A .REX report is exported by ExportManager with the RangerBO's
                                // settings. The report name is expanded to a full path first.
                                var em = new ExportManager();
                                rb.SetUpReport(em);
                                em.ReadRexFile(RangerBO.MakeFullReportName(cr.ReportFilename));
                                em.Export();
                                // Without email the written files stay where ExportManager put
                                // them. With email, each file is attached with the sensitivity
                                // that is looked up for its report name.
                                if (!bEmail)
                                    continue;
                                foreach (var x in em.FilesWritten)
                                {
                                    tm.AddFile(x, ValviVik.CribMaster.Data.Reports.GetSensitivity(cr.ReportFilename), false);
                                }
                            }
                            break;
                        // These extensions match but do nothing, so such reports produce no
                        // output.
                        case ".FCH":
                            break;
                        case ".SEND":

                            break;
                    }
                }

                // Reached only after every chosen report has been handled. One failing report
                // sends the whole job to the catch block, and later reports are not processed.
                AgentItem1.TimeFinished = DateTimeHelper.Now;
                AgentItem1.ItemState = AgentItemState.Finished;

                AgentItem1.LogInfo();
            }
            catch (Exception ex)
            {
                AgentItem1.TimeFinished = DateTimeHelper.Now;
                AgentItem1.ItemState = AgentItemState.Error;
                AgentItem1.Description = ex.Message;

                AgentItem1.LogInfo();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }

    public enum Frequency
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3
    }

    public enum License
    {
        Primary = 0,
        Any = 1
    }

    /// <summary>
    /// What an auto-purchase job's NumericParam asks for (ProcessAgentJob, AutoPurchase).
    /// </summary>
    public enum AgentCommand
    {
        None = 0,
        PurchaseOnceOnly = 1,
    }

    public enum AgentItemState
    {
        PendingAssignment = 0,
        /// <summary>
        /// An alias with the same value as PendingAssignment, so both names compare equal and store
        /// as 0.
        /// </summary>
        PendingStart = PendingAssignment,
        Started = 1,
        Finished = 2,
        Error = 3
    }

    public enum AgentItemType
    {
        NoOp = 0,
        DailyProcessing = 1,
        TmpJob = 2,
        DataFile = 3,
        ScheduledReport = 4,
        ShellProcess = 5,
        Info = 6,
        FileJob = 7
    }

    /// <summary>
    /// A Process that carries the AgentItem it serves, so code handling the process can reach the
    /// job it belongs to.
    /// </summary>
    internal class ProcessForPrinting:Process
    {
        public AgentItem Ai { get; set; }
        public ProcessForPrinting(AgentItem ai)
        {
            Ai = ai;
        }
    }
}
