using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A keyword of an item class of the common numbering system.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ClassKeyword : PersistBase<ClassKeyword>, Wilson.ORMapper.IObjectHelper, IComparable<ClassKeyword>
    {
        #region fields
        private int _classKeywordNo;
        private int? _classNo;
        private int? _keywordNo;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ClassKeywordNo
        {
            get { return _classKeywordNo; }
            set
            {
                if (!(_classKeywordNo == value))
                {
                    OnPropertyChanging("ClassKeywordNo", _classKeywordNo, "_classKeywordNo");
                    _classKeywordNo = value;
                    OnPropertyChanged("ClassKeywordNo");
                }
            }
        }

        public int? ClassNo
        {
            get { return _classNo; }
            set
            {
                if (!(System.Object.Equals(_classNo, value)))
                {
                    OnPropertyChanging("ClassNo", _classNo, "_classNo");
                    _classNo = value;
                    OnPropertyChanged("ClassNo");
                }
            }
        }

        public int? KeywordNo
        {
            get { return _keywordNo; }
            set
            {
                if (!(System.Object.Equals(_keywordNo, value)))
                {
                    OnPropertyChanging("KeywordNo", _keywordNo, "_keywordNo");
                    _keywordNo = value;
                    OnPropertyChanged("KeywordNo");
                }
            }
        }

        #endregion

        protected ClassKeyword() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _classKeywordNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_classKeywordNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_classKeywordNo": return _classKeywordNo;
                    case "_classNo": return _classNo;
                    case "_keywordNo": return _keywordNo;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_classKeywordNo": _classKeywordNo = (int)value; break;
                    case "_classNo": _classNo = (int?)value; break;
                    case "_keywordNo": _keywordNo = (int?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(ClassKeyword other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_classKeywordNo, other._classKeywordNo);
        }
    }
}
