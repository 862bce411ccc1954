using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// CheckList persistent class (table CheckList).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class CheckList : PersistBase<CheckList>, Wilson.ORMapper.IObjectHelper, IComparable<CheckList>
    {
        #region fields
        private int _checkListNo;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int CheckListNo
        {
            get { return _checkListNo; }
            set
            {
                if (!(_checkListNo == value))
                {
                    OnPropertyChanging("CheckListNo", _checkListNo, "_checkListNo");
                    _checkListNo = value;
                    OnPropertyChanged("CheckListNo");
                }
            }
        }

        #endregion

        protected CheckList() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _checkListNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_checkListNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_checkListNo": return _checkListNo;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_checkListNo": _checkListNo = (int)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(CheckList other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_checkListNo, other._checkListNo);
        }
    }
}
