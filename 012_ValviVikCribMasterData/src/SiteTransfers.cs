/*
 * Represents one transfer of an item between sites as a persistable, data-bindable business object
 * in the WH schema category. Every column is a private backing field. Each public property raises
 * change notifications only when the value actually differs, and the date setters strip
 * milliseconds. The mapper reads and writes the same fields by name through the IObjectHelper
 * indexer, which bypasses those setters. Validation requires the site numbers and requestor, and
 * checks FromSiteNo and ToSiteNo against the site profile cache. Instances sort by SiteTransferNo.
 */
namespace ValviVik.CribMaster.Data
{
   using System;
   using System.ComponentModel;
   using System.Collections.Generic;
   using System.Security.Principal;
   using Wilson.ORMapper;
   using Csla;
   using Csla.WORMapper;
   using Csla.WORMapper.Util;
   using Csla.Validation;
   using ValviVik.CribMaster.Util;
   using ValviVik.CribMaster.Data.Util;
   using ValviVik.CribMaster.Data.DW;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

   /// <summary>
   /// Attribute values are declarative only here. The database key string, the permission list and
   /// the DataObject flag are read elsewhere and have no effect inside this class's own code.
   /// </summary>
   [Serializable()]
   [DatabaseKey("WH")]
   [DataObject(true)]
   [Permission(PermissionType.ReadAll)]
   [Permission(PermissionType.ACModify)]
   [Permission(PermissionType.ACDelete)]
   [Permission(PermissionType.ACChild, "Misc:Data Warehouse Access")]
   public class SiteTransfers : PersistBase<SiteTransfers>, IObjectHelper, IComparable<SiteTransfers>
    {
        /// <summary>
        /// Runs once, before the type is first used, so the inherited schema category is set before
        /// any instance is created or queried.
        /// </summary>
        static SiteTransfers()
        {
            // Assigns an inherited static, so it is set per closed generic base type rather than
            // per instance.
            _SchemaCategory = SchemaCategory.WH;
        }

        #region Data Access

        /// <summary>
        /// A null FromSiteTransferStatus is read as 0 by GetValueOrDefault. If TransferStatuses has
        /// a member whose underlying value is 0, a record with no status therefore reports true for
        /// that member. The enum is cast to byte, so members with values above 255 would wrap
        /// before comparing.
        /// </summary>
        public bool IsFromSiteStatus(TransferStatuses nStatus)
        {
            return FromSiteTransferStatus.GetValueOrDefault() == (byte)nStatus;
        }

        /// <summary>
        /// Same rule as IsFromSiteStatus, applied to ToSiteTransferStatus; a null status compares
        /// as 0.
        /// </summary>
        public bool IsToSiteStatus(TransferStatuses nStatus)
        {
            return ToSiteTransferStatus.GetValueOrDefault() == (byte)nStatus;
        }

