/*
 * Keeps one row per station in the network status table, keyed by a station number the caller
 * supplies. Two static helpers read the NetStat global settings for the reporting frequency and
 * interval. CheckIn takes a batch of device reports, finds or creates each station's row, copies
 * the report into it with one shared timestamp, and saves each row on its own. The properties
 * raise change notifications only on a real change, and the mapper reads and writes fields by name
 * through the IObjectHelper indexer.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A workstation or device known to the network status table (NetStatX).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class NetStatX : PersistBase<NetStatX>, Wilson.ORMapper.IObjectHelper, IComparable<NetStatX>
    {
        /// <summary>
        /// Kinds of station (MachineTypeList).
        /// </summary>
        public enum MachineTypes : byte
        {
            /// <summary>
            /// MachineType is stored as byte?, not as this enum, so a stored value other than 0 has
            /// no name here.
            /// </summary>
            Workstation = 0,
        }

        /// <summary>
        /// How often a device reports to this table (global setting NetStat/FrequencyType; an
        /// unset 0 is neither).
        /// </summary>
        public enum FrequencyType
        {
            Transaction = 1,
            Timer = 2,
        }

        /// <summary>
        /// Section name shared by both global settings lookups below.
        /// </summary>
        public const string SettingsSection = "NetStat";

        public static FrequencyType GetFrequencyType()
        {
            // The stored integer is cast without a check, so e.g. 5 becomes (FrequencyType)5,
            // which equals neither named member.
            return (FrequencyType)GlobalSettingsCache.Get(SettingsSection, "FrequencyType", 0);
        }

        /// <summary>
        /// Minutes between reports when the frequency type is Timer.
        /// </summary>
        public static int GetFrequencyInterval()
        {
            // A missing setting gives 0.
            return GlobalSettingsCache.Get(SettingsSection, "FrequencyInterval", 0);
        }

        /// <summary>
        /// One machine's report: its crib, the device crib that owns it and its status text.
        /// </summary>
        public class CheckInObject
        {
            /// <summary>
            /// The three required values are fixed here behind private setters; the optional ones
            /// are set afterwards by the caller.
            /// </summary>
            public CheckInObject(int machineCrib, int deviceCrib, string deviceStatus)
            {
                MachineCrib = machineCrib;
                DeviceCrib = deviceCrib;
                DeviceStatus = deviceStatus;
            }

            public int MachineCrib { get; private set; }
            public int DeviceCrib { get; private set; }
            public string DeviceStatus { get; private set; }
            public DateTime? LastSyncDate { get; set; }
            public string MachineData { get; set; }
            public string DeviceComputerName { get; set; }
            public int? BatteryLevel { get; set; }
        }

        /// <summary>
        /// Writes each report into its station's row (made when missing), stamped now.
        /// </summary>
        public static void CheckIn(System.Collections.Generic.List<CheckInObject> statuses)
        {
            // Read once before the loop so every row in one batch gets the same LogTime.
            DateTime now = Csla.WORMapper.Util.DateTimeHelper.Now;
            foreach (CheckInObject o in statuses)
            {
                // Looks the row up by its station number.
                NetStatX stat = GetFirst("StationNumber={0}", "", o.MachineCrib);
                if (stat == null)
                {
                    // A new row gets its key here, since StationNumber is not an identity; an
                    // existing row keeps its key.
                    stat = Create();
                    stat.StationNumber = o.MachineCrib;
                }
                // Every report field overwrites the row, nulls included, e.g. a report with no
                // LastSyncDate clears a stored date. MachineType, NotifyStatus and
                // NotifyStatusDate are left untouched.
                stat.StationOwner = o.DeviceCrib;
                stat.Action = o.DeviceStatus;
                stat.LogTime = now;
                stat.LastSyncDate = o.LastSyncDate;
                stat.MachineData = o.MachineData;
                stat.DeviceComputerName = o.DeviceComputerName;
                stat.BatteryLevel = o.BatteryLevel;
                // Each row is saved separately, so if one save throws, the rows before it are
                // already saved and the ones after it are not written.
                stat.Save();
            }
        }

        #region fields
        /// <summary>
        /// Key of the row: the station's crib number from a report.
        /// </summary>
        private int _stationNumber;
        private int? _stationOwner;
        private byte? _machineType;
        private DateTime? _logTime;
        private string _action;
        private DateTime? _lastSyncDate;
        private string _machineData;
        private string _deviceComputerName;
        private int? _batteryLevel;
        /// <summary>
        /// NotifyStatus and NotifyStatusDate are never written by CheckIn; they keep whatever the
        /// row already holds.
        /// </summary>
        private byte? _notifyStatus;
        private DateTime? _notifyStatusDate;
        #endregion

        #region Public Properties
        /// <summary>
        /// Primary key but not identity (second argument false), so the caller must set it before
        /// the first save.
        /// </summary>
        [DataObjectField(true, false)]
        public int StationNumber
        {
            get { return _stationNumber; }
            set
            {
                if (!(_stationNumber == value))
                {
                    OnPropertyChanging("StationNumber", _stationNumber, "_stationNumber");
                    _stationNumber = value;
                    OnPropertyChanged("StationNumber");
                }
            }
        }

        public int? StationOwner
        {
            get { return _stationOwner; }
            set
            {
                // Object.Equals compares the nullable values by value; null over null raises
                // nothing.
                if (!(System.Object.Equals(_stationOwner, value)))
                {
                    OnPropertyChanging("StationOwner", _stationOwner, "_stationOwner");
                    _stationOwner = value;
                    OnPropertyChanged("StationOwner");
                }
            }
        }

        public byte? MachineType
        {
            get { return _machineType; }
            set
            {
                if (!(System.Object.Equals(_machineType, value)))
                {
                    OnPropertyChanging("MachineType", _machineType, "_machineType");
                    _machineType = value;
                    OnPropertyChanged("MachineType");
                }
            }
        }

        public DateTime? LogTime
        {
            get { return _logTime; }
            set
            {
                if (!(System.Object.Equals(_logTime, value)))
                {
                    OnPropertyChanging("LogTime", _logTime, "_logTime");
                    _logTime = value;
                    OnPropertyChanged("LogTime");
                }
            }
        }

        public string Action
        {
            get { return _action; }
            set
            {
                if (!(System.Object.Equals(_action, value)))
                {
                    OnPropertyChanging("Action", _action, "_action");
                    _action = value;
                    OnPropertyChanged("Action");
                }
            }
        }

        public DateTime? LastSyncDate
        {
            get { return _lastSyncDate; }
            set
            {
                if (!(System.Object.Equals(_lastSyncDate, value)))
                {
                    OnPropertyChanging("LastSyncDate", _lastSyncDate, "_lastSyncDate");
                    _lastSyncDate = value;
                    OnPropertyChanged("LastSyncDate");
                }
            }
        }

        public string MachineData
        {
            get { return _machineData; }
            set
            {
                if (!(System.Object.Equals(_machineData, value)))
                {
                    OnPropertyChanging("MachineData", _machineData, "_machineData");
                    _machineData = value;
                    OnPropertyChanged("MachineData");
                }
            }
        }

        public string DeviceComputerName
        {
            get { return _deviceComputerName; }
            set
            {
                if (!(System.Object.Equals(_deviceComputerName, value)))
                {
                    OnPropertyChanging("DeviceComputerName", _deviceComputerName, "_deviceComputerName");
                    _deviceComputerName = value;
                    OnPropertyChanged("DeviceComputerName");
                }
            }
        }

        public int? BatteryLevel
        {
            get { return _batteryLevel; }
            set
            {
                if (!(System.Object.Equals(_batteryLevel, value)))
                {
                    OnPropertyChanging("BatteryLevel", _batteryLevel, "_batteryLevel");
                    _batteryLevel = value;
                    OnPropertyChanged("BatteryLevel");
                }
            }
        }

        public byte? NotifyStatus
        {
            get { return _notifyStatus; }
            set
            {
                if (!(System.Object.Equals(_notifyStatus, value)))
                {
                    OnPropertyChanging("NotifyStatus", _notifyStatus, "_notifyStatus");
                    _notifyStatus = value;
                    OnPropertyChanged("NotifyStatus");
                }
            }
        }

        public DateTime? NotifyStatusDate
        {
            get { return _notifyStatusDate; }
            set
            {
                if (!(System.Object.Equals(_notifyStatusDate, value)))
                {
                    OnPropertyChanging("NotifyStatusDate", _notifyStatusDate, "_notifyStatusDate");
                    _notifyStatusDate = value;
                    OnPropertyChanged("NotifyStatusDate");
                }
            }
        }

        #endregion

        protected NetStatX() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _stationNumber;
        }

        protected override string GetPrimaryKeyMember()
        {
            // Field name matching a case of the indexer.
            return "_stationNumber";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_stationNumber": return _stationNumber;
                    case "_stationOwner": return _stationOwner;
                    case "_machineType": return _machineType;
                    case "_logTime": return _logTime;
                    case "_action": return _action;
                    case "_lastSyncDate": return _lastSyncDate;
                    case "_machineData": return _machineData;
                    case "_deviceComputerName": return _deviceComputerName;
                    case "_batteryLevel": return _batteryLevel;
                    case "_notifyStatus": return _notifyStatus;
                    case "_notifyStatusDate": return _notifyStatusDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null read while loading keeps the field's current value.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // Unboxing casts need the boxed value to be exactly the field's type; e.g. a
                    // boxed short for _machineType throws InvalidCastException, while null is
                    // accepted by the nullable cases.
                    case "_stationNumber": _stationNumber = (int)value; break;
                    case "_stationOwner": _stationOwner = (int?)value; break;
                    case "_machineType": _machineType = (byte?)value; break;
                    case "_logTime": _logTime = (DateTime?)value; break;
                    case "_action": _action = (string)value; break;
                    case "_lastSyncDate": _lastSyncDate = (DateTime?)value; break;
                    case "_machineData": _machineData = (string)value; break;
                    case "_deviceComputerName": _deviceComputerName = (string)value; break;
                    case "_batteryLevel": _batteryLevel = (int?)value; break;
                    case "_notifyStatus": _notifyStatus = (byte?)value; break;
                    case "_notifyStatusDate": _notifyStatusDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(NetStatX other)
        {
            // Orders stations by station number alone.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_stationNumber, other._stationNumber);
        }
    }
}
