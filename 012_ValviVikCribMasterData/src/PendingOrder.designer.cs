using System;
using System.ComponentModel;
using Csla;
using Csla.WORMapper;
using Csla.Core;
using System.Runtime;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Wilson.ORMapper;

using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster;
using ValviVik.CribMaster.Util;


namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Pending Order BO
	/// </summary>
  public partial class PendingOrder :
    PersistBase<PendingOrder>, IObjectHelper, IComparable<PendingOrder>
  {

  #region Business Properties

    private int
      _id = default(int);

    [DataObjectField(true, true)]
    [ReadOnly(true)]
    [DataMember]
    [DisplayColumn("No.", 20)]
    public int Id
    {
      get { return _id; }
      internal set
      {
        if (_id != value) {
          OnPropertyChanging("Id", _id, "_id");
          _id = value;
          OnPropertyChanged("Id");
        }
      }
    }

    private string
      _vendorNumber = default(string);

    [DataMember]
    [DisplayColumn("Supplier", 12)]
    public string VendorNumber
    {
      get { return _vendorNumber; }
      set
      {
        if (_vendorNumber != value) {
          OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
          _vendorNumber = value;
          OnPropertyChanged("VendorNumber");
        }
      }
    }

    private string
      _itemNumber = default(string);

    [DataMember]
    [DisplayColumn("Item", 8)]
    public string ItemNumber
    {
      get { return _itemNumber; }
      set
      {
        if (_itemNumber != value) {
          OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
          _itemNumber = value;
          OnPropertyChanged("ItemNumber");
          OnItemNumberChanged();
        }
      }
    }

    private string
      _cribBin = default(string);

    [DataMember]
    [DisplayColumn("Crib-Bin", 13)]
    public string CribBin
    {
      get { return _cribBin; }
      set
      {
        if (_cribBin != value) {
          OnPropertyChanging("CribBin", _cribBin, "_cribBin");
          _cribBin = value;
          OnPropertyChanged("CribBin");
        }
      }
    }

    private string
      _vendorItemNumber = default(string);

    [DataMember]
    public string VendorItemNumber
    {
      get { return _vendorItemNumber; }
      set
      {
        if (_vendorItemNumber != value) {
          OnPropertyChanging("VendorItemNumber", _vendorItemNumber, "_vendorItemNumber");
          _vendorItemNumber = value;
          OnPropertyChanged("VendorItemNumber");
        }
      }
    }

    private decimal?
      _cost = default(decimal?);

    [DataMember]
    [DisplayColumn("$ Each", 5)]
    public decimal? Cost
    {
      get { return _cost; }
      set
      {
        if (_cost != value) {
          OnPropertyChanging("Cost", _cost, "_cost");
          _cost = value;
          OnPropertyChanged("Cost");
        }
      }
    }

    private int?
      _type = default(int?);

    [DataMember]
    public int? Type
    {
      get { return _type; }
      set
      {
        if (_type != value) {
          OnPropertyChanging("Type", _type, "_type");
          _type = value;
          OnPropertyChanged("Type");
        }
      }
    }

    private int?
      _needQuantity = default(int?);

    [DataMember]
    [DisplayColumn("Qty", 0)]
    public int? NeedQuantity
    {
      get { return _needQuantity; }
      set
      {
        if (_needQuantity != value) {
          OnPropertyChanging("NeedQuantity", _needQuantity, "_needQuantity");
          _needQuantity = value;
          OnPropertyChanged("NeedQuantity");
        }
      }
    }

    private int?
      _quantity = default(int?);

    [DataMember]
    [DisplayColumn("Ordr", 2)]
    public int? Quantity
    {
      get { return _quantity; }
      set
      {
        if (_quantity != value) {
          OnPropertyChanging("Quantity", _quantity, "_quantity");
          _quantity = value;
          OnPropertyChanged("Quantity");
        }
      }
    }

    private string
      _description1 = default(string);

    [DataMember]
    [DisplayColumn("Description", 10)]
    public string Description1
    {
      get { return _description1; }
      set
      {
        if (_description1 != value) {
          OnPropertyChanging("Description1", _description1, "_description1");
          _description1 = value;
          OnPropertyChanged("Description1");
        }
      }
    }

    private string
      _description2 = default(string);

    [DataMember]
    [DisplayColumn("Desc2", 11)]
    public string Description2
    {
      get { return _description2; }
      set
      {
        if (_description2 != value) {
          OnPropertyChanging("Description2", _description2, "_description2");
          _description2 = value;
          OnPropertyChanged("Description2");
        }
      }
    }

    private string
      _comments = default(string);

    [DataMember]
    [DisplayColumn("Comments", 14)]
    public string Comments
    {
      get { return _comments; }
      set
      {
        if (_comments != value) {
          OnPropertyChanging("Comments", _comments, "_comments");
          _comments = value;
          OnPropertyChanged("Comments");
        }
      }
    }

    private string
      _special = default(string);

    [DataMember]
    [DisplayColumn("Special", 17)]
    public string Special
    {
      get { return _special; }
      set
      {
        if (_special != value) {
          OnPropertyChanging("Special", _special, "_special");
          _special = value;
          OnPropertyChanged("Special");
        }
      }
    }

    private DateTime?
      _datePromised = default(DateTime?);

    [DataMember]
    public DateTime? DatePromised
    {
      get { return _datePromised; }
      set
      {
        if (_datePromised != value) {
          OnPropertyChanging("DatePromised", _datePromised, "_datePromised");
          _datePromised = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _datePromised);
          OnPropertyChanged("DatePromised");
        }
      }
    }

    private DateTime?
      _dateRequired = default(DateTime?);

    [DataMember]
    public DateTime? DateRequired
    {
      get { return _dateRequired; }
      set
      {
        if (_dateRequired != value) {
          OnPropertyChanging("DateRequired", _dateRequired, "_dateRequired");
          _dateRequired = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _dateRequired);
          OnPropertyChanged("DateRequired");
        }
      }
    }

    private int?
			_originalPODetail = default(int?);

    [ReadOnly(true)]
    [DataMember]
    public int? OriginalPODetail
    {
      get { return _originalPODetail; }
      internal set
      {
        if (_originalPODetail != value) {
          OnPropertyChanging("OriginalPODetail", _originalPODetail, "_originalPODetail");
          _originalPODetail = value;
          OnPropertyChanged("OriginalPODetail");
        }
      }
    }

    private string
      _confirmNumber = default(string);

    [DataMember]
    [DisplayColumn("Confirm Number", -1)]
    public string ConfirmNumber
    {
      get { return _confirmNumber; }
      set
      {
        if (_confirmNumber != value) {
          OnPropertyChanging("ConfirmNumber", _confirmNumber, "_confirmNumber");
          _confirmNumber = value;
          OnPropertyChanged("ConfirmNumber");
        }
      }
    }

    private int?
      _costFlag = default(int?);

    [DataMember]
    public int? CostFlag
    {
      get { return _costFlag; }
      set
      {
        if (_costFlag != value) {
          OnPropertyChanging("CostFlag", _costFlag, "_costFlag");
          _costFlag = value;
          OnPropertyChanged("CostFlag");
        }
      }
    }

    private int?
      _wONo = default(int?);

    [DataMember]
    [DisplayColumn("WO", 19)]
    public int? WONo
    {
      get { return _wONo; }
      set
      {
        if (_wONo != value) {
          OnPropertyChanging("WONo", _wONo, "_wONo");
          _wONo = value;
          OnPropertyChanged("WONo");
        }
      }
    }

    private decimal?
      _distCost = default(decimal?);

    [DataMember]
    public decimal? DistCost
    {
      get { return _distCost; }
      set
      {
        if (_distCost != value) {
          OnPropertyChanging("DistCost", _distCost, "_distCost");
          _distCost = value;
          OnPropertyChanged("DistCost");
        }
      }
    }

    private short?
      _salesTaxable = default(short?);

    [DataMember]
    public short? SalesTaxable
    {
      get { return _salesTaxable; }
      set
      {
        if (_salesTaxable != value) {
          OnPropertyChanging("SalesTaxable", _salesTaxable, "_salesTaxable");
          _salesTaxable = value;
          OnPropertyChanged("SalesTaxable");
        }
      }
    }

    private byte?
			_pendingOrderType = default(byte?);

    [DataMember]
    [DisplayColumn("Type", 22)]
    public byte? PendingOrderType
    {
      get { return _pendingOrderType; }
      set
      {
        if (_pendingOrderType != value) {
          OnPropertyChanging("PendingOrderType", _pendingOrderType, "_pendingOrderType");
          _pendingOrderType = value;
          OnPropertyChanged("PendingOrderType");
        }
      }
    }

    private string
      _user1 = default(string);

    [DataMember]
    [DisplayColumn("User1", -1)]
    public string User1
    {
      get { return _user1; }
      set
      {
        if (_user1 != value) {
          OnPropertyChanging("User1", _user1, "_user1");
          _user1 = value;
          OnPropertyChanged("User1");
        }
      }
    }

    private string
      _user2 = default(string);

    [DataMember]
    [DisplayColumn("User2", -1)]
    public string User2
    {
      get { return _user2; }
      set
      {
        if (_user2 != value) {
          OnPropertyChanging("User2", _user2, "_user2");
          _user2 = value;
          OnPropertyChanged("User2");
        }
      }
    }

    private string
      _user3 = default(string);

    [DataMember]
    [DisplayColumn("User3", -1)]
    public string User3
    {
      get { return _user3; }
      set
      {
        if (_user3 != value) {
          OnPropertyChanging("User3", _user3, "_user3");
          _user3 = value;
          OnPropertyChanged("User3");
        }
      }
    }

    private string
      _user4 = default(string);

    [DataMember]
    [DisplayColumn("User4", -1)]
    public string User4
    {
      get { return _user4; }
      set
      {
        if (_user4 != value) {
          OnPropertyChanging("User4", _user4, "_user4");
          _user4 = value;
          OnPropertyChanged("User4");
        }
      }
    }

    private string
      _user5 = default(string);

    [DataMember]
    [DisplayColumn("User5", -1)]
    public string User5
    {
      get { return _user5; }
      set
      {
        if (_user5 != value) {
          OnPropertyChanging("User5", _user5, "_user5");
          _user5 = value;
          OnPropertyChanged("User5");
        }
      }
    }

    private string
      _user6 = default(string);

    [DataMember]
    [DisplayColumn("User6", -1)]
    public string User6
    {
      get { return _user6; }
      set
      {
        if (_user6 != value) {
          OnPropertyChanging("User6", _user6, "_user6");
          _user6 = value;
          OnPropertyChanged("User6");
        }
      }
    }

    private short?
			_crib = default(short?);

    [DataMember]
    public short? Crib
    {
      get { return _crib; }
      set
      {
        if (_crib != value) {
          OnPropertyChanging("Crib", _crib, "_crib");
          _crib = value;
          OnPropertyChanged("Crib");
        }
      }
    }


    private string
			_pendingOrderUPCCode = default(string);

    [DataMember]
    public string PendingOrderUPCCode
    {
      get { return _pendingOrderUPCCode; }
      set
      {
        if (_pendingOrderUPCCode != value) {
          OnPropertyChanging("PendingOrderUPCCode", _pendingOrderUPCCode, "_pendingOrderUPCCode");
          _pendingOrderUPCCode = value;
          OnPropertyChanged("PendingOrderUPCCode");
        }
      }
    }

    private int?
			_pendingOrderBatchID = default(int?);

    [ReadOnly(true)]
    [DataMember]
    public int? PendingOrderBatchID
    {
      get { return _pendingOrderBatchID; }
      internal set
      {
        if (_pendingOrderBatchID != value) {
          OnPropertyChanging("PendingOrderBatchID", _pendingOrderBatchID, "_pendingOrderBatchID");
          _pendingOrderBatchID = value;
          OnPropertyChanged("PendingOrderBatchID");
        }
      }
    }

    private int?
			_minOrderQuantity = default(int?);

    [DataMember]
    public int? MinOrderQuantity
    {
      get { return _minOrderQuantity; }
      set
      {
        if (_minOrderQuantity != value) {
          OnPropertyChanging("MinOrderQuantity", _minOrderQuantity, "_minOrderQuantity");
          _minOrderQuantity = value;
          OnPropertyChanged("MinOrderQuantity");
        }
      }
    }

    private int?
			_altVendorNo = default(int?);

    [DataMember]
    public int? AltVendorNo
    {
      get { return _altVendorNo; }
      set
      {
        if (_altVendorNo != value) {
          OnPropertyChanging("AltVendorNo", _altVendorNo, "_altVendorNo");
          _altVendorNo = value;
          OnPropertyChanged("AltVendorNo");
        }
      }
    }

    private int?
			_suggestedQuantity = default(int?);

    [DataMember]
    [DisplayColumn("Suggested Qty", 1)]
    public int? SuggestedQuantity
    {
      get { return _suggestedQuantity; }
      set
      {
        if (_suggestedQuantity != value) {
          OnPropertyChanging("SuggestedQuantity", _suggestedQuantity, "_suggestedQuantity");
          _suggestedQuantity = value;
          OnPropertyChanged("SuggestedQuantity");
        }
      }
    }

    private byte?
			_requiresInspection = default(byte?);

    [DataMember]
    public byte? RequiresInspection
    {
      get { return _requiresInspection; }
      set
      {
        if (_requiresInspection != value) {
          OnPropertyChanging("RequiresInspection", _requiresInspection, "_requiresInspection");
          _requiresInspection = value;
          OnPropertyChanged("RequiresInspection");
        }
      }
    }

    private bool?
			_itemWithOrder = default(bool?);

    [DataMember]
    public bool? ItemWithOrder
    {
      get { return _itemWithOrder; }
      set
      {
        if (_itemWithOrder != value) {
          OnPropertyChanging("ItemWithOrder", _itemWithOrder, "_itemWithOrder");
          _itemWithOrder = value;
          OnPropertyChanged("ItemWithOrder");
        }
      }
    }

    private int?
			_reqDetNo = default(int?);

    [DataMember]
    public int? ReqDetNo
    {
      get { return _reqDetNo; }
      set
      {
        if (_reqDetNo != value) {
          OnPropertyChanging("ReqDetNo", _reqDetNo, "_reqDetNo");
          _reqDetNo = value;
          OnPropertyChanged("ReqDetNo");
        }
      }
    }

    private DateTime?
			_pendingOrderDate = default(DateTime?);

    [DataMember]
    [DisplayColumn("Date Created", 26)]
    public DateTime? PendingOrderDate
    {
      get { return _pendingOrderDate; }
      set
      {
        if (_pendingOrderDate != value) {
          OnPropertyChanging("PendingOrderDate", _pendingOrderDate, "_pendingOrderDate");
          _pendingOrderDate = value;
          ValviVik.CribMaster.Data.Util.Utilities.StripMilliseconds(ref _pendingOrderDate);
          OnPropertyChanged("PendingOrderDate");
        }
      }
    }

  #endregion

  #region Factory Methods

    protected PendingOrder() 
    {
      
    }

    public PendingOrder(bool startTracking)
      : base(startTracking)
    {

    }

  #endregion

  #region IObjectHelper Implementation

    public override object GetPrimaryKeyValue()
    {
      return _id;
    }

    protected override string GetPrimaryKeyMember()
    {
      return "_id";
    }

    object IObjectHelper.this[string memberName]
    {
      get
      {
        switch (memberName)
        {
        case "_id":
            return _id;
        case "_vendorNumber":
            return _vendorNumber;
        case "_itemNumber":
            return _itemNumber;
        case "_cribBin":
            return _cribBin;
        case "_vendorItemNumber":
            return _vendorItemNumber;
        case "_cost":
            return _cost;
        case "_type":
            return _type;
        case "_needQuantity":
            return _needQuantity;
        case "_quantity":
            return _quantity;
        case "_description1":
            return _description1;
        case "_description2":
            return _description2;
        case "_comments":
            return _comments;
        case "_special":
            return _special;
        case "_datePromised":
            return _datePromised;
        case "_dateRequired":
            return _dateRequired;
        case "_originalPODetail":
            return _originalPODetail;
        case "_confirmNumber":
            return _confirmNumber;
        case "_costFlag":
            return _costFlag;
        case "_wONo":
            return _wONo;
        case "_distCost":
            return _distCost;
        case "_salesTaxable":
            return _salesTaxable;
        case "_pendingOrderType":
            return _pendingOrderType;
        case "_user1":
            return _user1;
        case "_user2":
            return _user2;
        case "_user3":
            return _user3;
        case "_user4":
            return _user4;
        case "_user5":
            return _user5;
        case "_user6":
            return _user6;
        case "_crib":
            return _crib;
        case "_pendingOrderUPCCode":
            return _pendingOrderUPCCode;
        case "_pendingOrderBatchID":
            return _pendingOrderBatchID;
        case "_minOrderQuantity":
            return _minOrderQuantity;
        case "_altVendorNo":
            return _altVendorNo;
        case "_suggestedQuantity":
            return _suggestedQuantity;
        case "_requiresInspection":
            return _requiresInspection;
        case "_itemWithOrder":
            return _itemWithOrder;
        case "_reqDetNo":
            return _reqDetNo;
        case "_pendingOrderDate":
            return _pendingOrderDate;
          default: return IObjectHelperUnknownGet(memberName);
        }
      }
      set
      {
				if (value == null && IsLoading)
					return;
        switch (memberName)
        {
        case "_id":
            _id = (int)value;
            break;
        case "_vendorNumber":
            _vendorNumber = (string)((string)value ?? default(string));
            break;
        case "_itemNumber":
            _itemNumber = (string)((string)value ?? default(string));
            break;
        case "_cribBin":
            _cribBin = (string)((string)value ?? default(string));
            break;
        case "_vendorItemNumber":
            _vendorItemNumber = (string)((string)value ?? default(string));
            break;
        case "_cost":
            _cost = (decimal?)((decimal?)value);
            break;
        case "_type":
            _type = (int?)((int?)value);
            break;
        case "_needQuantity":
            _needQuantity = (int?)((int?)value);
            break;
        case "_quantity":
            _quantity = (int?)((int?)value);
            break;
        case "_description1":
            _description1 = (string)((string)value ?? default(string));
            break;
        case "_description2":
            _description2 = (string)((string)value ?? default(string));
            break;
        case "_comments":
            _comments = (string)((string)value ?? default(string));
            break;
        case "_special":
            _special = (string)((string)value ?? default(string));
            break;
        case "_datePromised":
            _datePromised = (DateTime?)((DateTime?)value);
            break;
        case "_dateRequired":
            _dateRequired = (DateTime?)((DateTime?)value);
            break;
        case "_originalPODetail":
            _originalPODetail = (int?)((int?)value);
            break;
        case "_confirmNumber":
            _confirmNumber = (string)((string)value ?? default(string));
            break;
        case "_costFlag":
            _costFlag = (int?)((int?)value);
            break;
        case "_wONo":
            _wONo = (int?)((int?)value);
            break;
        case "_distCost":
            _distCost = (decimal?)((decimal?)value);
            break;
        case "_salesTaxable":
            _salesTaxable = (short?)((short?)value);
            break;
        case "_pendingOrderType":
            _pendingOrderType = (byte?)((byte?)value);
            break;
        case "_user1":
            _user1 = (string)((string)value ?? default(string));
            break;
        case "_user2":
            _user2 = (string)((string)value ?? default(string));
            break;
        case "_user3":
            _user3 = (string)((string)value ?? default(string));
            break;
        case "_user4":
            _user4 = (string)((string)value ?? default(string));
            break;
        case "_user5":
            _user5 = (string)((string)value ?? default(string));
            break;
        case "_user6":
            _user6 = (string)((string)value ?? default(string));
            break;
        case "_crib":
            _crib = (short?)((short?)value);
            break;
        case "_pendingOrderUPCCode":
            _pendingOrderUPCCode = (string)((string)value ?? default(string));
            break;
        case "_pendingOrderBatchID":
            _pendingOrderBatchID = (int?)((int?)value);
            break;
        case "_minOrderQuantity":
            _minOrderQuantity = (int?)((int?)value);
            break;
        case "_altVendorNo":
            _altVendorNo = (int?)((int?)value);
            break;
        case "_suggestedQuantity":
            _suggestedQuantity = (int?)((int?)value);
            break;
        case "_requiresInspection":
            _requiresInspection = (byte?)((byte?)value);
            break;
        case "_itemWithOrder":
            _itemWithOrder = (bool?)((bool?)value);
            break;
        case "_reqDetNo":
            _reqDetNo = (int?)((int?)value);
            break;
        case "_pendingOrderDate":
            _pendingOrderDate = (DateTime?)((DateTime?)value);
            break;
          default: IObjectHelperUnknownSet(memberName, value); break;
        }
      }
    }

  #endregion

    public int CompareTo(PendingOrder other)
    {
      return _id == other._id?0:(_id > other._id?1:-1);
    }
  }
}
