using System;
using System.Globalization;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// One request to an automated storage system (CMAX): what to do (COUNT, ISSUE, ...) with
    /// which bin, how many, for whom, with the instructions shown at the machine. Saved, it
    /// becomes an open row of CMAXREQUESTS, the table the storage system's interface reads.
    /// </summary>
    [Serializable]
    public class CMAXTelegram : TransactionableObject<CMAXTelegram>
    {
        public const int RequestOpen = 0;

        public CMAXTelegram()
        {
        }

        public override bool ForceUpdate
        {
            get { return true; }
        }

        public override void Update(TransactionContext transaction)
        {
            int quantity;
            int? requested = int.TryParse(Quantity, NumberStyles.Integer, CultureInfo.InvariantCulture, out quantity) ? quantity : (int?)null;
            STATION bin = string.IsNullOrEmpty(CribBin) ? null : STATION.Get(CribBin);
            int given;
            int? binQuantity = int.TryParse(BinQuantity, NumberStyles.Integer, CultureInfo.InvariantCulture, out given) ? given : (bin == null ? null : bin.BinQuantity);
            int batch;
            int? batchId = int.TryParse(BatchID, NumberStyles.Integer, CultureInfo.InvariantCulture, out batch) ? batch : (int?)null;
            transaction.ExecuteCommand("INSERT INTO CMAXREQUESTS (Status, ComputerName, RequestDate, Requestor, Action, CribBin, Quantity, BinQuantity, BatchID, Instructions) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9})",
                RequestOpen, System.Environment.MachineName, DateTimeHelper.CurrentTime, Person, Action, CribBin,
                requested, binQuantity, batchId, Instructions);
        }

        public string Action { get; set; }
        public string CribBin { get; set; }
        public string Person { get; set; }
        public string Quantity { get; set; }
        public string Instructions { get; set; }

        /// <summary>The bin quantity the machine is told (the bin's own when not given).</summary>
        public string BinQuantity { get; set; }

        /// <summary>The batch the request belongs to (a pick list's batch).</summary>
        public string BatchID { get; set; }
    }

    /// <summary>
    /// Hands telegrams to the storage system of the bin's crib (the crib's CMAX server, global
    /// setting CMAX/Server{crib}).
    /// </summary>
    public class CMaxManager
    {
        private static readonly CMaxManager _global = new CMaxManager();

        public static CMaxManager Global
        {
            get { return _global; }
        }

        public void DoCMAX(CMAXTelegram telegram)
        {
            telegram.Save();
        }

        /// <summary>The CMAX server that serves the bin's crib; empty when none does.</summary>
        public string GetCMAXServer(string cribBin)
        {
            if (string.IsNullOrEmpty(cribBin))
                return string.Empty;
            return GlobalSettingsCache.Get("CMAX", "Server" + STATION.CribOf(cribBin), string.Empty);
        }
    }
}
