using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A lot of an item.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class LotNumber : PersistBase<LotNumber>, Wilson.ORMapper.IObjectHelper, IComparable<LotNumber>
    {
        #region fields
        private int _lotNo;
        private string _lotNumberMember;
        private bool _lotInactive;
        private string _lotItemNumber;
        private DateTime? _lotExpirationDate;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int LotNo
        {
            get { return _lotNo; }
            set
            {
                if (!(_lotNo == value))
                {
                    OnPropertyChanging("LotNo", _lotNo, "_lotNo");
                    _lotNo = value;
                    OnPropertyChanged("LotNo");
                }
            }
        }

        public string LotNumberMember
        {
            get { return _lotNumberMember; }
            set
            {
                if (!(_lotNumberMember == value))
                {
                    OnPropertyChanging("LotNumberMember", _lotNumberMember, "_lotNumberMember");
                    _lotNumberMember = value;
                    OnPropertyChanged("LotNumberMember");
                }
            }
        }

        public bool LotInactive
        {
            get { return _lotInactive; }
            set
            {
                if (!(_lotInactive == value))
                {
                    OnPropertyChanging("LotInactive", _lotInactive, "_lotInactive");
                    _lotInactive = value;
                    OnPropertyChanged("LotInactive");
                }
            }
        }

        public string LotItemNumber
        {
            get { return _lotItemNumber; }
            set
            {
                if (!(_lotItemNumber == value))
                {
                    OnPropertyChanging("LotItemNumber", _lotItemNumber, "_lotItemNumber");
                    _lotItemNumber = value;
                    OnPropertyChanged("LotItemNumber");
                }
            }
        }

        public DateTime? LotExpirationDate
        {
            get { return _lotExpirationDate; }
            set
            {
                if (!(System.Object.Equals(_lotExpirationDate, value)))
                {
                    OnPropertyChanging("LotExpirationDate", _lotExpirationDate, "_lotExpirationDate");
                    _lotExpirationDate = value;
                    OnPropertyChanged("LotExpirationDate");
                }
            }
        }

        #endregion

        protected LotNumber() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _lotNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_lotNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_lotNo": return _lotNo;
                    case "_lotNumberMember": return _lotNumberMember;
                    case "_lotInactive": return _lotInactive;
                    case "_lotItemNumber": return _lotItemNumber;
                    case "_lotExpirationDate": return _lotExpirationDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_lotNo": _lotNo = (int)value; break;
                    case "_lotNumberMember": _lotNumberMember = (string)value; break;
                    case "_lotInactive": _lotInactive = (bool)value; break;
                    case "_lotItemNumber": _lotItemNumber = (string)value; break;
                    case "_lotExpirationDate": _lotExpirationDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(LotNumber other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_lotNo, other._lotNo);
        }
    }
}
