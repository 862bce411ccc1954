/*
 * Models one line of a purchase request and stores it through a CSLA-based object mapper. Entering
 * an item number pulls the item's descriptions, unit, manufacturer and primary-vendor pricing onto
 * the line. The rules registered in AddBusinessRules then check the item, the vendor contract, the
 * quantities and status moves, and two of them keep the last value they queried in non-serialized
 * fields. CreatePendingOrder copies a line into a pending order, Unrelease and Cancel roll a line
 * back, and CheckReceived totals received PO quantities. Update derives the status from the
 * received quantity, stamps the status date, saves, then records status history on the parent
 * Request and lets it re-check its own close state.
 */
namespace ValviVik.CribMaster.Data
{
	using System;
	using System.Data.SqlClient;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

	using Wilson.ORMapper;

	using Csla;
	using Csla.Validation;
	using Csla.Core;
	using Csla.WORMapper;
	using Csla.WORMapper.Validation;

	using ValviVik.CribMaster.Util;
	using ValviVik.CribMaster.Data.Util;
	using ValviVik.CribMaster.Data.Validation;
	using ValviVik.CribMaster.Data.Schema;
	using ValviVik.CribMaster.Data.NameValueLists;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

	/// <summary>
	/// Stored through PersistBase&lt;RequestDetail&gt; with ReqDetNo as the key, as
	/// GetPrimaryKeyValue and the DataObjectField attribute show. ReqDetSequence is the per-request
	/// line number that OnNewParent assigns and ISequence exposes. CompareTo orders by ReqDetNo,
	/// not by sequence.
	/// </summary>
	[Serializable()]
	[DefaultSort("ReqDetSequence")]
	[System.ComponentModel.DataObject(true)]
	public class RequestDetail : PersistBase<RequestDetail>, 
            ISupportCustomFields, 
            ValviVik.CribMaster.Util.ISequence, 
            IPrimaryDescription, 
            IActiveRecord, 
            ICheckDeleteConstraint, 
            ILinkedFiles,
            ISimpleTransaction,
            ITrackStatus,
            IObjectHelper,
            IComparable<RequestDetail>
	{
        /// <summary>
        /// Created on the first read of VendorName and then kept. Unlike the two cache fields
        /// below, it is not marked NonSerialized.
        /// </summary>
        private LightWeightDescription<VENDOR> _VendorName;
        /// <summary>
        /// Item number that CheckItemFilter last ran its count query for. While ReqDetItemNumber
        /// still equals it, the rule repeats the earlier outcome instead of querying again. It is
        /// NonSerialized, so a deserialized copy starts at null and queries afresh.
        /// </summary>
        [NonSerialized()]
        private string _lastItemForCheckItemFilter;
        /// <summary>
        /// Filter that ValidSupplierContract last counted against. The rule resets it to null
        /// whenever the vendor number or item number is empty or the item is not found, so the next
        /// complete entry always queries.
        /// </summary>
        [NonSerialized()]
        private Csla.WORMapper.SQLFilterBuilder _lastItemCheckedForSupplierFilter;
        /// <summary>
        /// The names of the table and of the columns that queries and grids use.
        /// </summary>
        public static class Info
        {
            /// <summary>
            /// Table name for queries and grids. The TableAuditHistory integrity rule at the bottom
            /// filters on the upper-case form of this name.
            /// </summary>
            public const string TableName = "RequestDetail";
            /// <summary>
            /// Each descriptor is typed object and names the matching public property. Only
            /// thirteen columns are listed, so cost, UOM, sequence, order quantity and the dates
            /// other than the status date have no entry here.
            /// </summary>
            public static readonly Csla.PropertyInfo<object> ReqDetNoProperty = new Csla.PropertyInfo<object>("ReqDetNo");
            public static readonly Csla.PropertyInfo<object> ReqNoProperty = new Csla.PropertyInfo<object>("ReqNo");
            public static readonly Csla.PropertyInfo<object> ReqDetQuantityProperty = new Csla.PropertyInfo<object>("ReqDetQuantity");
            public static readonly Csla.PropertyInfo<object> ReqDetReceiveQtyProperty = new Csla.PropertyInfo<object>("ReqDetReceiveQty");
            public static readonly Csla.PropertyInfo<object> ReqDetItemNumberProperty = new Csla.PropertyInfo<object>("ReqDetItemNumber");
            public static readonly Csla.PropertyInfo<object> ReqDetDescription1Property = new Csla.PropertyInfo<object>("ReqDetDescription1");
            public static readonly Csla.PropertyInfo<object> ReqDetDescription2Property = new Csla.PropertyInfo<object>("ReqDetDescription2");
            public static readonly Csla.PropertyInfo<object> ReqDetStatusNoProperty = new Csla.PropertyInfo<object>("ReqDetStatusNo");
            public static readonly Csla.PropertyInfo<object> ReqDetVendorNumberProperty = new Csla.PropertyInfo<object>("ReqDetVendorNumber");
            public static readonly Csla.PropertyInfo<object> ReqDetVendorItemNumberProperty = new Csla.PropertyInfo<object>("ReqDetVendorItemNumber");
            public static readonly Csla.PropertyInfo<object> ReqDetStatusDateProperty = new Csla.PropertyInfo<object>("ReqDetStatusDate");
            public static readonly Csla.PropertyInfo<object> ReqDetOrderTypeProperty = new Csla.PropertyInfo<object>("ReqDetOrderType");
            public static readonly Csla.PropertyInfo<object> ReqDetCommentsProperty = new Csla.PropertyInfo<object>("ReqDetComments");
        }

        /// <summary>
        /// Where a line is ordered: 0 (no type) is an ordinary line, ordered through a pending
        /// order; an external line is ordered outside the suite.
        /// </summary>
        public enum OrderType : byte
        {
            // New value.
            External = 1,
        }

        /// <summary>
        /// Stored as the byte in ReqDetStatusNo and compared as a byte through IsStatus.
        /// </summary>
        public enum Status : byte
        {
            /// <summary>
            /// Values run in declaration order from 0 for Pending to 9 for Unknown, and
            /// OpenPartiallyFilled is fixed at 10. The field's default of 0 reads as Pending.
            /// </summary>
            Pending,
            Rejected,
            Deferred,
            Released,
            Cancelled,
            Ordered,
            Received,
            Closed,
            PartiallyReceived,
            Unknown,
            // New values.
            OpenPartiallyFilled = 10,
        }

        #region Factory Methods
        /// <summary>
        /// Sets the quantity of every new line to 1. CanRelease requires a quantity above 0, so a
        /// new line can be released without editing the quantity.
        /// </summary>
        protected override void DataPortal_Create() 
		{
			base.DataPortal_Create();
			ReqDetQuantity = 1;
		}
        #endregion

        #region Create Methods

		/// <summary>
		/// Builds a new line from an existing one by copying the request-facing fields. Status,
		/// sequence, comments, dates, order quantity and ReqNo are not copied. The order of the
		/// assignments matters: setting ReqDetItemNumber runs OnItemNumberChanged, which overwrites
		/// descriptions, UOM, manufacturer, mfr number and the vendor fields from the inventory
		/// item. The assignments after that call put the source's descriptions, vendor number and
		/// vendor item number back.
		/// </summary>
		public static RequestDetail Create(RequestDetail source)
		{
            RequestDetail _requestdetail = RequestDetail.Create();
            _requestdetail.ReqDetQuantity = source.ReqDetQuantity;
            // Assigned before the item number. When the item is found and is not the contract
            // item, OnItemNumberChanged replaces this value with the item's issue unit of measure.
            _requestdetail.ReqDetUOM = source.ReqDetUOM;
            // Cost, alternate vendor number, manufacturer and mfr number end up as
            // OnItemNumberChanged sets them from the inventory item, because nothing below
            // reassigns them.
            _requestdetail.ReqDetItemNumber = source.ReqDetItemNumber;
            _requestdetail.ReqDetDescription1 = source.ReqDetDescription1;
            _requestdetail.ReqDetDescription2 = source.ReqDetDescription2;
            _requestdetail.ReqDetVendorNumber = source.ReqDetVendorNumber;
            _requestdetail.ReqDetVendorItemNumber = source.ReqDetVendorItemNumber;
            _requestdetail.ReqDetQuantity = source.ReqDetQuantity;
            return _requestdetail;
        }
        /// <summary>
        /// Gives a line that joins an enumerable parent the next sequence number: the largest
        /// sequence among the parent's items plus 1. Example: siblings with sequences 1, 2 and 5
        /// give 6. For an empty parent, or one where every sequence is null, Max returns null,
        /// GetValueOrDefault turns that into 0, and the line gets 1.
        /// </summary>
        public override void OnNewParent(Csla.Core.IParent parent)
        {
            base.OnNewParent(parent);
            if (parent  is IEnumerable)
            {
                // The cast expects an enumerable parent to implement IEnumerable<RequestDetail>;
                // any other enumerable parent makes it throw InvalidCastException. Max skips null
                // sequences.
                this.ReqDetSequence = ((IEnumerable<RequestDetail>)parent)
                    .Max(q => q.ReqDetSequence).GetValueOrDefault() + 1;
            }
        }
        #endregion

        #region Business Methods
        /// <summary>
        /// After the base sets foreign keys on the given child, copies this line's ReqNo onto each
        /// remark history entry in the remark list. FieldExists is checked first, so the list is
        /// only touched when it is already in the field manager. ReadProperty reads it without
        /// going through the RequestRemarkHistoryList getter.
        /// </summary>
        public override void SetChildForeignKey(ISimpleTransaction child)
        {
            base.SetChildForeignKey(child);

            if (FieldManager.FieldExists(RequestRemarkHistoryListProperty))
            {
                WORMapperBusinessListBase<RequestRemarkHistory> remarks = ReadProperty(RequestRemarkHistoryListProperty);
                if (remarks != null)
                {
                    foreach (RequestRemarkHistory _requestremarkhistory in remarks)
                    {
                        _requestremarkhistory.ReqNo = ReqNo;
                    }
                }
            }
        }
        #region Status Handling

        /// <summary>
        /// Compares the raw byte. It therefore also matches stored values that GetStatusValue turns
        /// into Unknown, such as 10.
        /// </summary>
        public bool IsStatus(Status status)
        {
            return this.ReqDetStatusNo == (byte)status;
        }
        /// <summary>
        /// Same mapping as GetStatusValue, applied to this line's stored byte.
        /// </summary>
        public RequestDetail.Status GetStatus() { return RequestDetail.GetStatusValue(this.ReqDetStatusNo); }
        /// <summary>
        /// Maps only stored values 0 through 8 to their names; 9, 10 and anything larger come back
        /// as Unknown. Example: 5 gives Ordered, and 10 gives Unknown. The lower-bound test is
        /// always true for a byte.
        /// </summary>
        public static RequestDetail.Status GetStatusValue(byte ReqStatusNo)
        {
            if (ReqStatusNo >= 0 && ReqStatusNo < 9)
                return (RequestDetail.Status)ReqStatusNo;
            else
                return RequestDetail.Status.Unknown;
        }


        /// <summary>
        /// A line is releasable only from Pending or Deferred and only with a quantity above 0. A
        /// null quantity makes the lifted comparison false, so such a line cannot be released.
        /// </summary>
        public bool CanRelease()
        {
            return ((this.IsStatus(RequestDetail.Status.Pending) || this.IsStatus(RequestDetail.Status.Deferred)) &&
                this.ReqDetQuantity > 0);
        }

        /// <summary>
        /// Builds or refreshes the pending order for this line and returns it; nothing here saves
        /// it. If a pending order with the same ReqDetNo already exists, that order is updated
        /// rather than a second one being made. Fields come from the line, item attributes come
        /// from ItemObject when the item exists, and the crib and user fields come from the parent
        /// Request. That request must be found, or the method throws.
        /// </summary>
        internal PendingOrder CreatePendingOrder()
        {
            PendingOrder _pendingOrder = PendingOrder.GetFirst("REQDETNO={0}", string.Empty, ReqDetNo);
            if (_pendingOrder == null)
            {
                _pendingOrder = PendingOrder.Create();
            }

            _pendingOrder.ReqDetNo = ReqDetNo;
            _pendingOrder.AltVendorNo = this.ReqDetAltVendorNo;

            _pendingOrder.VendorItemNumber = ReqDetVendorItemNumber;
            _pendingOrder.VendorNumber = ReqDetVendorNumber;

            _pendingOrder.ItemNumber = ReqDetItemNumber;
            _pendingOrder.Description1 = ReqDetDescription1;
            _pendingOrder.Description2 = ReqDetDescription2;

            // Special, inspection and UPC values are copied only when the item number resolves to
            // an inventory item. For a description-only line, they keep whatever the new or reused
            // pending order already holds.
            if (ItemObject != null)
            {
                _pendingOrder.Special = ItemObject.Special;
                _pendingOrder.RequiresInspection = ItemObject.RequiresInspection;
                _pendingOrder.PendingOrderUPCCode = ItemObject.UPCCode;
            }

            // Set on every call, so a reused pending order also has its type overwritten with this
            // fixed code.
            _pendingOrder.PendingOrderType = (byte)4;
            // Order quantity wins over the requested quantity, and 0 is used when both are null.
            // Example: order quantity null and quantity 5 give a need of 5; order quantity 3 and
            // quantity 5 give 3.
            _pendingOrder.NeedQuantity = ReqDetOrderQty ?? ReqDetQuantity ?? 0;

            _pendingOrder.Cost = ReqDetCost;
            // CostFlag is set to 1 only for the configured contract item when it has a cost.
            // Otherwise it keeps the value already on the pending order.
            if (string.Equals(this.ReqDetItemNumber,
                RequestDetail.GetContractItemNumber()))
            {
                if (this.ReqDetCost.HasValue)
                    _pendingOrder.CostFlag = 1;
            }

            _pendingOrder.Comments = this.ReqDetComments;

            _pendingOrder.DateRequired = this.ReqDetRequiredDate;
            _pendingOrder.DatePromised = this.ReqDetPromiseDate;

            // Prefers the Request already in memory above this line in the object graph, so
            // unsaved edits to it are used. Only when there is none is the request fetched by
            // ReqNo.
            Request _request = this.GetAncestor(typeof(Request)) as Request;
            if (_request == null)
                _request = Request.Get(ReqNo);
            if (_request != null)
            {
                // Uses the request's crib, or the current crib when the request has none, narrowed
                // to short for the pending order.
                _pendingOrder.Crib = (short)(_request.ReqCrib ?? ValviVik.CribMaster.Data.Crib.CurrentCribNo);
                UserTableInfo.CopyUserFields(_request, _pendingOrder);
            }
            else
            {
                // Reached when the stored ReqNo matches no request. The message names the
                // REQUESTDETAIL table, the REQNO column and the offending value.
                throw new InvalidOperationException(string.Format(ValviVik.CribMaster.Data.Properties.Resource.IDS_MSG_TABLESFIELDSHASINVALIDDATAN,
                    "REQUESTDETAIL", "REQNO", ReqNo));
            }

            // The line's custom field values are copied onto the pending order last, after the
            // fixed fields and the request's user fields.
            _pendingOrder.FieldList.CopyValuesFrom(this.FieldList.GetValueList());

            return _pendingOrder;
        }
        #endregion
        #region AltVendor Object
        /// <summary>
        /// Registers the AltVendor lookup keyed by ReqDetAltVendorNo. The AltVendor getter resolves
        /// it through GetDependencyProperty from the current key value.
        /// </summary>
        private static DependencyPropertyInfo<AltVendor, int?> AltVendorObjectProperty =
                (DependencyPropertyInfo<AltVendor, int?>)RegisterProperty<AltVendor>(new DependencyPropertyInfo<AltVendor, int?>("AltVendor", "ReqDetAltVendorNo"));
        [Browsable(false)]
        public AltVendor AltVendor
        {
            get { return GetDependencyProperty(AltVendorObjectProperty, ReqDetAltVendorNo); }
        }
        /// <summary>
        /// Copies an alternate vendor's record number, vendor number, vendor item number and cost
        /// onto the line. Cost is priced at the order quantity, or at 0 when no order quantity is
        /// set. With null, the alternate vendor number becomes 0 rather than null, vendor item
        /// number and cost are cleared, and ReqDetVendorNumber is left unchanged.
        /// </summary>
        public void SetVendorFields(AltVendor vendor)
        {
            if (vendor != null)
            {
                ReqDetAltVendorNo = vendor.RecNumber;
                ReqDetVendorNumber = vendor.VendorNumber;
                ReqDetVendorItemNumber = vendor.VendorItemNumber;
                ReqDetCost = vendor.GetCost(ReqDetOrderQty ?? 0);
            }
            else
            {
                ReqDetAltVendorNo = 0;
                ReqDetVendorItemNumber = null;
                ReqDetCost = null;
            }
        }
        #endregion
        #region INVENTRY Object
        /// <summary>
        /// Registers the INVENTRY lookup keyed by ReqDetItemNumber. ItemObject resolves through it,
        /// and the item rules and OnItemNumberChanged read ItemObject repeatedly.
        /// </summary>
        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty =
            (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("ItemObject", "ReqDetItemNumber"));
        [Browsable(false)]
        public INVENTRY ItemObject
        {
            get { return GetDependencyProperty(INVENTRYObjectProperty, ReqDetItemNumber); }
        }

        /// <summary>
        /// Base item filter to exclude assembly subcomponents that have not yet reworked.
        /// </summary>
        public static SQLFilterBuilder GetBaseItemFilter()
        {
            // Excludes items of ItemType 1 unless they have a ReworkedItemNumber, and excludes
            // items flagged inactive. A NULL INACTIVEITEM counts as active.
            SQLFilterBuilder _filter =
                (SQLFilterBuilder)"(ItemType <> 1 OR ReworkedItemNumber IS NOT NULL) AND (INACTIVEITEM IS NULL OR INACTIVEITEM=0)";
            return _filter;
        }

        /// <summary>
        /// Starts from the base filter and, unless every item is wanted, ANDs on the SQL text
        /// configured as Purchasing RequestFilter. When that setting is empty, the result is the
        /// base filter alone. CheckItemFilter calls this with false to test one item against the
        /// approved list.
        /// </summary>
        public static SQLFilterBuilder GetItemFilter(bool bIncludeAllItems)
        {
            SQLFilterBuilder _filter = new SQLFilterBuilder();

            _filter = GetBaseItemFilter();
            if (!bIncludeAllItems)
            {
                string sFilter = string.Empty;
                sFilter = GlobalSettingsCache.Get<string>("Purchasing", "RequestFilter", string.Empty);
                if (!string.IsNullOrEmpty(sFilter))
                {
                    // The configured text is appended as it is, so it has to be a valid SQL
                    // condition on the item table.
                    _filter.AppendWhereSQL("AND", sFilter);
                }
            }
            return _filter;
        }

        #endregion
        #region Request Object        
        /// <summary>
        /// Registers the Request lookup keyed by ReqNo. RequestObject, GetRequestObject and
        /// CanDeleteObject read through it.
        /// </summary>
        private static DependencyPropertyInfo<Request, int> RequestObjectProperty =
            (DependencyPropertyInfo<Request, int>)RegisterProperty<Request>(new DependencyPropertyInfo<Request, int>("RequestObject", "ReqNo"));
        [Browsable(false)]
        public Request RequestObject
        {
            get { return GetDependencyProperty(RequestObjectProperty, ReqNo); }
        }
        /// <summary>
        /// Returns the root object of the graph when it is a Request, otherwise the Request looked
        /// up by ReqNo; either can be null. CheckItemFilter tests the result for null before
        /// reading CanResearch.
        /// </summary>
        public Request GetRequestObject()
        {
            Request _request = this.GetBaseObject() as Request;
            if (_request == null)
            {
                _request = this.RequestObject;
            }

            return _request;
        }
        #endregion
        /// <summary>
        /// Runs after every real change of ReqDetItemNumber through its setter. When the item
        /// exists, it copies descriptions, issue unit, manufacturer and mfr number unless the
        /// number is the configured contract item, and then always takes the item's primary vendor
        /// for the vendor fields. When no item matches, including a cleared number, those fields
        /// are cleared and SetVendorFields(null) resets the vendor details.
        /// </summary>
        private void OnItemNumberChanged()
        {
            INVENTRY _item = ItemObject;
            if (_item != null)
            {
                string sItemNumber = GetContractItemNumber();
                // With no contract item configured, the first test is true and the item's fields
                // are always copied. With one configured, only a different item number copies
                // them.
                if (string.IsNullOrEmpty(sItemNumber) || !string.Equals(this.ReqDetItemNumber, sItemNumber))
                {
                    //only change description fields and UOM if not entering a contract item
                    this.ReqDetDescription1 = _item.Description1;
                    this.ReqDetDescription2 = _item.Description2;
                    this.ReqDetUOM = _item.IssueUnitOfMeasure;

                    this.ReqDetManufacturer = _item.Manufacturer;
                    this.ReqDetMfrNumber = _item.MfrNumber;
                }
                // Runs for the contract item too, so vendor, alternate vendor, vendor item number
                // and cost follow the item's primary vendor in both cases.
                SetVendorFields(_item.PrimaryVendor);
            }
            else
            {
                this.ReqDetDescription1 = null;
                this.ReqDetDescription2 = null;
                this.ReqDetUOM = null;

                this.ReqDetManufacturer = null;
                this.ReqDetMfrNumber = null;
                SetVendorFields(null);
            }
        }
        /// <summary>
        /// Read from the Purchasing settings on each call, with an empty string when nothing is
        /// configured. CreatePendingOrder and OnItemNumberChanged compare the line's item number
        /// against it.
        /// </summary>
        public static string GetContractItemNumber()
        {
            return GlobalSettingsCache.Get<string>("Purchasing", "ContractItemNumber", string.Empty);
        }
        /// <summary>
        /// Held in the field manager rather than in a private field, so the IObjectHelper indexer
        /// does not include it.
        /// </summary>
        private static PropertyInfo<bool> SelectedProperty = RegisterProperty<bool>(new PropertyInfo<bool>("Selected"));
        public bool Selected
        {
            get { return GetProperty(SelectedProperty); }
            set { SetProperty(SelectedProperty, value); }
        }
        /// <summary>
        /// Set to true by AllowedStatusChange in one case: the value IsDirtyField reports for the
        /// status is Released, and a plain line's current status is Cancelled, Deferred, Pending or
        /// Rejected. Like Selected, it is held in the field manager.
        /// </summary>
        private static PropertyInfo<bool> CancelReleaseProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CancelRelease"));
        private bool CancelRelease
        {
            get { return GetProperty(CancelReleaseProperty); }
            set { SetProperty(CancelReleaseProperty, value); }
        }
        #endregion

        #region General Properties
		/// <summary>
		/// Protected, so outside code gets new lines through the static Create methods.
		/// </summary>
		protected RequestDetail() {}

		public RequestDetail(bool startTracking) : base(startTracking) {}

		/// <summary>
		/// Returns the identity field directly, so an unsaved line reports whatever the field
		/// holds, which is 0 by default.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _reqDetNo;
		}

