using System;

using System.Configuration;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data {
  /// <remarks>
  /// Required permissions for this object:
  /// <list type="bullet">
  /// <item>FetchObject (Role SELECT) executed by FetchObjectCommandText</item>
  /// <item>InsertObject (Role INSERT) executed by InsertObjectCommandText</item>
  /// <item>UpdateObject (Role UPDATE) executed by UpdateObjectCommandText</item>
  /// <item>DeleteObject (Role DELETE) executed by DeleteObjectCommandText</item>
  /// </list>
  /// If required, generate stored procedures to CRUD this object.
  /// </remarks>
  [Serializable, System.ComponentModel.DataObject(true), 
    Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Create, "Gauge:Add Gauge"),
  Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Delete, "Gauge:Delete Gauge"),
  Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Edit, "Gauge:Edit Gauge"),
  Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.View, "Gauge:View Gauge")]
  public class Gauge : PersistBase<Gauge>, ISerialized, IObjectHelper, IComparable<Gauge> {

    [NotUndoable]
    private SingleObjectCache<ItemSerial> _ItemSerialCacheObj;
    [NotUndoable]
    private InventryGauge _inventryGauge;
    private string _serialId;
    private short? _recType;
    private DateTime? _lastCertifyDate;
    private DateTime? _nextCertifyDate;
    private DateTime? _specialCertifyDate;
    private DateTime? _dateOutOfService;
    private DateTime? _certifyIntervalBaseDate;
    private short? _ovrCertifyInterval;
    private int? _ovrUsageBeforeNextCertify;
    private int? _usageSinceLastCertify;
    private short? _ovrReminderDays;
    private short? _certifyPending;
    private DateTime? _dateClockStart;
    private string _generalNote;
    private DateTime? _dateClockStop;
    private int? _inactiveDays;
    private short? _ovrCertifyIntervalType;
    private int? _ovrMaxInactiveDays;
    private DateTime? _gaugeAdddate;
    private string _gaugeAdduid;
    private DateTime? _gaugeUpdatedate;
    private string _gaugeUpdateuid;
    private byte? _delayedDatingOption;
    /// <summary>
    /// Valid integer values for the interval type "enumeration"
    /// </summary>
    public enum IntervalTypes : short
    {
      Days = 0,
      Months = 1,
      Years = 2,
      DaysUsed = 3,
      TimesUsed = 4,
    }

    /// <summary>
    /// For determine if an integer value is a valid interval type
    /// </summary>
    public static bool IsValidIntervalType(short? intervalKey)
    {
      if (intervalKey == null) return false;
      return Enum.IsDefined(typeof(IntervalTypes), intervalKey);
    }

    /// <summary>
    /// Returns the ItemSerial object using <see cref="SingleObjectCache"/>
    /// <para>Used instead of GetParentObject in order to avoid caching 
    /// a specific instance of the object when GetParentObject is used</para>
    /// </summary>
    /// <returns>The <see cref="ItemSerial"/> object</returns>
    protected ItemSerial GetItemSerialObject() {
      if (string.IsNullOrEmpty(_serialId)) return null;
      if (this._ItemSerialCacheObj == null)
        this._ItemSerialCacheObj = new SingleObjectCache<ItemSerial>();
      return _ItemSerialCacheObj.GetObject(_serialId);
    }

    /// <summary>
    /// Retrieves the ItemSerial object
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public ItemSerial SerialItem {
      get {
        var bp = GetBaseObject() as ItemSerial;
        if (bp != null) return bp;

        return GetItemSerialObject();
      }
    }

    /// <summary>
    /// Recalculates dates after download from CM32
    /// </summary>
    public override void OnNewParent(Csla.Core.IParent parent)
    {
      base.OnNewParent(parent);

      // It is important to recalc dates in this sequence when calibrations from the MasterCrib have been downloaded through ReplTableHelper
      if (parent is ItemSerial) ValviVik.CribMaster.Data.Util.GaugeDateCalculatorProxy.Proxy.RecalcGaugeDates(this);
    }

    /// <summary>
    /// Deals with the ReplTableHelper problem when the serial id of a new tool is being changed
    /// </summary>
    protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
    {
      var parent = GetAncestor(typeof(ItemSerial)) as ItemSerial;
      if (parent != null && parent.IsDirtyProperty("SerialID") && parent.SerialID == SerialId) return true;

      return base.OnMissingForeignKey(rule, key);
    }




    /// <summary>
    /// Returns the InventryGauge object
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public InventryGauge InventryGauge
    {
      get
      {
        if ((_inventryGauge == null) && (SerialItem != null))
            _inventryGauge = InventryGauge.Get(SerialItem.ItemNumber);

        return _inventryGauge;
      }
    }


    /// <summary>
    /// Recalculate dates for this object
    /// </summary>
    public void RecalcGaugeDates()
    {
      ValviVik.CribMaster.Data.Util.GaugeDateCalculatorProxy.Proxy.RecalcGaugeDates(this);
    }

    /// <summary>
    /// Remove overrides for MRBUSD. Can be called after use-as-is drawings or after standard calibrations.
    /// </summary>
    public void RemoveCertifyIntervalOverrides()
    {
      _ovrCertifyIntervalType = null;
      this.OvrCertifyInterval = null;
    }
    /// <summary>
    /// Gets the value of the OvrCertifyInterval, if present, or the InventryGauge.CertifyInterval
    /// </summary>
    public short CertifyInterval
    {
      get { return (this.OvrCertifyInterval.HasValue ? this.OvrCertifyInterval.Value : (this.InventryGauge == null ? (short)0 : this.InventryGauge.CertifyInterval ?? 0)); }
    }

    /// <summary>
    /// Gets the value of the OvrReminderDays, if present, or the InventryGauge.ReminderDays
    /// </summary>
    public short? ReminderDays
    {
      get { return OvrReminderDays != null ? OvrReminderDays : (InventryGauge == null ? null : InventryGauge.ReminderDays); }
    }


    /// <summary>
    /// Determine if the current gauge is Due within the reminder period defined by the Intval Gauage object
    /// </summary>
    public bool IsDueWithinReminderPeriod()
    {
      bool ret = false;
      if (NextCertifyDate != null)
      {
        if (ReminderDays != null)
        {
          DateTime today = DateTimeHelper.CurrentDate;
          if (today.AddDays((double)ReminderDays.Value) > NextCertifyDate.Value)
            ret = true;
        }
      }
      return ret;
    }

    /// <summary>
    /// Gets the value of the OvrUsageBeforeNextCertify, if present, or the InventryGauge.UsageBeforenextCertify
    /// </summary>
    public int CertifyIntervalMaxUsage
    {
      get
      {
        if (CertifyIntervalType == Gauge.IntervalTypes.DaysUsed)
          return CertifyInterval;  // CertifyInterval already overridden
        else
          return (OvrUsageBeforeNextCertify != null ? OvrUsageBeforeNextCertify.Value : (this.InventryGauge == null ? (short)0 : this.InventryGauge.UsageBeforeNextCertify ?? 0));
      }
    }

    /// <summary>
    /// Used by grid in GaugeSummary which is not a BusinessListPage
    /// </summary>
    [System.ComponentModel.ReadOnly(true)]
    public DateTime? GetLastCertifyDateProperty { get { return GetLastCertifyDate(); } } 

    /// <summary>
    /// Gets the CertifyDate on the most recent GaugeCertify record
    /// </summary>
    public DateTime? GetLastCertifyDate()
    {
      GaugeCertify gc = GetLastCertification();
      return (gc == null) ? null : gc.CertifyDate;
    }

    /// <summary>
    /// Gets the most recent GaugeCertify object for a given serial number
    /// </summary>
    public static GaugeCertify GetLastCertification(string SerialId)
    {
      return GaugeCertify.GetFirst("SerialId={0}", "DateRecorded DESC", SerialId);
    }

    /// <summary>
    /// Gets the most recent GaugeCertify object for this serial number
    /// </summary>
    public GaugeCertify GetLastCertification() { return GetLastCertification(SerialId); }

    /// <summary>
    /// Returns true if tool can be returned to service
    /// </summary>
    public bool CanReturnToService()
    {
      GaugeCertify gc = GetLastCertification();
      return (gc == null) ? true : GaugeCertify.CanReturnToService((int)gc.EndingStatus);
    }

    public void RefreshLastCertifyDate()
    {
      LastCertifyDate = GetLastCertifyDate();
    }

    /// <summary>
    /// Gets the value of an override certify interval type or the certify type
    /// on the InventryGauge object
    /// </summary>
    public IntervalTypes CertifyIntervalType
    {
      get
      {
        if (IsValidIntervalType(OvrCertifyIntervalType))
        {
          return (IntervalTypes)(OvrCertifyIntervalType ?? 0);
        }
        if (InventryGauge != null && IsValidIntervalType(InventryGauge.CertifyIntervalType))
        {
          return (IntervalTypes)InventryGauge.CertifyIntervalType.Value;
        }

        return IntervalTypes.Days;
      }
    }

    /// <summary>
    ///  retrieves the final certification interval type to use on a given gauge
    ///  within the context of an InventryGauge (must be called because IGauge.Setting may not have been loaded)
    /// </summary>
    /// <param name="g">Gauge object</param>
    /// <param name="pIG">InventryGauge object</param>
    /// <param name="pCertifyInterval">output value for the certification interval value to use (usefull so this function does not compute some from DB if non requested)</param>
    /// <param name="pUsageBeforeNextCertify">output value for the usage interval value to use (usefull so this function does not compute some from DB if non requested)</param>
    /// <returns>interval type (based on CertifyIntervalTypes enumeration)</returns>
    public static int GetCertifyIntervalType(Gauge g, InventryGauge pIG, out int? pCertifyInterval, out int? pUsageBeforeNextCertify)
    {
      int retCertifyIntervalType = -1;
      pCertifyInterval = null;
      if (g.OvrCertifyInterval == null)
      {
        if (pIG.CertifyInterval != null)
        {
          pCertifyInterval = (int)pIG.CertifyInterval;
          if (IsValidIntervalType(pIG.CertifyIntervalType))
            retCertifyIntervalType = pIG.CertifyIntervalType.Value;
        }
      }
      else
      {
        pCertifyInterval = (int)g.OvrCertifyInterval;

        if (IsValidIntervalType(g.OvrCertifyIntervalType))
          retCertifyIntervalType = g.OvrCertifyIntervalType.Value;
        else if (IsValidIntervalType(pIG.CertifyIntervalType))
          retCertifyIntervalType = pIG.CertifyIntervalType.Value;

      }

      if (retCertifyIntervalType == (short)IntervalTypes.DaysUsed)
      {
        pUsageBeforeNextCertify = 0;
      }
      else if (g.OvrUsageBeforeNextCertify != null)
      {
        pUsageBeforeNextCertify = (int)g.OvrUsageBeforeNextCertify;
      }
      else if (pIG.UsageBeforeNextCertify != null)
      {
        pUsageBeforeNextCertify = (int)pIG.UsageBeforeNextCertify;
      }
      else
      {
        pUsageBeforeNextCertify = 0;
      }
      return retCertifyIntervalType;
    }

    public enum CalibrationReason
    {
      None = 0,
      Usage = 1,
      Scheduled = 2,
      New = 3,
      Reminder = 4,
      // not due: the calibration is current
      NoReason = None,
      Current = None,
      Recurring = Scheduled
    }

    /// <summary>
    /// Determine if the current tool is an InspectedTool by checking
    /// the inventry gauge record parametter.
    /// </summary>
    public bool InspectedTool
    {
      get
      {
        if (InventryGauge == null) return false;
        return string.Compare(InventryGauge.GaugeType, "Inspected Tool", true) == 0;
      }
    }

    /// <summary>
    /// Used to perform class-level foreign key constraint validation.
    /// </summary>
    private static void AddClassReferentialIntegrityRules()
    {
      // IMPORTANT: DO NOT MODIFY OR DELETE.
      // THIS IS MODIFIED BY ORMAPPERGEN.
      //AddReferentialIntegrityRules START Gauge
      IMPLEMENT_RELATEDTABLEEX("GaugeCertify", "SerialId", IntegrityRule.ParentEntryDependsOnChildClass);
      //AddReferentialIntegrityRules END Gauge
      IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='GAUGE'", IntegrityRule.Ignore | IntegrityRule.StringKey);
    }

    /// <summary>
    /// Allows referential integrity rules to be added at run time.
    /// </summary>
    protected override void AddReferentialIntegrityRules()
    {
      AddClassReferentialIntegrityRules();
    }

    #region "DEC#820 Gauge Summary SQL statements"

    public static int CountOverdueCalibrations(bool allCribs)
    {
      return ItemSerial.Count(OverdueCalibrationFilter(DateTimeHelper.CurrentDate, allCribs));
    }

    public static WORMapperBusinessListBase<ItemSerial> GetOverdueItemSerials(bool allCribs)
    {
      return ItemSerial.GetList(OverdueCalibrationFilter(DateTimeHelper.CurrentDate, allCribs));
    }

    public static int CountOverdueCalibrations(int nCrib)
    {
      return ItemSerial.Count(OverdueCalibrationFilter(DateTimeHelper.CurrentDate, nCrib));
    }

    public static WORMapperBusinessListBase<ItemSerial> GetOverdueItemSerials(int nCrib)
    {
      return ItemSerial.GetList(OverdueCalibrationFilter(DateTimeHelper.CurrentDate, nCrib));
    }

    public static string OverdueCalibrationFilter(DateTime refTime, int nCrib)
    {
      string stationFilter = "";
      if (nCrib != 0) // not all cribs, restring to current crib
      {
        string stationArea = Crib.GetAreaFilter(nCrib, "CRIB");
        string homeCribArea = Crib.GetAreaFilter(nCrib, "HOMECRIB");
        stationFilter = string.Format(" AND ({0} OR CRIBBIN IN (SELECT CRIBBIN FROM STATION WHERE {1}))",
                                      homeCribArea,
                                      stationArea);
      }

      return string.Format("SERIALID IN (SELECT SERIALID FROM GAUGE WHERE NEXTCERTIFYDATE < {0}) AND STATUS NOT IN ({1},{2},{3},{4}){5}",
                           DatabaseHelper.GetDateTimeString(refTime),
                           (int)GaugeStatuses.Lost,
                           (int)GaugeStatuses.Scrapped,
                           (int)GaugeStatuses.Salvaged,
                           (int)GaugeStatuses.Missing,
                           stationFilter);
    }

    public static string OverdueCalibrationFilter(DateTime refTime, bool allCribs)
    {
      return OverdueCalibrationFilter(refTime, allCribs ? 0 : Crib.CurrentCribNo);
    }

    /// <summary>
    /// Created for DEC#820
    /// </summary>
    public static string OverdueCalibrationFilter(bool allCribs)
    {
        return OverdueCalibrationFilter(DateTimeHelper.CurrentDate, allCribs);
    }

    /// <summary>
    /// Created for DEC#820
    /// </summary>
    public static string OverdueCalibrationFilter(int nCrib)
    {
        return OverdueCalibrationFilter(DateTimeHelper.CurrentDate, nCrib);
    }
    #endregion "DEC#820 Gauge Summary SQL statements"

        /// <summary>
        /// Allows insert, update, and delete business rules to be added at run time.
        /// </summary>
        protected override void AddBusinessRules() {
          base.AddBusinessRules();

      // we use handlers instead of shared functions so we can specifiy a nullable type in one rule
      this.ValidationRules.AddRule(CustomRules.NullableMinValue<short>, 
                new CommonRules.MinValueRuleArgs<short>("OvrCertifyInterval", (short)0));

      this.ValidationRules.AddRule<Gauge>(OvrCertifyIntervalTypeDependency, "OvrCertifyIntervalType");
      this.ValidationRules.AddDependentProperty("OvrCertifyInterval", "OvrCertifyIntervalType", true);

      this.ValidationRules.AddRule<Gauge>(SetCertifyIntervalBaseDate, "CertifyIntervalBaseDate");
      this.ValidationRules.AddDependentProperty("LastCertifyDate", "CertifyIntervalBaseDate");


      this.ValidationRules.AddRule<Gauge>(SetNextCertifyDate, "OvrCertifyInterval");
      this.ValidationRules.AddDependentProperty("CertifyIntervalType", "OvrCertifyInterval");
      this.ValidationRules.AddDependentProperty("CertifyIntervalBaseDate", "OvrCertifyInterval");
      this.ValidationRules.AddDependentProperty("SpecialCertifyDate", "OvrCertifyInterval");

    }

      protected static bool OvrCertifyIntervalTypeDependency(Gauge target, RuleArgs e)
      {
          bool retValue = true;

          if (target.OvrCertifyInterval.HasValue)
          {
              if (!target.OvrCertifyIntervalType.HasValue)
              {
                  if (target.InventryGauge != null) target.OvrCertifyIntervalType = target.InventryGauge.CertifyIntervalType;
                  if (!target.OvrCertifyIntervalType.HasValue)
                      target.OvrCertifyIntervalType = (short)IntervalTypes.Days;
              }
          }
          return retValue;
      }

      protected static bool SetCertifyIntervalBaseDate(Gauge target, RuleArgs e)
      {
          bool retValue = true;
          // set CertifyIntervalBaseDate to LastCertifyDate when that is more recent,
          // or to the current date when neither is set
          DateTime? DateToUse = target.LastCertifyDate == null ? null : (DateTime?)ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(target.LastCertifyDate.Value);
          if (target.CertifyIntervalBaseDate == null ||
                      (target.CertifyIntervalBaseDate < DateToUse))
          {
              if (DateToUse != null)
                  target.CertifyIntervalBaseDate = DateToUse.Value.Date;
              else
                  target.CertifyIntervalBaseDate = DateTimeHelper.CurrentDate;
          }
          
          return retValue;
      }


      protected static bool SetNextCertifyDate(Gauge target, RuleArgs e)
      {
          ValviVik.CribMaster.Data.Util.GaugeDateCalculatorProxy.Proxy.RecalcGaugeDates(target);
          return true;
      }

    #region Properties
    public string SerialIdProperty {
      get { return SerialId; }
    }

    [System.ComponentModel.DataObjectField(true, false)]
    public string SerialId {
      get { return _serialId; }
      set {
        if (_serialId != value) {
          OnPropertyChanging("SerialId", _serialId, "_serialId");
          _serialId = value;
          OnPropertyChanged("SerialId");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public short? RecType {
      get { return _recType; }
      internal set {
        if (_recType != value) {
          OnPropertyChanging("RecType", _recType, "_recType");
          _recType = value;
          OnPropertyChanged("RecType");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? LastCertifyDate {
      get { return _lastCertifyDate; }
      internal set {
        if (_lastCertifyDate != value) {
          OnPropertyChanging("LastCertifyDate", _lastCertifyDate, "_lastCertifyDate");
          _lastCertifyDate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _lastCertifyDate);
          OnPropertyChanged("LastCertifyDate");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? NextCertifyDate {
      get { return _nextCertifyDate; }
      internal set {
        if (_nextCertifyDate != value) {
          OnPropertyChanging("NextCertifyDate", _nextCertifyDate, "_nextCertifyDate");
          _nextCertifyDate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _nextCertifyDate);
          OnPropertyChanged("NextCertifyDate");
        }
      }
    }

    public DateTime? SpecialCertifyDate {
      get { return _specialCertifyDate; }
      set {
        if (_specialCertifyDate != value) {
          OnPropertyChanging("SpecialCertifyDate", _specialCertifyDate, "_specialCertifyDate");
          _specialCertifyDate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _specialCertifyDate);
          OnPropertyChanged("SpecialCertifyDate");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? DateOutOfService {
      get { return _dateOutOfService; }
      internal set {
        if (_dateOutOfService != value) {
          OnPropertyChanging("DateOutOfService", _dateOutOfService, "_dateOutOfService");
          _dateOutOfService = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateOutOfService);
          OnPropertyChanged("DateOutOfService");
        }
      }
    }

    public DateTime? CertifyIntervalBaseDate {
      get { return _certifyIntervalBaseDate; }
      set {
        if (_certifyIntervalBaseDate != value) {
          OnPropertyChanging("CertifyIntervalBaseDate", _certifyIntervalBaseDate, "_certifyIntervalBaseDate");
          _certifyIntervalBaseDate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _certifyIntervalBaseDate);
          OnPropertyChanged("CertifyIntervalBaseDate");
        }
      }
    }

    public short? OvrCertifyInterval {
      get { return _ovrCertifyInterval; }
      set {
        if (_ovrCertifyInterval != value) {
          OnPropertyChanging("OvrCertifyInterval", _ovrCertifyInterval, "_ovrCertifyInterval");
          _ovrCertifyInterval = value;
          OnPropertyChanged("OvrCertifyInterval");
        }
      }
    }

    public int? OvrUsageBeforeNextCertify {
      get { return _ovrUsageBeforeNextCertify; }
      set {
        if (_ovrUsageBeforeNextCertify != value) {
          OnPropertyChanging("OvrUsageBeforeNextCertify", _ovrUsageBeforeNextCertify, "_ovrUsageBeforeNextCertify");
          _ovrUsageBeforeNextCertify = value;
          OnPropertyChanged("OvrUsageBeforeNextCertify");
        }
      }
    }

    public int? UsageSinceLastCertify {
      get { return _usageSinceLastCertify; }
      set {
        if (_usageSinceLastCertify != value) {
          OnPropertyChanging("UsageSinceLastCertify", _usageSinceLastCertify, "_usageSinceLastCertify");
          _usageSinceLastCertify = value;
          OnPropertyChanged("UsageSinceLastCertify");
        }
      }
    }

    public short? OvrReminderDays {
      get { return _ovrReminderDays; }
      set {
        if (_ovrReminderDays != value) {
          OnPropertyChanging("OvrReminderDays", _ovrReminderDays, "_ovrReminderDays");
          _ovrReminderDays = value;
          OnPropertyChanged("OvrReminderDays");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public short? CertifyPending {
      get { return _certifyPending; }
      internal set {
        if (_certifyPending != value) {
          OnPropertyChanging("CertifyPending", _certifyPending, "_certifyPending");
          _certifyPending = value;
          OnPropertyChanged("CertifyPending");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? DateClockStart {
      get { return _dateClockStart; }
      internal set {
        if (_dateClockStart != value) {
          OnPropertyChanging("DateClockStart", _dateClockStart, "_dateClockStart");
          _dateClockStart = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateClockStart);
          OnPropertyChanged("DateClockStart");
        }
      }
    }

    public string GeneralNote {
      get { return _generalNote; }
      set {
        if (_generalNote != value) {
          OnPropertyChanging("GeneralNote", _generalNote, "_generalNote");
          _generalNote = value;
          OnPropertyChanged("GeneralNote");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? DateClockStop {
      get { return _dateClockStop; }
      internal set {
        if (_dateClockStop != value) {
          OnPropertyChanging("DateClockStop", _dateClockStop, "_dateClockStop");
          _dateClockStop = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateClockStop);
          OnPropertyChanged("DateClockStop");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public int? InactiveDays {
      get { return _inactiveDays; }
      internal set {
        if (_inactiveDays != value) {
          OnPropertyChanging("InactiveDays", _inactiveDays, "_inactiveDays");
          _inactiveDays = value;
          OnPropertyChanged("InactiveDays");
        }
      }
    }

    public short? OvrCertifyIntervalType {
      get { return _ovrCertifyIntervalType; }
      set {
        if (_ovrCertifyIntervalType != value) {
          OnPropertyChanging("OvrCertifyIntervalType", _ovrCertifyIntervalType, "_ovrCertifyIntervalType");
          _ovrCertifyIntervalType = value;
          OnPropertyChanged("OvrCertifyIntervalType");
        }
      }
    }

    public int? OvrMaxInactiveDays {
      get { return _ovrMaxInactiveDays; }
      set {
        if (_ovrMaxInactiveDays != value) {
          OnPropertyChanging("OvrMaxInactiveDays", _ovrMaxInactiveDays, "_ovrMaxInactiveDays");
          _ovrMaxInactiveDays = value;
          OnPropertyChanged("OvrMaxInactiveDays");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? GaugeAdddate {
      get { return _gaugeAdddate; }
      internal set {
        if (_gaugeAdddate != value) {
          OnPropertyChanging("GaugeAdddate", _gaugeAdddate, "_gaugeAdddate");
          _gaugeAdddate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _gaugeAdddate);
          OnPropertyChanged("GaugeAdddate");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public string GaugeAdduid {
      get { return _gaugeAdduid; }
      internal set {
        if (_gaugeAdduid != value) {
          OnPropertyChanging("GaugeAdduid", _gaugeAdduid, "_gaugeAdduid");
          _gaugeAdduid = value;
          OnPropertyChanged("GaugeAdduid");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public DateTime? GaugeUpdatedate {
      get { return _gaugeUpdatedate; }
      internal set {
        if (_gaugeUpdatedate != value) {
          OnPropertyChanging("GaugeUpdatedate", _gaugeUpdatedate, "_gaugeUpdatedate");
          _gaugeUpdatedate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _gaugeUpdatedate);
          OnPropertyChanged("GaugeUpdatedate");
        }
      }
    }

    [System.ComponentModel.ReadOnly(true)]
    public string GaugeUpdateuid {
      get { return _gaugeUpdateuid; }
      internal set {
        if (_gaugeUpdateuid != value) {
          OnPropertyChanging("GaugeUpdateuid", _gaugeUpdateuid, "_gaugeUpdateuid");
          _gaugeUpdateuid = value;
          OnPropertyChanged("GaugeUpdateuid");
        }
      }
    }

    public byte? DelayedDatingOption {
      get { return _delayedDatingOption; }
      set {
        if (_delayedDatingOption != value) {
          OnPropertyChanging("DelayedDatingOption", _delayedDatingOption, "_delayedDatingOption");
          _delayedDatingOption = value;
          OnPropertyChanged("DelayedDatingOption");
        }
      }
    }
    #endregion

    protected Gauge() {
    }

#if !CLIENTONLY

    /// <summary>
    /// Gets the primary key value for the current object instance.
    /// </summary>
    /// <remarks>
    /// This method is intended for internal use only.
    /// </remarks>
    public override object GetPrimaryKeyValue()
        {
      return _serialId;
    }

    /// <summary>
    /// Gets the name of the primary key member for the current object instance.
    /// </summary>
    /// <remarks>
    /// This method is intended for internal use only.
    /// </remarks>
    protected override string GetPrimaryKeyMember()
        {
      return "_serialId";
    }

    /// <summary>
    /// Object helper for accessing the members using the property names rather than the private instance variables.
    /// </summary>
    /// <remarks>
    /// This property is intended for internal use only.
    /// </remarks>
    object IObjectHelper.this[string memberName] {
      get {
        switch (memberName) {
          case "_serialId":
            return this._serialId;
          case "_recType":
            return this._recType;
          case "_lastCertifyDate":
            return this._lastCertifyDate;
          case "_nextCertifyDate":
            return this._nextCertifyDate;
          case "_specialCertifyDate":
            return this._specialCertifyDate;
          case "_dateOutOfService":
            return this._dateOutOfService;
          case "_certifyIntervalBaseDate":
            return this._certifyIntervalBaseDate;
          case "_ovrCertifyInterval":
            return this._ovrCertifyInterval;
          case "_ovrUsageBeforeNextCertify":
            return this._ovrUsageBeforeNextCertify;
          case "_usageSinceLastCertify":
            return this._usageSinceLastCertify;
          case "_ovrReminderDays":
            return this._ovrReminderDays;
          case "_certifyPending":
            return this._certifyPending;
          case "_dateClockStart":
            return this._dateClockStart;
          case "_generalNote":
            return this._generalNote;
          case "_dateClockStop":
            return this._dateClockStop;
          case "_inactiveDays":
            return this._inactiveDays;
          case "_ovrCertifyIntervalType":
            return this._ovrCertifyIntervalType;
          case "_ovrMaxInactiveDays":
            return this._ovrMaxInactiveDays;
          case "_gaugeAdddate":
            return this._gaugeAdddate;
          case "_gaugeAdduid":
            return this._gaugeAdduid;
          case "_gaugeUpdatedate":
            return this._gaugeUpdatedate;
          case "_gaugeUpdateuid":
            return this._gaugeUpdateuid;
          case "_delayedDatingOption":
            return this._delayedDatingOption;
        default:
            throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
        }
      }
      set {
        if ((value == null) && base.IsLoading)
          return;

        switch (memberName) {
          case "_serialId":
            this._serialId = (string)value;
          break;
          case "_recType":
            this._recType = (short?)value;
          break;
          case "_lastCertifyDate":
            this._lastCertifyDate = (DateTime?)value;
          break;
          case "_nextCertifyDate":
            this._nextCertifyDate = (DateTime?)value;
          break;
          case "_specialCertifyDate":
            this._specialCertifyDate = (DateTime?)value;
          break;
          case "_dateOutOfService":
            this._dateOutOfService = (DateTime?)value;
          break;
          case "_certifyIntervalBaseDate":
            this._certifyIntervalBaseDate = (DateTime?)value;
          break;
          case "_ovrCertifyInterval":
            this._ovrCertifyInterval = (short?)value;
          break;
          case "_ovrUsageBeforeNextCertify":
            this._ovrUsageBeforeNextCertify = (int?)value;
          break;
          case "_usageSinceLastCertify":
            this._usageSinceLastCertify = (int?)value;
          break;
          case "_ovrReminderDays":
            this._ovrReminderDays = (short?)value;
          break;
          case "_certifyPending":
            this._certifyPending = (short?)value;
          break;
          case "_dateClockStart":
            this._dateClockStart = (DateTime?)value;
          break;
          case "_generalNote":
            this._generalNote = (string)value;
          break;
          case "_dateClockStop":
            this._dateClockStop = (DateTime?)value;
          break;
          case "_inactiveDays":
            this._inactiveDays = (int?)value;
          break;
          case "_ovrCertifyIntervalType":
            this._ovrCertifyIntervalType = (short?)value;
          break;
          case "_ovrMaxInactiveDays":
            this._ovrMaxInactiveDays = (int?)value;
          break;
          case "_gaugeAdddate":
            this._gaugeAdddate = (DateTime?)value;
          break;
          case "_gaugeAdduid":
            this._gaugeAdduid = (string)value;
          break;
          case "_gaugeUpdatedate":
            this._gaugeUpdatedate = (DateTime?)value;
          break;
          case "_gaugeUpdateuid":
            this._gaugeUpdateuid = (string)value;
          break;
          case "_delayedDatingOption":
            this._delayedDatingOption = (byte?)value;
          break;
        default:
            throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
        }
      }
    }
#endif


    #region Child collections
    /// <remarks>
    /// Property info for the GaugeCertifyList property.
    /// </remarks>
    private static PropertyInfo<WORMapperBusinessListBase<GaugeCertify>> GaugeCertifyListProperty = RegisterProperty<WORMapperBusinessListBase<GaugeCertify>>(new PropertyInfo<WORMapperBusinessListBase<GaugeCertify>>("GaugeCertifyList"));
    /// <remarks>
    /// Property info for the AuditHistory property.
    /// </remarks>
    private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

#if !SILVERLIGHT
    /// <summary>
    /// Provides direct read only access to the collection for the GaugeCertifyList property.
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<GaugeCertify> GaugeCertifyList {
      get { return GetRelatedChildList<GaugeCertify>(GaugeCertifyListProperty); }
    }

    /// <summary>
    /// Provides direct read only access to the collection for the AuditHistory property.
    /// </summary>
    [System.ComponentModel.Browsable(false), System.ComponentModel.ReadOnly(true)]
    public WORMapperBusinessListBase<TableAuditHistory> AuditHistory {
      get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
    }
#endif
#endregion
    #region comparaison
    public int CompareTo(Gauge other)
    {
      return string.Compare(_serialId, other._serialId);
    }
    #endregion
  }
}
