/*
 * Represents one bin record of a storage crib as a persistable, change-tracked business object.
 * Field values arrive two ways: the mapper reads and writes backing fields by member name through
 * the IObjectHelper indexer, while application code uses property setters that raise changing and
 * changed notifications. Create builds an instance by copying a subset of properties from another
 * STATION type. Inventory and serial-ID records are loaded lazily on first access and cached in
 * fields outside the mapped set. The inventory cache is dropped when Item changes, but the serial
 * list must be dropped explicitly with ClearSerialIds. Package counts are derived from BinQuantity
 * and the effective default quantity.
 */
using System;
using System.Collections.Generic;
using Csla.Data;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Csla;
using Wilson.ORMapper;
using Csla.Core;
using Csla.WORMapper;
using ValviVik.ATR.Data.Util;
using System.ComponentModel;

namespace ValviVik.ATR.Data
{
    #region Class: StationItem

    /// <summary>
    /// Serializable so the object can be copied across process boundaries, and DataObject(true)
    /// exposes it to data-source binding tools.
    /// </summary>
    [Serializable()]
    [ForceLocal]
    [DataObject(true)]
    public class STATION : PersistBase<STATION>, IObjectHelper, IComparable<STATION>
    {
        #region Business Properties
        /// <summary>
        /// Filled only through the indexer and exposed read-only by AltDescription, like the other
        /// fields that have no setter.
        /// </summary>
        private  String       _altDescription    ;
        /// <summary>
        /// Lazily loaded inventory record for _item. It is not in the indexer's member map, so the
        /// mapper never reads or writes it.
        /// </summary>
        private Inventry _invItem;
        /// <summary>
        /// Lazily loaded serial IDs for CribBin. It is also outside the member map and stays until
        /// ClearSerialIds sets it back to null.
        /// </summary>
        private WORMapperBusinessListBase<LocalSerial> _serialIds;

        private String _cribBin;
        private String _item;
        private Int32? _binQuantity;
        private Int32? _binCapacity;
        private Int32? _overrideDefaultQty;
        private Int32? _consignment;
        private Byte? _binType;
        private Int16? _storageSpace;
        private String _primaryCribBin;
        private Boolean? _stopIssue;
        private Int32 _crib;
        private String _comments;
        private DateTime? _dateLastReceipt;
        private Decimal? _unitWeight;
        private Decimal? _lastTransWeight;
        private Int32? _stationLotNo;
        private Int32? _effectiveOrderPoint;
        private Decimal? _issuePrice;
        private Decimal? _scaleOffset;
        private String _altBinDescription;
        private String _description1;
        private String _description2;
        private Byte? _serialized;
        private Int32? _defaultQty;
        private Int16? _itemType;
        private String _manufacturer;
        private String _mfrNumber;
        private Int32? _delayedIssueInterval;

        #region Factory Methods

        /// <summary>
        /// Copies fifteen properties through their setters, so each copy raises change
        /// notifications only when it differs from the new object's default. Fields such as
        /// IssuePrice, LastTransWeight and EffectiveOrderPoint are not copied and keep their
        /// defaults, and the read-only descriptive fields can only be filled by the mapper.
        /// </summary>
        public static STATION Create(CribMaster.Data.STATION old)
        {
            STATION result = new STATION();
            result.BinCapacity = old.BinCapacity;
            result.BinQuantity = old.BinQuantity;
            result.BinType = old.BinType;
            result.Consignment = old.Consignment;
            result.CribBin = old.CribBin;
            result.Item = old.Item;
            result.OverrideDefaultQty = old.OverrideDefaultQty;
            result.PrimaryCribBin = old.PrimaryCribBin;
            result.StopIssue = old.StopIssue;
            result.StorageSpace = old.StorageSpace;
            result.Crib = old.Crib;
            // Comments go through SetTrimmedComments rather than the plain setter, so an empty
            // source value becomes null and other values are fitted to the Comments column.
            result.SetTrimmedComments(old.Comments);
            result.DateLastReceipt = old.DateLastReceipt;
            result.UnitWeight = old.UnitWeight;
            result.StationLotNo = old.StationLotNo;
            return result;
        }

        #endregion

