/*
 * Holds one meter reading of an asset as a mapped object of six fields, each behind a property
 * whose setter notifies through OnPropertyChanging and OnPropertyChanged only when the value
 * differs. The IObjectHelper indexer gives access by field name for the mapper without
 * notifications, and _runUnitsHistoryNo is the key that GetPrimaryKeyValue returns,
 * GetPrimaryKeyMember names and CompareTo compares.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A meter reading of an asset.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class RunUnitsHistory : PersistBase<RunUnitsHistory>, Wilson.ORMapper.IObjectHelper, IComparable<RunUnitsHistory>
    {
        #region fields
        private int _runUnitsHistoryNo;
        private int? _assetNo;
        private int? _runUnits;
        private int? _meterRunUnits;
        private DateTime? _runUnitsDate;
        private string _runUnitsEmployeeID;
        #endregion

        #region Public Properties
        /// <summary>
        /// Primary key and identity for data-binding tools; the same field backs the key methods
        /// further down.
        /// </summary>
        [DataObjectField(true, true)]
        public int RunUnitsHistoryNo
        {
            get { return _runUnitsHistoryNo; }
            set
            {
                if (!(_runUnitsHistoryNo == value))
                {
                    OnPropertyChanging("RunUnitsHistoryNo", _runUnitsHistoryNo, "_runUnitsHistoryNo");
                    _runUnitsHistoryNo = value;
                    OnPropertyChanged("RunUnitsHistoryNo");
                }
            }
        }

        public int? AssetNo
        {
            get { return _assetNo; }
            set
            {
                // Object.Equals compares the boxed values: null to 5 is a change, while 5 to 5 is
                // not.
                if (!(System.Object.Equals(_assetNo, value)))
                {
                    OnPropertyChanging("AssetNo", _assetNo, "_assetNo");
                    _assetNo = value;
                    OnPropertyChanged("AssetNo");
                }
            }
        }

        public int? RunUnits
        {
            get { return _runUnits; }
            set
            {
                // RunUnits and MeterRunUnits are separate fields with their own notifications;
                // setting one never touches the other.
                if (!(System.Object.Equals(_runUnits, value)))
                {
                    OnPropertyChanging("RunUnits", _runUnits, "_runUnits");
                    _runUnits = value;
                    OnPropertyChanged("RunUnits");
                }
            }
        }

        public int? MeterRunUnits
        {
            get { return _meterRunUnits; }
            set
            {
                if (!(System.Object.Equals(_meterRunUnits, value)))
                {
                    OnPropertyChanging("MeterRunUnits", _meterRunUnits, "_meterRunUnits");
                    _meterRunUnits = value;
                    OnPropertyChanged("MeterRunUnits");
                }
            }
        }

        public DateTime? RunUnitsDate
        {
            get { return _runUnitsDate; }
            set
            {
                if (!(System.Object.Equals(_runUnitsDate, value)))
                {
                    OnPropertyChanging("RunUnitsDate", _runUnitsDate, "_runUnitsDate");
                    _runUnitsDate = value;
                    OnPropertyChanged("RunUnitsDate");
                }
            }
        }

        public string RunUnitsEmployeeID
        {
            get { return _runUnitsEmployeeID; }
            set
            {
                // Ordinal value comparison, so an employee ID that differs only in case counts as
                // a change.
                if (!(_runUnitsEmployeeID == value))
                {
                    OnPropertyChanging("RunUnitsEmployeeID", _runUnitsEmployeeID, "_runUnitsEmployeeID");
                    _runUnitsEmployeeID = value;
                    OnPropertyChanged("RunUnitsEmployeeID");
                }
            }
        }

        #endregion

        /// <summary>
        /// All fields start at their defaults: the key at 0 and every other field null.
        /// </summary>
        protected RunUnitsHistory() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _runUnitsHistoryNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_runUnitsHistoryNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Field names, not property names, select the member: "_runUnits" returns the
                // field, while "RunUnits" throws.
                switch (memberName)
                {
                    case "_runUnitsHistoryNo": return _runUnitsHistoryNo;
                    case "_assetNo": return _assetNo;
                    case "_runUnits": return _runUnits;
                    case "_meterRunUnits": return _meterRunUnits;
                    case "_runUnitsDate": return _runUnitsDate;
                    case "_runUnitsEmployeeID": return _runUnitsEmployeeID;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null arriving while loading is dropped and the field keeps its default;
                // outside loading, null reaches the casts below.
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    // The (int) cast needs a boxed int, while the nullable casts also accept null;
                    // none of these writes raises change notifications.
                    case "_runUnitsHistoryNo": _runUnitsHistoryNo = (int)value; break;
                    case "_assetNo": _assetNo = (int?)value; break;
                    case "_runUnits": _runUnits = (int?)value; break;
                    case "_meterRunUnits": _meterRunUnits = (int?)value; break;
                    case "_runUnitsDate": _runUnitsDate = (DateTime?)value; break;
                    case "_runUnitsEmployeeID": _runUnitsEmployeeID = (string)value; break;
                    // Keep these cases in step with the getter and the fields, since an unknown
                    // name throws.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(RunUnitsHistory other)
        {
            // Ascending by key, e.g. 40 against 40 gives 0 and 41 against 40 a positive value;
            // other must not be null.
            return System.Collections.Generic.Comparer<int>.Default.Compare(_runUnitsHistoryNo, other._runUnitsHistoryNo);
        }
    }
}
