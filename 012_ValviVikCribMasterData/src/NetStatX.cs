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
            Workstation = 0,
        }

        #region fields
        private int _stationNumber;
        private int? _stationOwner;
        private byte? _machineType;
        #endregion

        #region Public Properties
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

        #endregion

        protected NetStatX() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _stationNumber;
        }

        protected override string GetPrimaryKeyMember()
        {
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
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_stationNumber": _stationNumber = (int)value; break;
                    case "_stationOwner": _stationOwner = (int?)value; break;
                    case "_machineType": _machineType = (byte?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(NetStatX other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_stationNumber, other._stationNumber);
        }
    }
}
