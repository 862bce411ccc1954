using System;
using System.ComponentModel;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The fields of a batch log that the editor shows apart: the item qualifier ("/B" a bin,
    /// "/I" an item, "/S" a serial ID, then the value) split into CribBin, ItemNumber and
    /// SerialID, the employees and the user fields.
    /// </summary>
    [Serializable]
    public class BatchAssistant : Csla.BusinessBase<BatchAssistant>, IUserTableDataCache
    {
        private string _cribBin;
        private string _itemNumber;
        private string _serialID;
        private string _issuedToID;
        private string _employeeID;
        private string _user1, _user2, _user3, _user4, _user5, _user6;

        private BatchAssistant()
        {
        }

        public static BatchAssistant Create(BatchLog log)
        {
            var result = new BatchAssistant();
            result.BatchItemQualifier = log.BatchItemQualifier;
            result._issuedToID = log.BatchIssuedTo;
            result._employeeID = log.BatchEmployee;
            result._user1 = log.BatchUser1;
            result._user2 = log.BatchUser2;
            result._user3 = log.BatchUser3;
            result._user4 = log.BatchUser4;
            result._user5 = log.BatchUser5;
            result._user6 = log.BatchUser6;
            return result;
        }

        private void Set(ref string field, string value, string name)
        {
            if (field == value)
                return;
            field = value;
            OnPropertyChanged(name);
        }

        /// <summary>The qualifier as the log holds it; setting it fills the one field it names and clears the others.</summary>
        public string BatchItemQualifier
        {
            get
            {
                if (!string.IsNullOrEmpty(_cribBin)) return "/B" + _cribBin;
                if (!string.IsNullOrEmpty(_itemNumber)) return "/I" + _itemNumber;
                if (!string.IsNullOrEmpty(_serialID)) return "/S" + _serialID;
                return string.Empty;
            }
            set
            {
                string kind = value != null && value.Length >= 2 && value[0] == '/' ? value.Substring(0, 2).ToUpperInvariant() : string.Empty;
                string rest = kind.Length == 2 ? value.Substring(2) : null;
                Set(ref _cribBin, kind == "/B" ? rest : null, "CribBin");
                Set(ref _itemNumber, kind == "/I" ? rest : null, "ItemNumber");
                Set(ref _serialID, kind == "/S" ? rest : null, "SerialID");
            }
        }

        public string CribBin { get { return _cribBin; } set { Set(ref _cribBin, value, "CribBin"); } }
        public string ItemNumber { get { return _itemNumber; } set { Set(ref _itemNumber, value, "ItemNumber"); } }
        public string SerialID { get { return _serialID; } set { Set(ref _serialID, value, "SerialID"); } }
        public string IssuedToID { get { return _issuedToID; } set { Set(ref _issuedToID, value, "IssuedToID"); } }
        public string EmployeeID { get { return _employeeID; } set { Set(ref _employeeID, value, "EmployeeID"); } }
        /// <summary>The name of the employee who made the entry.</summary>
        public string EmployeeName
        {
            get { return string.IsNullOrEmpty(_employeeID) ? string.Empty : Csla.WORMapper.WORMapperBusinessBase<EMPLOYEE>.GetField<string>("Name", _employeeID); }
        }

        /// <summary>The name of the employee the entry was issued to.</summary>
        public string IssuedToName
        {
            get { return string.IsNullOrEmpty(_issuedToID) ? string.Empty : Csla.WORMapper.WORMapperBusinessBase<EMPLOYEE>.GetField<string>("Name", _issuedToID); }
        }

        /// <summary>The description of the item the qualifier names: the item, the bin's item or the serial ID's item.</summary>
        public string Description1
        {
            get
            {
                string item = _itemNumber;
                if (string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(_cribBin))
                    item = Csla.WORMapper.WORMapperBusinessBase<STATION>.GetField<string>("Item", _cribBin);
                if (string.IsNullOrEmpty(item) && !string.IsNullOrEmpty(_serialID))
                    item = Csla.WORMapper.WORMapperBusinessBase<ItemSerial>.GetField<string>("ItemNumber", _serialID);
                return string.IsNullOrEmpty(item) ? string.Empty : Csla.WORMapper.WORMapperBusinessBase<INVENTRY>.GetField<string>("Description1", item);
            }
        }

        public string User1 { get { return _user1; } set { Set(ref _user1, value, "User1"); } }
        public string User2 { get { return _user2; } set { Set(ref _user2, value, "User2"); } }
        public string User3 { get { return _user3; } set { Set(ref _user3, value, "User3"); } }
        public string User4 { get { return _user4; } set { Set(ref _user4, value, "User4"); } }
        public string User5 { get { return _user5; } set { Set(ref _user5, value, "User5"); } }
        public string User6 { get { return _user6; } set { Set(ref _user6, value, "User6"); } }

        [NonSerialized]
        private UserTableDataCache _userTableDataCache;

        /// <summary>The user-table rows that User1-User6 name, read on first use.</summary>
        public UserTableDataCache UserTableDataCache
        {
            get
            {
                if (_userTableDataCache == null)
                {
                    _userTableDataCache = new UserTableDataCache();
                    UserTableInfo.LoadUserTableDataCache(this);
                }
                return _userTableDataCache;
            }
        }

        public bool IsCacheLoaded
        {
            get { return _userTableDataCache != null; }
        }
    }
}
