/*
 * Represents one row of the TRANSFERS table as a CSLA business object persisted through the Wilson
 * ORMapper; each column has a backing field behind a property that raises changing and changed
 * notifications keyed by the field's name. Related inventory, station and PO detail objects are
 * resolved on demand from the key fields through registered dependency properties, and the rules
 * and date helpers read them. DataPortal_Create sets the defaults for a new record, and OnSave
 * adjusts DateInitiated when the status changes. Validation keeps CribFrom and CribTo in step with
 * the bin codes and, when recovery billing is on, limits moves out of recovery-managed bins.
 * Static helpers count pending, overdue and per-bin transfers, and the IObjectHelper indexer lets
 * the mapper read and write the stored fields by their string names.
 */
using System;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.Validation;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	[Serializable()]
	[DataContract]
	[DataObject(true)]
	public partial class Transfers : PersistBase<Transfers>, IBatchId, IObjectHelper, IComparable<Transfers>
	{
		#region Inner Class
		/// <summary>
		/// Holds only an Open value, taken from the shared TransferStatusValues, so that imported
		/// transfers are compared against the same stored number as every other transfer.
		/// </summary>
		public static class ImportStatusChange
		{
			// The TransferStatus values an imported transfer is compared with.
			public enum ImportStatus
			{
				Open = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Open,
			}
		}

		/// <summary>
		/// Stored TransferStatus values under the names the handheld server uses: a transfer it
		/// has started (scanned, in process) is in transit.
		/// </summary>
		public enum TransferStatuses : byte
		{
			Open = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Open,
			/// <summary>
			/// InProcess takes the InTransit number, so it equals TransferStatusEnum.Scanned below;
			/// a stored status in transit matches both names.
			/// </summary>
			InProcess = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.InTransit,
			Complete = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Complete,
		}

		/// <summary>
		/// A second naming of the Open and InTransit status numbers, kept in step with
		/// TransferStatusValues so that casts between it and the byte TransferStatus field stay
		/// consistent.
		/// </summary>
		public enum TransferStatusEnum
		{
			Open = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Open,
			Scanned = global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.InTransit,
		}

		/// <summary>
		/// These numbers are what TransferType stores. Several names share a value: Standard equals
		/// Manual (1), KitAssembly and AssemblyQtyIn equal Assembly (3), and KitDisassembly and
		/// AssemblyQtyOut equal Disassembly (4). Because of this, converting a stored 3 back to
		/// text may give any one of those names, and a switch case on Assembly also catches the
		/// other two.
		/// </summary>
		public enum TransferTypes
		{
			TransferNotAllocated = 0,
			Manual =1,
			/// <summary>
			/// This is an alias, not a separate type; a transfer saved as Standard cannot be told
			/// apart from a Manual one.
			/// </summary>
			Standard = Manual,
			SatelliteStocking = 2,
			Assembly = 3,
			KitAssembly = Assembly,
			Disassembly = 4,
			KitDisassembly = Disassembly,
			AssemblyScrap = 5,
			AssemblyRework = 6,
			InterItem = 7,
			LocalSurplus = 8,
			LocalExcess = 9,
			ItemStockFromCrib = 10,
			CribStockFromCrib = 11,
			OffSiteSurplus = 12,
			TrackingTransfer = 13,
			GroupTransfer = 14,
			/// <summary>
			/// This duplicates Assembly; a new value added here must not reuse a number unless it
			/// is meant as an alias.
			/// </summary>
			AssemblyQtyIn = 3,
			AssemblyQtyOut = 4,
			// New values.
			REPLENISH = 15,
			SerialIdAssembly = 16,
			StockTransfer = 17,
			SerialIssue = 18,
			SerialReceipt = 19,
		}
		#endregion

		#region Business Object Fields and Properties

		[NonSerialized, NotUndoable] private INVENTRY _item;
		[NonSerialized, NotUndoable] private STATION _fromBinObject;
		[NonSerialized, NotUndoable] private STATION _ToBinObject;
		[NonSerialized, NotUndoable]	private PODETAIL _podetailObject;

		private int _counter;
		private DateTime? _dateOrdered;
		private string _timeOrdered;
		private string _itemNumber;
		private int? _quantity;
		private string _cribBinFrom;
		private string _cribBinTo;
		private string _why;
		private int? _transferType;
		private bool _onOrderSet;
		private string _orderingEmployee;
		private string _kitSerialId;
		private string _serialId;
		private int? _transferBatchId;
		private byte? _transferStatus;
		private int? _lotNo;
		private int? _siteTransferNo;
		private int? _cINo;
		private short? _fromSiteNo;
		private short? _toSiteNo;
		private short? _trackingCrib;
		private string _trackingCribBin;
		private short? _cribFrom;
		private short? _cribTo;
		private int? _pODetailID;
		private DateTime? _siteTransferSyncTime;
		private DateTime? _lastModifiedTime;
		private int? _syncGeneration;
		private int? _siteTransferBatchID;
		private int? _saveForceOrder;
		private int? _pendingOrderID;
		private string _originalItemNumber;
		private decimal? _unitCost;
		private byte? _usageType;
		private string _usageCribBin;
		private string _usageItemNumber;
		private DateTime? _dateInitiated;
		private string _description1;
		private string _description2;
		private int? _serialized;
		private short? _itemType;
		private bool _trackLotNumber;
		private int? _binQuantity;

		/// <summary>
		/// Each registration pairs a related object type with the type of the key used to find it.
		/// The matching property getter below passes in the current key field, so the lookup
		/// follows whatever that field holds at the time of the call.
		/// </summary>
		private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("InventoryItem"));
		private static DependencyPropertyInfo<STATION, string> FromBinObjectProperty = (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("FromStation"));
		private static DependencyPropertyInfo<STATION, string> ToBinObjectProperty = (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("ToStation"));
		private static DependencyPropertyInfo<PODETAIL, int?> PODETAILObjectProperty = (DependencyPropertyInfo<PODETAIL, int?>)RegisterProperty<PODETAIL>(new DependencyPropertyInfo<PODETAIL, int?>("PODetailObject"));
		
		#region State
		/// <summary>
		/// A null TransferType is read as 0, so a transfer with no type counts as
		/// TransferNotAllocated. For example, if TransferType is null,
		/// IsTransferType(TransferTypes.TransferNotAllocated) returns true.
		/// </summary>
		public bool IsTransferType(TransferTypes type)
		{
			return (int)type == TransferType.GetValueOrDefault(0);
		}

		public string TransferStatusDescription
		{
			// This looks the status up by its numeric value, so a null status reads key 0.
			get { return ValviVik.CribMaster.Data.NameValueLists.TransferStatusList.GetList().GetItemByKey((int)TransferStatus.GetValueOrDefault()).Value; }
		}
		#endregion
		
		// Dependency Properties		
		// This property gets Inventory object of item number
		[Browsable(false)]
		public INVENTRY InventoryItem
		{
			// Resolved from the raw _itemNumber field, so the result reflects the current
			// ItemNumber value, including one not yet saved.
			get { return GetDependencyProperty<INVENTRY, string>( INVENTRYObjectProperty, _itemNumber ); }
		}
		
		// This property gets Station object of CribBinFrom
		[Browsable(false)]
		public STATION FromStation
		{
			get { return GetDependencyProperty<STATION, string>( FromBinObjectProperty, _cribBinFrom); }
		}

		// This property gets Station object of CribBinTo
		[Browsable(false)]
		public STATION ToStation
		{
			get { return GetDependencyProperty<STATION, string>( ToBinObjectProperty, _cribBinTo); }
		}
		
		// This property gets Podetail object of PODetailID
		[Browsable(false)]
		public PODETAIL PODetailObject
		{
			// Keyed by the nullable PODetailID; ReceivedDate and ToInspectionDate reach this
			// through GetPODetail and give null when no PO detail is found.
			get { return GetDependencyProperty<PODETAIL, int?>( PODETAILObjectProperty, PODetailID); }
		}

		[Browsable(false)]
		protected override bool IsDirtyLookup
		{
			// Because && binds tighter than ||, this reads as (new and at least one of item or
			// source bin filled in) or item changed or source bin changed. For example, a new
			// record with only ItemNumber set returns true, while a new record with both values
			// empty returns false unless either field is marked dirty.
			get { return IsNew && !(string.IsNullOrEmpty(_itemNumber) && string.IsNullOrEmpty(_cribBinFrom)) || IsDirtyField("_itemNumber") || IsDirtyField("_cribBinFrom"); }
		}

		// populate item specific fields with current data
		internal void SetInventoryFields(INVENTRY i)
		{
			// Writes the backing fields directly, so no property-change notifications are raised.
			// Unlike LoadItemData, this leaves _trackLotNumber unchanged.
			_description1 = i.Description1;
			_description2 = i.Description2;
			_serialized = i.Serialized;
			_itemType = i.ItemType;
		}

		// based on DM call
		internal void SetInventoryFields(string description1, string description2, int? serialized, short? itemType)
		{
			// Takes the same four values as the INVENTRY overload but as separate arguments, so a
			// caller that already has them can fill them without an INVENTRY object.
			_description1 = description1;
			_description2 = description2;
			_serialized = serialized;
			_itemType = itemType;
		}

		
		
		
		[Obsolete("Please use PODetailObject property")]
		public PODETAIL GetPODetail()
		{
			return PODetailObject; 
		}

		/// <summary>
		/// JOIN: PODETAIL -- ON -- PODETAIL.PODetailID = TRANSFERS.PODetailID
		/// </summary>
		[Browsable(false)]
		public DateTime? ReceivedDate
		{
			get 
			{
				// Returns null when the transfer has no PO detail, either because PODetailID is
				// null or because no matching detail is found.
				var podetail = GetPODetail();
				if (podetail != null)
					return podetail.Received;
				return null;
			}
		}

		[Browsable(false)]
		public DateTime? ToInspectionDate
		{
			get
			{
				var podetail = GetPODetail();
				if (podetail != null)
					return podetail.ToInspectionDate;
				return null;
			}
		}

		#endregion

		#region "Validation Rules"

		#endregion
		
		#region "Factory Methods"
		#endregion

		#region "Data Access Portal"

		protected override void DataPortal_Create()
		{
			// Defaults for a new transfer: it has no allocated type, its status is Open, the order
			// time is now, the ordering employee is the current user, both sites are the current
			// site, the quantity is zero, and no order is set. The base create call comes after
			// these assignments.
			TransferType = (int)TransferTypes.TransferNotAllocated;
			TransferStatus = (byte)global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Open;
			DateOrdered = DateTimeHelper.CurrentTime;
			//fomat of "\{hh:mmtt\}" (== "03:14PM")
			TimeOrdered = DateOrdered.Value.ToString("hh:mmtt");				
			
			OrderingEmployee = EMPLOYEE.GetCurrentUserId();

			// This is a chained assignment: the current site number is cast to short once and
			// written to both ToSiteNo and FromSiteNo, so a new transfer starts as a move within
			// one site.
			FromSiteNo = ToSiteNo = (short)SiteProfile.GetCurrentSiteNo();
			Quantity = 0;
			OnOrderSet = false;

			base.DataPortal_Create();
        }

        protected override void OnSave(TransactionContext transaction)
		{
			base.OnSave(transaction);
			// This runs after base.OnSave. A transfer whose status was just changed to Delete and
			// has no DateInitiated gets stamped with the current time. Otherwise, a transfer that
			// is back at Open has its DateInitiated cleared. A transfer that is already in Delete
			// with an unchanged status keeps its stamp.
			if (TransferStatus == (byte)global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Delete && DateInitiated == null && IsDirtyField("_transferStatus"))
				DateInitiated = DateTimeHelper.Now;
			else if (DateInitiated != null && TransferStatus == (byte)global::ValviVik.CribMaster.Data.TransferStatus.TransferStatusValues.Open)
				DateInitiated = null;
		}

		#endregion

		#region "Auxiliary methods and functions"
		public void LoadItemData()
		{
			// Each InventoryItem read goes back through the dependency-property lookup for the
			// current _itemNumber. If no item is found, all five fields keep their previous
			// values, and because the fields are written directly no change notifications are
			// raised.
			if (InventoryItem != null)
			{
				_serialized = InventoryItem.Serialized;
				_description1 = InventoryItem.Description1;
				_description2 = InventoryItem.Description2;
				_itemType = InventoryItem.ItemType;
				_trackLotNumber = InventoryItem.TrackLotNumber;
			}
		}
        
        public string GetDefaultComment()
        {
            String _comment = String.Empty;
            // A null TransferType becomes 0 and falls to the default branch, which returns an
            // empty string. The Assembly and Disassembly cases also match their alias names, so
            // KitAssembly (3) gives "Assembly (Rebuild)".
            switch ((TransferTypes)(TransferType ?? 0))
            {
                case TransferTypes.Assembly:
                    _comment = "Assembly (Rebuild)";
                    break;
                case TransferTypes.Disassembly:
                    _comment = "Assembly (Transfer) Remove Quantity from Kit";
                    break;
                case TransferTypes.AssemblyRework:
                    _comment = "Assembly (Rework)";
                    break;
                case TransferTypes.AssemblyScrap:
                    _comment = "Assembly (Scrap)";
                    break;
                default:
                    break;
            }
            return _comment;
        }
		#endregion

		#region Statistics

		public static int CountPendingTransfers(bool allCribs)
		{
			// Passing true becomes crib 0, which PendingFilter reads as "no crib restriction";
			// passing false restricts the count to Crib.CurrentCribNo.
			return CountPendingTransfers(allCribs ? 0 : Crib.CurrentCribNo);
		}
		
		public static int CountPendingTransfers(int allCribs)
		{
			// The argument is a crib number despite its name, and 0 means all cribs. The count
			// uses whatever filter PendingFilter builds.
			return WORMapperBusinessBase<Transfers>.Count(PendingFilter(allCribs));
		}

		public static SQLFilterBuilder PendingFilter(bool allCribs)
		{
			return PendingFilter(allCribs ? 0 : Crib.CurrentCribNo);
		}

		public static SQLFilterBuilder PendingFilter(int nCrib)
		{
			// For nCrib 0 the filter stays empty, so every transfer matches. For any other crib,
			// the returned filter matches rows whose CRIBFROM or CRIBTO falls in the area crib
			// list that Crib.GetAreaCribListFilter builds for that crib.
			SQLFilterBuilder filter = new SQLFilterBuilder();
			if (nCrib != 0)
			{
				var cribFromList = Crib.GetAreaCribListFilter(nCrib, "CRIBFROM", false);
				var cribToList = Crib.GetAreaCribListFilter(nCrib, "CRIBTO", false);
				// Not Persisted
				filter.Append('(');
				filter.Append(cribFromList);
				filter.Append(") OR (");
				filter.Append(cribToList);
				filter.Append(')');
				// Persisted
				filter = string.Format("({0}) OR ({1})", cribFromList, cribToList);				
			}

			return filter;
		}
		
		public static int CountOverdueTransfers(bool allCribs)
		{
			return CountOverdueTransfers(allCribs ? 0 : Crib.CurrentCribNo);
		}

		public static int CountOverdueTransfers(int nCrib)
		{
			// Uses today's date as the cut-off, so only transfers ordered before today count as
			// overdue.
			return CountOverdueTransfers(DateTimeHelper.CurrentDate, nCrib);
		}
		
		public static int CountOverdueTransfers(DateTime refDate, int nCrib)
		{
			// Adds a DATEORDERED bound to the pending filter through a parameter rather than
			// literal text. For example, with refDate on the 10th, a pending transfer ordered on
			// the 9th is counted and one ordered on the 10th is not.
			SQLFilterBuilder filter = PendingFilter(nCrib);
			filter.AppendWhereSQL("AND", "DATEORDERED < {0}",refDate);
			return WORMapperBusinessBase<Transfers>.Count(filter.GetFilterString(), filter.Parameters);
		}
		
		// get count and total quantity of transfers pending for bin
		public static int CountTransfersToCribBin(string CribBin, out int nTotalQuantity)
		{
			int nCount = 0;
			nTotalQuantity = 0;
			// A null bin becomes an empty string, and each single quote is doubled so that a bin
			// code such as A'1 is written as A''1 inside the SQL string literal.
			DataTable myData = SQLCommand<DataTable, SQLCommandDataTable>.Execute(string.Format("SELECT COUNT(*), SUM(QUANTITY) FROM TRANSFERS WHERE CRIBBINTO = '{0}'", (CribBin ?? string.Empty).Replace("'", "''")));
			// COUNT(*) returns a row even when no transfer matches, so this check mainly guards
			// against a DBNull in the count column.
			if (myData.Rows.Count > 0 && !DBNull.Value.Equals(myData.Rows[0][0]))
			{
				nCount = Convert.ToInt32(myData.Rows[0][0]);
				// SUM is NULL when no rows match, which is reported as a total of 0. For example,
				// two transfers into the bin with quantities 3 and 5 give a return value of 2 and
				// nTotalQuantity 8.
				nTotalQuantity = myData.Rows[0][1] == DBNull.Value ? 0 : Convert.ToInt32(myData.Rows[0][1]);
			}
			return nCount;
		}

        #endregion
        #region Interface IBatchId
        public int? BatchId
        {
            get
            {
                // The IBatchId value maps onto TransferBatchId, so setting it goes through that
                // setter and raises its change notifications.
                return TransferBatchId;
            }
            set
            {
                TransferBatchId = value;
            }
        }
        #endregion
        #region Rules
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Both sync rules run as validation but always return true; they exist to copy the
            // crib number of each bin into CribFrom or CribTo.
            ValidationRules.AddRule<Transfers>(SyncCribBinFromWithCribFrom, "CribBinFrom");
            ValidationRules.AddRule<Transfers>(SyncCribBinToWithCribTo, "CribBinTo");
            ValidationRules.AddRule<Transfers>(CheckRecoveryManagementRestrictions, "CribBinFrom");
            // The true argument makes the dependency two-way in CSLA, so changing either bin
            // re-runs the rules of the other. This keeps the recovery check, which reads both
            // bins, up to date.
            this.ValidationRules.AddDependentProperty("CribBinFrom", "CribBinTo", true);
            // Changing Quantity re-runs the CribBinFrom rules, because
            // CheckRecoveryManagementRestrictions compares Quantity with the owned quantity at the
            // source bin.
            this.ValidationRules.AddDependentProperty("Quantity", "CribBinFrom");
        }


        protected override bool OnCheckForeignKey(ReferentialIntegrityRule rule, object key)
        {
            // The check passes without consulting the base only when all of these hold: the rule
            // is for CribBinFrom, the record already exists, the source bin is unchanged, and the
            // key names a tracking bin. Any other case uses the base check.
            if (rule.ForeignColumnName.Equals("CribBinFrom") && !IsNew && !IsDirtyField("_cribBinFrom") && STATION.IsTrackingBin(key.ToString()))
            {
                return true; // switching over to a tracking bin does not change the 'CribFrom' control used for autoprefixing
            }
            return base.OnCheckForeignKey(rule, key);
        }

        protected static bool SyncCribBinToWithCribTo(Transfers target, RuleArgs e)
        {
            bool isValid = true;
            // An empty or null bin leaves CribTo at its previous value rather than clearing it.
            if (!String.IsNullOrEmpty(target.CribBinTo))
                target.CribTo = (short)STATION.CribOf(target.CribBinTo);
            return isValid;
        }


        protected static bool SyncCribBinFromWithCribFrom(Transfers target, RuleArgs e)
        {
            bool isValid = true;
            // As with CribTo, an empty source bin leaves CribFrom as it was.
            if (!String.IsNullOrEmpty(target.CribBinFrom))
                target.CribFrom = (short)STATION.CribOf(target.CribBinFrom);
            return isValid;
        }

        internal static bool CheckRecoveryManagementRestrictions(Transfers target, RuleArgs e)
        {
            bool isValid = true;
            // The checks apply only when the EnableRecoveryBilling option is on (off by default),
            // a source bin is set, its station is found, and that station is recovery managed. In
            // any other case the rule passes.
            if (GlobalSettingsCache.Get("Options", "EnableRecoveryBilling", false) && !String.IsNullOrEmpty(target.CribBinFrom) && target.FromStation != null && target.FromStation.IsRecoveryManaged)
            {
                if (target.ToStation == null)
                {
                    e.Description = $"Valid destination bin required when transferring from recovery managed bin {target.CribBinFrom}";
                    isValid = false;
                }
                else if(target.FromStation.OwnedQuantity > 0)
                {
                    // When the source bin owns stock, that stock may only go to an ordinary bin,
                    // one that is neither consignment nor recovery managed.
                    if (target.ToStation.IsConsignment || target.ToStation.IsRecoveryManaged)
                    {
                        e.Description = $"Cannot transfer non-consigned inventory from '{target.CribBinFrom}' to '{target.CribBinTo}'";
                        isValid = false;
                    }
                    else if (target.Quantity > target.FromStation.OwnedQuantity)
                    {
                        // For example, an owned quantity of 10 with Quantity 12 fails with
                        // "...exceed available non-consigned quantity 10". A null Quantity fails
                        // the comparison and passes this check.
                        e.Description = $"Quantity must not exceed available non-consigned quantity {target.FromStation.OwnedQuantity}";
                        isValid = false;
                    }
                }
                else if(!target.ToStation.IsConsignment || (target.ToStation.IsRecoveryManaged && target.ToStation.OwnedQuantity > 0))
                {
                    // This branch is reached when the source bin owns nothing (OwnedQuantity of 0
                    // or less). The stock may then go only to a consignment bin, and not to a
                    // recovery-managed bin that owns stock. For example, a consignment destination
                    // that is not recovery managed passes.
                    e.Description = $"Cannot transfer consigned inventory from '{target.CribBinFrom}' to '{target.CribBinTo}'";
                    isValid = false;
                }
            }

            return isValid;
        }
        #endregion

		#region Data Fields

		/// <summary>
		/// Data Field with Map to TRANSFERS.COUNTER
		/// </summary>
		[DataObjectField(true, true)]
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("ID", 25)]
		public int Counter
		{
			get { return _counter; }
			internal set
			{
				// Every data property follows this pattern: compare with the current value, call
				// OnPropertyChanging with the old value and the backing field's name, assign, then
				// call OnPropertyChanged. The field-name strings must match those used by
				// IsDirtyField, GetPrimaryKeyMember and the IObjectHelper cases.
				if (_counter != value)
				{
					OnPropertyChanging("Counter", _counter, "_counter");
					_counter = value;
					OnPropertyChanged("Counter");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.DATEORDERED
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Date Ordered", 12)]
		public DateTime? DateOrdered
		{
			get { return _dateOrdered; }
			internal set
			{
				if(_dateOrdered != value)
				{
					OnPropertyChanging("DateOrdered", _dateOrdered, "_dateOrdered");
					_dateOrdered = value;
					// Utilities.StripMilliseconds runs after the inequality check on the raw
					// value, so the change test and the stored value can differ.
					// SiteTransferSyncTime, LastModifiedTime and DateInitiated follow the same
					// order.
					Utilities.StripMilliseconds(ref _dateOrdered);
					OnPropertyChanged("DateOrdered");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.TIMEORDERED
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public string TimeOrdered
		{
			get { return _timeOrdered; }
			internal set
			{
				if (_timeOrdered != value)
				{
					OnPropertyChanging("TimeOrdered", _timeOrdered, "_timeOrdered");
					_timeOrdered = value;
					OnPropertyChanged("TimeOrdered");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.ITEMNUMBER
		/// </summary>
		[DataMember]
		[DisplayColumn("Item", 6)]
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
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.QUANTITY
		/// </summary>
		[DataMember]
		[DisplayColumn("Qty", 2)]
		public int? Quantity
		{
			get { return _quantity; }
			set
			{
				if (_quantity != value)
				{
					OnPropertyChanging("Quantity", _quantity, "_quantity");
					_quantity = value;
					OnPropertyChanged("Quantity");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.CRIBBINFROM
		/// </summary>
		[DataMember]
		[DisplayColumn("Bin From", 0)]
		public string CribBinFrom
		{
			get { return _cribBinFrom; }
			set
			{
				if (_cribBinFrom != value)
				{
					OnPropertyChanging("CribBinFrom", _cribBinFrom, "_cribBinFrom");
					_cribBinFrom = value;
					OnPropertyChanged("CribBinFrom");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.CRIBBINTO
		/// </summary>
		[DataMember]
		[DisplayColumn("Bin To", 3)]
		public string CribBinTo
		{
			get { return _cribBinTo; }
			set
			{
				if (_cribBinTo != value)
				{
					OnPropertyChanging("CribBinTo", _cribBinTo, "_cribBinTo");
					_cribBinTo = value;
					OnPropertyChanged("CribBinTo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.WHY
		/// </summary>
		[DataMember]
		[DisplayColumn("Comment", 9)]
		public string Why
		{
			get { return _why; }
			set
			{
				if (_why != value)
				{
					OnPropertyChanging("Why", _why, "_why");
					_why = value;
					OnPropertyChanged("Why");
				}
			}
		}
		/// <summary>
		/// Data Field with Map to TRANSFERS.TRANSFERTYPE
		/// </summary>
		[DataMember]
		public int? TransferType
		{
			get { return _transferType; }
			set
			{
				if (_transferType != value)
				{
					OnPropertyChanging("TransferType", _transferType, "_transferType");
					_transferType = value;
					OnPropertyChanged("TransferType");
				}
			}
		}

		/// <summary>
		/// Data Field with Map to TRANSFERS.ONORDERSET
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public bool OnOrderSet
		{
			get { return _onOrderSet; }
			internal set
			{
				if (_onOrderSet != value)
				{
					OnPropertyChanging("OnOrderSet", _onOrderSet, "_onOrderSet");
					_onOrderSet = value;
					OnPropertyChanged("OnOrderSet");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.ORDERINGEMPLOYEE
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Employee", 11)]
		public string OrderingEmployee
		{
			get { return _orderingEmployee; }
			internal set
			{
				if (_orderingEmployee != value)
				{
					OnPropertyChanging("OrderingEmployee", _orderingEmployee, "_orderingEmployee");
					_orderingEmployee = value;
					OnPropertyChanged("OrderingEmployee");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.KITSERIALID
		/// </summary>
		[DataMember]
		[DisplayColumn("Kit SerialID", 10)]
		public string KitSerialId
		{
			get { return _kitSerialId; }
			set
			{
				if (_kitSerialId != value)
				{
					OnPropertyChanging("KitSerialId", _kitSerialId, "_kitSerialId");
					_kitSerialId = value;
					OnPropertyChanged("KitSerialId");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.SERIALID
		/// </summary>
		[DataMember]
		[DisplayColumn("Serial Id", 14)]
		public string SerialId
		{
			get { return _serialId; }
			set
			{
				if (_serialId != value)
				{
					OnPropertyChanging("SerialId", _serialId, "_serialId");
					_serialId = value;
					OnPropertyChanged("SerialId");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.TRANSFERBATCHID
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Group#", 15)]
		public int? TransferBatchId
		{
			get { return _transferBatchId; }
			internal set
			{
				if (_transferBatchId != value)
				{
					OnPropertyChanging("TransferBatchId", _transferBatchId, "_transferBatchId");
					_transferBatchId = value;
					OnPropertyChanged("TransferBatchId");
				}
			}
		}
		/// <summary>
		/// Data Field with Map to TRANSFERS.TRANSFERSTATUS
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Status", 1)]
		public byte? TransferStatus
		{
			get { return _transferStatus; }
			internal set
			{
				if ((int?)_transferStatus != (int?)value)
				{
					OnPropertyChanging("TransferStatus", _transferStatus, "_transferStatus");
					_transferStatus = value;
					OnPropertyChanged("TransferStatus");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.LOTNO
		/// </summary>
		[DataMember]
		public int? LotNo
		{
			get { return _lotNo; }
			set
			{
				if (_lotNo != value)
				{
					OnPropertyChanging("LotNo", _lotNo, "_lotNo");
					_lotNo = value;
					OnPropertyChanged("LotNo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.SITETRANSFERNO
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Site Tfr No.", 26)]
		public int? SiteTransferNo
		{
			get { return _siteTransferNo; }
			internal set
			{
				if (_siteTransferNo != value)
				{
					OnPropertyChanging("SiteTransferNo", _siteTransferNo, "_siteTransferNo");
					_siteTransferNo = value;
					OnPropertyChanged("SiteTransferNo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.CINO
		/// </summary>
		[DataMember]
		public int? CINo
		{
			get { return _cINo; }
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
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.FROMSITENO
		/// </summary>
		[DataMember]
		[DisplayColumn("From Site", 23)]
		public short? FromSiteNo
		{
			get { return _fromSiteNo; }
			set
			{
				if ((int?)_fromSiteNo != (int?)value)
				{
					OnPropertyChanging("FromSiteNo", _fromSiteNo, "_fromSiteNo");
					_fromSiteNo = value;
					OnPropertyChanged("FromSiteNo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.TOSITENO
		/// </summary>
		[DataMember]
		[DisplayColumn("To Site", 24)]
		public short? ToSiteNo
		{
			get { return _toSiteNo; }
			set
			{
				if ((int?)_toSiteNo != (int?)value)
				{
					OnPropertyChanging("ToSiteNo", _toSiteNo, "_toSiteNo");
					_toSiteNo = value;
					OnPropertyChanged("ToSiteNo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.TRACKINGCRIB
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public short? TrackingCrib
		{
			get { return _trackingCrib; }
			internal set
			{
				if ((int?)_trackingCrib != (int?)value)
				{
					OnPropertyChanging("TrackingCrib", _trackingCrib, "_trackingCrib");
					_trackingCrib = value;
					OnPropertyChanged("TrackingCrib");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.TRACKINGCRIBBIN
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Track", 17)]
		public string TrackingCribBin
		{
			get { return _trackingCribBin; }
			internal set
			{
				if (_trackingCribBin != value)
				{
					OnPropertyChanging("TrackingCribBin", _trackingCribBin, "_trackingCribBin");
					_trackingCribBin = value;
					OnPropertyChanged("TrackingCribBin");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.CRIBFROM
		/// </summary>
		[DataMember]
		[DisplayColumn("Crib From", 22)]
		public short? CribFrom
		{
			get { return _cribFrom; }
			set
			{
				if ((int?)_cribFrom != (int?)value)
				{
					OnPropertyChanging("CribFrom", _cribFrom, "_cribFrom");
					_cribFrom = value;
					OnPropertyChanged("CribFrom");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.CRIBTO
		/// </summary>
		[DataMember]
		[DisplayColumn("Crib To", 21)]
		public short? CribTo
		{
			get { return _cribTo; }
			set
			{
				if ((int?)_cribTo != (int?)value)
				{
					OnPropertyChanging("CribTo", _cribTo, "_cribTo");
					_cribTo = value;
					OnPropertyChanged("CribTo");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.PODETAILID
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public int? PODetailID
		{
			get { return _pODetailID; }
			internal set
			{
				if (_pODetailID != value)
				{
					OnPropertyChanging("PODetailID", _pODetailID, "_pODetailID");
					_pODetailID = value;
					OnPropertyChanged("PODetailID");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.SITETRANSFERSYNCTIME
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public DateTime? SiteTransferSyncTime
		{
			get { return _siteTransferSyncTime; }
			internal set
			{
				if(_siteTransferSyncTime != value)
				{
					OnPropertyChanging("SiteTransferSyncTime", _siteTransferSyncTime, "_siteTransferSyncTime");
					_siteTransferSyncTime = value;
					Utilities.StripMilliseconds(ref _siteTransferSyncTime);
					OnPropertyChanged("SiteTransferSyncTime");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.LASTMODIFIEDTIME
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public DateTime? LastModifiedTime
		{
			get { return _lastModifiedTime; }
			internal set
			{
				if(_lastModifiedTime != value)
				{
					OnPropertyChanging("LastModifiedTime", _lastModifiedTime, "_lastModifiedTime");
					_lastModifiedTime = value;
					Utilities.StripMilliseconds(ref _lastModifiedTime);
					OnPropertyChanged("LastModifiedTime");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.SYNCGENERATION
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public int? SyncGeneration
		{
			get { return _syncGeneration; }
			internal set
			{
				if (_syncGeneration != value)
				{
					OnPropertyChanging("SyncGeneration", _syncGeneration, "_syncGeneration");
					_syncGeneration = value;
					OnPropertyChanged("SyncGeneration");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.SITETRANSFERBATCHID
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Site Group#", 27)]
		public int? SiteTransferBatchID
		{
			get { return _siteTransferBatchID; }
			internal set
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
		/// Data Field with Map to TRANSFERS.SAVEFORCEORDER
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Save Force Order", 20)]
		public int? SaveForceOrder
		{
			get { return _saveForceOrder; }
			internal set
			{
				if (_saveForceOrder != value)
				{
					OnPropertyChanging("SaveForceOrder", _saveForceOrder, "_saveForceOrder");
					_saveForceOrder = value;
					OnPropertyChanged("SaveForceOrder");
				}
			}
		}
		
		/// <summary>
		/// Data Field with Map to TRANSFERS.PENDINGORDERID
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
		public int? PendingOrderID
		{
			get { return _pendingOrderID; }
			internal set
			{
				if (_pendingOrderID != value)
				{
					OnPropertyChanging("PendingOrderID", _pendingOrderID, "_pendingOrderID");
					_pendingOrderID = value;
					OnPropertyChanged("PendingOrderID");
				}
			}
		}

		/// <summary>
		/// Data Field with Map to TRANSFERS.ORIGINALITEMNUMBER
		/// </summary>
		[ReadOnly(true)]
		[DataMember]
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

		/// <summary>
		/// Data Field with Map to TRANSFERS.UNITCOST
		/// </summary>
		[DataMember]
		public decimal? UnitCost
		{
			get { return _unitCost; }
			set
			{
				if (_unitCost != value)
				{
					OnPropertyChanging("UnitCost", _unitCost, "_unitCost");
					_unitCost = value;
					OnPropertyChanged("UnitCost");
				}
			}
		}

		/// <summary>
		/// Data Field with Map to TRANSFERS.USAGETYPE
		/// </summary>
		[DataMember]
		public byte? UsageType
		{
			get { return _usageType; }
			set
			{
				if ((int?)_usageType != (int?)value)
				{
					OnPropertyChanging("UsageType", _usageType, "_usageType");
					_usageType = value;
					OnPropertyChanged("UsageType");
				}
			}
		}

		/// <summary>
		/// Data Field with Map to TRANSFERS.USAGECRIBBIN
		/// </summary>
		[DataMember]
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

		/// <summary>
		/// Data Field with Map to TRANSFERS.USAGEITEMNUMBER
		/// </summary>
		[DataMember]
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
		/// Data Field with Map to TRANSFERS.DATEINITIATED
		/// </summary>
		[DisplayColumn("Date Initiated", 13)]
		// config: strip msec
		public DateTime? DateInitiated
		{
			get { return _dateInitiated; }
			set
			{
				// OnSave sets and clears this value based on TransferStatus, so a value assigned
				// here can be overwritten when the record is saved.
				if (_dateInitiated != value)
				{
					OnPropertyChanging("DateInitiated", _dateInitiated, "_dateInitiated");
					_dateInitiated = value;
					Utilities.StripMilliseconds(ref _dateInitiated);
					OnPropertyChanged("DateInitiated");
				}
			}
		}

		/// <summary>
		/// This property and the read-only ones after it have no setter. They are filled by
		/// SetInventoryFields, LoadItemData or the mapper indexer.
		/// </summary>
		[DisplayColumn("Description", 7)]
		public string Description1
		{
			get { return _description1; }
		}
		
		public string Description2
		{
			get { return _description2; }
		}
		
		[DisplayColumn("Serialized", -1)]
		public int? Serialized
		{
			get { return _serialized; }
		}
		
		[DisplayColumn("Item Type", 8)]
		public short? ItemType
		{
			get { return _itemType; }
		}
		
		public bool TrackLotNumber
		{
			get { return _trackLotNumber; }
		}
		
		/// <summary>
		/// BinQuantity is written only through the IObjectHelper indexer; nothing else in this
		/// class sets it.
		/// </summary>
		[DisplayColumn("Qty Available", 4)]
		public int? BinQuantity
		{
			get { return _binQuantity; }
		}

		#endregion
		
		#region Constructors
		
		protected Transfers(){}
		
		/// <summary>
		/// startTracking is passed unchanged to PersistBase; the protected parameterless
		/// constructor leaves that choice to the base default.
		/// </summary>
		public Transfers(bool startTracking): base(startTracking){}
		
		#endregion
		#region Public Methods

		public override object GetPrimaryKeyValue()
		{
			// Returns the boxed _counter, which the mapper treats as the key; GetPrimaryKeyMember
			// must name that same field.
			return _counter;
		}
		protected override string GetPrimaryKeyMember()
		{
			return "_counter";
		}

		#endregion

		#region IObjectHelper
		object IObjectHelper.this[string memberName]
		{
			get
			{
				// Each case returns the backing field boxed. Nullable fields that hold no value
				// come back as null, not as a boxed empty nullable.
				switch (memberName)
				{
					case "_counter":
						return _counter;
					case "_dateOrdered":
						return _dateOrdered;
					case "_timeOrdered":
						return _timeOrdered;
					case "_itemNumber":
						return _itemNumber;
					case "_quantity":
						return _quantity;
					case "_cribBinFrom":
						return _cribBinFrom;
					case "_cribBinTo":
						return _cribBinTo;
					case "_why":
						return _why;
					case "_transferType":
						return _transferType;
					case "_onOrderSet":
						return _onOrderSet;
					case "_orderingEmployee":
						return _orderingEmployee;
					case "_kitSerialId":
						return _kitSerialId;
					case "_serialId":
						return _serialId;
					case "_transferBatchId":
						return _transferBatchId;
					case "_transferStatus":
						return _transferStatus;
					case "_lotNo":
						return _lotNo;
					case "_siteTransferNo":
						return _siteTransferNo;
					case "_cINo":
						return _cINo;
					case "_fromSiteNo":
						return _fromSiteNo;
					case "_toSiteNo":
						return _toSiteNo;
					case "_trackingCrib":
						return _trackingCrib;
					case "_trackingCribBin":
						return _trackingCribBin;
					case "_cribFrom":
						return _cribFrom;
					case "_cribTo":
						return _cribTo;
					case "_pODetailID":
						return _pODetailID;
					case "_siteTransferSyncTime":
						return _siteTransferSyncTime;
					case "_lastModifiedTime":
						return _lastModifiedTime;
					case "_syncGeneration":
						return _syncGeneration;
					case "_siteTransferBatchID":
						return _siteTransferBatchID;
					case "_saveForceOrder":
						return _saveForceOrder;
					case "_pendingOrderID":
						return _pendingOrderID;
					case "_originalItemNumber":
						return _originalItemNumber;
					case "_unitCost":
						return _unitCost;
					case "_usageType":
						return _usageType;
					case "_usageCribBin":
						return _usageCribBin;
					case "_usageItemNumber":
						return _usageItemNumber;
					case "_dateInitiated":
						return _dateInitiated;
					case "_description1":
						return _description1;
					case "_description2":
						return _description2;
					case "_serialized":
						return _serialized;
					case "_itemType":
						return _itemType;
					case "_trackLotNumber":
						return _trackLotNumber;
					case "_binQuantity":
						return _binQuantity;
				}

				// An unknown member name ends in a general Exception carrying the name, rather
				// than a null result.
				throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}",memberName));
			}
			set
			{
				// While loading, a null value is skipped, so the field keeps its current value
				// (for a new object, its default). Outside loading, a null sent to _counter,
				// _onOrderSet or _trackLotNumber fails to unbox and throws.
				if (value == null && IsLoading)
					return;

				switch (memberName)
				{
					case "_counter":
						// These casts are unboxing conversions, so the boxed value must be exactly
						// the field's type. For example, a boxed long for _counter, or a boxed
						// short for the int? _quantity, throws InvalidCastException.
						_counter = (int)value;
						break;
					case "_dateOrdered":
						_dateOrdered = (DateTime?)value;
						break;
					case "_timeOrdered":
						_timeOrdered = (string)value;
						break;
					case "_itemNumber":
						_itemNumber = (string)value;
						break;
					case "_quantity":
						_quantity = (int?)value;
						break;
					case "_cribBinFrom":
						_cribBinFrom = (string)value;
						break;
					case "_cribBinTo":
						_cribBinTo = (string)value;
						break;
					case "_why":
						_why = (string)value;
						break;
					case "_transferType":
						_transferType = (int?)value;
						break;
					case "_onOrderSet":
						_onOrderSet = (bool)value;
						break;
					case "_orderingEmployee":
						_orderingEmployee = (string)value;
						break;
					case "_kitSerialId":
						_kitSerialId = (string)value;
						break;
					case "_serialId":
						_serialId = (string)value;
						break;
					case "_transferBatchId":
						_transferBatchId = (int?)value;
						break;
					case "_transferStatus":
						_transferStatus = (byte?)value;
						break;
					case "_lotNo":
						_lotNo = (int?)value;
						break;
					case "_siteTransferNo":
						_siteTransferNo = (int?)value;
						break;
					case "_cINo":
						_cINo = (int?)value;
						break;
					case "_fromSiteNo":
						_fromSiteNo = (short?)value;
						break;
					case "_toSiteNo":
						_toSiteNo = (short?)value;
						break;
					case "_trackingCrib":
						_trackingCrib = (short?)value;
						break;
					case "_trackingCribBin":
						_trackingCribBin = (string)value;
						break;
					case "_cribFrom":
						_cribFrom = (short?)value;
						break;
					case "_cribTo":
						_cribTo = (short?)value;
						break;
					case "_pODetailID":
						_pODetailID = (int?)value;
						break;
					case "_siteTransferSyncTime":
						_siteTransferSyncTime = (DateTime?)value;
						break;
					case "_lastModifiedTime":
						_lastModifiedTime = (DateTime?)value;
						break;
					case "_syncGeneration":
						_syncGeneration = (int?)value;
						break;
					case "_siteTransferBatchID":
						_siteTransferBatchID = (int?)value;
						break;
					case "_saveForceOrder":
						_saveForceOrder = (int?)value;
						break;
					case "_pendingOrderID":
						_pendingOrderID = (int?)value;
						break;
					case "_originalItemNumber":
						_originalItemNumber = (string)value;
						break;
					case "_unitCost":
						_unitCost = (decimal?)value;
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
					case "_dateInitiated":
						_dateInitiated = (DateTime?)value;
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
					case "_trackLotNumber":
						_trackLotNumber = (bool)value;
						break;
					case "_binQuantity":
						_binQuantity = (int?)value;
						break;
					default:
						// This matches the getter's error, so a field added to the class but left
						// out of either switch is reported by name the first time the mapper
						// touches it.
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}
		#endregion


		public int CompareTo(Transfers other)
		{
			// Orders transfers by Counter alone. For example, 5 against 9 gives -1 and equal
			// counters give 0. Passing a null other throws.
			return _counter == other._counter ? 0 : _counter > other._counter ? 1 : -1;
		}
    }
}
