/*
 * Holds the cycle-count configuration for one cycle-count class, either for a single crib or as
 * the crib-0 default, and persists it through the WORMapper layer. New objects get defaults on
 * creation. The start date is either a stored override or computed by CycleCountStatisticsObj.
 * CheckDateRollover moves an expired end date forward whenever the base class finishes copying
 * state. Two static caches and the lazily loaded Defaults list share process-wide state, and
 * OnDatabaseReset clears ClassCache and Defaults. The list builders merge crib-specific rows over
 * crib-0 rows so that each class appears once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Data;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    // An editable root object.
    [Serializable]
    [DatabaseReset("OnDatabaseReset", "Base")]
    [System.ComponentModel.DataObject(true)]
    public partial class CycleCountSettings : PersistBase<CycleCountSettings>, IDeferredDelete, IObjectHelper, IComparable<CycleCountSettings>
    {
        #region Business Methods
        // During construction, always generate negative keys
        static int _next = -1;

        // set default values, sub classes might call this
        protected override void DataPortal_Create()
        {
            // Base defaults are set first so the values below win. CycleDuration must be assigned
            // before CycleEndDate reads it through .Value. An object created on the 15th of a
            // month therefore ends on the 15th twelve months later, with 30-day monthly subcycles.
            base.DataPortal_Create();
            ExpectedAccuracy = 100;
            CycleEndDay = 1;
            CycleDuration = 12; // default Cycle dur will be 1 year
            SubCycleType = (byte)SubCycleLength.Monthly;

            AutoScheduleOption = (byte)1; // yes
            BinSequenceOption = (byte)0; //sort by class, bin
            AutoCountSerialIDBinOption = (byte)0;
            AutoUpdateSerialIDOption = (byte)0; //commit with post
            CycleEndDate = DateTimeHelper.CurrentDate.AddMonths(CycleDuration.Value);

            // Runs every rule against the defaults, so a new object shows its rule state before
            // any user edit.
            ValidationRules.CheckRules();
        }

        #region DBAccess Persistence
        /// <summary>
        /// Gives each clone a temporary key from the shared _next counter, which counts down -1,
        /// -2, -3 and so on. Unsaved clones therefore never share a key, which matters to anything
        /// keyed on CycleCountSettingsNo, such as CompareTo or the caches.
        /// </summary>
        public override CycleCountSettings CloneForCreate(bool bIncludeChildren)
        {
            CycleCountSettings createdObject = base.CloneForCreate(bIncludeChildren);
            createdObject.CycleCountSettingsNo = _next--;

            return createdObject;
        }

        /// <summary>
        /// Overwrites target with this object's field values but keeps target's own key, then
        /// stamps it with the current time and user.
        /// </summary>
        public void CopyTo(CycleCountSettings target)
        {
            // The key is saved before CopyFields overwrites it. It is put back straight into the
            // field, which raises no change notification for the key.
            int _cyclecountsettingsno = target._cycleCountSettingsNo;

            CopyFields(target);

            target.CyclecountsettingsUpdatedate = DateTimeHelper.Now;
            target.CyclecountsettingsUpdateuid = EMPLOYEE.GetCurrentUserId();
            target._cycleCountSettingsNo = _cyclecountsettingsno;

            // Rules are re-run because the copied values bypassed the property setters that would
            // normally trigger them.
            target.ValidationRules.CheckRules();
        }

        /// <summary>
        /// Holds the lazily loaded crib-0 default rows. It is nulled by OnDatabaseReset and
        /// replaced by ReloadDefaults.
        /// </summary>
        private static WORMapperEditableRootList<CycleCountSettings> _defaults = null;

        /// <summary>
        /// Loads on first use only. Later reads return the same list until ReloadDefaults or
        /// OnDatabaseReset replaces or clears it.
        /// </summary>
        public static WORMapperEditableRootList<CycleCountSettings> Defaults
        {
            get
            {
                if (_defaults == null)
                    _defaults = GetEditableRootList("Crib=0");
                return _defaults;
            }
        }

        /// <summary>
        /// Queries again unconditionally, so edits saved elsewhere become visible to later Defaults
        /// reads.
        /// </summary>
        public static void ReloadDefaults()
        {
            _defaults = GetEditableRootList("Crib=0");
        }

        /// <summary>
        /// Chains the rollover onto the base class's state-copy step, so an object whose cycle has
        /// expired is moved forward when its state is copied.
        /// </summary>
        protected override void CopyStateComplete()
        {
            base.CopyStateComplete();
            CheckDateRollover();
        }

        /// <summary>
        /// Saves the row, then saves it again when the linked class object was new, so that the
        /// stored CycleCountClassNo matches the class's key.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            CycleCountClass cclObject = null;
            bool bNewProduct = false;

            // verify the object we have has a valid key. If we it to a key
            // stored in the database, it might be updating the wrong relationship
            if (FieldManager.FieldExists(CycleCountClassObjectProperty))
            {
                if (CycleCountClassObject != null)
                {
                    cclObject = CycleCountClassObject;
                    // IsNew is captured before base.Update, so the decision reflects the state
                    // before this save.
                    bNewProduct = cclObject.IsNew;
                }
            }

            // update the change made
            base.Update(transaction);

            if (bNewProduct)
            {
                // Copies the class key into the foreign-key column and saves a second time within
                // the same transaction.
                CycleCountClassNo = cclObject.CycleCountClassNo;
                base.Update(transaction);
            }
        }
        #endregion

        #region Business Properties and Methods
        /// <summary>
        /// Links the CycleCountClassObject dependency property to the CycleCountClassNo key column,
        /// so the object and the numeric key are resolved from each other.
        /// </summary>
        private static DependencyPropertyInfo<CycleCountClass, int> CycleCountClassObjectProperty = (DependencyPropertyInfo<CycleCountClass, int>)RegisterProperty<CycleCountClass>(new DependencyPropertyInfo<CycleCountClass, int>("CycleCountClassObject", "CycleCountClassNo"));
        [System.ComponentModel.Browsable(false)]
        public CycleCountClass CycleCountClassObject
        {
            get
            {
                // Resolves the class object from the current CycleCountClassNo through the base
                // dependency-property lookup.
                return base.GetDependencyProperty<CycleCountClass, int>(CycleCountClassObjectProperty, CycleCountClassNo);
            }
            set
            {
                // Skips the work when the same object is assigned again. Otherwise the base setter
                // returns the new object's key, and writing it into CycleCountClassNo raises that
                // property's change and re-runs the duplicate rule attached to it.
                if (value != CycleCountClassObject)
                {
                    int key;
                    base.SetDependencyProperty<CycleCountClass, int>(CycleCountClassObjectProperty, value, out key);
                    CycleCountClassNo = key;
                }
            }
        }

        /// <summary>
        /// Overrides the missing-key check for CycleCountClassNo in this table only. The check
        /// passes when the linked class object held in memory carries the key the database lookup
        /// did not find. Every other rule falls through to the base behaviour.
        /// </summary>
        protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
        {
            if (rule.ForeignColumnName == "CycleCountClassNo" && rule.ForeignKeyTable.Equals("CycleCountSettings", StringComparison.OrdinalIgnoreCase))
            {
                if (CycleCountClassObject != null)
                {
                    if (CycleCountClassObject.CycleCountClassNo.Equals(key))
                        return true;
                }
            }
            return base.OnMissingForeignKey(rule, key);
        }

        /// <summary>
        /// Reads the override when one is stored, otherwise the BeginDate computed by
        /// CycleCountStatisticsObj.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                if (OvrCycleStartDate.HasValue == true)
                {
                    return OvrCycleStartDate.Value;
                }
                else
                {
                    return CalcStartDate();
                }
            }

            set
            {
                // Compares against the effective start, so assigning the value already computed
                // creates no override. If the computed start is the 1st, setting the 1st leaves
                // OvrCycleStartDate null, while setting the 2nd stores an override.
                if (DateTime.Equals(this.StartDate, value) == false)
                {
                    this.OvrCycleStartDate = value;
                    // OvrCycleStartDate's own setter notifies only for itself. This raises the
                    // change for StartDate as well.
                    PropertyHasChanged("StartDate");
                }
            }
        }

        /// <summary>
        /// True exactly when an override is stored, so binding this flag to a checkbox toggles
        /// between a stored and a computed start.
        /// </summary>
        public bool OverrideStartDate
        {
            get
            {
                return OvrCycleStartDate.HasValue;
            }

            set
            {
                if (value == true)
                {
                    // Pins the currently effective start, normally the computed one, so switching
                    // the override on does not move the displayed date.
                    OvrCycleStartDate = StartDate;
                }
                else
                {
                    // Clearing the override makes StartDate fall back to CalcStartDate on the next
                    // read.
                    OvrCycleStartDate = null;
                }
            }
        }

        private DateTime CalcStartDate()
        {
            return CalculateDates().BeginDate;
        }

        /// <summary>
        /// Builds a fresh statistics object from this object's current values on every call.
        /// Nothing is cached, so results follow the latest edits.
        /// </summary>
        private CycleCountStatisticsObj CalculateDates()
        {
            CycleCountStatisticsObj cycleCountStatisticsObj = new CycleCountStatisticsObj(this);
            cycleCountStatisticsObj.CalcDates();
            return cycleCountStatisticsObj;
        }


        /// <summary>
        /// Does nothing while CycleEndDate is null or still in the future. An end date equal to
        /// today counts as expired.
        /// </summary>
        public void CheckDateRollover()
        {
            if (CycleEndDate != null)
            {
                if (CycleEndDate.Value <= DateTimeHelper.CurrentDate)
                {
                    // The dates are computed while any override is still set, and the override is
                    // cleared only afterwards. Both the new end date and later StartDate reads
                    // then come from the calculation.
                    CycleCountStatisticsObj cycleCountStatisticsObj = CalculateDates();
                    CycleEndDate = cycleCountStatisticsObj.EndDateTotal;
                    OvrCycleStartDate = null;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when no class object is linked. Sorting and ToString therefore
        /// get a non-null value.
        /// </summary>
        public string CycleCountClassId
        {
            get
            {
                string ssClassId = string.Empty;
                if (CycleCountClassObject != null)
                    ssClassId = CycleCountClassObject.CycleCountClassID;
                return ssClassId;
            }
        }
        public string Description
        {
            get
            {
                string ssDescription = string.Empty;
                if (CycleCountClassObject != null)
                    ssDescription = CycleCountClassObject.Description;
                return ssDescription;
            }
        }

        /// <summary>
        /// Display text is the class ID, so an object with no linked class shows as empty.
        /// </summary>
        public override string ToString()
        {
            return CycleCountClassId;
        }

        /// Indicates the length of a subcycle
        public enum SubCycleLength : byte
        {
            /// <summary>
            /// The member order doubles as the index into Days. Daily is 0 and Monthly is 4, and
            /// the default in DataPortal_Create stores 4 as a byte.
            /// </summary>
            Daily,
            Weekly,
            BiWeekly,
            SemiMonthly,
            Monthly,
            Quarterly,
            SemiAnnually,
            Annually
        }

        /// days number assiciated with each element of enum SubCycleLength
        static int[] Days = { 1, 7, 14, 15, 30, 90, 180, 365 };

        /// <summary>
        /// This gets the amount of days the selected subcycle type has
        /// </summary>
        /// <returns>Returns the number of days of the selected subcycle </returns>
        public int GetSubcycleDuration()
        {
            // Maps SubCycleType to a day count through the Days array, which runs parallel to
            // SubCycleLength. A null type becomes index 0. Any value above the array's last index
            // also falls back to 0, giving Daily with 1 day. Monthly (4) gives 30 and Annually (7)
            // gives 365. A new enum member needs a matching Days entry, or it will read as 1 day.
            int index = SubCycleType.GetValueOrDefault();
            if (index > Days.GetUpperBound(0))
            {
                index = 0;
            }
            return Days[index];
        }

        #region Cache
        /// <summary>
        /// Called for the database reset named in the class attribute. It drops the lazy Defaults
        /// list and empties ClassCache under the same lock its readers use.
        /// </summary>
        public static void OnDatabaseReset(string databaseKey)
        {
            _defaults = null;
            lock (ClassCache)
            {
                ClassCache.Clear();
            }
        }

        /// <summary>
        /// The nested class holds the dictionary in its own static field, so it is created when
        /// that class is first used rather than with the outer type.
        /// </summary>
        private class SingletonClassCache
        {
            internal static Dictionary<int, CycleCountSettings> _singleton = new Dictionary<int, CycleCountSettings>();
        }

        /// <summary>
        /// Maps CycleCountSettingsNo to settings. Callers lock on the dictionary itself, as the
        /// methods below do.
        /// </summary>
        static public Dictionary<int, CycleCountSettings> ClassCache
        {
            get { return SingletonClassCache._singleton; }
        }

        /// <summary>
        /// Loads the settings that apply to one crib. That means every row for the crib, plus the
        /// crib-0 row for each class that has no crib-specific row. For crib 5, a class with rows
        /// for both crib 0 and crib 5 contributes only its crib-5 row, while a class with only a
        /// crib-0 row contributes that row.
        /// </summary>
        public static void LoadCache(int crib)
        {
            LoadCache(string.Format("CRIB={0} OR (CRIB=0 AND NOT EXISTS(SELECT * FROM CYCLECOUNTSETTINGS CCS2 WHERE CCS2.CRIB={0} AND CCS2.CYCLECOUNTCLASSNO = CYCLECOUNTSETTINGS.CYCLECOUNTCLASSNO))", crib));
        }

        public static void LoadCache(string filter)
        {
            // The query runs before the lock is taken, so the database call does not block other
            // cache readers.
            WORMapperBusinessListBase<CycleCountSettings> items = GetList(filter);
            lock (ClassCache)
            {
                // Replaces the whole contents, so settings from an earlier crib do not linger.
                // Dictionary.Add throws if two rows share a CycleCountSettingsNo.
                ClassCache.Clear();
                foreach (CycleCountSettings settings in items)
                    ClassCache.Add(settings.CycleCountSettingsNo, settings);
            }
        }

        /// <summary>
        /// Fills the caller's list with a snapshot of ClassCache, sorted by class ID ignoring case,
        /// and returns the count. An empty cache yields an empty list and 0.
        /// </summary>
        public static int GetCycleCountSettingsList(ref List<CycleCountSettings> list)
        {
            list.Clear();

            lock (ClassCache)
            {
                foreach (KeyValuePair<int, CycleCountSettings> kvp in ClassCache)
                {
                    list.Add(kvp.Value);
                }
            }

            // The sort runs after the lock is released, on the private snapshot, so the cache is
            // held only for the copy.
            list.Sort(delegate(CycleCountSettings a, CycleCountSettings b)
            {
                return String.Compare(a.CycleCountClassId, b.CycleCountClassId, true); // ignore case
            });

            return list.Count;
        }

        private class SingletonSettingCache
        {
            /// <summary>
            /// AutoLoad is turned on at creation, and GetCycleCountSettingsList(int) reads this
            /// cache through GetList.
            /// </summary>
            internal static ObjectCache<CycleCountSettings, int> _singleton = new ObjectCache<CycleCountSettings, int>() { AutoLoad = true };
        }

        static public ObjectCache<CycleCountSettings, int> SettingsCache
        {
            get { return SingletonSettingCache._singleton; }
        }

        /// <summary>
        /// Does in memory what LoadCache(int) does in SQL. It keeps one entry per
        /// CycleCountClassNo, and a crib-specific row always wins over the crib-0 row whatever
        /// order they arrive in.
        /// </summary>
        public static List<CycleCountSettings> GetCycleCountSettingsList(Int32 nCrib)
        {
            List<CycleCountSettings> list = new List<CycleCountSettings>();

            HybridDictionary hybridDictionary = new HybridDictionary();
            foreach (CycleCountSettings settings in SettingsCache.GetList())
            {
                if (settings.Crib == nCrib)
                {
                    // A crib-specific row replaces whatever is already stored for its class,
                    // including a crib-0 row stored earlier.
                    hybridDictionary[settings.CycleCountClassNo] = settings;
                }
                else if (settings.Crib == 0 && hybridDictionary.Contains(settings.CycleCountClassNo) == false)
                {
                    // A crib-0 row is only taken when nothing is stored yet for its class, so it
                    // cannot displace a crib-specific row seen earlier. Rows for other cribs are
                    // ignored.
                    hybridDictionary[settings.CycleCountClassNo] = settings;
                }
            }

            foreach (CycleCountSettings ccSettings in hybridDictionary.Values)
                list.Add(ccSettings);

            // The order matches the other list method, case-insensitive by class ID, with unlinked
            // classes sorting first as empty strings.
            list.Sort(delegate(CycleCountSettings a, CycleCountSettings b)
            {
                return String.Compare(a.CycleCountClassId, b.CycleCountClassId, true); // ignore case
            });

            return list;
        }
        #endregion
        #endregion

        #region Validation Rules
        /// <summary>
        /// CycleDuration must be 1 to 24 months, ExpectedAccuracy 1 to 100 and CycleEndDay 1 to 31,
        /// and each of these must be non-null. The date checks are warnings, while a duplicate
        /// class and crib pair is an error.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, "CycleEndDate");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<Int32>, "CycleDuration");
            ValidationRules.AddRule(CustomRules.NullableMinValue<Int32>, new CommonRules.MinValueRuleArgs<Int32>("CycleDuration", 1));
            ValidationRules.AddRule(CustomRules.NullableMaxValue<Int32>, new CommonRules.MaxValueRuleArgs<Int32>("CycleDuration", 24));//PR 27372
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<byte>, "ExpectedAccuracy");
            ValidationRules.AddRule(CustomRules.NullableMinValue<byte>, new CommonRules.MinValueRuleArgs<byte>("ExpectedAccuracy", 1));
            ValidationRules.AddRule(CustomRules.NullableMaxValue<byte>, new CommonRules.MaxValueRuleArgs<byte>("ExpectedAccuracy", 100));
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<byte>, "CycleEndDay");
            ValidationRules.AddRule(CustomRules.NullableMinValue<byte>, new CommonRules.MinValueRuleArgs<byte>("CycleEndDay", 1));
            ValidationRules.AddRule(CustomRules.NullableMaxValue<byte>, new CommonRules.MaxValueRuleArgs<byte>("CycleEndDay", 31));

            ValidationRules.AddRule<CycleCountSettings>(WarnInvalidEndDate, "CycleEndDate");

            ValidationRules.AddRule<CycleCountSettings>(WarnInvalidStartDate, "StartDate");

            // Changing any of these properties re-runs the StartDate warning, because the computed
            // start depends on them.
            ValidationRules.AddDependentProperty("CycleEndDate", "StartDate");
            ValidationRules.AddDependentProperty("OvrCycleStartDate", "StartDate");
            ValidationRules.AddDependentProperty("CycleEndDay", "StartDate");
            ValidationRules.AddDependentProperty("CycleDuration", "StartDate");

            // The end-date warning uses CycleDuration as its limit, so it must be checked again
            // when the duration changes.
            ValidationRules.AddDependentProperty("CycleDuration", "CycleEndDate");

            ValidationRules.AddRule<CycleCountSettings>(BlockDuplicateSettings, "CycleCountClassNo");
            // The duplicate check covers the class and crib pair, so editing Crib re-runs the rule
            // registered on CycleCountClassNo.
            ValidationRules.AddDependentProperty("Crib", "CycleCountClassNo");
        }

        /// <summary>
        /// Flags a start later than the current time as a warning. StartDate may be an override or
        /// a computed value.
        /// </summary>
        protected static bool WarnInvalidStartDate(CycleCountSettings target, RuleArgs e)
        {
            bool IsValid = true;

            if (target.StartDate > DateTimeHelper.Now)
            {
                e.Description = Properties.Resource.IDS_MSG_STARTDATESHOULDBEEARLIERTHANCURRENTDATE;
                e.Severity = RuleSeverity.Warning;
                IsValid = false;
            }
            return IsValid;
        }

        /// <summary>
        /// Warns when CycleEndDate is more than CycleDuration months after now, with a null
        /// duration counting as 1. For a 12-month duration, an end date 13 months ahead warns and
        /// one 11 months ahead does not. A null end date compares as false and passes here, leaving
        /// it to the required-value rule.
        /// </summary>
        protected static bool WarnInvalidEndDate(CycleCountSettings target, RuleArgs e)
        {
            bool IsValid = true;
            if (target.CycleEndDate > DateTimeHelper.Now.AddMonths(target.CycleDuration.GetValueOrDefault(1)))
            {
                e.Description = string.Format(Properties.Resource.IDS_MSG_ENDDATESHOUNDBELESSTHAN1CYCLEFROMCURRENTDATE, target.CycleDuration.GetValueOrDefault(1));
                e.Severity = RuleSeverity.Warning;
                IsValid = false;
            }
            return IsValid;
        }

        /// <summary>
        /// Counts the rows in the database that already hold the same class and crib. Any match is
        /// an error.
        /// </summary>
        protected static bool BlockDuplicateSettings(CycleCountSettings target, RuleArgs e)
        {
            bool IsValid = true;

            // The database is only queried when the class or crib field is dirty, so unchanged
            // objects skip the count. The strings are the raw field names, matching the
            // IObjectHelper cases.
            if (target.IsDirtyField("_cycleCountClassNo") || target.IsDirtyField("_crib"))
            {
                Int32 nMatchingCycles;

                if (target.IsNew)
                {
                    nMatchingCycles = CycleCountSettings.Count("CYCLECOUNTCLASSNO={0} AND CRIB={1}", new object[]{ 
                        target.CycleCountClassNo, 
                        target.Crib });
                }
                else
                {
                    // An existing row excludes its own key, so re-saving it does not count itself
                    // as a duplicate.
                    nMatchingCycles = CycleCountSettings.Count("CYCLECOUNTCLASSNO={0} AND CRIB={1} AND CYCLECOUNTSETTINGSNO<>{2}", new object[]{ 
                        target.CycleCountClassNo, 
                        target.Crib,
                        target.CycleCountSettingsNo });
                }
                if (nMatchingCycles > 0)
                {
                    e.Description = String.Format("Cycle count settings already exist");
                    e.Severity = RuleSeverity.Error;
                    IsValid = false;
                }
            }
            return IsValid;
        }

        #endregion

        #region Referential Integrity Rules
        
        /// <summary>
        /// Registers the tables that refer to this row. ItemInventory's CycleCountSettingsNo is
        /// handled with ChangeForeignKeyToNull. TableAuditHistory is linked through a string
        /// KeyValue qualified by TableName and is marked Ignore.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            WORMapperBusinessBase<CycleCountSettings>.IMPLEMENT_RELATEDTABLEEX("ItemInventory", "CycleCountSettingsNo", IntegrityRule.ChangeForeignKeyToNull);
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='CYCLECOUNTSETTINGS'", IntegrityRule.Ignore | IntegrityRule.StringKey);
        }

        // Add business rules
        protected override void AddReferentialIntegrityRules()
        {
            // Delegates to the static method that holds the rule list.
            AddClassReferentialIntegrityRules();
        }

        #endregion

        #endregion  // Business Methods

        #region Factory Methods

        #endregion
    }

    public partial class CycleCountSettings
    {
        #region Database Properties
        #region DeferredDelete
        /// <summary>
        /// A CSLA managed property, unlike the other columns, which are stored in plain fields
        /// below.
        /// </summary>
        private static Csla.PropertyInfo<bool> DeferredDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("DeferredDelete"));
        public bool DeferredDelete
        {
            get { return GetProperty<bool>(DeferredDeleteProperty); }
            set { SetProperty(DeferredDeleteProperty, value); }
        }
        #endregion
        #region CycleCountSettingsNo
        int _cycleCountSettingsNo;
        /// <summary>
        /// Marked as both primary key and identity for data binding. The setter is internal, so
        /// only this assembly, as in CloneForCreate, changes it through the property.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        public int CycleCountSettingsNo
        {
            get { return _cycleCountSettingsNo; }
            internal set { if (_cycleCountSettingsNo != value) { OnPropertyChanging("CycleCountSettingsNo", _cycleCountSettingsNo, "_cycleCountSettingsNo"); _cycleCountSettingsNo = value; PropertyHasChanged("CycleCountSettingsNo"); } }
        }
        #endregion
        #region CycleCountClassNo
        int _cycleCountClassNo;
        public int CycleCountClassNo
        {
            get { return _cycleCountClassNo; }
            // Each column setter follows one pattern: skip an equal value, report the old value
            // and raw field name to OnPropertyChanging, assign, then raise PropertyHasChanged,
            // which drives the rules and dependent properties.
            set { if (_cycleCountClassNo != value) { OnPropertyChanging("CycleCountClassNo", _cycleCountClassNo, "_cycleCountClassNo"); _cycleCountClassNo = value; PropertyHasChanged("CycleCountClassNo"); } }
        }
        #endregion
        #region Crib
        int _crib;
        public int Crib
        {
            get { return _crib; }
            set { if (_crib != value) { OnPropertyChanging("Crib", _crib, "_crib"); _crib = value; PropertyHasChanged("Crib"); } }
        }
        #endregion
        #region CycleDuration
        Nullable<int> _cycleDuration;
        public Nullable<int> CycleDuration
        {
            get { return _cycleDuration; }
            set { if (_cycleDuration != value) { OnPropertyChanging("CycleDuration", _cycleDuration, "_cycleDuration"); _cycleDuration = value; PropertyHasChanged("CycleDuration"); } }
        }
        #endregion
        #region CycleEndDate
        Nullable<DateTime> _cycleEndDate;
        public Nullable<DateTime> CycleEndDate
        {
            get { return _cycleEndDate; }
            // Milliseconds are stripped after the inequality check. A value differing only in
            // milliseconds still counts as a change, and reading the property back returns the
            // truncated value.
            set { if (_cycleEndDate != value) { OnPropertyChanging("CycleEndDate", _cycleEndDate, "_cycleEndDate"); _cycleEndDate = value; Utilities.StripMilliseconds(ref _cycleEndDate); PropertyHasChanged("CycleEndDate"); } }
        }
        #endregion
        #region OvrCycleStartDate
        Nullable<DateTime> _ovrCycleStartDate;
        public Nullable<DateTime> OvrCycleStartDate
        {
            get { return _ovrCycleStartDate; }
            // Same stripping as CycleEndDate. Values assigned through StartDate or
            // OverrideStartDate are truncated the same way.
            set { if (_ovrCycleStartDate != value) { OnPropertyChanging("OvrCycleStartDate", _ovrCycleStartDate, "_ovrCycleStartDate"); _ovrCycleStartDate = value; Utilities.StripMilliseconds(ref _ovrCycleStartDate); PropertyHasChanged("OvrCycleStartDate"); } }
        }
        #endregion
        #region CycleEndDay
        Nullable<byte> _cycleEndDay;
        /// <summary>
        /// Still defaulted to 1 in DataPortal_Create and range-checked 1 to 31, so the rules apply
        /// even though the attribute marks it obsolete.
        /// </summary>
        [Obsolete]
        public Nullable<byte> CycleEndDay
        {
            get { return _cycleEndDay; }
            set { if (_cycleEndDay != value) { OnPropertyChanging("CycleEndDay", _cycleEndDay, "_cycleEndDay"); _cycleEndDay = value; PropertyHasChanged("CycleEndDay"); } }
        }
        #endregion
        #region SubCycleType
        Nullable<byte> _subCycleType;
        public Nullable<byte> SubCycleType
        {
            get { return _subCycleType; }
            set { if (_subCycleType != value) { OnPropertyChanging("SubCycleType", _subCycleType, "_subCycleType"); _subCycleType = value; PropertyHasChanged("SubCycleType"); } }
        }
        #endregion
        #region BinSequenceOption
        Nullable<byte> _binSequenceOption;
        public Nullable<byte> BinSequenceOption
        {
            get { return _binSequenceOption; }
            set { if (_binSequenceOption != value) { OnPropertyChanging("BinSequenceOption", _binSequenceOption, "_binSequenceOption"); _binSequenceOption = value; PropertyHasChanged("BinSequenceOption"); } }
        }
        #endregion
        #region ExpectedAccuracy
        Nullable<byte> _expectedAccuracy;
        public Nullable<byte> ExpectedAccuracy
        {
            get { return _expectedAccuracy; }
            set { if (_expectedAccuracy != value) { OnPropertyChanging("ExpectedAccuracy", _expectedAccuracy, "_expectedAccuracy"); _expectedAccuracy = value; PropertyHasChanged("ExpectedAccuracy"); } }
        }
        #endregion
        #region AutoScheduleOption
        Nullable<byte> _autoScheduleOption;
        public Nullable<byte> AutoScheduleOption
        {
            get { return _autoScheduleOption; }
            set { if (_autoScheduleOption != value) { OnPropertyChanging("AutoScheduleOption", _autoScheduleOption, "_autoScheduleOption"); _autoScheduleOption = value; PropertyHasChanged("AutoScheduleOption"); } }
        }
        #endregion
        #region AutoUpdateSerialIDOption
        Nullable<byte> _autoUpdateSerialIDOption;
        public Nullable<byte> AutoUpdateSerialIDOption
        {
            get { return _autoUpdateSerialIDOption; }
            set { if (_autoUpdateSerialIDOption != value) { OnPropertyChanging("AutoUpdateSerialIDOption", _autoUpdateSerialIDOption, "_autoUpdateSerialIDOption"); _autoUpdateSerialIDOption = value; PropertyHasChanged("AutoUpdateSerialIDOption"); } }
        }
        #endregion
        #region AutoCountSerialIDBinOption
        Nullable<byte> _autoCountSerialIDBinOption;
        public Nullable<byte> AutoCountSerialIDBinOption
        {
            get { return _autoCountSerialIDBinOption; }
            set { if (_autoCountSerialIDBinOption != value) { OnPropertyChanging("AutoCountSerialIDBinOption", _autoCountSerialIDBinOption, "_autoCountSerialIDBinOption"); _autoCountSerialIDBinOption = value; PropertyHasChanged("AutoCountSerialIDBinOption"); } }
        }
        #endregion
        #region HideExpectedCountOption
        Nullable<byte> _hideExpectedCountOption;
        public Nullable<byte> HideExpectedCountOption
        {
            get { return _hideExpectedCountOption; }
            set { if (_hideExpectedCountOption != value) { OnPropertyChanging("HideExpectedCountOption", _hideExpectedCountOption, "_hideExpectedCountOption"); _hideExpectedCountOption = value; PropertyHasChanged("HideExpectedCountOption"); } }
        }
        #endregion
        #region CyclecountsettingsAdddate
        /// <summary>
        /// The audit columns have internal setters, so code outside this assembly can only read
        /// them. CopyTo stamps the update pair.
        /// </summary>
        Nullable<DateTime> _cyclecountsettingsAdddate;
        [System.ComponentModel.ReadOnly(true)]
        public Nullable<DateTime> CyclecountsettingsAdddate
        {
            get { return _cyclecountsettingsAdddate; }
            internal set { if (_cyclecountsettingsAdddate != value) { OnPropertyChanging("CyclecountsettingsAdddate", _cyclecountsettingsAdddate, "_cyclecountsettingsAdddate"); _cyclecountsettingsAdddate = value; Utilities.StripMilliseconds(ref _cyclecountsettingsAdddate); PropertyHasChanged("CyclecountsettingsAdddate"); } }
        }
        #endregion
        #region CyclecountsettingsAdduid
        string _cyclecountsettingsAdduid;
        [System.ComponentModel.ReadOnly(true)]
        public string CyclecountsettingsAdduid
        {
            get { return _cyclecountsettingsAdduid; }
            internal set { if (_cyclecountsettingsAdduid != value) { OnPropertyChanging("CyclecountsettingsAdduid", _cyclecountsettingsAdduid, "_cyclecountsettingsAdduid"); _cyclecountsettingsAdduid = value; PropertyHasChanged("CyclecountsettingsAdduid"); } }
        }
        #endregion
        #region CyclecountsettingsUpdatedate
        Nullable<DateTime> _cyclecountsettingsUpdatedate;
        [System.ComponentModel.ReadOnly(true)]
        public Nullable<DateTime> CyclecountsettingsUpdatedate
        {
            get { return _cyclecountsettingsUpdatedate; }
            internal set { if (_cyclecountsettingsUpdatedate != value) { OnPropertyChanging("CyclecountsettingsUpdatedate", _cyclecountsettingsUpdatedate, "_cyclecountsettingsUpdatedate"); _cyclecountsettingsUpdatedate = value; Utilities.StripMilliseconds(ref _cyclecountsettingsUpdatedate); PropertyHasChanged("CyclecountsettingsUpdatedate"); } }
        }
        #endregion
        #region CyclecountsettingsUpdateuid
        string _cyclecountsettingsUpdateuid;
        [System.ComponentModel.ReadOnly(true)]
        public string CyclecountsettingsUpdateuid
        {
            get { return _cyclecountsettingsUpdateuid; }
            internal set { if (_cyclecountsettingsUpdateuid != value) { OnPropertyChanging("CyclecountsettingsUpdateuid", _cyclecountsettingsUpdateuid, "_cyclecountsettingsUpdateuid"); _cyclecountsettingsUpdateuid = value; PropertyHasChanged("CyclecountsettingsUpdateuid"); } }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// This constructor is only used by generated sub-classes.
        /// </summary>
        /// <param name="startTracking"></param>
        public CycleCountSettings(bool startTracking)
            : base(startTracking)
        {
        }

        /// <summary>
        /// This constructor is used by CSLA.NET
        /// </summary>
        protected CycleCountSettings()
        {
        }

        #endregion

        #region Primary Key Plumbing
        /// <summary>
        /// Returns the raw key, which is negative for unsaved clones.
        /// </summary>
        public override Object GetPrimaryKeyValue()
        {
            return _cycleCountSettingsNo;
        }

        /// <summary>
        /// The field name returned here must match the "_cycleCountSettingsNo" case of the
        /// IObjectHelper indexer, because the mapper uses it to reach the key.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_cycleCountSettingsNo";
        }
        #endregion
        #region IObjectHelper Members
        /// <summary>
        /// Gives the mapper name-based access to the raw fields, bypassing the setters, so there is
        /// no change notification and no millisecond stripping. An unknown name throws in either
        /// direction. A new column therefore needs a case in both the getter and the setter.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_cycleCountSettingsNo":
                        return _cycleCountSettingsNo;
                    case "_cycleCountClassNo":
                        return _cycleCountClassNo;
                    case "_crib":
                        return _crib;
                    case "_cycleDuration":
                        return _cycleDuration;
                    case "_cycleEndDate":
                        return _cycleEndDate;
                    case "_ovrCycleStartDate":
                        return _ovrCycleStartDate;
                    case "_cycleEndDay":
                        return _cycleEndDay;
                    case "_subCycleType":
                        return _subCycleType;
                    case "_binSequenceOption":
                        return _binSequenceOption;
                    case "_expectedAccuracy":
                        return _expectedAccuracy;
                    case "_autoScheduleOption":
                        return _autoScheduleOption;
                    case "_autoUpdateSerialIDOption":
                        return _autoUpdateSerialIDOption;
                    case "_autoCountSerialIDBinOption":
                        return _autoCountSerialIDBinOption;
                    case "_hideExpectedCountOption":
                        return _hideExpectedCountOption;
                    case "_cyclecountsettingsAdddate":
                        return _cyclecountsettingsAdddate;
                    case "_cyclecountsettingsAdduid":
                        return _cyclecountsettingsAdduid;
                    case "_cyclecountsettingsUpdatedate":
                        return _cyclecountsettingsUpdatedate;
                    case "_cyclecountsettingsUpdateuid":
                        return _cyclecountsettingsUpdateuid;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }

            set
            {
                // While loading, null values are skipped and the field keeps its current value.
                // This also avoids casting null to the non-nullable int fields. Outside loading,
                // null is assigned, and the int fields then need a boxed int.
                if (value == null && IsLoading == true)
                    return;

                switch (memberName)
                {
                    case "_cycleCountSettingsNo":
                        _cycleCountSettingsNo = (int)value;
                        break;
                    case "_cycleCountClassNo":
                        _cycleCountClassNo = (int)value;
                        break;
                    case "_crib":
                        _crib = (int)value;
                        break;
                    case "_cycleDuration":
                        _cycleDuration = (Nullable<int>)value;
                        break;
                    case "_cycleEndDate":
                        _cycleEndDate = (Nullable<DateTime>)value;
                        break;
                    case "_ovrCycleStartDate":
                        _ovrCycleStartDate = (Nullable<DateTime>)value;
                        break;
                    case "_cycleEndDay":
                        _cycleEndDay = (Nullable<byte>)value;
                        break;
                    case "_subCycleType":
                        _subCycleType = (Nullable<byte>)value;
                        break;
                    case "_binSequenceOption":
                        _binSequenceOption = (Nullable<byte>)value;
                        break;
                    case "_expectedAccuracy":
                        _expectedAccuracy = (Nullable<byte>)value;
                        break;
                    case "_autoScheduleOption":
                        _autoScheduleOption = (Nullable<byte>)value;
                        break;
                    case "_autoUpdateSerialIDOption":
                        _autoUpdateSerialIDOption = (Nullable<byte>)value;
                        break;
                    case "_autoCountSerialIDBinOption":
                        _autoCountSerialIDBinOption = (Nullable<byte>)value;
                        break;
                    case "_hideExpectedCountOption":
                        _hideExpectedCountOption = (Nullable<byte>)value;
                        break;
                    case "_cyclecountsettingsAdddate":
                        _cyclecountsettingsAdddate = (Nullable<DateTime>)value;
                        break;
                    case "_cyclecountsettingsAdduid":
                        _cyclecountsettingsAdduid = (string)value;
                        break;
                    case "_cyclecountsettingsUpdatedate":
                        _cyclecountsettingsUpdatedate = (Nullable<DateTime>)value;
                        break;
                    case "_cyclecountsettingsUpdateuid":
                        _cyclecountsettingsUpdateuid = (string)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }
        #endregion
        #region Related Objects
        /// <summary>
        /// Exposes the audit rows for this object as a related child list. It is hidden from
        /// browsing and read-only.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
        }
        #endregion
        #endregion

        /// <summary>
        /// Orders by primary key only, so unsaved clones with negative keys sort before saved rows:
        /// -2, then -1, then 5. The list methods above sort by class ID instead.
        /// </summary>
        public int CompareTo(CycleCountSettings other)
        {
            int nResult = 0;

            if (this._cycleCountSettingsNo == other._cycleCountSettingsNo)
            {
                nResult = 0;
            }
            else if (this._cycleCountSettingsNo > other._cycleCountSettingsNo)
            {
                nResult = 1;
            }
            else
            {
                nResult = -1;
            }

            return nResult;
        }
    }
}
