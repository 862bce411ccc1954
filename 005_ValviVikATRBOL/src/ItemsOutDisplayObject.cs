/*
 * Flattens an RFID record into read-only display fields, built from either a LocalRFID or a
 * VRFIDSTATUS row. Both constructors derive SerialStatusDesc from the gauge status and look up
 * AltBinDescription in the same way. They differ in where the crib and the effective bin come
 * from. Ghost then classifies the row through the items-out option configured for its status.
 */
using System;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.ATR.BOL.Properties;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Items Out Display Object for the Gauge Search.  Slightly different on
    /// the disconnected side.
    /// </summary>
    [Serializable]
    public class ItemsOutDisplayObject
    {
        internal ItemsOutDisplayObject(LocalRFID rfid)
        {
            this.RFID = rfid.RFID;
            this.RfidNo = rfid.RFIDNo;
            this.EffectiveCribBin = rfid.EffectiveCribBin;
            this.ItemNumber = rfid.ItemNumber;
            this.Description1 = rfid.Description1;
            this.Description2 = rfid.Description2;
            this.SerialID = rfid.SerialID;
            this.LastTransaction = rfid.LastTransaction;
            this.LastCrib = rfid.LastCrib;
            // The LocalRFID form always reports the client crib, whatever crib the record itself
            // holds.
            this.Crib = ATRLiteManager.Global.ClientCrib;
            this.HomeCrib = rfid.AssignedCrib;
            this.SerialStatus = rfid.SerialStatus;
            if (rfid.SerialStatus.HasValue)
            {
                // Gives the GaugeStatuses member name; a value with no named member prints as its
                // number.
                this.SerialStatusDesc = ((ValviVik.CribMaster.Data.GaugeStatuses)rfid.SerialStatus.Value).ToString();
            }
            else
            {
                this.SerialStatusDesc = String.Empty;
            }
            this.Employee = rfid.LastEmployee;
            this.LastEmployeeName = rfid.LastEmployeeName;

            // The station lookup runs only when AltBinDesc is configured and an effective bin is
            // known; otherwise the description is empty.
            this.AltBinDescription = (string.IsNullOrEmpty(Settings.Default.AltBinDesc) ||
                string.IsNullOrEmpty(this.EffectiveCribBin)) ? "" :
                ValviVik.ATR.Data.STATION.GetField<string>("AltBinDescription", this.EffectiveCribBin);
        }

        internal ItemsOutDisplayObject(VRFIDSTATUS rfid)
        {
            this.RFID = rfid.RFID;
            this.RfidNo = rfid.RFIDNO;

            // The effective bin falls back in order: the row's own bin, then the serial's bin,
            // then the cached LocalRFID's bin when the row has an item number and the cache holds
            // the tag. If none applies, the bin stays null and AltBinDescription is empty.
            if (!string.IsNullOrEmpty(rfid.CRIBBIN))
            {
                this.EffectiveCribBin = rfid.CRIBBIN;
            }
            else if (!string.IsNullOrEmpty(rfid.SERIALIDCRIBBIN))
            {
                this.EffectiveCribBin = rfid.SERIALIDCRIBBIN;
            }
            else if (!string.IsNullOrEmpty(rfid.ITEMNUMBER) &&
                LocalRFID.GlobalCache.ReadCache(rfid.RFID) != null)
            {
                this.EffectiveCribBin = LocalRFID.GlobalCache.ReadCache(rfid.RFID).EffectiveCribBin;
            }
            this.ItemNumber = rfid.ITEMNUMBER;
            this.Description1 = rfid.DESCRIPTION1;
            this.Description2 = rfid.DESCRIPTION2;
            this.SerialID = rfid.SERIALID;
            this.LastTransaction = rfid.LASTTRANSACTION;
            this.LastCrib = (rfid.LASTCRIB.HasValue) ?
                (int?)rfid.LASTCRIB.Value : (int?)null;
            this.Crib = (rfid.CRIB.HasValue) ?
                (int?)rfid.CRIB.Value : (int?)null;
            this.HomeCrib = (rfid.HOMECRIB.HasValue) ?
                rfid.HOMECRIB.Value : (int?)null;
            // The raw number is kept so that Ghost can map it again.
            this.SerialStatus = rfid.SERIALSTATUS;
            this.SerialStatusDesc = (rfid.SERIALSTATUS.HasValue) ?
                ((ValviVik.CribMaster.Data.GaugeStatuses)rfid.SERIALSTATUS.Value).ToString() : string.Empty;
            this.LastEmployeeName = rfid.LASTEMPLOYEENAME;
            this.Employee = rfid.LASTEMPLOYEE;

            this.AltBinDescription = (string.IsNullOrEmpty(Settings.Default.AltBinDesc) ||
                string.IsNullOrEmpty(this.EffectiveCribBin)) ? "" :
                ValviVik.ATR.Data.STATION.GetField<string>("AltBinDescription", this.EffectiveCribBin);
        }

        public int? RfidNo { get; private set; }

        public string RFID { get; private set; }

        public string EffectiveCribBin { get; private set; }

        public string Employee { get; private set; }

        public string LastEmployeeName { get; private set; }

        public string ItemNumber { get; private set; }

        public string Description1 { get; private set; }

        public string Description2 { get; private set; }

        public string SerialID { get; private set; }

        public DateTime? LastTransaction { get; private set; }

        public int? LastCrib { get; private set; }

        public int? Crib { get; private set; }

        public int? HomeCrib { get; private set; }

        public int? SerialStatus { get; private set; }

        public string SerialStatusDesc { get; private set; }

        public string AltBinDescription { get; private set; }

        public bool Ghost()
        {
            // A missing status is passed as -1 cast to GaugeStatuses. Ghost is true when the
            // configured option for that status is zero or less.
            return Settings.Default.GetItemsOutOption((ValviVik.CribMaster.Data.GaugeStatuses)(SerialStatus ?? -1)) <= 0;
        }
    }

}
