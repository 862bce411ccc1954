using System;
using System.Linq;

using Csla;
using Csla.WORMapper;

using Wilson.ORMapper;

using ATR = ValviVik.ATR.Data;
using CribMaster = ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Data {
    /// <summary>
    /// This is the Wilson ORMapper Implementation of the LinkedKeyword Object, based on Csla.
    /// This class's database table is called LINKED_KEYWORD.
    /// This class's key properties are LinkedKeywordNo.
    /// </summary>
    [Csla.WORMapper.ForceLocal]
    [Serializable(), System.ComponentModel.DataObject(true)]
    public class LinkedKeyword : PersistBase<LinkedKeyword>, IObjectHelper, IComparable<LinkedKeyword> {
        /// <summary>
        /// This member translates from/to BusinessBase and the CribMaster object.
        /// </summary>
        /// <param name="src">The original object</param>
        /// <param name="target">The target object</param>
        public static void MatchInfo(LinkedKeyword src, CribMaster.Data.LinkedKeyword target) {
            src.LinkedKeywordNo = target.LinkedKeywordNo;
            src.KeywordNo = target.KeywordNo;
        
            src.KeyName = target.KeyName;
        }

        public static LinkedKeyword Create(CribMaster.Data.LinkedKeyword src) {
            var rtn = Create();
            rtn.LinkedKeywordNo = src.LinkedKeywordNo;
            MatchInfo(rtn, src);
            return rtn;
        }

        private static DependencyPropertyInfo<Keyword, int> KeywordObjectProperty = (DependencyPropertyInfo<Keyword, int>)RegisterProperty<Keyword>(new DependencyPropertyInfo<Keyword, int>("KeywordValue"));
            
        public Keyword KeywordObject {
            get {
                if (_keywordObject == null) {
                    _keywordObject = Csla.WORMapper.WORMapperBusinessBase<Keyword>.Get(KeywordNo);
                }
                return _keywordObject;
            }
        }
        
        /// <summary>
        /// This is a dependent property that depends on the property
        /// KeywordObject.
        /// </summary>
        public string KeywordValue
        {
            get { return KeywordObject != null ? KeywordObject.KeywordValue : string.Empty; }
        }

        #region class attributes
        
        [System.ComponentModel.Browsable(false)]
        private Keyword _keywordObject;
        
        private int _linkedKeywordNo;
        
        private int _keywordNo;
        
        private string _keyName;
        #endregion //class attributes
        
        #region properties
        [System.ComponentModel.DataObjectField(true, false)] // Primary key
        [System.ComponentModel.ReadOnly(true)]
        public int LinkedKeywordNo {
            get { return _linkedKeywordNo; }
            internal set {
                if (_linkedKeywordNo != value) {
                    OnPropertyChanging("LinkedKeywordNo", _linkedKeywordNo, "_linkedKeywordNo");
                    _linkedKeywordNo = value;
                    OnPropertyChanged("LinkedKeywordNo");
                }
            }
        }
        
        public int KeywordNo {
            get { return _keywordNo; }
            set {
                if (_keywordNo != value) {
                    OnPropertyChanging("KeywordNo", _keywordNo, "_keywordNo");
                    _keywordNo = value;
                    OnPropertyChanged("KeywordNo");
                }
            }
        }
        
        public string KeyName {
            get { return _keyName; }
            set {
                if (_keyName != value) {
                    OnPropertyChanging("KeyName", _keyName, "_keyName");
                    _keyName = value;
                    OnPropertyChanged("KeyName");
                }
            }
        }
        #endregion //properties
        
        #region constructors
        protected LinkedKeyword() { /* require use of factory method */ }
        #endregion // constructors
        
        #region primary key methods
        public override object GetPrimaryKeyValue() {
            return _linkedKeywordNo;
        }
        
        protected override string GetPrimaryKeyMember()
        {
            return "_linkedKeywordNo";
        }
        #endregion //primary key methods
        
        #region IObjectHelper Members
        
        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_linkedKeywordNo":
                        return _linkedKeywordNo;
                    case "_keywordNo":
                        return _keywordNo;
                    case "_keyName":
                        return _keyName;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set {
                // for unclear reasons the Fill process can cause a lot of activity on setting if there is no
                // mapping member value and the setting value is null, please note that if not handled the
                // error message that will be produced is usually: 'No item mapping for column_name 
                // Could not find any resource appropriate for the specified culture or the neutral culture'
                if (value == null && this.IsLoading)
                    return;
                switch (memberName) {
                    case "_linkedKeywordNo":
                        _linkedKeywordNo = (int)value;
                        break;
                    case "_keywordNo":
                        _keywordNo = (int)value;
                        break;
                    case "_keyName":
                        _keyName = (string)value;
                        break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        
        #endregion 
        
        #region IComparable Members
        public int CompareTo(LinkedKeyword other) {
            int compareValue;
            if (_linkedKeywordNo == other._linkedKeywordNo) { compareValue = 0; }
            else if (_linkedKeywordNo > other._linkedKeywordNo) { compareValue = 1; }
            else { compareValue = -1; }
            return compareValue;
        }
        #endregion
        
    }
}
