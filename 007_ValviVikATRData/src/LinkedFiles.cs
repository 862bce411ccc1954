using System;

using Csla;
using Csla.WORMapper;

using Wilson.ORMapper;

namespace ValviVik.ATR.Data {
    /// <summary>
    /// This is the Wilson ORMapper Implementation of the LinkedFiles Object, based on Csla.
    /// This class's database table is called LINKED_FILES.
    /// This class's key properties are Id.
    /// </summary>
    [Csla.WORMapper.ForceLocal]
    [Serializable(), System.ComponentModel.DataObject(true)]
    public class LinkedFiles : PersistBase<LinkedFiles>, IObjectHelper, IComparable<LinkedFiles> {
    
        #region class attributes
        
        private int _id;
        
        private string _keyName;
        
        private string _fileName;
        
        private Nullable<int> _tableType;
        #endregion //class attributes
        
        #region properties
        [System.ComponentModel.DataObjectField(true, false)] // Primary key
        [System.ComponentModel.ReadOnly(true)]
        public int Id {
            get { return _id; }
            set {
                if (_id != value) {
                    OnPropertyChanging("Id", _id, "_id");
                    _id = value;
                    OnPropertyChanged("Id");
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
        
        public string FileName {
            get { return _fileName; }
            set {
                if (_fileName != value) {
                    OnPropertyChanging("FileName", _fileName, "_fileName");
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }
        
        public Nullable<int> TableType {
            get { return _tableType; }
            set {
                if (_tableType != value) {
                    OnPropertyChanging("TableType", _tableType, "_tableType");
                    _tableType = value;
                    OnPropertyChanged("TableType");
                }
            }
        }
        #endregion //properties
        
        #region constructors
        protected LinkedFiles() { /* require use of factory method */ }
        #endregion // constructors
        
        #region primary key methods
        public override object GetPrimaryKeyValue() {
            return _id;
        }
        
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #endregion //primary key methods
        
        #region IObjectHelper Members
        
        object IObjectHelper.this[string memberName] {
            get {
                switch (memberName) {
                    case "_id":
                        return _id;
                    case "_keyName":
                        return _keyName;
                    case "_fileName":
                        return _fileName;
                    case "_tableType":
                        return _tableType;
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
                    case "_id":
                        _id = (int)value;
                        break;
                    case "_keyName":
                        _keyName = (string)value;
                        break;
                    case "_fileName":
                        _fileName = (string)value;
                        break;
                    case "_tableType":
                        _tableType = (Nullable<int>)value;
                        break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        
        #endregion 
        
        #region IComparable Members
        public int CompareTo(LinkedFiles other) {
            int compareValue;
            if (_id == other._id) { compareValue = 0; }
            else if (_id > other._id) { compareValue = 1; }
            else { compareValue = -1; }
            return compareValue;
        }
        #endregion
        
    }
}
