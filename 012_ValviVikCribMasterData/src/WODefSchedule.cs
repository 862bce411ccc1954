/*
 * Holds one schedule row that links a template (WODefNo) to an asset (AssetNo) and stores its
 * interval settings, the last and next dates and run units, and audit columns. The mapped columns
 * live in plain fields. Public properties wrap them and raise changing and changed notifications,
 * and the IObjectHelper indexer reads and writes each field by member name without going through
 * the setters. The text of the asset and template lookups is kept in step with the foreign-key
 * numbers: setting an ID string looks up the record, and the object setter then assigns the
 * number. Validation rules registered on the numbers refresh the text. A rule on a pseudo-property
 * is re-run whenever a scheduling input changes, and on the client it asks for the schedule to be
 * recalculated.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Validation;
using Csla.WORMapper.Util;
using Csla.WORMapper;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data {
	/// <summary>
	/// Each permission attribute pairs one operation with a named right string, and the class is
	/// exposed as a data object for design-time binding.
	/// </summary>
	[Serializable]
	[DisplayName("Work Order Schedule")]
	[DataObject(true)]
	[Permission(PermissionType.Create, "WO Schedule:Add")]
	[Permission(PermissionType.Write, "WO Schedule:Edit")]
	[Permission(PermissionType.Delete, "WO Schedule:Delete")]
	[Permission(PermissionType.Get, "WO Schedule:View")]
	public class WODefSchedule : PersistBase<WODefSchedule>, IComparable<WODefSchedule>, IActiveRecord, IObjectHelper {

		#region Reinitialize Data
		/// <summary>
		/// Starts a new schedule with interval type 0, not floating and active; these are set after
		/// the base create call so they are the values a new record begins with.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
			// Assigned through the property rather than the field, so the changing and changed
			// notifications fire here as they do for user edits.
			IntervalType = 0;
			FloatSchedule = false;
			WODefScheduleInactive = false;
		}
		#endregion

		#region Lookup

		/// <summary>
		/// The cache is a registered managed property but is created lazily, so both the getter and
		/// the setter check FieldExists before using it.
		/// </summary>
		private static readonly PropertyInfo<SingleObjectCache<Asset>> AssetObjectProperty = RegisterProperty(new PropertyInfo<SingleObjectCache<Asset>>("AssetObject"));
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Asset AssetObject {
			get {
				if (!FieldManager.FieldExists(AssetObjectProperty))
					LoadProperty(AssetObjectProperty, new SingleObjectCache<Asset>());
				// The cache is asked for the asset matching the current AssetNo, so this getter
				// follows the number held in the field.
				return GetProperty(AssetObjectProperty).GetObject(this, AssetNo);
			}
			set {
				if (!FieldManager.FieldExists(AssetObjectProperty))
					LoadProperty(AssetObjectProperty, new SingleObjectCache<Asset>());
 				// The reference is stored before AssetNo is set; AssetNo is then updated, and the
 				// lookup text is refreshed directly because the AssetNo setter does nothing when
 				// the number is unchanged.
 				GetProperty(AssetObjectProperty).SetObjectReference(this, value);
				// Assigning null clears AssetNo; otherwise the asset's own number is copied, so
				// number and reference agree.
				AssetNo = value == null ? (int?)null : value.AssetNo;
				RefreshAssetLookups();
			}
		}

		/// <summary>
		/// Called from within a validator to synchronize the AssetnoObject with the AssetNo reference
		/// after the AssetNo property has been updates
		/// </summary>
		private void RefreshAssetLookups() {
			// Reads back through the AssetObject getter, so the text fields always reflect
			// whatever the current AssetNo resolves to; when nothing resolves, all three are
			// cleared together.
			var assetObject = AssetObject;
			if (assetObject != null) {
				_assetID = assetObject.AssetID;
				_assetDescription = assetObject.AssetDescription;
				_assetLocation = assetObject.AssetLocation;

			} else {
				_assetID = null;
				_assetDescription = null;
				_assetLocation = null;
			}
		}

		[Browsable(true)]
		public string AssetID {
			get { return AssetObject != null ? AssetObject.AssetID : _assetID; } // _assetID is used when _assetObject is null (transient object)
			set {
				// Only a real change in the text does anything; assigning the same ID, or null
				// over null, skips both the lookup and the notification.
				if (!string.Equals(_assetID, value)) {
					_assetID = value;
					// A null or empty ID skips the database query entirely and is treated as
					// clearing the asset.
					Asset assetObject = string.IsNullOrEmpty(_assetID) ? null : Asset.GetFirst("AssetID={0}", string.Empty, value);
					// Both a found asset and an empty ID go through the AssetObject setter; for
					// example assigning "" sets AssetNo to null and clears the ID, description and
					// location.
					if (assetObject != null || string.IsNullOrEmpty(_assetID))
						AssetObject = assetObject; // AssetObject property will refresh lookups
					else {
						// An unknown ID is kept so ValidAssetID can report it; the asset number and details are cleared.
						_assetNo = null;
						_assetDescription = null;
						_assetLocation = null;
					}
					// Raised in both branches, so validation of AssetID runs whether the lookup
					// succeeded or not.
					PropertyHasChanged("AssetID");
				}
			}
		}
		/// <summary>
		/// Same lazy-cache pattern as AssetObjectProperty, keyed on WODefNo.
		/// </summary>
		private static readonly PropertyInfo<SingleObjectCache<WODef>> WODefObjectProperty = RegisterProperty(new PropertyInfo<SingleObjectCache<WODef>>("WODefObject"));
		/// <summary>
		/// The Work Order Template associated with this schedule
		/// </summary>
		[Browsable(false)]
		public WODef WODefObject {
			get {
				if (!FieldManager.FieldExists(WODefObjectProperty))
					LoadProperty(WODefObjectProperty, new SingleObjectCache<WODef>());
				return GetProperty(WODefObjectProperty).GetObject(this, WODefNo);
			}
			set {
				if (!FieldManager.FieldExists(WODefObjectProperty))
					LoadProperty(WODefObjectProperty, new SingleObjectCache<WODef>());
				GetProperty(WODefObjectProperty).SetObjectReference(this, value);
				// For a non-null template only WODefNo is assigned and the method returns;
				// refreshing the ID and description in that case is left to the
				// SyncWODefWithWODefNo rule registered on WODefNo.
				if (value != null) {
					WODefNo = value.WODefNo;
					return;
				}
				// With null, the number is cleared and RefreshWODefLookups then clears the ID and
				// description, because WODefObject now resolves to nothing.
				WODefNo = null;
				RefreshWODefLookups();
			}
		}

		/// <summary>
		/// Called from within a validator to synchronize the WODefObject with the WODefNo reference
		/// after the WODefNo property has been updates
		/// </summary>
		private void RefreshWODefLookups() {
			// Mirrors RefreshAssetLookups: both text fields are set from the resolved template or
			// both are cleared.
			var wODefObject = WODefObject;
			if (wODefObject != null) {
				_wODefID = wODefObject.WODefID;
				_wODefDescription = wODefObject.WODefDescription;

			} else {
				_wODefID = null;
				_wODefDescription = null;
			}
		}

		/// <summary>
		/// Excluded from undo snapshots, so undoing edits never restores a stale cached lookup;
		/// unlike the other caches it is a plain field created on demand.
		/// </summary>
		[NotUndoable]
		private SingleObjectCache<WO> _WO;
		/// <summary>
		/// Returns null without creating the cache when WONo is unset; otherwise the cache is
		/// created once and asked for the WO matching WONo.
		/// </summary>
		public WO GetWOObject() {
			if (WONo == null)
			    return null;

			if (_WO == null)
				_WO = new SingleObjectCache<WO>();

			return _WO.GetObject(WONo);
		}

		/// <summary>
		/// A WO can be generated from a WO Template/WO schedule
		/// </summary>
		[Browsable(false)]
		public WO WOObject { get { return GetWOObject(); } }

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string WODescription {
			get {
				// Returns an empty string rather than null when no WONo is linked, so bound
				// columns never display null.
				return (WOObject == null) ? string.Empty : WOObject.WODescription;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string WOID {
			get {
				return (WOObject == null) ? string.Empty : WOObject.WOID;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string PartsCribName {
			get {
				// The description helper is built on first use for the "Name" column and reused
				// afterwards; it is asked for the description of the current PartsCrib number.
				if (_cribName == null)
					_cribName = new LightWeightDescription<ValviVik.CribMaster.Data.Crib>("Name");
				return _cribName.GetDescription(_partsCrib);
			}
		}
		LightWeightDescription<Crib> _cribName = null;


		#region IntervalTypeObject - Specialized NameValue Class Property
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NameValueListBase<byte, string>.NameValuePair IntervalTypeObject {
			get {
				// An unset IntervalType is looked up as key 0, the same value DataPortal_Create
				// assigns.
				return WORMapperNameValueListBase<byte, string, IntervalType, NameValueLists.IntervalTypeList>.GetList().GetItemByKey(IntervalType.GetValueOrDefault((byte)0));
			}
			set {
				// Only the pair's Key is stored, so the pair must not be null.
				IntervalType = value.Key;
			}
		}
		#endregion

		#region PriorityObject - Specialized NameValue Class Property
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NameValueListBase<int, string>.NameValuePair PriorityObject {
			get {
				// An unset Priority is looked up as 0; the setter below narrows the list's int key
				// to byte before storing it.
				return EnumNameValueListBase<ValviVik.CribMaster.Data.WODefSchedulePriority, int, NameValueLists.WODefSchedulePriorityList>.GetList()[Priority.GetValueOrDefault((byte)0)];
			}
			set {
				Priority = (byte)value.Key;
			}
		}
		#endregion

		public string WODefID {
			get { return _wODefID; }
			set {
				// Only a real change triggers the lookup; unlike AssetID, an empty ID is still
				// passed to the query.
				if (!string.Equals(value, _wODefID)) {
					_wODefID = value;
					// The filter excludes inactive templates, so typing the ID of an inactive
					// template lands in the else branch, leaves WODefNo cleared, and ValidWODefID
					// then reports the ID as invalid.
					WODef object_ = WODef.GetFirst("WODefID={0} AND NOT WODefInactive = {1}", "WODEFID", _wODefID, true);
					if (object_ != null)
						WODefObject = object_;
					else {
						// Without a match, the entered ID is kept for the validation message while
						// the number and description are cleared.
						_wODefDescription = null;
						_wODefNo = null;
						PropertyHasChanged("WODefID");
					}
				}
			}
		}
		#endregion

		#region IsDirtyLookup
		[Browsable(false)]
		protected override bool IsDirtyLookup {
			get {
				// True for a new record that has either lookup ID filled in, or for any record
				// whose template or asset ID field has changed; for example, a new schedule with
				// only AssetID "A1" set counts as dirty.
				return ((IsNew && (!string.IsNullOrEmpty(_wODefID) || !string.IsNullOrEmpty(_assetID)))
					|| IsDirtyField("_wODefID") || IsDirtyField("_assetID"));
			}
		}
		#endregion

		#region RecalculateSchedule
		/// <summary>
		/// Recalculates whether schedule should generate a new WO/WOI, based on current properties of schedule
		/// </summary>
		private void RecalculateSchedule() {
			// Hands this instance to the static RecalculateSchedule on WO; it is reached only
			// through RecalculateScheduleOnChange.
			WO.RecalculateSchedule(this);
		}
		#endregion		

		#region Non-Static Rules
		protected override void AddBusinessRules() {
			// Base rules are added first, and the rules for this class are appended after them.
			base.AddBusinessRules();
			// Test if value is not default (zero-value for field's type)
			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "WODefNo");

			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<byte>, "IntervalType");

			// Asset validation is split: ValidAssetID and CheckAssetInactive are keyed on the text
			// ID, while the refresh rule is keyed on the number.
			ValidationRules.AddRule<WODefSchedule>(ValidAssetID, "AssetID");
			ValidationRules.AddRule<WODefSchedule>(CheckAssetInactive, "AssetID");
			ValidationRules.AddRule<WODefSchedule>(SyncAssetWithAssetNo, "AssetNo");
			// Add dependancies
			ValidationRules.AddDependentProperty("AssetNo", "AssetID", false);

			// Test if value is not null or an empty for string
			ValidationRules.AddRule(CommonRules.StringRequired, "WODefID");
			// ValidWODefID catches an ID that resolved to nothing, while the three WODefNo rules
			// cover changing the template while a WONo is linked, an inactive template, and text
			// refresh.
			ValidationRules.AddRule<WODefSchedule>(ValidWODefID, "WODefID");
			ValidationRules.AddRule<WODefSchedule>(BlockWODefChangeIfActiveWO, "WODefNo");
			ValidationRules.AddRule<WODefSchedule>(CheckWODefInactive, "WODefNo");
			ValidationRules.AddRule<WODefSchedule>(SyncWODefWithWODefNo, "WODefNo");
			// Add dependancies
			ValidationRules.AddDependentProperty("WODefNo", "WODefID", true);

			ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<System.DateTime>, "BaseDate");

			// RunUnitsInterval and Interval each get a minimum of 1, and OvrWODueDays further down
			// gets a minimum of 0.
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("RunUnitsInterval", 1));
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("Interval", 1));
			// Each rule that depends on the interval type is also made dependent on IntervalType,
			// so switching the type re-checks the matching required field.
			ValidationRules.AddRule<WODefSchedule>(CheckIntervalRequired, "Interval");
			ValidationRules.AddDependentProperty("IntervalType", "Interval");
			ValidationRules.AddRule<WODefSchedule>(CheckRunUnitsIntervalRequired, "RunUnitsInterval");
			ValidationRules.AddDependentProperty("IntervalType", "RunUnitsInterval");
			ValidationRules.AddRule<WODefSchedule>(CheckReasonCodeRequired, "ReasonCode");
			ValidationRules.AddDependentProperty("IntervalType", "ReasonCode");
			ValidationRules.AddRule<WODefSchedule>(CheckNextDateRequired, "OverrideNextWODate");
			ValidationRules.AddDependentProperty("IntervalType", "OverrideNextWODate");
		    ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("OvrWODueDays", 0));

		    // recalculate the schedule dates whenever any base data is changed (other than on a recalculate cycle, which uses a new instance)
		    ValidationRules.AddRule<WODefSchedule>(RecalculateScheduleOnChange, "NP:FORCERECALCULATE"); // use a pseudo-propertyname to prevent actual validator hookup
			// Nine scheduling inputs are listed as sources for the pseudo-property, so a change to
			// any of them re-runs RecalculateScheduleOnChange; OverrideNextRunUnits and Priority
			// are not among them.
			ValidationRules.AddDependentProperty("OverrideNextWODate", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("Interval", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("IntervalType", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("PreferredDay", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("FloatSchedule", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("BaseRunUnits", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("RunUnitsInterval", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("WODefNo", "NP:FORCERECALCULATE");
		    ValidationRules.AddDependentProperty("BaseDate", "NP:FORCERECALCULATE");
		}

		/// <summary>
		/// Fails only when text was entered but no asset resolves; because the AssetID setter keeps
		/// an unknown ID and clears AssetNo, typing "XYZ" with no match produces "Invalid Asset ID
		/// value 'XYZ'".
		/// </summary>
		protected static bool ValidAssetID(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			if (!string.IsNullOrEmpty(target.AssetID) && target.AssetObject == null) {
				e.Description = String.Format("Invalid Asset ID value '{0}'", target.AssetID);
			    isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Same check for the template; WODefID returns the stored text, so an unmatched or
		/// inactive ID stays visible in the message.
		/// </summary>
		protected static bool ValidWODefID(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			if (!string.IsNullOrEmpty(target.WODefID) && target.WODefObject == null) {
				e.Description = String.Format("Invalid WO Template ID value '{0}'", target.WODefID);
			    isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Never fails; it exists only so that an AssetNo change, including one made by the mapper
		/// or by code that sets the number directly, rebuilds the asset text fields.
		/// </summary>
		protected static bool SyncAssetWithAssetNo(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// Called from validator on the AssetNo property to refresh the lookups that may have been affected by the AssetNo change
			target.RefreshAssetLookups();
			return isValid;
		}

		/// <summary>
		/// Refreshes only when the number resolves to a template; when it resolves to nothing, the
		/// stored text is left as it is.
		/// </summary>
		protected static bool SyncWODefWithWODefNo(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// Called from validator on the WODefNo property to refresh the lookups that may have been affected by the WODefNo change
			if (target.WODefObject != null)
				target.RefreshWODefLookups();
			return isValid;
		}

		/// <summary>
		/// Fails when a WONo is linked and _wODefNo differs from its tracked original; for example,
		/// with WONo 10 set, picking another template is rejected until the WONo is cleared.
		/// </summary>
		protected static bool BlockWODefChangeIfActiveWO(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			if (target.WONo != null && target.IsDirtyField("_wODefNo"))
			{
				e.Description = String.Format("Work Order Template cannot be changed while open Work Order is associated with schedule", target.AssetID);
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Recalculates only when running at the client logical location, so rule runs elsewhere
		/// leave the computed dates alone; it always passes, so it never blocks saving.
		/// </summary>
		protected static bool RecalculateScheduleOnChange(WODefSchedule target, RuleArgs e) {
			if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
				target.RecalculateSchedule();
			return true; // this rule never fails
		}

		/// <summary>
		/// Skips a null or zero AssetNo and an asset that does not resolve (ValidAssetID reports
		/// that case); otherwise it fails when the asset's IActiveRecord flag is false.
		/// </summary>
		protected static bool CheckAssetInactive(WODefSchedule target, RuleArgs e)
		{
			var isValid = true;
			if (target.AssetNo.GetValueOrDefault(0) != 0 && target.AssetObject != null && !((IActiveRecord)target.AssetObject).IsActiveRecord)
			{
				e.Description = string.Format(Properties.Resource.IDS_MSG_RECORDINACTIVE, typeof(Asset).Name, target.AssetID);
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckIntervalRequired(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// An unset type counts as 0, so the Interval requirement applies to types 0 through 3
			// and to an unset type; a type of 4 or higher with no Interval passes.
			var intervalType = target.IntervalType.GetValueOrDefault((byte)0);
			if (!target.Interval.HasValue && intervalType <= 3) {
				e.Description = String.Format(Properties.Resource.IDS_MSG_INTERVALREQUIRED, NameValueLists.IntervalTypeList.GetDescription(intervalType));
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckRunUnitsIntervalRequired(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// Both sides are compared as nullable ints, so an unset IntervalType never matches and
			// never fails this rule.
			if (!target.RunUnitsInterval.HasValue && ((int?)target.IntervalType == (int?)Data.IntervalType.RunUnitsElapsed)) {
				e.Description = Properties.Resource.IDS_PLEASEENTERAMETERRUNUNITSINTERVAL;
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckReasonCodeRequired(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// ReasonCode is required only for the UntilManual type; null and empty strings both
			// count as missing.
			if (string.IsNullOrEmpty(target.ReasonCode) && (int?)target.IntervalType == (int?)Data.IntervalType.UntilManual) {
				e.Description = Properties.Resource.IDS_PLEASESPECIFYREASONCODEWHENUSINGINTERVAL;
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckNextDateRequired(WODefSchedule target, RuleArgs e) {
			var isValid = true;
			// A RunOnce schedule needs an explicit next date because OverrideNextWODate is the
			// only date this rule checks for it.
			if (!target.OverrideNextWODate.HasValue && (int?)target.IntervalType == (int?)Data.IntervalType.RunOnce) {
				e.Description = Properties.Resource.IDS_PLEASESPECIFYNEXTDATEWHENUSINGINTERVALONCE;
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckWODefInactive(WODefSchedule target, RuleArgs e)
		{
			var isValid = true;
			// Same skip conditions as CheckAssetInactive; the message names the template as "ID
			// [number]", for example "T1 [42]".
			if (target.WODefNo.GetValueOrDefault(0) != 0 && target.WODefObject != null && !((IActiveRecord)target.WODefObject).IsActiveRecord)
			{
				e.Description = string.Format(Properties.Resource.IDS_MSG_RECORDINACTIVE, typeof(WODef).Name, String.Format("{0} [{1}]", target.WODefObject.WODefID, target.WODefObject.WODefNo));
				isValid = false;
			}
			return isValid;
		}

		#endregion 

		#region Static Rules
		private static void AddClassReferentialIntegrityRules() {
			// Reservations that point here through ReservationWODefScheduleNo are registered with
			// Restrict.
			IMPLEMENT_RELATEDTABLEEX("Reservation", "ReservationWODefScheduleNo", IntegrityRule.Restrict);
			// Audit history rows are matched on KeyValue with the extra condition
			// TableName='WODEFSCHEDULE' on a second line, and are registered as Ignore with a
			// string key.
			IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='WODEFSCHEDULE'", IntegrityRule.Ignore | IntegrityRule.StringKey);
		}
		#endregion

		#region Referential Integrity
		protected override void AddReferentialIntegrityRules() {
			// The instance override only forwards to the static registration, so both paths
			// register the same two relations.
			AddClassReferentialIntegrityRules();
		}
		#endregion

		#region Object Property Implementations
		[Browsable(false)]
		public string UserValuePrefix {
			// Always empty for this class.
			get { return string.Empty; }
		}
		#endregion

		#region Virtual (Non-database) Properties

		/// <summary>
		/// A managed property with no field in the member-name indexer, so it lives only on the
		/// object and is not among the mapped columns.
		/// </summary>
		private static readonly PropertyInfo<bool> CreateWOProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CreateWO"));
		public bool CreateWO {
			get { return GetProperty(CreateWOProperty); }
			set { SetProperty(CreateWOProperty, value); }
		}

		public string IntervalTypeDesc {
			get {
				return IntervalTypeObject.Value;
			}
		}

		/// <summary>
		/// Implemented explicitly, so it is reached only through an IActiveRecord cast, as the
		/// inactive checks in this class do with their lookups; a schedule is active when its
		/// inactive flag is false.
		/// </summary>
		bool IActiveRecord.IsActiveRecord {
			get {
				return !_wODefScheduleInactive;
			}
		}

		#endregion
        
        #region Database Mapping

		[DisplayColumn("No.", 0)]
		[ReadOnly(true)]
		[DataObjectField(true, true)]
		public Int32 WODefScheduleNo {
			get { return _wODefScheduleNo; }
			internal set {
				// Every mapped setter follows this pattern: compare, announce the change with the
				// old value and field name, assign, then announce the new value; an equal value
				// raises nothing.
				if (_wODefScheduleNo != value) {
					OnPropertyChanging("WODefScheduleNo", _wODefScheduleNo, "_wODefScheduleNo");
					_wODefScheduleNo = value;
					OnPropertyChanged("WODefScheduleNo");
				}
			}
		}
		public Int32? WODefNo {
			get { return _wODefNo; }
			set {
				if (_wODefNo != value) {
					OnPropertyChanging("WODefNo", _wODefNo, "_wODefNo");
					_wODefNo = value;
					OnPropertyChanged("WODefNo");
				}
			}
		}
		public Int32? AssetNo {
			get { return _assetNo; }
			set {
				if (_assetNo != value) {
					OnPropertyChanging("AssetNo", _assetNo, "_assetNo");
					_assetNo = value;
					OnPropertyChanged("AssetNo");
				}
			}
		}
		[ReadOnly(true)]
		public Byte? EquipmentType {
			get { return _equipmentType; }
			internal set {
				if (_equipmentType != value) {
					OnPropertyChanging("EquipmentType", _equipmentType, "_equipmentType");
					_equipmentType = value;
					OnPropertyChanged("EquipmentType");
				}
			}
		}

        /// <summary>
		/// Date associated with the most recent WO generated from this schedule.
		/// </summary>
		[DisplayColumn("Last Date", 10)]
		[ReadOnly(true)]
		public DateTime? LastWODate {
			get { return _lastWODate; }
			internal set {
				if (_lastWODate != value) {
					OnPropertyChanging("LastWODate", _lastWODate, "_lastWODate");
					_lastWODate = value;
					// Milliseconds are stripped after the comparison, so assigning 10:00:00.500
					// over a stored 10:00:00.000 still raises both notifications even though the
					// stored value ends up unchanged.
					Utilities.StripMilliseconds(ref _lastWODate);
					OnPropertyChanged("LastWODate");
				}
			}
		}
		public DateTime? BaseDate {
			get { return _baseDate; }
			set {
				if (_baseDate != value) {
					OnPropertyChanging("BaseDate", _baseDate, "_baseDate");
					_baseDate = value;
					// The same stripping applies to every DateTime column, so values compared
					// later match what the database keeps at whole-second precision.
					Utilities.StripMilliseconds(ref _baseDate);
					OnPropertyChanged("BaseDate");
				}
			}
		}
		[DisplayColumn("Next Date", 7)]
		[ReadOnly(true)]
		public DateTime? NextWODate {
			get { return _nextWODate; }
			internal set {
				if (_nextWODate != value) {
					OnPropertyChanging("NextWODate", _nextWODate, "_nextWODate");
					_nextWODate = value;
					Utilities.StripMilliseconds(ref _nextWODate);
					OnPropertyChanged("NextWODate");
				}
			}
		}
		public DateTime? OverrideNextWODate {
			get { return _overrideNextWODate; }
			set {
				if (_overrideNextWODate != value) {
					OnPropertyChanging("OverrideNextWODate", _overrideNextWODate, "_overrideNextWODate");
					_overrideNextWODate = value;
					Utilities.StripMilliseconds(ref _overrideNextWODate);
					OnPropertyChanged("OverrideNextWODate");
				}
			}
		}
		/// <summary>
		/// Days between successive WO generated, not counting any adjustments for floating, weekends, etc
		/// </summary>
		[DisplayColumn("Interval", 8)]
		public Int32? Interval {
			get { return _interval; }
			set {
				if (_interval != value) {
					OnPropertyChanging("Interval", _interval, "_interval");
					_interval = value;
					OnPropertyChanged("Interval");
				}
			}
		}
		/// <summary>
		/// Dictates the method used to calculate when an WO of this type is next required
		/// </summary>
		[DisplayColumn("Type", 9)]
		public Byte? IntervalType {
			get { return _intervalType; }
			set {
				if (_intervalType != value) {
					OnPropertyChanging("IntervalType", _intervalType, "_intervalType");
					_intervalType = value;
					OnPropertyChanged("IntervalType");
				}
			}
		}
		/// <summary>
		/// For weekly schedules, set the day WO should be run.
		/// </summary>
		public Byte? PreferredDay {
			get { return _preferredDay; }
			set {
				if (_preferredDay != value) {
					OnPropertyChanging("PreferredDay", _preferredDay, "_preferredDay");
					_preferredDay = value;
					OnPropertyChanged("PreferredDay");
				}
			}
		}
		public Byte? Priority {
			get { return _priority; }
			set {
				if (_priority != value) {
					OnPropertyChanging("Priority", _priority, "_priority");
					_priority = value;
					OnPropertyChanged("Priority");
				}
			}
		}
		/// <summary>
		/// WO in Work In-Progress status associated with WODefSchedule
		/// </summary>
		[DisplayColumn("WO", 12)]
		[ReadOnly(true)]
		public Int32? WONo {
			get { return _wONo; }
			internal set {
				if (_wONo != value) {
					OnPropertyChanging("WONo", _wONo, "_wONo");
					_wONo = value;
					OnPropertyChanged("WONo");
				}
			}
		}
		public Boolean FloatSchedule {
			get { return _floatSchedule; }
			set {
				if (_floatSchedule != value) {
					OnPropertyChanging("FloatSchedule", _floatSchedule, "_floatSchedule");
					_floatSchedule = value;
					OnPropertyChanged("FloatSchedule");
				}
			}
		}
		[ReadOnly(true)]
		public Int32? LastRunUnits {
			get { return _lastRunUnits; }
			internal set {
				if (_lastRunUnits != value) {
					OnPropertyChanging("LastRunUnits", _lastRunUnits, "_lastRunUnits");
					_lastRunUnits = value;
					OnPropertyChanged("LastRunUnits");
				}
			}
		}
		public Int32? BaseRunUnits {
			get { return _baseRunUnits; }
			set {
				if (_baseRunUnits != value) {
					OnPropertyChanging("BaseRunUnits", _baseRunUnits, "_baseRunUnits");
					_baseRunUnits = value;
					OnPropertyChanged("BaseRunUnits");
				}
			}
		}
		[ReadOnly(true)]
		public Int32? NextRunUnits {
			get { return _nextRunUnits; }
			internal set {
				if (_nextRunUnits != value) {
					OnPropertyChanging("NextRunUnits", _nextRunUnits, "_nextRunUnits");
					_nextRunUnits = value;
					OnPropertyChanged("NextRunUnits");
				}
			}
		}
		public Int32? OverrideNextRunUnits {
			get { return _overrideNextRunUnits; }
			set {
				if (_overrideNextRunUnits != value) {
					OnPropertyChanging("OverrideNextRunUnits", _overrideNextRunUnits, "_overrideNextRunUnits");
					_overrideNextRunUnits = value;
					OnPropertyChanged("OverrideNextRunUnits");
				}
			}
		}
		/// <summary>
		/// A value of True prevents the system from generating WO based on this schedule
		/// </summary>
		[DisplayColumn("Inactive", 11)]
		public Boolean WODefScheduleInactive {
			get { return _wODefScheduleInactive; }
			set {
				if (_wODefScheduleInactive != value) {
					OnPropertyChanging("WODefScheduleInactive", _wODefScheduleInactive, "_wODefScheduleInactive");
					_wODefScheduleInactive = value;
					OnPropertyChanged("WODefScheduleInactive");
				}
			}
		}
		public Int32? RunUnitsInterval {
			get { return _runUnitsInterval; }
			set {
				if (_runUnitsInterval != value) {
					OnPropertyChanging("RunUnitsInterval", _runUnitsInterval, "_runUnitsInterval");
					_runUnitsInterval = value;
					OnPropertyChanged("RunUnitsInterval");
				}
			}
		}
		[DisplayColumn("Reason", 4)]
		public String ReasonCode {
			get { return _reasonCode; }
			set {
				if (_reasonCode != value) {
					OnPropertyChanging("ReasonCode", _reasonCode, "_reasonCode");
					_reasonCode = value;
					OnPropertyChanged("ReasonCode");
				}
			}
		}
		/// <summary>
		/// Default Parts Crib to use for WO generated from this schedule.
		/// </summary>
		public Int32? PartsCrib {
			get { return _partsCrib; }
			set {
				if (_partsCrib != value) {
					OnPropertyChanging("PartsCrib", _partsCrib, "_partsCrib");
					_partsCrib = value;
					OnPropertyChanged("PartsCrib");
				}
			}
		}
		[ReadOnly(true)]
		public DateTime? WodefscheduleAdddate {
			get { return _wodefscheduleAdddate; }
			internal set {
				if (_wodefscheduleAdddate != value) {
					OnPropertyChanging("WodefscheduleAdddate", _wodefscheduleAdddate, "_wodefscheduleAdddate");
					_wodefscheduleAdddate = value;
					Utilities.StripMilliseconds(ref _wodefscheduleAdddate);
					OnPropertyChanged("WodefscheduleAdddate");
				}
			}
		}
		[ReadOnly(true)]
		public string WodefscheduleAdduid {
			get { return _wodefscheduleAdduid; }
			internal set {
				if (_wodefscheduleAdduid != value) {
					OnPropertyChanging("WodefscheduleAdduid", _wodefscheduleAdduid, "_wodefscheduleAdduid");
					_wodefscheduleAdduid = value;
					OnPropertyChanged("WodefscheduleAdduid");
				}
			}
		}
		[ReadOnly(true)]
		public DateTime? WodefscheduleUpdatedate {
			get { return _wodefscheduleUpdatedate; }
			internal set {
				if (_wodefscheduleUpdatedate != value) {
					OnPropertyChanging("WodefscheduleUpdatedate", _wodefscheduleUpdatedate, "_wodefscheduleUpdatedate");
					_wodefscheduleUpdatedate = value;
					Utilities.StripMilliseconds(ref _wodefscheduleUpdatedate);
					OnPropertyChanged("WodefscheduleUpdatedate");
				}
			}
		}
		[ReadOnly(true)]
		public string WodefscheduleUpdateuid {
			get { return _wodefscheduleUpdateuid; }
			internal set {
				if (_wodefscheduleUpdateuid != value) {
					OnPropertyChanging("WodefscheduleUpdateuid", _wodefscheduleUpdateuid, "_wodefscheduleUpdateuid");
					_wodefscheduleUpdateuid = value;
					OnPropertyChanged("WodefscheduleUpdateuid");
				}
			}
		}
		/// <summary>
		/// Only applies for IntervalType of RunOnce, Number of days from LastWOGeneratedDate. If NULL, then next WO has start date of midnight.
		/// </summary>
		public Int32? OvrWODueDays {
			get { return _ovrWODueDays; }
			set {
				if (_ovrWODueDays != value) {
					OnPropertyChanging("OvrWODueDays", _ovrWODueDays, "_ovrWODueDays");
					_ovrWODueDays = value;
					OnPropertyChanged("OvrWODueDays");
				}
			}
		}

        /// <summary>
        /// A read-only view of the same field that WODefID returns, used as a display column; it
        /// has no setter, so reading it never triggers the template lookup.
        /// </summary>
        [DisplayColumn("Template ID", 1)]
        public String _WODefID
        {
            get { return _wODefID; }
        }
        [DisplayColumn("T Description", 2)]
        public String WODefDescription
        {
            get { return _wODefDescription; }
        }

        /// <summary>
        /// In this class the owner text is filled only through the member-name indexer; no property
        /// setter changes it.
        /// </summary>
        public String WODefOwner
        {
            get { return _wODefOwner; }
        }

        /// <summary>
        /// Read-only display view of the stored asset ID text; unlike AssetID it never falls back
        /// to the resolved asset.
        /// </summary>
        [DisplayColumn("Asset ID", 3)]
        public String _AssetID
        {
            get { return _assetID; }
        }
        [DisplayColumn("Description", 6)]
        public String AssetDescription
        {
            get { return _assetDescription; }
        }
        [DisplayColumn("Location", 5)]
        public String AssetLocation
        {
            get { return _assetLocation; }
        }


        #endregion

        #region Construction
        protected WODefSchedule() {
		}
		/// <summary>
		/// The startTracking flag is passed unchanged to the base constructor.
		/// </summary>
		public WODefSchedule(bool startTracking)
			: base(startTracking) {
		}

		#endregion

		#region PrimaryKey Management
		/// <summary>
		/// The key value and the member name returned below must agree with the indexer case
		/// "_wODefScheduleNo".
		/// </summary>
		public override object GetPrimaryKeyValue() {
			return _wODefScheduleNo;
		}

		protected override string GetPrimaryKeyMember() {
			return "_wODefScheduleNo";
		}
		#endregion

		#region IObjectHelper Implementation
		#region this[string]
		/// <summary>
		/// Lets the mapper read and write columns by field name; it touches the fields directly, so
		/// no notifications, validation or millisecond stripping occur.
		/// </summary>
		object IObjectHelper.this[string memberName] {
			get {
				switch (memberName) {
					case "_wODefScheduleNo": return _wODefScheduleNo;
					case "_wODefNo": return _wODefNo;
					case "_assetNo": return _assetNo;
					case "_equipmentType": return _equipmentType;
					case "_lastWODate": return _lastWODate;
					case "_baseDate": return _baseDate;
					case "_nextWODate": return _nextWODate;
					case "_overrideNextWODate": return _overrideNextWODate;
					case "_interval": return _interval;
					case "_intervalType": return _intervalType;
					case "_preferredDay": return _preferredDay;
					case "_priority": return _priority;
					case "_wONo": return _wONo;
					case "_floatSchedule": return _floatSchedule;
					case "_lastRunUnits": return _lastRunUnits;
					case "_baseRunUnits": return _baseRunUnits;
					case "_nextRunUnits": return _nextRunUnits;
					case "_overrideNextRunUnits": return _overrideNextRunUnits;
					case "_wODefScheduleInactive": return _wODefScheduleInactive;
					case "_runUnitsInterval": return _runUnitsInterval;
					case "_reasonCode": return _reasonCode;
					case "_partsCrib": return _partsCrib;
					case "_wodefscheduleAdddate": return _wodefscheduleAdddate;
					case "_wodefscheduleAdduid": return _wodefscheduleAdduid;
					case "_wodefscheduleUpdatedate": return _wodefscheduleUpdatedate;
					case "_wodefscheduleUpdateuid": return _wodefscheduleUpdateuid;
					case "_ovrWODueDays": return _ovrWODueDays;
					case "_wODefID": return _wODefID;
					case "_wODefDescription": return _wODefDescription;
					case "_wODefOwner": return _wODefOwner;
					case "_assetID": return _assetID;
					case "_assetDescription": return _assetDescription;
					case "_assetLocation": return _assetLocation;
				}
				// Any member name not listed above throws, so a new column needs a case both here
				// and in the setter.
				throw new Exception(String.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
			}
			set {
				// Casts below unbox exact types: a boxed int sent for _intervalType would throw
				// InvalidCastException, and null sent outside loading for _wODefScheduleNo or
				// either bool field throws NullReferenceException.
				if (value == null && IsLoading)
					return; // null values are not mapped, unless set value is different from reset default (in reset member was called to initialize field to non-default value)
				switch (memberName) {
					case "_wODefScheduleNo": _wODefScheduleNo = (Int32)value; break;
					case "_wODefNo": _wODefNo = (Int32?)value; break;
					case "_assetNo": _assetNo = (Int32?)value; break;
					case "_equipmentType": _equipmentType = (Byte?)value; break;
					case "_lastWODate": _lastWODate = (DateTime?)value; break;
					case "_baseDate": _baseDate = (DateTime?)value; break;
					case "_nextWODate": _nextWODate = (DateTime?)value; break;
					case "_overrideNextWODate": _overrideNextWODate = (DateTime?)value; break;
					case "_interval": _interval = (Int32?)value; break;
					case "_intervalType": _intervalType = (Byte?)value; break;
					case "_preferredDay": _preferredDay = (Byte?)value; break;
					case "_priority": _priority = (Byte?)value; break;
					case "_wONo": _wONo = (Int32?)value; break;
					case "_floatSchedule": _floatSchedule = (Boolean)value; break;
					case "_lastRunUnits": _lastRunUnits = (Int32?)value; break;
					case "_baseRunUnits": _baseRunUnits = (Int32?)value; break;
					case "_nextRunUnits": _nextRunUnits = (Int32?)value; break;
					case "_overrideNextRunUnits": _overrideNextRunUnits = (Int32?)value; break;
					case "_wODefScheduleInactive": _wODefScheduleInactive = (Boolean)value; break;
					case "_runUnitsInterval": _runUnitsInterval = (Int32?)value; break;
					case "_reasonCode": _reasonCode = (String)value; break;
					case "_partsCrib": _partsCrib = (Int32?)value; break;
					case "_wodefscheduleAdddate": _wodefscheduleAdddate = (DateTime?)value; break;
					case "_wodefscheduleAdduid": _wodefscheduleAdduid = (String)value; break;
					case "_wodefscheduleUpdatedate": _wodefscheduleUpdatedate = (DateTime?)value; break;
					case "_wodefscheduleUpdateuid": _wodefscheduleUpdateuid = (String)value; break;
					case "_ovrWODueDays": _ovrWODueDays = (Int32?)value; break;
					case "_wODefID": _wODefID = (String)value; break;
					case "_wODefDescription": _wODefDescription = (String)value; break;
					case "_wODefOwner": _wODefOwner = (String)value; break;
					case "_assetID": _assetID = (String)value; break;
					case "_assetDescription": _assetDescription = (String)value; break;
					case "_assetLocation": _assetLocation = (String)value; break;
					default: throw new Exception(String.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion
		#endregion

		#region Related Children
		/// <summary>
		/// The audit history list is fetched as a related child list and keyed by this registered
		/// property.
		/// </summary>
		private static readonly PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<Data.TableAuditHistory> AuditHistory {
			get {
				return GetRelatedChildList<Data.TableAuditHistory>(AuditHistoryProperty);
			}
		}
		#endregion

		#region Comparable
		/// <summary>
		/// Orders only by primary key, so two unsaved schedules that both have key 0 compare as
		/// equal; a null argument throws.
		/// </summary>
		public int CompareTo(WODefSchedule other) {
			if (this._wODefScheduleNo == other._wODefScheduleNo)
				return 0;
			if (this._wODefScheduleNo > other._wODefScheduleNo)
				return 1;
			return -1;
		}
		#endregion

		#region Database Field Variables
		/// <summary>
		/// The backing fields for every mapped column and every lookup text; the indexer above
		/// reads and writes them all by name.
		/// </summary>
		int _wODefScheduleNo;
		int? _wODefNo;
		int? _assetNo;
		byte? _equipmentType;
		DateTime? _lastWODate;
		DateTime? _baseDate;
		DateTime? _nextWODate;
		DateTime? _overrideNextWODate;
		int? _interval;
		byte? _intervalType;
		byte? _preferredDay;
		byte? _priority;
		int? _wONo;
		bool _floatSchedule;
		int? _lastRunUnits;
		int? _baseRunUnits;
		int? _nextRunUnits;
		int? _overrideNextRunUnits;
		bool _wODefScheduleInactive;
		int? _runUnitsInterval;
		string _reasonCode;
		int? _partsCrib;
		DateTime? _wodefscheduleAdddate;
		string _wodefscheduleAdduid;
		DateTime? _wodefscheduleUpdatedate;
		string _wodefscheduleUpdateuid;
		int? _ovrWODueDays;
		string _wODefID;
		string _wODefDescription;
		string _wODefOwner;
		string _assetID;
		string _assetDescription;
		string _assetLocation;
		#endregion
	}
}
