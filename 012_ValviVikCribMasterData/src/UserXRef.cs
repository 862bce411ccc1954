/*
 * Holds one cross-reference row that links a FromID/FromIDType pair to a ToID/ToIDType pair, keyed
 * by the integer UserXRefNo. The public setters raise change notifications around each real
 * change. The mapper reads and writes the backing fields directly through a string-keyed indexer,
 * which skips those notifications. Validation rules on all four link columns run a database count
 * that rejects a duplicate combination. Sorting compares only the key number.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Wilson.ORMapper;
using Csla;
using Csla.WORMapper;
using Csla.Validation;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Properties;
using ValviVik.CribMaster.Data.Util;


namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [DataObject(true)]
    public class UserXRef
        : PersistBase<UserXRef>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<UserXRef>
    {
        private int _userXRefNo;
        private string _fromID;
        private byte? _fromIDType;
        private string _toID;
        private byte? _toIDType;

        #region Business/Validation Rules

        /// <summary>
        /// Only a rule whose foreign column is ToID reaches the base. Rules for every other column,
        /// FromID included, are ignored, so no foreign key is set from them.
        /// </summary>
        protected override void SetForeignKey(ReferentialIntegrityRule rule, object key)
        {
            if (rule.ForeignColumnName.Equals("ToID"))
                base.SetForeignKey(rule, key);
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The same rule is registered under each of the four columns. Editing any one of them
            // re-checks the whole combination, and the error is reported against the property that
            // was edited.
            ValidationRules.AddRule<UserXRef>(UniqueRecord, "ToID");
            ValidationRules.AddRule<UserXRef>(UniqueRecord, "FromID");
            ValidationRules.AddRule<UserXRef>(UniqueRecord, "ToIDType");
            ValidationRules.AddRule<UserXRef>(UniqueRecord, "FromIDType");
        }

        protected static bool UniqueRecord(UserXRef target, RuleArgs e)
        {
            // The duplicate check runs only when both IDs are non-empty and both types have
            // values. If any of the four is missing, the rule passes, so a row with a null type is
            // never flagged as a duplicate here.
            if(!string.IsNullOrEmpty(target.ToID) && !string.IsNullOrEmpty(target.FromID))
            {
                if (target.ToIDType.HasValue)
                {
                    if (target.FromIDType.HasValue)
                    {
                        // The count query excludes this row's own UserXRefNo, so a saved record
                        // that is re-validated unchanged does not match itself.
                        if (Count("TOID={0} AND FROMID={1} AND TOIDTYPE={2} AND FROMIDTYPE={3} AND USERXREFNO<>{4}",
                                        target.ToID, target.FromID, target.ToIDType, target.FromIDType, target.UserXRefNo) > 0)
                        {
                            // The message names the table, the column pairs, the two IDs joined by
                            // a comma and the two types joined the same way. For example, FromID
                            // "A", ToID "B", FromIDType 1 and ToIDType 2 give "A, B" and "1, 2".
                            e.Description = string.Format(Resource.IDS_RECORDOFTYPE_0_WITH_1_KEYVALUE_2_3_ALREADYEXISTSVALUEMUSTBEUNIQUE,
                                                          "USERXREF", "FROMID, TOID; FROMIDTYPE, TOIDTYPE", string.Format("{0}, {1}", target.FromID, target.ToID), string.Format("{0}, {1}", target.FromIDType, target.ToIDType));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region Authorization

        #endregion

        #region Properties
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public int UserXRefNo
        {
            get { return _userXRefNo; }
            // Only code in this assembly can assign the key. Assigning the value it already has
            // raises no events.
            internal set
            {
                if (_userXRefNo != value)
                {
                    OnPropertyChanging("UserXRefNo", _userXRefNo, "_userXRefNo");
                    _userXRefNo = value;
                    OnPropertyChanged("UserXRefNo");
                }
            }
        }

        public string FromID
        {
            get { return _fromID; }
            set
            {
                // The inequality guard skips both notifications when the value is unchanged.
                // OnPropertyChanging gets the old value and the backing field name before the
                // field is overwritten.
                if (_fromID != value)
                {
                    OnPropertyChanging("FromID", _fromID, "_fromID");
                    _fromID = value;
                    OnPropertyChanged("FromID");
                }
            }
        }

        public byte? FromIDType
        {
            get { return _fromIDType; }
            set
            {
                // With nullable bytes, null against 0 counts as a change, while null against null
                // does not.
                if (_fromIDType != value)
                {
                    OnPropertyChanging("FromIDType", _fromIDType, "_fromIDType");
                    _fromIDType = value;
                    OnPropertyChanged("FromIDType");
                }
            }

        }

        public string ToID
        {
            get { return _toID; }
            set
            {
                if (_toID != value)
                {
                    OnPropertyChanging("ToID", _toID, "_toID");
                    _toID = value;
                    OnPropertyChanged("ToID");
                }
            }
        }

        public byte? ToIDType
        {
            get { return _toIDType; }
            set
            {
                if (_toIDType != value)
                {
                    OnPropertyChanging("ToIDType", _toIDType, "_toIDType");
                    _toIDType = value;
                    OnPropertyChanged("ToIDType");
                }
            }
        }

        #endregion

        #region Persistence

        protected UserXRef()
        { /* Require use of factory methods */}

        public UserXRef(bool startTracking)
            : base(startTracking) { }

        /// <summary>
        /// Returns a reference to the primary key value of this object.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            // The int is boxed, so callers get a copy of the current key, not a live reference to
            // the field.
            return this._userXRefNo;
        }

        /// <summary>
        /// Returns the name of the primary key member of this object.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            // This name matches the "_userXRefNo" case label in the IObjectHelper indexer, because
            // both refer to the backing field by its name.
            return "_userXRefNo";
        }


        #region PersistBase

        #region ORMapper

        /// <summary>
        /// Keys here are backing field names, not property names. Any other name is passed to
        /// IObjectHelperUnknownGet or IObjectHelperUnknownSet.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_userXRefNo":
                        return _userXRefNo;
                    case "_fromID":
                        return _fromID;
                    case "_fromIDType":
                        return _fromIDType;
                    case "_toID":
                        return _toID;
                    case "_toIDType":
                        return _toIDType;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // loading an optional column 'value' may be null
                if (value == null && IsLoading)
                    return;
                // A null that gets past the loading check makes the (int) cast for _userXRefNo
                // throw. The string and byte? cases accept null.
                switch (memberName)
                {
                    case "_userXRefNo":
                        this._userXRefNo = (int)value;
                        break;
                    case "_fromID":
                        this._fromID = (string)value;
                        break;
                    case "_fromIDType":
                        // Unboxing needs a boxed byte. A value boxed as another numeric type, such
                        // as int, throws InvalidCastException instead of converting.
                        this._fromIDType = (byte?)value;
                        break;
                    case "_toID":
                        this._toID = (string)value;
                        break;
                    case "_toIDType":
                        this._toIDType = (byte?)value;
                        break;
                    default:
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }

        #endregion

        #endregion
        #region ISortable Members

        /// <summary>
        /// Ordering uses UserXRefNo alone, so two rows with the same number compare equal whatever
        /// their IDs. For example, 5 against 3 gives 1, and 3 against 5 gives -1. A null other
        /// throws on the field access.
        /// </summary>
        public int CompareTo(UserXRef other)
        {
            int result;
            if (_userXRefNo == other._userXRefNo)
                result = 0;
            else if (_userXRefNo > other._userXRefNo)
                result = 1;
            else
                result = -1;
            return result;
        }

        #endregion

        #endregion
    }
}
