/*
 * Represents one asset record persisted through the WORMapper-based PersistBase layer, with
 * validation, referential integrity rules, related child lists and a run-units meter. Every
 * property setter passes the backing field's underscore name to OnPropertyChanging, and the
 * IObjectHelper indexer reads and writes fields by those same names, so the Wilson ORMapper and
 * the IsDirtyField checks both depend on the strings matching. A new asset gets a generated
 * AssetID in DataPortal_Create, and OnSave passes a new asset's dirty ID to
 * KeyGenerator.SetNextKey. Meter readings enter through AssetMeterRunUnits, which turns a possibly
 * rolled-over meter value into the cumulative AssetRunUnits total. OnSelfSaved then writes a
 * RunUnitsHistory row in the same transaction whenever the _assetRunUnits field is dirty.
 */
using System;
using System.Data.SqlClient;
using System.IO;

using Csla;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using Wilson.ORMapper;

using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Validation;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Add, delete, edit and view access are each gated by their own Permission attribute, all
    /// named with the "Asset:" prefix.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    [Permission(PermissionType.Add, "Asset:Add")]
    [Permission(PermissionType.Delete, "Asset:Delete")]
    [Permission(PermissionType.Edit, "Asset:Edit")]
    [Permission(PermissionType.View, "Asset:View")]
    public class Asset : PersistBase<Asset>,
        ISupportCustomFields, IUserValuePrefix, IPrimaryDescription, IActiveRecord,
        IUserTableDataCache, IUserTableContext, ILinkedFiles, IObjectHelper, IComparable<Asset>
    {
        #region Data Access

        /// <summary>
        /// Stays null until the IUserTableDataCache.UserTableDataCache getter first runs and
        /// creates it; IsCacheLoaded reports exactly whether that has happened.
        /// </summary>
        private UserTableDataCache _userTableDataCache = null;
        public const short ASSETTYPE_UNLINKED = 0;
        public const short ASSETTYPE_USER1 = 1;
        public const short ASSETTYPE_USER2 = 2;
        public const short ASSETTYPE_USER3 = 3;
        public const short ASSETTYPE_USER4 = 4;
        public const short ASSETTYPE_USER5 = 5;
        public const short ASSETTYPE_USER6 = 6;
        public const short ASSETTYPE_SERIALID = 7;


        // Private class variables.
        private int _assetNo;
        /// <summary>
        /// Backing fields; each name is also a string key in OnPropertyChanging, IsDirtyField,
        /// CacheValue and the IObjectHelper indexer, so renaming a field means changing every
        /// string that spells it.
        /// </summary>
        private string _assetID = null;
        private short? _assetTypeNo = null;
        private string _assetDescription = null;
        private string _assetLocation = null;
        private string _assetUser1 = null;
        private string _assetUser2 = null;
        private string _assetUser3 = null;
        private string _assetUser4 = null;
        private string _assetUser5 = null;
        private string _assetUser6 = null;
        private string _assetModelNumber = null;
        private string _assetSerialNumber = null;
        private bool _assetInactive;
        private string _assetManufacturer = null;
        /// <summary>
        /// _assetRunUnits holds the cumulative total across meter rollovers, while
        /// _assetMaxRunUnits below is the meter's capacity; a null or zero capacity means the
        /// reading never rolls over.
        /// </summary>
        private int? _assetRunUnits = null;
        private string _lockOutTagOut = null;
        private DateTime? _assetDateInService = null;
        private DateTime? _assetWarrantyDate = null;
        private int? _assetMaxRunUnits = null;
        private decimal? _assetMTBF = null;
        private DateTime? _assetAdddate;
        private string _assetAdduid = null;
        private DateTime? _assetUpdatedate;
        private string _assetUpdateuid = null;

        // Defined property names for related child properties
        private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
        /// <summary>
        /// Registered keys for the related child lists; GetRelatedChildList reads through them in
        /// the properties at the end of the class, and OnSelfSaved clears the history list through
        /// its key.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<RunUnitsHistory>> RunUnitsHistoryListProperty = RegisterProperty<WORMapperBusinessListBase<RunUnitsHistory>>(new PropertyInfo<WORMapperBusinessListBase<RunUnitsHistory>>("RunUnitsHistoryList"));
        private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
        private static PropertyInfo<WORMapperBusinessListBase<WO>> WOListProperty = RegisterProperty<WORMapperBusinessListBase<WO>>(new PropertyInfo<WORMapperBusinessListBase<WO>>("WOList"));
        private static PropertyInfo<WORMapperBusinessListBase<WODefSchedule>> WODefScheduleListProperty = RegisterProperty<WORMapperBusinessListBase<WODefSchedule>>(new PropertyInfo<WORMapperBusinessListBase<WODefSchedule>>("WODefScheduleList"));

        /// <summary>
        /// Runs when the data portal creates a new asset: after the base defaults, AssetIDGenerator
        /// supplies the next free AssetID, that value is passed to CacheValue under its field name,
        /// and the asset starts out active.
        /// </summary>
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();

            KeyGeneratorHelper assetidGenerator = new AssetIDGenerator();
            AssetID = assetidGenerator.GetNextKey<Asset>();
            CacheValue("_assetID", AssetID);

            AssetInactive = false;
        }

        // Add pseudoproperties and related methods. 
        #region Pseudoproperties
        public int AssetMeterRunUnits
        {
            // Reading gives the meter face value from ComputeDisplayedRunUnits; writing treats the
            // value as a fresh meter reading and updates the cumulative AssetRunUnits through
            // ComputeNextRunUnits, so a value written and read back is the meter value rather than
            // the total.
            get { return ComputeDisplayedRunUnits(); }
            set { ComputeNextRunUnits(value); }
        }
        #endregion 

        /// <summary>
        /// Tells whether nValue counts as a new reading. With a maximum set, a value below it is
        /// compared with the meter face value; otherwise it is compared with the stored total.
        /// Example: maximum 1000 and total 2950 show 950, so 950 and 2950 both return false, while
        /// 951 returns true.
        /// </summary>
        public bool IsRunUnitsChange(int nValue)
        {
            bool bRunUnitsChange = false;
            if (this.AssetMaxRunUnits != null)
            {
                if (nValue < AssetMaxRunUnits)
                {
                    if (nValue != AssetMeterRunUnits) bRunUnitsChange = true;
                }
                else
                {
                    // At or above the maximum the value cannot be a face value below the capacity,
                    // so it is compared with the stored total instead.
                    if (nValue != this.AssetRunUnits)
                        return true;
                }
            }
            else
            {
                if (nValue != this.AssetRunUnits)
                    bRunUnitsChange = true;
            }

            return bRunUnitsChange;
        }
        
        /// <summary>
        /// Calls the base first, then acts only when the run-units field is dirty: one
        /// RunUnitsHistory row is written through the same transaction, and the history list
        /// property is cleared, since any list already held for this asset would lack the new row.
        /// </summary>
        protected override void OnSelfSaved(TransactionContext transaction)
        {
            base.OnSelfSaved(transaction);
            // Asset runitems are written to the run units history table
            if (IsDirtyField("_assetRunUnits"))
            {
                RecordRunUnitsReading(transaction);
                ClearChildProperty(RunUnitsHistoryListProperty);
            }
        }

        /// <summary>
        /// Only a new asset whose ID field is dirty passes its ID to KeyGenerator.SetNextKey; an ID
        /// changed on an existing asset is not passed on.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            base.OnSave(transaction);
            if (IsNew && IsDirtyField("_assetID"))
            {
                KeyGenerator.SetNextKey<Asset>(_assetID);
            }
        }

        /// <summary>
        /// AssetID must be a non-empty string and must pass UniqueName; the user-field rules are
        /// then added with this object as the IUserValuePrefix, so they use the "Asset" prefix,
        /// under the fAny context.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(CommonRules.StringRequired, "AssetID");
            ValidationRules.AddRule<Asset>(UniqueName, "AssetID");

            UserFieldRules.AddValidationRules((IUserValuePrefix)this, ValidationRules, UserTableInfo.context.fAny);
            UserFieldRules.AddDynamicFilteringValidationRules(this, ValidationRules, UserTableInfo.context.fAny, string.Empty);
        }

        /// <summary>
        /// Lists each table that refers to an asset and the IntegrityRule applied to it: the six
        /// user tables, WO and ItemSerial get SetNull, while WODefSchedule and RunUnitsHistory get
        /// Cascade, all matched on AssetNo.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("User1", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("User2", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("User3", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("User4", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("User5", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("User6", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("WODefSchedule", "AssetNo", IntegrityRule.Cascade);
            IMPLEMENT_RELATEDTABLEEX("WO", "AssetNo", IntegrityRule.SetNull);
            IMPLEMENT_RELATEDTABLEEX("RunUnitsHistory", "AssetNo", IntegrityRule.Cascade);
            // LinkedFiles rows are matched by KeyName plus TableType=16, the same number
            // LinkedTableType returns, so changing one of them requires changing the other.
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=16", IntegrityRule.DeleteUnassigned);
            IMPLEMENT_RELATEDTABLEEX("ItemSerial", "AssetNo", IntegrityRule.SetNull);
            // Audit rows are matched by KeyValue restricted to TableName='ASSET', with the Ignore
            // and StringKey flags combined.
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='ASSET'", IntegrityRule.Ignore | IntegrityRule.StringKey);
        }

        /// <summary>
        /// Reuses the static rule list in AddClassReferentialIntegrityRules.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        #endregion
    
        /// <summary>
        /// Supplies the existence check for generated AssetIDs by counting Asset rows whose AssetID
        /// equals the candidate key; the type parameter T plays no part, and the query always
        /// targets Asset.
        /// </summary>
        private class AssetIDGenerator : KeyGeneratorHelper
        {

            public override bool KeyValueExists<T>(string key)
            {
                return (WORMapperBusinessBase<Asset>.Count("AssetID={0}", key) > 0);
            }
        }

        #region Private Methods
        /// <summary>
        /// Converts a new meter reading into the cumulative AssetRunUnits. The old meter value is
        /// the total modulo the maximum, and a lower reading is taken as one rollover. Example with
        /// maximum 1000 and total 2950 (meter 950): reading 20 adds 20 + 1000 - 950 = 70 for 3020,
        /// while reading 980 gives 2950 + 980 - 950 = 2980.
        /// </summary>
        public void ComputeNextRunUnits(int runUnits) 
        {
            int oldMeterReading = 0;
            if ((AssetMaxRunUnits ?? 0) != 0)
            {
                if (AssetMaxRunUnits != null)
                    oldMeterReading = (AssetRunUnits == null) ? 0 : (int)AssetRunUnits % (int)AssetMaxRunUnits;

                if (runUnits < oldMeterReading)  // meter rolled over
                {
                    int addUnits = runUnits;
                    if ((AssetMaxRunUnits ?? 0) != 0) // AssetMaxRunUnits should be valid here because we've already tested earlier in the function -- but the > < tests don't treat null as 0
                        addUnits += (int)AssetMaxRunUnits - oldMeterReading;

                    AssetRunUnits = (AssetRunUnits ?? 0) + addUnits;
                }
                else
                {
                    // A reading above the maximum replaces the total outright, so 1500 with
                    // maximum 1000 sets AssetRunUnits to 1500. Otherwise the gain since the old
                    // meter value is added, and a reading equal to the old value adds nothing.
                    if ((AssetMaxRunUnits ?? 0) != 0 && runUnits > AssetMaxRunUnits)
                        AssetRunUnits = runUnits;
                    else
                        AssetRunUnits = (AssetRunUnits ?? 0) + runUnits - oldMeterReading;
                }
            }
            else
            {
                // Without a maximum (null or zero), the reading is the total itself and is stored
                // exactly as given.
                AssetRunUnits = runUnits;
            }

        }

        /// <summary>
        /// Returns the meter face value: the total modulo a non-zero maximum, or the plain total
        /// when the maximum is null or zero, with a null total read as 0. Example: total 3020 with
        /// maximum 1000 displays 20.
        /// </summary>
        public int ComputeDisplayedRunUnits()
        {
            int displayedRunUnits = 0;
            if ((AssetMaxRunUnits ?? 0) == 0)
                displayedRunUnits = AssetRunUnits ?? 0;
            else
                displayedRunUnits = (AssetMaxRunUnits != null) ? (AssetRunUnits ?? 0) % (int)AssetMaxRunUnits : ((AssetRunUnits ?? 0));

            return displayedRunUnits;
        }

        /// <summary>
        /// Creates, fills and saves one RunUnitsHistory row through the caller's
        /// TransactionContext; OnSelfSaved calls it after a save in which the run-units field was
        /// dirty.
        /// </summary>
        public void RecordRunUnitsReading(TransactionContext context)
        {
            RunUnitsHistory ruh = RunUnitsHistory.Create();
            InitializeRunUnitsHistory(ruh);
            ruh.Update(context);
        }


        /// <summary>
        /// Both the cumulative total and the meter face value are stored, so each history row keeps
        /// the running total beside the value shown on the meter, stamped with DateTimeHelper's
        /// current time and the current user's employee ID.
        /// </summary>
        private void InitializeRunUnitsHistory(RunUnitsHistory ruh)
        {
            int meterReading = ComputeDisplayedRunUnits();
            string employeeID = EMPLOYEE.GetCurrentUserId();

            ruh.AssetNo = AssetNo;
            ruh.RunUnitsDate = DateTimeHelper.CurrentTime;
            ruh.RunUnits = AssetRunUnits;
            ruh.MeterRunUnits = meterReading;
            ruh.RunUnitsEmployeeID = employeeID;
        }
        #endregion

        /// <summary>
        /// Gets the user value prefix.
        /// </summary>
        /// <value>The user value prefix.</value>
        [System.ComponentModel.Browsable(false)]
        public string UserValuePrefix
        {
            // This "Asset" prefix is what AddBusinessRules hands to UserFieldRules when it passes
            // this object as IUserValuePrefix.
            get
            {
                return "Asset";
            }
        }

        string ValviVik.CribMaster.Data.Util.IPrimaryDescription.PrimaryDescription
        {
            // Joins ID and description as "ID - Description", for example "P-100 - Coolant pump";
            // a null part shows as empty text, because string concatenation treats null as empty.
            get { return (this.AssetID + " - " + this.AssetDescription); }
        }

        bool ValviVik.CribMaster.Data.Util.IActiveRecord.IsActiveRecord
        {
            // An asset counts as active exactly when its inactive flag is false.
            get {return !this._assetInactive ;}
        }

        ValviVik.CribMaster.Data.Util.UserTableDataCache ValviVik.CribMaster.Data.Util.IUserTableDataCache.UserTableDataCache
        {
            get
            {
                if (_userTableDataCache == null)
                {
                    // The field is set before LoadUserTableDataCache runs, so a read of this
                    // property during the load gets the new cache instead of creating another one.
                    _userTableDataCache = new UserTableDataCache();
                    UserTableInfo.LoadUserTableDataCache(this);
                }
                return _userTableDataCache;
            }
        }

        bool ValviVik.CribMaster.Data.Util.IUserTableDataCache.IsCacheLoaded
        {
            get
            {
                return (_userTableDataCache != null);
            }
        }

        ValviVik.CribMaster.Data.Util.UserTableInfo.context ValviVik.CribMaster.Data.Util.IUserTableContext.UserTableContext
        {
            get
            {
                // Reports fWO as the user-table context, while AddBusinessRules registers its
                // user-field rules under fAny.
                return UserTableInfo.context.fWO;
            }
        }

        public int LinkedTableType
        {
            // 16 is the same table type that the LinkedFiles integrity rule matches with
            // TableType=16.
            get { return 16; }
        }
    
        #region Properties

        /// <summary>
        /// Primary key, marked as an identity column by DataObjectField(true, true); the setter is
        /// internal, and GetPrimaryKeyValue, GetPrimaryKeyMember and CompareTo all read the backing
        /// field directly.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true), System.ComponentModel.ReadOnly(true)]
        [ValviVik.CribMaster.Util.DisplayColumn("No.", 15)]
        public int AssetNo
        {
            get
            {
                return _assetNo;
            }
            internal set
            {
                if (_assetNo != value)
                {
                    OnPropertyChanging("AssetNo", _assetNo, "_assetNo");
                    _assetNo = value;
                    OnPropertyChanged("AssetNo");
                }
            }
        }

        /// <summary>
        /// Required and unique per AddBusinessRules, and filled with a generated value by
        /// DataPortal_Create. As with every setter here, an equal value raises no notification; a
        /// change calls OnPropertyChanging with the old value and field name, stores the new value,
        /// then calls OnPropertyChanged.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("ID", 0)]
        public string AssetID
        {
            get
            {
                return _assetID;
            }
            set
            {
                if (_assetID != value)
                {
                    OnPropertyChanging("AssetID", _assetID, "_assetID");
                    _assetID = value;
                    OnPropertyChanged("AssetID");
                }
            }
        }

        public short? AssetTypeNo
        {
            get
            {
                return _assetTypeNo;
            }
            set
            {
                // Nullable comparison: null against null counts as equal, while null against any
                // number counts as a change.
                if ((short?)_assetTypeNo != value)
                {
                    OnPropertyChanging("AssetTypeNo", _assetTypeNo, "_assetTypeNo");
                    _assetTypeNo = value;
                    OnPropertyChanged("AssetTypeNo");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Description", 2)]
        public string AssetDescription
        {
            get
            {
                return _assetDescription;
            }
            set
            {
                if (_assetDescription != value)
                {
                    OnPropertyChanging("AssetDescription", _assetDescription, "_assetDescription");
                    _assetDescription = value;
                    OnPropertyChanged("AssetDescription");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Location", 1)]
        public string AssetLocation
        {
            get
            {
                return _assetLocation;
            }
            set
            {
                if (_assetLocation != value)
                {
                    OnPropertyChanging("AssetLocation", _assetLocation, "_assetLocation");
                    _assetLocation = value;
                    OnPropertyChanged("AssetLocation");
                }
            }
        }

        /// <summary>
        /// The six AssetUser properties add no rules of their own in this class; their validation
        /// comes from the user-field rules added in AddBusinessRules.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("User1", 8)]
        public string AssetUser1
        {
            get
            {
                return _assetUser1;
            }
            set
            {
                if (_assetUser1 != value)
                {
                    OnPropertyChanging("AssetUser1", _assetUser1, "_assetUser1");
                    _assetUser1 = value;
                    OnPropertyChanged("AssetUser1");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("User2", 9)]
        public string AssetUser2
        {
            get
            {
                return _assetUser2;
            }
            set
            {
                if (_assetUser2 != value)
                {
                    OnPropertyChanging("AssetUser2", _assetUser2, "_assetUser2");
                    _assetUser2 = value;
                    OnPropertyChanged("AssetUser2");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("User3", 10)]
        public string AssetUser3
        {
            get
            {
                return _assetUser3;
            }
            set
            {
                if (_assetUser3 != value)
                {
                    OnPropertyChanging("AssetUser3", _assetUser3, "_assetUser3");
                    _assetUser3 = value;
                    OnPropertyChanged("AssetUser3");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("User4", 11)]
        public string AssetUser4
        {
            get
            {
                return _assetUser4;
            }
            set
            {
                if (_assetUser4 != value)
                {
                    OnPropertyChanging("AssetUser4", _assetUser4, "_assetUser4");
                    _assetUser4 = value;
                    OnPropertyChanged("AssetUser4");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("User5", 12)]
        public string AssetUser5
        {
            get
            {
                return _assetUser5;
            }
            set
            {
                if (_assetUser5 != value)
                {
                    OnPropertyChanging("AssetUser5", _assetUser5, "_assetUser5");
                    _assetUser5 = value;
                    OnPropertyChanged("AssetUser5");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("User6", 13)]
        public string AssetUser6
        {
            get
            {
                return _assetUser6;
            }
            set
            {
                if (_assetUser6 != value)
                {
                    OnPropertyChanging("AssetUser6", _assetUser6, "_assetUser6");
                    _assetUser6 = value;
                    OnPropertyChanged("AssetUser6");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Model #", 5)]
        public string AssetModelNumber
        {
            get
            {
                return _assetModelNumber;
            }
            set
            {
                if (_assetModelNumber != value)
                {
                    OnPropertyChanging("AssetModelNumber", _assetModelNumber, "_assetModelNumber");
                    _assetModelNumber = value;
                    OnPropertyChanged("AssetModelNumber");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Serial Number", 3)]
        public string AssetSerialNumber
        {
            get
            {
                return _assetSerialNumber;
            }
            set
            {
                if (_assetSerialNumber != value)
                {
                    OnPropertyChanging("AssetSerialNumber", _assetSerialNumber, "_assetSerialNumber");
                    _assetSerialNumber = value;
                    OnPropertyChanged("AssetSerialNumber");
                }
            }
        }

        /// <summary>
        /// Inverse of IActiveRecord.IsActiveRecord; DataPortal_Create sets this to false for a new
        /// asset.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("Inactive", 14)]
        public bool AssetInactive
        {
            get
            {
                return _assetInactive;
            }
            set
            {
                if (_assetInactive != value)
                {
                    OnPropertyChanging("AssetInactive", _assetInactive, "_assetInactive");
                    _assetInactive = value;
                    OnPropertyChanged("AssetInactive");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Manufacturer", 4)]
        public string AssetManufacturer
        {
            get
            {
                return _assetManufacturer;
            }
            set
            {
                if (_assetManufacturer != value)
                {
                    OnPropertyChanging("AssetManufacturer", _assetManufacturer, "_assetManufacturer");
                    _assetManufacturer = value;
                    OnPropertyChanged("AssetManufacturer");
                }
            }
        }

        /// <summary>
        /// Cumulative total. Writing here directly skips the rollover math of AssetMeterRunUnits,
        /// and a change goes through OnPropertyChanging with the _assetRunUnits name that
        /// OnSelfSaved checks with IsDirtyField.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("Run Units", 6)]
        public int? AssetRunUnits
        {
            get
            {
                return _assetRunUnits;
            }
            set
            {
                if (_assetRunUnits != value)
                {
                    OnPropertyChanging("AssetRunUnits", _assetRunUnits, "_assetRunUnits");
                    _assetRunUnits = value;
                    OnPropertyChanged("AssetRunUnits");
                }
            }
        }

        public string LockOutTagOut
        {
            get
            {
                return _lockOutTagOut;
            }
            set
            {
                if (_lockOutTagOut != value)
                {
                    OnPropertyChanging("LockOutTagOut", _lockOutTagOut, "_lockOutTagOut");
                    _lockOutTagOut = value;
                    OnPropertyChanged("LockOutTagOut");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("In Service", 7)]
        public DateTime? AssetDateInService
        {
            get
            {
                return _assetDateInService;
            }
            set
            {
                // The comparison uses the incoming value; StripMilliseconds is then applied by
                // reference to the stored field before OnPropertyChanged. AssetWarrantyDate,
                // AssetAdddate and AssetUpdatedate follow the same order.
                if ((DateTime?)_assetDateInService != value)
                {
                    OnPropertyChanging("AssetDateInService", _assetDateInService, "_assetDateInService");
                    _assetDateInService = value;
                    Util.Utilities.StripMilliseconds(ref _assetDateInService);
                    OnPropertyChanged("AssetDateInService");
                }
            }
        }

        public DateTime? AssetWarrantyDate
        {
            get
            {
                return _assetWarrantyDate;
            }
            set
            {
                if ((DateTime?)_assetWarrantyDate != value)
                {
                    OnPropertyChanging("AssetWarrantyDate", _assetWarrantyDate, "_assetWarrantyDate");
                    _assetWarrantyDate = value;
                    Util.Utilities.StripMilliseconds(ref _assetWarrantyDate);
                    OnPropertyChanged("AssetWarrantyDate");
                }
            }
        }

        /// <summary>
        /// Meter capacity read by ComputeNextRunUnits, ComputeDisplayedRunUnits and
        /// IsRunUnitsChange; null and zero both mean no rollover, and changing it later changes the
        /// face value displayed for an existing total.
        /// </summary>
        public int? AssetMaxRunUnits
        {
            get
            {
                return _assetMaxRunUnits;
            }
            set
            {
                if ((int?)_assetMaxRunUnits != value)
                {
                    OnPropertyChanging("AssetMaxRunUnits", _assetMaxRunUnits, "_assetMaxRunUnits");
                    _assetMaxRunUnits = value;
                    OnPropertyChanged("AssetMaxRunUnits");
                }
            }
        }

        public decimal? AssetMTBF
        {
            get
            {
                return _assetMTBF;
            }
            set
            {
                if ((decimal?)_assetMTBF != value)
                {
                    OnPropertyChanging("AssetMTBF", _assetMTBF, "_assetMTBF");
                    _assetMTBF = value;
                    OnPropertyChanged("AssetMTBF");
                }
            }
        }

        /// <summary>
        /// The add and update audit properties are read-only to the UI and have internal setters;
        /// within this class, only the IObjectHelper indexer writes their fields.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        public DateTime? AssetAdddate
        {
            get
            {
                return _assetAdddate;
            }
            internal set
            {
                if ((DateTime?)_assetAdddate != value)
                {
                    OnPropertyChanging("AssetAdddate", _assetAdddate, "_assetAdddate");
                    _assetAdddate = value;
                    Util.Utilities.StripMilliseconds(ref _assetAdddate);
                    OnPropertyChanged("AssetAdddate");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public string AssetAdduid
        {
            get
            {
                return _assetAdduid;
            }
            internal set
            {
                if (_assetAdduid != value)
                {
                    OnPropertyChanging("AssetAdduid", _assetAdduid, "_assetAdduid");
                    _assetAdduid = value;
                    OnPropertyChanged("AssetAdduid");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public DateTime? AssetUpdatedate
        {
            get
            {
                return _assetUpdatedate;
            }
            internal set
            {
                if ((DateTime?)_assetUpdatedate != value)
                {
                    OnPropertyChanging("AssetUpdatedate", _assetUpdatedate, "_assetUpdatedate");
                    _assetUpdatedate = value;
                    Util.Utilities.StripMilliseconds(ref _assetUpdatedate);
                    OnPropertyChanged("AssetUpdatedate");
                }
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        public string AssetUpdateuid
        {
            get
            {
                return _assetUpdateuid;
            }
            internal set
            {
                if (_assetUpdateuid != value)
                {
                    OnPropertyChanging("AssetUpdateuid", _assetUpdateuid, "_assetUpdateuid");
                    _assetUpdateuid = value;
                    OnPropertyChanged("AssetUpdateuid");
                }
            }
        }
        #endregion
        #region constructors and factory methods
        /// <summary>
        /// Protected, so outside code has to use the startTracking constructor to create an asset.
        /// </summary>
        protected Asset() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Asset"/> class
        /// </summary>
        public Asset(bool startTracking)
            : base(startTracking)
        {}
    #endregion

        #region Overrides
        /// <summary>
        /// Both primary-key overrides point at _assetNo, one returning its value and the other its
        /// field name.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _assetNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_assetNo";
        }

        /// <summary>
        /// Gives access by name to every backing field, using the same strings passed to
        /// OnPropertyChanging; unknown names go to IObjectHelperUnknownGet or
        /// IObjectHelperUnknownSet. Reads and writes go straight to the fields, with no change
        /// notifications, no millisecond stripping and no rules.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_assetNo": return _assetNo;
                    case "_assetID": return _assetID;
                    case "_assetTypeNo": return _assetTypeNo;
                    case "_assetDescription": return _assetDescription;
                    case "_assetLocation": return _assetLocation;
                    case "_assetUser1": return _assetUser1;
                    case "_assetUser2": return _assetUser2;
                    case "_assetUser3": return _assetUser3;
                    case "_assetUser4": return _assetUser4;
                    case "_assetUser5": return _assetUser5;
                    case "_assetUser6": return _assetUser6;
                    case "_assetModelNumber": return _assetModelNumber;
                    case "_assetSerialNumber": return _assetSerialNumber;
                    case "_assetInactive": return _assetInactive;
                    case "_assetManufacturer": return _assetManufacturer;
                    case "_assetRunUnits": return _assetRunUnits;
                    case "_lockOutTagOut": return _lockOutTagOut;
                    case "_assetDateInService": return _assetDateInService;
                    case "_assetWarrantyDate": return _assetWarrantyDate;
                    case "_assetMaxRunUnits": return _assetMaxRunUnits;
                    case "_assetMTBF": return _assetMTBF;
                    case "_assetAdddate": return _assetAdddate;
                    case "_assetAdduid": return _assetAdduid;
                    case "_assetUpdatedate": return _assetUpdatedate;
                    case "_assetUpdateuid": return _assetUpdateuid;
                    default: return IObjectHelperUnknownGet(memberName);
                }
            }

            set
            {
                // While loading, a null value is dropped and the field keeps its current value,
                // which also keeps null away from the int and bool casts. Outside loading, a null
                // for _assetNo or _assetInactive throws NullReferenceException when unboxed.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                    case "_assetNo": _assetNo = (int)value; break;
                    case "_assetID": _assetID = (string)value; break;
                    case "_assetTypeNo": _assetTypeNo = (short?)value; break;
                    case "_assetDescription": _assetDescription = (string)value; break;
                    case "_assetLocation": _assetLocation = (string)value; break;
                    case "_assetUser1": _assetUser1 = (string)value; break;
                    case "_assetUser2": _assetUser2 = (string)value; break;
                    case "_assetUser3": _assetUser3 = (string)value; break;
                    case "_assetUser4": _assetUser4 = (string)value; break;
                    case "_assetUser5": _assetUser5 = (string)value; break;
                    case "_assetUser6": _assetUser6 = (string)value; break;
                    case "_assetModelNumber": _assetModelNumber = (string)value; break;
                    case "_assetSerialNumber": _assetSerialNumber = (string)value; break;
                    case "_assetInactive": _assetInactive = (bool)value; break;
                    case "_assetManufacturer": _assetManufacturer = (string)value; break;
                    case "_assetRunUnits": _assetRunUnits = (int?)value; break;
                    case "_lockOutTagOut": _lockOutTagOut = (string)value; break;
                    case "_assetDateInService": _assetDateInService = (DateTime?)value; break;
                    case "_assetWarrantyDate": _assetWarrantyDate = (DateTime?)value; break;
                    case "_assetMaxRunUnits": _assetMaxRunUnits = (int?)value; break;
                    case "_assetMTBF": _assetMTBF = (decimal?)value; break;
                    case "_assetAdddate": _assetAdddate = (DateTime?)value; break;
                    case "_assetAdduid": _assetAdduid = (string)value; break;
                    case "_assetUpdatedate": _assetUpdatedate = (DateTime?)value; break;
                    case "_assetUpdateuid": _assetUpdateuid = (string)value; break;
                    default: IObjectHelperUnknownSet(memberName, value); break;
                }
            }
        }
        #endregion

        #region Related Child Lists

        /// <summary>
        /// Each child list comes from GetRelatedChildList with its registered key; within this
        /// class, only the run-units history list is cleared, from OnSelfSaved.
        /// </summary>
        [System.ComponentModel.Browsable(false)]

        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
        }

        public WORMapperBusinessListBase<RunUnitsHistory> RunUnitsHistoryList
        {
            get { return GetRelatedChildList<RunUnitsHistory>(RunUnitsHistoryListProperty); }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public WORMapperBusinessListBase<ValviVik.CribMaster.Data.TableAuditHistory> AuditHistory
        {
            get { return GetRelatedChildList<ValviVik.CribMaster.Data.TableAuditHistory>(AuditHistoryProperty); }
        }

        [System.ComponentModel.Browsable(false)]
        public WORMapperBusinessListBase<ValviVik.CribMaster.Data.WO> WOList
        {
            get { return GetRelatedChildList<ValviVik.CribMaster.Data.WO>(WOListProperty); }
        }

        [System.ComponentModel.Browsable(false)]
        public WORMapperBusinessListBase<ValviVik.CribMaster.Data.WODefSchedule> WODefScheduleList
        {
            get { return GetRelatedChildList<ValviVik.CribMaster.Data.WODefSchedule>(WODefScheduleListProperty); }
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders assets by AssetNo; other must not be null, since its field is read directly.
        /// </summary>
        public int CompareTo(Asset other)
        {
            return _assetNo.CompareTo(other._assetNo);
        }

        #endregion
    }

}
