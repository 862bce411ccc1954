/*
 * Represents one pending order line: it sets defaults for a new record, builds one from a PO
 * detail, and keeps it consistent with its item, bin, supplier and work order. Setting ItemNumber
 * on the client runs SyncItemData, which fills descriptions, bin, vendor and cost; SetVendorFields
 * and ComputeCost then price the line from the chosen alternate vendor at QuantityForCost. Delete
 * records whether the delete came from the client, and OnDeleted reads and then clears that flag
 * before it cancels the linked request. Saving and deleting refresh part requirements on the
 * affected work orders inside the same transaction. Validation rules, tied together by dependent
 * properties, recompute cost and raise quantity and auto-purchase warnings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.WORMapper;
using Csla.Core;
using System.Runtime;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;

using Wilson.ORMapper;

using Csla.WORMapper.Util;
using ValviVik.CribMaster;


using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Validation;
using ValviVik.CribMaster.Data;
using static ValviVik.CribMaster.Data.Security.SecurityMgrProxy;
using ValviVik.CribMaster.Util;
using Csla.Validation;
using CommonRules = Csla.Validation.CommonRules;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Pending Order BO
	/// </summary>
	[Serializable()]
	[DataObject(true)]
	[DataContract]
	public partial class PendingOrder : PersistBase<PendingOrder>, ISupportCustomFields, IUserValuePrefix, IUserTableDataCache, ISiteIDContext, ICribContext
	{
    #region Flags
    
    /// <summary>
    /// Selection scopes combined bitwise; ThisSite is zero, so it is the value when no bit is set,
    /// and a bitwise AND test for it always yields zero.
    /// </summary>
    [Flags()]
    public enum SelectionFlags
    {
      ThisSite = 0x0,
      All = 0x1,
      ThisArea = 0x2,
      ReviewedOnly = 0x4,
      // purchasing selections: past review only, every site, an order already dealt with
      Approved = 0x8,
      Global = 0x10,
      Closed = 0x20,
      ThisCribOrIntegration = 0x40,
      AllOrders = 0x80,
      // the agent's auto-purchase selections: one site's cribs, one crib, every site
      None = ThisSite,
      Crib = ThisCribOrIntegration,
      AllSites = Global,
    }
    #endregion

    #region Business Methods

    /// <summary>
    /// New records start as Pending with zero cost, ItemWithOrder false, inspection NotSet and the
    /// current time, whose milliseconds the PendingOrderDate setter strips.
    /// </summary>
    protected override void DataPortal_Create()
    {
      PendingOrderType = (byte)ValviVik.CribMaster.Data.PendingOrderType.Types.Pending;
      ItemWithOrder = false;
      RequiresInspection = (byte)ValviVik.CribMaster.Data.RequiresInspection.Values.NotSet;

      Cost = 0.0M;
      PendingOrderDate = DateTimeHelper.Now;

      base.DataPortal_Create();
    }

    /// <summary>
    /// A null POD.Type becomes 0 before the cast to PoType.Types.
    /// </summary>
    public static PendingOrder Create(PODETAIL POD)
    {
      return Create(POD, (PoType.Types)POD.Type.GetValueOrDefault());
    }
    /// <summary>
    /// Copies a PO detail into a fresh record and replaces the Pending type default with
    /// PendingOrder; Quantity and NeedQuantity both take the detail's quantity.
    /// </summary>
    public static PendingOrder Create(PODETAIL POD, PoType.Types type)
    {
      PendingOrder pendingOrder = Create();

      pendingOrder.VendorNumber = POD.VendorNumber;
      pendingOrder.NeedQuantity = POD.Quantity;
      pendingOrder.Quantity = POD.Quantity;
      // The ItemNumber setter raises OnItemNumberChanged, which on the client runs SyncItemData
      // and overwrites descriptions, bin, inspection, vendor fields and cost; the assignments
      // after this line put the PO detail's values back for those fields.
      pendingOrder.ItemNumber = POD.Item;
      pendingOrder.Description1 = POD.ItemDescription;
      pendingOrder.Description2 = POD.Description2;
      pendingOrder.CribBin = POD.CribBin;
      // Crib falls back to the current crib only when it is still null at this point.
      if (pendingOrder.Crib == null)
        pendingOrder.Crib = (short)ValviVik.CribMaster.Data.Crib.CurrentCribNo;
      pendingOrder.VendorItemNumber = POD.VendorItemNumber;
      pendingOrder.Comments = POD.Comments;
      pendingOrder.DatePromised = POD.PromisedDate;
      pendingOrder.DateRequired = POD.RequiredDate;
      pendingOrder.Special = POD.Special;
      pendingOrder.ConfirmNumber = POD.ConfirmNumber;
      pendingOrder.Type = (int)type;
      // Links back to the source detail through the internal setter; callers outside the assembly
      // cannot change it.
      pendingOrder.OriginalPODetail = POD.Id;

      pendingOrder.Cost = POD.Cost;
      pendingOrder.PendingOrderType = (byte)ValviVik.CribMaster.Data.PendingOrderType.Types.PendingOrder;
      pendingOrder.AltVendorNo = POD.AltVendorNo;

      pendingOrder.User1 = POD.User1;
      pendingOrder.User2 = POD.User2;
      pendingOrder.User3 = POD.User3;
      pendingOrder.User4 = POD.User4;
      pendingOrder.User5 = POD.User5;
      pendingOrder.User6 = POD.User6;

      pendingOrder.RequiresInspection = POD.RequiresInspection;

      // Custom field values are copied after the fixed fields, as a separate step.
      pendingOrder.FieldList.CopyValuesFrom(POD.FieldList.GetValueList());

      return pendingOrder;
    }

    /// <summary>
    /// Set by Delete only on the client and read by OnDeleted, which decides on that basis whether
    /// to cancel the linked request.
    /// </summary>
    private static PropertyInfo<bool> IsManualDeleteProperty = RegisterProperty<bool>(new PropertyInfo<bool>("IsManualDelete"));

    private bool IsManualDelete
    {
      get { return GetProperty(IsManualDeleteProperty); }
      set { SetProperty(IsManualDeleteProperty, value); }
    }

    /// <summary>
    /// Server-side deletes leave the flag false, so OnDeleted does not cancel the request detail
    /// for them.
    /// </summary>
    public override void Delete()
    {
      // Check if we're in UI
      if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
        IsManualDelete = true;

      base.Delete();
    }

    /// <summary>
    /// Runs after the base delete; a null or zero WONo or ReqDetNo both count as no link.
    /// </summary>
    protected override void OnDeleted(TransactionContext transaction)
    {
      base.OnDeleted(transaction);

      if (WONo.GetValueOrDefault(0) != 0)
      {
        // Work order part requirements are rechecked within the same transaction as the delete.
        WO.CheckPartRequirements(transaction, WONo.Value);
      }

      if (ReqDetNo.GetValueOrDefault(0) != 0 && IsManualDelete)
      {
        var wr = RequestDetail.Get(ReqDetNo);
        if (wr != null)
        {
          wr.Cancel(transaction);
        }
      }

      // Cleared so that a later delete of this instance does not inherit the earlier flag.
      IsManualDelete = false;
    }

    public override void Update(TransactionContext transaction)
    {
      object orgWONo = null;
      // && binds tighter than ||, so this reads (a new record with a WO) OR (the _wONo field is
      // dirty); IsDirtyField also returns the old WONo in orgWONo. Both are captured before
      // base.Update runs.
      bool needsPartReqRefresh = WONo.GetValueOrDefault(0) != 0 && IsNew || IsDirtyField("_wONo", out orgWONo);
      base.Update(transaction);
      if (needsPartReqRefresh)
      {
        if (WONo.GetValueOrDefault(0) != 0)
        {
          WO.CheckPartRequirements(transaction, WONo.Value);
        }

        // When the WO changes, for example from 5 to 7, both work orders get their part
        // requirements rechecked, 7 above and 5 here.
        if (orgWONo != null)
        {
          var wo = WO.Get(orgWONo);
          if (wo != null) wo.CheckPartRequirements(transaction);
        }
      }
    }
    #endregion

    #region Factory Methods

    /// <summary>
    /// Builds through the protected parameterless constructor, whose body is empty.
    /// </summary>
    public static PendingOrder Empty
    {
      get { return new PendingOrder(); }
    }

		#endregion

    #region Supplier pending order review

    /// <summary>
    /// areaFilter is appended as raw SQL with AND; a null or empty areaFilter counts every order
    /// that matches the review filter.
    /// </summary>
    public static int GetItemsPendingReviewCount(string areaFilter)
    {
      string filter = GetPendingOrderReviewFilter();
      if (!String.IsNullOrEmpty(areaFilter))
        filter += " AND " + areaFilter;

      return PendingOrder.Count(filter);
    }

    /// <summary>
    /// Shared by the count and the list so both return the same rows; an order qualifies only if
    /// its crib has ORDERREVIEWOPTION set to 1.
    /// </summary>
    private static string GetPendingOrderReviewFilter()
    {
      return "(TYPE IS NULL OR TYPE = 0) AND PENDINGORDERTYPE IN (0,1,4) AND CRIB IN (SELECT CRIB FROM CRIB WHERE CRIB.ORDERREVIEWOPTION=1)";
    }

    /// <summary>
    /// Same filter as GetItemsPendingReviewCount, returning the rows instead of the count.
    /// </summary>
    public static WORMapperBusinessListBase<PendingOrder> GetItemsPendingReview(string areaFilter)
    {
      string filter = GetPendingOrderReviewFilter();
      if (!String.IsNullOrEmpty(areaFilter))
        filter += " AND " + areaFilter;

      return PendingOrder.GetList(filter);

    }


    /// <summary>
    /// Writes the column directly through the transaction, so no object is loaded and neither the
    /// Update override nor the validation rules run.
    /// </summary>
    public static void SetPendingOrderType(TransactionContext context, int pendingOrderId, PendingOrderType.Types type)
    {
      context.ExecuteCommand(string.Format("Update PendingOrder Set PendingOrderType={0} Where ID = {1}", (int)type, pendingOrderId));
    }

    #endregion

    #region Dependent objects

    /// <summary>
    /// Each lookup is registered against the name of its key property; the getters below pass the
    /// current key value.
    /// </summary>
    private static DependencyPropertyInfo<VENDOR, string> VendorObjectProperty =
      (DependencyPropertyInfo<VENDOR, string>)RegisterProperty<VENDOR>(new DependencyPropertyInfo<VENDOR, string>("VendorObject", "VendorNumber"));
    private static DependencyPropertyInfo<AltVendor, int?> AltVendorObjectProperty =
      (DependencyPropertyInfo<AltVendor, int?>)RegisterProperty<AltVendor>(new DependencyPropertyInfo<AltVendor, int?>("AltVendor", "AltVendorNo"));
    private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty =
      (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("ItemObject", "ItemNumber"));

    [Browsable(false)]
    public VENDOR VendorObject
    {
      get
      {
        return GetDependencyProperty(VendorObjectProperty, VendorNumber);
      }
    }
    /// <summary>
    /// Returns an empty string when no vendor is found for VendorNumber.
    /// </summary>
    public string SupplierName
    {
      get { if (VendorObject != null) return VendorObject.VendorName; return string.Empty; }
    }

    [Browsable(false)]
    public AltVendor AltVendor
    {
      get { return GetDependencyProperty(AltVendorObjectProperty, AltVendorNo); }
    }

    [Browsable(false)]
    public INVENTRY ItemObject
    {
      get { return GetDependencyProperty(INVENTRYObjectProperty, ItemNumber); }
    }

    #endregion

    #region Custom Field Accessor

    /// <summary>
    /// Exposes the custom field map and names held by RetrieveBase for this type.
    /// </summary>
    internal static Dictionary<string, int> GetCustomFieldMap()
    {
        return RetrieveBase<PendingOrder>.CustomFieldMap;
    }

    internal static string[] GetCustomFieldNames()
    {
        return RetrieveBase<PendingOrder>._CustomFieldNames;
    }

    #endregion

    #region ItemNumber changed event

    /// <summary>
    /// Handlers are split into two fields: the NonSerialized field holds subscribers that could not
    /// be serialized with the object, and both are NotUndoable so an undo never restores
    /// subscriptions.
    /// </summary>
    [NonSerialized]
    [NotUndoable]
    private EventHandler _nonSerializableItemNumberChangedHandlers;
    [NotUndoable]
    private EventHandler _serializableItemNumberChangedHandlers;

    public event EventHandler ItemNumberChanged
    {
      add
      {
        // add and remove use the same test, so a handler is always removed from the field it was
        // added to.
        if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
          _serializableItemNumberChangedHandlers = (EventHandler)Delegate.Combine(_serializableItemNumberChangedHandlers, value);
        else
          _nonSerializableItemNumberChangedHandlers = (EventHandler)Delegate.Combine(_nonSerializableItemNumberChangedHandlers, value);
      }
      remove
      {
        if (value.Method.IsPublic && (value.Method.DeclaringType.IsSerializable || value.Method.IsStatic))
          _serializableItemNumberChangedHandlers = (EventHandler)Delegate.Remove(_serializableItemNumberChangedHandlers, value);
        else
          _nonSerializableItemNumberChangedHandlers = (EventHandler)Delegate.Remove(_nonSerializableItemNumberChangedHandlers, value);
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    protected void OnItemNumberChanged()
    {
      // On the client the item data is refreshed before any handler runs, so subscribers see the
      // updated fields.
      if (ApplicationContext.LogicalExecutionLocation == ApplicationContext.LogicalExecutionLocations.Client)
        SyncItemData();

      EventArgs e = EventArgs.Empty;
      // Non-serializable handlers are invoked before serializable ones.
      if (_nonSerializableItemNumberChangedHandlers != null)
        _nonSerializableItemNumberChangedHandlers(this, e);
      if (_serializableItemNumberChangedHandlers != null)
        _serializableItemNumberChangedHandlers(this, e);
    }

    #endregion

    #region Item still required?

    /// <summary>
    /// Can the item fields - description, special, etc - be modified
    /// </summary>
    public bool CanChangeItemFields
    {
      // True only for free-form lines, which have no item number.
      get { return String.IsNullOrEmpty(ItemNumber); }
    }

    /// <summary>
    /// Can the CribBin field be modified
    /// </summary>
    public bool CanChangeCribBin
    {
      // Requires an item; an empty bin can be edited by anyone, otherwise the user needs the
      // review permission on the bin's crib.
      get { return !String.IsNullOrEmpty(ItemNumber) && // must have item
                 (String.IsNullOrEmpty(CribBin) || // if no CribBin, any user can modify field
                  // otherwise, must have access to change item's CribBin
                   SecurityMgr.CurrentUserHasAccessTo("Purchasing:Review Requirements (Add Items)", STATION.CribOf(CribBin))); }
    }

    /// <summary>
    /// Excludes work orders whose status is Closed.
    /// </summary>
    public SQLFilterBuilder GetWOFilterForReview()
    {
      SQLFilterBuilder filter = new SQLFilterBuilder();

      filter.AppendFormat("NOT WO.WOStatusNo = {0}", (int)WOStatus.Statuses.Closed);

      return filter;
    }

    /// <summary>
    /// The string converts implicitly to a filter builder; only items with at least one ALTVENDOR
    /// row pass.
    /// </summary>
    public SQLFilterBuilder GetItemFilterForReview()
    {
      return "(ItemType <> 1 OR ReworkedItemNumber IS NOT NULL) AND EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = INVENTRY.ITEMNUMBER)";
    }

    /// <summary>
    /// With an item number, the filter opens a parenthesis before ITEM= that is closed only after
    /// the crib access filter is appended, so the item and crib conditions share one group; without
    /// an item, only the crib access filter remains.
    /// </summary>
    public SQLFilterBuilder GetStationFilterForReview()
    {
      SQLFilterBuilder filter = new SQLFilterBuilder();
      bool useParenthesis = false;
      if (!String.IsNullOrEmpty(ItemNumber))
      {
        filter.AppendFormat("(BinType IS NULL OR BinType NOT IN (1, 3)) AND (ITEM={0}", ItemNumber); // filter out staging bins
        useParenthesis = true;
      }
      SecurityMgr.AppendCribAccessFilterEx(filter, "CRIB", "Purchasing:Review Requirements (Add Items)");

      if (useParenthesis)
        filter.Append(')');

      return filter;
    }

    /// <summary>
    /// Looks up the item and copies its descriptive fields, then picks a supplier: the matching
    /// bin's primary vendor when that bin has a nonzero override vendor, otherwise the item's
    /// primary vendor.
    /// </summary>
    public void SyncItemData()
    {
      INVENTRY item = ItemObject;
      if (item != null)
      {
        Description1 = item.Description1;
        Description2 = item.Description2;
        Special = item.Special;
        PendingOrderUPCCode = item.UPCCode;
        RequiresInspection = item.RequiresInspection;
        bool found = false;

        // The bin search uses the current crib, not this order's Crib value.
        var binLoc = Util.BinLocator.GetBinObjectWithFilter(ValviVik.CribMaster.Data.Crib.CurrentCribNo, GetStationFilterForReview());
        if (binLoc != null)
        {
          CribBin = binLoc.CribBin;

          if (binLoc.OvrAltVendorNo.GetValueOrDefault() != 0 && binLoc.PrimaryVendor != null)
          {
            SetVendorFields(binLoc.PrimaryVendor);
            found = true;
          }
        }

        if (! found)
          SetVendorFields(item.PrimaryVendor);
      }
      else
      {
        // It's a free-form item, so clear out pertinent fields
        CribBin = null;
        Special = null;
        Description1 = null;
        Description2 = null;
        RequiresInspection = (byte)ValviVik.CribMaster.Data.RequiresInspection.Values.NotSet;
        PendingOrderUPCCode = null;
        
        // Only AltVendorNo and VendorItemNumber are cleared; VendorNumber, cost and tax settings
        // keep their old values.
        SetVendorFields(null);
      }
    }

    /// <summary>
    /// Cost is priced at QuantityForCost; a null quantity is priced as 0.
    /// </summary>
    public void SetVendorFields(AltVendor vendor)
    {
      if (vendor != null)
      {
        AltVendorNo = vendor.RecNumber;
        VendorNumber = vendor.VendorNumber;
        VendorItemNumber = vendor.VendorItemNumber;
        SalesTaxable = vendor.SalesTaxable;
        DistCost = vendor.DistCost;
        Cost = vendor.GetCost(QuantityForCost.GetValueOrDefault());
      }
      else
      {
        // The vendor reference is set to 0 rather than null.
        AltVendorNo = 0;
        VendorItemNumber = null;
      }
    }

    private static DependencyPropertyInfo<STATION, string> STATIONObjectProperty =
      (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("BinObject", "CribBin"));

    [Browsable(false)]
    public STATION BinObject
    {
      get { return GetDependencyProperty(STATIONObjectProperty, CribBin); }
    }

    /// <summary>
    /// False when there is no alternate vendor; true only when that vendor's AutoPurchase value is
    /// exactly 1.
    /// </summary>
    public bool AutoPurchase
    { 
      get 
      { 
        if (AltVendor == null)
          return false;
        
        return AltVendor.AutoPurchase.GetValueOrDefault() == 1;
      }
    }

    [Browsable(false)]
    public int? QuantityForCost
    {
      // Uses the first non-null value among Suggested, Quantity and Need; for example, Suggested
      // null, Quantity 10 and Need 12 give 10.
      get 
      { 
        if (SuggestedQuantity != null)
          return SuggestedQuantity;
        
        if (Quantity != null)
          return Quantity;
        
        return NeedQuantity;
      }
    }

    [Browsable(false)]
    public decimal TotalSalesTax
    {
      get
      {
        // Applies the global sales tax setting to TotalCostForQuantity.
        return TotalCostForQuantity * GlobalSettingsCache.SalesTax;
      }
    }

    [DisplayColumn("Cost", 5)]
    public decimal? TotalSuggestedCost
    {
      // Null when there is no suggested quantity; a null cost counts as 0, so a suggested quantity
      // of 4 at 2.50 gives 10.00.
      get
      {
        decimal? reqQty = SuggestedQuantity;
        decimal cost = Cost.GetValueOrDefault();

        if (reqQty == null) return null;

        return reqQty.GetValueOrDefault() * cost;
      }
    }

    public decimal TotalCostForQuantity
    {
      // A null quantity or cost counts as zero, so the total is never null.
      get { return QuantityForCost.GetValueOrDefault() * Cost.GetValueOrDefault(); }
    }

    public bool IsPendingOrderType(PendingOrderType.Types type)
    {
      // Compares against the raw field; a null type compares as 0.
      return (int)type == _pendingOrderType.GetValueOrDefault();
    }

    /// <summary>
    /// Leaves Cost unchanged when there is no quantity or no alternate vendor.
    /// </summary>
    public void ComputeCost()
    {
      // We want to consider the operator's suggested quantity but if
      // he has none, let's consider what the requisitioner desired
      if (QuantityForCost != null)
      {
        if (AltVendor != null)
        {
          Cost = AltVendor.GetCost(QuantityForCost.Value);
        }
      }
    }

    /// <summary>
    /// For a bin key, Crib is taken from the bin's crib only when that crib is nonzero, and CribBin
    /// is always set; every other rule goes to the base.
    /// </summary>
    protected override void SetForeignKey(ReferentialIntegrityRule rule, object key)
    {
      if (rule.PrimaryType == typeof(STATION))
      {
        int crib = STATION.CribOf(key as string);
        if (crib != 0)
          Crib = (short)crib;
        CribBin = key.ToString();
        return;
      }
      base.SetForeignKey(rule, key);
    }

    #endregion

    #region User Fields Data Loading

    /// <summary>
    /// Created lazily; IsCacheLoaded reports only whether the field has been created.
    /// </summary>
    private ValviVik.CribMaster.Data.Util.UserTableDataCache _userTableDataCache;

    public string UserValuePrefix
    {
        get { return string.Empty; }
    }

    ValviVik.CribMaster.Data.Util.UserTableDataCache IUserTableDataCache.UserTableDataCache
    {
        get
        {
            if (_userTableDataCache == null)
            {
                // The field is set before LoadUserTableDataCache runs, so any access back through
                // this property during loading gets the same instance instead of starting another
                // load.
                _userTableDataCache = new ValviVik.CribMaster.Data.Util.UserTableDataCache();
                UserTableInfo.LoadUserTableDataCache(this);
            }
            return _userTableDataCache;
        }
    }

    bool IUserTableDataCache.IsCacheLoaded
    {
        get { return _userTableDataCache != null; }
    }
    #endregion

    #region Referential Integrity Rules

    /// <summary>
    /// Registers Transfers.PendingOrderID as a related table under IntegrityRule.Delete.
    /// </summary>
    static void AddClassReferentialIntegrityRules()
    {
      IMPLEMENT_RELATEDTABLEEX("Transfers", "PendingOrderID", IntegrityRule.Delete);
    }

    protected override void AddReferentialIntegrityRules()
    {
      AddClassReferentialIntegrityRules();
    }

    #endregion

    #region Business Rules

    /// <summary>
    /// Each dependent property pair runs the second property's rules when the first changes:
    /// changing SuggestedQuantity or Quantity reruns the NeedQuantity cost rule, changing
    /// ItemNumber rechecks the vendor item requirement, and changing AltVendorNo reruns the
    /// SuggestedQuantity warnings.
    /// </summary>
    protected override void AddBusinessRules()
    {
      base.AddBusinessRules();

      ValidationRules.AddRule(WORMapperBusinessBase<Crib>.KeyValueExists, "Crib");
      // Keeps Crib in step with the crib of the chosen bin.
      ValidationRules.AddRule<PendingOrder>(SyncCribWithCribBin, "CribBin");

      ValidationRules.AddRule<PendingOrder>(ComputeCost, "NeedQuantity");
      ValidationRules.AddDependentProperty("SuggestedQuantity", "NeedQuantity");
      // SuggestedQuantity is given a minimum of 1.
      ValidationRules.AddRule(CustomRules.NullableIntegerMinValue<int>,
        new Csla.Validation.CommonRules.IntegerMinValueRuleArgs("SuggestedQuantity", 1));
      ValidationRules.AddDependentProperty("Quantity", "NeedQuantity");
      ValidationRules.AddRule<PendingOrder>(VendorItemRequiredIfNoItemNumber, "VendorItemNumber");
      ValidationRules.AddDependentProperty("ItemNumber", "VendorItemNumber");
      ValidationRules.AddRule(CommonRules.StringRequired, "VendorNumber");

      ValidationRules.AddRule<PendingOrder>(WarnSuggestedQuantityNotCaseSize, "SuggestedQuantity");
      ValidationRules.AddRule<PendingOrder>(WarnOrderQuantityLessThanMinOrder, "SuggestedQuantity");
      ValidationRules.AddDependentProperty("AltVendorNo", "SuggestedQuantity");

      ValidationRules.AddRule<PendingOrder>(CheckAutoPurchaseDaysConflict, "SuggestedQuantity");

      // Adds rules for user-defined fields in all contexts, including dynamic filtering rules.
      UserFieldRules.AddValidationRules(this, ValidationRules, UserTableInfo.context.fAny);
      UserFieldRules.AddDynamicFilteringValidationRules(this, ValidationRules, UserTableInfo.context.fAny, string.Empty);
    }

    /// <summary>
    /// Errors only when both ItemNumber and VendorItemNumber are empty, so a free-form line must
    /// name the supplier's item.
    /// </summary>
    protected static bool VendorItemRequiredIfNoItemNumber(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      if (String.IsNullOrEmpty(target.ItemNumber) && String.IsNullOrEmpty(target.VendorItemNumber))
      {
        result = false;
        e.Severity = RuleSeverity.Error;
        e.Description = Properties.Resource.IDS_MSG_SUPPLIERITEMREQUIREDWHENNOITEM;
      }

      return result;
    }

    /// <summary>
    /// Always passes; it exists so that cost is recomputed whenever NeedQuantity's rules run.
    /// </summary>
    protected static bool ComputeCost(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      target.ComputeCost();

      return result;
    }

    /// <summary>
    /// Warns when the quantity is not a whole number of cases: 10 with a case size of 4 leaves 2
    /// and warns, while 12 passes. The check is skipped for a null or nonpositive quantity, no
    /// vendor, or a case size of 0 or less.
    /// </summary>
    protected static bool WarnSuggestedQuantityNotCaseSize(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      if (target._suggestedQuantity.HasValue && 
          target._suggestedQuantity > 0 &&
          target.AltVendor != null &&
          target.AltVendor.CaseSize > 0 &&
           ((target._suggestedQuantity % target.AltVendor.CaseSize ) != 0))
      {
        e.Severity = RuleSeverity.Warning;
        e.Description = string.Format("SuggestedQuantitiy is not a multiple of Case Size({0})", target.AltVendor.CaseSize);
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Always passes; an empty bin resets Crib to the current crib, otherwise Crib takes whatever
    /// crib the bin reports.
    /// </summary>
    protected static bool SyncCribWithCribBin(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      if (!string.IsNullOrEmpty(target.CribBin))
        target.Crib = (short)STATION.CribOf(target.CribBin);
      else
        target.Crib = (short)ValviVik.CribMaster.Data.Crib.CurrentCribNo;

      return result;
    }


    /// <summary>
    /// Runs only when global auto-purchase is on, the bin allows auto-purchase or leaves it unset,
    /// and both the site and the vendor have override day lists.
    /// </summary>
    protected static bool CheckAutoPurchaseDaysConflict(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      // because we refresh the pending orders on save, it replaces the Altvendor with
      // a new one and hence zeroes out the Auto-Purchase flags connected to
      // Site and Vendor. So we skip if we're a new PO.
      if (!target.IsNew && target.BinObject != null &&
        target.AltVendor != null && GlobalSettingsCache.AutoPurchase > 0)
      {
        // Check Overridden Days
        if (target.BinObject.StationAutoPurchase.GetValueOrDefault(true) &&
          !String.IsNullOrEmpty(target.BinObject.CribObject.SiteProfile.OvrAutoPurchaseDaysList) &&
          !String.IsNullOrEmpty(target.AltVendor.GetVendor().OvrAutoPurchaseDaysList))
        {
          // Split Days into array and see if any are the same
          string[] daysArray = target.AltVendor.GetVendor().OvrAutoPurchaseDaysList.Split(',');
          // The warning fires only if none of the vendor's days appears in the site's list: vendor
          // "Mon,Wed" against site "Tue,Thu" warns, while a site list containing "Wed" passes.
          bool found = false;
          foreach (string day in daysArray)
          {
            if (target.BinObject.CribObject.SiteProfile.OvrAutoPurchaseDaysList.Contains(day))
            {
              found = true;
            }
          }
          if (!found)
          {
            result = false;
            e.Severity = RuleSeverity.Warning;
            e.Description = string.Format("Item will not be Auto-Purchased due to an Override Auto-Purchase Days conflict between: Site {0} - Days({1}) and Vendor {2} - Days({3})", target.BinObject.CribObject.SiteProfile.SiteID,
              target.BinObject.CribObject.SiteProfile.OvrAutoPurchaseDaysList, target.AltVendor.GetVendor().VendorNumber, target.AltVendor.GetVendor().OvrAutoPurchaseDaysList);
          }
        }
      }
      return result;
    }


    /// <summary>
    /// Warns when a positive suggested quantity is below the vendor's minimum, for example 5
    /// against a minimum of 10.
    /// </summary>
    protected static bool WarnOrderQuantityLessThanMinOrder(PendingOrder target, RuleArgs e)
    {
      bool result = true;

      if (target.SuggestedQuantity != null &&
          target.SuggestedQuantity.Value > 0 &&
          target.AltVendor != null &&
          target.AltVendor.MinOrder.HasValue &&
           target.SuggestedQuantity < target.AltVendor.MinOrder.Value)
      {
        e.Severity = RuleSeverity.Warning;
        e.Description = string.Format(Properties.Resource.IDS_THEQUANTITYOFISLESSTHANTHE, target.SuggestedQuantity.Value, target.AltVendor.MinOrder.Value);
        result = false;
      }
      return result;
    }

    #endregion

    #region Related property accessors

    /// <summary>
    /// Work order lookup keyed by WONo.
    /// </summary>
    private static DependencyPropertyInfo<WO, int?> WOObjectProperty =
      (DependencyPropertyInfo<WO, int?>)RegisterProperty<WO>(new DependencyPropertyInfo<WO, int?>("WOObject", "WONo"));

    /// <summary>
    /// WO Object - N:1
    /// </summary>
    [Browsable(false)]
    public WO WOObject
    {
      get
      {
        return GetDependencyProperty(WOObjectProperty, WONo);
      }
    }

    /// <summary>
    /// Both WO accessors return an empty string when no work order is found.
    /// </summary>
    public string WODescription
    {
      get { if (WOObject != null) return WOObject.WODefDescription; return string.Empty; }
    }

    public string WoID
    {
      get
      {
        if (WOObject != null) return WOObject.WOID;
        return string.Empty;
      }
    }


    /// <summary>
    /// Tries the crib cache first and falls back to loading the crib; with no crib, the result is
    /// an empty string.
    /// </summary>
    public string GetSiteID()
    {
      string siteID = String.Empty;

      if (Crib != null)
      {
        ValviVik.CribMaster.Data.Crib crib = ValviVik.CribMaster.Data.Crib.GetCachedCrib(Crib.Value);
        if (crib == null)
          crib = ValviVik.CribMaster.Data.Crib.Get(Crib);
        if (crib != null)
          siteID = crib.GetSiteID();
      }

      return siteID;
    }

    /// <summary>
    /// A null Crib falls back to the current crib number.
    /// </summary>
    int ICribContext.GetCrib()
    {
      return this.Crib.GetValueOrDefault((short)ValviVik.CribMaster.Data.Crib.CurrentCribNo);
    }

    #endregion


  }
}
