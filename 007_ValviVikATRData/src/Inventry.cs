/*
 * Inventry is a persisted item record keyed by ItemNumber. Its static Create overloads copy the
 * core columns from a CribMaster INVENTRY row and can then read an alternate description and up to
 * four alternate-language texts from named custom fields, passing text through
 * TrimToFitDatabaseField with the target property's name. Mapped setters raise change
 * notifications only when a value differs, while the IObjectHelper indexer lets the mapper move
 * backing fields by member name with no notifications. Quantity and IsKitItem query STATION rows
 * once per instance and cache the answer. ItemQuantityCommand totals bin quantities for every item
 * in one grouped query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Wilson.ORMapper;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.ATR.Data
{
    /// <summary>
    /// The protected constructor means instances come from the parameterless Create factory of the
    /// base class, which both Create overloads here call before filling fields.
    /// </summary>
    [Serializable()]
    [ForceLocalAttribute()]
    [DataObject(true)]
    public class Inventry : PersistBase<Inventry>, ISupportCustomFields, IObjectHelper, IComparable<Inventry>
    {
        /// <summary>
        /// Backing fields for the mapped columns. The IObjectHelper indexer and each setter's
        /// OnPropertyChanging call refer to them by their exact names as strings, so renaming a
        /// field means renaming those strings too.
        /// </summary>
        private string _itemNumber;
        private string _description1;
        private string _description2;
        private byte? _itemType;
        private byte? _serialized;
        private byte? _itemFODControl;
        private int? _defaultQty;
        private string _comments;
        private string _accessCode;
        private string _accessCodeEx;
        private string _itemClass;
        private string _reworkedItemNumber;
        private string _altDescription;
        private bool? _trackLotNumber;
        private string _manufacturer;
        private string _mfrNumber;
        private string _uPCCode;
        private string _issueUnitOfMeasure;
        private byte? _useCheckList;
        private string _altLanguage1;
        private string _altLanguage2;
        private string _altLanguage3;
        private string _altLanguage4;
        private string _itemClassDescription;
        private int? _delayedIssueInterval;

        /// <summary>
        /// Builds the core copy first, then the optional extras. altLangFieldNames must not be
        /// null, because SetAltLangField calls ContainsKey on it for each of the four slots.
        /// </summary>
        public static Inventry Create(ValviVik.CribMaster.Data.INVENTRY src, string altDescField, Dictionary<int, string> altLangFieldNames)
        {
            Inventry item = Inventry.Create(src);
            // A null or empty altDescField skips reading src entirely and sets AltDescription to
            // an empty string.
            if (!string.IsNullOrEmpty(altDescField))
            {
                ValviVik.CribMaster.Data.CustomField cf = null;
                string value = string.Empty;

                // Any exception from constructing or reading the custom field is swallowed, so the
                // item is still returned and the value passed on stays the empty string.
                try
                {
                    cf = new ValviVik.CribMaster.Data.CustomField(altDescField, src);
                    if (cf != null)
                    {
                        value = cf.Value;
                    }
                }
                catch
                {
                }

                // Even an empty value goes through the trimming setter, so AltDescription ends up
                // as whatever TrimToFitDatabaseField returns for it.
                item.SetTrimmedAltDescription(value);
            }
            else
            {
                item.AltDescription = string.Empty;
            }

            // Slots are handled one by one in order 1 to 4, and each is independent. A slot
            // missing from the dictionary leaves that AltLanguage property as the new item had it.
            SetAltLangField(item, src, 1, altLangFieldNames);
            SetAltLangField(item, src, 2, altLangFieldNames);
            SetAltLangField(item, src, 3, altLangFieldNames);
            SetAltLangField(item, src, 4, altLangFieldNames);

            return item;
        }

        /// <summary>
        /// Looks up the custom-field name for slot fieldNum, reads its value from src with failures
        /// treated as empty, and stores the result in the matching AltLanguage property. Example:
        /// with {2: "X"} and fieldNum 2, AltLanguage2 gets TrimToFitDatabaseField applied to field
        /// X's value with "AltLanguage2"; with fieldNum 3 nothing happens. A key outside 1 to 4
        /// still triggers the read but assigns nothing, since the switch has no default.
        /// </summary>
        public static void SetAltLangField(Inventry item, ValviVik.CribMaster.Data.INVENTRY src, int fieldNum, Dictionary<int, string> altLangFieldNames)
        {
            if (altLangFieldNames.ContainsKey(fieldNum))
            {
                string fieldName = altLangFieldNames[fieldNum];
                ValviVik.CribMaster.Data.CustomField cf = null;
                string value = string.Empty;

                try
                {
                    cf = new ValviVik.CribMaster.Data.CustomField(fieldName, src);
                    if (cf != null)
                    {
                        value = cf.Value;
                    }
                }
                catch
                {
                }

                // Each case passes its own destination property name to TrimToFitDatabaseField, so
                // the name and the property assigned must stay in step if a case is edited.
                switch(fieldNum)
                {
                    case 1:
                        item.AltLanguage1 = TrimToFitDatabaseField(value, "AltLanguage1");
                        break;
                    case 2:
                        item.AltLanguage2 = TrimToFitDatabaseField(value, "AltLanguage2");
                        break;
                    case 3:
                        item.AltLanguage3 = TrimToFitDatabaseField(value, "AltLanguage3");
                        break;
                    case 4:
                        item.AltLanguage4 = TrimToFitDatabaseField(value, "AltLanguage4");
                        break;
                }
            }
        }

        /// <summary>
        /// Copies ItemNumber and the other core columns from src into a newly created item.
        /// Description1, Description2 and Comments go through their SetTrimmed helpers; the
        /// remaining values are assigned unchanged. The alternate description and
        /// alternate-language fields are left to the three-argument overload.
        /// </summary>
        public static Inventry Create(ValviVik.CribMaster.Data.INVENTRY src)
        {
            Inventry item = Inventry.Create();
            item.ItemNumber = src.ItemNumber;
            item.SetTrimmedDescription1(src.Description1);
            item.SetTrimmedDescription2(src.Description2);
            item.DefaultQty = src.DefaultQty;
            item.ItemType = (byte?)src.ItemType;
            item.Serialized = (byte?)src.Serialized;
            item.ItemFODControl = src.ItemFODControl;
            item.SetTrimmedComment(src.Comments);
            item.TrackLotNumber = src.TrackLotNumber;
            item.AccessCode = src.AccessCode;
            item.AccessCodeEx = src.AccessCodeEx;
            item.ItemClass = src.ItemClass;
            item.ReworkedItemNumber = src.ReworkedItemNumber;
            return item;
        }

        /// <summary>
        /// Hook that the ItemClass setter runs after the new value is stored and announced; its
        /// body is empty, so it adds no behaviour.
        /// </summary>
        private void OnItemClassChanged()
        {
        }

        private void OnItemNumberChanged()
        {
        }

        /// <summary>
        /// Each SetTrimmed helper passes the value and the destination property name to
        /// TrimToFitDatabaseField and then assigns through the normal setter, so change
        /// notifications still fire.
        /// </summary>
        public void SetTrimmedDescription1(string desc)
        {
            this.Description1 = Inventry.TrimToFitDatabaseField(desc, "Description1");
        }

        public void SetTrimmedDescription2(string desc)
        {
            this.Description2 = Inventry.TrimToFitDatabaseField(desc, "Description2");
        }

        public void SetTrimmedAltDescription(string desc)
        {
            this.AltDescription = Inventry.TrimToFitDatabaseField(desc, "AltDescription");
        }

        public void SetTrimmedComment(string comment)
        {
            this.Comments = Inventry.TrimToFitDatabaseField(comment, "Comments");
        }

        public void SetTrimmedManufacturer(string manufacturer)
        {
            this.Manufacturer = Inventry.TrimToFitDatabaseField(manufacturer, "Manufacturer");
        }

        public void SetTrimmedItemClassDesc(string itemClassDesc)
        {
            this.ItemClassDescription = Inventry.TrimToFitDatabaseField(itemClassDesc, "ItemClassDescription");
        }

        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
        }

        /// <summary>
        /// -1 marks the total as not yet loaded. Once loaded it is never refreshed, so stock
        /// changes after the first read are not seen by this instance.
        /// </summary>
        int _total = -1;
        /// <summary>
        /// The first read runs GetTotalQuantity and stores the result; later reads return it
        /// without querying. Example: if the first read computes 12, every later read returns 12.
        /// </summary>
        public int Quantity
        {
            get
            {
                if (_total == -1)
                    _total = GetTotalQuantity();
                return _total;
            }
        }

        /// <summary>
        /// Reading this triggers the same lazy load as Quantity and formats the number with
        /// int.ToString under the current culture.
        /// </summary>
        public string QuantityString
        {
            get { return Quantity.ToString(); }
        }

        /// <summary>
        /// Asks STATION.Sum for the BinQuantity total over rows whose ITEM equals this ItemNumber,
        /// which fills {0}, and whose BinQuantity is not null and greater than zero. The current
        /// employee is passed along, and the result is cast to int.
        /// </summary>
        private int GetTotalQuantity()
        {
            return (int)STATION.Sum<int>("BinQuantity", "ITEM={0} AND BinQuantity IS NOT NULL AND BINQUANTITY > 0", ItemNumber, Employee.CurrentEmployee);
        }

        /// <summary>
        /// Empty, so deleting an item removes no related rows within the transaction.
        /// </summary>
        public override void DeleteReferences(TransactionContext transaction)
        {
        }

        /// <summary>
        /// Stays null until IsKitItem is first read; after that it holds the cached answer for this
        /// instance.
        /// </summary>
        private bool? _isKitItem;
        /// <summary>
        /// True when any STATION row for this item has a bin, taken from CribBin by STATION.BinOf,
        /// that starts with "K", ignoring case under the current culture. Example: bins "A01" and
        /// "k12" give true, while "A01" alone gives false. The station list is fetched only on the
        /// first read.
        /// </summary>
        public bool IsKitItem
        {
            get
            {
                if(!_isKitItem.HasValue)
                {
                    _isKitItem =
                        STATION.GetReadOnlyList("ITEM = {0}", "", ItemNumber).
                        FirstOrDefault(s => ValviVik.CribMaster.Data.STATION.BinOf(s.CribBin).StartsWith("K", StringComparison.CurrentCultureIgnoreCase)) != null;
                }

                return _isKitItem.Value;
            }
        }

        // The name a caller gives the kit ItemType.
        public enum Item_Type
        {
            Kit = (int)ItemTypes.Kit,
        }

        // The name a caller gives the foreign-object-damage ItemType.
        public enum InventoryType
        {
            /// <summary>
            /// Fod takes its number from ItemTypes.descr, so the two compare equal after a cast.
            /// </summary>
            Fod = (int)ItemTypes.descr,
        }

        /// <summary>
        /// Converts the stored byte to short, with null counting as 0, and returns it as ItemTypes
        /// only when Enum.IsDefined finds a matching member; otherwise it returns (ItemTypes)0.
        /// Example: a null ItemType yields 0, and a byte with no matching member also yields 0
        /// rather than an unnamed enum value.
        /// </summary>
        public ItemTypes GetItemType()
        {
            short val = ItemType != null ? (short)ItemType : (short)0;
            if (Enum.IsDefined(typeof(ItemTypes), val) == true)
                return (ItemTypes)val;
            return (ItemTypes)0;
        }

        /// <summary>
        /// DataObjectField(true, false) marks this as a primary key that is not an identity column,
        /// matching GetPrimaryKeyMember. Like every mapped setter, it does nothing when the value
        /// is unchanged; otherwise it calls OnPropertyChanging with the old value and the field
        /// name before assigning, and OnPropertyChanged afterwards.
        /// </summary>
        [DataObjectField(true, false)]
        public string ItemNumber
        {
            get { return _itemNumber; }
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

        public string Description1
        {
            get { return _description1; }
            set
            {
                if (_description1 != value)
                {
                    OnPropertyChanging("Description1", _description1, "_description1");
                    _description1 = value;
                    OnPropertyChanged("Description1");
                }
            }
        }

        public string Description2
        {
            get { return _description2; }
            set
            {
                if (_description2 != value)
                {
                    OnPropertyChanging("Description2", _description2, "_description2");
                    _description2 = value;
                    OnPropertyChanged("Description2");
                }
            }
        }

        /// <summary>
        /// Stored as byte?; GetItemType reads it as short to test it against ItemTypes.
        /// </summary>
        public byte? ItemType
        {
            get { return _itemType; }
            set
            {
                if (_itemType != value)
                {
                    OnPropertyChanging("ItemType", _itemType, "_itemType");
                    _itemType = value;
                    OnPropertyChanged("ItemType");
                }
            }
        }

        public byte? Serialized
        {
            get { return _serialized; }
            set
            {
                if (_serialized != value)
                {
                    OnPropertyChanging("Serialized", _serialized, "_serialized");
                    _serialized = value;
                    OnPropertyChanged("Serialized");
                }
            }
        }

        public byte? ItemFODControl
        {
            get { return _itemFODControl; }
            set
            {
                if (_itemFODControl != value)
                {
                    OnPropertyChanging("ItemFODControl", _itemFODControl, "_itemFODControl");
                    _itemFODControl = value;
                    OnPropertyChanged("ItemFODControl");
                }
            }
        }

        public int? DefaultQty
        {
            get { return _defaultQty; }
            set
            {
                if (_defaultQty != value)
                {
                    OnPropertyChanging("DefaultQty", _defaultQty, "_defaultQty");
                    _defaultQty = value;
                    OnPropertyChanged("DefaultQty");
                }
            }
        }

        /// <summary>
        /// Create(src) fills this through SetTrimmedComment rather than by direct assignment.
        /// </summary>
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (_comments != value)
                {
                    OnPropertyChanging("Comments", _comments, "_comments");
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        public string AccessCode
        {
            get { return _accessCode; }
            set
            {
                if (_accessCode != value)
                {
                    OnPropertyChanging("AccessCode", _accessCode, "_accessCode");
                    _accessCode = value;
                    OnPropertyChanged("AccessCode");
                }
            }
        }

        public string AccessCodeEx
        {
            get { return _accessCodeEx; }
            set
            {
                if (_accessCodeEx != value)
                {
                    OnPropertyChanging("AccessCodeEx", _accessCodeEx, "_accessCodeEx");
                    _accessCodeEx = value;
                    OnPropertyChanged("AccessCodeEx");
                }
            }
        }

        /// <summary>
        /// The only mapped setter that also calls a hook, OnItemClassChanged, after the change
        /// notification.
        /// </summary>
        public string ItemClass
        {
            get { return _itemClass; }
            set
            {
                if (_itemClass != value)
                {
                    OnPropertyChanging("ItemClass", _itemClass, "_itemClass");
                    _itemClass = value;
                    OnPropertyChanged("ItemClass");
                    OnItemClassChanged();
                }
            }
        }

        public string ReworkedItemNumber
        {
            get { return _reworkedItemNumber; }
            set
            {
                if (_reworkedItemNumber != value)
                {
                    OnPropertyChanging("ReworkedItemNumber", _reworkedItemNumber, "_reworkedItemNumber");
                    _reworkedItemNumber = value;
                    OnPropertyChanged("ReworkedItemNumber");
                }
            }
        }

        /// <summary>
        /// Create(src, altDescField, altLangFieldNames) sets this either through
        /// SetTrimmedAltDescription or directly to an empty string.
        /// </summary>
        public string AltDescription
        {
            get { return _altDescription; }
            set
            {
                if (_altDescription != value)
                {
                    OnPropertyChanging("AltDescription", _altDescription, "_altDescription");
                    _altDescription = value;
                    OnPropertyChanged("AltDescription");
                }
            }
        }

        public bool? TrackLotNumber
        {
            get { return _trackLotNumber; }
            set
            {
                if (_trackLotNumber != value)
                {
                    OnPropertyChanging("TrackLotNumber", _trackLotNumber, "_trackLotNumber");
                    _trackLotNumber = value;
                    OnPropertyChanged("TrackLotNumber");
                }
            }
        }

        /// <summary>
        /// SetTrimmedManufacturer is the trimming route into this property; neither Create overload
        /// sets it.
        /// </summary>
        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                if (_manufacturer != value)
                {
                    OnPropertyChanging("Manufacturer", _manufacturer, "_manufacturer");
                    _manufacturer = value;
                    OnPropertyChanged("Manufacturer");
                }
            }
        }

        /// <summary>
        /// Neither Create overload sets MfrNumber, UPCCode, IssueUnitOfMeasure, UseCheckList or
        /// DelayedIssueInterval, so a newly created item has them as null.
        /// </summary>
        public string MfrNumber
        {
            get { return _mfrNumber; }
            set
            {
                if (_mfrNumber != value)
                {
                    OnPropertyChanging("MfrNumber", _mfrNumber, "_mfrNumber");
                    _mfrNumber = value;
                    OnPropertyChanged("MfrNumber");
                }
            }
        }

        public string UPCCode
        {
            get { return _uPCCode; }
            set
            {
                if (_uPCCode != value)
                {
                    OnPropertyChanging("UPCCode", _uPCCode, "_uPCCode");
                    _uPCCode = value;
                    OnPropertyChanged("UPCCode");
                }
            }
        }

        public string IssueUnitOfMeasure
        {
            get { return _issueUnitOfMeasure; }
            set
            {
                if (_issueUnitOfMeasure != value)
                {
                    OnPropertyChanging("IssueUnitOfMeasure", _issueUnitOfMeasure, "_issueUnitOfMeasure");
                    _issueUnitOfMeasure = value;
                    OnPropertyChanged("IssueUnitOfMeasure");
                }
            }
        }

        public byte? UseCheckList
        {
            get { return _useCheckList; }
            set
            {
                if (_useCheckList != value)
                {
                    OnPropertyChanging("UseCheckList", _useCheckList, "_useCheckList");
                    _useCheckList = value;
                    OnPropertyChanged("UseCheckList");
                }
            }
        }

        /// <summary>
        /// AltLanguage1 to AltLanguage4 are filled by SetAltLangField from the custom field named
        /// for slots 1 to 4 of the dictionary.
        /// </summary>
        public string AltLanguage1
        {
            get { return _altLanguage1; }
            set
            {
                if (_altLanguage1 != value)
                {
                    OnPropertyChanging("AltLanguage1", _altLanguage1, "_altLanguage1");
                    _altLanguage1 = value;
                    OnPropertyChanged("AltLanguage1");
                }
            }
        }

        public string AltLanguage2
        {
            get { return _altLanguage2; }
            set
            {
                if (_altLanguage2 != value)
                {
                    OnPropertyChanging("AltLanguage2", _altLanguage2, "_altLanguage2");
                    _altLanguage2 = value;
                    OnPropertyChanged("AltLanguage2");
                }
            }
        }

        public string AltLanguage3
        {
            get { return _altLanguage3; }
            set
            {
                if (_altLanguage3 != value)
                {
                    OnPropertyChanging("AltLanguage3", _altLanguage3, "_altLanguage3");
                    _altLanguage3 = value;
                    OnPropertyChanged("AltLanguage3");
                }
            }
        }

        public string AltLanguage4
        {
            get { return _altLanguage4; }
            set
            {
                if (_altLanguage4 != value)
                {
                    OnPropertyChanging("AltLanguage4", _altLanguage4, "_altLanguage4");
                    _altLanguage4 = value;
                    OnPropertyChanged("AltLanguage4");
                }
            }
        }

        /// <summary>
        /// SetTrimmedItemClassDesc is the trimming route into this property.
        /// </summary>
        public string ItemClassDescription
        {
            get { return _itemClassDescription; }
            set
            {
                if (_itemClassDescription != value)
                {
                    OnPropertyChanging("ItemClassDescription", _itemClassDescription, "_itemClassDescription");
                    _itemClassDescription = value;
                    OnPropertyChanged("ItemClassDescription");
                }
            }
        }

        public int? DelayedIssueInterval
        {
            get { return _delayedIssueInterval; }
            set
            {
                if (_delayedIssueInterval != value)
                {
                    OnPropertyChanging("DelayedIssueInterval", _delayedIssueInterval, "_delayedIssueInterval");
                    _delayedIssueInterval = value;
                    OnPropertyChanged("DelayedIssueInterval");
                }
            }
        }

        /// <summary>
        /// Protected so that instances come through the base class's Create factory rather than
        /// direct construction.
        /// </summary>
        protected Inventry()
        {
        }

        /// <summary>
        /// Value and member name must stay paired: this returns _itemNumber, and
        /// GetPrimaryKeyMember names that same field for the indexer.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _itemNumber;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_itemNumber";
        }

        object IObjectHelper.this[string memberName]
        {
            get
            {
                // Each case string must match its field name exactly, including case. Names not
                // listed here go to IObjectHelperUnknownGet.
                switch (memberName)
                {
                    case "_itemNumber":
                        return _itemNumber;
                    case "_description1":
                        return _description1;
                    case "_description2":
                        return _description2;
                    case "_itemType":
                        return _itemType;
                    case "_serialized":
                        return _serialized;
                    case "_itemFODControl":
                        return _itemFODControl;
                    case "_defaultQty":
                        return _defaultQty;
                    case "_comments":
                        return _comments;
                    case "_accessCode":
                        return _accessCode;
                    case "_accessCodeEx":
                        return _accessCodeEx;
                    case "_itemClass":
                        return _itemClass;
                    case "_reworkedItemNumber":
                        return _reworkedItemNumber;
                    case "_altDescription":
                        return _altDescription;
                    case "_trackLotNumber":
                        return _trackLotNumber;
                    case "_manufacturer":
                        return _manufacturer;
                    case "_mfrNumber":
                        return _mfrNumber;
                    case "_uPCCode":
                        return _uPCCode;
                    case "_issueUnitOfMeasure":
                        return _issueUnitOfMeasure;
                    case "_useCheckList":
                        return _useCheckList;
                    case "_altLanguage1":
                        return _altLanguage1;
                    case "_altLanguage2":
                        return _altLanguage2;
                    case "_altLanguage3":
                        return _altLanguage3;
                    case "_altLanguage4":
                        return _altLanguage4;
                    case "_itemClassDescription":
                        return _itemClassDescription;
                    case "_delayedIssueInterval":
                        return _delayedIssueInterval;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // While IsLoading is true, a null value is ignored and the field keeps its current
                // value. Outside loading, null is stored, which every field here accepts because
                // each one is a string or a nullable type.
                if (value == null && this.IsLoading)
                    return;
                // Writes go straight to the fields, so no change notifications run and neither
                // does OnItemClassChanged. Each cast throws InvalidCastException when the boxed
                // value is not exactly the expected type; for example, a boxed int passed for
                // _itemType fails to unbox to byte?.
                switch (memberName)
                {
                    case "_itemNumber":
                        _itemNumber = (string)value;
                        break;
                    case "_description1":
                        _description1 = (string)value;
                        break;
                    case "_description2":
                        _description2 = (string)value;
                        break;
                    case "_itemType":
                        _itemType = (byte?)value;
                        break;
                    case "_serialized":
                        _serialized = (byte?)value;
                        break;
                    case "_itemFODControl":
                        _itemFODControl = (byte?)value;
                        break;
                    case "_defaultQty":
                        _defaultQty = (int?)value;
                        break;
                    case "_comments":
                        _comments = (string)value;
                        break;
                    case "_accessCode":
                        _accessCode = (string)value;
                        break;
                    case "_accessCodeEx":
                        _accessCodeEx = (string)value;
                        break;
                    case "_itemClass":
                        _itemClass = (string)value;
                        break;
                    case "_reworkedItemNumber":
                        _reworkedItemNumber = (string)value;
                        break;
                    case "_altDescription":
                        _altDescription = (string)value;
                        break;
                    case "_trackLotNumber":
                        _trackLotNumber = (bool?)value;
                        break;
                    case "_manufacturer":
                        _manufacturer = (string)value;
                        break;
                    case "_mfrNumber":
                        _mfrNumber = (string)value;
                        break;
                    case "_uPCCode":
                        _uPCCode = (string)value;
                        break;
                    case "_issueUnitOfMeasure":
                        _issueUnitOfMeasure = (string)value;
                        break;
                    case "_useCheckList":
                        _useCheckList = (byte?)value;
                        break;
                    case "_altLanguage1":
                        _altLanguage1 = (string)value;
                        break;
                    case "_altLanguage2":
                        _altLanguage2 = (string)value;
                        break;
                    case "_altLanguage3":
                        _altLanguage3 = (string)value;
                        break;
                    case "_altLanguage4":
                        _altLanguage4 = (string)value;
                        break;
                    case "_itemClassDescription":
                        _itemClassDescription = (string)value;
                        break;
                    case "_delayedIssueInterval":
                        _delayedIssueInterval = (int?)value;
                        break;
                    default:
                        // Names not listed here go to IObjectHelperUnknownSet.
                        IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Orders items by ItemNumber using string.Compare's culture-sensitive comparison, in which
        /// a null ItemNumber sorts before any string. The other argument must not be null, because
        /// its field is read directly.
        /// </summary>
        public int CompareTo(Inventry other)
        {
            return string.Compare(this._itemNumber, other._itemNumber);
        }
    }

    /// <summary>
    /// Transactional command whose result is a dictionary mapping item number to total bin
    /// quantity, built for all items in one query.
    /// </summary>
    [Serializable()]
    [ForceLocal()]
    public class ItemQuantityCommand : TransactionalCommand<ItemQuantityCommand, Dictionary<string, int>>
    {
        protected override void DataPortal_Execute()
        {
            // Set before the base DataPortal_Execute call so that call sees the "ATR" key.
            _databaseKey = "ATR";
            base.DataPortal_Execute();
        }

        protected override void Execute(TransactionContext context)
        {
            // A fresh dictionary on every run. It stays empty when the query returns no rows or
            // does not return exactly one table.
            _arg = new Dictionary<string, int>();

            // Groups STATION rows by Item and sums BinQuantity. The inner join drops station rows
            // whose Item has no Inventry record, and rows with a NULL quantity are left out, but
            // zero and negative quantities count toward the sum. GROUP BY yields one row per item,
            // so the Add calls below get distinct keys.
            string sql = @"SELECT t1.Item, SUM(t1.BinQuantity) AS value
                    FROM            STATION AS t1 INNER JOIN
                         Inventry ON t1.Item = Inventry.ItemNumber
                    WHERE        (t1.BinQuantity IS NOT NULL)
                    GROUP BY t1.Item";

            System.Data.DataSet ds = context.GetDataSet(sql);

            if (ds.Tables.Count == 1)
            {
                foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                {
                    object key = row[0];
                    object value = row[1];
                    // A DBNull value converts to an empty string, so such a row is recorded as 0.
                    if (string.IsNullOrEmpty(value.ToString()))
                        value = 0;
                    // SUM can come back as Int64 depending on the column type. This branch narrows
                    // it with an explicit cast, which in an unchecked context keeps only the low
                    // 32 bits; for example, 5000000000 becomes 705032704.
                    if (value is Int64)
                    {
                        Int64 longVal = (Int64)value;
                        _arg.Add((string)key, (Int32)longVal);
                    }
                    else
                    {
                        // Any other value must be a boxed Int32, as the substituted 0 is; a
                        // Decimal or Int16 result would throw InvalidCastException when unboxed.
                        _arg.Add((string)key, (Int32)value);
                    }
                }
            }
        }
    }
}
