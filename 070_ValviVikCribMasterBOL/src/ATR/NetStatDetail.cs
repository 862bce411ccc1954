using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.ATR
{
    /// <summary>
    /// One machine's last status report (its NetStatX row) as the desktop client's "ATR Status"
    /// list shows it: read-only. SystemInfo is the machine data the device reported (for a
    /// FlexSense device the address its web page answers on).
    /// </summary>
    [Serializable]
    public class NetStatDetail : TransactionableObject<NetStatDetail>
    {
        public override bool IsValid
        {
            get { return true; }
        }

        /// <summary>Nothing of the view is written back.</summary>
        public override NetStatDetail Save()
        {
            return this;
        }

        internal static NetStatDetail Create(NetStatX stat)
        {
            NetStatDetail obj = new NetStatDetail()
            {
                StationNumber = stat.StationNumber,
                StationOwner = stat.StationOwner,
                MachineType = stat.MachineType,
                LogTime = stat.LogTime,
                Status = stat.Action,
                LastSyncDate = stat.LastSyncDate,
                DeviceComputerName = stat.DeviceComputerName,
                BatteryLevel = stat.BatteryLevel,
                SystemInfo = stat.MachineData
            };
            obj.MarkOld();
            return obj;
        }

        [DisplayColumn("Crib", 0)]
        public int StationNumber { get; private set; }

        [DisplayColumn("Device Crib", 1)]
        public int? StationOwner { get; private set; }

        [DisplayColumn("Machine Type", 2)]
        public byte? MachineType { get; private set; }

        [DisplayColumn("Status", 3)]
        public string Status { get; private set; }

        [DisplayColumn("Log Time", 4)]
        public DateTime? LogTime { get; private set; }

        [DisplayColumn("Last Sync", 5)]
        public DateTime? LastSyncDate { get; private set; }

        [DisplayColumn("Computer Name", 6)]
        public string DeviceComputerName { get; private set; }

        [DisplayColumn("Battery Level", 7)]
        public int? BatteryLevel { get; private set; }

        [DisplayColumn("System Info", 8)]
        public string SystemInfo { get; private set; }
    }

    [Serializable]
    public class NetStatDetailList : TransactionalObjectEditableRootList<NetStatDetailList, NetStatDetail, NetStatX>
    {
        public override NetStatDetail CreateChild(NetStatX source)
        {
            return NetStatDetail.Create(source);
        }

        /// <summary>The list is read-only: nothing is saved.</summary>
        public override NetStatDetail SaveItem(int index)
        {
            return null;
        }
    }
}