        /// <summary>
        /// Normalizes comments before storing. Null and empty input both store null, so an empty
        /// string never reaches the record. Other text is passed with the column name "Comments" to
        /// TrimToFitDatabaseField, and its result goes through the Comments setter.
        /// </summary>
        public void SetTrimmedComments(string comments)
        {
            if(!String.IsNullOrEmpty(comments))
            {
                this.Comments = TrimToFitDatabaseField(comments, "Comments");
            }
            else
            {
                this.Comments = null;
            }
        }

        /// <summary>
        /// True when the text returned by BinOf for CribBin starts with "K" or "k", compared under
        /// the current culture ignoring case. The value is recomputed on every read from CribBin.
        /// </summary>
        public Boolean IsKitBin
        {
            get
            {
                return CribMaster.Data.STATION.BinOf(CribBin).StartsWith("K", StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Asks for the number of station records whose ISSUEPRICE is null or equal to the
        /// formatted argument 0. The result is true as soon as that count is above zero.
        /// </summary>
        public static Boolean FreeItemsExist()
        {
            return STATION.Count("ISSUEPRICE IS NULL OR ISSUEPRICE = {0}", 0) > 0;
        }

        /// <summary>
        /// Picks the package size used for issuing. A positive OverrideDefaultQty wins. Otherwise
        /// DefaultQty is used when it has a value, and 1 when it is null. For example, override 0
        /// and DefaultQty 12 gives 12, and override null and DefaultQty null gives 1.
        /// </summary>
        public int EffectiveDefaultQty
        {
            get
            {
                int value = OverrideDefaultQty.HasValue && OverrideDefaultQty.Value > 0 ? OverrideDefaultQty.Value : DefaultQty.HasValue ? DefaultQty.GetValueOrDefault() : 1;

                // DefaultQty may hold 0, and PackageQuantity divides by this value. Mapping 0 to 1
                // keeps that division from throwing DivideByZeroException. With override null and
                // DefaultQty 0 the result is 1.
                if (value == 0)
                {
                    // Things get very bad if someone entered a zero for Default packaging.
                    value = 1;
                }

                return value;
            }
        }

        public String AltDescription
        {
            get
            {
                return this._altDescription;
            }
        }

        /// <summary>
        /// Whole packages in the bin, using integer division that truncates. For example,
        /// BinQuantity 25 with an effective default quantity of 12 gives 2, and a null BinQuantity
        /// counts as 0.
        /// </summary>
        public int PackageQuantity
        {
            get
            {
                int value;

                value = (this.BinQuantity.GetValueOrDefault() / this.EffectiveDefaultQty);

                return value;
            }
        }

        public String PackageQuantityString
        {
            get
            {
                return this.PackageQuantity.ToString();
            }
        }

        /// <summary>
        /// Plain code path to BinQuantity, whose ReadOnly attribute hides it from editing in bound
        /// UI. The setter still raises change notifications.
        /// </summary>
        public void SetBinQuantity(Int32 quantity)
        {
            this.BinQuantity = quantity;
        }

        /// <summary>
        /// Loads the inventory record for the current Item on first read and caches it. The Item
        /// setter clears the cache so the next read reloads. The indexer sets _item directly and
        /// does not clear it. Assigning this property replaces the cache without changing Item.
        /// </summary>
        public Inventry InventryObject
        {
            get
            {
                if (_invItem == null)
                {
                    _invItem = ValviVik.ATR.Data.Inventry.Get(_item);
                }

                return _invItem;
            }
            set
            {
                _invItem = value;
            }
        }

        /// <summary>
        /// Only a stored value of exactly 1 counts as serialized. A null value reads as 0 and gives
        /// false.
        /// </summary>
        public Boolean IsSerialized
        {
            get
            {
                return this._serialized.GetValueOrDefault() == (byte)1;
            }
        }

        public String FirstSerialID
        {
            get
            {
                // IsSerialized is checked first so that, through short-circuit evaluation, the
                // serial list is not loaded for non-serialized bins. An empty list also yields
                // String.Empty.
                if (this.IsSerialized && this.SerialIDCollection.Any())
                {
                    return SerialIDCollection[0].SerialID;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Deleting a station removes no related records. The override returns immediately.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
            return;/*No child references.*/
        }

        /// <summary>
        /// Called from the Item setter after the change notification, so the next InventryObject
        /// read fetches the record for the new item.
        /// </summary>
        private void OnItemNumberChanged()
        {            
            _invItem = null;
            return;
        }

        // Because the WORMapper will load all serial IDs that exist in the database, we have to clear them
        // when the issue crib item is changed
        public void ClearSerialIds()
        {
            _serialIds = null;
        }

        /// <summary>
        /// Loads, on first read, the LocalSerial records whose CRIBBIN matches the current CribBin,
        /// and caches them. Neither the CribBin setter nor the Item setter clears this cache, so a
        /// changed bin keeps returning the old list until ClearSerialIds is called.
        /// </summary>
        public WORMapperBusinessListBase<LocalSerial> SerialIDCollection
        {
            get
            {
                if (_serialIds == null)
                {
                    _serialIds = LocalSerial.GetList("CRIBBIN = {0}", "SERIALID", this.CribBin);
                }

                return _serialIds;
            }
        }


        /// <summary>
        /// Marked as the primary-key field for data-source binding. This matches GetPrimaryKeyValue
        /// and GetPrimaryKeyMember below, which also use _cribBin.
        /// </summary>
        [DataObjectField(true, false)]
        public String CribBin
        {
            get
            {
                return this._cribBin;
            }
            set
            {
                // Each setter follows the same order. Compare, report the old value and
                // backing-field name while the old value is still stored, assign, then report the
                // change. Assigning an equal value raises nothing.
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    this._cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        public String Item
        {
            get
            {
                return this._item;
            }
            set
            {
                if (_item != value)
                {
                    OnPropertyChanging("Item", _item, "_item");
                    this._item = value;
                    OnPropertyChanged("Item");
                    // Runs after OnPropertyChanged, so the inventory cache is already stale when
                    // listeners are notified. It is dropped only on this line.
                    OnItemNumberChanged();
                }
            }
        }

        /// <summary>
        /// ReadOnly affects only component-model consumers such as grids. Code can still assign the
        /// property or call SetBinQuantity.
        /// </summary>
        [ReadOnly(true)]
        public Int32? BinQuantity
        {
            get
            {
                return this._binQuantity;
            }
            set
            {
                if (_binQuantity != value)
                {
                    OnPropertyChanging("BinQuantity", _binQuantity, "_binQuantity");
                    this._binQuantity = value;
                    OnPropertyChanged("BinQuantity");
                }
            }
        }

        public Int32? BinCapacity
        {
            get
            {
                return this._binCapacity;
            }
            set
            {
                if (_binCapacity != value)
                {
                    OnPropertyChanging("BinCapacity", _binCapacity, "_binCapacity");
                    this._binCapacity = value;
                    OnPropertyChanged("BinCapacity");
                }
            }
        }

        /// <summary>
        /// Only values above zero take effect in EffectiveDefaultQty. Zero, a negative value or
        /// null fall back to DefaultQty.
        /// </summary>
        public Int32? OverrideDefaultQty
        {
            get
            {
                return this._overrideDefaultQty;
            }
            set
            {
                if (_overrideDefaultQty != value)
                {
                    OnPropertyChanging("OverrideDefaultQty", _overrideDefaultQty, "_overrideDefaultQty");
                    this._overrideDefaultQty = value;
                    OnPropertyChanged("OverrideDefaultQty");
                }
            }
        }

        public Int32? Consignment
        {
            get
            {
                return this._consignment;
            }
            set
            {
                if (_consignment != value)
                {
                    OnPropertyChanging("Consignment", _consignment, "_consignment");
                    this._consignment = value;
                    OnPropertyChanged("Consignment");
                }
            }
        }

        public Byte? BinType
        {
            get
            {
                return this._binType;
            }
            set
            {
                // Object.Equals on the boxed nullable values treats two nulls as equal, the same
                // result the lifted != gives in the other setters.
                if (Object.Equals(_binType, value) == false)
                {
                    OnPropertyChanging("BinType", _binType, "_binType");
                    this._binType = value;
                    OnPropertyChanged("BinType");
                }
            }
        }

        public Int16? StorageSpace
        {
            get
            {
                return this._storageSpace;
            }
            set
            {
                if (Object.Equals(_storageSpace, value) == false)
                {
                    OnPropertyChanging("StorageSpace", _storageSpace, "_storageSpace");
                    this._storageSpace = value;
                    OnPropertyChanged("StorageSpace");
                }
            }
        }

        public String PrimaryCribBin
        {
            get
            {
                return this._primaryCribBin;
            }
            set
            {
                if (_primaryCribBin != value)
                {
                    OnPropertyChanging("PrimaryCribBin", _primaryCribBin, "_primaryCribBin");
                    this._primaryCribBin = value;
                    OnPropertyChanged("PrimaryCribBin");
                }
            }
        }

        public Boolean? StopIssue
        {
            get
            {
                return this._stopIssue;
            }
            set
            {
                if (_stopIssue != value)
                {
                    OnPropertyChanging("StopIssue", _stopIssue, "_stopIssue");
                    this._stopIssue = value;
                    OnPropertyChanged("StopIssue");
                }
            }
        }

        /// <summary>
        /// Unlike most fields this one is non-nullable, so a new object holds 0. Create's copy of a
        /// source Crib of 0 therefore raises no notification.
        /// </summary>
        public Int32 Crib
        {
            get
            {
                return this._crib;
            }
            set
            {
                if (_crib != value)
                {
                    OnPropertyChanging("Crib", _crib, "_crib");
                    this._crib = value;
                    OnPropertyChanged("Crib");
                }
            }
        }

        public String Comments
        {
            get
            {
                return this._comments;
            }
            set
            {
                if (_comments != value)
                {
                    OnPropertyChanging("Comments", _comments, "_comments");
                    this._comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        [ReadOnly(true)]
        public DateTime? DateLastReceipt
        {
            get
            {
                return this._dateLastReceipt;
            }
            set
            {
                // The comparison uses the incoming value before milliseconds handling. A value
                // differing only in milliseconds from the stored one still raises both
                // notifications.
                if (!Object.Equals(_dateLastReceipt, value))
                {
                    OnPropertyChanging("DateLastReceipt", _dateLastReceipt, "_dateLastReceipt");
                    this._dateLastReceipt = value;
                    // Runs after assignment on the backing field by reference, so the stored value
                    // can differ from the one passed in. The changing notification was already
                    // raised with the old value.
                    Util.Utilities.StripMilliseconds(ref _dateLastReceipt);
                    OnPropertyChanged("DateLastReceipt");
                }
            }
        }

        public Decimal? UnitWeight
        {
            get
            {
                return this._unitWeight;
            }
            set
            {
                if (_unitWeight != value)
                {
                    OnPropertyChanging("UnitWeight", _unitWeight, "_unitWeight");
                    this._unitWeight = value;
                    OnPropertyChanged("UnitWeight");
                }
            }
        }

        public Decimal? LastTransWeight
        {
            get
            {
                return this._lastTransWeight;
            }
            set
            {
                if (_lastTransWeight != value)
                {
                    OnPropertyChanging("LastTransWeight", _lastTransWeight, "_lastTransWeight");
                    this._lastTransWeight = value;
                    OnPropertyChanged("LastTransWeight");
                }
            }
        }

        public Int32? StationLotNo
        {
            get
            {
                return this._stationLotNo;
            }
            set
            {
                if (_stationLotNo != value)
                {
                    OnPropertyChanging("StationLotNo", _stationLotNo, "_stationLotNo");
                    this._stationLotNo = value;
                    OnPropertyChanged("StationLotNo");
                }
            }
        }

        public Int32? EffectiveOrderPoint
        {
            get
            {
                return this._effectiveOrderPoint;
            }
            set
            {
                if (_effectiveOrderPoint != value)
                {
                    OnPropertyChanging("EffectiveOrderPoint", _effectiveOrderPoint, "_effectiveOrderPoint");
                    this._effectiveOrderPoint = value;
                    OnPropertyChanged("EffectiveOrderPoint");
                }
            }
        }

        public Decimal? IssuePrice
        {
            get
            {
                return this._issuePrice;
            }
            set
            {
                if (_issuePrice != value)
                {
                    OnPropertyChanging("IssuePrice", _issuePrice, "_issuePrice");
                    this._issuePrice = value;
                    OnPropertyChanged("IssuePrice");
                }
            }
        }

        public Decimal? ScaleOffset
        {
            get
            {
                return this._scaleOffset;
            }
            set
            {
                if (_scaleOffset != value)
                {
                    OnPropertyChanging("ScaleOffset", _scaleOffset, "_scaleOffset");
                    this._scaleOffset = value;
                    OnPropertyChanged("ScaleOffset");
                }
            }
        }

        public String AltBinDescription
        {
            get
            {
                return this._altBinDescription;
            }
            set
            {
                if (_altBinDescription != value)
                {
                    OnPropertyChanging("AltBinDescription", _altBinDescription, "_altBinDescription");
                    this._altBinDescription = value;
                    OnPropertyChanged("AltBinDescription");
                }
            }
        }

        /// <summary>
        /// The following read-only properties have no setters and are filled only by the mapper
        /// through the indexer.
        /// </summary>
        public String Description1
        {
            get
            {
                return this._description1;
            }
        }

        public String Description2
        {
            get
            {
                return this._description2;
            }
        }

        /// <summary>
        /// Raw value behind IsSerialized. Only 1 makes IsSerialized true.
        /// </summary>
        public Byte? Serialized
        {
            get
            {
                return this._serialized;
            }
        }

        /// <summary>
        /// Fallback package size used by EffectiveDefaultQty when no positive override exists.
        /// </summary>
        public Int32? DefaultQty
        {
            get
            {
                return this._defaultQty;
            }
        }

        public Int16? ItemType
        {
            get
            {
                return _itemType;
            }
        }

        public String Manufacturer
        {
            get
            {
                return _manufacturer;
            }
        }

        public String MfrNumber
        {
            get
            {
                return _mfrNumber;
            }
        }

        public Int32? DelayedIssueInterval
        {
            get
            {
                return this._delayedIssueInterval;
            }
            set
            {
                if (_delayedIssueInterval != value)
                {
                    OnPropertyChanging("DelayedIssueInterval", _delayedIssueInterval, "_delayedIssueInterval");
                    this._delayedIssueInterval = value;
                    OnPropertyChanged("DelayedIssueInterval");
                }
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Protected, so instances come only from Create, from the base class's factory methods or
        /// from the mapper.
        /// </summary>
        protected STATION()
        {
        }

        #endregion

        #region IObjectHelper Members
        #region PROPERTYMAP: Classname=Station;Tablename=Station;
        /// <summary>
        /// The key is the bin string. It must be set before the object is saved, because the key
        /// member names the same field.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _cribBin;
        }
        protected override string GetPrimaryKeyMember()
        {
            return "_cribBin";
        }
        /// <summary>
        /// Lets the mapper read and write backing fields by their member-name strings, bypassing
        /// the setters. No change notifications are raised, and setting _item this way does not
        /// clear the inventory cache. Adding a mapped field means adding both a get case and a set
        /// case here.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            #region Get
            get
            {
                switch (memberName)
                {
                    case "_cribBin":
                        return _cribBin;
                    case "_item":
                        return _item;
                    case "_binQuantity":
                        return _binQuantity;
                    case "_binCapacity":
                        return _binCapacity;
                    case "_overrideDefaultQty":
                        return _overrideDefaultQty;
                    case "_consignment":
                        return _consignment;
                    case "_binType":
                        return _binType;
                    case "_storageSpace":
                        return _storageSpace;
                    case "_primaryCribBin":
                        return _primaryCribBin;
                    case "_stopIssue":
                        return _stopIssue;
                    case "_crib":
                        return _crib;
                    case "_comments":
                        return _comments;
                    case "_dateLastReceipt":
                        return _dateLastReceipt;
                    case "_unitWeight":
                        return _unitWeight;
                    case "_lastTransWeight":
                        return _lastTransWeight;
                    case "_stationLotNo":
                        return _stationLotNo;
                    case "_effectiveOrderPoint":
                        return _effectiveOrderPoint;
                    case "_issuePrice":
                        return _issuePrice;
                    case "_scaleOffset":
                        return _scaleOffset;
                    case "_altBinDescription":
                        return _altBinDescription;
                    case "_description1":
                        return _description1;
                    case "_description2":
                        return _description2;
                    case "_serialized":
                        return _serialized;
                    case "_defaultQty":
                        return _defaultQty;
                    case "_itemType":
                        return _itemType;
                    case "_manufacturer":
                        return _manufacturer;
                    case "_mfrNumber":
                        return _mfrNumber;
                    case "_altDescription":
                        return _altDescription;
                    case "_delayedIssueInterval":
                        return _delayedIssueInterval;
                    default:
                        // Names not listed, including the two cache fields, are handed to the base
                        // helper.
                        return this.IObjectHelperUnknownGet(memberName);
                }
            }
            #endregion
            #region Set
            set
            {
                // While the base class is loading, a null value is skipped. The field keeps its
                // current value: null for nullable fields and 0 for _crib.
                if (value == null && base.IsLoading)
                {
                    return;
                }
                switch (memberName)
                {
                    // Allow nulls during object construction in case the value was
                    // never set in DB gateway. All set methods take primitives -
                    // For primitive value types, just the backing fields are set.
                    // For other value types, the backing field should be null.
                    case "_cribBin":
                        // Each cast unboxes directly, so the mapper must supply the exact boxed
                        // type. For example, an Int32 supplied for _storageSpace throws
                        // InvalidCastException at the Int16? cast.
                        _cribBin = (String)value;
                        break;
                    case "_item":
                        _item = (String)value;
                        break;
                    case "_binQuantity":
                        _binQuantity = (Int32?)value;
                        break;
                    case "_binCapacity":
                        _binCapacity = (Int32?)value;
                        break;
                    case "_overrideDefaultQty":
                        _overrideDefaultQty = (Int32?)value;
                        break;
                    case "_consignment":
                        _consignment = (Int32?)value;
                        break;
                    case "_binType":
                        _binType = (Byte?)value;
                        break;
                    case "_storageSpace":
                        _storageSpace = (Int16?)value;
                        break;
                    case "_primaryCribBin":
                        _primaryCribBin = (String)value;
                        break;
                    case "_stopIssue":
                        _stopIssue = (Boolean?)value;
                        break;
                    case "_crib":
                        _crib = (Int32)value;
                        break;
                    case "_comments":
                        _comments = (String)value;
                        break;
                    case "_dateLastReceipt":
                        _dateLastReceipt = (DateTime?)value;
                        break;
                    case "_unitWeight":
                        _unitWeight = (Decimal?)value;
                        break;
                    case "_lastTransWeight":
                        _lastTransWeight = (Decimal?)value;
                        break;
                    case "_stationLotNo":
                        _stationLotNo = (Int32?)value;
                        break;
                    case "_effectiveOrderPoint":
                        _effectiveOrderPoint = (Int32?)value;
                        break;
                    case "_issuePrice":
                        _issuePrice = (Decimal?)value;
                        break;
                    case "_scaleOffset":
                        _scaleOffset = (Decimal?)value;
                        break;
                    case "_altBinDescription":
                        _altBinDescription = (String)value;
                        break;
                    case "_description1":
                        _description1 = (String)value;
                        break;
                    case "_description2":
                        _description2 = (String)value;
                        break;
                    case "_serialized":
                        _serialized = (Byte?)value;
                        break;
                    case "_defaultQty":
                        _defaultQty = (Int32?)value;
                        break;
                    case "_itemType":
                        _itemType = (Int16?)value;
                        break;
                    case "_manufacturer":
                        _manufacturer = (String)value;
                        break;
                    case "_mfrNumber":
                        _mfrNumber = (String)value;
                        break;
                    case "_altDescription":
                        _altDescription = (String)value;
                        break;
                    case "_delayedIssueInterval":
                        _delayedIssueInterval = (Int32?)value;
                        break;

                    default:
                        this.IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
            #endregion
        }
        #endregion // PROPERTYMAP

        #endregion // IObjectHelper Members

        #region IComparable Members

        /// <summary>
        /// Orders stations by bin string using string.Compare, which is culture-sensitive and sorts
        /// a null bin before any text. other must not be null, because its field is read directly.
        /// </summary>
        public int CompareTo(STATION other)
        {
            return string.Compare(_cribBin, other._cribBin);
        }

        #endregion

    }

    #endregion // Class: StationItem
}
