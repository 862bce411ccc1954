/*
 * Console entry point that runs one print job from three numeric arguments: a report schedule
 * number, a binary image number and a cleanup flag. After initializing the database, it processes
 * a scheduled report loaded by its schedule number. When that number is zero, it instead loads a
 * stored binary image and rebuilds a persistent job from the image bytes, according to the image
 * source type. Failures in that work are logged and handled without rethrowing. The process then
 * waits a bounded time for outstanding asynchronous transport calls, optionally disposes of the
 * job source, and exits.
 */
using System;
using System.IO;
using ValviVik.CmAgentImpl;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Ranger;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Util;
using Csla.WORMapper;
using ValviVik.Crystal.Interface;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

#nullable enable

#pragma warning disable SG0012, 1591

namespace CmAgentPrint
{
    internal class Program
    {
        /// <summary>
        /// Nested holder for the single SafeLogger instance that is shared through the Logger
        /// property.
        /// </summary>
        private class SingletonLogger
        {
            public SingletonLogger()
            {
            }

            internal static readonly SafeLogger _logger = new SafeLogger("CmAgentPrint");
        }


        internal static SafeLogger Logger => SingletonLogger._logger;



        private static void Main(string[] args)
        {
            Cfg.CheckAutoConfigureLog("CmAgentPrint");
            // The application role is set before database initialization and before any business
            // object is loaded below.
            ContextHelper.ApplicationRole = ContextHelper.ApplicationRoleType.SingleThreadedForWeb;
            // Declared outside the try block so that the catch log and the later cleanup can both
            // see it; it stays null whenever no job is built, and the cleanup step is then
            // skipped.
            AgentItem? agentItem = null;
            // Zero means "not supplied". A failed parse leaves the value at zero, so an unreadable
            // schedule number falls through to the binary image branch.
            int reportScheduleNo = 0;
            int pjb = 0;
            int cleanup = 0;

            // The message is only built when debug logging is on, and at most the first three
            // arguments are included.
            if (Logger.IsDebugEnabled)
            {
                System.Text.StringBuilder logMessage = new System.Text.StringBuilder();
                logMessage.AppendFormat("CmAgentPrint started: Process ID {0}", System.Diagnostics.Process.GetCurrentProcess().Id);

                if (args.Length >= 1)
                {
                    logMessage.AppendFormat(", Args: {0}", args[0]);
                }
                if (args.Length >= 2)
                {
                    logMessage.AppendFormat(", {0}", args[1]);
                }
                if (args.Length >= 3)
                {
                    logMessage.AppendFormat(", {0}", args[2]);
                }

                Logger.LogDebug(logMessage.ToString());
            }

            // At least three arguments are required; any extra arguments are ignored.
            if (args.Length > 2)
            {
                // Each argument is parsed in its own try block, so one bad value does not stop the
                // others from being read. For example, the args "abc 57 1" give reportScheduleNo
                // 0, pjb 57 and cleanup 1, which takes the binary image path.
                try
                {
                    reportScheduleNo = Convert.ToInt32(args[0]);
                }
                catch (Exception e)
                {
                    Logger.LogError("Read reportScheduleNo failed: {0}", e.Message);
                }

                try
                {
                    pjb = Convert.ToInt32(args[1]);
                }
                catch (Exception e)
                {
                    Logger.LogError("Read pjb failed: {0}", e.Message);
                }
                try
                {
                    cleanup = Convert.ToInt32(args[2]);
                }
                catch (Exception e)
                {
                    Logger.LogError("Read cleanup failed: {0}", e.Message);
                }


                try
                {
                    // The database must be initialized before any of the Get calls below.
                    Command<bool, InitDatabaseCommand>.Execute();
                    
                    // The schedule number takes precedence: if both numbers are nonzero, only the
                    // scheduled report runs.
                    if (reportScheduleNo != 0)
                    {
                        // The item is created before the schedule is read, so its Description is
                        // available to the catch block if loading fails.
                        agentItem = new AgentItem(new AgentJob(ProcessingCodes.ProcessJob), "", 0, reportScheduleNo);

                        agentItem.TheReportSchedule = WORMapperBusinessBase<ReportSchedule>.Get(reportScheduleNo);
                        if (agentItem.TheReportSchedule != null)
                        {
                            RangerBO theRangerBO = (RangerBO)(agentItem.TheReportSchedule.RangerBO);

                            // A culture failure is only logged at info level; the report is still
                            // processed.
                            try
                            {
                                theRangerBO.SetCulture();
                            }
                            catch (Exception ke)
                            {
                                Agent.LogInfo("{0} SetUICulture Failed {1} - {2}",
                                     agentItem.Description, theRangerBO.LanguageCode, ke.Message);
                            }
                            AgentItems.ProcessScheduledReport(agentItem);
                        }
                        else
                        {
                            Agent.LogError("CmAgentPrint could not read ReportSchedule {0} - Check CmAgentPrint.Exe.Config", reportScheduleNo);
                        }
                    }
                    else if (pjb != 0) // Dispense CMRPJ01 PersistantJobs
                    {

                        // pjb is used as the key of the stored binary image.
                        BinaryImage? theAgentStreamBI = WORMapperBusinessBase<BinaryImage>.Get(pjb);

                        if (theAgentStreamBI != null)
                        {
                            // A source type that matches neither case processes nothing and leaves
                            // agentItem null.
                            switch (theAgentStreamBI.ImageSourceType)
                            {
                                case (int)SingleImageSources.CmrpJ01Assembled:
                                    // The image bytes are deserialized into a PersistantJob; a
                                    // null result builds no item.
                                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(theAgentStreamBI.ImageData))
                                    {
                                        AgentJob agentJob = new AgentJob();

                                        agentJob.PersistantJob1 = PersistantJob.LoadPersistantJobStream(ms);

                                        if (agentJob.PersistantJob1 != null)
                                        {
                                            // The job code is set to OfficialPdfAndMail regardless
                                            // of what the stream held.
                                            agentJob.Job = ProcessingCodes.OfficialPdfAndMail;

                                            // The item carries the image number pjb, and its
                                            // description is taken from the deserialized report
                                            // request.
                                            agentItem = new AgentItem(agentJob, null, pjb);
                                            agentItem.Description = agentJob.PersistantJob1.TheReportRequest.AgentDescription;

                                            try
                                            {
                                                agentJob.PersistantJob1.TheRangerBO.SetCulture();
                                            }
                                            catch (Exception ke)
                                            {
                                                Agent.LogInfo("{0} SetUICulture Failed {1} - {2}",
                                                     agentItem.Description, agentJob.PersistantJob1.TheRangerBO.LanguageCode, ke.Message);
                                            }

                                            AgentItems.ProcessPersistantJob(agentItem);
                                        }
                                    }
                                    break;


                                case (int)SingleImageSources.InsOrderTicketDocX:
                                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(theAgentStreamBI.ImageData))
                                    {
                                        AgentJob agentJob = new AgentJob();

                                        // Work continues only when the stream loads with the
                                        // CmrpJ01Saved result and holds an ErpTicketDownload job.
                                        if (agentJob.LoadTmpStream(ms) == JobDispensation.CmrpJ01Saved)   // Get information from TMP file
                                        {
                                            if (agentJob.Job == ProcessingCodes.ErpTicketDownload)
                                            {
                                                // The outer job becomes OfficialPdfAndMail, while
                                                // the inner persistent job keeps ErpTicketDownload
                                                // and records the image number in BiNo.
                                                agentJob.Job = ProcessingCodes.OfficialPdfAndMail;

                                                agentJob.PersistantJob1.BiNo = pjb;

                                                agentJob.PersistantJob1.Job = ProcessingCodes.ErpTicketDownload;
                                                // If either numeric parameter is null, .Value throws
                                                // and the outer catch logs the failure.
                                                agentJob.PersistantJob1.TheReportRequest =
                                                    new CmReportRequest( agentJob.NumericParam!.Value, (PrintCode)agentJob.NumericParam2!.Value);  //PO SEQ and PrintCodePdf 

                                                agentJob.PersistantJob1.TheReportRequest.EMailAddress = agentJob.OverrideEMailAddress;
                                                // For example, a NumericParam of 1234 gives both the
                                                // subject and the output file name "PO Seq 1234".
                                                agentJob.PersistantJob1.TheReportRequest.Subject = "PO Seq " + agentJob.NumericParam.ToString();
                                                agentJob.PersistantJob1.TheReportRequest.OutputFileName = agentJob.PersistantJob1.TheReportRequest.Subject;

                                                agentItem = new AgentItem(agentJob, null, pjb);

                                                AgentItems.ProcessPersistantJob(agentItem);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // agentItem may still be null here, in which case the description argument is
                    // null.
                    Agent.LogInfo("{0} failed {1}", agentItem?.Description, e.Message);
                    Agent.HandleExceptionAndDoNotThrow(e);
                }

                // The loop polls every two seconds, at most 20 times, so it waits about 40 seconds
                // at most before moving on even if transport calls remain active.
                int cnt = 20;
                while (TransportClient.ActiveAsyncs > 0 && cnt > 0)
                {
                    cnt--;
                    System.Threading.Thread.Sleep(2 * 1000);
                }

                // Cleanup runs only when the flag is exactly 1 and an item was built, including
                // when processing threw after the item was created.
                if (agentItem != null && cleanup == 1)
                {
                    agentItem.DispenseWithJobSource();
                }

                Logger.LogDebug("CmAgentPrint exit: Process ID {0}", System.Diagnostics.Process.GetCurrentProcess().Id);
            }
            else
            {
                // Logs the actual number of arguments received.
                Logger.LogError("CMAgentPrint - not enough arguments supplied - {0} were supplied, 3 are required", args.Length);
            }
        }
    }
}
