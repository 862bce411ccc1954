/*
 * Builds the list of RFID-tagged items currently out, for display, and answers whether any item is
 * out for this crib. Both entry points first turn the per-status items-out settings into a list of
 * serial statuses to include. They then query the server view VRFIDSTATUS when connected, or scan
 * the local RFID cache otherwise. A failed server query marks the manager disconnected and reruns
 * the same check against the local cache, so callers still get a result. The static Metrics
 * dictionary is shared by every caller and counts server-side existence checks by kiosk state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

using ValviVik.ATR.BOL.Properties;

namespace ValviVik.ATR.BOL
{
    [Serializable()]
    [Csla.WORMapper.ForceLocal()]
    public class ItemsOutDisplayObjectList : BindingList<ItemsOutDisplayObject>
    {
        #region Fields and Properties

        /// <summary>
        /// Keys of the Metrics dictionary; the debug log line reads the counts back under the same
        /// keys.
        /// </summary>
        const string IDLE = "Idle";
        const string INSESSION = "In Session";
        const string STARTUP = "Startup";

        #endregion

        /// <summary>
        /// Private, so instances come from GetList. A status is included when its items-out option
        /// is zero or more, and NotSet is never included. The server is used only when connected
        /// and LocalItemsOutOnly is off.
        /// </summary>
        private ItemsOutDisplayObjectList(bool currentEmpOnly, bool allCribs)
        {
            List<int> statusesToInclude = new List<int>();

            ValviVik.ATR.BOL.Properties.Settings config = ValviVik.ATR.BOL.Properties.Settings.Default;
            foreach (GaugeStatuses status in Enum.GetValues(typeof(GaugeStatuses)))
                if (status != GaugeStatuses.NotSet && config.GetItemsOutOption(status) >= 0)
                    statusesToInclude.Add((int)status);

            if (ATRLiteManager.Connected && !Settings.Default.LocalItemsOutOnly)
                ConnectedDataFecth(statusesToInclude, currentEmpOnly, allCribs);
            else
                DisconnectedDataFetch(statusesToInclude, currentEmpOnly);
        }

        /// <summary>
        /// Fills the list from VRFIDSTATUS rows that are not checked in, or whose last crib differs
        /// from their crib. Those rows must also have a null serial status or one of the included
        /// statuses. For example, included statuses A and B give (SERIALSTATUS IS NULL OR
        /// SERIALSTATUS = A OR SERIALSTATUS = B), and an empty list leaves only rows with no serial
        /// status.
        /// </summary>
        private void ConnectedDataFecth(List<int> statusesToInclude, bool currentEmpOnly, bool allCribs)
        {
                try
                {
                    SQLFilterBuilder filterBuilder = new SQLFilterBuilder(@"(STATUS <> {0} OR LASTCRIB <> CRIB) AND (SERIALSTATUS IS NULL",
                                                                          (int)RFID.RFIDStatus.In);

                    foreach (int status in statusesToInclude)
                        filterBuilder.AppendFormat(@" OR SERIALSTATUS = {0}", status);
                    filterBuilder.Append(")");

                    // Outside an FOD crib, rows whose item number matches an INVENTRY item of
                    // ITEMTYPE 0 are dropped; rows with no item number stay.
                    if (!Settings.Default.FODCrib)
                        filterBuilder.Append(@" AND (vrfidstatus.ITEMNUMBER IS NULL OR (SELECT COUNT(*) FROM INVENTRY WHERE inventry.ITEMNUMBER = VRFIDSTATUS.ITEMNUMBER AND ITEMTYPE = 0) = 0)");

                    if (currentEmpOnly)
                        filterBuilder.AppendFormat(" AND LASTEMPLOYEE = {0}", ATRLiteManager.Global.CurrentEmployeeOrDefault);

                    // Limits rows to those whose crib or home crib is this kiosk's crib.
                    if (!allCribs)
                        filterBuilder.AppendFormat(" AND (CRIB = {0} OR HOMECRIB = {0})", ATRLiteManager.Global.ClientCrib);

                    // Keeps rows with no bin, rows whose bin is a station stocking an item not
                    // marked serialized, and rows whose bin holds an ITEMSERIAL.
                    filterBuilder.Append(" AND (CRIBBIN IS NULL OR EXISTS(SELECT * FROM STATION WHERE VRFIDSTATUS.CRIBBIN = STATION.CRIBBIN AND EXISTS (SELECT * FROM INVENTRY WHERE INVENTRY.ITEMNUMBER = STATION.ITEM AND (INVENTRY.SERIALIZED IS NULL OR INVENTRY.SERIALIZED <> 1))) \r\n                    OR EXISTS(SELECT * FROM ITEMSERIAL WHERE ITEMSERIAL.CRIBBIN = VRFIDSTATUS.CRIBBIN))");

                    // Rows are read ordered by RFID.
                    foreach (VRFIDSTATUS rfid in VRFIDSTATUS.GetReadOnlyList(filterBuilder.GetFilterString(), "RFID", filterBuilder.Parameters))
                    {
                        ItemsOutDisplayObject obj = new ItemsOutDisplayObject(rfid);
                        this.Add(obj);
                    }
                }
                catch (Exception e)
                {
                    // Rows already added before the failure stay in the list, and the local
                    // results are appended after them.
                    ATRLiteManager.SetDisconnected(e);
                    DisconnectedDataFetch(statusesToInclude, currentEmpOnly);
                }
        }

        /// <summary>
        /// Applies the same rules in memory to the local RFID cache. Inventry items of type 0 are
        /// read once and searched for each tag, matching item numbers case-insensitively.
        /// </summary>
        private void DisconnectedDataFetch(List<int> statusesToInclude, bool currentEmpOnly)
        {
            WORMapperReadOnlyListBase<Inventry> items = Inventry.GetReadOnlyList("itemtype = 0");

            foreach (var rfid in LocalRFID.GlobalCache.GetList(false))
            {
                // Skips tags that are checked in when their assigned crib is unset or equals their
                // last crib.
                if (rfid.Status == (int)RFID.RFIDStatus.In && (rfid.AssignedCrib == null || rfid.AssignedCrib == rfid.LastCrib))
                    continue;

                if (Settings.Default.FODCrib || 
                    string.IsNullOrEmpty(rfid.ItemNumber) ||
                    !items.Any(inv => string.Equals(inv.ItemNumber, rfid.ItemNumber, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // A tag with no serial status is kept; one whose status is outside the
                    // included list is skipped.
                    if (rfid.SerialStatus.HasValue && !statusesToInclude.Contains((int)rfid.SerialStatus.Value))
                        continue;

                    if (currentEmpOnly && !string.Equals(rfid.LastEmployee, ATRLiteManager.Global.CurrentEmployeeOrDefault, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    // Common-use tags are never shown.
                    if (rfid.TagType != RFID.TagTypes.CommonUse)
                    {
                        ItemsOutDisplayObject obj = new ItemsOutDisplayObject(rfid);
                        this.Add(obj);
                    }
                }
            }
        }

        public static ItemsOutDisplayObjectList GetList(bool currentEmployeeOnly, bool allCribs)
        {
            return new ItemsOutDisplayObjectList(currentEmployeeOnly, allCribs);
        }

        /// <summary>
        /// Here a status counts only when its option is above zero, so an option of 0 lets an item
        /// appear in the list but does not make this return true. The local cache is used when
        /// disconnected, while an employee is in session, or when LocalItemsOutOnly is set. A
        /// server failure marks the manager disconnected and falls back to the local cache.
        /// </summary>
        public static bool ItemsOutExistInThisCrib()
        {
            bool itemsOutExist = false;
            
            List<int> statusesToInclude = new List<int>();

            var config = Settings.Default;
            foreach (GaugeStatuses status in Enum.GetValues(typeof(GaugeStatuses)))
                if (status != GaugeStatuses.NotSet && config.GetItemsOutOption(status) > 0)
                    statusesToInclude.Add((int)status);

            if (!ATRLiteManager.Connected || !String.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee) || Settings.Default.LocalItemsOutOnly)
                itemsOutExist = DisconnectedItemsOutExist(statusesToInclude);
            else
            {
                try
                {
                    itemsOutExist = ConnectedItemsOutExist(statusesToInclude);
                }
                catch (Exception ex)
                {
                    ATRLiteManager.SetDisconnected(ex);
                    itemsOutExist = DisconnectedItemsOutExist(statusesToInclude);
                }
            }

            return itemsOutExist;
        }

        /// <summary>
        /// Shared across all callers. It is created with the three state keys at zero on the first
        /// server check, and any caller can replace it through the public setter.
        /// </summary>
        public static Dictionary<string, int> Metrics { get; set; }

        static bool ConnectedItemsOutExist(List<int> statusesToInclude)
        {
            if (Metrics == null)
            {
                Metrics = new Dictionary<string, int>();
                Metrics.Add(IDLE, 0);
                Metrics.Add(INSESSION, 0);
                Metrics.Add(STARTUP, 0);
            }

            // Counts this check under in-session when an employee is signed in, under startup
            // before the manager is initialized, and under idle otherwise.
            if (!string.IsNullOrEmpty(ATRLiteManager.Global.CurrentEmployee))
                Metrics[INSESSION]++;
            else if (!ATRLiteManager.Global.Initialized)
                Metrics[STARTUP]++;
            else
                Metrics[IDLE]++;

            ATRLiteManager.Logger.DebugFormat("ITEMS OUT METRICS: Idle: {0} : In session: {1} : Startup: {2}", Metrics[IDLE], Metrics[INSESSION], Metrics[STARTUP]);

            {
                // Same filter as the connected list fetch, but as a COUNT(*), always restricted to
                // this crib and with no employee filter.
                SQLFilterBuilder filterBuilder = new SQLFilterBuilder(@"SELECT COUNT(*) FROM VRFIDSTATUS WHERE (STATUS <> {0} OR LASTCRIB <> CRIB) AND (SERIALSTATUS IS NULL",
                                                                        (int)RFID.RFIDStatus.In);

                foreach (int status in statusesToInclude)
                    filterBuilder.AppendFormat(@" OR SERIALSTATUS = {0}", status);
                filterBuilder.Append(")");

                if (!Settings.Default.FODCrib)
                    filterBuilder.Append(@" AND (vrfidstatus.ITEMNUMBER IS NULL OR (SELECT COUNT(*) FROM INVENTRY WHERE inventry.ITEMNUMBER = VRFIDSTATUS.ITEMNUMBER AND ITEMTYPE = 0) = 0)");

                filterBuilder.AppendFormat(@" AND (CRIB = {0} OR HOMECRIB = {0})", ATRLiteManager.Global.ClientCrib);

                filterBuilder.Append(" AND (CRIBBIN IS NULL OR EXISTS(SELECT * FROM STATION WHERE VRFIDSTATUS.CRIBBIN = STATION.CRIBBIN AND EXISTS (SELECT * FROM INVENTRY WHERE INVENTRY.ITEMNUMBER = STATION.ITEM AND (INVENTRY.SERIALIZED IS NULL OR INVENTRY.SERIALIZED <> 1))) \r\n                    OR EXISTS(SELECT * FROM ITEMSERIAL WHERE ITEMSERIAL.CRIBBIN = VRFIDSTATUS.CRIBBIN))");
                // Any counted row means items are out.
                return SQLCommandScalarParamsEx<int>.ExecuteScalar(filterBuilder.GetFilterString(), filterBuilder.Parameters) > 0;
            }
        }

        /// <summary>
        /// Returns false when no local cache exists. Otherwise it stops at the first tag passing
        /// the same checks as the disconnected list fetch, without the employee filter.
        /// </summary>
        static bool DisconnectedItemsOutExist(List<int> statusesToInclude)
        {
            if (LocalRFID.GlobalCache != null)
            {
                WORMapperReadOnlyListBase<Inventry> items = Inventry.GetReadOnlyList("itemtype = 0");

                foreach (var rfid in LocalRFID.GlobalCache.GetList(false))
                {
                    if (rfid.Status == (int)RFID.RFIDStatus.In && (rfid.AssignedCrib == null || rfid.AssignedCrib == rfid.LastCrib))
                        continue;

                    if (Settings.Default.FODCrib || 
                        string.IsNullOrEmpty(rfid.ItemNumber) || 
                        !items.Any(inv => string.Equals(inv.ItemNumber, rfid.ItemNumber, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        if (rfid.SerialStatus.HasValue && !statusesToInclude.Contains(rfid.SerialStatus.Value))
                            continue;

                        if (rfid.TagType != RFID.TagTypes.CommonUse)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

    }
}
