/*
 * Persistent business object for one numbered user-defined table, where T is the concrete table
 * class and U is its item-assignment child type. The table number comes from the last character of
 * T's name, and it selects the table metadata, the linked-file type, the asset type and the
 * transaction column. Item and cross-reference assignments live in child lists, each with a lazily
 * built hashtable that the Add/Remove methods keep in step with its list. Saving generates and
 * records keys and unlinks assets, and after the save changes are pushed to a linked Asset.
 * Validation checks that red flags are not negative and that local IDs are unique within a site or
 * site group, and field values are read and written by member name through the IObjectHelper
 * indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using static Csla.Validation.CommonRules;

using Wilson.ORMapper;

using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data {

    /// <summary>
    /// This is a generated <see cref="UserTable{T,U}"/> business object.
    /// </summary>
    /// <remarks>
    /// This class is an implementation of <see cref="UserTable{T,U}"/>.
    /// </remarks>
    [Serializable()]
    [System.ComponentModel.DataObject]
    public class UserTable<T, U> : PersistBase<T>,
                                   ISupportCustomFields,
                                   IActiveRecord,
                                   IUserTableData,
                                   IPrimaryDescription,
                                   IRedFlagTotals,
                                   ILinkToAsset,
                                   ISiteIDContext,
                                   ILocalID,
                                   ILinkedFiles,
                                   ISimpleTransaction,
                                   Csla.Core.ITrackStatus,
                                   IObjectHelper
        where U : WORMapperBusinessBase<U>, IUserItemData
        where T: UserTable<T, U>
    {
    #region Business Methods

        /// <summary>
        /// Lazily built index from ItemNumber to the U child in UserItemList. Once it is built,
        /// AddAssignedItem and RemoveAssignedItem update it, so it holds only the items currently
        /// treated as assigned.
        /// </summary>
        private System.Collections.Hashtable _itemNumberHashTable;
        /// <summary>
        /// Lazily built index from FromID to the UserXRef in UserXRefList, kept in step by
        /// AddAssignedXRef and RemoveAssignedXRef.
        /// </summary>
        private System.Collections.Hashtable _UserXRefNumberHashTable;
        /// <summary>
        /// Audit history cached on first read of AuditHistory and never reloaded afterwards.
        /// </summary>
        private WORMapperBusinessListBase<TableAuditHistory> _auditHistory;

        /// <summary>
        /// The fields of a user table are named after their properties ("Name" is kept in _name).
        /// </summary>
        protected void OnPropertyChanging(string propertyName, object oldValue)
        {
            // Derives the backing field name by lowering the first character and adding an
            // underscore, e.g. "MonthToDate" becomes "_monthToDate" and "UserSiteID" becomes
            // "_userSiteID". An empty name throws, because propertyName[0] is indexed.
            OnPropertyChanging(propertyName, oldValue, "_" + char.ToLowerInvariant(propertyName[0]) + propertyName.Substring(1));
        }

        #region Local Data

        /// <summary>
        /// Backing fields. Their names must equal the "_" plus camelCase form built by
        /// OnPropertyChanging and the string keys of the IObjectHelper indexer, because both look
        /// fields up by name.
        /// </summary>
        protected string _name;
        protected string _comments;
        protected decimal? _monthToDate;
        protected decimal? _yearToDate;
        protected decimal? _weekToDate;
        protected decimal? _monthlyRedFlag;
        protected decimal? _yearlyRedFlag;
        protected decimal? _weeklyRedFlag;
        protected decimal? _lastYear;
        protected short? _excludeUnrestricted;
        protected string _id;
        protected int? _assetNo;
        protected bool? _userInactive;
        protected int? _dynamicFilterOption;
        private string _userSiteID;
        private string _userLocalID;
        #endregion

        #region Factory Methods

        /// <summary>
        /// Initializes a new <see cref="UserTable{T,U}"/> object with default values.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // The base defaults are applied first, then UserInactive is set to false, so a new
            // record counts as active for IActiveRecord.
            base.DataPortal_Create();

            UserInactive = false;
        }
        
        protected override bool GenerateKey()
        {
            // Takes the next key for this concrete table type and stores it under the same member
            // name that GetPrimaryKeyMember returns. Returning true reports that a key was
            // produced.
            _id = KeyGenerator.GetNextKey<T>();

            CacheValue("_id", _id);
            
            return true;
        }
        
        protected override void OnSave ( TransactionContext transaction )
        {
            // The base save runs first, and the key bookkeeping and the asset unlink follow within
            // the same transaction.
            base.OnSave ( transaction );

            // For a new record whose _id changed, the saved id is handed back to KeyGenerator for
            // T.
            if ( IsNew && IsDirtyField("_id") )
            {
                KeyGenerator.SetNextKey<T>(_id);
            }

            LinkToAssetHelper.UnlinkAsset(transaction, this);
        }

        public static int GetTableNumber()
        {
            // Only the final character of T's name is read. A type named "UserTable3" gives 3, and
            // a name that does not end in a digit makes Convert.ToInt32 throw FormatException.
            string name = typeof(T).Name;

            return Convert.ToInt32(name.Substring(name.Length - 1));
        }

        public UserTableInfo GetUserTableInfo()
        {
            // GlobalList is zero-based, so table 1 reads index 0 and table 3 reads index 2.
            return UserTableInfoList.GlobalList[GetTableNumber() - 1];
        }

        public static int GetLinkedFilesType()
        {
            // Table 1 maps to 4 and table 3 maps to 6. LinkedTableType uses the same formula.
            return 4 + GetTableNumber() - 1;
        }

        private Hashtable GetItemHashTable()
        {
            if (_itemNumberHashTable == null)
            {
                // The capacity is preset to the list size. Hashtable.Add throws on a duplicate or
                // null ItemNumber, so UserItemList must not hold two items with the same number.
                _itemNumberHashTable = new Hashtable(UserItemList.Count);

                foreach (U userItem in UserItemList)
                {
                    _itemNumberHashTable.Add(userItem.ItemNumber, userItem);
                }
            }
            return _itemNumberHashTable;
        }

        public bool IsAssignedItem(string itemNumber)
        {
            // Membership is checked against the index, so an item removed earlier in this session
            // reads as unassigned even though it is still in the list.
            return GetItemHashTable().ContainsKey(itemNumber);
        }

        public void AddAssignedItem(string itemNumber)
        {
            if (!IsAssignedItem(itemNumber))
            {
                // An item can be in the list but missing from the index after RemoveAssignedItem
                // flagged it. It is reused by clearing its flag, so no second child with the same
                // number is added.
                U userItem = UserItemList.FirstOrDefault(x => x.ItemNumber.Equals(itemNumber));
                if (userItem == null)
                {
                    // A brand-new child carries only its item number before it joins the list.
                    userItem = WORMapperBusinessBase<U>.CreateChild();
                    userItem.ItemNumber = itemNumber;

                    UserItemList.Add(userItem);
                }
                else
                {
                    userItem.DeferredDelete = false;
                }

                // This Add cannot collide, because IsAssignedItem has just returned false for this
                // number.
                GetItemHashTable().Add(itemNumber, userItem);
            }
        }

        public void RemoveAssignedItem(string itemNumber)
        {
            // Unknown item numbers are ignored.
            if (GetItemHashTable().ContainsKey(itemNumber))
            {
                ((IDeferredDelete)GetItemHashTable()[itemNumber]).DeferredDelete = true;

                // The child stays in UserItemList, flagged for deferred delete, and only the index
                // forgets it. That is what lets AddAssignedItem revive it later.
                GetItemHashTable().Remove(itemNumber);
            }
        }

        private Hashtable GetUserXRefHashTable()
        {
            if (_UserXRefNumberHashTable == null)
            {
                // Keyed by FromID. A duplicate FromID in UserXRefList makes Add throw.
                _UserXRefNumberHashTable = new Hashtable(UserXRefList.Count);

                foreach (UserXRef userXRef in UserXRefList)
                {
                    _UserXRefNumberHashTable.Add(userXRef.FromID, userXRef);
                }
            }
            return _UserXRefNumberHashTable;
        }

        public bool IsAssignedXRef(string XRefNumber)
        {
            return GetUserXRefHashTable().ContainsKey(XRefNumber);
        }

        public void AddAssignedXRef(string fromId)
        {
            if (!IsAssignedXRef(fromId))
            {
                // The new cross-reference points from a record of the metadata's FromID type to
                // this table, e.g. ToIDType is 2 for table 2.
                UserXRef userXRef = UserXRef.CreateChild();
                userXRef.FromID = fromId;
                userXRef.FromIDType = (byte)GetUserTableInfo().GetFromIDType;
                userXRef.ToIDType = (byte)GetTableNumber();
                UserXRefList.Add(userXRef);

                GetUserXRefHashTable().Add(fromId, userXRef);
            }
        }

        public void RemoveAssignedXRef(string fromId)
        {
            if (GetUserXRefHashTable().ContainsKey(fromId))
            {
                UserXRef xref = (UserXRef)GetUserXRefHashTable()[fromId];
                // Unlike items, a cross-reference is removed from its list outright instead of
                // being flagged.
                UserXRefList.Remove(xref);

                GetUserXRefHashTable().Remove(fromId);
            }
        }

        #endregion
        
        // UserItemList
        private static PropertyInfo<WORMapperBusinessListBase<U>> UserItemListProperty =
            RegisterProperty<WORMapperBusinessListBase<U>>(new PropertyInfo<WORMapperBusinessListBase<U>>("UserItemList"));
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<U> UserItemList { get { return GetRelatedChildList<U>(UserItemListProperty); } }

        // UserXRefList
        private static PropertyInfo<WORMapperBusinessListBase<UserXRef>> UserXRefListProperty =
            RegisterProperty<WORMapperBusinessListBase<UserXRef>>(new PropertyInfo<WORMapperBusinessListBase<UserXRef>>("UserXRefList"));
        /// <summary>
        /// Related through the "ToID" column, the same column the UserXRef referential rule matches
        /// on.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<UserXRef> UserXRefList { get { return GetRelatedChildList<UserXRef>(UserXRefListProperty, "ToID"); } }

        // LinkedFilesList
        private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
            RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
        [Browsable(false)]
        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList { get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); } }

        // TransactionList
        private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty =
            RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TRANS> TransactionList { get { return GetRelatedChildList<TRANS>(TransactionListProperty); } }

        // WOList
        private static PropertyInfo<WORMapperBusinessListBase<WO>> WOListProperty =
            RegisterProperty<WORMapperBusinessListBase<WO>>(new PropertyInfo<WORMapperBusinessListBase<WO>>("WOList"));
        /// <summary>
        /// Delegates to the linked asset. With no asset, each read returns a fresh empty list, so
        /// anything added to it is not kept.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<WO> WOList { get { return AssetObject != null ? AssetObject.WOList : new WORMapperBusinessListBase<WO>(); } }

        // WODefScheduleList
        private static PropertyInfo<WORMapperBusinessListBase<WODefSchedule>> WODefScheduleListProperty =
            RegisterProperty<WORMapperBusinessListBase<WODefSchedule>>(new PropertyInfo<WORMapperBusinessListBase<WODefSchedule>>("WODefScheduleList"));
        /// <summary>
        /// Same delegation as WOList: without an asset, each read returns a new empty list.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<WODefSchedule> WODefScheduleList { get { return AssetObject != null ? AssetObject.WODefScheduleList : new WORMapperBusinessListBase<WODefSchedule>(); } }

        // AuditHistory
        [Browsable(false)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get
            {
                if (_auditHistory == null)
                {
                    // Loaded once for the upper-cased name of T and the current _id. A later
                    // change to _id does not refresh it.
                    _auditHistory = _auditHistory = GetList<TableAuditHistory>("TableName={0} AND KeyValue={1}",
                                                                               string.Empty,
                                                                               typeof(T).Name.ToUpperInvariant(),
                                                                               _id);
                }

                return _auditHistory;
            }
        }

        #region Totals

        public void UpdateTotals(TransactionContext context, decimal totalCost)
        {
            // A null total counts as zero. WeekToDate null plus 12.50 gives 12.50, and 10 plus
            // 12.50 gives 22.50. The same amount goes to the week, month and year totals, while
            // LastYear and the red flags are left unchanged.
            WeekToDate = (WeekToDate == null ? 0 : WeekToDate) + totalCost;
            MonthToDate = (MonthToDate == null ? 0 : MonthToDate) + totalCost;
            YearToDate = (YearToDate == null ? 0 : YearToDate) + totalCost;

            // Persists the new totals inside the caller's transaction.
            Update(context);
        }

        #endregion

        #region Referential Integrity

        private static void AddClassReferentialIntegrityRules()
        {
            // UserItem rows are joined to this record on ID.
            IMPLEMENT_RELATEDTABLEEX("UserItem", "ID", IntegrityRule.Delete | IntegrityRule.DeleteParent | IntegrityRule.UpdateParent | IntegrityRule.DRT_OFFSETTABLE);

            // Cross-references to this record are matched by ToID and by this table's number as the
            // target type, and are deleted along with the record.
            IMPLEMENT_RELATEDTABLEEX("UserXRef", string.Format("ToID\nToIDType={0}", GetTableNumber()), IntegrityRule.Delete);

            // Assets whose AssetID matches and whose AssetTypeNo equals this table's number are
            // unlinked, not deleted.
            IMPLEMENT_RELATEDTABLEEX("Asset", string.Format("AssetID\nAssetTypeNo={0}", GetTableNumber()), IntegrityRule.Unlink);

            // Linked files are matched by KeyName and by TableType from GetLinkedFilesType (table
            // 2 gives 5), and are deleted with the record.
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", string.Format("KeyName\nTableType={0}", GetLinkedFilesType()), IntegrityRule.Delete);

            // Further rules come from the table metadata for T, added after the fixed ones.
            UserTableInfo.AppendRefIntRules(typeof(T));
        }

        protected override void AddReferentialIntegrityRules()
        {
            // The static rule set is registered through this instance override.
            AddClassReferentialIntegrityRules();
        }

        #endregion

        #region Active Records

        /// <summary>
        /// A null UserInactive counts as active, and only an explicit true makes the record
        /// inactive.
        /// </summary>
        bool IActiveRecord.IsActiveRecord => !_userInactive.GetValueOrDefault();

        #endregion

        #region Linking

        /// <summary>
        /// The linked asset reuses this record's Id as its AssetID, and AssetType is the table
        /// number.
        /// </summary>
        public string AssetID => Id;

        public int AssetType => GetTableNumber();

        bool ILinkToAsset.UnlinkPending
        {
            get => GetProperty(UnlinkPendingProperty);
            set => SetProperty(UnlinkPendingProperty, value);
        }

        private static PropertyInfo<bool> UnlinkPendingProperty =
            RegisterProperty<bool>(new PropertyInfo<bool>("UnlinkPending"));

        private static PropertyInfo<bool> EnablePreventiveMaintenanceProperty =
            RegisterProperty<bool>(new PropertyInfo<bool>("EnablePreventiveMaintenance"));

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool EnablePreventiveMaintenance
        {
            get
            {
                // The default is computed only on the first read: true when no unlink is pending,
                // AssetNo is non-zero and the Asset resolves. After that, changes to AssetNo do
                // not recompute it.
                if (!FieldManager.FieldExists(EnablePreventiveMaintenanceProperty))
                {
                    LoadProperty(EnablePreventiveMaintenanceProperty,
                                 !((ILinkToAsset)this).UnlinkPending && AssetNo.GetValueOrDefault() != 0 && AssetObject != null);
                }

                return GetProperty(EnablePreventiveMaintenanceProperty);
            }
            set
            {
                SetProperty(EnablePreventiveMaintenanceProperty, value);
            }
        }

        Asset ILinkToAsset.CreateLinkedAsset()
        {
            // Nothing is looked up when an asset is already linked, and the existing one is
            // returned.
            if (AssetObject == null)
            {
                // Looks for an existing Asset with the same ID to adopt.
                Asset candidate = Asset.GetFirst("ASSETID={0}", string.Empty, AssetID);
                // An existing asset of a different non-zero type is left alone, AssetObject stays
                // null and null is returned. For example, table 3 with a candidate of type 5
                // returns null, while a candidate of type 0 or 3 is adopted.
                if (candidate != null && candidate.AssetTypeNo != 0 && candidate.AssetTypeNo != AssetType)
                {
                    // do nothing
                }
                else
                {
                    if (candidate == null)
                    {
                        // With no asset of this ID, a new one is created and then initialized like
                        // an adopted one.
                        candidate = Asset.Create();
                    }

                    ((ILinkToAsset)this).InitializeLinkedAsset(candidate);

                    // The AssetObject setter also writes the asset's number into AssetNo.
                    AssetObject = candidate;
                }
            }

            return AssetObject;
        }

        void ILinkToAsset.InitializeLinkedAsset(Asset candidate)
        {
            // Overwrites the candidate's ID, type and description with this record's values, even
            // for an adopted asset.
            candidate.AssetID = AssetID;
            candidate.AssetTypeNo = (short)AssetType;
            candidate.AssetDescription = Name;
        }

        [Browsable(false)]
        public Asset AssetObject
        {
            get
            {
                // The Asset is resolved from the AssetNo value through the dependency property.
                return GetDependencyProperty(AssetObjectProperty, AssetNo);
            }
            set
            {
                // The setter takes the number of the assigned asset and copies it into AssetNo.
                SetDependencyProperty(AssetObjectProperty, value, out int? newValue);
                AssetNo = newValue;
            }
        }

        private static DependencyPropertyInfo<Asset, int?> AssetObjectProperty =
            (DependencyPropertyInfo<Asset, int?>)RegisterProperty<Asset>(new DependencyPropertyInfo<Asset, int?>(nameof(AssetObject), nameof(AssetNo)));

        protected override void OnSelfSaved(TransactionContext transaction)
        {
            // When the linked asset's number differs from AssetNo, the asset is saved first so its
            // number can be read back, and this record is then saved again with that number inside
            // the same transaction.
            if (FieldManager.FieldExists(AssetObjectProperty) && AssetObject != null && AssetObject.AssetNo != AssetNo)
            {
                AssetObject.Update(transaction);
                AssetNo = AssetObject.AssetNo;
                Update(transaction);
            }
            else if ( IsDirtyField(nameof(_name)) && EnablePreventiveMaintenance )
            {
                // Otherwise a changed Name is copied to the asset description, but only while
                // preventive maintenance is enabled.
                AssetObject.AssetDescription = Name;
                AssetObject.Update(transaction);
            }
        }

        protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
        {
            // A missing Asset key is tolerated only when it is the number of the Asset held in
            // AssetObject, which OnSelfSaved saves after this record. Any other missing key is
            // reported.
            if (rule.PrimaryType == typeof(Asset) && FieldManager.FieldExists(AssetObjectProperty) && key.Equals(AssetObject.AssetNo))
            {
                return true;
            }

            return false;
        }

        #endregion

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // The linked-asset check is attached to EnablePreventiveMaintenance.
            ValidationRules.AddRule<UserTable<T, U>>(LinkToAssetHelper.CheckLinkedAsset, EnablePreventiveMaintenanceProperty);

            // Red flags may be null, but a value must not be below 0.
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new MinValueRuleArgs<decimal>(nameof(MonthlyRedFlag), 0M));
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new MinValueRuleArgs<decimal>(nameof(YearlyRedFlag), 0M));
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new MinValueRuleArgs<decimal>(nameof(WeeklyRedFlag), 0M));

            // Listing UserSiteID as dependent re-runs the local ID check when the site changes.
            ValidationRules.AddRule<UserTable<T, U>>(UniqueLocalID, nameof(UserLocalID));
            ValidationRules.AddDependentProperty(nameof(UserSiteID), nameof(UserLocalID));
        }

        /// <summary>
        /// The check passes without a query when the local ID is empty, the site is empty or the
        /// site is not in the cache. Otherwise it searches the whole site group when the site has
        /// one, and only the same site when it does not. A conflict is another record with the same
        /// local ID, or one with no local ID whose ID equals this local ID. For example, local ID
        /// "A1" conflicts with a record whose ID is "A1" and whose local ID is null.
        /// </summary>
        public static bool UniqueLocalID(UserTable<T, U> target, RuleArgs e)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(target.UserLocalID))
            {
                string userSiteID = target.GetSiteID();

                if (!string.IsNullOrEmpty(userSiteID))
                {
                    SiteProfile site = SiteProfile.SiteProfileCache.ReadCache(userSiteID);

                    if (site != null)
                    {
                        T same = null;

                        if (!string.IsNullOrEmpty(site.SiteGroupID))
                        {
                            // Restricts the search to records whose site belongs to the same site
                            // group.
                            same = WORMapperBusinessBase<T>.GetFirst("(UserLocalID={0} OR (UserLocalID IS NULL AND ID={1})) AND ID<>{2} AND EXISTS (SELECT * FROM SITEPROFILE WHERE SITEID=USERSITEID AND SITEGROUPID={3})",
                                                                     "ID",
                                                                     target.UserLocalID,
                                                                     target.UserLocalID,
                                                                     target.Id,
                                                                     site.SiteGroupID);
                        }
                        else
                        {
                            same = WORMapperBusinessBase<T>.GetFirst("(UserLocalID={0} OR (UserLocalID IS NULL AND ID={1})) AND ID<>{2} AND USERSITEID={3}",
                                                                     "ID",
                                                                     target.UserLocalID,
                                                                     target.UserLocalID,
                                                                     target.Id,
                                                                     userSiteID);
                        }

                        // Only the first conflicting record is reported, and its Id appears in the
                        // message.
                        if (same != null)
                        {
                            result = false;
                            e.Description = string.Format("Local ID '{0}' conflicts with ID or Local ID of {1} value '{2}'", target.UserLocalID, UserTableInfo.FromType(typeof(T)).Name, same.Id);
                        }
                    }
                }
            }

            return result;
        }

    #endregion // Business Methods
        #region IPrimaryDescription Members
        /// <summary>
        /// Gets the Primary Description of Usertable
        /// </summary>
        /// <value>The Primary Description.</value>
        [Browsable(false)]
        public string PrimaryDescription
        {
            get { return Name; }
        }

        #endregion

        #region ISiteIDContext Members

        public string GetSiteID()
        {
            // The site context is simply UserSiteID, and it is empty for global records.
            return UserSiteID;
        }

        #endregion

        #region ILocalID Members

        string ILocalID.LocalOrGlobalID
        {
            get
            {
                // A non-empty local ID takes precedence, and otherwise the global Id is returned.
                if (!string.IsNullOrEmpty(UserLocalID))
                {
                    return UserLocalID;
                }

                return Id;
            }
        }

        #endregion

        #region On Demand Child Lists
        static PropertyInfo<PagedEditableRootListBase<TRANS>> PagedTransactionListProperty =
            RegisterProperty<PagedEditableRootListBase<TRANS>>(new PropertyInfo<PagedEditableRootListBase<TRANS>>("PagedTransactionList"));
        /// <summary>
        /// Transaction List for the Transaction grid.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public PagedEditableRootListBase<TRANS> PagedTransactionList
        {
            get
            {
                // The filter uses the column "User" plus the table number, e.g. "User3" for table
                // 3, combined with the standard transaction filter. It is rebuilt on every read
                // but used only when the list is loaded.
                SQLFilterBuilder filter = new SQLFilterBuilder();
                filter.AppendFormat("User" + GetTableNumber().ToString() + "={0}", Id);
                TRANS.AppendTransactionFilter(filter);

                // The paged list is loaded once and is reloaded only if its stored value is null.
                if (!FieldManager.FieldExists(PagedTransactionListProperty) || ReadProperty(PagedTransactionListProperty) == null)
                {
                    LoadProperty(PagedTransactionListProperty,
                                 PagedEditableRootListBase<TRANS>.Get(filter.GetFilterString(),
                                                                      string.Empty,
                                                                      filter.Parameters));
                }

                return GetProperty(PagedTransactionListProperty);
            }
        }
        #endregion // On Demand Child Lists

        /// <summary>
        /// Property returns the LinkedFileType that Files are linked against
        /// </summary>
        public int LinkedTableType
        {
            // Same value as GetLinkedFilesType, e.g. 6 for table 3.
            get { return 4 + GetTableNumber() - 1; }
        }

        #region Site Hooks

        /// <summary>
        /// Bool property to indicate whether the object is not assigned to a site; setting it to true clears the site
        /// </summary>
        /// <value>CheckBox Value</value>
        public bool IsGlobal
        {
            get
            {
                return string.IsNullOrEmpty(UserSiteID);
            }

            set
            {
                // Setting true clears the site, and setting false leaves the site unchanged.
                if (value && !string.IsNullOrEmpty(UserSiteID))
                {
                    UserSiteID = string.Empty;
                }
            }
        }

        /// <summary>
        /// Read-only bool property to indicate whether the object is assigned to a site
        /// </summary>
        /// <value>CheckBox Value</value>
        public bool IsNotGlobal
        {
            get
            {
                return !IsGlobal;
            }
        }
        #endregion

        #region Properties
        [DisplayColumn("Name", 1)]
        public string Name
        {
          get { return _name; }
          set
          {
            // Each setter raises events only on a real change, and it calls OnPropertyChanging
            // before the assignment so the old value is still passed.
            if ( _name != value )
            {
              OnPropertyChanging("Name", _name);
              _name = value;
              OnPropertyChanged("Name");
            }
          }
        }

        [DisplayColumn("Comment", 2)]
        public string Comments
        {
          get { return _comments; }
          set
          {
            if ( _comments != value )
            {
              OnPropertyChanging("Comments", _comments);
              _comments = value;
              OnPropertyChanged("Comments");
            }
          }
        }

        [DisplayColumn("Month To Date")]
        [ReadOnly(true)]
        public decimal? MonthToDate
        {
          get { return _monthToDate; }
          set
          {
            if ( _monthToDate != value )
            {
              OnPropertyChanging("MonthToDate", _monthToDate);
              _monthToDate = value;
              OnPropertyChanged("MonthToDate");
            }
          }
        }

        [DisplayColumn("Year To Date")]
        [ReadOnly(true)]
        public decimal? YearToDate
        {
          get { return _yearToDate; }
          set
          {
            if ( _yearToDate != value )
            {
              OnPropertyChanging("YearToDate", _yearToDate);
              _yearToDate = value;
              OnPropertyChanged("YearToDate");
            }
          }
        }

        [DisplayColumn("Week To Date")]
        [ReadOnly(true)]
        public decimal? WeekToDate
        {
          get { return _weekToDate; }
          set
          {
            if ( _weekToDate != value )
            {
              OnPropertyChanging("WeekToDate", _weekToDate);
              _weekToDate = value;
              OnPropertyChanged("WeekToDate");
            }
          }
        }

        public decimal? MonthlyRedFlag
        {
          get { return _monthlyRedFlag; }
          set
          {
            if ( _monthlyRedFlag != value )
            {
              OnPropertyChanging("MonthlyRedFlag", _monthlyRedFlag);
              _monthlyRedFlag = value;
              OnPropertyChanged("MonthlyRedFlag");
            }
          }
        }

        public decimal? YearlyRedFlag
        {
          get { return _yearlyRedFlag; }
          set
          {
            if ( _yearlyRedFlag != value )
            {
              OnPropertyChanging("YearlyRedFlag", _yearlyRedFlag);
              _yearlyRedFlag = value;
              OnPropertyChanged("YearlyRedFlag");
            }
          }
        }

        public decimal? WeeklyRedFlag
        {
          get { return _weeklyRedFlag; }
          set
          {
            if ( _weeklyRedFlag != value )
            {
              OnPropertyChanging("WeeklyRedFlag", _weeklyRedFlag);
              _weeklyRedFlag = value;
              OnPropertyChanged("WeeklyRedFlag");
            }
          }
        }

        public decimal? LastYear
        {
          get { return _lastYear; }
          set
          {
            if ( _lastYear != value )
            {
              OnPropertyChanging("LastYear", _lastYear);
              _lastYear = value;
              OnPropertyChanged("LastYear");
            }
          }
        }

        public short? ExcludeUnrestricted
        {
          get { return _excludeUnrestricted; }
          set
          {
            if ( _excludeUnrestricted != value )
            {
              OnPropertyChanging("ExcludeUnrestricted", _excludeUnrestricted);
              _excludeUnrestricted = value;
              OnPropertyChanged("ExcludeUnrestricted");
            }
          }
        }

        /// <summary>
        /// Id is the primary key, and its field "_id" is what GetPrimaryKeyMember and the dirty
        /// check in OnSave name.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        [DisplayColumn("ID", 1)]
        public string Id
        {
          get { return _id; }
          set
          {
            if ( _id != value )
            {
              OnPropertyChanging("Id", _id);
              _id = value;
              OnPropertyChanged("Id");
            }
          }
        }

        public int? AssetNo
        {
          get { return _assetNo; }
          set
          {
            if ( _assetNo != value )
            {
              OnPropertyChanging("AssetNo", _assetNo);
              _assetNo = value;
              OnPropertyChanged("AssetNo");
            }
          }
        }

        [DisplayColumn("Inactive")]
        public bool? UserInactive
        {
          get { return _userInactive; }
          set
          {
            if ( _userInactive != value )
            {
              OnPropertyChanging("UserInactive", _userInactive);
              _userInactive = value;
              OnPropertyChanged("UserInactive");
            }
          }
        }

        public int? DynamicFilterOption
        {
          get { return _dynamicFilterOption; }
          set
          {
            if ( _dynamicFilterOption != value )
            {
              OnPropertyChanging("DynamicFilterOption", _dynamicFilterOption);
              _dynamicFilterOption = value;
              OnPropertyChanged("DynamicFilterOption");
            }
          }
        }

        [DisplayColumn("Site ID")]
        public string UserSiteID
        {
          get { return _userSiteID; }
          set
          {
            if ( _userSiteID != value )
            {
              OnPropertyChanging("UserSiteID", _userSiteID);
              _userSiteID = value;
              OnPropertyChanged("UserSiteID");
            }
          }
        }

        [DisplayColumn("Local ID")]
        public string UserLocalID
        {
          get { return _userLocalID; }
          set
          {
            if ( _userLocalID != value )
            {
              OnPropertyChanging("UserLocalID", _userLocalID);
              _userLocalID = value;
              OnPropertyChanged("UserLocalID");
            }
          }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="UserTable{T,U}"/> class from being created.
        /// </summary>
        protected UserTable()
        {
            /* require use of factory methods */
        }

        #endregion
        #region GetPrimaryKeyValue/Member For Change Control

        /// <summary>
        /// Return primary key value.
        /// </summary>
        /// <returns></returns>
        public override object GetPrimaryKeyValue()
        {
            // Returns the same field that GetPrimaryKeyMember names as "_id".
            return _id;
        }

        /// <summary>
        /// Return the name of the primary key member.
        /// </summary>
        /// <returns></returns>
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }

        #endregion

        #region IObjectHelper Members

        /// <summary>
        /// The case labels must match the backing field names exactly. Any other name is passed to
        /// IObjectHelperUnknownGet.
        /// </summary>
        object IObjectHelper.this[string memberName] {
            get {
              switch(memberName) {
                case "_name":
                  return _name;
                case "_comments":
                  return _comments;
                case "_monthToDate":
                  return _monthToDate;
                case "_yearToDate":
                  return _yearToDate;
                case "_weekToDate":
                  return _weekToDate;
                case "_monthlyRedFlag":
                  return _monthlyRedFlag;
                case "_yearlyRedFlag":
                  return _yearlyRedFlag;
                case "_weeklyRedFlag":
                  return _weeklyRedFlag;
                case "_lastYear":
                  return _lastYear;
                case "_excludeUnrestricted":
                  return _excludeUnrestricted;
                case "_id":
                  return _id;
                case "_assetNo":
                  return _assetNo;
                case "_userInactive":
                  return _userInactive;
                case "_dynamicFilterOption":
                  return _dynamicFilterOption;
                case "_userSiteID":
                  return _userSiteID;
                case "_userLocalID":
                  return _userLocalID;
                default:
                  return IObjectHelperUnknownGet(memberName); 
              }
            }
            set {
              // While loading, a null value is skipped and the field keeps its current value.
              // Outside loading, null is written through.
              if(value == null && this.IsLoading)
                return;
              switch(memberName) {
                case "_name":
                  _name = (string)value;
                  break;
                case "_comments":
                  _comments = (string)value;
                  break;
                case "_monthToDate":
                  // The unboxing casts need the exact boxed type. A boxed decimal fits decimal?,
                  // but a boxed int or double throws InvalidCastException.
                  _monthToDate = (decimal?)value;
                  break;
                case "_yearToDate":
                  _yearToDate = (decimal?)value;
                  break;
                case "_weekToDate":
                  _weekToDate = (decimal?)value;
                  break;
                case "_monthlyRedFlag":
                  _monthlyRedFlag = (decimal?)value;
                  break;
                case "_yearlyRedFlag":
                  _yearlyRedFlag = (decimal?)value;
                  break;
                case "_weeklyRedFlag":
                  _weeklyRedFlag = (decimal?)value;
                  break;
                case "_lastYear":
                  _lastYear = (decimal?)value;
                  break;
                case "_excludeUnrestricted":
                  _excludeUnrestricted = (short?)value;
                  break;
                case "_id":
                  _id = (string)value;
                  break;
                case "_assetNo":
                  _assetNo = (int?)value;
                  break;
                case "_userInactive":
                  _userInactive = (bool?)value;
                  break;
                case "_dynamicFilterOption":
                  _dynamicFilterOption = (int?)value;
                  break;
                case "_userSiteID":
                  _userSiteID = (string)value;
                  break;
                case "_userLocalID":
                  _userLocalID = (string)value;
                  break;
                default:
                  // Names not listed here are passed to IObjectHelperUnknownSet.
                  IObjectHelperUnknownSet(memberName , value);
                  break;
              }
            }
          }

        #endregion

        #region IPrimaryDescription Members

        string IPrimaryDescription.PrimaryDescription
        {
            get
            {
                // The explicit implementation returns Name, the same value as the public
                // PrimaryDescription.
                return this.Name;
            }
        }

        #endregion
      }
}
