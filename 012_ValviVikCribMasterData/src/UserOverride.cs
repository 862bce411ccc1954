/*
 * Holds one override row for a crib or a site: six user-table caption strings and six nullable
 * table-entry flags. It is persisted through PersistBase with the same change-check-notify setters
 * and field-name indexer as the other rows. GetBindableList wraps the row in six
 * UserOverrrideEntry objects, one per table number. Each entry reads the row's fields through the
 * indexer and writes back through the public properties by reflection, so edits raise
 * notifications. ApplyOverrides then copies the non-empty parts of the entries onto a
 * UserTableInfoList, leaving inherited values where an entry has nothing. DeleteNoReferences
 * removes a saved row inside a caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Crib or site overrides of the user-table captions and rules (one row per crib or site).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class UserOverride : PersistBase<UserOverride>, Csla.WORMapper.Util.IDeferredDelete, Wilson.ORMapper.IObjectHelper, IComparable<UserOverride>
    {
        #region DeferredDelete Property
        /// <summary>
        /// Registered once for UserOverride; the value is held in the CSLA property store, not in a
        /// field the mapper sees.
        /// </summary>
        private static Csla.PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new Csla.PropertyInfo<bool>("DeferredDelete"));

        /// <summary>
        /// Set to delete the row when its parent is saved.
        /// </summary>
        public bool DeferredDelete
        {
            get { return GetProperty<bool>(DeferredDeleteProperty); }
            set { SetProperty<bool>(DeferredDeleteProperty, value); }
        }
        #endregion

        #region fields
        private int _userOverrideNo;
        /// <summary>
        /// Nullable crib number. This class does not check whether Crib or SiteID is set, or both.
        /// </summary>
        private int? _crib;
        private string _siteID;
        private string _user1Name;
        /// <summary>
        /// Each _userNTableEntry is bool?. null means no override, which ApplyOverrides skips,
        /// while false is a real override.
        /// </summary>
        private bool? _user1TableEntry;
        private string _user2Name;
        private bool? _user2TableEntry;
        private string _user3Name;
        private bool? _user3TableEntry;
        private string _user4Name;
        private bool? _user4TableEntry;
        private string _user5Name;
        private bool? _user5TableEntry;
        private string _user6Name;
        private bool? _user6TableEntry;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int UserOverrideNo
        {
            get { return _userOverrideNo; }
            set
            {
                if (!(_userOverrideNo == value))
                {
                    OnPropertyChanging("UserOverrideNo", _userOverrideNo, "_userOverrideNo");
                    _userOverrideNo = value;
                    OnPropertyChanged("UserOverrideNo");
                }
            }
        }

        public int? Crib
        {
            get { return _crib; }
            set
            {
                // Object.Equals compares nullable ints: null over null raises nothing, and 3 to
                // null counts as a change.
                if (!(System.Object.Equals(_crib, value)))
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        public string SiteID
        {
            get { return _siteID; }
            set
            {
                if (!(_siteID == value))
                {
                    OnPropertyChanging("SiteID", _siteID, "_siteID");
                    _siteID = value;
                    OnPropertyChanged("SiteID");
                }
            }
        }

        public string User1Name
        {
            get { return _user1Name; }
            set
            {
                // Same pattern for all six names, and the name strings must match what
                // UserOverrrideEntry builds from the table number.
                if (!(_user1Name == value))
                {
                    OnPropertyChanging("User1Name", _user1Name, "_user1Name");
                    _user1Name = value;
                    OnPropertyChanged("User1Name");
                }
            }
        }

        public bool? User1TableEntry
        {
            get { return _user1TableEntry; }
            set
            {
                // false to null, or null to false, counts as a change; null over null does not.
                if (!(System.Object.Equals(_user1TableEntry, value)))
                {
                    OnPropertyChanging("User1TableEntry", _user1TableEntry, "_user1TableEntry");
                    _user1TableEntry = value;
                    OnPropertyChanged("User1TableEntry");
                }
            }
        }

        public string User2Name
        {
            get { return _user2Name; }
            set
            {
                if (!(_user2Name == value))
                {
                    OnPropertyChanging("User2Name", _user2Name, "_user2Name");
                    _user2Name = value;
                    OnPropertyChanged("User2Name");
                }
            }
        }

        public bool? User2TableEntry
        {
            get { return _user2TableEntry; }
            set
            {
                if (!(System.Object.Equals(_user2TableEntry, value)))
                {
                    OnPropertyChanging("User2TableEntry", _user2TableEntry, "_user2TableEntry");
                    _user2TableEntry = value;
                    OnPropertyChanged("User2TableEntry");
                }
            }
        }

        public string User3Name
        {
            get { return _user3Name; }
            set
            {
                if (!(_user3Name == value))
                {
                    OnPropertyChanging("User3Name", _user3Name, "_user3Name");
                    _user3Name = value;
                    OnPropertyChanged("User3Name");
                }
            }
        }

        public bool? User3TableEntry
        {
            get { return _user3TableEntry; }
            set
            {
                if (!(System.Object.Equals(_user3TableEntry, value)))
                {
                    OnPropertyChanging("User3TableEntry", _user3TableEntry, "_user3TableEntry");
                    _user3TableEntry = value;
                    OnPropertyChanged("User3TableEntry");
                }
            }
        }

        public string User4Name
        {
            get { return _user4Name; }
            set
            {
                if (!(_user4Name == value))
                {
                    OnPropertyChanging("User4Name", _user4Name, "_user4Name");
                    _user4Name = value;
                    OnPropertyChanged("User4Name");
                }
            }
        }

        public bool? User4TableEntry
        {
            get { return _user4TableEntry; }
            set
            {
                if (!(System.Object.Equals(_user4TableEntry, value)))
                {
                    OnPropertyChanging("User4TableEntry", _user4TableEntry, "_user4TableEntry");
                    _user4TableEntry = value;
                    OnPropertyChanged("User4TableEntry");
                }
            }
        }

        public string User5Name
        {
            get { return _user5Name; }
            set
            {
                if (!(_user5Name == value))
                {
                    OnPropertyChanging("User5Name", _user5Name, "_user5Name");
                    _user5Name = value;
                    OnPropertyChanged("User5Name");
                }
            }
        }

        public bool? User5TableEntry
        {
            get { return _user5TableEntry; }
            set
            {
                if (!(System.Object.Equals(_user5TableEntry, value)))
                {
                    OnPropertyChanging("User5TableEntry", _user5TableEntry, "_user5TableEntry");
                    _user5TableEntry = value;
                    OnPropertyChanged("User5TableEntry");
                }
            }
        }

        public string User6Name
        {
            get { return _user6Name; }
            set
            {
                if (!(_user6Name == value))
                {
                    OnPropertyChanging("User6Name", _user6Name, "_user6Name");
                    _user6Name = value;
                    OnPropertyChanged("User6Name");
                }
            }
        }

        public bool? User6TableEntry
        {
            get { return _user6TableEntry; }
            set
            {
                if (!(System.Object.Equals(_user6TableEntry, value)))
                {
                    OnPropertyChanging("User6TableEntry", _user6TableEntry, "_user6TableEntry");
                    _user6TableEntry = value;
                    OnPropertyChanged("User6TableEntry");
                }
            }
        }

        #endregion

        protected UserOverride() { /* require use of factory methods */ }

        #region Overrides

        /// <summary>
        /// Deletes the row inside the caller's transaction, without the reference checks (the
        /// crib or site that owns it clears its link in the same save).
        /// </summary>
        public void DeleteNoReferences(TransactionContext transaction)
        {
            // A new row has no database record yet, so nothing is sent. Otherwise the delete runs
            // in the caller's transaction, with this row's key as the filter value.
            if (!IsNew)
                Delete(transaction, "UserOverrideNo = {0}", UserOverrideNo);
        }

        /// <summary>
        /// One user table's override, bound in an editor grid: an empty Name keeps the inherited
        /// caption.
        /// </summary>
        [Serializable]
        public class UserOverrrideEntry
        {
            /// <summary>
            /// The entry keeps no copy of the values. Every read and write goes to this owner row,
            /// so two entries for the same table number see the same data.
            /// </summary>
            private readonly UserOverride _owner;
            /// <summary>
            /// Set to 1 to 6 by GetBindableList; it selects which name and flag fields the entry
            /// reads and writes.
            /// </summary>
            private readonly int _tableNumber;

            internal UserOverrrideEntry(UserOverride owner, int tableNumber)
            {
                _owner = owner;
                _tableNumber = tableNumber;
            }

            public int TableNumber { get { return _tableNumber; } }

            /// <summary>
            /// The settings this entry overrides (global, or the site's for a crib).
            /// </summary>
            public UserTableInfo InheritedUserTableInfo { get; set; }

            public string Name
            {
                // Builds the field name from the table number (table 4 gives "_user4Name") and
                // reads it through the explicit IObjectHelper indexer. A number outside 1 to 6
                // makes the indexer throw.
                get { return (string)((Wilson.ORMapper.IObjectHelper)_owner)["_user" + _tableNumber + "Name"]; }
                // Writes through the public property, for example "User4Name", rather than the
                // field, so the setter's change check and notifications run.
                set { _owner.SetOverride("User" + _tableNumber + "Name", value); }
            }

            public bool? IsTableEntry
            {
                // The indexer returns the field boxed, and the cast to bool? turns a null field
                // into a null result.
                get { return (bool?)((Wilson.ORMapper.IObjectHelper)_owner)["_user" + _tableNumber + "TableEntry"]; }
                set { _owner.SetOverride("User" + _tableNumber + "TableEntry", value); }
            }
        }

        private void SetOverride(string propertyName, object value)
        {
            // Looks up the public property on the runtime type by name. If no property has that
            // name, GetProperty returns null and SetValue throws NullReferenceException. A value
            // of the wrong type, other than string or bool?, makes SetValue throw
            // ArgumentException.
            GetType().GetProperty(propertyName).SetValue(this, value, null);
        }

        public IList<UserOverrrideEntry> GetBindableList()
        {
            // Builds a fresh list on every call. Its entries all point at this row, so an edit
            // through any of them changes this UserOverride.
            List<UserOverrrideEntry> list = new List<UserOverrrideEntry>();
            // Table numbers run 1 to 6, one per name and flag field pair.
            for (int n = 1; n <= 6; n++)
                list.Add(new UserOverrrideEntry(this, n));
            return list;
        }

        /// <summary>
        /// Writes the entries' overrides into the table list (a copy the caller owns).
        /// </summary>
        public static void ApplyOverrides(IList<UserOverrrideEntry> entries, UserTableInfoList list)
        {
            // Entries are applied in order. If two entries carry the same table number, the later
            // one's values win wherever it has them.
            foreach (UserOverrrideEntry entry in entries)
            {
                // Table N maps to list index N-1, so table 1 updates list[0]. The list must hold
                // at least as many items as the highest table number.
                UserTableInfo info = list[entry.TableNumber - 1];
                // A null or empty Name keeps the inherited caption. For example, Name "" with
                // IsTableEntry false changes only IsTableEntry.
                if (!string.IsNullOrEmpty(entry.Name))
                    info.Name = entry.Name;
                // Only a set flag is copied. null keeps the inherited IsTableEntry, while false
                // replaces an inherited true.
                if (entry.IsTableEntry.HasValue)
                    info.IsTableEntry = entry.IsTableEntry.Value;
            }
        }

        #endregion

        /// <summary>
        /// Returns the key boxed; GetPrimaryKeyMember names its field.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _userOverrideNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_userOverrideNo";
        }

        /// <summary>
        /// Besides the mapper, the UserOverrrideEntry getters read through this indexer, so its
        /// field-name cases must cover every _userNName and _userNTableEntry.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_userOverrideNo": return _userOverrideNo;
                    case "_crib": return _crib;
                    case "_siteID": return _siteID;
                    case "_user1Name": return _user1Name;
                    case "_user1TableEntry": return _user1TableEntry;
                    case "_user2Name": return _user2Name;
                    case "_user2TableEntry": return _user2TableEntry;
                    case "_user3Name": return _user3Name;
                    case "_user3TableEntry": return _user3TableEntry;
                    case "_user4Name": return _user4Name;
                    case "_user4TableEntry": return _user4TableEntry;
                    case "_user5Name": return _user5Name;
                    case "_user5TableEntry": return _user5TableEntry;
                    case "_user6Name": return _user6Name;
                    case "_user6TableEntry": return _user6TableEntry;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // A null value while loading is dropped, so nullable flags and names keep their
                // current value (null on a fresh row).
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_userOverrideNo": _userOverrideNo = (int)value; break;
                    case "_crib": _crib = (int?)value; break;
                    case "_siteID": _siteID = (string)value; break;
                    case "_user1Name": _user1Name = (string)value; break;
                    case "_user1TableEntry": _user1TableEntry = (bool?)value; break;
                    case "_user2Name": _user2Name = (string)value; break;
                    case "_user2TableEntry": _user2TableEntry = (bool?)value; break;
                    case "_user3Name": _user3Name = (string)value; break;
                    case "_user3TableEntry": _user3TableEntry = (bool?)value; break;
                    case "_user4Name": _user4Name = (string)value; break;
                    case "_user4TableEntry": _user4TableEntry = (bool?)value; break;
                    case "_user5Name": _user5Name = (string)value; break;
                    case "_user5TableEntry": _user5TableEntry = (bool?)value; break;
                    case "_user6Name": _user6Name = (string)value; break;
                    case "_user6TableEntry": _user6TableEntry = (bool?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Orders overrides by UserOverrideNo only. other must not be null.
        /// </summary>
        public int CompareTo(UserOverride other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_userOverrideNo, other._userOverrideNo);
        }
    }
}
