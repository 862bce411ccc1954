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
