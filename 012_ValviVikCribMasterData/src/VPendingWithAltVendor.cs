/*
 * Holds one read-only record whose private fields the Wilson.ORMapper reads and writes through the
 * IObjectHelper string indexer, keyed by the exact field name, so none of the public properties
 * has a setter. GetPrimaryKeyMember and GetPrimaryKeyValue give the
 * RetrieveBase<VPendingWithAltVendor> base the field that identifies a record, and CompareTo
 * orders records by that same _id. The explicit IAltVendorData.Cost combines AVCost and Cost into
 * one non-null price. The only constructor is protected and empty, so every field keeps its
 * declared default until the indexer setter assigns it.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Serializable lets the runtime serializer copy the whole object, private fields included,
    /// which is one of the ways to get an instance without the protected constructor;
    /// DataObject(true) marks the class as a data-source type for design-time binding tools.
    /// </summary>
    [Serializable()]
    [DataObject(true)]    
    public class VPendingWithAltVendor: RetrieveBase<VPendingWithAltVendor>, IAltVendorData, IObjectHelper, System.IComparable<VPendingWithAltVendor>
    {
        #region Fields

        /// <summary>
        /// Every nullable field starts as null and stays null when the mapper passes a null during
        /// loading, because the indexer setter ignores null values while IsLoading is true.
        /// </summary>
        private short? _autoPurchase = null;
        private bool? _stationAutoPurchase = null;
        private int? _binCapacity = null;
        private int? _breakQuantity1 = null;
        private int? _breakQuantity2 = null;
        private int? _breakQuantity3 = null;
        private int? _breakQuantity4 = null;
        private int? _breakQuantity5 = null;
        private int? _breakQuantity6 = null;
        private int? _caseSize = null;
        /// <summary>
        /// Cost1 to Cost6, like BreakQuantity1 to BreakQuantity6 above, are separate slots, each
        /// with its own indexer case and getter; nothing in this class reads one of them to compute
        /// another.
        /// </summary>
        private decimal? _cost1 = null;
        private decimal? _cost2 = null;
        private decimal? _cost3 = null;
        private decimal? _cost4 = null;
        private decimal? _cost5 = null;
        private decimal? _cost6 = null;
        /// <summary>
        /// Missing dates are held as null here, not as DateTime.MinValue, so callers must check
        /// HasValue before using any DateTime? value from this class.
        /// </summary>
        private DateTime? _datePromised = null;
        private DateTime? _dateRequired = null;
        /// <summary>
        /// _id is the only non-nullable field and is the primary-key member; it is 0 until the
        /// mapper assigns it, and GetPrimaryKeyValue, GetPrimaryKeyMember and CompareTo all rely on
        /// it.
        /// </summary>
        private int _id;
        private int? _needQuantity = null;
        private int? _quantity = null;
        private int? _pendingRework = null;
        private string _reworkedItemNumber = null;
        private short? _aVSalesTaxable = null;
        private short? _salesTaxable = null;
        private string _shortDesc = null;
        private string _binComment = null;
        private string _cribBin = null;
        private int? _stationQuantity = null;
        private string _stockFromCribBin = null;
        private int? _type = null;
        private string _uPCCode = null;
        private string _altVendorComment = null;
        /// <summary>
        /// _cost and _aVCost are returned unchanged by the Cost and AVCost properties, and they are
        /// also the two inputs of the explicit IAltVendorData.Cost, which picks between them.
        /// </summary>
        private decimal? _cost = null;
        private decimal? _aVCost = null;
        private int? _aVMinOrder = null;
        private string _itemClass = null;
        private string _description1 = null;
        private string _description2 = null;
        private string _itemNumber = null;
        private string _special = null;
        private string _vendorItemNumber = null;
        private string _vendorNumber = null;
        private string _comments = null;
        private string _inventryComment = null;
        /// <summary>
        /// _minOrder, _aVMinOrder and _minOrderQuantity are three separate fields that this class
        /// returns as they are; no code here picks one of them over the others.
        /// </summary>
        private int? _minOrder = null;
        private int? _originalPODetail = null;
        private string _confirmNumber = null;
        private int? _avgLeadTime = null;
        private short? _crib = null;
        private int? _costFlag = null;
        private decimal? _distCost = null;
        private int? _wONo = null;
        /// <summary>
        /// _overrideAvgLeadTime and _overrideMonthlyUsage are stored next to _avgLeadTime and
        /// _monthlyUsage, but nothing here applies an override, so callers choose which value to
        /// use.
        /// </summary>
        private int? _overrideAvgLeadTime = null;
        private DateTime? _priceExpiration = null;
        private string _pendingOrderUPCCode = null;
        private int? _consignment = null;
        private int? _pendingOrderBatchID = null;
        private int? _altVendorNo = null;
        private int? _cINo = null;
        private string _cINumber = null;
        /// <summary>
        /// _pendingOrderType, _requiresInspection and _allowAsSubstitute are byte?, so the mapper
        /// must pass a boxed byte for them; a boxed int with the same value fails the unboxing cast
        /// in the setter.
        /// </summary>
        private byte? _pendingOrderType = null;
        private int? _minOrderQuantity = null;
        private string _buyerGroupID = null;
        private int? _suggestedQuantity = null;
        private int? _blanketPONo = null;
        private string _blanketNumber = null;
        private int? _usageThisMonth = null;
        private int? _monthlyUsage = null;
        private DateTime? _expirationDate = null;
        private byte? _requiresInspection = null;
        /// <summary>
        /// _itemWithOrder and _stationAutoPurchase are bool?, while _autoPurchase is short?, so
        /// each of these values must arrive boxed as its own exact type.
        /// </summary>
        private bool? _itemWithOrder = null;
        /// <summary>
        /// User1 to User6 are six separate string slots with no checks on length or content; each
        /// is null until the mapper supplies a non-null value.
        /// </summary>
        private string _user1 = null;
        private string _user2 = null;
        private string _user3 = null;
        private string _user4 = null;
        private string _user5 = null;
        private string _user6 = null;
        private string _unitOfMeasure = null;
        private byte? _allowAsSubstitute = null;
        private short? _itemType = null;
        private int? _overrideMonthlyUsage = null;
        private int? _reqDetNo = null;
        private DateTime? _pendingOrderDate = null;
        #endregion

        #region Properties


#region IAltVendorData

        /// <summary>
        /// Code that holds an IAltVendorData gets this combined price, while code that holds the
        /// class type gets the raw Cost property further down, so the same object can report two
        /// different costs.
        /// </summary>
        Nullable<decimal> IAltVendorData.Cost
        {
            // Returns a positive _aVCost first, then a positive _cost, and otherwise 0, so the
            // result is never null or negative. A lifted comparison such as _aVCost > 0 is already
            // false for null. Examples: 4.50 and 6.00 give 4.50; null or 0 with 6.00 gives 6.00;
            // -1 with null gives 0.
            get { return _aVCost.HasValue && _aVCost > 0 ? _aVCost : _cost.HasValue && _cost > 0 ? _cost : 0; }
        }

#endregion IAltVendorData

        /// <summary>
        /// Each public property is a get-only view of one field. ReadOnly(true) also tells property
        /// grids and binding tools not to offer editing, and the only way to change a value is the
        /// IObjectHelper setter.
        /// </summary>
        [ReadOnly(true)]
        public short? AutoPurchase
        {
            get { return _autoPurchase; }
        }
        [ReadOnly(true)]
        public bool? StationAutoPurchase
        {
            get { return _stationAutoPurchase; }
        }
        [ReadOnly(true)]
        public int? BinCapacity
        {
            get { return _binCapacity; }
        }
        /// <summary>
        /// BreakQuantity1 to BreakQuantity6 return their fields unchanged; null means no non-null
        /// value was ever supplied for that slot.
        /// </summary>
        [ReadOnly(true)]
        public int? BreakQuantity1
        {
            get { return _breakQuantity1; }
        }
        [ReadOnly(true)]
        public int? BreakQuantity2
        {
            get { return _breakQuantity2; }
        }
        [ReadOnly(true)]
        public int? BreakQuantity3
        {
            get { return _breakQuantity3; }
        }
        [ReadOnly(true)]
        public int? BreakQuantity4
        {
            get { return _breakQuantity4; }
        }
        [ReadOnly(true)]
        public int? BreakQuantity5
        {
            get { return _breakQuantity5; }
        }
        [ReadOnly(true)]
        public int? BreakQuantity6
        {
            get { return _breakQuantity6; }
        }
        [ReadOnly(true)]
        public int? CaseSize
        {
            get { return _caseSize; }
        }
        /// <summary>
        /// Returns _cost1 unchanged; only the two fields behind IAltVendorData.Cost have any
        /// fallback logic, and Cost1 to Cost6 have none.
        /// </summary>
        [ReadOnly(true)]
        public decimal? Cost1
        {
            get { return _cost1; }
        }
        [ReadOnly(true)]
        public decimal? Cost2
        {
            get { return _cost2; }
        }
        [ReadOnly(true)]
        public decimal? Cost3
        {
            get { return _cost3; }
        }
        [ReadOnly(true)]
        public decimal? Cost4
        {
            get { return _cost4; }
        }
        [ReadOnly(true)]
        public decimal? Cost5
        {
            get { return _cost5; }
        }
        [ReadOnly(true)]
        public decimal? Cost6
        {
            get { return _cost6; }
        }
        [ReadOnly(true)]
        public DateTime? DatePromised
        {
            get { return _datePromised; }
        }
        [ReadOnly(true)]
        public DateTime? DateRequired
        {
            get { return _dateRequired; }
        }
        /// <summary>
        /// DataObjectField(true, false) marks Id as the key field, not a database-generated one,
        /// for data-binding tools; on an instance whose _id was never set it returns 0.
        /// </summary>
        [DataObjectField(true, false), ReadOnly(true)]
        public int Id
        {
            get { return _id; }
        }
        [ReadOnly(true)]
        public int? NeedQuantity
        {
            get { return _needQuantity; }
        }
        [ReadOnly(true)]
        public int? Quantity
        {
            get { return _quantity; }
        }
        [ReadOnly(true)]
        public int? PendingRework
        {
            get { return _pendingRework; }
        }
        [ReadOnly(true)]
        public string ReworkedItemNumber
        {
            get { return _reworkedItemNumber; }
        }
        [ReadOnly(true)]
        public short? AVSalesTaxable
        {
            get { return _aVSalesTaxable; }
        }
        [ReadOnly(true)]
        public short? SalesTaxable
        {
            get { return _salesTaxable; }
        }
        [ReadOnly(true)]
        public string ShortDesc
        {
            get { return _shortDesc; }
        }
        [ReadOnly(true)]
        public string BinComment
        {
            get { return _binComment; }
        }
        [ReadOnly(true)]
        public string CribBin
        {
            get { return _cribBin; }
        }
        [ReadOnly(true)]
        public int? StationQuantity
        {
            get { return _stationQuantity; }
        }
        [ReadOnly(true)]
        public string StockFromCribBin
        {
            get { return _stockFromCribBin; }
        }
        [ReadOnly(true)]
        public int? Type
        {
            get { return _type; }
        }
        [ReadOnly(true)]
        public string UPCCode
        {
            get { return _uPCCode; }
        }
        [ReadOnly(true)]
        public string AltVendorComment
        {
            get { return _altVendorComment; }
        }
        /// <summary>
        /// Returns the raw _cost, which may be null, zero or negative; only the explicit
        /// IAltVendorData.Cost falls back to AVCost and defaults to 0.
        /// </summary>
        [ReadOnly(true)]
        public decimal? Cost
        {
            get { return _cost; }
        }
        /// <summary>
        /// Returns _aVCost without the check for a positive value that the interface Cost applies,
        /// so a 0 or a negative value comes back as it is.
        /// </summary>
        [ReadOnly(true)]
        public decimal? AVCost
        {
            get { return _aVCost; }
        }
        [ReadOnly(true)]
        public int? AVMinOrder
        {
            get { return _aVMinOrder; }
        }
        [ReadOnly(true)]
        public string ItemClass
        {
            get { return _itemClass; }
        }
        [ReadOnly(true)]
        public string Description1
        {
            get { return _description1; }
        }
        [ReadOnly(true)]
        public string Description2
        {
            get { return _description2; }
        }
        [ReadOnly(true)]
        public string ItemNumber
        {
            get { return _itemNumber; }
        }
        [ReadOnly(true)]
        public string Special
        {
            get { return _special; }
        }
        [ReadOnly(true)]
        public string VendorItemNumber
        {
            get { return _vendorItemNumber; }
        }
        [ReadOnly(true)]
        public string VendorNumber
        {
            get { return _vendorNumber; }
        }
        [ReadOnly(true)]
        public string Comments
        {
            get { return _comments; }
        }
        [ReadOnly(true)]
        public string InventryComment
        {
            get { return _inventryComment; }
        }
        [ReadOnly(true)]
        public int? MinOrder
        {
            get { return _minOrder; }
        }
        [ReadOnly(true)]
        public int? OriginalPODetail
        {
            get { return _originalPODetail; }
        }
        [ReadOnly(true)]
        public string ConfirmNumber
        {
            get { return _confirmNumber; }
        }
        [ReadOnly(true)]
        public int? AvgLeadTime
        {
            get { return _avgLeadTime; }
        }
        [ReadOnly(true)]
        public short? Crib
        {
            get { return _crib; }
        }
        [ReadOnly(true)]
        public int? CostFlag
        {
            get { return _costFlag; }
        }
        [ReadOnly(true)]
        public decimal? DistCost
        {
            get { return _distCost; }
        }
        [ReadOnly(true)]
        public int? WONo
        {
            get { return _wONo; }
        }
        [ReadOnly(true)]
        public int? OverrideAvgLeadTime
        {
            get { return _overrideAvgLeadTime; }
        }
        [ReadOnly(true)]
        public DateTime? PriceExpiration
        {
            get { return _priceExpiration; }
        }
        [ReadOnly(true)]
        public string PendingOrderUPCCode
        {
            get { return _pendingOrderUPCCode; }
        }
        [ReadOnly(true)]
        public int? Consignment
        {
            get { return _consignment; }
        }
        [ReadOnly(true)]
        public int? PendingOrderBatchID
        {
            get { return _pendingOrderBatchID; }
        }
        [ReadOnly(true)]
        public int? AltVendorNo
        {
            get { return _altVendorNo; }
        }
        [ReadOnly(true)]
        public int? CINo
        {
            get { return _cINo; }
        }
        [ReadOnly(true)]
        public string CINumber
        {
            get { return _cINumber; }
        }
        [ReadOnly(true)]
        public byte? PendingOrderType
        {
            get { return _pendingOrderType; }
        }
        [ReadOnly(true)]
        public int? MinOrderQuantity
        {
            get { return _minOrderQuantity; }
        }
        [ReadOnly(true)]
        public string BuyerGroupID
        {
            get { return _buyerGroupID; }
        }
        [ReadOnly(true)]
        public int? SuggestedQuantity
        {
            get { return _suggestedQuantity; }
        }
        [ReadOnly(true)]
        public int? BlanketPONo
        {
            get { return _blanketPONo; }
        }
        [ReadOnly(true)]
        public string BlanketNumber
        {
            get { return _blanketNumber; }
        }
        [ReadOnly(true)]
        public int? UsageThisMonth
        {
            get { return _usageThisMonth; }
        }
        [ReadOnly(true)]
        public int? MonthlyUsage
        {
            get { return _monthlyUsage; }
        }
        [ReadOnly(true)]
        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
        }
        [ReadOnly(true)]
        public byte? RequiresInspection
        {
            get { return _requiresInspection; }
        }
        /// <summary>
        /// Returns null, true or false; callers must handle null as its own case rather than
        /// treating it as false.
        /// </summary>
        [ReadOnly(true)]
        public bool? ItemWithOrder
        {
            get { return _itemWithOrder; }
        }
        /// <summary>
        /// Returns the raw _user1 string; like the other UserN properties it may be null.
        /// </summary>
        [ReadOnly(true)]
        public string User1
        {
            get { return _user1; }
        }
        [ReadOnly(true)]
        public string User2
        {
            get { return _user2; }
        }
        [ReadOnly(true)]
        public string User3
        {
            get { return _user3; }
        }
        [ReadOnly(true)]
        public string User4
        {
            get { return _user4; }
        }
        [ReadOnly(true)]
        public string User5
        {
            get { return _user5; }
        }
        [ReadOnly(true)]
        public string User6
        {
            get { return _user6; }
        }
        [ReadOnly(true)]
        public string UnitOfMeasure
        {
            get { return _unitOfMeasure; }
        }
        [ReadOnly(true)]
        public byte? AllowAsSubstitute
        {
            get { return _allowAsSubstitute; }
        }
        [ReadOnly(true)]
        public short? ItemType
        {
            get { return _itemType; }
        }
        /// <summary>
        /// Returns only the stored override; it is not merged with MonthlyUsage here.
        /// </summary>
        [ReadOnly(true)]
        public int? OverrideMonthlyUsage
        {
            get { return _overrideMonthlyUsage; }
        }
        [ReadOnly(true)]
        public int? ReqDetNo
        {
            get { return _reqDetNo; }
        }
        [ReadOnly(true)]
        public DateTime? PendingOrderDate
        {
            get { return _pendingOrderDate; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Protected, so outside code cannot call new on this type; the body sets nothing, and
        /// every field keeps the default declared above until the indexer setter assigns it.
        /// </summary>
        protected VPendingWithAltVendor()
        { /* Use static factory methods, DataPortal, or serialization to construct*/ }
        #endregion
        #region Save
        /// <summary>
        /// Returns _id boxed as an object, which is 0 for an instance that was never loaded.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _id;
        }
        #endregion

        /// <summary>
        /// The returned name matches the "_id" case in both parts of the IObjectHelper indexer and
        /// the field's own name, so all three must be renamed together for a lookup by this name to
        /// keep working.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        #region IObjectHelper Members
        /// <summary>
        /// Maps each private field name, spelled exactly as declared with its leading underscore,
        /// to that field. The string switch is case-sensitive, so "_ID" or "id" reach the default
        /// and throw. Getter and setter list the same names, so a new field needs a case in both.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                // Nullable fields come back boxed: a null field gives a null reference and a set
                // field gives its underlying value, for example _crib holding 3 returns a boxed
                // short 3.
                switch (memberName)
                {
                    // Case labels are field names, not property names: passing "AutoPurchase"
                    // instead of "_autoPurchase" does not match any case.
                    case "_autoPurchase":
                        return _autoPurchase;
                    case "_stationAutoPurchase":
                        return _stationAutoPurchase;
                    case "_binCapacity":
                        return _binCapacity;
                    case "_breakQuantity1":
                        return _breakQuantity1;
                    case "_breakQuantity2":
                        return _breakQuantity2;
                    case "_breakQuantity3":
                        return _breakQuantity3;
                    case "_breakQuantity4":
                        return _breakQuantity4;
                    case "_breakQuantity5":
                        return _breakQuantity5;
                    case "_breakQuantity6":
                        return _breakQuantity6;
                    case "_caseSize":
                        return _caseSize;
                    case "_cost1":
                        return _cost1;
                    case "_cost2":
                        return _cost2;
                    case "_cost3":
                        return _cost3;
                    case "_cost4":
                        return _cost4;
                    case "_cost5":
                        return _cost5;
                    case "_cost6":
                        return _cost6;
                    case "_datePromised":
                        return _datePromised;
                    case "_dateRequired":
                        return _dateRequired;
                    // _id always comes back as a boxed int, never null, and is 0 before it has
                    // been set.
                    case "_id":
                        return _id;
                    case "_needQuantity":
                        return _needQuantity;
                    case "_quantity":
                        return _quantity;
                    case "_pendingRework":
                        return _pendingRework;
                    case "_reworkedItemNumber":
                        return _reworkedItemNumber;
                    case "_aVSalesTaxable":
                        return _aVSalesTaxable;
                    case "_salesTaxable":
                        return _salesTaxable;
                    case "_shortDesc":
                        return _shortDesc;
                    case "_binComment":
                        return _binComment;
                    case "_cribBin":
                        return _cribBin;
                    case "_stationQuantity":
                        return _stationQuantity;
                    case "_stockFromCribBin":
                        return _stockFromCribBin;
                    case "_type":
                        return _type;
                    case "_uPCCode":
                        return _uPCCode;
                    case "_altVendorComment":
                        return _altVendorComment;
                    case "_cost":
                        return _cost;
                    case "_aVCost":
                        return _aVCost;
                    case "_aVMinOrder":
                        return _aVMinOrder;
                    case "_itemClass":
                        return _itemClass;
                    case "_description1":
                        return _description1;
                    case "_description2":
                        return _description2;
                    case "_itemNumber":
                        return _itemNumber;
                    case "_special":
                        return _special;
                    case "_vendorItemNumber":
                        return _vendorItemNumber;
                    case "_vendorNumber":
                        return _vendorNumber;
                    case "_comments":
                        return _comments;
                    case "_inventryComment":
                        return _inventryComment;
                    case "_minOrder":
                        return _minOrder;
                    case "_originalPODetail":
                        return _originalPODetail;
                    case "_confirmNumber":
                        return _confirmNumber;
                    case "_avgLeadTime":
                        return _avgLeadTime;
                    case "_crib":
                        return _crib;
                    case "_costFlag":
                        return _costFlag;
                    case "_distCost":
                        return _distCost;
                    case "_wONo":
                        return _wONo;
                    case "_overrideAvgLeadTime":
                        return _overrideAvgLeadTime;
                    case "_priceExpiration":
                        return _priceExpiration;
                    case "_pendingOrderUPCCode":
                        return _pendingOrderUPCCode;
                    case "_consignment":
                        return _consignment;
                    case "_pendingOrderBatchID":
                        return _pendingOrderBatchID;
                    case "_altVendorNo":
                        return _altVendorNo;
                    case "_cINo":
                        return _cINo;
                    case "_cINumber":
                        return _cINumber;
                    case "_pendingOrderType":
                        return _pendingOrderType;
                    case "_minOrderQuantity":
                        return _minOrderQuantity;
                    case "_buyerGroupID":
                        return _buyerGroupID;
                    case "_suggestedQuantity":
                        return _suggestedQuantity;
                    case "_blanketPONo":
                        return _blanketPONo;
                    case "_blanketNumber":
                        return _blanketNumber;
                    case "_usageThisMonth":
                        return _usageThisMonth;
                    case "_monthlyUsage":
                        return _monthlyUsage;
                    case "_expirationDate":
                        return _expirationDate;
                    case "_requiresInspection":
                        return _requiresInspection;
                    case "_itemWithOrder":
                        return _itemWithOrder;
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
                    case "_unitOfMeasure":
                        return _unitOfMeasure;
                    case "_allowAsSubstitute":
                        return _allowAsSubstitute;
                    case "_itemType":
                        return _itemType;
                    case "_overrideMonthlyUsage":
                        return _overrideMonthlyUsage;
                    case "_reqDetNo":
                        return _reqDetNo;
                    case "_pendingOrderDate":
                        return _pendingOrderDate;
                    // Any name not listed, including a null string, which matches no case label,
                    // ends here with a plain Exception that names it.
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                // While loading, a null value is ignored and the field keeps its current value,
                // which is null for the nullable fields and 0 for _id. Outside loading a null is
                // assigned, which clears a nullable or string field.
                if (value == null && this.IsLoading) return;
                // Each case unboxes with a cast to the field's exact type, so the value must be
                // that type or null; a boxed int for an int? field works, while a boxed long or a
                // boxed short for the same field throws InvalidCastException.
                switch (memberName)
                {
                    case "_autoPurchase":
                        // Requires a boxed short; a boxed int from a wider column throws
                        // InvalidCastException.
                        _autoPurchase = (short?)value;
                        break;
                    case "_stationAutoPurchase":
                        // Requires a boxed bool; a numeric 0 or 1 throws InvalidCastException
                        // instead of being read as false or true.
                        _stationAutoPurchase = (bool?)value;
                        break;
                    case "_binCapacity":
                        _binCapacity = (int?)value;
                        break;
                    case "_breakQuantity1":
                        _breakQuantity1 = (int?)value;
                        break;
                    case "_breakQuantity2":
                        _breakQuantity2 = (int?)value;
                        break;
                    case "_breakQuantity3":
                        _breakQuantity3 = (int?)value;
                        break;
                    case "_breakQuantity4":
                        _breakQuantity4 = (int?)value;
                        break;
                    case "_breakQuantity5":
                        _breakQuantity5 = (int?)value;
                        break;
                    case "_breakQuantity6":
                        _breakQuantity6 = (int?)value;
                        break;
                    case "_caseSize":
                        _caseSize = (int?)value;
                        break;
                    case "_cost1":
                        // Requires a boxed decimal; a boxed double with the same value throws
                        // InvalidCastException.
                        _cost1 = (decimal?)value;
                        break;
                    case "_cost2":
                        _cost2 = (decimal?)value;
                        break;
                    case "_cost3":
                        _cost3 = (decimal?)value;
                        break;
                    case "_cost4":
                        _cost4 = (decimal?)value;
                        break;
                    case "_cost5":
                        _cost5 = (decimal?)value;
                        break;
                    case "_cost6":
                        _cost6 = (decimal?)value;
                        break;
                    case "_datePromised":
                        // Requires a boxed DateTime; a date held as a string is not parsed and
                        // throws InvalidCastException.
                        _datePromised = (DateTime?)value;
                        break;
                    case "_dateRequired":
                        _dateRequired = (DateTime?)value;
                        break;
                    case "_id":
                        // _id is unboxed to a plain int, so only a boxed int works here; a null
                        // reaching this case outside loading throws NullReferenceException.
                        _id = (int)value;
                        break;
                    case "_needQuantity":
                        _needQuantity = (int?)value;
                        break;
                    case "_quantity":
                        _quantity = (int?)value;
                        break;
                    case "_pendingRework":
                        _pendingRework = (int?)value;
                        break;
                    case "_reworkedItemNumber":
                        // String cases use a reference cast, so null stores null and any object
                        // that is not a string throws InvalidCastException.
                        _reworkedItemNumber = (string)value;
                        break;
                    case "_aVSalesTaxable":
                        _aVSalesTaxable = (short?)value;
                        break;
                    case "_salesTaxable":
                        _salesTaxable = (short?)value;
                        break;
                    case "_shortDesc":
                        _shortDesc = (string)value;
                        break;
                    case "_binComment":
                        _binComment = (string)value;
                        break;
                    case "_cribBin":
                        _cribBin = (string)value;
                        break;
                    case "_stationQuantity":
                        _stationQuantity = (int?)value;
                        break;
                    case "_stockFromCribBin":
                        _stockFromCribBin = (string)value;
                        break;
                    case "_type":
                        _type = (int?)value;
                        break;
                    case "_uPCCode":
                        _uPCCode = (string)value;
                        break;
                    case "_altVendorComment":
                        _altVendorComment = (string)value;
                        break;
                    case "_cost":
                        _cost = (decimal?)value;
                        break;
                    case "_aVCost":
                        _aVCost = (decimal?)value;
                        break;
                    case "_aVMinOrder":
                        _aVMinOrder = (int?)value;
                        break;
                    case "_itemClass":
                        _itemClass = (string)value;
                        break;
                    case "_description1":
                        _description1 = (string)value;
                        break;
                    case "_description2":
                        _description2 = (string)value;
                        break;
                    case "_itemNumber":
                        _itemNumber = (string)value;
                        break;
                    case "_special":
                        _special = (string)value;
                        break;
                    case "_vendorItemNumber":
                        _vendorItemNumber = (string)value;
                        break;
                    case "_vendorNumber":
                        _vendorNumber = (string)value;
                        break;
                    case "_comments":
                        _comments = (string)value;
                        break;
                    case "_inventryComment":
                        _inventryComment = (string)value;
                        break;
                    case "_minOrder":
                        _minOrder = (int?)value;
                        break;
                    case "_originalPODetail":
                        _originalPODetail = (int?)value;
                        break;
                    case "_confirmNumber":
                        _confirmNumber = (string)value;
                        break;
                    case "_avgLeadTime":
                        _avgLeadTime = (int?)value;
                        break;
                    case "_crib":
                        _crib = (short?)value;
                        break;
                    case "_costFlag":
                        _costFlag = (int?)value;
                        break;
                    case "_distCost":
                        _distCost = (decimal?)value;
                        break;
                    case "_wONo":
                        _wONo = (int?)value;
                        break;
                    case "_overrideAvgLeadTime":
                        _overrideAvgLeadTime = (int?)value;
                        break;
                    case "_priceExpiration":
                        _priceExpiration = (DateTime?)value;
                        break;
                    case "_pendingOrderUPCCode":
                        _pendingOrderUPCCode = (string)value;
                        break;
                    case "_consignment":
                        _consignment = (int?)value;
                        break;
                    case "_pendingOrderBatchID":
                        _pendingOrderBatchID = (int?)value;
                        break;
                    case "_altVendorNo":
                        _altVendorNo = (int?)value;
                        break;
                    case "_cINo":
                        _cINo = (int?)value;
                        break;
                    case "_cINumber":
                        _cINumber = (string)value;
                        break;
                    case "_pendingOrderType":
                        // Requires a boxed byte, as the byte? fields noted above do; a boxed int
                        // throws.
                        _pendingOrderType = (byte?)value;
                        break;
                    case "_minOrderQuantity":
                        _minOrderQuantity = (int?)value;
                        break;
                    case "_buyerGroupID":
                        _buyerGroupID = (string)value;
                        break;
                    case "_suggestedQuantity":
                        _suggestedQuantity = (int?)value;
                        break;
                    case "_blanketPONo":
                        _blanketPONo = (int?)value;
                        break;
                    case "_blanketNumber":
                        _blanketNumber = (string)value;
                        break;
                    case "_usageThisMonth":
                        _usageThisMonth = (int?)value;
                        break;
                    case "_monthlyUsage":
                        _monthlyUsage = (int?)value;
                        break;
                    case "_expirationDate":
                        _expirationDate = (DateTime?)value;
                        break;
                    case "_requiresInspection":
                        _requiresInspection = (byte?)value;
                        break;
                    case "_itemWithOrder":
                        // Same bool? rule as _stationAutoPurchase: only a boxed bool or null is
                        // accepted.
                        _itemWithOrder = (bool?)value;
                        break;
                    case "_user1":
                        _user1 = (string)value;
                        break;
                    case "_user2":
                        _user2 = (string)value;
                        break;
                    case "_user3":
                        _user3 = (string)value;
                        break;
                    case "_user4":
                        _user4 = (string)value;
                        break;
                    case "_user5":
                        _user5 = (string)value;
                        break;
                    case "_user6":
                        _user6 = (string)value;
                        break;
                    case "_unitOfMeasure":
                        _unitOfMeasure = (string)value;
                        break;
                    case "_allowAsSubstitute":
                        _allowAsSubstitute = (byte?)value;
                        break;
                    case "_itemType":
                        _itemType = (short?)value;
                        break;
                    case "_overrideMonthlyUsage":
                        _overrideMonthlyUsage = (int?)value;
                        break;
                    case "_reqDetNo":
                        _reqDetNo = (int?)value;
                        break;
                    case "_pendingOrderDate":
                        _pendingOrderDate = (DateTime?)value;
                        break;
                    // Reached for any name not listed above; nothing is assigned before the
                    // exception is thrown, so the object's other fields stay as they were.
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion IObjectHelper Members

        #region IComparable<VPendingWithAltVendor> Members

        /// <summary>
        /// Orders by _id alone, so two records with the same _id compare as 0 whatever their other
        /// fields hold; for example ids 5 and 9 give -1, and 9 and 5 give +1. other must not be
        /// null, since other._id is read without a check.
        /// </summary>
        public int CompareTo(VPendingWithAltVendor other)
        {
            // Compares the two ids instead of subtracting them, so extreme values such as
            // int.MinValue against 1 still give -1 instead of overflowing to a positive result.
            return (_id == other._id ? 0 : (_id > other._id ? +1 : -1));
        }

        #endregion IComparable<VPendingWithAltVendor> Members
    }

}
