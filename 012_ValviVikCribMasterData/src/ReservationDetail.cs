/*
 * Holds one line of a reservation: which item, crib-bin, quantity, serial ID and date window it
 * covers, plus its fill status and read-only copies of item and bin data. Persisted fields change
 * through property setters that raise change notifications, while the IObjectHelper indexer reads
 * and writes the same fields by name during loading without any notifications. Setting the item
 * number or crib-bin refreshes cached description and bin-quantity fields from the related
 * INVENTRY and STATION objects, and a bin that no longer holds the item is cleared. Validation
 * rules registered in AddBusinessRules check quantities, date order and overlapping reservations,
 * and some of them also write derived values back, such as the crib and the status.
 */
using System;
using System.ComponentModel;
using Csla;
using Csla.Data;
using Csla.Validation;
using ValviVik.CribMaster.Data.Util;
using System.Collections.Generic;
using Csla.WORMapper;
using Wilson.ORMapper;
using Csla.Core;
using ValviVik.CribMaster.Util;
using System.Transactions;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Persistable reservation line. Sorting through IComparable uses only ReservationDetailNo, and
    /// IActiveRecord treats only Unfilled and Partial lines as active.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public class ReservationDetail : PersistBase<ReservationDetail>, ISupportCustomFields, IActiveRecord, IObjectHelper, IComparable<ReservationDetail>
    {
        #region Status enumeration

        /// <summary>
        /// Status codes stored as a raw byte in ReservationDetailStatus. Open, Filled and Issued
        /// are aliases that share numbers with Unfilled and Complete, so they cannot be told apart
        /// once stored; CheckedIn, Active and NewReq are distinct values 5, 6 and 7.
        /// </summary>
        public enum Statuses : byte
        {
            Unfilled = 0,
            Partial = 1,
            Short = 2,
            Complete = 3,
            Deferred = 4,
            /// <summary>
            /// Same value as Unfilled (0).
            /// </summary>
            Open = Unfilled,
            /// <summary>
            /// Filled and Issued both equal Complete (3), so the overlap query that excludes
            /// Complete also excludes lines set through either alias.
            /// </summary>
            Filled = Complete,
            CheckedIn = 5,
            Issued = Complete,
            // New values.
            Active = 6,
            NewReq = 7,
        }
        #endregion

        #region IActiveRecord

        /// <summary>
        /// A line counts as active while nothing or only part of it has been filled. Short,
        /// Complete, Deferred, CheckedIn, Active and NewReq all return false.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                return IsDetailStatus(Statuses.Unfilled) || IsDetailStatus(Statuses.Partial);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// These backing-field names double as string keys in OnPropertyChanging calls,
        /// IsDirtyField checks, GetPrimaryKeyMember and both arms of the IObjectHelper indexer.
        /// Renaming a field means updating every one of those literals.
        /// </summary>
        private int _reservationDetailNo;
        private int _reservationNo;
        private string _reservationCribBin;
        private short _reservationCrib;
        private string _reservationItemNumber;
        private int _reservationQuantity;
        private int _reservationActualQuantity;
        private string _reservationSerialID;
        private byte? _reservationPriority;
        private string _originalItemNumber;
        private byte? _usageType;
        private string _usageCribBin;
        private string _usageItemNumber;
        private byte _reservationDetailStatus;
        private string _reservationDetailComments;
        private byte? _ovrOrderOption;
        /// <summary>
        /// _description1 through _onOrder are lookup copies with getter-only properties.
        /// SetItemLookupFields and SetStationLookupFields refresh the description, class, type, bin
        /// quantity and on-order values, and the indexer loads them all. _serialized is set only by
        /// the indexer.
        /// </summary>
        private string _description1;
        private string _description2;
        private int? _serialized;
        private short? _itemType;
        private string _itemClass;
        private int? _binQuantity;
        private int? _onOrder;
        private DateTime? _reservedFromDate;
        private DateTime? _reservedToDate;
        private int? _warnIfIssuedDays;
        #endregion

        #region Object initialization and data reading
        /// <summary>
        /// This base method is called for any object creation, retrieval, or cloning.
        /// If you override it in a derived class, you MUST call this base implementation 
        /// somewhere within your overridden version.
        /// </summary>
        /// <remarks>Used internally by the CSLA Framework. Do not call or override!</remarks>
        protected override void DataPortal_Create()
        {
            // The base method runs before the defaults below and again after them, as the comment
            // further down describes.
            base.DataPortal_Create();
            // Initialize default field values...
            this.ReservationQuantity = 1; // not null constraint
            // Defaults are assigned through the property setters, so change notifications fire.
            // The crib starts as the current crib, which also satisfies the NonZeroValue rule on
            // ReservationCrib when Crib.CurrentCribNo is nonzero.
            this.ReservationCrib = (short)Crib.CurrentCribNo; // not null constraint
            // IMPORTANT: call base's implementation to ensure notification of changed
            //   in base type's default field values
            base.DataPortal_Create();
            // Unfilled is 0, the same as the field's initial value, so this setter raises a change
            // only if something before it left a different status.
            this.ReservationDetailStatus = (byte)Statuses.Unfilled;
        }


        /// <summary>
        /// Resets a detail for an item in a given crib and bin, with actual quantity 0 and status
        /// Unfilled. The order matters: the bin is set before the item, so the bin setter first
        /// refreshes BinQuantity and OnOrder, and then OnItemNumberChanged clears the bin again if
        /// its STATION holds a different item.
        /// </summary>
        public void Initialize(int nCrib, string itemNumber, string CribBin, int nQuantity)
        {
            ReservationQuantity = nQuantity;
            // The int crib number is narrowed to short to match the ReservationCrib column type.
            ReservationCrib = (short)nCrib;
            ReservationCribBin = CribBin;
            ReservationActualQuantity= 0;
            ReservationItemNumber = itemNumber;
            ReservationDetailStatus = (byte)Statuses.Unfilled;
        }

        #endregion

        #region Properties
        #region Persisted properties

        /// <summary>
        /// Primary key; DataObjectField(true, true) marks it as key and identity for data-binding
        /// designers. The setter is internal, so only this assembly assigns the number.
        /// </summary>
        [DataObjectField(true, true)]
        [ReadOnly(true)]
        [DisplayColumn("ID", 19)]
        public int ReservationDetailNo
        {
            get { return _reservationDetailNo; }
            internal set
            {
                // Every persisted setter follows this pattern: do nothing when the value is
                // unchanged, otherwise pass the old value and backing-field name to
                // OnPropertyChanging, assign the field, then raise OnPropertyChanged.
                if (_reservationDetailNo != value)
                {
                    OnPropertyChanging("ReservationDetailNo", _reservationDetailNo, "_reservationDetailNo");
                    _reservationDetailNo = value;
                    OnPropertyChanged("ReservationDetailNo");
                }
            }
        }

        /// <summary>
        /// Number of the parent Reservation. ReservationObject uses it as the lookup key when the
        /// detail is not reached through its parent.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Reservation No", 0)]
        public int ReservationNo
        {
            get { return _reservationNo; }
            internal set
            {
                if (_reservationNo != value)
                {
                    OnPropertyChanging("ReservationNo", _reservationNo, "_reservationNo");
                    _reservationNo = value;
                    OnPropertyChanged("ReservationNo");
                }
            }
        }

        /// <summary>
        /// Crib-bin key of the reserved STATION. When it is not empty, SyncCribWithCribBin derives
        /// ReservationCrib from it, and CribBinMustMatchItem requires the bin to hold
        /// ReservationItemNumber.
        /// </summary>
        [DisplayColumn("Crib-Bin", 3)]
        public string ReservationCribBin
        {
            get { return _reservationCribBin; }
            set
            {
                if (_reservationCribBin != value)
                {
                    OnPropertyChanging("ReservationCribBin", _reservationCribBin, "_reservationCribBin");
                    _reservationCribBin = value;
                    OnPropertyChanged("ReservationCribBin");
                    // Runs after the change notification and refreshes _binQuantity and _onOrder
                    // from BinObject. ReservationAlreadyExistsForItem reads that cached
                    // BinQuantity.
                    OnCribBinChanged();
                }
            }
        }

        /// <summary>
        /// Set directly by callers, but the SyncCribWithCribBin rule overwrites it whenever a
        /// crib-bin is present. The NonZeroValue rule rejects 0.
        /// </summary>
        public short ReservationCrib
        {
            get { return _reservationCrib; }
            set
            {
                if (_reservationCrib != value)
                {
                    OnPropertyChanging("ReservationCrib", _reservationCrib, "_reservationCrib");
                    _reservationCrib = value;
                    OnPropertyChanged("ReservationCrib");
                }
            }
        }

        /// <summary>
        /// Key of the reserved INVENTRY item. StringRequired and BlockInactiveItem validate it, and
        /// CribBinMustMatchItem may fill it from the bin when it is empty.
        /// </summary>
        [DisplayColumn("Item", 4)]
        public string ReservationItemNumber
        {
            get { return _reservationItemNumber; }
            set
            {
                if (_reservationItemNumber != value)
                {
                    OnPropertyChanging("ReservationItemNumber", _reservationItemNumber, "_reservationItemNumber");
                    _reservationItemNumber = value;
                    OnPropertyChanged("ReservationItemNumber");
                    // Refreshes the item lookup fields and can set ReservationCribBin to null,
                    // which re-enters the crib-bin setter while this setter is still running.
                    OnItemNumberChanged();
                }
            }
        }

        /// <summary>
        /// Requested quantity. It defaults to 1 on creation, and CheckReservationQuantity enforces
        /// a minimum of 1.
        /// </summary>
        [DisplayColumn("Reserve Qty", 7)]
        public int ReservationQuantity
        {
            get { return _reservationQuantity; }
            set
            {
                if (_reservationQuantity != value)
                {
                    OnPropertyChanging("ReservationQuantity", _reservationQuantity, "_reservationQuantity");
                    _reservationQuantity = value;
                    OnPropertyChanged("ReservationQuantity");
                }
            }
        }

        /// <summary>
        /// Quantity actually filled, assigned only inside this assembly. Its validation runs
        /// SyncStatusWithActualQuantity, which derives the status from this value compared with
        /// ReservationQuantity.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Actual Qty", 8)]
        public int ReservationActualQuantity
        {
            get { return _reservationActualQuantity; }
            internal set
            {
                if (_reservationActualQuantity != value)
                {
                    OnPropertyChanging("ReservationActualQuantity", _reservationActualQuantity, "_reservationActualQuantity");
                    _reservationActualQuantity = value;
                    OnPropertyChanged("ReservationActualQuantity");
                }
            }
        }

        /// <summary>
        /// When set, the overlap check looks for other lines with the same serial ID instead of the
        /// same bin, and any overlap is an error.
        /// </summary>
        [DisplayColumn("Serial Id", 15)]
        public string ReservationSerialID
        {
            get { return _reservationSerialID; }
            set
            {
                if (_reservationSerialID != value)
                {
                    OnPropertyChanging("ReservationSerialID", _reservationSerialID, "_reservationSerialID");
                    _reservationSerialID = value;
                    OnPropertyChanged("ReservationSerialID");
                }
            }
        }

        [DisplayColumn("Priority", 6)]
        public byte? ReservationPriority
        {
            get { return _reservationPriority; }
            set
            {
                if (_reservationPriority != value)
                {
                    OnPropertyChanging("ReservationPriority", _reservationPriority, "_reservationPriority");
                    _reservationPriority = value;
                    OnPropertyChanged("ReservationPriority");
                }
            }
        }

        /// <summary>
        /// Read-only outside this assembly. OriginalItemDescription resolves its description on
        /// demand.
        /// </summary>
        [ReadOnly(true)]
        [DisplayColumn("Original Item", -1)]
        public string OriginalItemNumber
        {
            get { return _originalItemNumber; }
            internal set
            {
                if (_originalItemNumber != value)
                {
                    OnPropertyChanging("OriginalItemNumber", _originalItemNumber, "_originalItemNumber");
                    _originalItemNumber = value;
                    OnPropertyChanged("OriginalItemNumber");
                }
            }
        }

        public byte? UsageType
        {
            get { return _usageType; }
            set
            {
                if (_usageType != value)
                {
                    OnPropertyChanging("UsageType", _usageType, "_usageType");
                    _usageType = value;
                    OnPropertyChanged("UsageType");
                }
            }
        }

        [DisplayColumn("Usage CribBin", 18)]
        public string UsageCribBin
        {
            get { return _usageCribBin; }
            set
            {
                if (_usageCribBin != value)
                {
                    OnPropertyChanging("UsageCribBin", _usageCribBin, "_usageCribBin");
                    _usageCribBin = value;
                    OnPropertyChanged("UsageCribBin");
                }
            }
        }

        [DisplayColumn("Usage Item Number", 17)]
        public string UsageItemNumber
        {
            get { return _usageItemNumber; }
            set
            {
                if (_usageItemNumber != value)
                {
                    OnPropertyChanging("UsageItemNumber", _usageItemNumber, "_usageItemNumber");
                    _usageItemNumber = value;
                    OnPropertyChanged("UsageItemNumber");
                }
            }
        }

        /// <summary>
        /// Stored as the raw byte of a Statuses value. Compare it with IsDetailStatus.
        /// SyncStatusWithActualQuantity overwrites it unless it is Short.
        /// </summary>
        [DisplayColumn("Status", 9)]
        public byte ReservationDetailStatus
        {
            get { return _reservationDetailStatus; }
            set
            {
                if (_reservationDetailStatus != value)
                {
                    OnPropertyChanging("ReservationDetailStatus", _reservationDetailStatus, "_reservationDetailStatus");
                    _reservationDetailStatus = value;
                    OnPropertyChanged("ReservationDetailStatus");
                }
            }
        }

        [DisplayColumn("Comments", 14)]
        public string ReservationDetailComments
        {
            get { return _reservationDetailComments; }
            set
            {
                if (_reservationDetailComments != value)
                {
                    OnPropertyChanging("ReservationDetailComments", _reservationDetailComments, "_reservationDetailComments");
                    _reservationDetailComments = value;
                    OnPropertyChanged("ReservationDetailComments");
                }
            }
        }

        public byte? OvrOrderOption
        {
            get { return _ovrOrderOption; }
            set
            {
                if (_ovrOrderOption != value)
                {
                    OnPropertyChanging("OvrOrderOption", _ovrOrderOption, "_ovrOrderOption");
                    _ovrOrderOption = value;
                    OnPropertyChanged("OvrOrderOption");
                }
            }
        }

        /// <summary>
        /// Refreshed from ItemObject by SetItemLookupFields; it becomes empty when the item does
        /// not resolve.
        /// </summary>
        [DisplayColumn("Description1", 11)]
        public string Description1
        {
            get { return _description1; }
        }

        [DisplayColumn("Description2", 12)]
        public string Description2
        {
            get { return _description2; }
        }

        /// <summary>
        /// Has no setter and no refresh path here; only the indexer assigns it during loading.
        /// </summary>
        public int? Serialized
        {
            get { return _serialized; }
        }

        public short? ItemType
        {
            get { return _itemType; }
        }

        [DisplayColumn("Group", 5)]
        public string ItemClass
        {
            get { return _itemClass; }
        }

        /// <summary>
        /// Bin quantity cached from BinObject; null when no bin resolves. The overlap rule treats
        /// null as 0.
        /// </summary>
        [DisplayColumn("Bin Qty", 10)]
        public int? BinQuantity
        {
            get { return _binQuantity; }
        }

        /// <summary>
        /// Cached from BinObject together with BinQuantity; null when no bin resolves.
        /// </summary>
        [DisplayColumn("On Order", 13)]
        public int? OnOrder
        {
            get { return _onOrder; }
        }

        /// <summary>
        /// Start of the reserved window. A null value means the overlap rule is skipped entirely.
        /// </summary>
        [DisplayColumn("Reserved From", 19)]
        public DateTime? ReservedFromDate
        {
            get { return _reservedFromDate; }
            set
            {
                if (_reservedFromDate != value)
                {
                    OnPropertyChanging("ReservedFromDate", _reservedFromDate, "_reservedFromDate");
                    _reservedFromDate = value;
                    // The stored value is passed by ref to Utilities.StripMilliseconds after
                    // assignment and before notification, so listeners see whatever value that
                    // call leaves. The inequality test above compares the incoming value before
                    // this step.
                    Utilities.StripMilliseconds(ref _reservedFromDate);
                    OnPropertyChanged("ReservedFromDate");
                }
            }
        }

        /// <summary>
        /// End of the reserved window. It must not be earlier than ReservedFromDate, and it must be
        /// set for the overlap rule to run.
        /// </summary>
        [DisplayColumn("Reserved To", 20)]
        public DateTime? ReservedToDate
        {
            get { return _reservedToDate; }
            set
            {
                if (_reservedToDate != value)
                {
                    OnPropertyChanging("ReservedToDate", _reservedToDate, "_reservedToDate");
                    _reservedToDate = value;
                    // Handled the same way as ReservedFromDate: stripped after assignment,
                    // compared before.
                    Utilities.StripMilliseconds(ref _reservedToDate);
                    OnPropertyChanged("ReservedToDate");
                }
            }
        }

        [DisplayColumn("Days to Warn if issued", 21)]
        public int? WarnIfIssuedDays
        {
            get { return _warnIfIssuedDays; }
            set
            {
                if (_warnIfIssuedDays != value)
                {
                    OnPropertyChanging("WarnIfIssuedDays", _warnIfIssuedDays, "_warnIfIssuedDays");
                    _warnIfIssuedDays = value;
                    OnPropertyChanged("WarnIfIssuedDays");
                }
            }
        }
        #endregion

        #region Dependency Properties

        /// <summary>
        /// Registers the parent Reservation lookup under the name ReservationObject, keyed by an
        /// int. ReservationObject passes ReservationNo as that key.
        /// </summary>
        private static DependencyPropertyInfo<Reservation, int> ReservationObjectProperty = (DependencyPropertyInfo<Reservation, int>)RegisterProperty<Reservation>(new DependencyPropertyInfo<Reservation, int>("ReservationObject"));

        [Browsable(false)]
        public Reservation ReservationObject
        {
            get
            {
                object parentObject = GetBaseObject();
                if (parentObject != null && parentObject is Reservation)
                {
                    // Optimization for filtered (exists) relationship (no lookup necessary!)
                    //   If you don't do this, you'll get an error indicating that 'No object exists
                    //   for the specified primary key'
                    return (Reservation)parentObject;
                }

                // Reached only when the detail was not obtained through a Reservation parent; this
                // looks the parent up by ReservationNo.
                return GetDependencyProperty(ReservationObjectProperty, this.ReservationNo);
            }
        }

        #region Convenience properties for Reservation info
        /// <summary>
        /// Convenience method as opposed to referencing ReservationObject.ReservationStatus
        /// </summary>
        [Browsable(false)]
        public ReservationStatus.Statuses ReservationStatus
        {
            get
            {
                Reservation reservation = this.ReservationObject;
                // With no parent Reservation, each convenience getter in this region returns a
                // neutral value instead of throwing: Open here, DateTime.MinValue, empty strings
                // or null. Each call repeats the ReservationObject lookup.
                return (reservation != null) ? (ReservationStatus.Statuses)reservation.ReservationStatus : ValviVik.CribMaster.Data.ReservationStatus.Statuses.Open;
            }
        }

        public DateTime DateCreated
        {
            get
            {
                Reservation reservation = this.ReservationObject;
                return (reservation != null) ? reservation.DateCreated : DateTime.MinValue;
            }
        }

        public string ReservationComments
        {
            get
            {
                Reservation reservation = this.ReservationObject;
                return (reservation != null) ? reservation.ReservationComments : "";
            }
        }

        public string ReservationSpecialInstructions
        {
            get
            {
                Reservation reservation = this.ReservationObject;
                return (reservation != null) ? reservation.ReservationSpecialInstructions : "";
            }
        }

        public byte? ReservationWOCreateOption
        {
            get
            {
                Reservation reservation = this.ReservationObject;
                return (reservation != null) ? reservation.ReservationWOCreateOption : null;
            }
        }
        #endregion

        /// <summary>
        /// Compares the raw stored byte, so aliases match each other:
        /// IsDetailStatus(Statuses.Filled) is true for a Complete line.
        /// </summary>
        public bool IsDetailStatus(Statuses status)
        {
            return (this.ReservationDetailStatus == (byte)status);
        }

        #region new dependency property
        /// <summary>
        /// Registers the bin lookup under the name BinObject, tied to ReservationCribBin. BinObject
        /// passes the current crib-bin as its key on every read.
        /// </summary>
        private static DependencyPropertyInfo<STATION, string> STATIONObjectProperty = (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("BinObject", "ReservationCribBin"));
        [Browsable(false)]
        public STATION BinObject
        {
            get
            {
                return GetDependencyProperty(STATIONObjectProperty, this.ReservationCribBin);
            }
        }
        #endregion
        /// <summary>
        /// Creates a list of bins to choose from. The list is based on what bins the item resides in
        /// </summary>
        /// <param name="allCribs">true is all bins in all cribs, false is bins for current crib</param>
        public List<STATION> GetBins(bool allCribs)
        {
            // Both branches build a new list, so callers can add or remove entries without
            // changing ItemObject.BinCollection. ItemObject is used without a null check, so the
            // item number must resolve before this is called.
            List<STATION> stations;

            if (allCribs)
                stations = new List<STATION>(this.ItemObject.BinCollection);
            else
            {
                stations = new List<STATION>();
                foreach (STATION station in this.ItemObject.BinCollection)
                {
                    // Only bins whose Crib equals Crib.CurrentCribNo are kept. When no bin of the
                    // item is in the current crib, the result is an empty list.
                    if (station.Crib == Crib.CurrentCribNo)
                        stations.Add(station);
                }
            }

            return stations;
        }

        #region new dependency property
        /// <summary>
        /// Registers the item lookup under the name ItemObject, tied to ReservationItemNumber,
        /// which is the key used by the getter.
        /// </summary>
        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("ItemObject", "ReservationItemNumber"));
        [Browsable(false)]
        public INVENTRY ItemObject
        {
            get
            {
                return GetDependencyProperty(INVENTRYObjectProperty, this.ReservationItemNumber);


            }
            set
            {
                string key;
                // The key produced for the assigned INVENTRY is written to ReservationItemNumber
                // through its setter, so a changed key triggers OnItemNumberChanged and the lookup
                // refresh just as a typed item number would.
                SetDependencyProperty(INVENTRYObjectProperty, value, out key);
                this.ReservationItemNumber = key;
            }
        }

        /// <summary>
        /// Copies description, class and type from the item straight into the backing fields,
        /// without per-field notifications; OnItemNumberChanged raises one general notification
        /// afterwards. A null item clears the strings to empty and the type to null.
        /// </summary>
        private void SetItemLookupFields(INVENTRY value)
        {
            if (value != null)
            {
                this._description1 = value.Description1;

                this._description2 = value.Description2;

                this._itemClass = value.ItemClass;

                this._itemType = value.ItemType;

            }
            else
            {
                this._description1 = string.Empty;

                this._description2 = string.Empty;

                this._itemClass = string.Empty;

                this._itemType = null;

            }
        }
        /// <summary>
        /// Copies bin quantity and on-order from the station straight into the backing fields, with
        /// no notifications. A null station sets both to null.
        /// </summary>
        private void SetStationLookupFields(STATION value)
        {
            if (value != null)
            {
                _binQuantity = value.BinQuantity;
                _onOrder = value.OnOrder;
            }
            else
            {
                _binQuantity = null;
                _onOrder = null;
            }
        }

        #endregion

        /// <summary>
        /// Called only from the ReservationCribBin setter, after the change notification, so
        /// BinObject already resolves against the new key.
        /// </summary>
        private void OnCribBinChanged()
        {
            SetStationLookupFields(this.BinObject);
        }

        private void OnItemNumberChanged()
        {
            // Set/refresh the lookup fields (description, etc)
            SetItemLookupFields(this.ItemObject);
            // A bin that is still set is kept only if it resolves to a STATION holding the new
            // item. Example: the bin holds item A and the item changes to B, so the bin is set to
            // null and the bin setter refreshes its lookups. An empty item also clears the bin,
            // while a bin key that does not resolve is kept.
            if (!string.IsNullOrEmpty(this.ReservationCribBin))
            {
                // we have a cribbin, but the item changed
                if (string.IsNullOrEmpty(this.ReservationItemNumber) ||
                    (this.BinObject != null && !this.ReservationItemNumber.Equals(this.BinObject.Item)))
                {
                    this.ReservationCribBin = null;
                }
            }
            // Raised last so bound views reread every property, including the lookup fields
            // written without notifications of their own.
            this.OnUnknownPropertyChanged();
        }

        #region Property with delegate
        /// <summary>
        /// Held through the framework's registered-property storage instead of a backing field, so
        /// the IObjectHelper indexer does not read or write it.
        /// </summary>
        private static PropertyInfo<object> TagProperty = RegisterProperty<object>(new PropertyInfo<object>("Tag"));

        public object Tag
        {
            get { return GetProperty(TagProperty); }
            set { SetProperty(TagProperty, value); }
        }
        #endregion

        #region utility properties
        /// <summary>
        /// Helper created on first read and reused afterwards. Each read passes the current
        /// _originalItemNumber to GetDescription, with "Description1" given to the helper when it
        /// is built.
        /// </summary>
        LightWeightDescription<INVENTRY> _originalItemDescription = null;
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string OriginalItemDescription
        {
            get
            {
                if (_originalItemDescription == null)
                {
                    _originalItemDescription = new LightWeightDescription<INVENTRY>("Description1");

                }                
                return _originalItemDescription.GetDescription(this._originalItemNumber);

            }
        }
        /// <summary>
        /// Separate helper of the same kind for the usage item; each read resolves the current
        /// _usageItemNumber.
        /// </summary>
        LightWeightDescription<INVENTRY> _usageItemDescription = null;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string UsageItemDescription
        {
            get
            {
                if (_usageItemDescription == null)
                {
                    _usageItemDescription = new LightWeightDescription<INVENTRY>("Description1");
                }
                return _usageItemDescription.GetDescription(this._usageItemNumber);

            }
        }
        #endregion
        #endregion
        #endregion

        #region Validation Rules
        /// <summary>
        /// This method is called on a new business object be DataPortal_Create to enable
        /// the addition of validation rules.
        /// </summary>
        /// <remarks>
        /// <para>
        /// AddBusinessRules() is called on a new business object be DataPortal_Create to enable
        /// the addition of validation rules. It also is invoked on a business object after 
        /// deserialization. Since 4.0 the preferred way to add validation rules is
        /// to override the AddBusinessRules() method.
        ///
        /// Validation rules normally include a call to one or more pre-defined Validation
        /// Rules delegates (from the Csla.Validation.CommonRules class library) or from
        /// your own custom rules. A list of available pre-defined Rule handlers ("rules") 
        /// can be found in the Csla.Validation.CommonRules class. 
        /// <code>ValidationRules.AddRule(CommonRules.StringRequired, "RuleArgsPropertyName");</code>
        /// Most rule handlers accept arguments that customize the operation
        /// of the rule or replace any error messages that are generated. What is found in
        /// this file are RuleHandler delegates that are set to execute based on
        /// inspecified inputRuleArgs. These delegates are connected with the inspected PropertyName  
        /// through the AddRule method overload 
        /// <code>AddRule(Csla.Validation.RuleHandler workerMethod, Csla.Validation.RuleArgs args);</code>
        /// with the 2nd argument describing the inspected property and other optional arguments:
        /// <code>ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("PropertyNameCheckedAgainst", 100));</code>
        /// When any validation rule indicates failure, its  associated control on the UI
        /// has a red triangle displayed to highlight the error. By hovering the cursor over
        /// the highlighted control, the error message is displayed in a tooltip.
        /// </para><para>
        /// ALSO SEE INSTRUCTIONS FOR AddCustomRules(...) if you are adding other quite unique
        /// validation rules, where argument setup requirements are difficult to set up via 
        /// RuleArgs arguments which derive from the RuleArgs base class. 
        /// </para>
        /// </remarks>
        protected override void AddBusinessRules()
        {
            // The base rules are added first, then this type's rules below.
            base.AddBusinessRules();

            // Set up CustomRules (Use this method sparingly, and in all cases, considering
            //    whether there's already a built-in rule for this purpose. For example,
            //    if you were checking for a String Required field first before continuing
            //         with validation on the character string value, consider that there is already
            //         a StringMinLength(...) rule that you could add a dependent property trigger
            //         on (see how 'ReservationItemNumber' is used below)

            // Set up CustomRules
            ValidationRules.AddRule(CustomRules.NonZeroValue, "ReservationCrib");

            // NonZeroValue will accept either integer or decimal validation, as specified
            //    by the IntegerMinValue rule. Note that an error shows up as a red triangle
            //    and the description is shown via a popup on that red triangle. If the
            //    Severity argument (3rd) is high enough, set to Csla.Validation.RuleSeverity.Error
            //    in the 3rd argument, the BindingSource.EndEdit() call will fail to
            //    commit the edit and throw an ApplyException.
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.WarnInsufficientQuantity, "ReservationQuantity");
            // Changing ReservationCribBin also re-runs the ReservationQuantity rules, so the
            // insufficient-quantity warning and the minimum check follow bin changes as well.
            ValidationRules.AddDependentProperty("ReservationCribBin", "ReservationQuantity");

            // ensure an item
            ValidationRules.AddRule(CommonRules.StringRequired, "ReservationItemNumber");
            // The inactive-item check depends on the bin's quantity and the requested quantity, so
            // the next two lines re-run the item rules when either of those changes.
            ValidationRules.AddRule<ReservationDetail> (ReservationDetail.BlockInactiveItem, "ReservationItemNumber");
            ValidationRules.AddDependentProperty("ReservationCribBin", "ReservationItemNumber");
            ValidationRules.AddDependentProperty("ReservationQuantity", "ReservationItemNumber");

            // validate dates
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.CheckDateOrder, "ReservedToDate");
            // Each date re-checks the other, so correcting either date clears the order error on
            // both.
            ValidationRules.AddDependentProperty("ReservedFromDate", "ReservedToDate");
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.CheckDateOrder, "ReservedFromDate");
            ValidationRules.AddDependentProperty("ReservedToDate", "ReservedFromDate");
            
            // don't allow more than one reservation to cover the same date range
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.ReservationAlreadyExistsForItem, "ReservedFromDate");
            ValidationRules.AddDependentProperty("ReservationCribBin", "ReservedFromDate");
            ValidationRules.AddDependentProperty("ReservationQuantity", "ReservedFromDate");
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.ReservationAlreadyExistsForItem, "ReservedToDate");
            ValidationRules.AddDependentProperty("ReservationCribBin", "ReservedToDate");
            ValidationRules.AddDependentProperty("ReservationQuantity", "ReservedToDate");
            
            // the bin if not blank must match the item
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.CribBinMustMatchItem, "ReservationCribBin");
            // Rewrites ReservationCrib from the crib-bin, and always passes.
            ValidationRules.AddRule<ReservationDetail>(SyncCribWithCribBin, "ReservationCribBin");

            // validate quantity - an integer minvalue 0
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.CheckReservationQuantity, (Csla.Validation.CommonRules.IntegerMinValueRuleArgs)new CommonRules.IntegerMinValueRuleArgs("ReservationQuantity", 1));


            // these are not editable, so they shouldn't need to be on the UI
            ValidationRules.AddRule(CommonRules.IntegerMinValue, (Csla.Validation.CommonRules.IntegerMinValueRuleArgs)new CommonRules.IntegerMinValueRuleArgs("ReservationActualQuantity", 0));
            // The status is re-derived whenever the ReservationActualQuantity rules run. No
            // dependency here links it to ReservationQuantity, so changing only the requested
            // quantity does not re-run this rule.
            ValidationRules.AddRule<ReservationDetail>(ReservationDetail.SyncStatusWithActualQuantity, "ReservationActualQuantity");

        }


        /// <summary>
        /// Fails only when both dates are present and From is later than To. Equal dates pass, and
        /// a missing date on either side passes. Example: From 10:00 and To 09:00 fail with the
        /// message below.
        /// </summary>
        protected static bool CheckDateOrder(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (target.ReservedFromDate != null && target.ReservedToDate != null)
            {
                if (target.ReservedFromDate > target.ReservedToDate)
                {
                    e.Description = "Reserved To Date cannot be earlier than Reserved From Date";
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Rejects a line whose date window overlaps another line for the same serial ID, or for
        /// the same bin when the quantities do not fit. It runs only when both dates are set, the
        /// crib is above 0, and a bin or serial ID is present; otherwise it passes.
        /// </summary>
        protected static bool ReservationAlreadyExistsForItem(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (target.ReservedFromDate.HasValue)
            {
                // not used if valid for all time
                if (target.ReservedToDate.HasValue && target.ReservationCrib > 0)
                {
                    /*
                     * event if reservation is for a serial ID, the crib and bin will be provided, so check against
                     * these values, not the serial number, to make sure an item is not over-reserved.
                     * However, if the reservation is for a serial number, throw an existing reservation error message.
                     */

                    if (!string.IsNullOrEmpty(target.ReservationCribBin) ||
                        !string.IsNullOrEmpty(target.ReservationSerialID))
                    {
                        // When both a serial ID and a bin are given, the serial ID decides: the
                        // filter matches on serial only and any overlap is an error.
                        bool isSerialID = !string.IsNullOrEmpty(target.ReservationSerialID);

                        // make sure there is no conflict with another reservation for this item/serialID,
                        //   which depends on some conditions
                        SQLFilterBuilder filter = new SQLFilterBuilder();
                        if (isSerialID)
                        {
                            filter.AppendFormat("ReservationSerialID = {0}", target.ReservationSerialID);
                        }
                        else
                        {
                            filter.AppendFormat("ReservationCribbin = {0}", target.ReservationCribBin);
                        }

                        // make sure the date ranges can't overlap in any way with an existing reservation
                        string criteria = "({0} BETWEEN ReservedFromDate AND ReservedToDate OR {1} BETWEEN ReservedFromDate AND ReservedToDate OR ReservedFromDate BETWEEN {0} AND {1} OR ReservedToDate BETWEEN {0} AND {1})";

                        filter.AppendWhereSQL("AND", criteria
                            , target.ReservedFromDate, target.ReservedToDate);
                        // Completed lines no longer hold material and are ignored, while lines
                        // with a null status still count.
                        filter.AppendWhereSQL("AND", "(ReservationDetailStatus IS NULL OR ReservationDetailStatus <> {0})", (int)ReservationDetail.Statuses.Complete);
                        // A new detail is not yet in the results under its own number, so only
                        // saved details exclude themselves.
                        if (!target.IsNew)
                        {
                            // make sure we're not comparing to self
                            filter.AppendWhereSQL("AND", "ReservationDetailNo <> {0}", target.ReservationDetailNo);
                        }
                        // Only the first match is fetched. For bin reservations it only serves as
                        // a trigger, and the quantity test below decides the result.
                        ReservationDetail reservationFirstMatching = GetFirst(filter.GetFilterString(), String.Empty, filter.Parameters);
                        if (reservationFirstMatching != null)
                        {
                            string description = String.Empty;
                            if (!isSerialID)
                            {
                                // check the material doesn't exceed quantity
                                int openQuantity = Reservation.GetOpenQuantity(target.ReservationCribBin, true, true
                                    , 0, Reservation.OrderOptionFlags.FillWithStock, target.ReservationDetailNo);
                                // A null cached bin quantity counts as 0, so any positive request
                                // fails this test when the bin quantity is unknown.
                                int binQuantity = target.BinQuantity ?? 0;

                                // Example: open quantity 3 plus a request of 2 against a bin of 4
                                // gives 5 > 4, an error; the same request passes against a bin of
                                // 5.
                                if (openQuantity + target.ReservationQuantity > binQuantity)
                                {
                                    result = false;
                                    description = string.Format("Reservation exceeds total '{0}' available in bin '{1}' between times '{2}' and '{3}'"
                                                , binQuantity
                                                , target.ReservationCribBin
                                                , target.ReservedFromDate
                                                , target.ReservedToDate);

                                }
                            }
                            else
                            {
                                // For a serial ID any overlap fails. The message quotes the
                                // conflicting line's serial and window rather than this line's.
                                description = string.Format("Another reservation already exists for '{0}' between times '{1}' and '{2}'"
                                    , reservationFirstMatching.ReservationSerialID
                                    , reservationFirstMatching.ReservedFromDate
                                    , reservationFirstMatching.ReservedToDate);
                                result = false;
                            }

                            if (!result)
                            {
                                // Severity and description are set only on failure, marked as
                                // Error; a passing check leaves the rule arguments untouched.
                                e.Severity = RuleSeverity.Error;
                                e.Description = description;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Warns, without blocking, when the bin's free stock cannot cover the request. It runs
        /// only with a resolved bin, a positive quantity, and a new line or a changed
        /// _reservationQuantity. Example: bin quantity 10 and open quantity 7 leave 3, so
        /// requesting 4 warns and requesting 3 passes.
        /// </summary>
        protected static bool WarnInsufficientQuantity(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (target.BinObject != null && target.ReservationQuantity > 0)
            {
                if (target.IsNew || target.IsDirtyField("_reservationQuantity"))
                {
                    int nOpenQuantity = Reservation.GetOpenQuantity(target.ReservationCribBin);

                    // Reads BinQuantity from BinObject itself, not from the cached field; null
                    // counts as 0.
                    if ((target.BinObject.BinQuantity ?? 0) - nOpenQuantity
                        < target.ReservationQuantity)
                    {
                        e.Description = string.Format(ValviVik.CribMaster.Data.Properties.Resource.IDS_MSG_RESERVATIONEXCEEDSQTY,
                        target.ReservationItemNumber,
                        target.ReservationCribBin,
                        nOpenQuantity);
                        e.Severity = RuleSeverity.Warning;
                        result = false;
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// When a crib-bin is given and resolves, the item must match the bin's item. An empty item
        /// is filled from the bin instead of failing, and a bin key that does not resolve passes.
        /// </summary>
        protected static bool CribBinMustMatchItem(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(target.ReservationCribBin))
            {
                // the bin must contain the item if the bin is specified
                STATION bin = target.BinObject;
                if (bin != null)
                {
                    // Filling the item runs its setter; OnItemNumberChanged then keeps the bin,
                    // because the bin's item now equals the item number.
                    if (string.IsNullOrEmpty(target.ReservationItemNumber))
                        target.ReservationItemNumber = bin.Item;
                    else if (!target.ReservationItemNumber.Equals(bin.Item))
                    {
                        e.Description = string.Format(ValviVik.CribMaster.Data.Properties.Resource.IDS_MSG_BINDOESNOTCONTAINITEM,
                            bin.CribBin, target.ReservationItemNumber);
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Always passes; it exists to keep ReservationCrib consistent with the crib-bin. An
        /// existing line without a bin keeps its crib, and a new line without one gets the current
        /// crib.
        /// </summary>
        protected static bool SyncCribWithCribBin(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (!string.IsNullOrEmpty(target.ReservationCribBin))
            {
				// overwrite the crib in any case
				target.ReservationCrib = (short)(STATION.CribOf(target.ReservationCribBin));
            }
            else
            {
                // new detail must be for the current crib if not specified
                if (target.IsNew)
                    target.ReservationCrib = (short)Crib.CurrentCribNo;
            }
            return result;
        }

        /// <summary>
        /// Derives the status from the fill level unless the status is Short, and always passes.
        /// Example with a requested quantity of 5: actual 0 gives Unfilled, actual 3 gives Partial,
        /// and actual 5 or 6 gives Complete. Deferred, CheckedIn and the newer values are
        /// overwritten too.
        /// </summary>
        protected static bool SyncStatusWithActualQuantity(ReservationDetail target, RuleArgs e)
        {
            bool result = true;
            // status is automatic based on actual quantity, UNLESS it is set to short (manually)
            if (!target.IsDetailStatus(Statuses.Short))
            {
                if (target.ReservationActualQuantity == 0)
                    target.ReservationDetailStatus = (byte)Statuses.Unfilled;
                else if (target.ReservationActualQuantity >= target.ReservationQuantity)
                    target.ReservationDetailStatus = (byte)Statuses.Complete;
                else
                {
                    target.ReservationDetailStatus = (byte)Statuses.Partial;
                }
            }
            return result;
        }

        /// <summary>
        /// Blocks reserving an inactive item unless the request fits within the bin's quantity.
        /// This applies only on the client, only when the item resolves, and only for a new line or
        /// a changed item number. Example: a bin holding 4 allows a request of 4 but not 5, and no
        /// resolvable bin always fails.
        /// </summary>
        protected static bool BlockInactiveItem(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            // block client side only to allow usage which determines reservation quantity
            if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client
                && !string.IsNullOrEmpty(target.ReservationItemNumber))
            {
                // block inactive items
                if (target.ItemObject != null)
                {
                    if (target.IsNew || target.IsDirtyField("_reservationItemNumber"))
                    {
                        if (target.ItemObject.InactiveItem == true)
                        {
                            // there is still material we can reserve (usage details only)
                            if (target.BinObject == null || target.ReservationQuantity > (target.BinObject.BinQuantity ?? 0))
                            {
                                e.Description = string.Format("Item {0} is inactive and cannot be reserved except to deplete available quantity"
                                    , target.ReservationItemNumber);
                                result = false;
                            } 
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A negative quantity always fails the minimum of 1. On the client, 0 fails as well, while
        /// elsewhere 0 passes, so quantities set outside the client may be 0. Example: -2 fails
        /// anywhere, 0 fails only on the client, and 1 passes everywhere.
        /// </summary>
        protected static bool CheckReservationQuantity(ReservationDetail target, RuleArgs e)
        {
            bool result = true;

            if (target.ReservationQuantity < 0)
                result = CommonRules.IntegerMinValue(target, e);
            else if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
            {
                result = CommonRules.IntegerMinValue(target, e);
            }
            return result;
        }
        
        #endregion

        #region Factory Methods
        /// <summary>
        /// Protected so instances come from the framework or the tracking constructor.
        /// </summary>
        protected ReservationDetail() { /* Prevent direct creation */ }
        /// <summary>
        /// The startTracking flag is passed straight to the PersistBase constructor.
        /// </summary>
        public ReservationDetail(bool startTracking)
            : base(startTracking)
        {
        }

        #endregion

        #region IObjectHelper Members
        /// <summary>
        /// Returns the current identity value, which is 0 until a number is assigned.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _reservationDetailNo;
        }
        protected override string GetPrimaryKeyMember()
        {
            // Must match the indexer's case label for the key field.
            return "_reservationDetailNo";
        }
        /// <summary>
        /// Name-based access to the backing fields for the mapper. The getter boxes each field, and
        /// names it does not know are passed to IObjectHelperUnknownGet.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reservationDetailNo":
                        return _reservationDetailNo;

                    case "_reservationNo":
                        return _reservationNo;

                    case "_reservationCribBin":
                        return _reservationCribBin;

                    case "_reservationCrib":
                        return _reservationCrib;

                    case "_reservationItemNumber":
                        return _reservationItemNumber;

                    case "_reservationQuantity":
                        return _reservationQuantity;

                    case "_reservationActualQuantity":
                        return _reservationActualQuantity;

                    case "_reservationSerialID":
                        return _reservationSerialID;

                    case "_reservationPriority":
                        return _reservationPriority;

                    case "_originalItemNumber":
                        return _originalItemNumber;

                    case "_usageType":
                        return _usageType;

                    case "_usageCribBin":
                        return _usageCribBin;

                    case "_usageItemNumber":
                        return _usageItemNumber;

                    case "_reservationDetailStatus":
                        return _reservationDetailStatus;

                    case "_reservationDetailComments":
                        return _reservationDetailComments;

                    case "_ovrOrderOption":
                        return _ovrOrderOption;

                    case "_description1":
                        return _description1;

                    case "_description2":
                        return _description2;

                    case "_serialized":
                        return _serialized;

                    case "_itemType":
                        return _itemType;

                    case "_itemClass":
                        return _itemClass;

                    case "_binQuantity":
                        return _binQuantity;

                    case "_onOrder":
                        return _onOrder;

                    case "_reservedFromDate":
                        return _reservedFromDate;

                    case "_reservedToDate":
                        return _reservedToDate;

                    case "_warnIfIssuedDays":
                        return _warnIfIssuedDays;

                    default:
                            return (this.IObjectHelperUnknownGet(memberName));
                }
            }

            set
            {
                // This helps to prevent nulls from being set during the loading process
                if (value == null && this.IsLoading) return;
                // Each cast unboxes to the exact field type, so a value boxed as a different type,
                // such as an int for _reservationCrib, throws InvalidCastException. Unknown names
                // go to IObjectHelperUnknownSet.
                switch (memberName)
                {
                    case "_reservationDetailNo":
                        _reservationDetailNo = (int)value;
                        break;

                    case "_reservationNo":
                        _reservationNo = (int)value;
                        break;

                    case "_reservationCribBin":
                        _reservationCribBin = (string)value;
                        break;

                    case "_reservationCrib":
                        _reservationCrib = (short)value;
                        break;

                    case "_reservationItemNumber":
                        _reservationItemNumber = (string)value;
                        break;

                    case "_reservationQuantity":
                        _reservationQuantity = (int)value;
                        break;

                    case "_reservationActualQuantity":
                        _reservationActualQuantity = (int)value;
                        break;

                    case "_reservationSerialID":
                        _reservationSerialID = (string)value;
                        break;

                    case "_reservationPriority":
                        _reservationPriority = (byte?)value;
                        break;

                    case "_originalItemNumber":
                        _originalItemNumber = (string)value;
                        break;

                    case "_usageType":
                        _usageType = (byte?)value;
                        break;

                    case "_usageCribBin":
                        _usageCribBin = (string)value;
                        break;

                    case "_usageItemNumber":
                        _usageItemNumber = (string)value;
                        break;

                    case "_reservationDetailStatus":
                        _reservationDetailStatus = (byte)value;
                        break;

                    case "_reservationDetailComments":
                        _reservationDetailComments = (string)value;
                        break;

                    case "_ovrOrderOption":
                        _ovrOrderOption = (byte?)value;
                        break;

                    case "_description1":
                        _description1 = (string)value;
                        break;

                    case "_description2":
                        _description2 = (string)value;
                        break;

                    case "_serialized":
                        _serialized = (int?)value;
                        break;

                    case "_itemType":
                        _itemType = (short?)value;
                        break;

                    case "_itemClass":
                        _itemClass = (string)value;
                        break;

                    case "_binQuantity":
                        _binQuantity = (int?)value;
                        break;

                    case "_onOrder":
                        _onOrder = (int?)value;
                        break;

                    case "_reservedFromDate":
                        _reservedFromDate = (DateTime?)value;
                        break;

                    case "_reservedToDate":
                        _reservedToDate = (DateTime?)value;
                        break;

                    case "_warnIfIssuedDays":
                        _warnIfIssuedDays = (int?)value;
                        break;

                    default:
                            this.IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }
        #endregion



        #region IComparable Members

        /// <summary>
        /// Orders details by ReservationDetailNo alone. Two details whose number is still 0 compare
        /// equal, and a null argument throws NullReferenceException.
        /// </summary>
        public int CompareTo(ReservationDetail other)
        {
            int result;

            if (this.ReservationDetailNo == other.ReservationDetailNo)
                result = 0;
            else if (this.ReservationDetailNo > other.ReservationDetailNo)
                result = 1;
            else
                result = -1;

            return result;
        }

        #endregion
    }
}
