/*
 * Represents one cycle-count record for a crib bin as a CSLA business object that the Wilson
 * ORMapper persists. Create copies a STATION snapshot into the record. Setting BinCount runs
 * OnBinCountChanged, which stamps the count date and employee and copies CurrentBinQuantity into
 * BinQuantity. The CheckCountAccuracy rule then passes BinQuantity and BinCount to
 * ComputeAccuracyFlag, using ExpectedAccuracy from the lazily cached CycleCountSettings. The
 * mapper reads and writes the fields by name through the IObjectHelper indexer, and _cribBin
 * serves as the primary key and the sort key.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;


namespace ValviVik.CribMaster.Data {
	[Serializable()]
	[DataObject(true)]
	[DataContract()]
	public class ItemInventory : PersistBase<ItemInventory> , IObjectHelper, IComparable<ItemInventory>
	{
		/// <summary>
		/// Loaded lazily by CycleCountSettingsObject. Because it is excluded from serialization and
		/// undo, it comes back null after either and is simply read from the cache again.
		/// </summary>
		[NonSerialized, NotUndoable]
		private CycleCountSettings _settings = null;

		/// <summary>
		/// Primary key: GetPrimaryKeyValue, GetPrimaryKeyMember and CompareTo all use this field.
		/// </summary>
		private string _cribBin;
		private string _itemNumber;
		private DateTime? _dateRequested;
		private DateTime? _dateCounted;
		private int? _binCount;
		private int? _binQuantity;
		private string _employeeNumber;
		private DateTime? _dateReconciled;
		private short? _crib;
		private DateTime? _dateDue;
		private int? _cycleCountSettingsNo;
		/// <summary>
		/// This field and the ones below it through _currentBinQuantity have no setters; only
		/// Create or the IObjectHelper indexer fill them.
		/// </summary>
		private string _description1;
		private string _description2;
		private short? _itemType;
		private int? _serialized;
		private DateTime? _dateLastCount;
		/// <summary>
		/// Snapshot of the station's bin quantity. ExpectedCount shows it while the item is
		/// uncounted, and OnBinCountChanged copies it into BinQuantity when a count is entered.
		/// </summary>
		private int? _currentBinQuantity;

		/// <summary>
		/// Registered so the settings getter can return its cached value through GetProperty.
		/// </summary>
		private static PropertyInfo<CycleCountSettings> CycleCountSettingsObjectProperty = RegisterProperty<CycleCountSettings>(new PropertyInfo<CycleCountSettings>("CycleCountSettingsObject"));
		private static PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));


		#region Static Objects
		/// <summary>
		/// Results of ComputeAccuracyFlag; CheckCountAccuracy issues a warning only for fMiss, so
		/// fExact and fHit both read as "OK".
		/// </summary>
		public enum AccuracyFlag { fExact, fHit, fMiss };

		#endregion

		
		#region Create

        //Creates from a Station object
        public static ItemInventory Create(STATION s)
        {
            ItemInventory obj = null;

            // Uses the base parameterless factory, then sets the keyed and scheduling fields
            // through their setters so change tracking sees them.
            obj = Create();
            obj.Crib = s.Crib;
            obj.CribBin = s.CribBin;
            obj.ItemNumber = s.Item;
            obj.BinQuantity = s.BinQuantity;
            // The DateRequested setter strips milliseconds, so the later comparison with
            // EndPartial uses the truncated time.
            obj.DateRequested = DateTimeHelper.Now;

            CycleCountStatisticsObj stats = s.GetCycleCountStatisticsObject(true);

            if (stats != null)
            {
                obj.CycleCountSettingsNo = stats.CacheObject.CycleCountSettingsNo;
                // A due date is set only when the partial period ends after the request time;
                // otherwise DateDue stays null.
                if (stats.EndPartial > obj.DateRequested)
                    obj.DateDue = stats.EndPartial;
            }

            // These fields are assigned directly because their properties are read-only, so no
            // change notifications are raised for them.
            obj._itemType = s.ItemType;
            obj._serialized = s.Serialized;
            obj._description1 = s.Description1;
            obj._description2 = s.Description2;
            obj._dateLastCount = s.DateLastCount;
            // Starts equal to BinQuantity; the two can diverge only through the mapper or later
            // BinQuantity changes.
            obj._currentBinQuantity = s.BinQuantity;

            return obj;
        }


        #endregion

        #region Overrides
        [Browsable(false)]
        protected override bool IsDirtyLookup
        {
            get
            {
                // A new object counts as dirty unless both key fields are empty; setting either
                // one is enough.
                if (IsNew && !(string.IsNullOrEmpty(_cribBin) && string.IsNullOrEmpty(_itemNumber)))
                    return true;

                // For an existing object, only changes to CribBin or ItemNumber mark it dirty; the
                // count fields alone do not.
                if (IsDirtyField("_cribBin") || IsDirtyField("_itemNumber"))
                    return true;

                return false;
            }
        }
        #endregion

        /// <summary>
        /// Re-runs every validation rule so the accuracy message refreshes, but only once a count
        /// has been entered.
        /// </summary>
        public void ShowIndicator()
        {
            if (BinCount != null)
            {
                ValidationRules.CheckRules();
            }
        }

        public CycleCountSettings CycleCountSettingsObject
        {
            get
            {
                // A null CycleCountSettingsNo is looked up as 0. Once loaded, the settings are not
                // re-read if the number changes later.
                if (_settings == null)
                    _settings = CycleCountSettings.SettingsCache.ReadCache(CycleCountSettingsNo.GetValueOrDefault());

                return GetProperty(CycleCountSettingsObjectProperty, _settings);
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Expected Count", 6)]
        public int? ExpectedCount
        {
            get
            {
               // Before counting, the station's current quantity is expected. After counting,
               // BinQuantity is used, which OnBinCountChanged set from CurrentBinQuantity at count
               // time.
               if (DateCounted == null)
                    return CurrentBinQuantity;
                else
                    return BinQuantity ;
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Expected Accuracy (%)", 11)]
        public int ExpectedAccuracy
        {
            get
            {
                // Falls back to 100 when there are no settings or the setting is null.
                // ComputeAccuracyFlag treats 100 as requiring an exact match.
                if (this.CycleCountSettingsObject != null)
                    return (int)CycleCountSettingsObject.ExpectedAccuracy.GetValueOrDefault(100);
                else
                    return 100;
            }
        }

        public bool HideExpectedCount
        {
            get
            {
                // True only when the option equals exactly 1; any other value, or missing
                // settings, leaves the expected count visible.
                if (this.CycleCountSettingsObject != null && (CycleCountSettingsObject.HideExpectedCountOption == 1))
                    return true;
                else
                    return false;
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Count Class", 10)]
        public string CycleCountClassName
        {
            get
            {
                if (this.CycleCountSettingsObject != null)
                    return CycleCountSettingsObject.CycleCountClassId;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Called by the BinCount setter after its change notification. Each property set here
        /// raises its own notifications.
        /// </summary>
        private void OnBinCountChanged()
        {
            if (BinCount != null)
            {
                DateCounted = DateTimeHelper.CurrentTime;
                EmployeeNumber = EMPLOYEE.GetCurrentUserId();
                // Freezes the expected quantity at the moment of counting; ExpectedCount switches
                // to this value once DateCounted is set.
                BinQuantity = CurrentBinQuantity;
            }

            else
            {
                // Clearing a count (see ClearCount) resets the date and employee but leaves
                // BinQuantity at its last value.
                DateCounted = null;
                EmployeeNumber = null;
            }
        }

        //Quantity Accuracy Matrix:
        /*
        Counted     BinQty      Accuracy        Flag    Description
        ---------   ---------   --------        -----   ----------------
        Count > 0   BinQty = 0   --             fMiss   We're expecting 0, so return 100% miss.
        Count = x   BinQty = x  Accurate        fExact  Counted = Bin Qty, return exact.
        Count = x   BinQty = y  0 < Acc < 100   fHit    Counted != Bin Qty and Acc exists, and nMargin is less than the positive or negative accuracy
        Count = x   BinQty = y  0 < Acc < 100   fMiss   Not fHit
        Count = x   BinQty = y  Inaccurate      fMiss   Bin Qty != Count, and Accuracy == 0.
        Count = x   BinQty = y  Accurate = 100  fMiss   Counted != Bin Qty, which is inaccurate.
       */
        public static AccuracyFlag ComputeAccuracyFlag(int nExpected, int nActual, int nExpectedAcc)
        {
            // Any path that does not assign a better flag reports a miss.
            AccuracyFlag nFlag = AccuracyFlag.fMiss;
            // Absolute difference, so over-counts and under-counts are judged alike.
            int nMargin = Math.Abs(nActual - nExpected);

            // With a zero expectation or a zero required accuracy, both inner branches give fExact
            // only when the counts are equal and fMiss otherwise. This branch also keeps the
            // percentage below from dividing by zero.
            if ((nExpected == 0) || (nExpectedAcc == 0))
            {
                if (nExpectedAcc == 0)
                    nFlag = (nMargin == 0 ? AccuracyFlag.fExact : AccuracyFlag.fMiss);

                else if (nMargin != 0)
                    nFlag = AccuracyFlag.fMiss;

                else
                    nFlag = AccuracyFlag.fExact;
            }
            else
            {
                // Example: expected 50, actual 45, margin 5, so 100 - 5/50*100 = 90. A required
                // accuracy of 90 gives fHit, while 95 gives fMiss. An exact count also yields fHit
                // here, not fExact.
                if (nExpectedAcc < 100)
                {
                    // Dividing by 1.0 forces floating-point math so 5/50 is not truncated to 0.
                    // The int cast then truncates: expected 3, actual 2 gives 66.67, which becomes
                    // 66. Large margins go negative, for example expected 10, actual 40 gives
                    // -200.
                    int nMarginOfError = (int)(100 - nMargin / 1.0 / nExpected * 100);

                    if (nMarginOfError >= nExpectedAcc)
                        nFlag = AccuracyFlag.fHit;

                    else
                        nFlag = AccuracyFlag.fMiss;
                }
                else
                    nFlag = (nExpected == nActual ? AccuracyFlag.fExact : AccuracyFlag.fMiss);
            }

            return nFlag;
        }

        /// <summary>
        /// The base rules are registered first, then two rules are attached to BinCount.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            ValidationRules.AddRule<ItemInventory>(CheckCountAccuracy, "BinCount");
            // Rejects negative counts and reports the property under the name "Actual Count".
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BinCount", "Actual Count", 0));
        }

        public void ClearCount()
        {
            this.BinCount = null;
        }

        /// <summary>
        /// Returns true when nothing is counted. Otherwise it always returns false, so a message is
        /// always recorded: "OK" at Information severity or a range warning at Warning severity. In
        /// CSLA, neither severity makes the object invalid.
        /// </summary>
        public static bool CheckCountAccuracy(ItemInventory target, RuleArgs e)
        {
            bool nPassed = true;

            if (target.BinCount != null)
            {
                nPassed = false;

                // A null BinQuantity is compared as 0, which reaches ComputeAccuracyFlag's
                // zero-expectation branch, where only a count of 0 avoids fMiss.
                if (ComputeAccuracyFlag(target.BinQuantity.GetValueOrDefault(), target.BinCount.GetValueOrDefault(), target.ExpectedAccuracy) != AccuracyFlag.fMiss)
                {
                    e.Description = "OK";
                    e.Severity = Csla.Validation.RuleSeverity.Information;
                }
                else
                {
                    e.Description = "The quantity is outside the expected range";
                    e.Severity = RuleSeverity.Warning;
                }
            }
            return nPassed;
        }

        private static void AddClassReferentialIntegrityRules()
        {
            // Declares a relationship from this record to the CycleCountDetail table on CribBin
            // with the EnforceRelationship rule.
            IMPLEMENT_RELATEDTABLEEX("CycleCountDetail", "CribBin", Csla.WORMapper.Util.IntegrityRule.EnforceRelationship);
        }


        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

		#region Properties

        /// <summary>
        /// Marked as the data-object key, matching GetPrimaryKeyValue.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, false)]
        [ReadOnly(true)]
        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Crib-Bin", 0)]
        public string CribBin
        {
            get
            {
                return _cribBin;
            }
            set
            {
                if (_cribBin != value)
                {
                    // Passes the old value and the field name "_cribBin", the same name
                    // IsDirtyLookup checks through IsDirtyField.
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Item", 1)]
        public string ItemNumber
        {
            get
            {
                return _itemNumber;
            }
            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Scheduled", 9)]
        public DateTime? DateRequested
        {
            get
            {
                return _dateRequested;
            }
            set
            {
                if (_dateRequested != value)
                {
                    OnPropertyChanging("DateRequested", _dateRequested, "_dateRequested");
                    _dateRequested = value;
                    // Milliseconds are stripped after the inequality test, so a value differing
                    // only in milliseconds still raises change events.
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateRequested);
                    OnPropertyChanged("DateRequested");
                }
            }
        }

        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Counted", 7)]
        public DateTime? DateCounted
        {
            get
            {
                return _dateCounted;
            }
            set
            {
                if (_dateCounted != value)
                {
                    OnPropertyChanging("DateCounted", _dateCounted, "_dateCounted");
                    _dateCounted = value;
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateCounted);
                    OnPropertyChanged("DateCounted");
                }
            }
        }

        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Actual Count", 4)]
        public int? BinCount
        {
            get
            {
                return _binCount;
            }
            set
            {
                if (_binCount != value)
                {
                    OnPropertyChanging("BinCount", _binCount, "_binCount");
                    _binCount = value;
                    OnPropertyChanged("BinCount");
                    // Runs after the BinCount notification, so the date, employee and BinQuantity
                    // updates follow the count change.
                    OnBinCountChanged();
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        public int? BinQuantity
        {
            get
            {
                return _binQuantity;
            }
            // Internal setter: only code in this assembly, such as OnBinCountChanged and Create,
            // can change the expected quantity.
            internal set
            {
                if (_binQuantity != value)
                {
                    OnPropertyChanging("BinQuantity", _binQuantity, "_binQuantity");
                    _binQuantity = value;
                    OnPropertyChanged("BinQuantity");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Employee ID", 13)]
        public string EmployeeNumber
        {
            get
            {
                return _employeeNumber;
            }
            internal set
            {
                if (_employeeNumber != value)
                {
                    OnPropertyChanging("EmployeeNumber", _employeeNumber, "_employeeNumber");
                    _employeeNumber = value;
                    OnPropertyChanged("EmployeeNumber");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        public DateTime? DateReconciled
        {
            get
            {
                return _dateReconciled;
            }
            internal set
            {
                if (_dateReconciled != value)
                {
                    OnPropertyChanging("DateReconciled", _dateReconciled, "_dateReconciled");
                    _dateReconciled = value;
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateReconciled);
                    OnPropertyChanged("DateReconciled");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        public short? Crib
        {
            get
            {
                return _crib;
            }
            internal set
            {
                if (_crib != value)
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    _crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        [ValviVik.CribMaster.Util.DisplayColumn("Due", 8)]
        public DateTime? DateDue
        {
            get
            {
                return _dateDue;
            }
            internal set
            {
                if (_dateDue != value)
                {
                    OnPropertyChanging("DateDue", _dateDue, "_dateDue");
                    _dateDue = value;
                    ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateDue);
                    OnPropertyChanged("DateDue");
                }
            }
        }

        [ReadOnly(true)]
        [DataMember()]
        public int? CycleCountSettingsNo
        {
            get
            {
                return _cycleCountSettingsNo;
            }
            internal set
            {
                if (_cycleCountSettingsNo != value)
                {
                    OnPropertyChanging("CycleCountSettingsNo", _cycleCountSettingsNo, "_cycleCountSettingsNo");
                    _cycleCountSettingsNo = value;
                    OnPropertyChanged("CycleCountSettingsNo");
                }
            }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Description", 2)]
        public string Description1
        {
            // Read-only; filled only by Create or the mapper.
            get { return this._description1; }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Description2", -1)]
        public string Description2
        {
            get { return this._description2; }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Item Type", -1)]
        public short? ItemType
        {
            get { return this._itemType; }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Serialized", -1)]
        public int? Serialized
        {
            get { return this._serialized; }
        }

        [ValviVik.CribMaster.Util.DisplayColumn("Last Counted", 10)]
        public DateTime? DateLastCount
        {
            get { return this._dateLastCount; }
        }

        public int? CurrentBinQuantity
        {
            get { return this._currentBinQuantity; }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        protected ItemInventory()
        {
        }
        #endregion

		#region GetPrimaryKeyValue

        /// <summary>
        /// Matches GetPrimaryKeyMember, which names the same field for the mapper.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _cribBin;
        }	
		#endregion

		//Used by WORMapper
		protected override string GetPrimaryKeyMember()
		{
			return "_cribBin";
		}

		#region IObjectHelper 

		/// <summary>
		/// Field access by name for the mapper. The case labels must match the field names exactly,
		/// and any other name throws.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get {
				switch(memberName)
				{
					case "_cribBin":
					return _cribBin;
					case "_itemNumber":
					return _itemNumber;
					case "_dateRequested":
					return _dateRequested;
					case "_dateCounted":
					return _dateCounted;
					case "_binCount":
					return _binCount;
					case "_binQuantity":
					return _binQuantity;
					case "_employeeNumber":
					return _employeeNumber;
					case "_dateReconciled":
					return _dateReconciled;
					case "_crib":
					return _crib;
					case "_dateDue":
					return _dateDue;
					case "_cycleCountSettingsNo":
					return _cycleCountSettingsNo;
					case "_description1":
					return _description1;
					case "_description2":
					return _description2;
					case "_itemType":
					return _itemType;
					case "_serialized":
					return _serialized;
					case "_dateLastCount":
					return _dateLastCount;
					case "_currentBinQuantity":
					return _currentBinQuantity;
					default:
					throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
				}
			}
			set {
				// While loading, null column values are skipped, so the field keeps whatever value
				// it already had.
				if (value == null && this.IsLoading)
					return;

				switch(memberName)
				{
					case "_cribBin":
					// Each cast needs the exact boxed type; for example, a boxed int passed for
					// _crib (short?) throws InvalidCastException.
					_cribBin = (string)value;
					break;
					case "_itemNumber":
					_itemNumber = (string)value;
					break;
					case "_dateRequested":
					_dateRequested = (DateTime?)value;
					break;
					case "_dateCounted":
					_dateCounted = (DateTime?)value;
					break;
					case "_binCount":
					_binCount = (int?)value;
					break;
					case "_binQuantity":
					_binQuantity = (int?)value;
					break;
					case "_employeeNumber":
					_employeeNumber = (string)value;
					break;
					case "_dateReconciled":
					_dateReconciled = (DateTime?)value;
					break;
					case "_crib":
					_crib = (short?)value;
					break;
					case "_dateDue":
					_dateDue = (DateTime?)value;
					break;
					case "_cycleCountSettingsNo":
					_cycleCountSettingsNo = (int?)value;
					break;
					case "_description1":
					_description1 = (string)value;
					break;
					case "_description2":
					_description2 = (string)value;
					break;
					case "_itemType":
					_itemType = (short?)value;
					break;
					case "_serialized":
					_serialized = (int?)value;
					break;
					case "_dateLastCount":
					_dateLastCount = (DateTime?)value;
					break;
					case "_currentBinQuantity":
					_currentBinQuantity = (int?)value;
					break;
					default:
					throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}",memberName));
				}
			}
		}

		#endregion

        public int CompareTo(ItemInventory other)
        {
            // Sorts by CribBin using culture-sensitive string comparison, where a null key sorts
            // before any other value; other must not be null.
            return string.Compare(this._cribBin, other._cribBin);
        }


		#region Children
        
        [Browsable(false)]
        public Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get
            {
                // The child list is obtained through the registered LinkedFilesList property.
                return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty);
            }
        }

		#endregion
	}
}
