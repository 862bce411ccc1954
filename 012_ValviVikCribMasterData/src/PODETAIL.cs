using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A line of a purchase order (table PODETAIL).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class PODETAIL : PersistBase<PODETAIL>, IUserValuePrefix, Wilson.ORMapper.IObjectHelper, IComparable<PODETAIL>
    {
        #region fields
        private int _iD;
        private int? _pONumber;
        private string _item;
        private string _itemDescription;
        private string _description2;
        private int? _quantity;
        private DateTime? _received;
        private decimal? _cost;
        private string _cribBin;
        private string _vendorNumber;
        private string _vendorItemNumber;
        private int? _altVendorNo;
        private string _comments;
        private string _confirmNumber;
        private DateTime? _promisedDate;
        private DateTime? _requiredDate;
        private DateTime? _toInspectionDate;
        private byte? _requiresInspection;
        private string _special;
        private short? _type;
        private int? _reqDetNo;
        private int? _wONo;
        private string _user1;
        private string _user2;
        private string _user3;
        private string _user4;
        private string _user5;
        private string _user6;
        private string _receivedToCribBin;
        private short? _crib;
        private DateTime? _dateOrdered;
        private decimal? _distCost;
        private bool? _itemWithOrder;
        private short? _salesTaxable;
        private int? _promisedDateRevision;
        private DateTime? _originalPromisedDate;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        [DisplayColumn("ID", -1)]
        public int ID
        {
            get { return _iD; }
            set
            {
                if (!(_iD == value))
                {
                    OnPropertyChanging("ID", _iD, "_iD");
                    _iD = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        [DisplayColumn("PO Number", 0)]
        public int? PONumber
        {
            get { return _pONumber; }
            set
            {
                if (!(System.Object.Equals(_pONumber, value)))
                {
                    OnPropertyChanging("PONumber", _pONumber, "_pONumber");
                    _pONumber = value;
                    OnPropertyChanged("PONumber");
                }
            }
        }

        [DisplayColumn("Item", 1)]
        public string Item
        {
            get { return _item; }
            set
            {
                if (!(_item == value))
                {
                    OnPropertyChanging("Item", _item, "_item");
                    _item = value;
                    OnPropertyChanged("Item");
                }
            }
        }

        [DisplayColumn("Description", 2)]
        public string ItemDescription
        {
            get { return _itemDescription; }
            set
            {
                if (!(_itemDescription == value))
                {
                    OnPropertyChanging("ItemDescription", _itemDescription, "_itemDescription");
                    _itemDescription = value;
                    OnPropertyChanged("ItemDescription");
                }
            }
        }

        [DisplayColumn("Desc2", 3)]
        public string Description2
        {
            get { return _description2; }
            set
            {
                if (!(_description2 == value))
                {
                    OnPropertyChanging("Description2", _description2, "_description2");
                    _description2 = value;
                    OnPropertyChanged("Description2");
                }
            }
        }

        [DisplayColumn("Qty", 4)]
        public int? Quantity
        {
            get { return _quantity; }
            set
            {
                if (!(System.Object.Equals(_quantity, value)))
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        [DisplayColumn("Received", 5)]
        public DateTime? Received
        {
            get { return _received; }
            set
            {
                if (!(System.Object.Equals(_received, value)))
                {
                    OnPropertyChanging("Received", _received, "_received");
                    _received = value;
                    OnPropertyChanged("Received");
                }
            }
        }

        [DisplayColumn("Cost Each", 6)]
        public decimal? Cost
        {
            get { return _cost; }
            set
            {
                if (!(System.Object.Equals(_cost, value)))
                {
                    OnPropertyChanging("Cost", _cost, "_cost");
                    _cost = value;
                    OnPropertyChanged("Cost");
                }
            }
        }

        [DisplayColumn("Crib-Bin", 7)]
        public string CribBin
        {
            get { return _cribBin; }
            set
            {
                if (!(_cribBin == value))
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    _cribBin = value;
                    OnPropertyChanged("CribBin");
                }
            }
        }

        [DisplayColumn("Supplier", 8)]
        public string VendorNumber
        {
            get { return _vendorNumber; }
            set
            {
                if (!(_vendorNumber == value))
                {
                    OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
                    _vendorNumber = value;
                    OnPropertyChanged("VendorNumber");
                }
            }
        }

        [DisplayColumn("Supplier Item No.", 9)]
        public string VendorItemNumber
        {
            get { return _vendorItemNumber; }
            set
            {
                if (!(_vendorItemNumber == value))
                {
                    OnPropertyChanging("VendorItemNumber", _vendorItemNumber, "_vendorItemNumber");
                    _vendorItemNumber = value;
                    OnPropertyChanged("VendorItemNumber");
                }
            }
        }

        [DisplayColumn("Alt Vendor No", -1)]
        public int? AltVendorNo
        {
            get { return _altVendorNo; }
            set
            {
                if (!(System.Object.Equals(_altVendorNo, value)))
                {
                    OnPropertyChanging("AltVendorNo", _altVendorNo, "_altVendorNo");
                    _altVendorNo = value;
                    OnPropertyChanged("AltVendorNo");
                }
            }
        }

        [DisplayColumn("Comments", 13)]
        public string Comments
        {
            get { return _comments; }
            set
            {
                if (!(_comments == value))
                {
                    OnPropertyChanging("Comments", _comments, "_comments");
                    _comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        [DisplayColumn("Confirm No", -1)]
        public string ConfirmNumber
        {
            get { return _confirmNumber; }
            set
            {
                if (!(_confirmNumber == value))
                {
                    OnPropertyChanging("ConfirmNumber", _confirmNumber, "_confirmNumber");
                    _confirmNumber = value;
                    OnPropertyChanged("ConfirmNumber");
                }
            }
        }

        [DisplayColumn("Promised Date", 11)]
        public DateTime? PromisedDate
        {
            get { return _promisedDate; }
            set
            {
                if (!(System.Object.Equals(_promisedDate, value)))
                {
                    OnPropertyChanging("PromisedDate", _promisedDate, "_promisedDate");
                    // A promised date changed once set is a revision; the first one is kept.
                    if (_promisedDate.HasValue)
                    {
                        if (!OriginalPromisedDate.HasValue)
                            OriginalPromisedDate = _promisedDate;
                        PromisedDateRevision = PromisedDateRevision.GetValueOrDefault() + 1;
                    }
                    _promisedDate = value;
                    OnPropertyChanged("PromisedDate");
                }
            }
        }

        [DisplayColumn("Required Date", 12)]
        public DateTime? RequiredDate
        {
            get { return _requiredDate; }
            set
            {
                if (!(System.Object.Equals(_requiredDate, value)))
                {
                    OnPropertyChanging("RequiredDate", _requiredDate, "_requiredDate");
                    _requiredDate = value;
                    OnPropertyChanged("RequiredDate");
                }
            }
        }

        [DisplayColumn("To Inspection Date", -1)]
        public DateTime? ToInspectionDate
        {
            get { return _toInspectionDate; }
            set
            {
                if (!(System.Object.Equals(_toInspectionDate, value)))
                {
                    OnPropertyChanging("ToInspectionDate", _toInspectionDate, "_toInspectionDate");
                    _toInspectionDate = value;
                    OnPropertyChanged("ToInspectionDate");
                }
            }
        }

        [DisplayColumn("Requires Inspection", -1)]
        public byte? RequiresInspection
        {
            get { return _requiresInspection; }
            set
            {
                if (!(System.Object.Equals(_requiresInspection, value)))
                {
                    OnPropertyChanging("RequiresInspection", _requiresInspection, "_requiresInspection");
                    _requiresInspection = value;
                    OnPropertyChanged("RequiresInspection");
                }
            }
        }

        [DisplayColumn("Special", -1)]
        public string Special
        {
            get { return _special; }
            set
            {
                if (!(_special == value))
                {
                    OnPropertyChanging("Special", _special, "_special");
                    _special = value;
                    OnPropertyChanged("Special");
                }
            }
        }

        [DisplayColumn("Type", -1)]
        public short? Type
        {
            get { return _type; }
            set
            {
                if (!(System.Object.Equals(_type, value)))
                {
                    OnPropertyChanging("Type", _type, "_type");
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        [DisplayColumn("Request detail #", -1)]
        public int? ReqDetNo
        {
            get { return _reqDetNo; }
            set
            {
                if (!(System.Object.Equals(_reqDetNo, value)))
                {
                    OnPropertyChanging("ReqDetNo", _reqDetNo, "_reqDetNo");
                    _reqDetNo = value;
                    OnPropertyChanged("ReqDetNo");
                }
            }
        }

        /// <summary>The work order the line is bought for.</summary>
        [DisplayColumn("WO", -1)]
        public int? WONo
        {
            get { return _wONo; }
            set
            {
                if (!(System.Object.Equals(_wONo, value)))
                {
                    OnPropertyChanging("WONo", _wONo, "_wONo");
                    _wONo = value;
                    OnPropertyChanged("WONo");
                }
            }
        }

        [DisplayColumn("User1", -1)]
        public string User1
        {
            get { return _user1; }
            set
            {
                if (!(_user1 == value))
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    _user1 = value;
                    OnPropertyChanged("User1");
                }
            }
        }

        [DisplayColumn("User2", -1)]
        public string User2
        {
            get { return _user2; }
            set
            {
                if (!(_user2 == value))
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    _user2 = value;
                    OnPropertyChanged("User2");
                }
            }
        }

        [DisplayColumn("User3", -1)]
        public string User3
        {
            get { return _user3; }
            set
            {
                if (!(_user3 == value))
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    _user3 = value;
                    OnPropertyChanged("User3");
                }
            }
        }

        [DisplayColumn("User4", -1)]
        public string User4
        {
            get { return _user4; }
            set
            {
                if (!(_user4 == value))
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    _user4 = value;
                    OnPropertyChanged("User4");
                }
            }
        }

        [DisplayColumn("User5", -1)]
        public string User5
        {
            get { return _user5; }
            set
            {
                if (!(_user5 == value))
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    _user5 = value;
                    OnPropertyChanged("User5");
                }
            }
        }

        [DisplayColumn("User6", -1)]
        public string User6
        {
            get { return _user6; }
            set
            {
                if (!(_user6 == value))
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    _user6 = value;
                    OnPropertyChanged("User6");
                }
            }
        }

        [DisplayColumn("Date Ordered", 10)]
        public DateTime? DateOrdered
        {
            get { return _dateOrdered; }
            set
            {
                if (!(System.Object.Equals(_dateOrdered, value)))
                {
                    OnPropertyChanging("DateOrdered", _dateOrdered, "_dateOrdered");
                    _dateOrdered = value;
                    OnPropertyChanged("DateOrdered");
                }
            }
        }

        #endregion

        /// <summary>The bin the line was received into (may differ from CribBin).</summary>
        [DisplayColumn("Received To Crib-Bin", -1)]
        public string ReceivedToCribBin
        {
            get { return _receivedToCribBin; }
            set
            {
                if (!(_receivedToCribBin == value))
                {
                    OnPropertyChanging("ReceivedToCribBin", _receivedToCribBin, "_receivedToCribBin");
                    _receivedToCribBin = value;
                    OnPropertyChanged("ReceivedToCribBin");
                }
            }
        }

        [DisplayColumn("Dist Cost", -1)]
        public decimal? DistCost
        {
            get { return _distCost; }
            set
            {
                if (!(System.Object.Equals(_distCost, value)))
                {
                    OnPropertyChanging("DistCost", _distCost, "_distCost");
                    _distCost = value;
                    OnPropertyChanged("DistCost");
                }
            }
        }

        [DisplayColumn("Item With Order", -1)]
        public bool? ItemWithOrder
        {
            get { return _itemWithOrder; }
            set
            {
                if (!(System.Object.Equals(_itemWithOrder, value)))
                {
                    OnPropertyChanging("ItemWithOrder", _itemWithOrder, "_itemWithOrder");
                    _itemWithOrder = value;
                    OnPropertyChanged("ItemWithOrder");
                }
            }
        }

        [DisplayColumn("Sales Taxable", -1)]
        public short? SalesTaxable
        {
            get { return _salesTaxable; }
            set
            {
                if (!(System.Object.Equals(_salesTaxable, value)))
                {
                    OnPropertyChanging("SalesTaxable", _salesTaxable, "_salesTaxable");
                    _salesTaxable = value;
                    OnPropertyChanged("SalesTaxable");
                }
            }
        }

        [DisplayColumn("Promised Date Rev", -1)]
        public int? PromisedDateRevision
        {
            get { return _promisedDateRevision; }
            set
            {
                if (!(System.Object.Equals(_promisedDateRevision, value)))
                {
                    OnPropertyChanging("PromisedDateRevision", _promisedDateRevision, "_promisedDateRevision");
                    _promisedDateRevision = value;
                    OnPropertyChanged("PromisedDateRevision");
                }
            }
        }

        [DisplayColumn("Original Promised Date", -1)]
        public DateTime? OriginalPromisedDate
        {
            get { return _originalPromisedDate; }
            set
            {
                if (!(System.Object.Equals(_originalPromisedDate, value)))
                {
                    OnPropertyChanging("OriginalPromisedDate", _originalPromisedDate, "_originalPromisedDate");
                    _originalPromisedDate = value;
                    OnPropertyChanged("OriginalPromisedDate");
                }
            }
        }

        /// <summary>The description of the line's work order (its definition's).</summary>
        [DisplayColumn("Wo Description", -1)]
        public string WoDescription
        {
            get { WO wo = WONo.HasValue ? WO.Get(WONo.Value) : null; return wo == null ? string.Empty : wo.WODefDescription; }
        }

        /// <summary>The ID of the line's work order.</summary>
        [DisplayColumn("Wo Id", -1)]
        public string WoId
        {
            get { WO wo = WONo.HasValue ? WO.Get(WONo.Value) : null; return wo == null ? string.Empty : wo.WOID; }
        }

        /// <summary>The name of the line's supplier.</summary>
        [DisplayColumn("Vendor Name", -1)]
        public string VendorName
        {
            get { VENDOR vendor = string.IsNullOrEmpty(VendorNumber) ? null : VENDOR.Get(VendorNumber); return vendor == null ? string.Empty : vendor.VendorName; }
        }

        /// <summary>The line's user fields are its own User1-User6.</summary>
        public string UserValuePrefix
        {
            get { return string.Empty; }
        }

        protected PODETAIL() { /* require use of factory methods */ }

        /// <summary>A new line of the order: its supplier and type, quantity 1.</summary>
        public static PODETAIL Create(PO po)
        {
            PODETAIL line = Create();
            line.PONumber = po.PONumber;
            line.VendorNumber = po.VendorNumber;
            line.Type = po.Type;
            line.Quantity = 1;
            return line;
        }

        /// <summary>A line typed into the order's grid: as Create(po), a child of the order's list.</summary>
        public static PODETAIL CreateChild(PO po)
        {
            PODETAIL line = Create(po);
            line.MarkAsChild();
            return line;
        }

        /// <summary>Set by the PO screen on a line the user took off the order.</summary>
        [Browsable(false)]
        public bool ManuallyRemoved { get; set; }

        public bool IsPOType(PoType.Types type)
        {
            return _type.GetValueOrDefault() == (short)type;
        }

        /// <summary>The supplier line (with its blanket PO) the line is bought under.</summary>
        [Browsable(false)]
        public VAltVendorWithBlanketPO VAltVendorObject
        {
            get { return AltVendorNo.GetValueOrDefault() == 0 ? null : VAltVendorWithBlanketPO.Get(AltVendorNo.Value); }
            set
            {
                if (value == null)
                {
                    AltVendorNo = 0;
                    VendorItemNumber = null;
                    return;
                }
                AltVendorNo = value.RecNumber;
                VendorNumber = value.VendorNumber;
                VendorItemNumber = ((Util.IAltVendorData)value).VendorItemNumber;
                Cost = Util.PriceStruct.GetCost(value, Quantity.GetValueOrDefault());
            }
        }

        /// <summary>Prices the line from its supplier's breaks for the line quantity.</summary>
        public void ComputeCost()
        {
            if (AltVendorNo.GetValueOrDefault() == 0)
                return;
            AltVendor vendor = AltVendor.Get(AltVendorNo.Value);
            if (vendor != null)
                Cost = vendor.GetCost(Quantity.GetValueOrDefault());
        }

        /// <summary>
        /// Takes the item's descriptions, and with withVendor the supplier link of the line's supplier
        /// for the item as the PO line page picks it (the current one if listed, else the item's
        /// primary, else the first); a line with no supplier takes the item's primary supplier.
        /// </summary>
        public void CopyFromItem(INVENTRY item, bool withVendor)
        {
            ItemDescription = item.Description1;
            Description2 = item.Description2;
            Special = item.Special;
            RequiresInspection = item.RequiresInspection;
            if (withVendor && !string.IsNullOrEmpty(VendorNumber))
            {
                var list = AltVendor.GetAltVendorList(VendorNumber, item.ItemNumber, false, AltVendorNo.GetValueOrDefault(), item.AltVendorNo.GetValueOrDefault());
                VAltVendorObject = list.FindKey(AltVendorNo.GetValueOrDefault()) ?? list.FindKey(item.AltVendorNo.GetValueOrDefault()) ?? (list.Count > 0 ? list[0] : null);
            }
            else if (withVendor && item.PrimaryVendor != null)
            {
                AltVendor vendor = item.PrimaryVendor;
                AltVendorNo = vendor.RecNumber;
                VendorNumber = vendor.VendorNumber;
                VendorItemNumber = vendor.VendorItemNumber;
                Cost = vendor.GetCost(Quantity.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Takes the item's data, a bin of the item in the current crib that the filter allows,
        /// and the item's supplier link (see CopyFromItem); a line with no item keeps its own text.
        /// </summary>
        public void SyncItemData(SQLFilterBuilder stationFilter)
        {
            INVENTRY item = InventoryItem;
            if (item == null)
                return;
            STATION bin = Util.BinLocator.GetBinObjectWithFilter(ValviVik.CribMaster.Data.Crib.CurrentCribNo, stationFilter);
            if (bin != null)
                CribBin = bin.CribBin;
            CopyFromItem(item, true);
        }

        /// <summary>A new item made from a free-form line's text, for the user to complete.</summary>
        public static INVENTRY CreateInventoryItem(PODETAIL order)
        {
            INVENTRY item = INVENTRY.Create();
            item.Description1 = order.ItemDescription;
            item.Description2 = order.Description2;
            item.Special = order.Special;
            return item;
        }

        /// <summary>
        /// The line's ID (the key).
        /// </summary>
        public int Id
        {
            get { return ID; }
        }

        /// <summary>
        /// The order the line belongs to.
        /// </summary>
        public PO PO
        {
            get { return PONumber.HasValue ? PO.Get(PONumber.Value) : null; }
        }

        /// <summary>The item of this line.</summary>
        public INVENTRY InventoryItem
        {
            get { return string.IsNullOrEmpty(Item) ? null : INVENTRY.Get(Item); }
        }

        /// <summary>The crib of the line's bin, if it has one.</summary>
        public short? Crib
        {
            get { return string.IsNullOrEmpty(CribBin) ? (short?)null : (short)STATION.CribOf(CribBin); }
        }

        [DisplayColumn("UPC Code", -1)]
        public string UPCCode
        {
            get { INVENTRY item = InventoryItem; return item == null ? string.Empty : item.UPCCode; }
        }

        [DisplayColumn("Supplier PO", -1)]
        public string VendorPONumber
        {
            get { PO po = PO; return po == null ? string.Empty : po.VendorPO; }
        }

        /// <summary>The key of the line as it was ordered (this row's ID).</summary>
        public int? OriginalSeqNo
        {
            get { return _iD; }
        }

        public override object GetPrimaryKeyValue()
        {
            return _iD;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_iD";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_iD": return _iD;
                    case "_pONumber": return _pONumber;
                    case "_item": return _item;
                    case "_itemDescription": return _itemDescription;
                    case "_description2": return _description2;
                    case "_quantity": return _quantity;
                    case "_received": return _received;
                    case "_cost": return _cost;
                    case "_cribBin": return _cribBin;
                    case "_vendorNumber": return _vendorNumber;
                    case "_vendorItemNumber": return _vendorItemNumber;
                    case "_altVendorNo": return _altVendorNo;
                    case "_comments": return _comments;
                    case "_confirmNumber": return _confirmNumber;
                    case "_promisedDate": return _promisedDate;
                    case "_requiredDate": return _requiredDate;
                    case "_toInspectionDate": return _toInspectionDate;
                    case "_requiresInspection": return _requiresInspection;
                    case "_special": return _special;
                    case "_type": return _type;
                    case "_reqDetNo": return _reqDetNo;
                    case "_wONo": return _wONo;
                    case "_user1": return _user1;
                    case "_user2": return _user2;
                    case "_user3": return _user3;
                    case "_user4": return _user4;
                    case "_user5": return _user5;
                    case "_user6": return _user6;
                    case "_receivedToCribBin": return _receivedToCribBin;
                    case "_crib": return _crib;
                    case "_dateOrdered": return _dateOrdered;
                    case "_distCost": return _distCost;
                    case "_itemWithOrder": return _itemWithOrder;
                    case "_salesTaxable": return _salesTaxable;
                    case "_promisedDateRevision": return _promisedDateRevision;
                    case "_originalPromisedDate": return _originalPromisedDate;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_iD": _iD = (int)value; break;
                    case "_pONumber": _pONumber = (int?)value; break;
                    case "_item": _item = (string)value; break;
                    case "_itemDescription": _itemDescription = (string)value; break;
                    case "_description2": _description2 = (string)value; break;
                    case "_quantity": _quantity = (int?)value; break;
                    case "_received": _received = (DateTime?)value; break;
                    case "_cost": _cost = (decimal?)value; break;
                    case "_cribBin": _cribBin = (string)value; break;
                    case "_vendorNumber": _vendorNumber = (string)value; break;
                    case "_vendorItemNumber": _vendorItemNumber = (string)value; break;
                    case "_altVendorNo": _altVendorNo = (int?)value; break;
                    case "_comments": _comments = (string)value; break;
                    case "_confirmNumber": _confirmNumber = (string)value; break;
                    case "_promisedDate": _promisedDate = (DateTime?)value; break;
                    case "_requiredDate": _requiredDate = (DateTime?)value; break;
                    case "_toInspectionDate": _toInspectionDate = (DateTime?)value; break;
                    case "_requiresInspection": _requiresInspection = (byte?)value; break;
                    case "_special": _special = (string)value; break;
                    case "_type": _type = (short?)value; break;
                    case "_reqDetNo": _reqDetNo = (int?)value; break;
                    case "_wONo": _wONo = (int?)value; break;
                    case "_user1": _user1 = (string)value; break;
                    case "_user2": _user2 = (string)value; break;
                    case "_user3": _user3 = (string)value; break;
                    case "_user4": _user4 = (string)value; break;
                    case "_user5": _user5 = (string)value; break;
                    case "_user6": _user6 = (string)value; break;
                    case "_receivedToCribBin": _receivedToCribBin = (string)value; break;
                    case "_crib": _crib = (short?)value; break;
                    case "_dateOrdered": _dateOrdered = (DateTime?)value; break;
                    case "_distCost": _distCost = (decimal?)value; break;
                    case "_itemWithOrder": _itemWithOrder = (bool?)value; break;
                    case "_salesTaxable": _salesTaxable = (short?)value; break;
                    case "_promisedDateRevision": _promisedDateRevision = (int?)value; break;
                    case "_originalPromisedDate": _originalPromisedDate = (DateTime?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(PODETAIL other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_iD, other._iD);
        }
    }
}
