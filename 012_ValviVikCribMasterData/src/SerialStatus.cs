using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A status a serial can be in (table SERIALSTATUS; Status is a GaugeStatuses value).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class SerialStatus : PersistBase<SerialStatus>, INameValueBase<int, string>, Wilson.ORMapper.IObjectHelper, IComparable<SerialStatus>
    {
        // The status code of an available serial.
        public const int Available = (int)GaugeStatuses.Available;

        // Statuses of a serial out of the crib (to a crib, a work order, a daily issue); new
        // values, numbered after the GaugeStatuses values.
        public enum Statuses
        {
            OutByCrib = 29,
            OutByWO = 30,
            OutByDailyIssue = 31,
        }

        #region fields
        private int _status;
        private string _statusDescription;
        #endregion

        public Csla.NameValueListBase<int, string>.NameValuePair ToNameValuePair()
        {
            return new Csla.NameValueListBase<int, string>.NameValuePair(_status, _statusDescription);
        }

        #region Public Properties
        [DataObjectField(true, false)]
        public int Status
        {
            get { return _status; }
            set
            {
                if (!(_status == value))
                {
                    OnPropertyChanging("Status", _status, "_status");
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        public string StatusDescription
        {
            get { return _statusDescription; }
            set
            {
                if (!(_statusDescription == value))
                {
                    OnPropertyChanging("StatusDescription", _statusDescription, "_statusDescription");
                    _statusDescription = value;
                    OnPropertyChanged("StatusDescription");
                }
            }
        }

        #endregion

        protected SerialStatus() { /* require use of factory methods */ }

        /// <summary>
        /// The status of a serial that sits in a bin.
        /// </summary>
        public const GaugeStatuses Assigned = GaugeStatuses.CheckedIn;

        private static Csla.WORMapper.Util.ObjectCache<SerialStatus, int> _serialStatusCache;

        public static Csla.WORMapper.Util.ObjectCache<SerialStatus, int> SerialStatusCache
        {
            get
            {
                if (_serialStatusCache == null)
                    _serialStatusCache = new Csla.WORMapper.Util.ObjectCache<SerialStatus, int>();
                return _serialStatusCache;
            }
        }

        /// <summary>
        /// The reason codes that may be given for this status (the StatusReasonCodeExt rows of
        /// the status).
        /// </summary>
        public System.Collections.Generic.List<StatusReasonCodeExt> StatusReasonCodes
        {
            get
            {
                return new System.Collections.Generic.List<StatusReasonCodeExt>(StatusReasonCodeExt.GetList("SerialStatusNo = {0}", "StatusReasonCode", _status));
            }
        }

        public override object GetPrimaryKeyValue()
        {
            return _status;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_status";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_status": return _status;
                    case "_statusDescription": return _statusDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_status": _status = (int)value; break;
                    case "_statusDescription": _statusDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(SerialStatus other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_status, other._status);
        }
    }
}
