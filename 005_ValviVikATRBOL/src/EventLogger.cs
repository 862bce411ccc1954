/*
 * Writes event log entries and records stockouts. Entries go to the connected database, or to the
 * ATR.Data event log when the session is disconnected or uploads are batched. Log tries the
 * connected path first and falls back to the local one on failures that are not SQL errors.
 * LogStockout fills a configurable message template and can also save a separate StockOut event
 * record.
 */
using System;
using System.Data.SqlClient;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Util;
using System.Runtime.CompilerServices;
using ValviVik.ATR.BOL.Properties;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using CommonResources;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Logging to Event Log, Connected (via UI) and Disconnected (via Web Service)
    /// </summary>
    public static class EventLogger
    {
        public static bool Log(string msgFormat, EventLogTypes logType,
                                string action, string key, params object[] msgFormatParams)
        {
            // Discards the error text, so callers learn only whether the entry was saved.
            string errMsg = null;
            return Log(out errMsg, msgFormat, logType, action, key, msgFormatParams);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool Log(out string errorMsg, string msgFormat, EventLogTypes logType,
                                string action, string key, params object[] msgFormatParams)
        {
            errorMsg = string.Empty;
            bool logged = false;

            // With batch uploading on, even connected sessions use the local path.
            if (ATRLiteManager.Connected && !Settings.Default.BatchEventLogUpload)
            {
                try
                {
                    EventLog eventLogEntry = EventLog.Create(msgFormat, logType, action, key, msgFormatParams);
                    eventLogEntry.EventLogUserID = ATRLiteManager.Global.CurrentEmployeeOrDefault; 
                    eventLogEntry.Save();
                    logged = true;
                }
                catch (Exception ex)
                {
                    Exception innerException = ExceptionHelper.GetInnermostException(ex);
                    
                    errorMsg = ExceptionHelper.GetInnermostMessage(ex);

                    // Dont' mark as disconnected if not the	 drops a
                    // connection exception. This is for the DropsConnectionException, which affects
                    // the custom conversion dll that sits on top the vend data table.
                    if (!(innerException is SqlException))
                    {
                        // Any failure other than a SqlException counts as a lost connection. For a
                        // SqlException, the error text is returned, nothing is logged and the
                        // result stays false.
                        ATRLiteManager.SetDisconnected(ex);
                        // When LetTriggerCheckAccess is set, the entry is not written locally
                        // either, so the call returns false.
                        if (!Settings.Default.LetTriggerCheckAccess)
                        {
                            logged = DisconnectedLog(msgFormat, logType, action, key, 
                                msgFormatParams);
                        }
                    }
                }
            }
            else
            {
                logged = DisconnectedLog(msgFormat, logType, action, key, msgFormatParams);
            }

            return logged;

        }

        private static bool DisconnectedLog(string msgFormat, EventLogTypes logType,
                                string action, string key, object[] msgFormatParams)
        {
            // Stamps the entry with the local current time; the method returns true whenever Save
            // returns.
            ATR.Data.EventLog eventLogEntry = ATR.Data.EventLog.Create(LocalDateTimeHelper.CurrentTime,
                    msgFormat, logType, action, key, msgFormatParams);
            eventLogEntry.EventLogUserID = ATRLiteManager.Global.CurrentEmployeeOrDefault; 
            eventLogEntry.Save();
            return true;
        }

        public static void LogStockout(object itemOrBin)
        {
            string itemNumber;
            string binOrItem;
            string description1;

            // Only items and stations are recorded; any other object returns without logging.
            if (itemOrBin is Data.Inventry)
            {
                var item = itemOrBin as Data.Inventry;
                itemNumber = item.ItemNumber;
                binOrItem = string.Empty;
                description1 = item.Description1;
            }
            else if (itemOrBin is Data.STATION)
            {
                var bin = itemOrBin as Data.STATION;
                itemNumber = bin.Item;
                binOrItem = bin.CribBin;
                description1 = bin.Description1;
            }
            else
            {
                return;
            }

            // Item stockouts use the client crib, and station stockouts use the crib derived from
            // the bin.
            int theCrib = (string.IsNullOrEmpty(binOrItem)) ? ATRLiteManager.Global.ClientCrib : MachineManagement.Utilities.CribOf(binOrItem);

            if (!string.IsNullOrEmpty(Settings.Default.StoreStockoutsInEventLog))
            {
                // The template is uppercased before substitution, so placeholders match in any
                // case. All literal template text ends up uppercase, while substituted values keep
                // their own case: "Out: <itemnumber>" with item ab-1 gives "OUT: ab-1".
                EventLogger.Log(Settings.Default.StoreStockoutsInEventLog.ToUpper().Replace("<ITEMNUMBER>", itemNumber)
                .Replace("<EMPLOYEEID>", ATRLiteManager.Global.CurrentEmployee)
                            .Replace("<DESCRIPTION1>", description1)
                            .Replace("<CRIBBIN>", binOrItem)
                            .Replace("<USER1>", ATRLiteManager.Global.CurrentUser1)
                            .Replace("<USER2>", ATRLiteManager.Global.CurrentUser2)
                            .Replace("<USER3>", ATRLiteManager.Global.CurrentUser3)
                            .Replace("<USER4>", ATRLiteManager.Global.CurrentUser4)
                            .Replace("<USER5>", ATRLiteManager.Global.CurrentUser5)
                            .Replace("<USER6>", ATRLiteManager.Global.CurrentUser6), EventLogTypes.Warning,
                            "STOCKOUT", theCrib.ToString());
            }

            // This record is independent of the template log above; either, both or neither may be
            // written.
            if (Settings.Default.RecordStockouts && ATRLiteManager.Connected)
            {
                try
                {
                    Events newEvent = Events.Create();
                    newEvent.EventType = (int) EventTypes.StockOut;
                    newEvent.EventDate = DateTimeHelper.Now;
                    newEvent.CribBin = binOrItem;
                    newEvent.ItemNumber = itemNumber;
                    newEvent.Description = ValviVik.CribMaster.BOL.Properties.Resources.IDS_OUTOFSTOCK + description1;
                    newEvent.BonusKey = theCrib.ToString();
                    newEvent.Save();
                }
                catch (Exception ex)
                {
                    // A save failure here marks the session disconnected, and nothing retries the
                    // event.
                    ATRLiteManager.SetDisconnected(ex);
                }
            }
        }
    }
}