		/// <summary>
		/// Must match the field name used in the IObjectHelper indexer and in the IsDirtyField
		/// checks.
		/// </summary>
		protected override string GetPrimaryKeyMember() 
		{
			return "_reqDetNo";
		}
        #endregion

        #region Business Rules
		/// <summary>
		/// Registers this class's rules after the base ones. The dependent-property links make a
		/// change to one property recheck the rules of another: description to item number,
		/// quantity to received quantity, manufacturer and item number to mfr number, and item
		/// number to vendor number.
		/// </summary>
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();

            // Range validation rules
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>,
                new Csla.Validation.CommonRules.MinValueRuleArgs<int>("ReqDetQuantity", 0));
            // Order quantity, received quantity and cost get the same lower bound of 0 as
            // quantity, through the nullable variant of the min-value rule.
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>,
                new Csla.Validation.CommonRules.MinValueRuleArgs<int>("ReqDetOrderQty", 0));
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>,
                new Csla.Validation.CommonRules.MinValueRuleArgs<int>("ReqDetReceiveQty", 0));
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>,
                new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("ReqDetCost", 0));

            ValidationRules.AddRule<RequestDetail>(BlockInactiveItem, "ReqDetItemNumber");
            ValidationRules.AddRule<RequestDetail>(WarnStockedItem, "ReqDetItemNumber");
            ValidationRules.AddRule<RequestDetail>(ItemOrDescriptionRequired, "ReqDetItemNumber");
            ValidationRules.AddRule<RequestDetail>(CheckItemFilter, "ReqDetItemNumber");
            // MfrNumberHasExistingItem applies only while the item number is empty, so setting or
            // clearing the item number rechecks it.
            ValidationRules.AddDependentProperty("ReqDetItemNumber", "ReqDetMfrNumber");
            // ItemOrDescriptionRequired is attached to the item number but also reads
            // Description1, so editing the description rechecks it.
            ValidationRules.AddDependentProperty("ReqDetDescription1", "ReqDetItemNumber");

            ValidationRules.AddRule<RequestDetail>(AllowedStatusChange, "ReqDetStatusNo");
            ValidationRules.AddRule<RequestDetail>(AllowedReceivedQuantityChange, "ReqDetReceiveQty");
            ValidationRules.AddRule<RequestDetail>(WarnOverReceive, "ReqDetReceiveQty");
            // WarnOverReceive compares the received quantity against the requested one, so editing
            // the requested quantity rechecks it.
            ValidationRules.AddDependentProperty("ReqDetQuantity", "ReqDetReceiveQty");
            ValidationRules.AddRule<RequestDetail>(MfrNumberHasExistingItem, "ReqDetMfrNumber");
            ValidationRules.AddDependentProperty("ReqDetManufacturer", "ReqDetMfrNumber");
            ValidationRules.AddDependentProperty("ReqDetItemNumber", "ReqDetMfrNumber");

            ValidationRules.AddRule<RequestDetail>(ValidSupplierContract, "ReqDetVendorNumber");
            // ValidSupplierContract needs both the item number and the vendor number, so a new
            // item number rechecks the vendor too.
            ValidationRules.AddDependentProperty("ReqDetItemNumber", "ReqDetVendorNumber");

        }
        /// <summary>
        /// Warns, without blocking, when the requested item already sits in bins. The total adds
        /// BinQuantity over the bins and skips nulls. Example: three bins holding 2, 5 and null
        /// give a count of 3 and a total of 7.
        /// </summary>
        protected static bool WarnStockedItem(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            if (!string.IsNullOrEmpty(target.ReqDetItemNumber) && target.ItemObject != null)
            {
                int iBinCount = target.ItemObject.BinCollection.Count;
                if (iBinCount > 0)
                {
                    INVENTRY _inventry = target.ItemObject;
                    int? totalQty = _inventry.BinCollection.Sum(x => x.BinQuantity);

                    e.Description = string.Format("Item '{0}' is stocked in {1} bin locations (total quantity on hand is {2}).",
                        target.ReqDetItemNumber, iBinCount, totalQty);
                    e.Severity = RuleSeverity.Warning;
                    bIsValid = false;
                }
            }
            return bIsValid;
        }

        /// <summary>
        /// Applies only to lines without an item number. When both manufacturer and mfr number are
        /// filled and an inventory item already has that pair, it warns with the first match's item
        /// number.
        /// </summary>
        protected static bool MfrNumberHasExistingItem(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            if (string.IsNullOrEmpty(target.ReqDetItemNumber))
            {
                if (!string.IsNullOrEmpty(target.ReqDetMfrNumber) && !string.IsNullOrEmpty(target.ReqDetManufacturer))
                {
                    INVENTRY _inventry = INVENTRY.GetFirst("Manufacturer={0} AND MfrNumber={1}", string.Empty,
                        target.ReqDetManufacturer, target.ReqDetMfrNumber);
                    if (_inventry != null)
                    {
                        e.Description = string.Format("This manufacturer number matches existing item '{0}'",
                            _inventry.ItemNumber);
                        e.Severity = RuleSeverity.Warning;
                        bIsValid = false;
                    }
                }
            }
            return bIsValid;
        }


        /// <summary>
        /// Checks the item against the approved-items filter only when Purchasing RequestFilter is
        /// configured and the item number resolves to an item. It counts items that have this
        /// number within the base filter ANDed with the configured one; a count of zero means the
        /// item is not approved. The failure is an error, or only a warning when the owning request
        /// reports CanResearch.
        /// </summary>
        protected static bool CheckItemFilter(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            string sFilter = GlobalSettingsCache.Get<string>("Purchasing", "RequestFilter", string.Empty);
            if (!string.IsNullOrEmpty(sFilter) && target.ItemObject != null)
            {
                // For the same item as last checked, hands off to
                // BrokenRulesAnalyzer.RepeatBrokenRule with the current broken rules instead of
                // counting again. The cache keys only on the item number, so a change to the
                // configured filter is not seen until a different item is entered.
                if (string.Equals(target._lastItemForCheckItemFilter, target.ReqDetItemNumber))
                {
                    return BrokenRulesAnalyzer.RepeatBrokenRule(target.BrokenRulesCollection, "CheckItemFilter", e);
                }

                SQLFilterBuilder _filter = new SQLFilterBuilder();
                // Builds ITEMNUMBER={0} AND (base filter AND configured filter). The closing
                // parenthesis appended below keeps any OR in the configured filter from escaping
                // the item-number test.
                _filter.AppendFormat("ITEMNUMBER={0} AND (", target.ReqDetItemNumber);
                _filter.Append(RequestDetail.GetItemFilter(false));
                _filter.Append(')');

                if (INVENTRY.Count(_filter.GetFilterString(), (object[])_filter.Parameters) == 0)
                {
                    bIsValid = false;
                    e.Description = string.Format("Item number '{0}' is not on the approved list of items allowed for requests",
                        target.ReqDetItemNumber);
                    Request _ancestor = target.GetRequestObject();
                    e.Severity = (_ancestor != null && _ancestor.CanResearch) ? RuleSeverity.Warning : RuleSeverity.Error;
                }
                // Recorded whether the item passed or failed, so the next run with the same number
                // takes the shortcut above.
                target._lastItemForCheckItemFilter = target.ReqDetItemNumber;
            }
            return bIsValid;
        }

        /// <summary>
        /// Uses a lifted comparison, so a null on either side gives false and nothing is reported.
        /// Example: received 12 against requested 10 warns; 10 against 10 does not.
        /// </summary>
        protected static bool WarnOverReceive(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            if (target.ReqDetReceiveQty > target.ReqDetQuantity)
            {
                e.Description = string.Format("Received quantity {0} exceeds requested quantity of {1}",
                    target.ReqDetReceiveQty, target.ReqDetQuantity);
                e.Severity = RuleSeverity.Warning;
                bIsValid = false;
            }
            return bIsValid;
        }

        /// <summary>
        /// Applies only to new lines or when the item number field itself is dirty, so an existing
        /// line still validates after its item is later made inactive. The InactiveItem == true
        /// test treats null as active. No severity is set here, so the rule's default applies.
        /// </summary>
        protected static bool BlockInactiveItem(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            if (!string.IsNullOrEmpty(target.ReqDetItemNumber) && target.ItemObject != null &&
                (target.IsNew || target.IsDirtyField("_reqDetItemNumber")))
            {
                if (target.ItemObject.InactiveItem == true)
                {
                    e.Description = string.Format("Item {0} is inactive",
                        target.ReqDetItemNumber);
                    bIsValid = false;
                }
            }
            return bIsValid;
        }
        /// <summary>
        /// Fails only when both the item number and the first description are null or empty; either
        /// one alone satisfies it.
        /// </summary>
        protected static bool ItemOrDescriptionRequired(RequestDetail target, RuleArgs e)
        {
            bool bIsValid = true;
            if ((string.IsNullOrEmpty(target.ReqDetItemNumber) && string.IsNullOrEmpty(target.ReqDetDescription1)))
            {
                e.Description = "An item number or description must be provided.";
                bIsValid = false;
            }
            return bIsValid;
        }

        /// <summary>
        /// Runs only on the client and only when the status field is dirty. It compares the value
        /// IsDirtyField hands back with the current status and splits into three cases: that value
        /// is Released, the current status is Released, or neither. The message is written to
        /// e.Description only when the rule fails.
        /// </summary>
        protected static bool AllowedStatusChange(RequestDetail target, RuleArgs e)
        {
            //this only works correctly when bus rule cannot be deleted. This will not work on web.
            bool bIsValid = true;
            object value;
            if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client &&
                target.IsDirtyField("_reqDetStatusNo", out value))
            {
                RequestDetail.Status status = (RequestDetail.Status)value;
                string sDesc = string.Empty;

                // When the dirty-field value is Released on a plain line (order type null or 0)
                // whose current status is Cancelled, Deferred, Pending or Rejected, the rule fails
                // as a warning and sets CancelRelease. External lines pass.
                if (status == RequestDetail.Status.Released)
                {
                    if ((target.ReqDetOrderType ?? 0) == 0)
                    {
                        //item was previously cancelled/deferred/pending/rejected - only allowed when releasing
                        if (target.IsStatus(RequestDetail.Status.Cancelled) ||
                            target.IsStatus(RequestDetail.Status.Deferred) ||
                            target.IsStatus(RequestDetail.Status.Pending) ||
                            target.IsStatus(RequestDetail.Status.Rejected))
                        {
                            bIsValid = false;
                            sDesc = "Previous release of this item will be cancelled";
                            e.Severity = RuleSeverity.Warning;
                            target.CancelRelease = true;
                        }
                    }
                }
                else if (target.IsStatus(RequestDetail.Status.Released))
                {
                    //cannot change an editable item to released manually (since it doesn't go into PendingOrder)
                    bIsValid = false;
                    // GetStatus supplies the current status name for the message, so the message
                    // names Released in this branch.
                    sDesc = string.Format("Line item cannot be directly changed to status '{0}'. Use the Release function instead.", target.GetStatus());
                }
                else
                {
                    //orders allow changing status directly
                    if ((target.ReqDetOrderType ?? 0) == 0 &&
                        (target.IsStatus(RequestDetail.Status.Ordered) || target.IsStatus(RequestDetail.Status.PartiallyReceived) || target.IsStatus(RequestDetail.Status.Received)))
                    {
                        // A plain line whose current status is Ordered, PartiallyReceived or
                        // Received fails here. External lines may be set to these statuses
                        // directly.
                        bIsValid = false;
                        sDesc = string.Format("Only external orders can be directly changed to status '{0}'", target.GetStatus());
                    }
                    else if ((target.ReqDetOrderType ?? 0) == 0 && status == RequestDetail.Status.Ordered)
                    {
                        //item was previously ordered - but just cancelled, received, or pending order not deleted
                        bIsValid = false;
                        // Otherwise, a plain line fails when the dirty-field value is Ordered,
                        // whatever its other non-Released current status.
                        sDesc = "Item was previously ordered. Remove or receive the order before changing the status.";
                    }
                }

                if (!bIsValid)
                {
                    e.Description = sDesc;
                }
            }

            return bIsValid;
        }

        /// <summary>
        /// On the client, and only when the received-quantity field is dirty, allows the edit only
        /// on a line whose request is Released or PartiallyReleased. The line's own status must
        /// also be Released, Received, PartiallyReceived or Ordered. Both failures are errors and
        /// return at once, so only the first applicable message is shown. The request is looked up
        /// before the client test, so the lookup runs on every check.
        /// </summary>
        protected static bool AllowedReceivedQuantityChange(RequestDetail target, RuleArgs e)
        {
            Request _ancestor = target.GetRequestObject();
            if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client &&
                target.IsDirtyField("_reqDetReceiveQty"))
            {
                if (!_ancestor.IsStatus(Request.Status.Released) && !_ancestor.IsStatus(Request.Status.PartiallyReleased))
                {
                    e.Severity = RuleSeverity.Error;
                    e.Description = "Receive quantity can only be changed on Released or Partially Released orders.";
                    return false;
                }

                if (!target.IsStatus(RequestDetail.Status.Released) && !target.IsStatus(RequestDetail.Status.Received) &&
                    !target.IsStatus(RequestDetail.Status.PartiallyReceived) &&
                    !target.IsStatus(RequestDetail.Status.Ordered))
                {
                    e.Severity = RuleSeverity.Error;
                    e.Description = "Receive quantity can only be changed on Released or Received, Partially Received or Ordered lines.";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When the vendor and item numbers are both filled and the item exists, requires a
        /// matching alternate-vendor contract, counted in VAltVendorWithBlanketPO. The filter comes
        /// from AltVendor.GetAltVendorListFilter with the line's alternate vendor number and the
        /// item's. Where either of those numbers is null, 0 is used.
        /// </summary>
        protected static bool ValidSupplierContract(RequestDetail target, RuleArgs e)
        {
            bool isValid = true;
            if (!string.IsNullOrEmpty(target.ReqDetVendorNumber) && !string.IsNullOrEmpty(target.ReqDetItemNumber) &&
                target.ItemObject != null)
            {
                int itemAltVendorNo = target.ItemObject.AltVendorNo ?? 0;
                SQLFilterBuilder _filter = AltVendor.GetAltVendorListFilter(
                    target.ReqDetVendorNumber, target.ReqDetItemNumber, false,
                    target.ReqDetAltVendorNo ?? 0, itemAltVendorNo);

                // When the filter matches the last checked one by SQLFilterBuilder.Equals, repeats
                // the earlier outcome through BrokenRulesAnalyzer instead of counting again.
                if (_filter.Equals(target._lastItemCheckedForSupplierFilter))
                {
                    return BrokenRulesAnalyzer.RepeatBrokenRule(target.BrokenRulesCollection, "ValidSupplierContract", e);
                }

                if (VAltVendorWithBlanketPO.Count(_filter.GetFilterString(), (object[])_filter.Parameters) == 0)
                {
                    e.Description = string.Format(Data.Properties.Resource.IDS_MSG_NOVALIDSUPPLIERITEMCONTRACT,
                        target.ReqDetItemNumber, target.ReqDetVendorNumber);
                    isValid = false;
                }
                // Stored after each count, whether the check passed or failed.
                target._lastItemCheckedForSupplierFilter = _filter;
            }
            else
            {
                // Cleared when the rule cannot apply, so completing the vendor and item later
                // always triggers a fresh count.
                target._lastItemCheckedForSupplierFilter = null;
            }
            return isValid;
        }
        #endregion

        #region Interface Implementations
		/// <summary>
		/// Exposes the sequence through ISequence; a null sequence reads as 0.
		/// </summary>
		int ValviVik.CribMaster.Util.ISequence.Sequence
		{
			get { return this.ReqDetSequence ?? 0; }
			set { this.ReqDetSequence = value; }
		}


        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string VendorName
        {
            get
            {
                // Created lazily on the first read. Each read looks up the vendor name by the
                // current ReqDetVendorNumber.
                if (_VendorName == null) _VendorName = new LightWeightDescription<VENDOR>("VendorName");
                return _VendorName.GetDescription(this.ReqDetVendorNumber);
            }
        }
        /// <summary>
        /// Joins the item number, first description, quantity, promise date, the linked PO detail
        /// and the status name, separated by " - ". Example: item A100, description Bolt, quantity
        /// 4, no promise date and no PO detail give "A100 - Bolt - Qty 4 [status]", where status is
        /// the list description for ReqDetStatusNo. Each read runs a PODETAIL query.
        /// </summary>
        string ValviVik.CribMaster.Data.Util.IPrimaryDescription.PrimaryDescription
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (!string.IsNullOrEmpty(this.ReqDetItemNumber))
                {
                    sb.Append(this.ReqDetItemNumber);
                }
                if (!string.IsNullOrEmpty(this.ReqDetDescription1))
                {
                    if (sb.Length > 0)
                        sb.Append(" - ");
                    sb.Append(this.ReqDetDescription1);
                }
                // Uses placeholder text when neither item number nor description is set, so the
                // string never starts with " - ".
                if (sb.Length == 0)
                    sb.Append("(no item or description)");
                // A null or zero quantity is left out.
                if (this.ReqDetQuantity > 0)
                {
                    sb.AppendFormat(" - Qty {0}", this.ReqDetQuantity);
                }
                if (this.ReqDetPromiseDate.HasValue)
                {
                    sb.AppendFormat(" - Promised: {0}", this.ReqDetPromiseDate);
                }

                // Only the first PO detail for this line is shown, and its received value is added
                // when present.
                PODETAIL _podetail = PODETAIL.GetFirst("REQDETNO = {0}", string.Empty, this.ReqDetNo);
                if (_podetail != null)
                {
                    sb.AppendFormat(" - PO[{0}] - Detail[{1}]", _podetail.PO.VendorPO, _podetail.Id);
                    if (_podetail.Received.HasValue)
                    {
                        sb.AppendFormat(" - Received {0}", _podetail.Received.Value);
                    }
                }
                // The status text comes from RequestDetailStatusList by the raw byte, not from the
                // Status enum.
                sb.AppendFormat(" [{0}]", RequestDetailStatusList.GetDescription(ReqDetStatusNo));
                return sb.ToString();
            }
        }
        /// <summary>
        /// Closed, Cancelled and Rejected lines count as inactive. Every other value, including
        /// Unknown, counts as active.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                return !this.IsStatus(RequestDetail.Status.Closed) &&
                    !this.IsStatus(RequestDetail.Status.Cancelled) &&
                    !this.IsStatus(RequestDetail.Status.Rejected);
            }
        }
        #endregion ISupportCustomFields

        #region ICheckableDeleteConstraint Members
        /// <summary>
        /// Blocks deletion when the Request looked up by ReqNo exists and reports that it cannot be
        /// edited. When no request is found, deletion is allowed. The message is empty whenever the
        /// result is true.
        /// </summary>
        public bool CanDeleteObject(out string message)
        {
            bool bCanDelete = true;
            message = string.Empty;

            Request _request = this.RequestObject;
            if (_request != null && !_request.CanEdit)
            {
                message = "You cannot currently edit or delete items on this request";
                bCanDelete = false;
            }

            return bCanDelete;
        }

        #endregion

        #region ILinkedFiles Members
        /// <summary>
        /// Fixed table type for linked files. The LinkedFiles integrity rule below filters on the
        /// same 19, so the two values have to stay equal.
        /// </summary>
        public int LinkedTableType { get { return 19; } }

        #endregion

        #region Business History Methods
        /// <summary>
        /// Saves the line together with its derived status fields, all in the given transaction.
        /// First, when the received quantity changed, it sets the status from it. Next, it stamps
        /// the status date if the line is new or its status or reason changed, and saves through
        /// the base. Last, after a status change, it adds a status history entry to the parent
        /// Request, lets the request re-check whether it should close, and saves the request if
        /// that made it dirty.
        /// </summary>
        public override void Update(TransactionContext transaction)
        {
            if (this.IsDirtyField("_reqDetReceiveQty"))
            {
                // Example with quantity 10: received null or 0 gives Ordered, and 4 gives
                // PartiallyReceived. Received 10 or 12 gives Closed when Purchasing
                // AutoCloseRequestOnReceive is on, and Received otherwise. With a null quantity
                // the >= test is false, so any positive received quantity gives PartiallyReceived.
                if ((this.ReqDetReceiveQty ?? 0) == 0)
                {
                    this.ReqDetStatusNo = (byte)RequestDetail.Status.Ordered;
                }
                else if (this.ReqDetReceiveQty >= this.ReqDetQuantity)
                {
                    if (GlobalSettingsCache.Get<bool>("Purchasing", "AutoCloseRequestOnReceive", false))
                        this.ReqDetStatusNo = (byte)RequestDetail.Status.Closed;
                    else
                        this.ReqDetStatusNo = (byte)RequestDetail.Status.Received;
                }
                else
                {
                    this.ReqDetStatusNo = (byte)RequestDetail.Status.PartiallyReceived;
                }
            }

            // Assigning a different status above makes the status field dirty, so such a change
            // counts as a status change here. The flag is captured before base.Update saves the
            // line.
            bool bStatusChanged = this.IsNew || this.IsDirtyField("_reqDetStatusNo") || this.IsDirtyField("_reqDetReasonCode");
            if (bStatusChanged)
            {
                // The setter strips milliseconds, so the stored status date and the history entry
                // use whole seconds.
                this.ReqDetStatusDate = Csla.WORMapper.Util.DateTimeHelper.Now;
            }

            base.Update(transaction);

            if (bStatusChanged || (this.IsStatus(RequestDetail.Status.Closed) && this.IsDirtyField("_reqDetStatusNo")))
            {
                // Uses the same lookup as CreatePendingOrder: the in-memory ancestor first, then a
                // fetch by ReqNo. If neither exists, no history is written and no exception is
                // raised.
                Request _request = this.GetAncestor(typeof(Request)) as Request;
                if (_request == null)
                    _request = Request.Get(ReqNo);
                if (_request != null)
                {
                    if (bStatusChanged)
                    {
                        // The status date has a value here, because it was stamped above whenever
                        // bStatusChanged is true.
                        RequestStatusHistory _statusHistory = _request.CreateStatusHistory(EMPLOYEE.GetCurrentUserId(),
                            this.ReqDetStatusDate.Value, _request.ReqAssignedToID, false);
                        _statusHistory.ReqDetNo = ReqDetNo;
                        _statusHistory.ReqDetStatusNo = ReqDetStatusNo;
                        _statusHistory.ReqDetStatusReasonCode = ReqDetReasonCode;
                        _request.RecordStatusHistory(transaction, _statusHistory);
                    }
                    // Lets the request update its own status from its lines. The request is saved
                    // only when that changed something.
                    _request.CheckCloseStatus();
                    if (_request.IsDirty)
                    {
                        _request.Update(transaction);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the line by id, recalculates its received quantity, and saves it only if the
        /// total changed, which lets Update derive the new status. An unknown id throws
        /// ArgumentException with no message.
        /// </summary>
        internal static void CheckReceived(TransactionContext transaction, int ReqDetNo)
        {
            RequestDetail _requestdetail = RequestDetail.Get(ReqDetNo);
            if (_requestdetail != null)
            {
                _requestdetail.CheckReceived(transaction);
                if (_requestdetail.IsDirty)
                {
                    _requestdetail.Update(transaction);
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }
        /// <summary>
        /// Sets the received quantity to the sum of QUANTITY over the PO details for this line
        /// whose RECEIVED is not null. Assigning an equal total leaves the line clean.
        /// </summary>
        internal void CheckReceived(TransactionContext transaction)
        {
            this.ReqDetReceiveQty = PODETAIL.Sum<int>("QUANTITY", "REQDETNO={0} AND RECEIVED IS NOT NULL", ReqDetNo);
        }

        /// <summary>
        /// Removes every pending order for this line and queues an order-need recompute for each
        /// one's crib bin. It then saves the removals, sets the given status and saves the line in
        /// the same transaction, which runs Update's status history.
        /// </summary>
        internal void Unrelease(TransactionContext transaction, RequestDetail.Status newStatus)
        {
            WORMapperBusinessListBase<PendingOrder> _pendingOrders = PendingOrder.GetList("ReqDetNo={0}", string.Empty, ReqDetNo);
            while (_pendingOrders.Count > 0)
            {
                PendingOrder _pendingOrder = _pendingOrders[0];
                _pendingOrders.RemoveAt(0); //need to remove in case more records are added from within

                if (!string.IsNullOrEmpty(_pendingOrder.CribBin))
                {
                    // Only pending orders tied to a crib bin trigger the delayed order-need
                    // recompute.
                    STATION.DelayedUpdateBin(_pendingOrder.CribBin, DelayedUpdateFlags.ComputeOrderNeed);
                }
            }
            // Persists the removals in the caller's transaction before the line's status changes.
            _pendingOrders.Update(transaction);

            this.ReqDetStatusNo = (byte)newStatus;
            this.Update(transaction);
        }

        /// <summary>
        /// Sets Cancelled and saves. Update then stamps the status date and writes a status history
        /// entry, unless the line was already Cancelled and neither new nor changed in its reason
        /// code.
        /// </summary>
        internal void Cancel(TransactionContext transaction)
        {
            this.ReqDetStatusNo = (byte)RequestDetail.Status.Cancelled;
            this.Update(transaction);
        }
        #endregion

        #region Default Property Values
        /// <summary>
        /// Every property below follows one pattern. The setter returns early on an equal value,
        /// raises OnPropertyChanging with the old value and the field name, stores the value, then
        /// raises OnPropertyChanged. The field names passed here, such as "_reqDetStatusNo", are
        /// the same strings IsDirtyField is called with elsewhere.
        /// </summary>
        private int? _reqDetAltVendorNo;
        public int? ReqDetAltVendorNo
        {
            get { return _reqDetAltVendorNo; }
            set
            {
                if (_reqDetAltVendorNo != value)
                {
                    this.OnPropertyChanging("ReqDetAltVendorNo", _reqDetAltVendorNo, "_reqDetAltVendorNo");
                    _reqDetAltVendorNo = value;
                    this.OnPropertyChanged("ReqDetAltVendorNo");
                }
            }
        }

        private decimal? _reqDetCost;
        [DisplayColumn("Cost", 10)]
        public decimal? ReqDetCost
        {
            get { return _reqDetCost; }
            set
            {
                if (_reqDetCost != value)
                {
                    this.OnPropertyChanging("ReqDetCost", _reqDetCost, "_reqDetCost");
                    _reqDetCost = value;
                    this.OnPropertyChanged("ReqDetCost");
                }
            }
        }

        private string _reqDetComments;
        [DisplayColumn("Comments", 13)]
        public string ReqDetComments
        {
            get { return _reqDetComments; }
            set
            {
                if (_reqDetComments != value)
                {
                    this.OnPropertyChanging("ReqDetComments", _reqDetComments, "_reqDetComments");
                    _reqDetComments = value;
                    this.OnPropertyChanged("ReqDetComments");
                }
            }
        }

        private string _reqDetDescription1;
        [DisplayColumn("Description1", 5)]
        public string ReqDetDescription1
        {
            get { return _reqDetDescription1; }
            set
            {
                if (_reqDetDescription1 != value)
                {
                    this.OnPropertyChanging("ReqDetDescription1", _reqDetDescription1, "_reqDetDescription1");
                    _reqDetDescription1 = value;
                    this.OnPropertyChanged("ReqDetDescription1");
                }
            }
        }

        private string _reqDetDescription2;
        [DisplayColumn("Description2", 6)]
        public string ReqDetDescription2
        {
            get { return _reqDetDescription2; }
            set
            {
                if (_reqDetDescription2 != value)
                {
                    this.OnPropertyChanging("ReqDetDescription2", _reqDetDescription2, "_reqDetDescription2");
                    _reqDetDescription2 = value;
                    this.OnPropertyChanged("ReqDetDescription2");
                }
            }
        }

        private string _reqDetItemNumber;
        [DisplayColumn("Item Number", 4)]
        public string ReqDetItemNumber
        {
            get { return _reqDetItemNumber; }
            set
            {
                if (_reqDetItemNumber != value)
                {
                    this.OnPropertyChanging("ReqDetItemNumber", _reqDetItemNumber, "_reqDetItemNumber");
                    _reqDetItemNumber = value;
                    this.OnPropertyChanged("ReqDetItemNumber");
                    // Called only when the value really changed, and only through this setter. The
                    // IObjectHelper indexer sets the field directly, so loading a line does not
                    // pull item data.
                    OnItemNumberChanged();
                }
            }
        }

        private int? _reqDetOrderQty;
        public int? ReqDetOrderQty
        {
            get { return _reqDetOrderQty; }
            set
            {
                if (_reqDetOrderQty != value)
                {
                    this.OnPropertyChanging("ReqDetOrderQty", _reqDetOrderQty, "_reqDetOrderQty");
                    _reqDetOrderQty = value;
                    this.OnPropertyChanged("ReqDetOrderQty");
                }
            }
        }
        private string _reqDetOrderUOM;
        public string ReqDetOrderUOM
        {
            get { return _reqDetOrderUOM; }
            set
            {
                if (_reqDetOrderUOM != value)
                {
                    this.OnPropertyChanging("ReqDetOrderUOM", _reqDetOrderUOM, "_reqDetOrderUOM");
                    _reqDetOrderUOM = value;
                    this.OnPropertyChanged("ReqDetOrderUOM");
                }
            }
        }

        private DateTime? _reqDetPromiseDate;
        public DateTime? ReqDetPromiseDate
        {
            get { return _reqDetPromiseDate; }
            set
            {
                if (_reqDetPromiseDate != value)
                {
                    this.OnPropertyChanging("ReqDetPromiseDate", _reqDetPromiseDate, "_reqDetPromiseDate");
                    _reqDetPromiseDate = value;
                    // Milliseconds are dropped after the equality test and before PropertyChanged,
                    // so the stored value has whole seconds. The same holds for the other date
                    // setters.
                    Utilities.StripMilliseconds(ref _reqDetPromiseDate);
                    this.OnPropertyChanged("ReqDetPromiseDate");
                }
            }
        }

        private int? _reqDetQuantity;
        [DisplayColumn("Quantity", 1)]
        public int? ReqDetQuantity
        {
            get { return _reqDetQuantity; }
            set
            {
                if (_reqDetQuantity != value)
                {
                    this.OnPropertyChanging("ReqDetQuantity", _reqDetQuantity, "_reqDetQuantity");
                    _reqDetQuantity = value;
                    this.OnPropertyChanged("ReqDetQuantity");
                }
            }
        }

        private int? _reqDetReceiveQty;
        [DisplayColumn("Received Qty", 2)]
        public int? ReqDetReceiveQty
        {
            get { return _reqDetReceiveQty; }
            set
            {
                if (_reqDetReceiveQty != value)
                {
                    this.OnPropertyChanging("ReqDetReceiveQty", _reqDetReceiveQty, "_reqDetReceiveQty");
                    _reqDetReceiveQty = value;
                    this.OnPropertyChanged("ReqDetReceiveQty");
                }
            }
        }

        private DateTime? _reqDetRequiredDate;
        public DateTime? ReqDetRequiredDate
        {
            get { return _reqDetRequiredDate; }
            set
            {
                if (_reqDetRequiredDate != value)
                {
                    this.OnPropertyChanging("ReqDetRequiredDate", _reqDetRequiredDate, "_reqDetRequiredDate");
                    _reqDetRequiredDate = value;
                    Utilities.StripMilliseconds(ref _reqDetRequiredDate);
                    this.OnPropertyChanged("ReqDetRequiredDate");
                }
            }
        }

        /// <summary>
        /// Settable only within the assembly. OnNewParent and ISequence.Sequence assign it.
        /// </summary>
        private int? _reqDetSequence;
        [DisplayColumn("#", 0)]
        [ReadOnly(true)]
        public int? ReqDetSequence
        {
            get { return _reqDetSequence; }
            internal set
            {
                if (_reqDetSequence != value)
                {
                    this.OnPropertyChanging("ReqDetSequence", _reqDetSequence, "_reqDetSequence");
                    _reqDetSequence = value;
                    this.OnPropertyChanged("ReqDetSequence");
                }
            }
        }

        private DateTime? _reqDetStatusDate;
        [DisplayColumn("Status Date", 14)]
        public DateTime? ReqDetStatusDate
        {
            get { return _reqDetStatusDate; }
            set
            {
                if (_reqDetStatusDate != value)
                {
                    this.OnPropertyChanging("ReqDetStatusDate", _reqDetStatusDate, "_reqDetStatusDate");
                    _reqDetStatusDate = value;
                    Utilities.StripMilliseconds(ref _reqDetStatusDate);
                    this.OnPropertyChanged("ReqDetStatusDate");
                }
            }
        }

        private byte? _reqDetOrderType;
        public byte? ReqDetOrderType
        {
            get { return _reqDetOrderType; }
            set
            {
                if (_reqDetOrderType != value)
                {
                    this.OnPropertyChanging("ReqDetOrderType", _reqDetOrderType, "_reqDetOrderType");
                    _reqDetOrderType = value;
                    this.OnPropertyChanged("ReqDetOrderType");
                }
            }
        }

        private string _reqDetManufacturer;
        [DisplayColumn("Manufacturer", 11)]
        public string ReqDetManufacturer
        {
            get { return _reqDetManufacturer; }
            set
            {
                if (_reqDetManufacturer != value)
                {
                    this.OnPropertyChanging("ReqDetManufacturer", _reqDetManufacturer, "_reqDetManufacturer");
                    _reqDetManufacturer = value;
                    this.OnPropertyChanged("ReqDetManufacturer");
                }
            }
        }

        private string _reqDetMfrNumber;
        [DisplayColumn("Mfr #", 12)]
        public string ReqDetMfrNumber
        {
            get { return _reqDetMfrNumber; }
            set
            {
                if (_reqDetMfrNumber != value)
                {
                    this.OnPropertyChanging("ReqDetMfrNumber", _reqDetMfrNumber, "_reqDetMfrNumber");
                    _reqDetMfrNumber = value;
                    this.OnPropertyChanged("ReqDetMfrNumber");
                }
            }
        }

        private string _reqDetReasonCode;
        [DisplayColumn("Reason", 9)]
        public string ReqDetReasonCode
        {
            get { return _reqDetReasonCode; }
            set
            {
                if (_reqDetReasonCode != value)
                {
                    this.OnPropertyChanging("ReqDetReasonCode", _reqDetReasonCode, "_reqDetReasonCode");
                    _reqDetReasonCode = value;
                    this.OnPropertyChanged("ReqDetReasonCode");
                }
            }
        }

        /// <summary>
        /// Marked as primary key and identity for data binding by DataObjectField(true, true). It
        /// is set internally and read by GetPrimaryKeyValue and CompareTo.
        /// </summary>
        private int _reqDetNo;
        [DataObjectField(true, true)]
        [DisplayColumn("No.", -1)]
        [ReadOnly(true)]
        public int ReqDetNo
        {
            get { return _reqDetNo; }
            internal set
            {
                if (_reqDetNo != value)
                {
                    this.OnPropertyChanging("ReqDetNo", _reqDetNo, "_reqDetNo");
                    _reqDetNo = value;
                    this.OnPropertyChanged("ReqDetNo");
                }
            }
        }

        /// <summary>
        /// The parent request's key. RequestObject, CreatePendingOrder, Update and CanDeleteObject
        /// resolve the request from it.
        /// </summary>
        private int _reqNo;
        [DisplayColumn("Request #", -1)]
        [ReadOnly(true)]
        public int ReqNo
        {
            get { return _reqNo; }
            internal set
            {
                if (_reqNo != value)
                {
                    this.OnPropertyChanging("ReqNo", _reqNo, "_reqNo");
                    _reqNo = value;
                    this.OnPropertyChanged("ReqNo");
                }
            }
        }

        private string _reqDetUOM;
        [DisplayColumn("UOM", 3)]
        public string ReqDetUOM
        {
            get { return _reqDetUOM; }
            set
            {
                if (_reqDetUOM != value)
                {
                    this.OnPropertyChanging("ReqDetUOM", _reqDetUOM, "_reqDetUOM");
                    _reqDetUOM = value;
                    this.OnPropertyChanged("ReqDetUOM");
                }
            }
        }

        private string _reqDetVendorItemNumber;
        [DisplayColumn("Vendor Item #", -1)]
        public string ReqDetVendorItemNumber
        {
            get { return _reqDetVendorItemNumber; }
            set
            {
                if (_reqDetVendorItemNumber != value)
                {
                    this.OnPropertyChanging("ReqDetVendorItemNumber", _reqDetVendorItemNumber, "_reqDetVendorItemNumber");
                    _reqDetVendorItemNumber = value;
                    this.OnPropertyChanged("ReqDetVendorItemNumber");
                }
            }
        }

        private string _reqDetVendorNumber;
        [DisplayColumn("Vendor", -1)]
        public string ReqDetVendorNumber
        {
            get { return _reqDetVendorNumber; }
            set
            {
                if (_reqDetVendorNumber != value)
                {
                    this.OnPropertyChanging("ReqDetVendorNumber", _reqDetVendorNumber, "_reqDetVendorNumber");
                    _reqDetVendorNumber = value;
                    this.OnPropertyChanged("ReqDetVendorNumber");
                }
            }
        }

        /// <summary>
        /// Not nullable. The IObjectHelper setter casts to byte, so a null that arrives outside
        /// loading throws there.
        /// </summary>
        private byte _reqDetStatusNo;
        [DisplayColumn("Status", 8)]
        public byte ReqDetStatusNo
        {
            get { return _reqDetStatusNo; }
            set
            {
                if (_reqDetStatusNo != value)
                {
                    this.OnPropertyChanging("ReqDetStatusNo", _reqDetStatusNo, "_reqDetStatusNo");
                    _reqDetStatusNo = value;
                    this.OnPropertyChanged("ReqDetStatusNo");
                }
            }
        }

        /// <summary>
        /// Add and update audit fields; no method in this class assigns them.
        /// </summary>
        private DateTime? _requestdetailAdddate;
        public DateTime? RequestdetailAdddate
        {
            get { return _requestdetailAdddate; }
            set
            {
                if (_requestdetailAdddate != value)
                {
                    this.OnPropertyChanging("RequestdetailAdddate", _requestdetailAdddate, "_requestdetailAdddate");
                    _requestdetailAdddate = value;
                    Utilities.StripMilliseconds(ref _requestdetailAdddate);
                    this.OnPropertyChanged("RequestdetailAdddate");
                }
            }
        }

        private string _requestdetailAdduid;
        public string RequestdetailAdduid
        {
            get { return _requestdetailAdduid; }
            set
            {
                if (_requestdetailAdduid != value)
                {
                    this.OnPropertyChanging("RequestdetailAdduid", _requestdetailAdduid, "_requestdetailAdduid");
                    _requestdetailAdduid = value;
                    this.OnPropertyChanged("RequestdetailAdduid");
                }
            }
        }

        private DateTime? _requestdetailUpdatedate;
        public DateTime? RequestdetailUpdatedate
        {
            get { return _requestdetailUpdatedate; }
            set
            {
                if (_requestdetailUpdatedate != value)
                {
                    this.OnPropertyChanging("RequestdetailUpdatedate", _requestdetailUpdatedate, "_requestdetailUpdatedate");
                    _requestdetailUpdatedate = value;
                    Utilities.StripMilliseconds(ref _requestdetailUpdatedate);
                    this.OnPropertyChanged("RequestdetailUpdatedate");
                }
            }
        }

        private string _requestdetailUpdateuid;
        public string RequestdetailUpdateuid
        {
            get { return _requestdetailUpdateuid; }
            set
            {
                if (_requestdetailUpdateuid != value)
                {
                    this.OnPropertyChanging("RequestdetailUpdateuid", _requestdetailUpdateuid, "_requestdetailUpdateuid");
                    _requestdetailUpdateuid = value;
                    this.OnPropertyChanged("RequestdetailUpdateuid");
                }
            }
        }

        #endregion

        #region Object Finder Methods
        /// <summary>
        /// Reads and writes fields by private field name for the object mapper, bypassing the
        /// property setters: no change notifications, no OnItemNumberChanged and no millisecond
        /// stripping. Names that are not listed go to IObjectHelperUnknownGet and
        /// IObjectHelperUnknownSet.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_reqDetAltVendorNo":
                        return _reqDetAltVendorNo;
                    case "_reqDetCost":
                        return _reqDetCost;
                    case "_reqDetComments":
                        return _reqDetComments;
                    case "_reqDetDescription1":
                        return _reqDetDescription1;
                    case "_reqDetDescription2":
                        return _reqDetDescription2;
                    case "_reqDetItemNumber":
                        return _reqDetItemNumber;
                    case "_reqDetOrderQty":
                        return _reqDetOrderQty;
                    case "_reqDetOrderUOM":
                        return _reqDetOrderUOM;
                    case "_reqDetPromiseDate":
                        return _reqDetPromiseDate;
                    case "_reqDetQuantity":
                        return _reqDetQuantity;
                    case "_reqDetReceiveQty":
                        return _reqDetReceiveQty;
                    case "_reqDetRequiredDate":
                        return _reqDetRequiredDate;
                    case "_reqDetSequence":
                        return _reqDetSequence;
                    case "_reqDetStatusDate":
                        return _reqDetStatusDate;
                    case "_reqDetOrderType":
                        return _reqDetOrderType;
                    case "_reqDetManufacturer":
                        return _reqDetManufacturer;
                    case "_reqDetMfrNumber":
                        return _reqDetMfrNumber;
                    case "_reqDetReasonCode":
                        return _reqDetReasonCode;
                    case "_reqDetNo":
                        return _reqDetNo;
                    case "_reqNo":
                        return _reqNo;
                    case "_reqDetUOM":
                        return _reqDetUOM;
                    case "_reqDetVendorItemNumber":
                        return _reqDetVendorItemNumber;
                    case "_reqDetVendorNumber":
                        return _reqDetVendorNumber;
                    case "_reqDetStatusNo":
                        return _reqDetStatusNo;
                    case "_requestdetailAdddate":
                        return _requestdetailAdddate;
                    case "_requestdetailAdduid":
                        return _requestdetailAdduid;
                    case "_requestdetailUpdatedate":
                        return _requestdetailUpdatedate;
                    case "_requestdetailUpdateuid":
                        return _requestdetailUpdateuid;
                    default:
                        return this.IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // A null arriving while loading is ignored, and the field keeps its current value.
                // Outside loading, a null for the non-nullable _reqDetNo, _reqNo or
                // _reqDetStatusNo fails the unboxing cast with a NullReferenceException.
                if (value == null && this.IsLoading) return;
                switch (memberName)
                {
                    case "_reqDetAltVendorNo":
                        _reqDetAltVendorNo = (int?)value;
                        break;
                    case "_reqDetCost":
                        _reqDetCost = (decimal?)value;
                        break;
                    case "_reqDetComments":
                        _reqDetComments = (string)value;
                        break;
                    case "_reqDetDescription1":
                        _reqDetDescription1 = (string)value;
                        break;
                    case "_reqDetDescription2":
                        _reqDetDescription2 = (string)value;
                        break;
                    case "_reqDetItemNumber":
                        _reqDetItemNumber = (string)value;
                        break;
                    case "_reqDetOrderQty":
                        _reqDetOrderQty = (int?)value;
                        break;
                    case "_reqDetOrderUOM":
                        _reqDetOrderUOM = (string)value;
                        break;
                    case "_reqDetPromiseDate":
                        _reqDetPromiseDate = (DateTime?)value;
                        break;
                    case "_reqDetQuantity":
                        _reqDetQuantity = (int?)value;
                        break;
                    case "_reqDetReceiveQty":
                        _reqDetReceiveQty = (int?)value;
                        break;
                    case "_reqDetRequiredDate":
                        _reqDetRequiredDate = (DateTime?)value;
                        break;
                    case "_reqDetSequence":
                        _reqDetSequence = (int?)value;
                        break;
                    case "_reqDetStatusDate":
                        _reqDetStatusDate = (DateTime?)value;
                        break;
                    case "_reqDetOrderType":
                        _reqDetOrderType = (byte?)value;
                        break;
                    case "_reqDetManufacturer":
                        _reqDetManufacturer = (string)value;
                        break;
                    case "_reqDetMfrNumber":
                        _reqDetMfrNumber = (string)value;
                        break;
                    case "_reqDetReasonCode":
                        _reqDetReasonCode = (string)value;
                        break;
                    case "_reqDetNo":
                        _reqDetNo = (int)value;
                        break;
                    case "_reqNo":
                        _reqNo = (int)value;
                        break;
                    case "_reqDetUOM":
                        _reqDetUOM = (string)value;
                        break;
                    case "_reqDetVendorItemNumber":
                        _reqDetVendorItemNumber = (string)value;
                        break;
                    case "_reqDetVendorNumber":
                        _reqDetVendorNumber = (string)value;
                        break;
                    case "_reqDetStatusNo":
                        _reqDetStatusNo = (byte)value;
                        break;
                    case "_requestdetailAdddate":
                        _requestdetailAdddate = (DateTime?)value;
                        break;
                    case "_requestdetailAdduid":
                        _requestdetailAdduid = (string)value;
                        break;
                    case "_requestdetailUpdatedate":
                        _requestdetailUpdatedate = (DateTime?)value;
                        break;
                    case "_requestdetailUpdateuid":
                        _requestdetailUpdateuid = (string)value;
                        break;
                    default:
                        this.IObjectHelperUnknownSet(memberName, value);
                        break;
                }
            }
        }
        #endregion

        #region Data Integrity

        #region Public relations
		/// <summary>
		/// Related child lists fetched through GetRelatedChildList by their registered property.
		/// The remark list is the one SetChildForeignKey updates.
		/// </summary>
		[Browsable(false)]
		public WORMapperBusinessListBase<RequestRemarkHistory> RequestRemarkHistoryList
		{
			get { return GetRelatedChildList<RequestRemarkHistory>(RequestRemarkHistoryListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<RequestStatusHistory> RequestStatusHistoryList
		{
			get { return GetRelatedChildList<RequestStatusHistory>(RequestStatusHistoryListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
		{
			get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
		}

		[Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
		{
			get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
		}

        #endregion

        #region Internal Relations
        /// <summary>
        /// Orders by ReqDetNo only. Example: 5 against 9 gives -1, and equal numbers give 0. A null
        /// other throws NullReferenceException.
        /// </summary>
        public int CompareTo(RequestDetail other)
        {
            if (_reqDetNo == other._reqDetNo)
            {
                return 0;
            }
            else if (_reqDetNo > other._reqDetNo)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Registered descriptors for the four related lists. SetChildForeignKey checks the remark
        /// descriptor with FieldExists.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<RequestRemarkHistory>> RequestRemarkHistoryListProperty =
            RegisterProperty<WORMapperBusinessListBase<RequestRemarkHistory>>(new PropertyInfo<WORMapperBusinessListBase<RequestRemarkHistory>>("RequestRemarkHistoryList"));
        private static PropertyInfo<WORMapperBusinessListBase<RequestStatusHistory>> RequestStatusHistoryListProperty =
            RegisterProperty<WORMapperBusinessListBase<RequestStatusHistory>>(new PropertyInfo<WORMapperBusinessListBase<RequestStatusHistory>>("RequestStatusHistoryList"));
		private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty =
			RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
			RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        /// <summary>
        /// Registers the friendly-name handler and the tables that reference this line. Remark
        /// history, pending orders and status history are registered as Cascade, and PO details as
        /// NotAllowed. Linked files are registered by KeyName filtered on TableType 19, and audit
        /// history by KeyValue filtered on TableName 'REQUESTDETAIL' with Ignore.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            FriendlyPropertyNameLookup.RegisterNameHandler(typeof(RequestDetail), RequestDetail.GetFriendlyPropertyName);

			// Child properties
			IMPLEMENT_RELATEDTABLEEX("RequestRemarkHistory", "ReqDetNo", Csla.WORMapper.Util.IntegrityRule.Cascade);	// RequestRemarkHistory
			IMPLEMENT_RELATEDTABLEEX("PendingOrder", "ReqDetNo", Csla.WORMapper.Util.IntegrityRule.Cascade);	// PendingOrder
			IMPLEMENT_RELATEDTABLEEX("PODETAIL", "ReqDetNo", Csla.WORMapper.Util.IntegrityRule.NotAllowed);	// PODetail
			IMPLEMENT_RELATEDTABLEEX("RequestStatusHistory", "ReqDetNo", Csla.WORMapper.Util.IntegrityRule.Cascade);	// RequestStatusHistory
			IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=19",
				Csla.WORMapper.Util.IntegrityRule.Cascade | Csla.WORMapper.Util.IntegrityRule.NoCheck | Csla.WORMapper.Util.IntegrityRule.FilteredKey);	//RequestDetailFile
			IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='REQUESTDETAIL'", Csla.WORMapper.Util.IntegrityRule.Ignore | Csla.WORMapper.Util.IntegrityRule.StringKey);
        }

        /// <summary>
        /// Strips the ReqDet prefix from property names for display and reports success for every
        /// property of this type.
        /// </summary>
        private static bool GetFriendlyPropertyName(object target, string propertyName, out string friendlyName)
        {
            friendlyName = FriendlyPropertyNameLookup.StripPrefix("ReqDet", propertyName);
            return true;
        }

        #endregion
    }
}
