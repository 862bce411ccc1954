/*
 * Defines the bin business object, which ties an item to a crib location and holds its stock
 * quantities, ordering settings and copied item lookup fields. Creation sets stocking defaults.
 * GenerateKey then fills in the crib and builds a bin key from the crib's next sequence value,
 * retrying until it does not clash with siblings in a parent list. Save flags delayed
 * recalculations when run on the client. OnSave advances the crib's sequence for new non-temporary
 * bins, and OnSaved applies any pending bin quantity change or else queues the flagged delayed
 * update. Key renames rewrite related transaction and serial rows with direct SQL.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Properties;
using System.Runtime.Serialization;
using System.Data;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// This is a generated <see cref="STATION"/> business object.
	/// </summary>
	[Serializable]
	[Permission(PermissionType.Add, "Crib/Bin:Add Crib/Bin")]
	[Permission(PermissionType.Read, "Crib/Bin:View Crib/Bin")]
	[Permission(PermissionType.Remove, "Crib/Bin:Delete Crib/Bin")]
	[Permission(PermissionType.Write, "Crib/Bin:Edit Crib/Bin")]
	[DataObject]
	[DisplayName("Bin")]
	[DataContract]
	public partial class STATION : PersistBase<STATION>, ISupportCustomFields, ICribContext, IPrimaryDescription
		, IObjectSetKey, IAcceptRfidAssignment, ICheckDeleteConstraint, IActiveRecord, ISiteIDContext, ILinkedFiles
	{
		#region Business Methods

		/// <summary>
		/// Accumulated flags for recalculations to queue after a save; CheckForceRecalc sets them,
		/// and OnSaved consumes them and resets them to None.
		/// </summary>
		private DelayedUpdateFlags _ForceRecalc;

		/// <summary>
		/// Copied from the item's TrackLotNumber by UpdateItemLookupFields and set to false when no
		/// item is found.
		/// </summary>
		private bool _isTrackLotNumber;

		/// <summary>
		/// SQL filter fragment that keeps rows whose BinType is null or any value other than 1.
		/// </summary>
		public const string FilterExcludeTempBins = " (BinType IS NULL OR BinType <> 1) ";

		/// <summary>
		/// Not serialized and kept out of undo snapshots, so it does not travel with a serialized
		/// copy of the bin.
		/// </summary>
		[NonSerialized, NotUndoable]
		private AltVendor _primaryVendor;

		#region BinQuantityChanger

		private bool _computeOrderNeedFlag = false;
		private int _precalcedReservationAddQty;
		private int _precalcedReservationMinnQty = 0;
		private int _minOrderQuantity;
		private int? _quantityCalcedForOrderCheck;
		private double? _computedAverageMonthlyUsage;

		private static QuantityChangeFactory _QuantityChangeFactory;
		#endregion

		#region Fields

		/// <summary>
		/// Combined crib and bin key; GenerateKey sets it together with _bin, and RenameReferences
		/// rewrites TRANS and ITEMSERIAL rows that point at it.
		/// </summary>
		private string _cribBin;
		private short _crib;
		private string _bin;
		private string _item;
		private int? _binQuantity;
		private int? _quantity;
		private int? _onOrder;
		private string _comments;
		private bool _stopOrdering;
		private int? _orderNowQuantity;
		private int? _forceOrder;
		private int? _orderPoint;
		private int? _overrideOrderPoint;
		private int? _maximum;
		private int? _orderQuantity;
		private int? _overrideOrderQuantity;
		private int? _avgLeadTime;
		private int? _overrideAvgLeadTime;
		private int? _maxLeadTime;
		private int? _overrideMaxLeadTime;
		private int? _monthlyUsage;
		private int? _overrideMonthlyUsage;
		private int? _safetyStock;
		private int? _overrideSafetyStock;
		private int? _usageThisMonth;
		private int? _binCapacity;
		private int? _minOrder;
		private string _stockFromCribBin;
		private DateTime? _dateLastCount;
		private DateTime? _dateLastIssue;
		private DateTime? _dateLastReceipt;
		private int? _countType;
		private int? _pendingRework;
		private int? _overrideDefaultQty;
		private int? _consignment;
		private decimal? _overrideIssuePrice;
		private short? _priceType;
		private decimal? _totalValue;
		private decimal? _totalPrice;
		private bool? _stationAutoPurchase;
		private int? _criticalPoint;
		private bool? _isSurplus;
		private int? _excessFloor;
		private int? _overrideExcessFloor;
		private int? _excessQuantity;
		private byte? _binType;
		private short? _stationCheckOutTimeLimit;
		private DateTime? _stationAdddate;
		private string _stationAdduid;
		private DateTime? _stationUpdatedate;
		private string _stationUpdateuid;
		private short? _storageSpace;
		private int? _cribSpaceId;
		/// <summary>
		/// Set by InitPrimarySecondaryBin to the primary bin's CribBin when this bin is secondary,
		/// otherwise null.
		/// </summary>
		private string _primaryCribBin;
		private bool? _autoDelete;
		private byte? _fIFOTrackingOption;
		private int? _ovrAltVendorNo;
		private int? _transfersIn;
		private int? _transfersOut;
		private int? _reservationAddQty;
		private int? _reservationMinQty;
		private bool? _stopIssue;
		private int? _ovrCycleCountClassNo;
		private DateTime? _dateLastRecalculated;
		private int? _stationLotNo;
		private decimal? _unitWeight;
		private int? _consignedQuantity;
		private decimal? _consignedPrice;
		private int? _burnQuantity;
		private byte? _consignmentOption;
		private decimal? _avgBinQuantity;
		private int? _delayedIssueInterval;
		private int? _approximateQuantity;
		private int? _sensorCapacity;
		private int? _ovrFillThreshold;
		/// <summary>
		/// These lookup fields are copied from the item by UpdateItemLookupFields rather than
		/// edited directly; they are blanked or nulled when no item is found.
		/// </summary>
		private string _description1;
		private string _description2;
		private string _mfrNumber;
		private int? _serialized;
		private string _manufacturer;
		private int? _defaultQty;
		private string _reworkedItemNumber;
		private short? _itemType;
		private string _itemClass;
		private string _invComments;
		private bool? _inactiveItem;
		private string _issueUnitOfMeasure;
		private int? _cINo;
		private string _cINumber;

		#endregion

		/// <summary>
		/// A null date is ignored, so a missing value never clears the stored last-issue date.
		/// </summary>
		public void UpdateDateLastIssue(DateTime? date)
		{
			if (date != null)
				UpdateDateLastIssue(date.Value);
		}

		public void UpdateDateLastIssue(DateTime date)
		{
			// The stored date is kept when the new one is not later, unless the stored date lies
			// more than a day past the current date. For example, with a stored date ten days
			// ahead of today, a new date of today still overwrites it.
			if (DateLastIssue != null && date <= DateLastIssue &&
				DateLastIssue.Value <= DateTimeHelper.CurrentDate.AddDays(1))
				return;

			DateLastIssue = date;
		}

		#region Factory Methods

		/// <summary>
		/// Factory method. Creates a new <see cref="STATION"/> object.
		/// </summary>
		/// <returns>A reference to the created <see cref="STATION"/> object.</returns>
		public static STATION Create(KeyGenerateType keyType)
		{
			// Goes through the data portal, so DataPortal_Create below applies the defaults; the
			// key type controls how the key is generated.
			STATION obj = DataPortal.Create<STATION>(new CreateCriteria(keyType));
			return obj;
		}

		public static STATION Create(int nCrib)
		{
			// Crib must be set before GenerateKey runs, because a zero crib would be replaced by
			// the current crib and the bin key is built from that crib's next sequence bin.
			STATION item = STATION.Create(KeyGenerateType.Key);
			item.Crib = (short)nCrib;

			item.GenerateKey(); 
			return item;
		}

		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();

			// Defaults for a new bin: normal type, ordering and issuing enabled, zero quantities,
			// and 1 for monthly usage, order point, order quantity and safety stock.
			this.BinType = (byte)BinTypes.Normal;
			this.StopOrdering = false;
			this.StopIssue = false;
			this.BinQuantity = 0;
			this.ForceOrder = 0;
			this.MonthlyUsage = 1;
			this.OnOrder = 0;
			this.OrderNowQuantity = 0;
			this.OrderPoint = 1;
			this.OrderQuantity = 1;
			this.PendingRework = 0;
			this.Quantity = 0;
			this.SafetyStock = 1;
			this.StopOrdering = false;
			this.UsageThisMonth = 0;
		}

		/// <summary>
		/// Factory method. Creates a new <see cref="STATION"/> object, based on given parameters.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>A reference to the created <see cref="STATION"/> object.</returns>
		public static STATION CreateFromItem(INVENTRY item)
		{
			STATION station = STATION.Create();
			
			station.Item = item.ItemNumber;
			station.InventoryItem = item;
			// MarkClean makes the bin start unmodified, so assigning the item here does not by
			// itself mark it as needing a save.
			station.MarkClean();

			return station;
		}

		public STATION CreateReworkBin()
		{
			// This throws when no item is set and otherwise throws unless ItemType is 1; when
			// neither throws, null is returned.
			if (String.IsNullOrEmpty(this.Item))
			{
				throw new Exception(Resource.IDS_BINISNOTASSOCIATEDWITHANITEM);
			}

			if ((this.ItemType == 1) == false)
			{
				throw new Exception(Resource.IDS_BINISNOTASSOCIATEDWITHANITEM);
			}
			
			return null;
		}
		#endregion // Factory Methods

		/// <summary>Whether we should bother allowing a save of the cribBin (logical key)</summary>
		private bool PrecheckNewCribBin(string cribBin)
		{
			// Rejects a candidate key that already exists in a parent bin list, so unsaved
			// siblings with the same key count as collisions.
			if (Parent is WORMapperBusinessListBase<STATION> &&
				 ((WORMapperBusinessListBase<STATION>)Parent).ContainsKey(cribBin))
				return false;

			return true;
		}

		protected override bool GenerateKey()
		{
			// A zero crib falls back to the current crib number.
			if (Crib == 0) Crib = (short) Data.Crib.CurrentCribNo;

			// A key is generated only for a bin with no bin name whose crib can be resolved;
			// otherwise the existing key stays.
			if (string.IsNullOrEmpty(Bin) && CribObject != null )
			{
				var nextSeqBin = CribObject.NextSeqBin;
				string curCribBin = GetCribBin(Crib, nextSeqBin);

				var helper = new KeyGeneratorHelper
				{
					PrecheckKey = PrecheckNewCribBin
				};

				// The retry count is at least one more than the parent list's size, so with 5
				// siblings at least 6 incremented candidates are tried.
				var listParent = Parent as IList;
				if(listParent != null)
					helper.CollisionRetryAttempts = Math.Max(helper.CollisionRetryAttempts, listParent.Count + 1);

				// CollisionIncrementKey changes curCribBin by ref until the precheck accepts it;
				// when it returns false, CribBin and Bin stay unchanged.
				if (helper.CollisionIncrementKey<STATION>(ref curCribBin))
				{
					//must use the ref value not the original set value!
					CribBin = curCribBin;
					Bin = BinOf(curCribBin);
				}

				CacheValue("_cribBin", string.Empty);
			}

			return true;
		}

		///   Called when this object is set as a child of another parent
		///   business object. Note: If this object is a child or contained within a collection, then this method is called
		///   prior to inserting this object into the collection.
		public override void OnNewParent(IParent parent)
		{
			base.OnNewParent(parent);
			// Only new bins are initialized. A CribSpace base object sets the bin up itself and no
			// key is generated here; otherwise a bin without a name gets a generated key.
			if (this.IsNew)
			{
				if (GetBaseObject() is CribSpace)
				{
					((CribSpace)GetBaseObject()).InitializeNewBin(this);
					return;
				}
				else if (string.IsNullOrEmpty(Bin))
					GenerateKey();
			}
		}

		public override void SetChildForeignKey(ISimpleTransaction child)
		{
			base.SetChildForeignKey(child);

			// Serial children take this bin's item number so they match the bin.
			if (child is ItemSerial)
			{
				((ItemSerial)child).ItemNumber = this.Item;
			}
		}


		public override STATION Save()
		{
			// Flags must be set before base.Save, because OnSaved, reached during the save, reads
			// and clears them.
			CheckForceRecalc();
			return base.Save();
		}

		  
		internal void CheckForceRecalc()
		{
			// Only dirty bins saved from client-side logic flag recalculations, and only when the
			// client APPID does not end with CMServer; new bins also get a lead-time rebuild.
			if (IsDirty && Csla.ApplicationContext.LogicalExecutionLocation ==
			Csla.ApplicationContext.LogicalExecutionLocations.Client)
			{
				object appID = Csla.ApplicationContext.ClientContext["APPID"];
				if (appID == null || !appID.ToString().EndsWith("CMServer"))
				{
					_ForceRecalc |= DelayedUpdateFlags.ComputeOrderNeed |
						DelayedUpdateFlags.ResetPlantQuantity |
						DelayedUpdateFlags.UpdateNewStockOf;

					if (IsNew)
					{
						_ForceRecalc |= DelayedUpdateFlags.RebuildLeadTime;
					}
				}
			}
		}

		protected override void OnSave(TransactionContext transaction)
		{
			base.OnSave(transaction);

			if (IsNew)
			{
				// For new non-temporary bins, the crib's next sequence bin advances from this
				// bin's name. A value longer than the crib's NextSeqBin column is stored as null
				// instead, and the crib is updated in the same transaction.
				if (BinType != (byte)BinTypes.Temporary)
				{
					var val = KeyGenerator.GenerateNextKeyValue(Bin);

					if (String.IsNullOrEmpty(val) || val.Length <= Csla.WORMapper.DatabaseHelper.GetColumnSize(typeof(Data.Crib), "NextSeqBin"))
						CribObject.NextSeqBin = val;
					else
						CribObject.NextSeqBin = null;

					CribObject.Update(transaction);
				}
			}

			// When the bin quantity field changed or a quantity change is pending, the loaded
			// transaction list is set to null.
			if (IsDirtyField("_binQuantity") || BinQuantityChanger != null)
			{
				LoadProperty(TransactionListProperty, null);
			}
		}

		public override bool IsDirty
		{
			get
			{
				// A pending bin quantity change counts as unsaved work even when no field changed,
				// so the bin still takes part in a save.
				return base.IsDirty || BinQuantityChanger != null;
			}
		}

		[Browsable(false)]
		protected override bool IsDirtyLookup
		{
			get
			{
				// Item lookups are needed when a new bin has an item or when the item field
				// changed.
				return (IsNew && !String.IsNullOrEmpty(_item)) ||
					IsDirtyField("_item");
			}
		}

		/// <summary>
		/// Gets the foreign keys.
		/// </summary>
		/// <returns>ForeignKeyReferenceList which contains objectType and key details</returns>
		public override ForeignKeyReferenceList GetReferenceList()
		{
			ForeignKeyReferenceList list = base.GetReferenceList();
			return list;
		}

		protected override void OnSaved(TransactionContext transaction)
		{
			// Information-level broken rules are cleared once the save has gone through.
			if (this.BrokenRulesCollection.Count > 0)
			{
				BrokenRulesAnalyzer.ClearBrokenRules(BrokenRulesCollection, Csla.Validation.RuleSeverity.Information);
			}

			// The pending change is written in the same transaction and cleared before Refresh; in
			// this branch the flagged delayed update is not queued, although the flags are still
			// reset below.
			if (BinQuantityChanger != null)
			{
				((ISimpleTransaction)BinQuantityChanger).Update(transaction);
				BinQuantityChanger = null;

				// optimization to avoid an onsave/onsaved recursion 
				Refresh(this);
			}
			else
			//delayed updates need to be here after the bin update, or there could be recursion when changing the stock from crib bin
			if (_ForceRecalc != DelayedUpdateFlags.None)
			{
				DelayedUpdateBin(_ForceRecalc);
			}

			// The flags are reset on every saved pass, whether or not they were queued.
			_ForceRecalc = DelayedUpdateFlags.None;
		}

		protected override void OnChildChanged(object source, PropertyChangedEventArgs propertyArgs, ListChangedEventArgs listArgs)
		{
			base.OnChildChanged(source, propertyArgs, listArgs);
			// Changes raised by a quantity-change child rerun the BinQuantityChanger rules.
			if (source is IBinQuantityChange)
			{
				ValidationRules.CheckRules("BinQuantityChanger");
			}
		}

		/// <summary>
		/// This method should be overrided if the natural key is updatable and required to be updated in the WORMapperList
		/// </summary>
		public override void RenameReferences(TransactionContext transaction, object previousKeyValue)
		{
			// keyValue holds the new key taken from the current object; previousKeyValue is an
			// object array whose second element is the old CribBin.
			Wilson.ORMapper.Internals.EntityKey keyValue
				= new Wilson.ORMapper.Internals.EntityKey(transaction.ObjectSpace.Context, this, true);

			//need the CribBin value from the orig value assignment
			object originalCribBin = ((object[])previousKeyValue)[1];

			// TRANS rules on CribBin are rewritten only by a direct UPDATE. ItemSerial rules on
			// CribBin get an UPDATE followed by the generic rename. Every other rule uses the
			// generic rename alone.
			foreach (ReferentialIntegrityRule keyRules in base.ReferentialIntegrityRules)
			{
				//transactions require manual FK renaming.
				if (keyRules.ForeignType == typeof(TRANS) &&
						keyRules.FirstForeignColumnName.Equals("CribBin", StringComparison.OrdinalIgnoreCase))
				{
					SQLFilterBuilder filter = keyRules.GetWhereClause(previousKeyValue, transaction.ObjectSpace, false);
					int maxStationLen = Csla.WORMapper.DatabaseHelper.GetColumnSize(typeof(TRANS), "Station");

					SQLFilterBuilder sqlBuilder = new SQLFilterBuilder();

					// STATION gets the crib number padded to two digits when the TRANS Station
					// column is at least as wide as the crib number's digits, else NULL; for crib
					// 7 and a column size of 2 it becomes 07.
					if (maxStationLen >= Crib.ToString().Length)
						sqlBuilder.AppendFormat(
							"UPDATE TRANS SET CRIB={0}, STATION = {1}, bin={2}, CribBin={3} WHERE ",
							Crib, Crib.ToString("D2"), Bin, CribBin);
					else
						sqlBuilder.AppendFormat(
							"UPDATE TRANS SET CRIB={0}, STATION = NULL, bin={1}, CribBin={2} WHERE ",
							Crib, Bin, CribBin);

					sqlBuilder.Append(filter);

					transaction.ExecuteCommand(sqlBuilder.GetFilterString(), sqlBuilder.Parameters);
				}
				else
				{
					if (keyRules.ForeignType == typeof(ItemSerial) &&
							keyRules.FirstForeignColumnName.Equals("CribBin", StringComparison.OrdinalIgnoreCase))
					{
						SQLFilterBuilder filter = keyRules.GetWhereClause(previousKeyValue, transaction.ObjectSpace, false);
						SQLFilterBuilder sqlBuilder = new SQLFilterBuilder();
						// Serial rows are matched on HomeCrib equal to the old CribBin value as
						// well as on the rule's filter.
						sqlBuilder.AppendFormat(
								"UPDATE ITEMSERIAL SET HOMECRIB={0}, CribBin={1} WHERE HomeCrib={2} AND ",
								Crib, CribBin, originalCribBin);
						sqlBuilder.Append(filter);
						transaction.ExecuteCommand(sqlBuilder.GetFilterString(), sqlBuilder.Parameters);
					}

					keyRules.RenameReferences(previousKeyValue, keyValue.Value, transaction);
				}
			}
		}

		/// <summary>
		/// The static form queues the delayed update by CribBin with zero as the second argument;
		/// the instance form passes this bin's current CribBin.
		/// </summary>
		public static void DelayedUpdateBin(string CribBin, DelayedUpdateFlags flags)
		{
			MarkProcessingNeededFunctions.DelayedUpdateBin(CribBin, 0, flags);
		}
		public void DelayedUpdateBin(DelayedUpdateFlags flags)
		{
			DelayedUpdateBin(CribBin, flags);
		}


		#region PendingPriceChange methods

		/// <summary>
		/// Used by core user interface to present the pending price changes in the 'price changes' side compartment info cluster
		/// </summary>
		/// <returns></returns>
		public PendingPrice GetFirstPendingPriceChange()
		{
			// The pending price list's own order decides which entry is first or last; both
			// methods return null when the list is empty.
			var list = PendingPriceList;
			if (list.Count > 0)
				return list[0];

			return null;
		}

		public PendingPrice GetLastPendingPriceChange()
		{
			var list = PendingPriceList;
			if (list.Count > 0)
				return list[list.Count - 1];

			return null;
		}

		#endregion


		/// <summary>The class of the bin's item.</summary>
		[Browsable(false)]
		public string ItemClass
		{
			get { INVENTRY item = InventoryItem; return item == null ? null : item.ItemClass; }
		}

		/// <summary>The base cost of the bin's item (0 with no item).</summary>
		[Browsable(false)]
		public decimal BaseCost
		{
			get { INVENTRY item = InventoryItem; return item == null ? 0m : item.BaseCost; }
		}

		[Browsable(false)]
		public INVENTRY InventoryItem
		{
			get
			{
				// Inside a list whose base object is an item, that item is returned directly;
				// otherwise the item is looked up by _item.
				if (Parent is System.Collections.IList)
				{
					var item = GetBaseObject() as INVENTRY;
					if (item != null)
						return item;
				}

				return GetDependencyProperty(INVENTRYObjectProperty, _item);
			}
			set
			{
				// An item whose number differs from _item is rejected, while null passes the
				// check; SetDependencyProperty writes back into _item through the out argument.
				if (value != null && String.Compare(value.ItemNumber, _item) != 0)
					throw new ArgumentException(Resource.IDS_ITEMOBJECTVALUEMUSTMATCHCURRENTBIN);

				SetDependencyProperty(INVENTRYObjectProperty, value, out _item);
			}
		}

		//helper for getting quantitymgmt package for item/crib
		public bool ItemIsType(ValviVik.CribMaster.Data.ItemTypes type)
		{
			// A loaded item's own type check comes first. With only an item number, the cached
			// ItemType is compared, with null read as 0. With no item number, the result is false.
			if (InventoryItem != null)
				return InventoryItem.IsItemType(type);

			if (!String.IsNullOrEmpty(Item))
				return (ItemType ?? 0) == (short)type;

			return false;
		}

		private void OnItemNumberChanged()
		{
			//using the InventoryItem member here ensure access to the metadata even in the case the object is not loaded
			UpdateItemLookupFields();
			
			// Primary or secondary assignment runs only when the crib resolves, and its failure
			// message is discarded here.
			if (CribObject != null)
			{
				string message;
				InitPrimarySecondaryBin(CribObject, this, out message);
			}
			
			SetDefaultVendor();
		}

		private void UpdateItemLookupFields()
		{
			INVENTRY item;
			if ((item = InventoryItem) != null)
			{
				_description1 = item.Description1;
				_description2 = item.Description2;
				_mfrNumber = item.MfrNumber;
				_serialized = item.Serialized;
				_defaultQty = item.DefaultQty;
				_reworkedItemNumber = item.ReworkedItemNumber;
				_itemType = item.ItemType;
				_invComments = item.Comments;
				_inactiveItem = item.InactiveItem;
				_issueUnitOfMeasure = item.IssueUnitOfMeasure;
				_isTrackLotNumber = item.TrackLotNumber;
			}
			else
			{
				_description1 = string.Empty;
				_description2 = string.Empty;
				_mfrNumber = string.Empty;
				_serialized = null;
				_defaultQty = null;
				_reworkedItemNumber = string.Empty;
				_itemType = null;
				_invComments = null;
				_inactiveItem = null;
				_issueUnitOfMeasure = string.Empty;
				_isTrackLotNumber = false;
			}

			// Raised once after all lookup fields change, since they are written directly to
			// fields instead of through property setters.
			OnUnknownPropertyChanged();
		}

		#region CountItem

		public bool IsEmpty(bool bResetQuantity)
		{
			// Passing true also flags a plant quantity reset as a side effect, before the test
			// runs.
			if (bResetQuantity)
				MarkResetPlantQuantity();
			
			// A bin is empty only when both BinQuantity and Quantity are 0 or null; for example,
			// BinQuantity 0 with Quantity 3 is not empty.
			if (BinQuantity.GetValueOrDefault(0) == 0)
				return Quantity.GetValueOrDefault(0) == 0;

			return false;
		}
		#endregion

		#region ItemStockFromCribBin support
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsStockFromCribBinAllowed
		{
			get
			{
				return IsBinType(STATION.BinTypes.Normal) ||
					IsBinType(STATION.BinTypes.Primary);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsReturnable
		{
			get
			{
				return !ItemIsType(ItemTypes.Expendable);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsReworkable
		{
			get
			{
				return ItemIsType(ItemTypes.Reworkable);
			}
		}


		#endregion

		[Browsable(true)]
		public bool IsSerialized
		{
			// A null serialized value counts as 0.
			get { return _serialized.GetValueOrDefault(0) == (int) ItemIsSerializedOption.Serialized; }
		}

		/// <summary>The common item number of the bin's item (the number it goes by between sites).</summary>
		public int? CINo
		{
			get { return InventoryItem == null ? null : InventoryItem.CINo; }
		}

		public bool IsTrackLotNumber
		{
			get { return _isTrackLotNumber; }
		}

		public int EffectiveDefaultQty
		{
			get
			{
				// The override wins when nonzero, then the item's DefaultQty when nonzero, else 1;
				// for example, override 0 and default 12 give 12. The result is never 0, which
				// PackageQuantity depends on as its divisor.
				int intItemDefaultQty = 1;
				if (OverrideDefaultQty != null && OverrideDefaultQty != 0)
				{
					intItemDefaultQty = OverrideDefaultQty.Value;
				}
				else
				{
					intItemDefaultQty = (DefaultQty != null && DefaultQty != 0) ? DefaultQty.Value : 1;

				}

				return intItemDefaultQty;

			}
		}

		public int EffectiveOrderPoint
		{
			get
			{
				// The override comes first, then the calculated order point, then 0.
				return OverrideOrderPoint ?? OrderPoint ?? 0;
			}
		}

		#region ConsignedItemTransactionData

		public SQLFilterBuilder GetStockFromCribBinListFilter()
		{
			SQLFilterBuilder binFilter = new SQLFilterBuilder();

			// Matches other bins stocking the same item, excluding this bin by its CribBin.
			binFilter.AppendFormat("ITEM={0} AND CRIBBIN<>{1}", _item, _cribBin);

			return binFilter;
		}

		public static IList<STATION> GetStockFromCribBinList(SQLFilterBuilder filter)
		{
			return STATION.GetReadOnlyList(filter.GetFilterString(), "CRIBBIN", filter.Parameters);
		}

		[Browsable(false)]
		public IList<STATION> AvailableStockFromCribBinList
		{
			get
			{
				return GetStockFromCribBinList(GetStockFromCribBinListFilter());
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsSpaceTrackingCrib
		{
			get
			{
				// A crib that cannot be resolved counts as space tracking; otherwise any nonzero
				// TrackSpaceOption does.
				if (CribObject == null || CribObject.TrackSpaceOption.GetValueOrDefault(0) != 0)
					return true;
				else
					return false;
			}
		}

		#endregion

		[Browsable(false)]
		public StationHistory StationHistory
		{
			get
			{
				object oldCribBin;
				string theCribBin;
				// For a saved bin whose key changed, history is looked up under the original
				// CribBin instead of the new one.
				if (!IsNew && IsDirtyField("_cribBin", out oldCribBin))
				{
					theCribBin = oldCribBin.ToString();
				}
				else
				{
					theCribBin = CribBin;
				}
				StationHistory history = GetDependencyProperty(StationHistoryObjectProperty, theCribBin);

				// When no history is found, a child is created, parented to this bin, keyed
				// through SetChildForeignKey and attached, so later reads return the same object.
				if(history == null)
				{
					history = StationHistory.CreateChild();
					((IEditableBusinessObject)history).SetParent(this);
					SetChildForeignKey(history);
					SetDependencyProperty(StationHistoryObjectProperty, history, out theCribBin);
				}
				
				return history;
			}
		}

		[Browsable(false)]
		public bool IsConsignment
		{
			get
			{
				if (Consignment.GetValueOrDefault(0) != 0)
					return true;
				return false;

			}
		}

		[Browsable(false)]
		public bool IsRecoveryManaged
		{
			get
			{
				if (ConsignmentOption.GetValueOrDefault((byte)ConsignmentOptions.None) != (byte)ConsignmentOptions.None)
					return true;
				return false;
			}
		}

		public int? OwnedQuantity
		{
			get
			{
				// A null Quantity gives null, which fails the greater-than-zero test and returns
				// 0. For example, Quantity 10 with ConsignedQuantity 4 gives 6, and with
				// ConsignedQuantity 12 gives 0.
				int? ownedQty = Quantity - (ConsignedQuantity ?? 0);
				if (ownedQty > 0)
					return ownedQty;
				return 0;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public decimal? OwnedPrice
		{
			get 
			{
				return IssuePrice;
			}

		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int MaxMonths
		{
			get
			{
				// Purchasing setting MaxMonthsSupply, with 12 passed as the default.
				return GlobalSettingsCache.Get("Purchasing", "MaxMonthsSupply", 12);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int MaxOrder
		{
			get
			{
				// Override monthly usage times MaxMonths; otherwise the computed average usage
				// times MaxMonths, truncated. For example, 12 months and an average of 2.5 give
				// 30.
				if (OverrideMonthlyUsage != null)
				{
					return MaxMonths * OverrideMonthlyUsage.Value;
				}
				else
				{
					return (int)(MaxMonths * ComputeAverageMonthlyUsage());
				}
			}
		}

		#region packageQuantity
		public int PackageQuantity
		{
			get
			{
				// Integer division by EffectiveDefaultQty, with a null bin quantity read as 0; 25
				// with a default of 12 gives 2.
				return (BinQuantity ?? 0) / EffectiveDefaultQty;
			}
		}
		#endregion

		public bool ItemInactive
		{
			get 
			{
				if (InventoryItem != null)
					return InventoryItem.InactiveItem.GetValueOrDefault(false);
				return false;
			}
		}

		#region methods for determining bin typing

		public BinTypes GetBinType()
		{
			// A null type reads as Normal. Values from 1 up to Max are converted, and anything
			// else, including 0, falls back to Normal.
			byte bt = BinType.GetValueOrDefault((byte)BinTypes.Normal);
			if(bt > 0 && bt <= (byte)BinTypes.Max)
				return (BinTypes)Enum.ToObject(typeof(BinTypes),
						BinType.GetValueOrDefault((byte)BinTypes.Normal));

			return BinTypes.Normal;
		}

		public static STATION GetPrimaryCribBinObject(int nPrimaryCrib, string ItemNumber)
		{
			// Returns the first primary bin for the item in the given crib, ordered by CRIBBIN.
			return STATION.GetFirst("CRIB={0} AND ITEM={1} AND BINTYPE={2}",
				"CRIBBIN", nPrimaryCrib, ItemNumber, (int)BinTypes.Primary);
		}

		static internal void InitPrimarySecondaryBin(Crib pCrib, STATION pStation)
		{
			string message;
			// Throwing wrapper around the overload that reports failure through a message.
			if(!InitPrimarySecondaryBin(pCrib, pStation, out message))
				throw new ValviVik.CribMaster.Util.WxException(message);
		}

		static internal bool InitPrimarySecondaryBin(Crib pCrib, STATION pStation, out string message)
		{
			bool retValue = true;
			message = string.Empty;

			// Only non-temporary bins in item-centric cribs are changed; the method returns true
			// unless a needed primary bin is missing.
			if (pCrib.IsItemCentric && !pStation.IsBinType(STATION.BinTypes.Temporary))
			{
				int nPrimaryCrib = pCrib.GetPrimaryCrib();
				// is primary station
				if (String.IsNullOrEmpty(pStation.Item))
				{
					// Without an item, a primary or secondary bin reverts to Normal and loses its
					// primary link.
					if (pStation.IsBinType(STATION.BinTypes.Primary) ||
						pStation.IsBinType(STATION.BinTypes.Secondary))
					{
						pStation.BinType = (byte)STATION.BinTypes.Normal;
					}

					pStation.PrimaryCribBin = null;
				}
				else
				{
					// If a primary bin exists in the primary crib, this bin becomes secondary and
					// links to it, with auto-delete set when the crib asks for it. Otherwise it
					// becomes primary only if its crib is the primary crib; failing that, the
					// message names the item and the primary crib and false is returned.
					STATION primaryStation = GetPrimaryCribBinObject(nPrimaryCrib, pStation.Item);

					if (primaryStation != null)
					{
						pStation.BinType = (byte)STATION.BinTypes.Secondary;
						pStation.PrimaryCribBin = primaryStation.CribBin;

						if (pCrib.IsAutoDelete())
						{
							pStation.AutoDelete = true;
						}
					}
					else if (nPrimaryCrib == pCrib.CribMember)
					{
						pStation.BinType = (byte)STATION.BinTypes.Primary;
						pStation.PrimaryCribBin = null;
					}
					else
					{
						message = String.Format(Resource.IDS_PRIMARYBINCOULDNOTBEFOUND,
							pStation.Item, nPrimaryCrib);
						retValue = false;
					}
				}
			}

			return retValue;
		}
		#endregion
		#endregion // Business Methods

		#region station history list display
		public SQLFilterBuilder GetStationHistoryFilter(bool bIncludeSecondary)
		{
			return GetStationHistoryFilter(CribBin, GetBinType(), bIncludeSecondary);
		}

		public static SQLFilterBuilder GetStationHistoryFilter(string CribBin, BinTypes binType, bool bIncludeSecondary)
		{
			SQLFilterBuilder filter = new SQLFilterBuilder();
			// For a primary bin with secondaries included, history matches its own rows and those
			// of every bin whose PRIMARYCRIBBIN points to it; otherwise only rows with its own
			// CribBin match.
			if (binType == BinTypes.Primary && bIncludeSecondary)
			{
				filter.AppendFormat("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN=STATIONHISTORY.CRIBBIN AND (STATION.CribBin = {0} OR PRIMARYCRIBBIN={1}))", CribBin, CribBin);
			}
			else
			{
				filter.AppendFormat("STATIONHISTORY.CribBin = {0}", CribBin);
			}
			return filter;
		}
		#endregion
	}
}
