/*
 * Defines local data objects that mirror CribMaster.Data records: tool bag detail lines,
 * transaction reasons and six user types of identical shape. Each class exposes its backing fields
 * to the Wilson ORMapper through a string-keyed indexer, so the mapper reads and writes by field
 * name without running property setters, while the public setters raise change events only when a
 * value differs. ToolBagDetail and TransReason have factories that copy a CribMaster record;
 * ToolBagDetail.MatchRecord finds the local row by key, creates or refreshes it, and saves it when
 * valid. Setting ToolBagDetail.ItemNumber fills its read-only description fields from Inventry.
 * CompareTo orders every type by its primary key.
 */
using System;
using ValviVik.CribMaster.Data;
using Csla.WORMapper;
using Csla;
using Csla.Core;
using System.ComponentModel;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.ATR.Data
{
    #region ToolBagDetail

    /// <summary>
    /// ToolBagDetail Child Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class ToolBagDetail : PersistBase<ToolBagDetail>, Wilson.ORMapper.IObjectHelper, IComparable<ToolBagDetail>
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }


        /// <summary>
        /// en:Create a new object Factory Method
        /// </summary>
        public static ToolBagDetail Create(int ToolBagNo)
        {
            // Only the parent bag number is set here and the key field is left untouched; because
            // ToolBagNo's setter is internal, code outside this assembly cannot move the detail to
            // another bag afterwards.
            ToolBagDetail obj = WORMapperBusinessBase<ToolBagDetail>.Create();
            obj.ToolBagNo = ToolBagNo;
            return obj;
        }
        protected override void DataPortal_Create()
        {
            // Base initialisation runs first, then Quantity defaults to 1 through its setter, so
            // the default is applied on top of whatever the base sets and raises the usual change
            // events.
            base.DataPortal_Create();
            this.Quantity = 1;
        }

        /// <summary>
        /// MatchInfo
        /// </summary>
        public static ToolBagDetail Create(CribMaster.Data.ToolBagDetail src)
        {

            // Builds a new local object and sets its bag number, then MatchInfo copies the
            // remaining fields including ToolBagDetailNo, so the result carries the CribMaster
            // row's key; ToolBagNo is assigned again there, but the setter ignores the unchanged
            // value.
            ToolBagDetail target = WORMapperBusinessBase<ToolBagDetail>.Create();
            target.ToolBagNo = src.ToolBagNo;
            MatchInfo(target, src);
            return target;
        }

        /// <summary>
        /// MatchInfo
        /// </summary>
        public static void MatchInfo(ToolBagDetail src, CribMaster.Data.ToolBagDetail target)
        {

            // Values flow from target, the CribMaster record, into src, the local object; the key
            // is copied as well, so the local object takes the CribMaster row's identity rather
            // than keeping its own.
            src.ToolBagDetailNo = target.ToolBagDetailNo;

            src.ToolBagNo = target.ToolBagNo;

            // Going through the ItemNumber setter means a changed number triggers
            // OnItemNumberChanged, so the description, type and class fields come from Inventry
            // rather than from the source record.
            src.ItemNumber = target.ItemNumber;

            // Quantity is copied as is, so a null in the source replaces any default of 1 set at
            // creation.
            src.Quantity = target.Quantity;
        }

        /// <summary>
        /// MatchRecord
        /// </summary>
        public static ToolBagDetail MatchRecord(CribMaster.Data.ToolBagDetail src)
        {
            // A null from Get means no local row has this key yet, so a new object is built from
            // the source; otherwise the loaded object is refreshed in place.
            ToolBagDetail target = Get(src.ToolBagDetailNo);
            if (target == null)
            {
                target = ToolBagDetail.Create(src);
            }
            else
            {
                MatchInfo(target, src);
            }

            // Save runs only when validation passes, and its result replaces target because CSLA's
            // Save returns the saved instance; an invalid object comes back unsaved but holding
            // the source's values, so callers can check IsValid on the result.
            if (target.IsValid) target = target.Save();

            return target;
        }

        #endregion
        #region Properties
        /// <summary>
        /// Primary key backing field; DataObjectField(true, true) marks it as key and identity for
        /// data-binding designers, and ReadOnly with an internal setter keeps bound editors from
        /// changing it.
        /// </summary>
        private int _toolBagDetailNo;
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        public int ToolBagDetailNo
        {
            get { return _toolBagDetailNo; }
            internal set
            {
                // Events fire only for a real change; OnPropertyChanging gets the old value and
                // the backing field name, the same name the IObjectHelper indexer switches on.
                if (_toolBagDetailNo != value)
                {
                    OnPropertyChanging(nameof(ToolBagDetailNo), _toolBagDetailNo, "_toolBagDetailNo");
                    _toolBagDetailNo = value;
                    OnPropertyChanged(nameof(ToolBagDetailNo));
                }
            }
        }
        /// <summary>
        /// Key of the parent tool bag; it is read-only for bound editors and set inside this
        /// assembly by Create and MatchInfo.
        /// </summary>
        private int _toolBagNo;
        [ReadOnly(true)]
        public int ToolBagNo
        {
            get { return _toolBagNo; }
            internal set
            {
                if (_toolBagNo != value)
                {
                    // Same change guard as the key: the old bag number and the field name go to
                    // OnPropertyChanging before the field is overwritten.
                    OnPropertyChanging(nameof(ToolBagNo), _toolBagNo, "_toolBagNo");
                    _toolBagNo = value;
                    OnPropertyChanged(nameof(ToolBagNo));
                }
            }
        }
        private string _itemNumber;
        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                // string != compares by value, so assigning an equal string neither raises events
                // nor repeats the inventory lookup; null and empty count as different values here.
                if (_itemNumber != value)
                {
                    OnPropertyChanging(nameof(ItemNumber), _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged(nameof(ItemNumber));
                    // The lookup runs after PropertyChanged for ItemNumber, so a handler of that
                    // event still sees the previous item's descriptions.
                    OnItemNumberChanged();
                }
            }
        }
        private short? _quantity;
        public short? Quantity
        {
            get { return _quantity; }
            set
            {
                // Both sides are nullable shorts, so the lifted != treats null as unequal to any
                // number: null to 1 raises events, while 1 to 1 and null to null do not.
                short? old__quantity = _quantity;
                short? new__quantity = value;
                if (old__quantity != new__quantity)
                {
                    // OnPropertyChanging receives the quantity from before the assignment, which
                    // may be null.
                    OnPropertyChanging(nameof(Quantity), _quantity, "_quantity");
                    _quantity = value;
                    OnPropertyChanged(nameof(Quantity));
                }
            }
        }
        /// <summary>
        /// The descriptive fields below have no setters; they are filled by the mapper indexer when
        /// loading, or by OnItemNumberChanged when the item number changes.
        /// </summary>
        private string _description1;
        public string Description1
        {
            get { return _description1; }
        }
        private string _description2;
        public string Description2
        {
            get { return _description2; }
        }

        /// <summary>
        /// Copied from Inventry.Serialized and reset to null, not 0, when the item number is
        /// cleared.
        /// </summary>
        private int? _serialized;
        public int? Serialized
        {
            get { return _serialized; }
        }

        /// <summary>
        /// Item type from Inventry, null when no item number is set.
        /// </summary>
        private short? _itemType;
        public short? ItemType
        {
            get { return _itemType; }
        }

        /// <summary>
        /// Item class from Inventry; cleared to an empty string rather than null, unlike the
        /// numeric fields.
        /// </summary>
        private string _itemClass;
        public string ItemClass
        {
            get { return _itemClass; }
        }

        #endregion
        #region Private Methods
        private void OnItemNumberChanged()
        {
            // Null and empty item numbers are treated alike: text fields become empty strings and
            // numeric fields null, so bound views show blanks.
            if (string.IsNullOrEmpty(ItemNumber))
            {
                _description1 = string.Empty;
                _description2 = string.Empty;
                _serialized = null;
                _itemType = null;
                _itemClass = string.Empty;
            }
            else
            {
                // When Inventry has no such item, nothing is assigned, so the fields keep the
                // values they held for the previous item number.
                Inventry item = Inventry.Get(this.ItemNumber);
                if (item != null)
                {
                    _description1 = item.Description1;
                    _description2 = item.Description2;
                    _serialized = item.Serialized;
                    _itemType = item.ItemType;
                    _itemClass = item.ItemClass;
                }
            }
            // The fields above are written directly, bypassing per-property events, so this single
            // general notification tells bound views to refresh every property; it runs on both
            // branches, even when nothing was found.
            this.OnUnknownPropertyChanged();
        }
        #endregion

        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected ToolBagDetail() { }

        /// <summary>
        /// Passes the tracking flag to the base constructor; the parameterless constructor is
        /// protected, so other code creates instances through this one or the Create factories.
        /// </summary>
        public ToolBagDetail(bool startTracking) : base(startTracking)
        {
        }
        #endregion

        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._toolBagDetailNo;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            // Names the backing field, not the property, matching the keys of the IObjectHelper
            // indexer below.
            return "_toolBagDetailNo";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// The mapper reads and writes members by backing-field name here, so loading and saving
        /// bypass the property setters: no change events fire and no Inventry lookup runs.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_toolBagDetailNo": return this._toolBagDetailNo;
                    case "_toolBagNo": return this._toolBagNo;
                    case "_itemNumber": return this._itemNumber;
                    // The quantity is handed out as a boxed short or as null, which is how the
                    // mapper sees an absent quantity.
                    case "_quantity": return this._quantity;
                    case "_description1": return this._description1;
                    case "_description2": return this._description2;
                    case "_serialized": return this._serialized;
                    case "_itemType": return this._itemType;
                    case "_itemClass": return this._itemClass;
                    // An unlisted name throws, so every member the mapper asks for needs a case
                    // both here and in the setter.
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // Each value must be boxed as exactly the field's type: a boxed long for
                // _toolBagDetailNo fails the (int) cast, and a null outside loading throws when
                // unboxed to int but is stored as is for string and nullable fields.
                switch (memberName)
                {
                    case "_toolBagDetailNo": this._toolBagDetailNo = (int)value; break;
                    case "_toolBagNo": this._toolBagNo = (int)value; break;
                    case "_itemNumber": this._itemNumber = (string)value; break;
                    case "_quantity": this._quantity = (short?)value; break;
                    case "_description1": this._description1 = (string)value; break;
                    case "_description2": this._description2 = (string)value; break;
                    case "_serialized": this._serialized = (int?)value; break;
                    case "_itemType": this._itemType = (short?)value; break;
                    case "_itemClass": this._itemClass = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }

            }
        }
        #endregion

        #region IComparable<ToolBagDetail> Members

        /// <summary>
        /// Orders by ToolBagDetailNo ascending using == and &gt; rather than subtraction, so keys
        /// of opposite sign cannot overflow; objects holding the same key, such as two that still
        /// hold 0, compare equal, and other must not be null.
        /// </summary>
        public int CompareTo(ToolBagDetail other)
        {
            if (this._toolBagDetailNo == other._toolBagDetailNo)
            {
                return 0;
            }
            else if (this._toolBagDetailNo > other._toolBagDetailNo)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
    }
    #endregion


    #region TransReason

    /// <summary>
    /// TransReason Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class TransReason : PersistBase<TransReason>, Wilson.ORMapper.IObjectHelper, IComparable<TransReason>
    {
        #region Business Methods

        /// <summary>
        /// MatchInfo
        /// </summary>
        public static TransReason Create(CribMaster.Data.TransReason src)
        {

            // Copies code and description from a CribMaster transaction reason; the code is the
            // primary key, so the new object takes the source's identity, and nothing is saved
            // here.
            TransReason target = WORMapperBusinessBase<TransReason>.Create();
            target.TransReasonCode = src.TransReasonCode;
            target.TransReasonDescription = src.TransReasonDescription;
            return target;
        }
        /// <summary>
        /// MatchInfo
        /// </summary>
        public static TransReason Create(CribMaster.Data.StatusReasonCode src)
        {

            // Maps a CribMaster status reason code onto the same type, so status and transaction
            // reasons share one key space; a status code equal to a transaction code yields the
            // same key.
            TransReason target = WORMapperBusinessBase<TransReason>.Create();
            target.TransReasonCode = src.StatusReasonCodeMember;
            target.TransReasonDescription = src.StatusReasonDescription;
            return target;
        }

        #endregion
        #region Properties
        /// <summary>
        /// DataObjectField(true, false) marks the code as key but not identity, as it is copied
        /// from the source rather than generated.
        /// </summary>
        private string _transReasonCode;
        [DataObjectField(true, false)]
        public string TransReasonCode
        {
            get { return _transReasonCode; }
            set
            {
                // Equal strings raise no events; this key is publicly settable, unlike
                // ToolBagDetailNo.
                if (_transReasonCode != value)
                {
                    OnPropertyChanging(nameof(TransReasonCode), _transReasonCode, "_transReasonCode");
                    _transReasonCode = value;
                    OnPropertyChanged(nameof(TransReasonCode));
                }
            }
        }
        private string _transReasonDescription;
        public string TransReasonDescription
        {
            get { return _transReasonDescription; }
            set
            {
                if (_transReasonDescription != value)
                {
                    // Descriptions are free text; an equal string raises nothing, and a null
                    // replaces any previous text.
                    OnPropertyChanging(nameof(TransReasonDescription), _transReasonDescription, "_transReasonDescription");
                    _transReasonDescription = value;
                    OnPropertyChanged(nameof(TransReasonDescription));
                }
            }
        }
        #endregion

        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected TransReason() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            // The string code is the key, so a reason whose code was never set returns null.
            return this._transReasonCode;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            return "_transReasonCode";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Unknown member names throw here, unlike the user types below, which pass them to a base
        /// handler.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    // The getter returns the raw fields, so a reason never assigned yields null
                    // for both.
                    case "_transReasonCode": return this._transReasonCode;
                    case "_transReasonDescription": return this._transReasonDescription;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // Both fields are strings, so any string value, or a null outside loading, is
                // stored without a failing cast.
                switch (memberName)
                {
                    case "_transReasonCode": this._transReasonCode = (string)value; break;
                    case "_transReasonDescription": this._transReasonDescription = (string)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }

            }
        }
        #endregion

        #region IComparable<TransReason> Members

        public int CompareTo(TransReason other)
        {
            // string.Compare is culture-sensitive and ranks null before any string, so null codes
            // sort first; other itself must not be null.
            return string.Compare(this._transReasonCode, other._transReasonCode);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User1 : PersistBase<User1>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User1>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }

        #endregion
        #region Properties
        /// <summary>
        /// Primary key, marked as key but not identity and publicly settable, unlike
        /// ToolBagDetailNo.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                // Events fire only when the string changes by value; OnPropertyChanging is given
                // the backing field name that the indexer below also uses.
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        /// <summary>
        /// Display name; PrimaryDescription returns it.
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        /// <summary>
        /// Local and site identifiers are plain strings with no validation or lookup in this class.
        /// </summary>
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                if (_userLocalID != value)
                {
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        /// <summary>
        /// IPrimaryDescription is satisfied by Name, so a user with no name has a null description.
        /// </summary>
        public string PrimaryDescription
        {
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User1() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            // The key member is _id, matching the indexer's case for Id.
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Names other than the four fields go to the base class's IObjectHelperUnknownGet rather
        /// than throwing, unlike ToolBagDetail and TransReason.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // The null-while-loading check before this switch also applies to names passed on
                // to IObjectHelperUnknownSet, so those never receive a null during loading.
                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User1> Members

        public int CompareTo(User1 other)
        {
            // Orders users by Id with culture-sensitive string.Compare; null ids sort first and
            // other must not be null.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User2 : PersistBase<User2>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User2>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }

        #endregion
        #region Properties
        /// <summary>
        /// User2 has the same members and rules as User1: Id is the primary key, marked key but not
        /// identity.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                // As in every setter in this file, an equal value raises no change events.
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                if (_userLocalID != value)
                {
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        /// <summary>
        /// Returns Name, so renaming a user changes what IPrimaryDescription shows; no separate
        /// change event is raised for PrimaryDescription.
        /// </summary>
        public string PrimaryDescription
        {
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User2() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Member names outside _id, _name, _userLocalID and _userSiteID are delegated to the base
        /// class in both directions.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // The casts to string succeed for any string or null, so only a value of another
                // type makes a mapped write fail.
                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User2> Members

        public int CompareTo(User2 other)
        {
            // Same ordering as User1: ascending by Id, null ids first.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User3 : PersistBase<User3>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User3>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }

        #endregion
        #region Properties
        /// <summary>
        /// Key field for User3; the indexer and GetPrimaryKeyMember both refer to it as _id.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Name changes raise Name events only; PrimaryDescription, which reads Name, gets
                // no event of its own.
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                if (_userLocalID != value)
                {
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        public string PrimaryDescription
        {
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User3() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// The mapper goes through this indexer, so values it loads skip the setters and raise no
        /// change events.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // A null arriving while IsLoading is true is dropped before the switch, leaving
                // the field at its current value.
                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User3> Members

        public int CompareTo(User3 other)
        {
            // string.Compare treats two null ids as equal, so such users compare as 0.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User4 : PersistBase<User4>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User4>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }

        #endregion
        #region Properties
        /// <summary>
        /// User4 keys on Id as well; instances with equal Id values compare equal in CompareTo
        /// below.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                // The local id is stored as given; an empty string and null count as different
                // values and raise events.
                if (_userLocalID != value)
                {
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        public string PrimaryDescription
        {
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User4() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Known names read the backing fields directly; anything else is answered by
        /// IObjectHelperUnknownGet.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // The switch assigns fields directly, so a value written here passes through no
                // setter logic.
                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User4> Members

        public int CompareTo(User4 other)
        {
            // Culture-sensitive ordering by Id; other must be non-null because its field is read
            // directly.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User5 : PersistBase<User5>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User5>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }


        #endregion
        #region Properties
        /// <summary>
        /// User5 repeats the User1 layout: string Id key, Name, local and site ids, and Name as
        /// PrimaryDescription.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                if (_userLocalID != value)
                {
                    // Identifiers are compared with string equality, so a case-only change such as
                    // abc to ABC still counts as different and raises events.
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                // Site id changes are announced by name through OnPropertyChanged, like the other
                // properties.
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        /// <summary>
        /// Read-only view of Name used as the IPrimaryDescription text.
        /// </summary>
        public string PrimaryDescription
        {
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User5() { }
        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// Get side of the mapper bridge; the four known fields are returned as strings or null,
        /// others come from the base.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                // Unknown names are passed with their value to IObjectHelperUnknownSet instead of
                // throwing.
                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User5> Members

        public int CompareTo(User5 other)
        {
            // Sorts by Id; ids differing only in case are ordered by culture rules rather than by
            // character code.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion


    #region User

    /// <summary>
    /// User Object (WORMapper: NO Cascade Delete)
    /// </summary>
    [Serializable]
    [ForceLocal]
    [DataObject]
    public class User6 : PersistBase<User6>, ISupportCustomFields, Wilson.ORMapper.IObjectHelper, IComparable<User6>, CribMaster.Data.Util.IPrimaryDescription, IUserData
    {
        #region Business Methods

        /// <summary>
        /// en:Raise CascadeDelete Event 
        /// </summary>
        /// <param name="transaction"></param>
        public override void DeleteReferences(TransactionContext transaction) { }

        #endregion
        #region Properties
        /// <summary>
        /// User6 uses the same string Id key, which GetPrimaryKeyValue returns and CompareTo sorts
        /// on.
        /// </summary>
        private string _id;
        [DataObjectField(true, false)]
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    OnPropertyChanging(nameof(Id), _id, "_id");
                    _id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
        }
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    OnPropertyChanging(nameof(Name), _name, "_name");
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }
        private string _userLocalID;
        public string UserLocalID
        {
            get { return _userLocalID; }
            set
            {
                if (_userLocalID != value)
                {
                    OnPropertyChanging(nameof(UserLocalID), _userLocalID, "_userLocalID");
                    _userLocalID = value;
                    OnPropertyChanged(nameof(UserLocalID));
                }
            }
        }
        private string _userSiteID;
        public string UserSiteID
        {
            get { return _userSiteID; }
            set
            {
                // Equal site ids are ignored, so reassigning the same value raises no events.
                if (_userSiteID != value)
                {
                    OnPropertyChanging(nameof(UserSiteID), _userSiteID, "_userSiteID");
                    _userSiteID = value;
                    OnPropertyChanged(nameof(UserSiteID));
                }
            }
        }
        public string PrimaryDescription
        {
            // Null when Name is null.
            get { return this.Name; }
        }
        #endregion
        #region Object Factory

        /// <summary>
        /// Only available to derived classes
        /// </summary>
        protected User6() { }

        #endregion
        #region Object Overrides

        // Retrieve the value of the primary key field.
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }

        // Retrieve the name of the primary key field.
        protected override string GetPrimaryKeyMember()
        {
            // Backing field name _id, the same string the indexer's first case matches.
            return "_id";
        }
        #endregion

        #region IObjectHelper Members

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_id": return this._id;
                    case "_name": return this._name;
                    case "_userLocalID": return this._userLocalID;
                    case "_userSiteID": return this._userSiteID;
                    // The default branch lets base-class members be read through the same indexer.
                    default: return base.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // Ignore null database values and use the default property values instead
                if (value == null && IsLoading) { return; }

                switch (memberName)
                {
                    case "_id": this._id = (string)value; break;
                    case "_name": this._name = (string)value; break;
                    case "_userLocalID": this._userLocalID = (string)value; break;
                    case "_userSiteID": this._userSiteID = (string)value; break;
                    // Unknown members are written through the base handler rather than rejected.
                    default: base.IObjectHelperUnknownSet(memberName, value); break;
                }

            }
        }
        #endregion

        #region IComparable<User6> Members

        public int CompareTo(User6 other)
        {
            // Ascending by Id under culture-sensitive comparison; null ids come before all others.
            return string.Compare(this._id, other._id);
        }

        #endregion
    }
    #endregion
}