        /// <summary>
        /// The base rules are registered first, then this class's rules. FromSiteNo and ToSiteNo
        /// each get two rules, a presence check and a cache lookup. OriginatingSiteNo only gets the
        /// presence check and is never looked up in the site cache.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // CINo is a plain int, so it can never be null; the check applied here is the named
            // non-zero rule rather than the nullable-presence rule used for the site numbers.
            ValidationRules.AddRule(CustomRules.NonZeroForeignKeyValue, "CINo");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "OriginatingSiteNo");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "FromSiteNo");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "ToSiteNo");
            // RequestorID is the only string column that carries a rule; ApproverID, SerialID and
            // the bin strings are left unchecked.
            ValidationRules.AddRule(CommonRules.StringRequired, "RequestorID");
            // The lookup rule passes when the value is null, so an empty FromSiteNo is reported
            // once, by the presence rule above, not twice.
            ValidationRules.AddRule<SiteTransfers>(ValidateSiteNo, "FromSiteNo");
            ValidationRules.AddRule<SiteTransfers>(ValidateSiteNo, "ToSiteNo");
        }

        /// <summary>
        /// Shared by FromSiteNo and ToSiteNo. It reads whichever property the rule fired for by
        /// reflection, so one method serves both. A null value passes. A non-null value fails when
        /// the site profile cache has no entry for it. Example: with ToSiteNo = 7, the cache is
        /// asked for "7"; if that returns null, the description names SiteProfile, the property and
        /// 7, and the rule returns false.
        /// </summary>
        protected static bool ValidateSiteNo(SiteTransfers target, RuleArgs e)
        {
            bool result = true;
            // The "as int?" conversion yields null for any value that is not a boxed int. Because
            // the rule is only attached to the two int? site properties, this path always sees an
            // int or null.
            int? nCurrentValue = ReflectHelper.GetPropertyValue(target, e.PropertyName) as int?;
            if (nCurrentValue != null)
            {
                // The cache is keyed by the site number's decimal string, not by the integer
                // itself.
                if (SiteProfile.SiteProfileCache.ReadCache(nCurrentValue.ToString()) == null)
                {
                    // The arguments fill the resource message in order: type name, property name,
                    // then the value that was not found.
                    e.Description = string.Format(Csla.WORMapper.Properties.Resources.IDS_MSG_RECORDNOTFOUND, typeof(SiteProfile).Name, RuleArgs.GetPropertyName(e), nCurrentValue.ToString());
                    result = false;
                }
            }
            return result;
        }
        #endregion Data Access

        #region Properties

        /// <summary>
        /// Primary key. DataObjectField(true, true) on the property marks it as key and identity
        /// for data binding. Its backing field name is also the string returned by
        /// GetPrimaryKeyMember.
        /// </summary>
        int _siteTransferNo;
        [DataObjectField(true, true)]
        public int SiteTransferNo
        {
           get
           {
              return _siteTransferNo;
           }
           set
           {
              // This setter pattern repeats on every writable property. Assigning an equal value
              // does nothing. Otherwise the old value and the backing field name go to
              // OnPropertyChanging before the field changes, and OnPropertyChanged follows after.
              // The field name passed matches the key used by the IObjectHelper indexer.
              if (_siteTransferNo != value)
              {
                  OnPropertyChanging("SiteTransferNo", _siteTransferNo, "_siteTransferNo");
                  _siteTransferNo = value;
                  OnPropertyChanged("SiteTransferNo");
              }
           }
        }

        int _cINo;
        /// <summary>
        /// Non-nullable, unlike most columns. A loaded null is skipped, while a null set through
        /// the indexer outside loading fails the unboxing cast.
        /// </summary>
        public int CINo
        {
           get
           {
              return _cINo;
           }
           set
           {
              if (_cINo != value)
              {
                  OnPropertyChanging("CINo", _cINo, "_cINo");
                  _cINo = value;
                  OnPropertyChanged("CINo");
              }
           }
        }

        int? _qtyRequested;
        /// <summary>
        /// The three quantities are nullable and have no range or ordering rules here. A minimum
        /// larger than the requested amount is accepted.
        /// </summary>
        public int? QtyRequested
        {
           get
           {
              return _qtyRequested;
           }
           set
           {
              if (_qtyRequested != value)
              {
                  OnPropertyChanging("QtyRequested", _qtyRequested, "_qtyRequested");
                  _qtyRequested = value;
                  OnPropertyChanged("QtyRequested");
              }
           }
        }

        int? _qtyActual;
        public int? QtyActual
        {
           get
           {
              return _qtyActual;
           }
           set
           {
              if (_qtyActual != value)
              {
                  OnPropertyChanging("QtyActual", _qtyActual, "_qtyActual");
                  _qtyActual = value;
                  OnPropertyChanged("QtyActual");
              }
           }
        }

        int? _qtyMinAccepted;
        public int? QtyMinAccepted
        {
           get
           {
              return _qtyMinAccepted;
           }
           set
           {
              if (_qtyMinAccepted != value)
              {
                  OnPropertyChanging("QtyMinAccepted", _qtyMinAccepted, "_qtyMinAccepted");
                  _qtyMinAccepted = value;
                  OnPropertyChanged("QtyMinAccepted");
              }
           }
        }

        DateTime? _dateCreated;
        public DateTime? DateCreated
        {
           get
           {
              return _dateCreated;
           }
           set
           {
              if (_dateCreated != value)
              {
                  OnPropertyChanging("DateCreated", _dateCreated, "_dateCreated");
                  _dateCreated = value;
                  // Milliseconds are removed after the equality check and before
                  // OnPropertyChanged. Listeners therefore see the stripped value. An incoming
                  // value that differs from the stored one only in milliseconds still passes the
                  // check and raises both notifications, even though the stored value ends up
                  // unchanged.
                  Utilities.StripMilliseconds(ref _dateCreated);
                  OnPropertyChanged("DateCreated");
              }
           }
        }

        DateTime? _dateApproved;
        public DateTime? DateApproved
        {
           get
           {
              return _dateApproved;
           }
           set
           {
              if (_dateApproved != value)
              {
                  OnPropertyChanging("DateApproved", _dateApproved, "_dateApproved");
                  _dateApproved = value;
                  // Same ordering as DateCreated: compare, notify changing, assign, strip, notify
                  // changed.
                  Utilities.StripMilliseconds(ref _dateApproved);
                  OnPropertyChanged("DateApproved");
              }
           }
        }

        DateTime? _dateInitiated;
        public DateTime? DateInitiated
        {
           get
           {
              return _dateInitiated;
           }
           set
           {
              if (_dateInitiated != value)
              {
                  OnPropertyChanging("DateInitiated", _dateInitiated, "_dateInitiated");
                  _dateInitiated = value;
                  // Same millisecond handling as the other date setters.
                  Utilities.StripMilliseconds(ref _dateInitiated);
                  OnPropertyChanged("DateInitiated");
              }
           }
        }

        DateTime? _dateCompleted;
        public DateTime? DateCompleted
        {
           get
           {
              return _dateCompleted;
           }
           set
           {
              if (_dateCompleted != value)
              {
                  OnPropertyChanging("DateCompleted", _dateCompleted, "_dateCompleted");
                  _dateCompleted = value;
                  // Same millisecond handling as the other date setters.
                  Utilities.StripMilliseconds(ref _dateCompleted);
                  OnPropertyChanged("DateCompleted");
              }
           }
        }

        string _approverID;
        public string ApproverID
        {
           get
           {
              return _approverID;
           }
           set
           {
              if (_approverID != value)
              {
                  OnPropertyChanging("ApproverID", _approverID, "_approverID");
                  _approverID = value;
                  OnPropertyChanged("ApproverID");
              }
           }
        }

        int? _toSiteNo;
        /// <summary>
        /// Both FromSiteNo and ToSiteNo must be present and must exist in the site profile cache.
        /// Nothing here stops them from being equal.
        /// </summary>
        public int? ToSiteNo
        {
           get
           {
              return _toSiteNo;
           }
           set
           {
              if (_toSiteNo != value)
              {
                  OnPropertyChanging("ToSiteNo", _toSiteNo, "_toSiteNo");
                  _toSiteNo = value;
                  OnPropertyChanged("ToSiteNo");
              }
           }
        }

        int? _toCrib;
        /// <summary>
        /// The crib numbers and bins on both sides carry no validation rules of their own.
        /// </summary>
        public int? ToCrib
        {
           get
           {
              return _toCrib;
           }
           set
           {
              if (_toCrib != value)
              {
                  OnPropertyChanging("ToCrib", _toCrib, "_toCrib");
                  _toCrib = value;
                  OnPropertyChanged("ToCrib");
              }
           }
        }

        string _toCribBin;
        public string ToCribBin
        {
           get
           {
              return _toCribBin;
           }
           set
           {
              if (_toCribBin != value)
              {
                  OnPropertyChanging("ToCribBin", _toCribBin, "_toCribBin");
                  _toCribBin = value;
                  OnPropertyChanged("ToCribBin");
              }
           }
        }

        int? _fromSiteNo;
        /// <summary>
        /// Validated by both the presence rule and ValidateSiteNo; see AddBusinessRules.
        /// </summary>
        public int? FromSiteNo
        {
           get
           {
              return _fromSiteNo;
           }
           set
           {
              if (_fromSiteNo != value)
              {
                  OnPropertyChanging("FromSiteNo", _fromSiteNo, "_fromSiteNo");
                  _fromSiteNo = value;
                  OnPropertyChanged("FromSiteNo");
              }
           }
        }

        int? _fromCrib;
        public int? FromCrib
        {
           get
           {
              return _fromCrib;
           }
           set
           {
              if (_fromCrib != value)
              {
                  OnPropertyChanging("FromCrib", _fromCrib, "_fromCrib");
                  _fromCrib = value;
                  OnPropertyChanged("FromCrib");
              }
           }
        }

        string _fromCribBin;
        public string FromCribBin
        {
           get
           {
              return _fromCribBin;
           }
           set
           {
              if (_fromCribBin != value)
              {
                  OnPropertyChanging("FromCribBin", _fromCribBin, "_fromCribBin");
                  _fromCribBin = value;
                  OnPropertyChanged("FromCribBin");
              }
           }
        }

        int? _originatingSiteNo;
        /// <summary>
        /// Only the presence rule applies; this number is not checked against the site profile
        /// cache.
        /// </summary>
        public int? OriginatingSiteNo
        {
           get
           {
              return _originatingSiteNo;
           }
           set
           {
              if (_originatingSiteNo != value)
              {
                  OnPropertyChanging("OriginatingSiteNo", _originatingSiteNo, "_originatingSiteNo");
                  _originatingSiteNo = value;
                  OnPropertyChanged("OriginatingSiteNo");
              }
           }
        }

        /// <summary>
        /// Stored as a raw byte rather than the enum, so any byte value can be held.
        /// IsFromSiteStatus is the typed way to test it.
        /// </summary>
        byte? _fromSiteTransferStatus;
        public byte? FromSiteTransferStatus
        {
           get
           {
              return _fromSiteTransferStatus;
           }
           set
           {
              // Casting both sides to byte? leaves the comparison unchanged, so null-to-null
              // counts as equal and null-to-value as different.
              if ((byte?)_fromSiteTransferStatus != (byte?)value)
              {
                  OnPropertyChanging("FromSiteTransferStatus", _fromSiteTransferStatus, "_fromSiteTransferStatus");
                  _fromSiteTransferStatus = value;
                  OnPropertyChanged("FromSiteTransferStatus");
              }
           }
        }

        byte? _toSiteTransferStatus;
        /// <summary>
        /// Raw byte counterpart of FromSiteTransferStatus, tested through IsToSiteStatus.
        /// </summary>
        public byte? ToSiteTransferStatus
        {
           get
           {
              return _toSiteTransferStatus;
           }
           set
           {
              if ((byte?)_toSiteTransferStatus != (byte?)value)
              {
                  OnPropertyChanging("ToSiteTransferStatus", _toSiteTransferStatus, "_toSiteTransferStatus");
                  _toSiteTransferStatus = value;
                  OnPropertyChanged("ToSiteTransferStatus");
              }
           }
        }

        byte? _recordType;
        /// <summary>
        /// Another raw byte with no enum wrapper or rule in this class.
        /// </summary>
        public byte? RecordType
        {
           get
           {
              return _recordType;
           }
           set
           {
              if ((byte?)_recordType != (byte?)value)
              {
                  OnPropertyChanging("RecordType", _recordType, "_recordType");
                  _recordType = value;
                  OnPropertyChanged("RecordType");
              }
           }
        }

        string _requestorID;
        public string RequestorID
        {
           get
           {
              return _requestorID;
           }
           set
           {
              if (_requestorID != value)
              {
                  OnPropertyChanging("RequestorID", _requestorID, "_requestorID");
                  _requestorID = value;
                  OnPropertyChanged("RequestorID");
              }
           }
        }

        DateTime? _fromSiteSyncTime;
        public DateTime? FromSiteSyncTime
        {
           get
           {
              return _fromSiteSyncTime;
           }
           set
           {
              if (_fromSiteSyncTime != value)
              {
                  OnPropertyChanging("FromSiteSyncTime", _fromSiteSyncTime, "_fromSiteSyncTime");
                  _fromSiteSyncTime = value;
                  // The sync times get the same millisecond stripping as the other dates.
                  Utilities.StripMilliseconds(ref _fromSiteSyncTime);
                  OnPropertyChanged("FromSiteSyncTime");
              }
           }
        }

        DateTime? _toSiteSyncTime;
        public DateTime? ToSiteSyncTime
        {
           get
           {
              return _toSiteSyncTime;
           }
           set
           {
              if (_toSiteSyncTime != value)
              {
                  OnPropertyChanging("ToSiteSyncTime", _toSiteSyncTime, "_toSiteSyncTime");
                  _toSiteSyncTime = value;
                  Utilities.StripMilliseconds(ref _toSiteSyncTime);
                  OnPropertyChanged("ToSiteSyncTime");
              }
           }
        }

        DateTime? _lastModifiedTime;
        public DateTime? LastModifiedTime
        {
           get
           {
              return _lastModifiedTime;
           }
           set
           {
              if (_lastModifiedTime != value)
              {
                  OnPropertyChanging("LastModifiedTime", _lastModifiedTime, "_lastModifiedTime");
                  _lastModifiedTime = value;
                  // Same millisecond handling as the other date setters.
                  Utilities.StripMilliseconds(ref _lastModifiedTime);
                  OnPropertyChanged("LastModifiedTime");
              }
           }
        }

        string _serialID;
        public string SerialID
        {
           get
           {
              return _serialID;
           }
           set
           {
              if (_serialID != value)
              {
                  OnPropertyChanging("SerialID", _serialID, "_serialID");
                  _serialID = value;
                  OnPropertyChanged("SerialID");
              }
           }
        }

        int? _syncGeneration;
        /// <summary>
        /// Plain nullable int with the standard change-only notification.
        /// </summary>
        public int? SyncGeneration
        {
           get
           {
              return _syncGeneration;
           }
           set
           {
              if (_syncGeneration != value)
              {
                  OnPropertyChanging("SyncGeneration", _syncGeneration, "_syncGeneration");
                  _syncGeneration = value;
                  OnPropertyChanged("SyncGeneration");
              }
           }
        }

        int? _siteTransferBatchID;
        /// <summary>
        /// Nullable, so a transfer need not belong to a batch.
        /// </summary>
        public int? SiteTransferBatchID
        {
           get
           {
              return _siteTransferBatchID;
           }
           set
           {
              if (_siteTransferBatchID != value)
              {
                  OnPropertyChanging("SiteTransferBatchID", _siteTransferBatchID, "_siteTransferBatchID");
                  _siteTransferBatchID = value;
                  OnPropertyChanged("SiteTransferBatchID");
              }
           }
        }

        /// <summary>
        /// Read-only to callers. The only write path is the IObjectHelper indexer, so the value
        /// comes from whatever the mapper supplies and raises no notifications.
        /// </summary>
        string _fromSiteName;
       public string FromSiteName
       {
          get
          {
             return _fromSiteName;
          }
       }

       /// <summary>
       /// Filled only through the IObjectHelper indexer, like FromSiteName.
       /// </summary>
       string _toSiteName;
       public string ToSiteName
       {
          get
          {
             return _toSiteName;
          }
       }

        #endregion Properties

    #region Default Constructor
        /// <summary>
        /// Parameterless and protected, so outside code must use the constructor that states
        /// whether tracking starts.
        /// </summary>
        protected SiteTransfers() { }
    #endregion Default Constructor

    #region Methods

        /// <summary>
        /// Hands the tracking flag straight to PersistBase; this class adds no setup of its own.
        /// </summary>
        public SiteTransfers(bool startTracking): base(startTracking) { }

        /// <summary>
        /// Boxes the int key. A new, unsaved object reports 0 until a key is assigned.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _siteTransferNo;
        }

        /// <summary>
        /// Returns the backing field name, not the property name, because the mapper addresses
        /// members through the indexer, whose keys are field names.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_siteTransferNo";
        }

        /// <summary>
        /// Gives the mapper access by name to every backing field, including the two read-only site
        /// names. Reads and writes go straight to the fields, so values set here skip change
        /// notifications and millisecond stripping. Keys are case-sensitive. An unknown name throws
        /// rather than being ignored, so adding a column means adding a case to both the getter and
        /// the setter.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                case "_siteTransferNo":
                    return _siteTransferNo;
                case "_cINo":
                    return _cINo;
                case "_qtyRequested":
                    return _qtyRequested;
                case "_qtyActual":
                    return _qtyActual;
                case "_qtyMinAccepted":
                    return _qtyMinAccepted;
                case "_dateCreated":
                    return _dateCreated;
                case "_dateApproved":
                    return _dateApproved;
                case "_dateInitiated":
                    return _dateInitiated;
                case "_dateCompleted":
                    return _dateCompleted;
                case "_approverID":
                    return _approverID;
                case "_toSiteNo":
                    return _toSiteNo;
                case "_toCrib":
                    return _toCrib;
                case "_toCribBin":
                    return _toCribBin;
                case "_fromSiteNo":
                    return _fromSiteNo;
                case "_fromCrib":
                    return _fromCrib;
                case "_fromCribBin":
                    return _fromCribBin;
                case "_originatingSiteNo":
                    return _originatingSiteNo;
                case "_fromSiteTransferStatus":
                    return _fromSiteTransferStatus;
                case "_toSiteTransferStatus":
                    return _toSiteTransferStatus;
                case "_recordType":
                    return _recordType;
                case "_requestorID":
                    return _requestorID;
                case "_fromSiteSyncTime":
                    return _fromSiteSyncTime;
                case "_toSiteSyncTime":
                    return _toSiteSyncTime;
                case "_lastModifiedTime":
                    return _lastModifiedTime;
                case "_serialID":
                    return _serialID;
                case "_syncGeneration":
                    return _syncGeneration;
                case "_siteTransferBatchID":
                    return _siteTransferBatchID;
                case "_fromSiteName":
                    return _fromSiteName;
                case "_toSiteName":
                    return _toSiteName;
                default:
                    // Thrown for any name without a case, so a mapping entry with no matching
                    // field fails on first read.
                    throw new Exception("Mapping: IObjectHelper Get is missing member case " + memberName);
                }
            }
            set
            {
                // While loading, a null value leaves the field at its current value, which for a
                // new object is the type default. Outside loading a null is assigned. That clears
                // nullable and string fields, but unboxing null to int fails for _siteTransferNo
                // and _cINo.
                if (value == null && IsLoading)
                    return;

                switch (memberName)
                {
                case "_siteTransferNo":
                    // Unboxing needs the exact boxed type. A boxed long or short for an int column
                    // throws InvalidCastException rather than converting.
                    _siteTransferNo = (int)value;
                    break;
                case "_cINo":
                    _cINo = (int)value;
                    break;
                case "_qtyRequested":
                    // Nullable casts accept null or a boxed int; a value of any other numeric type
                    // throws.
                    _qtyRequested = (int?)value;
                    break;
                case "_qtyActual":
                    _qtyActual = (int?)value;
                    break;
                case "_qtyMinAccepted":
                    _qtyMinAccepted = (int?)value;
                    break;
                case "_dateCreated":
                    _dateCreated = (DateTime?)value;
                    break;
                case "_dateApproved":
                    _dateApproved = (DateTime?)value;
                    break;
                case "_dateInitiated":
                    _dateInitiated = (DateTime?)value;
                    break;
                case "_dateCompleted":
                    _dateCompleted = (DateTime?)value;
                    break;
                case "_approverID":
                    _approverID = (string)value;
                    break;
                case "_toSiteNo":
                    _toSiteNo = (int?)value;
                    break;
                case "_toCrib":
                    _toCrib = (int?)value;
                    break;
                case "_toCribBin":
                    _toCribBin = (string)value;
                    break;
                case "_fromSiteNo":
                    _fromSiteNo = (int?)value;
                    break;
                case "_fromCrib":
                    _fromCrib = (int?)value;
                    break;
                case "_fromCribBin":
                    _fromCribBin = (string)value;
                    break;
                case "_originatingSiteNo":
                    _originatingSiteNo = (int?)value;
                    break;
                case "_fromSiteTransferStatus":
                    // Status and record type values must arrive boxed as byte; a boxed int of the
                    // same number does not unbox to byte?.
                    _fromSiteTransferStatus = (byte?)value;
                    break;
                case "_toSiteTransferStatus":
                    _toSiteTransferStatus = (byte?)value;
                    break;
                case "_recordType":
                    _recordType = (byte?)value;
                    break;
                case "_requestorID":
                    _requestorID = (string)value;
                    break;
                case "_fromSiteSyncTime":
                    _fromSiteSyncTime = (DateTime?)value;
                    break;
                case "_toSiteSyncTime":
                    _toSiteSyncTime = (DateTime?)value;
                    break;
                case "_lastModifiedTime":
                    _lastModifiedTime = (DateTime?)value;
                    break;
                case "_serialID":
                    _serialID = (string)value;
                    break;
                case "_syncGeneration":
                    _syncGeneration = (int?)value;
                    break;
                case "_siteTransferBatchID":
                    _siteTransferBatchID = (int?)value;
                    break;
                case "_fromSiteName":
                    _fromSiteName = (string)value;
                    break;
                case "_toSiteName":
                    _toSiteName = (string)value;
                    break;
                default:
                    // Unknown names fail the same way as in the getter, keeping the two switches
                    // in step.
                    throw new Exception("Mapping: IObjectHelper Set is missing member case " + memberName);
                }
            }
        }

        /// <summary>
        /// Orders purely by primary key, so two transfers with the same SiteTransferNo compare
        /// equal whatever their other fields hold. Example: 5 against 9 returns -1, 9 against 5
        /// returns 1. A null other is dereferenced and throws instead of sorting first.
        /// </summary>
        public int CompareTo(SiteTransfers other)
        {
            // Returns only -1, 0 or 1, never the raw difference, so large keys of opposite sign
            // cannot overflow a subtraction.
            if (this._siteTransferNo == other._siteTransferNo)
            {
                return 0;
            }
            else if (this._siteTransferNo > other._siteTransferNo)
            {
                return 1;
            }

            return -1;
        }

        #endregion Methods
    }
}
