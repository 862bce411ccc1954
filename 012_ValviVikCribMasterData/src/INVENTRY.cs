/*
 * Represents one inventory item as a persistable business object keyed by its item number. It
 * carries pricing, usage totals, red-flag limits, type and serialization flags, common-numbering
 * links, rework links and audit stamps, and it lazily loads child lists such as suppliers, bins,
 * kit lines, serial IDs, limits, keywords and files. Creation seeds defaults from global settings.
 * A save runs Save, then Update, OnSave and OnSelfSaved, which copy common-item fields, merge
 * keyword text into keyword rows, apply class default types, feed the key generator and move the
 * global default count class. Rules registered in AddBusinessRules keep type, serialization, price
 * type, gauge record, lock state and rework link consistent, often by writing back to properties,
 * while the referential integrity rules say how dependent tables react when an item is deleted or
 * renumbered.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using System.Collections;
using System.Collections.Generic;
using System.CodeDom;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using Wilson.ORMapper;

using Csla;
using Csla.Core;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Csla.WORMapper.Validation;

using ValviVik.CribMaster.Data.NameValueLists;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Query;

using ItemTypeList = ValviVik.CribMaster.Data.NameValueLists.ItemTypeList;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

#pragma warning disable 1591 // Ignore XML-Documentation warnings
namespace ValviVik.CribMaster.Data
{
   /// <summary>
   /// The permission attributes tie the create, delete, edit and get operations to named
   /// permissions. Serializable covers binary serialization of the fields, while DataContract
   /// together with the DataMember marks on the properties decides what a data-contract serializer
   /// writes.
   /// </summary>
   [Serializable]
   [DataObject(true)]
   [PermissionAttribute(PermissionType.CreateObject, "Inventory:Add Item")]
   [PermissionAttribute(PermissionType.DeleteObject, "Inventory:Delete Item")]
   [PermissionAttribute(PermissionType.EditObject, "Inventory:Edit Item")]
   [PermissionAttribute(PermissionType.GetObject, "Inventory:View Item")]
   [DisplayName("Item")]
   [DataContract]
	public class INVENTRY : PersistBase<INVENTRY>,
		ISupportCustomFields,
      IPrimaryDescription,
      IRedFlagTotals,
      IActiveRecord,
		IChildFactory<STATION>,
      IAcceptRfidAssignment,
      ILinkedFiles,
      ISimpleTransaction,
      ITrackStatus,
      IItemLimitParent,
      IObjectHelper,
      IComparable<INVENTRY>
	{
        /// <summary>
        /// Holds the primary supplier once it has been fetched or assigned. It is skipped by
        /// serialization and by undo, so after either one it is rebuilt lazily by GetPrimaryVendor
        /// or the PrimaryVendor setter, and UndoChangesComplete clears it by hand.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private SingleObjectCache<AltVendor> _primaryVendor = null;
        /// <summary>
        /// Filled by GetXREFItems and replaced by a fresh query on every read of XREFItems, so it
        /// is never a long-lived cache.
        /// </summary>
        private WORMapperBusinessListBase<INVENTRY> _xREFItems = null;
        /// <summary>
        /// Primary key of the row. GenerateKey fills it, and because the setter passes
        /// "_itemNumber" to OnPropertyChanging, the old number stays recoverable through
        /// IsDirtyField, which InventoryGauge and OnSave depend on.
        /// </summary>
        private string _itemNumber = null;
        private string _description1 = null;
        private string _description2 = null;
        /// <summary>
        /// A null price changes two things: IssuePrice falls back to BaseCost, and the
        /// SetDefaultPriceType rule clears PriceType, which also makes IsPriceTypeAllowed false.
        /// </summary>
        private decimal? _price = null;
        /// <summary>
        /// The week, month and year totals start at 0 on create and are increased only through
        /// UpdateTotals; their setters are internal so outside code cannot edit them directly.
        /// </summary>
        private decimal? _monthToDate = null;
        private decimal? _yearToDate = null;
        private decimal? _weekToDate = null;
        /// <summary>
        /// Spending limits checked against the totals; the rules in AddBusinessRules reject a
        /// negative value when one is set.
        /// </summary>
        private decimal? _monthlyRedFlag = null;
        private decimal? _yearlyRedFlag = null;
        private decimal? _weeklyRedFlag = null;
        private decimal? _lastYear = null;
        private string _shortDesc = null;
        private string _accessCode = null;
        private string _accessCodeEx = null;
        private string _vendorNumber = null;
        /// <summary>
        /// Raw item type code cast to ItemTypes by the helpers; IsItemType treats null as 0, while
        /// GetItemType maps null and undefined codes to Expendable.
        /// </summary>
        private short? _itemType = null;
        private string _itemClass = null;
        private string _reworkedItemNumber = null;
        private string _uPCCode = null;
        private string _comments = null;
        /// <summary>
        /// Stored as an int flag: IsSerialized treats any nonzero value as serialized, whereas
        /// SerializedChangeRestriction tests only for the value 1.
        /// </summary>
        private int? _serialized = null;
        private short? _priceType = null;
        private string _manufacturer = null;
        private string _mfrNumber = null;
        private int? _defaultQty = null;
        private int? _useInPlantQuantity = null;
        private int? _includeReworked = null;
        private string _special = null;
        private short? _restricted = null;
        private int? _receiveNewAsRework = null;
        private byte? _allowMaintenance = null;
        private bool? _trackUsage = null;
        private string _itemStatusCode = null;
        private short? _checkOutTimeLimit = null;
        private byte? _allowOvrTimeLimit = null;
        /// <summary>
        /// The only non-nullable field besides the key-like strings; the IObjectHelper setter skips
        /// nulls while loading, so it keeps false instead of failing on a null unbox.
        /// </summary>
        private bool _trackLotNumber;
        /// <summary>
        /// These common-numbering fields are copied from a CommonItem in Update, cleared by
        /// DetachCINumber and reset by CreateLike; their setters are internal.
        /// </summary>
        private int? _cINo = null;
        private int? _classNo = null;
        private int? _cIRevision = null;
        private string _cINumber = null;
        private bool? _linkCINumber = null;
        private bool? _linkCIDescription1 = null;
        private bool? _linkCIDescription2 = null;
        private bool? _noInterSiteTransfers = null;
        private short? _itemStockFromCrib = null;
        private bool? _useCheckList = null;
        private string _buyerGroupID = null;
        private DateTime? _inventryAdddate = null;
        private string _inventryAdduid = null;
        private DateTime? _inventryUpdatedate = null;
        private string _inventryUpdateuid = null;
        private byte? _itemFODControl = null;
        /// <summary>
        /// RecNumber of the primary supplier row. PrimaryVendor keeps it and VendorNumber in step,
        /// and OnSave clears a negative value that no supplier can be found for.
        /// </summary>
        private int? _altVendorNo = null;
        private byte? _requiresInspection = null;
        private short? _certifiedSystem = null;
        private byte? _criticalItemOption = null;
        private short? _locked = null;
        private bool? _lockKitBOM = null;
        private bool? _inactiveItem = null;
        private int? _cycleCountClassNo = null;
        private string _issueUnitOfMeasure = null;
        private byte? _autoScrapOption = null;
        private int? _delayedIssueInterval = null;

        /// <summary>
        /// Protected so instances come through the data portal and the factory helpers rather than
        /// direct construction.
        /// </summary>
        protected INVENTRY()
        {
        }

        protected override void DataPortal_Create()
        {
            // Base create runs first; then fixed defaults are set and rules are checked before the
            // common-numbering link flags and default count class are applied, so those later
            // assignments go through normal property change handling. With the numbering feature
            // enabled and LinkItemNumberOption set to LinkAll, all three link flags become true;
            // with LinkNumberOnly only LinkCINumber is set; any other option value leaves all
            // three null.
            base.DataPortal_Create();
            ItemType = 0;
            InactiveItem = false;
            TrackLotNumber = false;
            TrackUsage = false;
            UseCheckList = false;
            WeekToDate = 0.0m;
            MonthToDate = 0.0m;
            YearToDate = 0.0m;
            ValidationRules.CheckRules();

            if (GlobalSettingsCache.Get("CNS", "Enable", false))
            {
                switch (GlobalSettingsCache.Get("CNS", "LinkItemNumberOption", 0))
                {
                    case (int)ValviVik.CribMaster.Data.CNS.ItemNumberOptions.LinkNumberOnly:
                        LinkCINumber = true;
                        break;
                    case (int)ValviVik.CribMaster.Data.CNS.ItemNumberOptions.LinkAll:
                        LinkCINumber = true;
                        LinkCIDescription1 = true;
                        LinkCIDescription2 = true;
                        break;
                }
            }

            // A stored default of 0 means no class is configured, so CycleCountClassNo stays null;
            // otherwise the new item starts in that class, which OnSelfSaved may later rewrite.
            int nDefCountClass = GlobalSettingsCache.Get("CycleCounting", "DefaultClassNo", 0);
            if (nDefCountClass != 0)
            {
                CycleCountClassNo = nDefCountClass;
            }
        }

        protected override bool GenerateKey()
        {
            // Takes the next number from KeyGenerator and records it through CacheValue under the
            // member name, so later dirty checks on "_itemNumber" compare against the generated
            // value; returning true reports that a key was produced.
            _itemNumber = KeyGenerator.GetNextKey<INVENTRY>();
            CacheValue("_itemNumber", _itemNumber);
            return true;
        }

        public override object GetPrimaryKeyValue()
        {
            // Must name the same member that GetPrimaryKeyMember returns, since the base class
            // pairs the value with that field name.
            return _itemNumber;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_itemNumber";
        }

        private void OnItemClassChanged()
        {
            // Looks up DEFAULTBUYERGROUPID on the ITEMCLASS row for the new class and copies it
            // only when non-empty. Clearing the class, or choosing a class with no default, leaves
            // the existing buyer group as it was. The ItemClass setter calls this after raising
            // its change event.
            if (string.IsNullOrEmpty(ItemClass) == false)
            {
                string buyerGroup = WORMapperBusinessBase<ITEMCLASS>.GetField<string>("DEFAULTBUYERGROUPID", 
                                                                                      "ITEMCLASS", 
                                                                                      ItemClass);
                if (string.IsNullOrEmpty(buyerGroup) == false)
                {
                    BuyerGroupID = buyerGroup;
                }
            }
        }

        public override INVENTRY Save()
        {
            // Before saving, each station in a changed bin list gets CheckForceRecalc. The
            // FieldExists test keeps this from loading the bin list just to inspect it, so bins
            // that were never read are skipped.
            if (IsDirty && FieldManager.FieldExists(BinCollectionProperty) && BinCollection.IsDirty)
            {
                foreach (STATION station in BinCollection)
                {
                    station.CheckForceRecalc();
                }
            }

            return base.Save();
        }

        public override void Update(TransactionContext transaction)
        {
            // The common item is handled first so its numbers exist before they are copied, then
            // keyword text is merged, then class default types are applied to new items, and the
            // row itself is written last by base.Update. The dirty test is guarded by FieldExists
            // so an unloaded common item is not fetched only to check it.
            bool cnsDirty = FieldManager.FieldExists(CommonItemObjectProperty) &&
                            CommonItemObject != null &&
                            CommonItemObject.IsDirty;

            CommonItem common = null;
            if (cnsDirty)
            {
                // A changed common item is saved inside the same transaction as the item, then its
                // number, revision and class are copied onto this row so both commit together.
                common = CommonItemObject;
                common.Update(transaction);
                CopyCNSFields(common);
            }
            else if ((IsNew && (CINo ?? 0) != 0) || IsDirtyField("_cINo"))
                                                                // new object with cnsNumber or existing object whose cnsNumber has changed
            {
                // Reached for a new item that carries a common number or an item whose CINo
                // changed. A nonzero CINo that cannot be resolved throws InvalidOperationException
                // naming table INVENTRY, column CINO and the value, aborting the update; a CINo
                // changed to null or 0 while CINumber still holds text detaches the remaining
                // fields.
                if ((CINo ?? 0) != 0)
                {
                    common = CommonItemObject;
                    if (common != null)
                    {
                        CopyCNSFields(common);
                    }
                    else
                    {
                        throw new InvalidOperationException(String.Format(Properties.Resource.IDS_MSG_TABLESFIELDSHASINVALIDDATAN,
                                                                    "INVENTRY",
                                                                    "CINO",
                                                                    CINo));
                    }
                }
                else if (string.IsNullOrEmpty(CINumber) == false)
                {
                    DetachCINumber();
                }
            }

			//
			//  Save the comma delimited string of keywords..
			//
			if (_LinkedKeywordString != null)
			{
				// Splits the pending keyword text after collapsing ", " to ",". For example
				// "drill, bit,steel" becomes drill, bit and steel, while "a,  b" keeps one leading
				// space on " b". The trailing comma the getter produces gives a final empty entry,
				// which UnmatchedRightItem skips.
				string [] newKeywords = _LinkedKeywordString.Replace(", ", ",").Split(',');

				// The merge compares the current keyword rows with the new strings: rows missing
				// from the text are marked for deferred delete, and strings with no row get one,
				// creating the keyword record if needed.
				new LinkedKeywordListMergeEngine(this, LinkedKeywordList.ToArray(), newKeywords).DoMerge();
			}

			if (IsNew)
			{
				// Only new items pick up a type from their class; CheckDefaultItemType repeats the
				// IsNew test itself.
				CheckDefaultItemType();
			}

            base.Update(transaction);
        }

        private void CopyCNSFields(CommonItem ci)
        {
            // Copies the four numbering values from the common item so the item row matches the
            // record it is linked to.
            CINo = (int)ci.CINo;
            CINumber = ci.CINumber;
            CIRevision = ci.CIRevision;
            ClassNo = ci.ClassNo;
        }

		protected override void OnSave(TransactionContext transaction)
		{
			// Runs after the base save step. For a new item whose number differs from the one
			// generated, the saved number is fed back to KeyGenerator so later suggestions follow
			// it.
			base.OnSave(transaction);

			if (IsNew && IsDirtyField("_itemNumber"))
			{
				KeyGenerator.SetNextKey<INVENTRY>(_itemNumber);
			}

			// A negative AltVendorNo with no matching supplier, either in the loaded list or by
			// the single-object lookup, is cleared so the row is not written with a supplier
			// reference that cannot be resolved.
			if (AltVendorNo < 0 && FindPrimaryAltVendor() == null)
			{
				AltVendorNo = null;
			}
		}

		protected override void OnSelfSaved(TransactionContext transaction)
		{
			// For a new item, the global default count class is made to follow the class the item
			// was saved with. Example: default 5, item saved with 7 writes 7; item saved with no
			// class deletes the setting from the store and the cache, so the next
			// DataPortal_Create sees 0 and leaves the class empty. When the item already has the
			// default, nothing is done.
			base.OnSelfSaved(transaction);

			if (IsNew)
			{
				// The new items may have been mass updated to have the default cycle count class (even if it happend at the prompt,
				//   something still had to set it since Mass Update can't change the keys). If that's the case, we've got nothing to
				//   do here.

				if (CycleCountClassNo != GlobalSettingsCache.Get("CycleCounting", "DefaultClassNo", 0))
				{
					// A null class compares unequal to any stored default, so this branch runs
					// whenever a default exists and the new item has none.
					if (CycleCountClassNo == null)
					{
						//
						//  Remove the global default class # when the new item has no class # associated..
						//
						string keyName = GlobalSettingsCache.KeyNameFromPair("CycleCounting",
													   "DefaultClassNo");

						GlobalSettings.DeleteByKey(keyName);
						GlobalSettingsCache.Base.RemoveKey(keyName);
					}
					else
					{
						GlobalSettingsCache.Write("CycleCounting", 
                                                  "DefaultClassNo",
                                                  (int)CycleCountClassNo);
					}
				}
			}
            else
            {
                // For an existing kit, when auto-verification is on (the default when unset) and
                // loaded kit lines changed, the first line that needs verification flags the kit's
                // assembly status as VerifyRequired within this transaction; the loop stops after
                // that one call.
                if (IsItemType(ItemTypes.Kit) &&
                    GlobalSettingsCache.Get("Options", "AutoVerificationRequired", true) == true &&
                    FieldManager.FieldExists(KitDetailsProperty) &&
                    KitDetails.IsDirty)
                {
                    foreach (KIT kitItem in KitDetails)
                    {
                        if (kitItem.IsChangeVerificationRequired())
                        {
                            KIT.SetAssemblyStatusForKit(transaction, ItemNumber, ItemSerial.AssemblyStatuses.VerifyRequired);
                            break;
                        }
                    }
                }
            }

        }

		protected override void UndoChangesComplete()
		{
			// The primary-supplier cache is marked not undoable, so undo would leave a stale
			// object; clearing it forces the next read to look the supplier up again.
			base.UndoChangesComplete();

			_primaryVendor = null;
		}

        public static INVENTRY CreateLike(CreateLikeOptions options)
        {
            // Builds a new item from the source with CopyForCreate, gives it the chosen number and
            // strips every common-numbering value and link flag so the copy is not tied to the
            // source's common item. Supplier, custom field, calibration and kit data are then
            // copied or reset according to the options.
            INVENTRY copyFrom = options.CopyFromItem;
            INVENTRY item = ((INVENTRY)(copyFrom.CopyForCreate()));

            item.ItemNumber = options.NewItemNumber;
            item.ClassNo = null;
            item.CINo = null;
            item.CINumber = null;
            item.CIRevision = null;
            item.LinkCIDescription1 = null;
            item.LinkCIDescription2 = null;
            item.LinkCINumber = null;

            if (options.CopyPrimarySupplierData)
            {
                // Assigning a fresh copy of the source's primary supplier goes through the
                // PrimaryVendor setter, which takes its RecNumber and vendor number and adds it to
                // the new item's supplier list; the AltVendorNo rule is then rechecked against
                // that supplier.
                if (copyFrom.PrimaryVendor != null)
                {
                    item.PrimaryVendor = (AltVendor)copyFrom.PrimaryVendor.CopyForCreate();
                    item.ValidationRules.CheckRules("AltVendorNo");
                }
            }
            else
            {
                // Without supplier copying, the supplier link, vendor number and buyer group are
                // all cleared rather than left pointing at the source's supplier.
                item.AltVendorNo = null;
                item.VendorNumber = null;
                item.BuyerGroupID = null;
            }

            AltVendor primaryVendor = item.PrimaryVendor;

            if (options.CopyCustomFieldData == false && item.CustomFields != null)
            {
                // Each custom field slot is set to an empty string, not null, when custom data is
                // not copied.
                for (int idx = 0; idx < item.CustomFields.Length; ++idx)
                {
                    item.CustomFields[idx] = "";
                }
            }

            if (copyFrom.IsItemType(ItemTypes.Gauge))
            {
                if (options.CopyCalibrationData)
                {
                    // The gauge record copy is re-keyed to the new item number so the dependency
                    // property finds it under the new item.
                    item.InventoryGauge = copyFrom.InventoryGauge.CopyForCreate();
                    item.InventoryGauge.ItemNumber = item.ItemNumber;
                }
            }

            if (copyFrom.IsItemType(ItemTypes.Kit))
            {
                if (options.CopyKitData)
                {
                    // Each kit line is copied with GetCopy into the new item's kit list. When
                    // lines are not copied, CertifiedSystem and Locked are reset to 0 so the empty
                    // kit does not inherit the source's certified or locked state.
                    foreach (KIT kit in copyFrom.KitDetails)
                    {
                        item.KitDetails.Add(kit.GetCopy());
                    }
                }
                else
                {
                    item.CertifiedSystem = 0;
                    item.Locked = 0;
                }
            }

            return item;
        }

		//
		//	Pull the altvendor that was create/modified indirectly from the collection to
		//	the inline property and the PrimaryVendor..
		//
		private void SyncAltVendor()
		{
			// Acts only when a supplier object is cached, and for an existing item only when the
			// supplier list is already loaded, so it never loads the list itself. If the cached
			// supplier is already in the list, a dirty copy replaces the list entry and a clean
			// one is swapped for the list's own instance so both refer to one object; otherwise it
			// is appended.
			if (_primaryVendor != null && _primaryVendor.ObjectReference != null)
			{
				if (IsNew || FieldManager.FieldExists(AltVendorsProperty))
				{
					AltVendor vendor = _primaryVendor.ObjectReference;
					int index = AltVendors.IndexOf(vendor);
					if (index >= 0)
					{
						if (vendor.IsDirty)
						{
							AltVendors[index] = vendor;
						}
                        else
                        {
							_primaryVendor.ObjectReference = AltVendors[index];
							PropertyHasChanged("PrimaryVendor");
						}
					}
					else
					{
						AltVendors.Add(vendor);
					}
				}
			}
		}

		//
		//	Pull the primary vendor from the collection, if it doesn't exist, use
		//	the GetPrimaryVendor() method to fetch it from the server..
		//
		private AltVendor FindPrimaryAltVendor()
		{
			// When the supplier list is loaded the primary supplier is found by a linear match of
			// RecNumber against AltVendorNo, returning null if AltVendorNo is null or nothing
			// matches. When the list is not loaded, the cached single-object lookup is used
			// instead, so the source of the answer depends on whether AltVendors has been read.
			if (FieldManager.FieldExists(AltVendorsProperty))
			{
				if (AltVendorNo != null)
				{
					foreach (AltVendor vendor in AltVendors)
					{
						if (vendor.RecNumber == (int)AltVendorNo)
						{
							return vendor;
						}
					}
				}
			}
			else
			{
				return GetPrimaryVendor();
			}

			return null;
		}

		public AltVendor FindVendor(VENDOR v, bool bAllowBlanketPO)
		{
			// Returns the first supplier for the vendor. With blanket POs disallowed, only rows
			// whose BlanketPONo is null or 0 qualify. Example: rows [V1 with blanket PO 12, V1
			// without] return the second when disallowed and the first when allowed. Reading
			// AltVendors loads the list if needed.
			foreach (AltVendor vendor in AltVendors)
			{
				// When blanket POs are allowed, the first supplier of this vendor is returned
				// whether or not it has a blanket PO.
				if (vendor.VendorNumber == v.VendorNumber && (vendor.BlanketPONo.GetValueOrDefault() == 0 || bAllowBlanketPO))
				{
					return vendor;
				}
			}

			return null;
		}

		public AltVendor FindBlanketPO(BlanketPO bpo)
		{
			// Matches on nullable BlanketPONo equality, so a row with no blanket PO matches only a
			// BlanketPO whose number is also null.
			foreach (AltVendor vendor in AltVendors)
			{
				if (vendor.BlanketPONo == bpo.BlanketPONo)
				{
					return vendor;
				}
			}

			return null;
		}

		public AltVendor AddVendor(VENDOR v)
		{
			// Reuses an existing non-blanket supplier row for the vendor, so repeated calls for
			// one vendor return the same row. A new child row is added to the list before its
			// vendor and item numbers are set.
			AltVendor vendor = FindVendor(v, false);
			if (vendor == null)
			{
				vendor = WORMapperBusinessBase<AltVendor>.CreateChild();
				AltVendors.Add(vendor);
				vendor.VendorNumber = v.VendorNumber;
                vendor.ItemNumber = ItemNumber;
			}
			return vendor;
		}

		public AltVendor AddVendor(BlanketPO bpo)
		{
			// Same pattern as the vendor overload but keyed on the blanket PO number, and the new
			// row carries both the vendor and the blanket PO number.
			AltVendor vendor = FindBlanketPO(bpo);
			if (vendor == null)
			{
				vendor = WORMapperBusinessBase<AltVendor>.CreateChild();
				AltVendors.Add(vendor);
				vendor.VendorNumber = bpo.VendorNumber;
				vendor.BlanketPONo = bpo.BlanketPONo;
                vendor.ItemNumber = ItemNumber;
			}
			return vendor;
		}

		public AltVendor GetPrimaryVendor()
		{
			// A null or 0 supplier number means no primary supplier. Otherwise the cache is
			// created on first use and asked for the object by number, so repeated reads can reuse
			// the fetched supplier.
			if ((_altVendorNo ?? 0) == 0)
			{
				return null;
			}

			if (_primaryVendor == null)
			{
				_primaryVendor = new SingleObjectCache<AltVendor>();
			}

			return _primaryVendor.GetObject(AltVendorNo);
		}

		public AltVendor PrimaryVendor
		{
			// The getter resolves through FindPrimaryAltVendor. The setter compares by reference,
			// with object casts so no overloaded equality is used, and does nothing when the same
			// instance is assigned. Null clears the cache, the supplier number and the vendor
			// number; any other value copies its RecNumber and vendor number, caches it and syncs
			// it into the supplier list before raising the change.
			get { return FindPrimaryAltVendor(); }
			set
			{
				if ((object)value != (object)FindPrimaryAltVendor())
				{
					if (value == null)
					{
						_primaryVendor = null;
						AltVendorNo = null;
						VendorNumber = null;
					}
					else
					{
						AltVendorNo = value.RecNumber;
						VendorNumber = value.VendorNumber;
						if (_primaryVendor == null)
						{
							_primaryVendor = new SingleObjectCache<AltVendor>();
						}
						_primaryVendor.ObjectReference = value;
						SyncAltVendor();
					}
					PropertyHasChanged("PrimaryVendor");
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool CanChangedSerialized
		{
			// Gauges are excluded because SerializedChangeRestriction forces them to stay
			// serialized; other types depend on whether their type is serializable.
			get { return !IsItemType(ItemTypes.Gauge) && ValviVik.CribMaster.Data.ItemType.IsSerializableItemType(GetItemType()); }
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsSerialized { get { return Serialized.GetValueOrDefault() != 0; } }

		[Browsable(true)]
		public bool IsCertifiedSystem { get { return _certifiedSystem.GetValueOrDefault((int)CertifiedSystemOptions.None) == (int)CertifiedSystemOptions.Normal; } }

		public static ItemSerial.ReturnOptions GetSerialIdReturnOption(ItemTypes itemType)
		{
			// Gauges read the GaugeReturnState setting and every other type reads SIDReturnState,
			// falling back to the Default option when the setting is absent.
			return (ItemSerial.ReturnOptions)GlobalSettingsCache.Get("Options",
											(itemType == ItemTypes.Gauge) ? "GaugeReturnState" : "SIDReturnState",
											(int)ItemSerial.ReturnOptions.Default);
		}

		public ItemSerial.ReturnOptions GetSerialIdReturnOption()
		{
			return GetSerialIdReturnOption((ItemTypes)ItemType.GetValueOrDefault());
		}

		public static bool GetAllowReturnIfNoUniqueBinOption(ItemTypes itemType)
		{
			// Same split as the return-state option: gauges read GaugeReturnIfNoBin, others
			// SIDReturnIfNoBin, defaulting to false.
			return GlobalSettingsCache.Get("Options",
										   (itemType == ItemTypes.Gauge) ? "GaugeReturnIfNoBin" : "SIDReturnIfNoBin",
										   false);
		}

		public bool GetAllowReturnIfNoUniqueBinOption()
		{
			return GetAllowReturnIfNoUniqueBinOption((ItemTypes)ItemType.GetValueOrDefault());
		}

		#region Calibration
		[Browsable(false)]
		public InventryGauge InventoryGauge
		{
			get
			{
				object key;
				string itemNumber;
				// For an existing item whose number has been changed but not yet saved, the old
				// number captured by dirty tracking is used as the key, since the gauge record is
				// still stored under it. Example: "A100" renamed in memory to "A200" still loads
				// the gauge for "A100".
				if (!IsNew && IsDirtyField("_itemNumber", out key))
				{
					itemNumber = key.ToString();
				}
				else
				{
					itemNumber = ItemNumber;
				}

				return GetDependencyProperty(InventryGaugeObjectProperty, itemNumber);
			}
			set
			{
				string keyValue;
				SetDependencyProperty(InventryGaugeObjectProperty, value, out keyValue);
			}
		}
		#endregion

		#region CNS (Common Numbering System) Interface
		[Browsable(false)]
		public CommonItem CommonItemObject
		{
			// Loads the common item by CINo. The setter stores the object and copies its CINo back
			// onto the item, so the reference and the number stay paired.
			get { return GetDependencyProperty(CommonItemObjectProperty, CINo); }

			set
			{
				int? cinoValue;
				SetDependencyProperty(CommonItemObjectProperty, value, out cinoValue);
				CINo = cinoValue;
			}
		}

		/// <summary>
		/// Delete the linked cns number
		/// </summary>
		public INVENTRY DetachAndDelete()
		{
			// Runs DetachAndDeleteCommand inside a transaction and returns the item as the command
			// leaves it.
			return TransactionalCommand<DetachAndDeleteCommand, INVENTRY>.Execute(this);
		}

		public void DetachCINumber()
		{
			// Clears every common-numbering value, link flag and the object reference; the common
			// record itself is left in place, and only DetachAndDelete removes it.
			CINo = null;
			CIRevision = null;
			CINumber = null;
			ClassNo = null;
			LinkCIDescription1 = null;
			LinkCIDescription2 = null;
			LinkCINumber = null;
			CommonItemObject = null;
		}

		public void AddCommonItem()
		{
			// The new child becomes the item's common item. If it is dirty when the item is
			// updated, Update saves it first and copies its numbers onto the item.
			CommonItem ci = WORMapperBusinessBase<CommonItem>.CreateChild();
			CommonItemObject = ci;
		}

		public bool HasLinkedCINumber
		{
			get { return (CINo ?? 0) != 0; }
		}

		[Serializable]
		private class DetachAndDeleteCommand : TransactionalCommand<DetachAndDeleteCommand, INVENTRY>
		{
			protected override void Execute(TransactionContext context)
			{
				// The common item is fetched by its number before detaching, because
				// DetachCINumber nulls CINo. The item is then updated in the same transaction so
				// it no longer refers to the record, and only after that is the record deleted.
				// CommonItemObject must be non-null when the command starts.
				CommonItem commonItem = CommonItem.Get(_arg.CommonItemObject.CINo);
				_arg.DetachCINumber();
				_arg.Update(context);
				if (commonItem != null)
				{
					commonItem.Delete(context);
				}
			}
		}

		public void CopyItemData()
		{
			// Pulls the number and descriptions from the loaded common item for each link flag
			// that is true; a null flag counts as false, and an unlinked field is left alone.
			if (LinkCINumber ?? false)
			{
				ItemNumber = CommonItemObject.CINumber;
			}
			if (LinkCIDescription1 ?? false)
			{
				Description1 = CommonItemObject.CIDescription1;
			}
			if (LinkCIDescription2 ?? false)
			{
				Description2 = CommonItemObject.CIDescription2;
			}
		}
		#endregion CNS

		#region Class
		/// <summary>
		/// See if the class has a type defined already,
		/// if so set the item to the class..
		/// </summary>
		public void CheckDefaultItemType()
		{
			// Only a nonzero class on a new item is considered. The class's own default type wins;
			// if it has none, the parent class is tried, one level only. Serialized becomes 1 only
			// when DefaultSerialized is true. Example: class 3 with no default type under parent 1
			// with type 2 and serialized true gives ItemType 2 and Serialized 1; if neither class
			// has a type, ItemType is unchanged.
			if (ClassNo.GetValueOrDefault(0) != 0)
			{
				ClassDef classdef = ClassDef.Get((int)ClassNo);
				if (classdef != null && IsNew)
				{
					if ((classdef.DefaultItemTypeNo ?? 0) != 0)
					{
						ItemType = classdef.DefaultItemTypeNo;
						Serialized = classdef.DefaultSerialized != null &&
									 classdef.DefaultSerialized == true
									 ? 1 : 0;
					}
					else
					{
						ClassDef parentclassdef = ClassDef.Get(classdef.ParentClassNo);
						if (parentclassdef != null)
						{
							if ((parentclassdef.DefaultItemTypeNo ?? 0) != 0)
							{
								ItemType = parentclassdef.DefaultItemTypeNo;
								Serialized = parentclassdef.DefaultSerialized != null &&
											 parentclassdef.DefaultSerialized == true
											 ? 1 : 0;
							}
						}
					}
				}
			}
		}
		#endregion

		#region Field Logic
		public void GetXREFItems()
		{
			// Queries every item whose number appears as a related item number for this item in
			// ITEMRELATIONSHIP, passing the item number as the {0} parameter.
			_xREFItems = GetList<INVENTRY>("ITEMNUMBER IN (SELECT RELATEDITEMNUMBER FROM ITEMRELATIONSHIP WHERE ITEMNUMBER = {0})", String.Empty, ItemNumber);
		}

		[Browsable(false)]
		public WORMapperBusinessListBase<INVENTRY> XREFItems
		{
			get
			{
				// Re-runs the query on each read, so the list reflects saved relationships rather
				// than unsaved edits.
				GetXREFItems();
				return _xREFItems;
			}
		}

		public string ItemTypeDescription
		{
			get
			{
				// Looks up the display name by type code; a null type gives an empty string.
				if (_itemType != null)
				{
					return ItemTypeList.GetList()[(short)_itemType].ToString();
				}

				return String.Empty;
			}
		}

		[Browsable(false)]
		public decimal BaseCost
		{
			get
			{
				// Uses the primary supplier's cost, or 0 when there is no primary supplier or its
				// cost is null.
				decimal cost=new decimal();
				if (PrimaryVendor != null)
				{
					cost = PrimaryVendor.Cost ?? 0.00M;
				}
				return cost;
			}
		}

		[Browsable(false)]
		public decimal IssuePrice
		{
			get
			{
				// Fixed and AverageCost return the stored price as is. CostRatio multiplies the
				// base cost by it, Surcharge adds it, and FIFO ignores it and uses cost; any other
				// type code leaves 0. A null price uses the base cost. Example with cost 10 and
				// price 2: CostRatio gives 20, Surcharge 12, FIFO 10, Fixed 2. A null price type
				// is read as code 0.
				decimal issuePrice=new decimal();
				if (_price != null)
				{
					PriceTypes priceType = (PriceTypes)(_priceType ?? 0);
					switch (priceType)
					{
						case PriceTypes.Fixed:
						case PriceTypes.AverageCost:
							issuePrice = (decimal)_price;
							break;

						default:
							decimal cost = BaseCost;
							switch (priceType)
							{
								case PriceTypes.CostRatio:
									issuePrice = cost * (decimal)_price;
									break;

								case PriceTypes.Surcharge:
									issuePrice = (cost + (decimal)_price);
									break;

								case PriceTypes.FIFO:
									issuePrice = cost;
									break;
							}
							break;
					}
				}
				else
				{
					issuePrice = BaseCost;
				}

				// A global cost ratio above zero scales every result; 0 or a negative value leaves
				// it unchanged. Example: CostRatio result 20 with a global ratio of 1.5 becomes
				// 30.
				decimal multiplier = GlobalSettingsCache.GlobalCostRatio;
				if (multiplier > 0.0m)
				{
					issuePrice *= multiplier;
				}

				return issuePrice;
			}
		}

		//
		//	Specifies whether the PriceType property is allowed to be set..
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsPriceTypeAllowed { get { return _price != null; } }

		//
		//	Determines whether the AutoScrapOption should be shown...
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsAutoScrapAllowed { get { return IsReturnable && !IsSerialized; } }

		//
		//	Returns a boolean indicating whether this item can have lot
		//	numbers...
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsLotTrackable { get { return IsLotNumberSupported(this); } }

		//
		//	Returns a boolean indicating whether this item is a durable.
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsDurable { get { return IsItemType(ItemTypes.Durable); } }

		//
		//	Returns a boolean indicating whether this item supports usage
		//	logging.
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsUsageTrackable { get { return IsReturnable; } }

		public static bool IsLotNumberSupported(INVENTRY pInventory)
		{
			// Delegates to the static overload using the item's resolved type and its serialized
			// state.
			return IsLotNumberSupported(pInventory.GetItemType(), pInventory.IsSerialized);
		}

		public static bool IsLotNumberSupported(ItemTypes type, bool IsSerialized)
		{
			//
			// Set a boolean indicating whether this item is lot number
			// capable by an item of "Expendable" or a "Durable" that is
			// not serialized...
			//
			bool bTrackLotNumbers;
			// Expendables always qualify, durables only when not serialized, and every other type
			// is excluded.
			if (type == ItemTypes.Expendable || (type == ItemTypes.Durable && !IsSerialized))
			{
				bTrackLotNumbers = true;
			}
			else
			{
				bTrackLotNumbers = false;
			}
			return bTrackLotNumbers;
		}

		//
		//  Returns a boolean indicating whether this item can be returned to crib
		//
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsReturnable
		{
			get
			{
				// Every type except Expendable can be returned; a null type is compared as 0 by
				// IsItemType.
				return !IsItemType(ItemTypes.Expendable);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsReturnableOrFOD
		{
			get
			{
				// Non-returnable items still count when their FOD control value is above zero.
				return IsReturnable ? true : (ItemFODControl ?? 0) > 0;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsLockAllowed
		{
			// Locking is offered only when CertifiedSystem holds exactly 1; a null value disallows
			// it.
			get { return CertifiedSystem != null && CertifiedSystem == 1; }
		}

		public bool IsItemType(ItemTypes type)
		{
			// Compares the raw stored code, treating null as 0, so an undefined code matches no
			// named type.
			return (short)type == ItemType.GetValueOrDefault(0);
		}

		public ItemTypes GetItemType()
		{
			// Unlike IsItemType, this resolves null or undefined codes to Expendable, so callers
			// such as IsLotNumberSupported always get a named type.
			short itemTypeValue = ItemType.GetValueOrDefault();
			if (Enum.IsDefined(typeof(ItemTypes), itemTypeValue))
			{
				return (ItemTypes)itemTypeValue;
			}
			return ItemTypes.Expendable;
		}

		public bool IsPriceType(PriceTypes type)
		{
			// Compares the raw price type code, with null read as 0.
			return (short)type == PriceType.GetValueOrDefault(0);
		}
		#endregion Field Logic

		#region Reworkable
		public bool IsReworkedItem()
		{
			// Counts items, by database query on each call, whose ReworkedItemNumber names this
			// item.
			return WORMapperBusinessBase<INVENTRY>.Count("ReworkedItemNumber = {0}", ItemNumber) > 0;
		}

		public INVENTRY GetNewItemForReworkedItem()
		{
			// Returns the first item that names this one as its reworked item, or whatever
			// GetFirst yields when none exists.
			return WORMapperBusinessBase<INVENTRY>.GetFirst("ReworkedItemNumber = {0}", String.Empty, ItemNumber);
		}

		/// <summary>
		/// Does the item come in as rework and then we re-work it to be new
		/// </summary>
		/// <returns></returns>
		public bool IsNewReworkableItem()
		{
			// A reworkable item is the "new" side when it names a reworked counterpart.
			return IsItemType(ItemTypes.Reworkable) && !String.IsNullOrEmpty(ReworkedItemNumber);
		}

		/// <summary>
		/// Does the item come in new and then we re-work it to be rework
		/// </summary>
		/// <returns></returns>
		public bool IsReceiveNewAsRework()
		{
			// Only reworkable items can use this option, and only the OnePart value enables it; a
			// null option reads as 0.
			return IsItemType(ItemTypes.Reworkable) ? (ReceiveNewAsRework ?? 0) == (int)ReceiveAsReworkOptions.OnePart : false;
		}

		[Browsable(false)]
		public INVENTRY ReworkItem
		{
			get
			{
				// Loads the item named by ReworkedItemNumber through the dependency property.
				return GetDependencyProperty(ReworkItemObjectProperty, ReworkedItemNumber);
			}

			set
			{
				// SetDependencyProperty hands back the key of the assigned item. When it differs
				// from the old value, the field is restored to its prior value and the new key is
				// then assigned through ReworkedItemNumber, so change tracking records the correct
				// old value and the rework rules run on the change.
				string savedReworkNumber = _reworkedItemNumber;

				string keyValue;
				SetDependencyProperty(ReworkItemObjectProperty, value, out keyValue);

				if (string.Equals(savedReworkNumber, keyValue) == false)
				{
					string retKeyValue = keyValue;
					_reworkedItemNumber = savedReworkNumber;

					ReworkedItemNumber = retKeyValue;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ReworkItemDescription1
		{
			get
			{
				// Returns the linked rework item's first description, or empty when there is none;
				// each ReworkItem read resolves through the dependency property.
				if (ReworkItem != null)
				{
					return ReworkItem.Description1;
				}
				return String.Empty;
			}
		}

		/// <summary>
		/// This method creates the new rework item the create screen calls
		/// </summary>
		/// <returns></returns>
		public INVENTRY CreateReworkedItem()
		{
			INVENTRY item = null;

			// Only reworkable items can produce a rework partner; any other type throws.
			if (!IsItemType(ItemTypes.Reworkable))
			{
				throw new Exception(Properties.Resource.IDS_ITEMISNOTTYPEREWORKABLE);
			}

																// construct "new item number"
			int columnSize = DatabaseHelper.GetColumnSize(typeof(INVENTRY), "ItemNumber");
			// Appends "R" to the item number, truncating to keep within the column. Example with a
			// column size of 10: "ABCDEFGHIJ" becomes "ABCDEFGHI" plus "R". If that number already
			// exists, a generic item with a generated number is created instead.
			string newItemNumber = ItemNumber + "R";
			if (newItemNumber.Length > columnSize)
			{
				newItemNumber = ItemNumber.Substring(0, columnSize - 1) + "R";
			}

																// see if the "new item number" exists
			if (!WORMapperBusinessBase<INVENTRY>.Exists(newItemNumber))
			{
																// "new item number" doesn't exist, create the identified item
				item = DataPortal.Create<INVENTRY>(new WORMapperBusinessBase<INVENTRY>.CreateCriteria(KeyGenerateType.Index));
				item.ItemNumber = newItemNumber;
			}
			else
			{
																// "new rework item number" exists, create the generic child item
				item = WORMapperBusinessBase<INVENTRY>.Create();
			}

			// Copies whichever access code field is in use for the installation: the extended one
			// when the extended setting is on, otherwise the plain one.
			if (GlobalSettingsCache.UseExtendedItemAccessCodes)
			{
				item.AccessCodeEx = AccessCodeEx;
			}
			else
			{
				item.AccessCode = AccessCode;
			}

			string description = string.IsNullOrEmpty(Description1) ? string.Empty : Description1;

			// Create a unique item description that incorporates the original item description
			int maxDescriptionLength = DatabaseHelper.GetColumnSize(typeof(INVENTRY), "Description1");

			// The suffix shrinks to fit the description column. Example with size 40: a
			// 30-character description leaves 10 and gets " Reworked"; 36 characters leaves 4 and
			// gets " Rew"; 37 gets " RR"; 38 gets " R".
			int availableSpace = maxDescriptionLength - description.Length;

			if (availableSpace > 8)
			{
				item.Description1 = description + " Reworked";
			}
			else if (availableSpace > 3)
			{
				item.Description1 = description + " Rew";
			}
			else if (availableSpace > 2)
			{
				item.Description1 = description + " RR";
			}
			else if (availableSpace > 1)
			{
				item.Description1 = description + " R";
			}
			else
			{
				// With one or no spare characters the description is cut to size minus 2 and " R"
				// is added. Example: a 40-character description in a 40-column field keeps its
				// first 38 characters plus " R".
				item.Description1 = description.Substring(0, maxDescriptionLength - 2) + " R";
			}

			item.Description2 = Description2;

			item.ItemClass = ItemClass;
			item.ItemType = ItemType;
			item.ShortDesc = ShortDesc;
			item.UPCCode = UPCCode;
			item.DefaultQty = DefaultQty;

			// Linking through ReworkItem also sets this item's ReworkedItemNumber to the new
			// item's number via the setter above.
			ReworkItem = item;
			
			return item;
		}

		/// <summary>
		/// Caches the partner item; it is not serialized or undone, so it is refetched lazily after
		/// either.
		/// </summary>
		[NonSerialized]
		[NotUndoable]
		private SingleObjectCache<INVENTRY> _antiReworkItem = null;

		public INVENTRY GetAntiReworkItem()
		{
			// Non-reworkable items have no partner. A "new" reworkable item fetches the item it
			// names through the cache; otherwise the item naming this one is looked up once and
			// cached. A null lookup result is not remembered, so a later call queries again.
			if (!IsItemType(ItemTypes.Reworkable))
			{
				return null;
			}

			if (_antiReworkItem == null)
			{
				_antiReworkItem = new SingleObjectCache<INVENTRY>();
			}

			if (IsNewReworkableItem())
			{
				return _antiReworkItem.GetObject(ReworkedItemNumber);
			}
            if (_antiReworkItem.ObjectReference == null)
            {
                _antiReworkItem.ObjectReference = GetNewItemForReworkedItem();
            }
            return _antiReworkItem.ObjectReference;
		}

		/// <summary>
		/// Interface for coalesced reference
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string NewOrReworkItemNumber
		{
			get
			{
				// For the new side the named number is returned directly without loading the
				// partner; otherwise the partner's number is used, or empty when there is none.
				if (IsNewReworkableItem())
				{
					return ReworkedItemNumber;
				}
				INVENTRY item = GetAntiReworkItem();
				if (item != null)
				{
					return item.ItemNumber;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Interface for coalesced reference
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string NewOrReworkItemComment
		{
			get
			{
				// Resolves the partner through GetAntiReworkItem and returns its comments, or
				// empty when there is no partner.
				INVENTRY item = GetAntiReworkItem();
				if (item != null)
				{
					return item.Comments;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Interface for coalesced reference
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string NewOrReworkItemDescription1
		{
			get
			{
				// Same resolution as the comment property, returning the partner's first
				// description.
				INVENTRY item = GetAntiReworkItem();
				if (item != null)
				{
					return item.Description1;
				}
				return string.Empty;
			}
		}

		#endregion

		#region Business Methods

		/// <summary>
		///  add this current cost to item's total history
		///  (the item object is saved at the end of this method)
		/// </summary>
		/// <param name="totalCost"></param>
		public void UpdateTotals(TransactionContext context, decimal totalCost)
		{
			// Null totals count as 0, so the first usage of 12.50 sets each total to 12.50.
			// LastYear is not touched. Update writes the row inside the caller's transaction
			// rather than through Save.
			WeekToDate = (WeekToDate ?? 0.0m) + totalCost;
			MonthToDate = (MonthToDate ?? 0.0m) + totalCost;
			YearToDate = (YearToDate ?? 0.0m) + totalCost;

			Update(context);
		}
		#endregion

		#region Kit

		public KIT AddItemToKit()
		{
			// A blank kit line is added, and the sequence is rebuilt before the line is returned
			// for the caller to fill in.
			KIT kit = KitDetails.AddNew();
			FixKitSequence();
			return kit;
		}

		public void AddItemToKit(INVENTRY item, int quantity)
		{
			AddItemToKit(item.ItemNumber, quantity);
		}

		public void AddItemToKit(string itemNumber, int quantity)
		{
			// The quantity is narrowed from int to short before being stored on the kit line.
			KIT kit = KitDetails.AddNew();
			kit.ItemNumber = itemNumber;
			kit.Quantity = (short)quantity;
			FixKitSequence();
		}


		public void RemoveItemFromKit(KIT kit)
		{
			// Resequencing after removal keeps the remaining lines' sequence numbers consistent.
			KitDetails.Remove(kit);
			FixKitSequence();
		}

		public void FixKitSequence()
		{
			// Called after every add and remove so the kit lines are renumbered by
			// ResequenceHelper.
			ResequenceHelper<KIT>.GetSortedList(KitDetails, true, 1);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string ItemStockFromCribDescription
		{
			// A null or 0 crib gives an empty string; otherwise the crib's description comes from
			// the crib cache.
			get { return ((ItemStockFromCrib ?? 0) != 0) ? Crib.GetCachedCribDescription((short)ItemStockFromCrib) : String.Empty; }
		}

		#endregion


		#region ValidationRules
		protected override void AddBusinessRules()
		{
			// The numbers passed with ItemType and ReworkedItemNumber set priorities. For
			// ItemType, the key check runs first, then the change restriction, which sets
			// StopProcessing on failure so the gauge rule at priority 3 does not create or delete
			// a gauge record for a rejected type change.
			base.AddBusinessRules();

			this.ValidationRules.AddRule(NotAllowedIfKeyChanged, "ItemType", 1);
			this.ValidationRules.AddRule(NotAllowedIfKeyChanged, "Serialized");

			this.ValidationRules.AddRule(ItemTypeChangeRestriction, "ItemType", 2);
			this.ValidationRules.AddRule(SerializedChangeRestriction, "Serialized");
			this.ValidationRules.AddRule(SetDefaultPriceType, "Price");

			// Dependent properties make a change in one property re-run the rules of the other, so
			// a price type change re-applies the price rule, and the type, serialization and item
			// number rules are checked together.
			this.ValidationRules.AddDependentProperty("PriceType", "Price");
			this.ValidationRules.AddDependentProperty("ItemType", "Serialized", true);
			this.ValidationRules.AddDependentProperty("ItemNumber", "ItemType", true);
			this.ValidationRules.AddDependentProperty("ItemNumber", "Serialized", true);

			// Creates or removes the gauge record after the type has passed the earlier checks.
			this.ValidationRules.AddRule(CheckInventryGauge, "ItemType", 3);

			// Checked on both Locked and CertifiedSystem, with the dependency making a
			// certification change re-run the lock rule.
			this.ValidationRules.AddRule(UnlockUncertifiedSystem, "Locked");
			this.ValidationRules.AddRule(UnlockUncertifiedSystem, "CertifiedSystem");
			this.ValidationRules.AddDependentProperty("CertifiedSystem", "Locked", true);

			// Registered on both properties with a dependency so changing either one re-runs the
			// check.
			ValidationRules.AddRule(NoTrackUsageWithAutoScrap, "TrackUsage");
			ValidationRules.AddRule(NoTrackUsageWithAutoScrap, "AutoScrapOption");
			ValidationRules.AddDependentProperty("TrackUsage", "AutoScrapOption", true);

			// Bounds applied when a value is set: default issue quantity at least 1, price,
			// checkout time limit and the three red flags at least 0.
			ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new Csla.Validation.CommonRules.MinValueRuleArgs<int>("DefaultQty", 1));
			ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("Price", 0.0m));
			
			ValidationRules.AddRule(CustomRules.NullableMinValue<short>, new Csla.Validation.CommonRules.MinValueRuleArgs<short>("CheckOutTimeLimit", 0));
			
			ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("MonthlyRedFlag", 0.0m));
			ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("YearlyRedFlag", 0.0m));
			ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new Csla.Validation.CommonRules.MinValueRuleArgs<decimal>("WeeklyRedFlag", 0.0m));

			// Setting or clearing ReworkedItemNumber to null must occur before setting ReworkedItemNumber and any other data because it MUST allow null intermediate value
			this.ValidationRules.AddRule(ReworkedItemNumberCleared, "ReworkedItemNumber", 1);
			this.ValidationRules.AddRule(SyncReworkedItemNumber, "ReworkedItemNumber", 2);							// must occur before rules that refer to it
			this.ValidationRules.AddRule(CheckReworkedItemNumber, "ReworkedItemNumber", 3);							// must occur after syncing it
			this.ValidationRules.AddRule(WarnAlreadyReworked, "ReworkedItemNumber", 4);								// warn any reassignment will override the existing

			// Each link flag has a rule that copies the matching value from the common item
			// whenever the flag's rules run.
			ValidationRules.AddRule(UseCINumberAsItemNumber, "LinkCINumber");

			ValidationRules.AddRule(UseCIDescription1AsDescription1, "LinkCIDescription1");

			ValidationRules.AddRule(UseCIDescription1AsDescription2, "LinkCIDescription2");

			ValidationRules.AddRule(MaxCheckoutTimeLimit, "CheckOutTimeLimit");
		}

		protected static bool UseCINumberAsItemNumber(INVENTRY target, RuleArgs e)
		{
			// Fetches the common item by CINo on each run and copies its number when the flag is
			// true. It returns true in every path, so it never yields a broken rule, and a missing
			// common item leaves the number unchanged.
			bool retval = true;
			if ((target.LinkCINumber ?? false) == true)
			{
				CommonItem commonItem = CommonItem.Get(target.CINo);
				if (commonItem != null)
				{
					target.ItemNumber = commonItem.CINumber;
				}
			}
			return retval;
		}

		protected static bool UseCIDescription1AsDescription1(INVENTRY target, RuleArgs e)
		{
			// Same pattern as the number rule, copying the first description.
			bool retval = true;
			if ((target.LinkCIDescription1 ?? false) == true)
			{
				CommonItem commonItem = CommonItem.Get(target.CINo);
				if (commonItem != null)
				{
					target.Description1 = commonItem.CIDescription1;
				}
			}
			return retval;
		}

		protected static bool UseCIDescription1AsDescription2(INVENTRY target, RuleArgs e)
		{
			// Despite its name, this rule copies the common item's second description into
			// Description2 when LinkCIDescription2 is true.
			bool retval = true;
			if ((target.LinkCIDescription2 ?? false) == true)
			{
				CommonItem commonItem = CommonItem.Get(target.CINo);
				if (commonItem != null)
				{
					target.Description2 = commonItem.CIDescription2;
				}
			}
			return retval;
		}

		protected static bool ReworkedItemNumberCleared(INVENTRY target, RuleArgs e)
		{
			// Clearing a changed rework number is reported with Warning severity rather than as an
			// error.
			bool isValid = true;
			if (String.IsNullOrEmpty(target.ReworkedItemNumber) && target.IsDirtyField("_reworkedItemNumber"))
			{
				e.Description = Properties.Resource.IDS_MSG_CLEARINGTHEREWORKEDITEMNUMBERMEANS;
				e.Severity = RuleSeverity.Warning;
				isValid = false;
			}
			return isValid;
		}

		protected static bool ItemTypeChangeRestriction(INVENTRY target, RuleArgs e)
		{
			// Only existing items whose type changed are checked. If CanDeleteKey allows the key
			// to be deleted, any change is accepted. Otherwise moving from a serializable to a
			// non-serializable type fails while serial IDs exist, and the message includes their
			// count, for example 3; all other changes go through the compatibility check.
			bool isValid = true;
			Object oType;
			if (!target.IsNew && target.IsDirtyField("_itemType", out oType))
			{
				ItemTypes oldType = (ItemTypes)Convert.ToInt32(oType);
				ItemTypes newType = (ItemTypes)Convert.ToInt32(target._itemType);
				if (!CanDeleteKey(target._itemNumber))
				{
					if (ValviVik.CribMaster.Data.ItemType.IsSerializableItemType(oldType) &&
						 !ValviVik.CribMaster.Data.ItemType.IsSerializableItemType(newType) &&
						 target.SerialIDCollection.Count > 0)
					{
						e.Description = String.Format(Properties.Resource.IDS_MSG_ITEMTYPEFORITEMCANNOTBECHANGEDTONONSERIALIZEDTYPE,
											  target._itemNumber,
											  ItemTypeList.GetList()[(short)newType],
											  target.SerialIDCollection.Count);
						return false;
					}

					// *	Check that we can convert types
					// *	This may include special checks (e.g gauge with an IG dependancy
					//		or a special type with a Special table)
					isValid = ValviVik.CribMaster.Data.ItemType.IsCompatibleItemType(oldType, newType);
				}
				// An incompatible change names the item and both type names and stops
				// lower-priority rules on this property.
				if (!isValid)
				{
					e.Description = String.Format(Properties.Resource.IDS_MSG_ITEMTYPEFORITEM_0_CANNOTBECHANGEDFROM_1_TO_2,
										  target._itemNumber,
										  ItemTypeList.GetList()[(short)oldType],
										  ItemTypeList.GetList()[(short)newType]);
					e.StopProcessing = true;
				}
			}
			return isValid;
		}

		protected static bool SerializedChangeRestriction(INVENTRY target, RuleArgs e)
		{
			bool isValid = true;
			// Three cases. An unserialized gauge is forced to Serialized 1, and a serialized item
			// of a non-serializable type is reset to 0; both are corrected in place rather than
			// reported. An unserialized item that still has serial IDs is an error that names the
			// count. Reading SerialIDCollection loads the serial list.
			bool isSerialized = (target._serialized == 1);
			ItemTypes itemType = (ItemTypes)Convert.ToInt32(target._itemType);
			if (!isSerialized && itemType == ItemTypes.Gauge)
			{
				//
				//	IMPORTANT NOTE: this updates the underlying value, not dynamically...
				//
				target.Serialized = 1;
			}
			else
			if (isSerialized &&
					!ValviVik.CribMaster.Data.ItemType.IsSerializableItemType(itemType))
			{
				target.Serialized = 0;
			}
			else if (!isSerialized && target.SerialIDCollection.Count > 0)
			{
				e.Description = string.Format(Properties.Resource.IDS_MSG_ITEM_0_MUSTBESERIALIZEDTHEREARE_1_SERIALIDWHICHEXISTFORTHISITEM,
													  target._itemNumber,
													  target.SerialIDCollection.Count);
				isValid = false;
			}
			return isValid;
		}

		protected static bool CheckInventryGauge(INVENTRY target, RuleArgs e)
		{
			// Skipped while importing into the gauge table. Gauge items get a gauge record,
			// created and keyed to the item number when absent or undeleted when marked deleted;
			// non-gauge items have any existing record marked deleted. The rule itself never
			// fails.
			bool valid = true;
			if (!ImportContext.IsImportIntoTable(typeof(InventryGauge)))
			{
				if (target.IsItemType(ItemTypes.Gauge))
				{
					if (target.InventoryGauge == null)
					{
						InventryGauge newIG = WORMapperBusinessBase<InventryGauge>.Create();

						target.InventoryGauge = newIG;
						newIG.ItemNumber = target.ItemNumber;
					}
					else if (target.InventoryGauge.IsDeleted)
					{
						target.InventoryGauge.Undelete();
					}
				}
				else
				{
					// not gauge
					if (target.InventoryGauge != null)
					{
						// there is a non-null association
						target.InventoryGauge.Delete();
					}
				}
			}
			return valid;
		}

		protected static bool SetDefaultPriceType(INVENTRY target, RuleArgs e)
		{
			// Keeps price type in step with price: a price with no type gets type 0, and clearing
			// the price clears the type.
			bool isValid = true;
			if (target.Price != null)
			{
				if (target.PriceType == null)
				{
					target.PriceType = 0;
				}
			}
			else
			{
				target.PriceType = null;
			}
			return isValid;
		}

		/// <summary>
		/// Set the locked bit to "off" if the system isn't certified.  If the system was
		/// at one time certified we don't want the inventory item to be locked forever
		/// when the system is uncertified..
		/// </summary>
		/// <param name="p_inventry"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		protected static bool UnlockUncertifiedSystem(INVENTRY p_inventry, RuleArgs e)
		{
			// Any certification value below Normal forces Locked to 0. A null CertifiedSystem
			// makes the lifted comparison false, so Locked is left unchanged in that case.
			if (p_inventry.CertifiedSystem < (int)CertifiedSystemOptions.Normal)
			{
				p_inventry.Locked = (short)0;
			}

			return true;
		}

		protected static bool CheckReworkedItemNumber(INVENTRY target, RuleArgs e)
		{
			// Runs only on a changed, non-empty rework number. Pointing the item at itself fails,
			// as does pointing at an existing item that is not reworkable; both stop processing,
			// so the priority 4 warning is skipped.
			bool isValid = true;
			if (!String.IsNullOrEmpty(target.ReworkedItemNumber) && target.IsDirtyField("_reworkedItemNumber"))
			{
				if (target.ItemNumber == target.ReworkedItemNumber)
				{
					e.Description = string.Format(Properties.Resource.IDS_MSG_REWORKITEMMUSTBEDIFFERENT, target.ReworkedItemNumber);
					e.StopProcessing = true;
					isValid = false;
				}
				else
				{
					INVENTRY reworkItem = target.ReworkItem;
					if (reworkItem != null && reworkItem.IsItemType(ItemTypes.Reworkable) == false)
					{
						e.Description = string.Format(Properties.Resource.IDS_MSG_ITEM_0_ISNOTAREWORKABLEITEM, reworkItem.ItemNumber);
						e.StopProcessing = true;
						isValid = false;
					}
				}
			}
			return isValid;
		}

		protected static bool WarnAlreadyReworked(INVENTRY target, RuleArgs e)
		{
			// Warns when some item already names this item as its reworked counterpart, reporting
			// both numbers; the Warning severity leaves the save possible.
			bool isValid = true;
			if (!String.IsNullOrEmpty(target.ReworkedItemNumber) && target.IsDirtyField("_reworkedItemNumber"))
			{
				INVENTRY item = target.GetNewItemForReworkedItem();
				if (item != null)
				{
					e.Description = string.Format(Properties.Resource.IDS_ITEMALREADYUSEDASREWORKED, target.ItemNumber, item.ItemNumber);
					e.Severity = RuleSeverity.Warning;
					isValid = false;
				}
			}

			return isValid;
		}

		protected static bool SyncReworkedItemNumber(INVENTRY target, RuleArgs e)
		{
			// When the linked rework object is loaded and still new, its number follows the typed
			// number. Example: CreateReworkedItem proposed "ABCR", the user enters "ABC-RW", and
			// the new object is renamed to match before the later rules look it up.
			bool isValid = true;
			if (!String.IsNullOrEmpty(target.ReworkedItemNumber) 
                    && target.IsDirtyField("_reworkedItemNumber")
                    && target.FieldManager.FieldExists(ReworkItemObjectProperty))
			{
				INVENTRY reworkItem = target.ReadProperty(ReworkItemObjectProperty);
				if (reworkItem != null && reworkItem.IsNew )
				{
					reworkItem.ItemNumber = target.ReworkedItemNumber;
				}
			}
			return isValid;
		}

		protected static bool NoTrackUsageWithAutoScrap(INVENTRY p_inventry, RuleArgs e)
		{
			// Both values must be set for the check to apply. Tracking usage together with any
			// auto-scrap option other than None is an error.
			bool isValid = true;
			if (p_inventry.TrackUsage != null && p_inventry.AutoScrapOption != null)
			{
				if (p_inventry.TrackUsage == true && p_inventry.AutoScrapOption != (int)AutoScrapOptions.None)
				{
					isValid = false;
					e.Description = Properties.Resource.IDS_MSG_YOUMAYNOTTRACKUSAGEONANITEMCODEDAUTOSCRAP;
					e.Severity = RuleSeverity.Error;
				}
			}
			return isValid;
		}

		protected static bool MaxCheckoutTimeLimit(INVENTRY target, RuleArgs e)
		{
			bool valid = true;
			int maximum;

			// A maximum of 0 from the OverdueLimitMax setting means unlimited, and limits of 0 or
			// null are not checked. Example: a limit of 48 with a maximum of 24 fails with a
			// message naming the property and 24. The maximum is read inside the condition, so it
			// is read only when a positive limit exists.
			if ((int?)target.CheckOutTimeLimit > 0)
			{
				if ((int?)target.CheckOutTimeLimit > (maximum = GlobalSettingsCache.Get("Options", "OverdueLimitMax", 0)) && maximum > 0)
				{
					e.Description = String.Format(Properties.Resource.IDS_0_MUSTBELESSTHANOREQUALTO_1,
													Csla.Validation.RuleArgs.GetPropertyName(e),
													maximum);
					valid = false;
				}
			}
			return valid;
		}

		protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
		{
			// the missing FK is known to be AltVendorNo
			if (rule.ForeignColumnName == "AltVendorNo" && rule.ForeignKeyTable.Equals("INVENTRY", StringComparison.OrdinalIgnoreCase))
			{
				// Accepts foreign keys that refer to objects still new in memory: a supplier
				// number found in the loaded supplier list, a rework item that is new and carries
				// the key, or a new common item with that CINo. Everything else falls back to the
				// base check. ContainsKey on AltVendors loads the list if needed.
				if (AltVendors.ContainsKey(key))
				{
					return true;
				}
			}
			else if (rule.ForeignColumnName == "ReworkedItemNumber")
			{
				if (FieldManager.FieldExists(ReworkItemObjectProperty))
				{
					INVENTRY newItem = ReworkItem;
					if (newItem != null && newItem.IsNew && Object.Equals(newItem.ItemNumber, key))
					{
						return true;
					}
				}
			}
			else if (rule.ForeignColumnName == "CINo")
			{
				if (FieldManager.FieldExists(CommonItemObjectProperty))
				{
					CommonItem commonItem = CommonItemObject;
					if (commonItem != null && commonItem.IsNew && Object.Equals(commonItem.CINo, key))
					{
						return true;
					}
				}
			}
			return base.OnMissingForeignKey(rule, key);
		}

		private static void AddClassReferentialIntegrityRules()
		{
			// Declares one entry per dependent table and column with IntegrityRule flags that the
			// base class applies when an item is deleted or renumbered. A column text containing a
			// newline adds a fixed condition, such as TableType=0 or TableName='INVENTRY', that
			// limits which rows of a shared table belong to items.
			IMPLEMENT_RELATEDTABLEEX("AltVendor", "ItemNumber",
                                   IntegrityRule.Delete | IntegrityRule.DeleteIfNoKeysRemain | IntegrityRule.ReassignBeforeDelete);
			IMPLEMENT_RELATEDTABLEEX("CheckOut", "Item", IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("Events", "ItemNumber",
                                   IntegrityRule.Neutralize | IntegrityRule.Cascade);
			IMPLEMENT_RELATEDTABLEEX("ItemSerial", "ItemNumber", IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("InventryGauge", "ItemNumber",
                                   IntegrityRule.Delete | IntegrityRule.DeleteIfNoKeysRemain);

			IMPLEMENT_RELATEDTABLEEX("ItemInventory", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("Kit", "KitNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("Kit", "ItemNumber", IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("PODetail", "Item", IntegrityRule.Neutralize);
			IMPLEMENT_RELATEDTABLEEX("PendingOrder", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("Station", "Item", IntegrityRule.Restrict);

            IMPLEMENT_RELATEDTABLEEX("Trans", "Item", IntegrityRule.Neutralize);
            // The transaction table is listed twice, for the current item column and for the old
            // item column, each with its own flags.
            IMPLEMENT_RELATEDTABLEEX("Trans", "OldItem", IntegrityRule.Neutralize | IntegrityRule.Cascade);

			IMPLEMENT_RELATEDTABLEEX("Transfers", "ItemNumber", IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("UserItem1", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("UserItem2", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("UserItem3", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("UserItem4", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("UserItem5", "ItemNumber", IntegrityRule.Delete);
			IMPLEMENT_RELATEDTABLEEX("UserItem6", "ItemNumber", IntegrityRule.Delete);

			// Self-reference
			IMPLEMENT_RELATEDTABLEEX("Inventry", "ReworkedItemNumber", IntegrityRule.Restrict);

			// Shared linked-file and user-data tables are filtered by TableType=0 so only rows
			// belonging to items are affected.
			IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=0", IntegrityRule.Delete | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='INVENTRY'", IntegrityRule.Ignore | IntegrityRule.StringKey);
			IMPLEMENT_RELATEDTABLEEX("ExtendUserData", "UDKEY1\nTableType=0", IntegrityRule.Delete | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("ExtendUserData", "UDKEY2\nTableType=0", IntegrityRule.Delete | IntegrityRule.Set);
			
			IMPLEMENT_RELATEDTABLEEX("TaskItem", "TaskItemNumber", IntegrityRule.Set | IntegrityRule.Neutralize);
			IMPLEMENT_RELATEDTABLEEX("WOTaskItem", "ItemNumber", IntegrityRule.Restrict | IntegrityRule.Set);
			
			IMPLEMENT_RELATEDTABLEEX("ItemLimit", "ItemNumber",
                                    IntegrityRule.Delete | IntegrityRule.DeleteIfNoKeysRemain);
			
			IMPLEMENT_RELATEDTABLEEX("ReservationDetail", "ReservationItemNumber",
                                                                                        IntegrityRule.Delete);
			
			IMPLEMENT_RELATEDTABLEEX("LotNumber", "LotItemNumber", IntegrityRule.Neutralize);
			
			IMPLEMENT_RELATEDTABLEEX("CheckList", "ItemNumber", IntegrityRule.Neutralize);
			IMPLEMENT_RELATEDTABLEEX("Transfers", "OriginalItemNumber", IntegrityRule.Reassign);
			IMPLEMENT_RELATEDTABLEEX("ItemRelationship", "ItemNumber", IntegrityRule.Delete);
			// A relationship row is tied to an item from both sides, as the owner and as the
			// related item, with different flags for each side.
			IMPLEMENT_RELATEDTABLEEX("ItemRelationship", "RelatedItemNumber", IntegrityRule.Delete | IntegrityRule.ReassignRelated);
			IMPLEMENT_RELATEDTABLEEX("ReservationDetail",
                                   "UsageItemNumber",
                                   IntegrityRule.Reassign);
			IMPLEMENT_RELATEDTABLEEX("Trans",
                                    "UsageItemNumber",
                                    IntegrityRule.Neutralize);
			IMPLEMENT_RELATEDTABLEEX("Transfers", "UsageItemNumber", IntegrityRule.Restrict | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("WODef", "OutputItemNumber", IntegrityRule.Restrict | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("WO", "OutputItemNumber", IntegrityRule.Restrict | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("RFID", "ItemNumber", IntegrityRule.Reassign);
			IMPLEMENT_RELATEDTABLEEX("RecoveryBillDetail",
                                    "RecBillItemNumber",
                                    IntegrityRule.Restrict | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("RequestDetail",
                                    "ReqDetItemNumber",
                                    IntegrityRule.Restrict | IntegrityRule.Set);
			IMPLEMENT_RELATEDTABLEEX("GlobalSettings",
                                    "String\nKeyName='Purchasing_ContractItemNumber'",
                                    IntegrityRule.Restrict | IntegrityRule.Set);

			IMPLEMENT_RELATEDTABLEEX("ItemLimitGrpExt",
                                    "ItemNumber",
                                    IntegrityRule.Delete);

        IMPLEMENT_RELATEDTABLEEX("ToolBagDetail",
                                "ItemNumber",
                                IntegrityRule.Delete | IntegrityRule.Set);

			IMPLEMENT_RELATEDTABLEEX("LinkedKeyword",
			                        "KeyName",
			                        IntegrityRule.Delete | IntegrityRule.Set);

			// The common-numbering rules are added after the item's own table entries.
			CommonItem.AddCNSRefIntRules();
		}

		/// <summary>
		/// Add object-defined referential integrity rules.
		/// </summary>
		protected override void AddReferentialIntegrityRules()
		{
			// Routes the base hook to the shared static rule list.
			AddClassReferentialIntegrityRules();
		}
		#endregion
		#region IPrimaryDescription
		[Browsable(false)]
		public string PrimaryDescription { get { return Description1; } }
		#endregion

		#region Search
		/// <summary>
		/// Returns a list of bins in a crib or if nothing is passed as a crib it returns the station
		/// list for the item across all cribs..
		/// </summary>
		/// <param name="crib"></param>
		/// <returns></returns>
		public IList<STATION> GetBinsInCrib(int? crib)
		{
			// With a crib, a fresh query returns saved bins in that crib; without one, the item's
			// loaded child collection is returned, which can include unsaved edits.
			if (crib.HasValue)
			{
				return WORMapperBusinessBase<STATION>.GetList("Item={0} AND Crib={1}", "", ItemNumber, crib.Value);
			}
			else
			{
				return BinCollection;
			}
		}
		#endregion Search

		#region IActiveRecord Members
		/// <summary>
		/// A null InactiveItem counts as active.
		/// </summary>
		bool IActiveRecord.IsActiveRecord { get { return !InactiveItem.GetValueOrDefault(); } }
		#endregion

		#region IChildFactory<STATION> Members
		bool IChildFactory<STATION>.CreateChild(IList<STATION> list, out STATION newChild)
		{
			// Every station child is created with index key generation and creation is reported as
			// successful.
			newChild = STATION.CreateChild(new WORMapperBusinessBase<STATION>.CreateCriteria(KeyGenerateType.Index));
			return true;
		}
		#endregion

		#region ISimpleTransaction Members

		public string FriendlyTypeName
		{
			get
			{
				return "Item";
			}
		}

		public string GetId()
		{
			return ItemNumber;
		}
		#endregion

		[Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public PagedEditableRootListBase<TRANS> PagedTransactionList
		{
			get
			{
				// Note that we're not qualifying ITEM, which might be ambiguous.
				SQLFilterBuilder builder = new SQLFilterBuilder();
				// Filters transactions on the item number and adds the shared transaction filter.
				// The paged list is fetched only when it is not yet loaded, so once loaded it is
				// returned as is, even if the item number changes later.
				builder.AppendFormat("ITEM={0}", ItemNumber);
                TRANS.AppendTransactionFilter(builder);
				if (!FieldManager.FieldExists(PagedTransactionListProperty) ||
					ReadProperty(PagedTransactionListProperty) == null)
				{
					LoadProperty(PagedTransactionListProperty, PagedEditableRootListBase<TRANS>.Get(builder.GetFilterString(), String.Empty, builder.Parameters));
				}
				return GetProperty(PagedTransactionListProperty);
			}
		}

		[Browsable(false)]
		public FieldSetList<InKits> InKits
		{
			get
			{
				// Loads, once, the kit rows that use this item as a component, ordered by kit
				// number.
				if (!FieldManager.FieldExists(InKitsProperty) || ReadProperty(InKitsProperty) == null)
				{
					LoadProperty(InKitsProperty, FieldSet<InKits>.GetList("KIT.ITEMNUMBER={0}", "KITNUMBER", ItemNumber));
				}
				return GetProperty(InKitsProperty);
			}
		}

		public int LinkedTableType { get { return (int)SearchTables.Inventory; } }

		[Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
		{
			// Lazily loads the linked files for the item through the related-child mechanism.
			get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
		}

		public static DataTable GetItemsWithLinkedImages(int? crib)
		{
			// Returns one row per item that has a station (in the given crib, when one is passed)
			// and at least one image-named linked file of table type 0, paired with the
			// alphabetically smallest such file name. Example: files "b.png" and "a.jpg" on item X
			// give X with "a.jpg". The crib number is passed as a parameter.
			SQLFilterBuilder builder = new SQLFilterBuilder();
			builder.Append("SELECT I.ITEMNUMBER,MIN(LF.FILENAME) FROM INVENTRY I ");
			builder.Append("INNER JOIN (SELECT KEYNAME, MIN(FILENAME) AS FILENAME FROM LINKEDFILES WHERE TABLETYPE = 0 AND (FILENAME LIKE '%.JPG' OR FILENAME LIKE '%.BMP' OR FILENAME LIKE '%.JPEG' OR FILENAME LIKE '%.PNG' OR FILENAME LIKE '%.GIF' OR FILENAME LIKE '%.TIF') GROUP BY KEYNAME) LF ON I.ITEMNUMBER = LF.KEYNAME ");
			builder.Append("INNER JOIN STATION S ON I.ITEMNUMBER = S.ITEM ");
			if (crib.HasValue)
			{
				builder.AppendFormat("WHERE S.CRIB = {0} ", crib.GetValueOrDefault(0));
			}
			builder.Append("GROUP BY I.ITEMNUMBER");
			return SQLCommandDataTableParams.Execute(builder.GetFilterString(), "Base", builder.Parameters);
		}

		#region IItemLimitParent Implementation
		IItemLimit IItemLimitParent.AddLimit(string CraftCode)
		{
			// Adds a limit row to the loaded list and sets its craft code; the row is saved with
			// the item.
			ITEMLIMIT newLimit = ItemLimits.AddNew();
			newLimit.CraftCode = CraftCode;
			return newLimit;
		}


		bool IItemLimitParent.IsGroup { get { return false; } }

		IEnumerable<IItemLimit> IItemLimitParent.GetLimitList()
		{
			// Exposes the loaded limit rows through the limit interface.
			return ItemLimits.AsEnumerable().Cast<IItemLimit>();
		}

		void IItemLimitParent.ResetLimitList()
		{
			// Clears the loaded list so the next read of ItemLimits reloads it.
			ClearChildProperty(ItemLimitsProperty);
		}

		#endregion
		#region Linked Keywords
		public WORMapperBusinessListBase<LinkedKeyword> LinkedKeywordList { get { return GetRelatedChildList<LinkedKeyword>(LinkedKeywordListProperty); } }

		/// <summary>
		/// Pending keyword text: null means nothing has been assigned, and Update merges the text
		/// into keyword rows only when it is non-null.
		/// </summary>
		private string _LinkedKeywordString { get; set; }
		public string LinkedKeywordString
		{
			get
			{
				//
				//	If someone has assigned a string, use it...
				//
				if (_LinkedKeywordString != null)
				{
					// An assigned string wins; otherwise the text is built from the current
					// keyword rows with a comma after each one, so keywords "a" and "b" read back
					// as "a,b,".
					return _LinkedKeywordString;
				}
				StringBuilder str = new StringBuilder();

				if (LinkedKeywordList != null)
				{
					foreach (LinkedKeyword lk in LinkedKeywordList)
					{
						str.Append(string.Format("{0},", lk.KeywordValue));
					}
				}
				return str.ToString();
			}
			set
			{
				// Stores the value through the field manager, then, when it differs, raises
				// changing and changed under the keyword list's name so bindings on the list
				// refresh.
				SetProperty(LinkedKeywordStringProperty, value);
				if (_LinkedKeywordString != value)
				{
					OnPropertyChanging(LinkedKeywordListProperty.Name);
					_LinkedKeywordString = value;
					OnPropertyChanged(LinkedKeywordListProperty.Name);
				}
			}
		}

		#endregion
		#region INVENTRY Properties

		[DataObjectField(true, false)]
		[DataMember]
		[DisplayColumn("Item", 0)]
		public string ItemNumber
		{
			get { return _itemNumber; }
			set
			{
				// Every column setter follows this pattern: compare, call OnPropertyChanging with
				// the property name, old value and field name so dirty tracking keeps the old
				// value for IsDirtyField, assign, then raise OnPropertyChanged. Nothing happens
				// when the value is unchanged.
				if (_itemNumber != value)
				{
					OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
					_itemNumber = value;
					OnPropertyChanged("ItemNumber");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Description", 3)]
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

		[DataMember]
		[DisplayColumn("Description2", 4)]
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

		[DataMember]
		[DisplayColumn("Price", 19)]
		public decimal? Price
		{
			get { return _price; }
			set
			{
				if (_price != value)
				{
					OnPropertyChanging("Price", _price, "_price");
					_price = value;
					OnPropertyChanged("Price");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public decimal? MonthToDate
		{
			get { return _monthToDate; }
			// Internal so only this assembly, for example UpdateTotals, can change the running
			// totals.
			internal set
			{
				if (_monthToDate != value)
				{
					OnPropertyChanging("MonthToDate", _monthToDate, "_monthToDate");
					_monthToDate = value;
					OnPropertyChanged("MonthToDate");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public decimal? YearToDate
		{
			get { return _yearToDate; }
			internal set
			{
				if (_yearToDate != value)
				{
					OnPropertyChanging("YearToDate", _yearToDate, "_yearToDate");
					_yearToDate = value;
					OnPropertyChanged("YearToDate");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public decimal? WeekToDate
		{
			get { return _weekToDate; }
			internal set
			{
				if (_weekToDate != value)
				{
					OnPropertyChanging("WeekToDate", _weekToDate, "_weekToDate");
					_weekToDate = value;
					OnPropertyChanged("WeekToDate");
				}
			}
		}

		[DataMember]
		public decimal? MonthlyRedFlag
		{
			get { return _monthlyRedFlag; }
			set
			{
				if (_monthlyRedFlag != value)
				{
					OnPropertyChanging("MonthlyRedFlag", _monthlyRedFlag, "_monthlyRedFlag");
					_monthlyRedFlag = value;
					OnPropertyChanged("MonthlyRedFlag");
				}
			}
		}

		[DataMember]
		public decimal? YearlyRedFlag
		{
			get { return _yearlyRedFlag; }
			set
			{
				if (_yearlyRedFlag != value)
				{
					OnPropertyChanging("YearlyRedFlag", _yearlyRedFlag, "_yearlyRedFlag");
					_yearlyRedFlag = value;
					OnPropertyChanged("YearlyRedFlag");
				}
			}
		}

		[DataMember]
		public decimal? WeeklyRedFlag
		{
			get { return _weeklyRedFlag; }
			set
			{
				if (_weeklyRedFlag != value)
				{
					OnPropertyChanging("WeeklyRedFlag", _weeklyRedFlag, "_weeklyRedFlag");
					_weeklyRedFlag = value;
					OnPropertyChanged("WeeklyRedFlag");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public decimal? LastYear
		{
			get { return _lastYear; }
			internal set
			{
				if (_lastYear != value)
				{
					OnPropertyChanging("LastYear", _lastYear, "_lastYear");
					_lastYear = value;
					OnPropertyChanged("LastYear");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Note", -1)]
		public string ShortDesc
		{
			get { return _shortDesc; }
			set
			{
				if (_shortDesc != value)
				{
					OnPropertyChanging("ShortDesc", _shortDesc, "_shortDesc");
					_shortDesc = value;
					OnPropertyChanged("ShortDesc");
				}
			}
		}

		[DataMember]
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

		[DataMember]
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

		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("Supplier", 6)]
		public string VendorNumber
		{
			get { return _vendorNumber; }
			// Set by the PrimaryVendor setter alongside AltVendorNo rather than edited directly.
			internal set
			{
				if (_vendorNumber != value)
				{
					OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
					_vendorNumber = value;
					OnPropertyChanged("VendorNumber");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Type", 1)]
		public short? ItemType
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

		[DataMember]
		[DisplayColumn("Group", 2)]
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
					// Runs after the change is raised so the buyer group default follows the new
					// class.
					OnItemClassChanged();
				}
			}
		}

		[DataMember]
		public string ReworkedItemNumber
		{
			get { return _reworkedItemNumber; }
			set
			{
				if (_reworkedItemNumber != value)
				{
					OnPropertyChanging("ReworkedItemNumber", _reworkedItemNumber, "_reworkedItemNumber");
					// Changing this runs the rework rules in their registered order.
					_reworkedItemNumber = value;
					OnPropertyChanged("ReworkedItemNumber");
				}
			}
		}

		[DataMember]
		[DisplayColumn("UPC Code", 5)]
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

		[DataMember]
		[DisplayColumn("Comment", 7)]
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

		[DataMember]
		[DisplayColumn("Serialized", 18)]
		public int? Serialized
		{
			get { return _serialized; }
			set
			{
				if (_serialized != value)
				{
					OnPropertyChanging("Serialized", _serialized, "_serialized");
					_serialized = value;
					// Changing this re-runs the serialization rule, which may immediately change
					// the value again, for example forcing a gauge back to 1.
					OnPropertyChanged("Serialized");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Price Type", 15)]
		public short? PriceType
		{
			get { return _priceType; }
			set
			{
				if (_priceType != value)
				{
					OnPropertyChanging("PriceType", _priceType, "_priceType");
					_priceType = value;
					OnPropertyChanged("PriceType");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Manufacturer", 8)]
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

		[DataMember]
		[DisplayColumn("Mfr #", 9)]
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

		[DataMember]
		[DisplayColumn("Def. Issue Qty", -1)]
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

		[DataMember]
		public int? UseInPlantQuantity
		{
			get { return _useInPlantQuantity; }
			set
			{
				if (_useInPlantQuantity != value)
				{
					OnPropertyChanging("UseInPlantQuantity", _useInPlantQuantity, "_useInPlantQuantity");
					_useInPlantQuantity = value;
					OnPropertyChanged("UseInPlantQuantity");
				}
			}
		}

		[DataMember]
		public int? IncludeReworked
		{
			get { return _includeReworked; }
			set
			{
				if (_includeReworked != value)
				{
					OnPropertyChanging("IncludeReworked", _includeReworked, "_includeReworked");
					_includeReworked = value;
					OnPropertyChanged("IncludeReworked");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Special", -1)]
		public string Special
		{
			get { return _special; }
			set
			{
				if (_special != value)
				{
					OnPropertyChanging("Special", _special, "_special");
					_special = value;
					OnPropertyChanged("Special");
				}
			}
		}

		[DataMember]
		public short? Restricted
		{
			get { return _restricted; }
			set
			{
				if (_restricted != value)
				{
					OnPropertyChanging("Restricted", _restricted, "_restricted");
					_restricted = value;
					OnPropertyChanged("Restricted");
				}
			}
		}

		[DataMember]
		public int? ReceiveNewAsRework
		{
			get { return _receiveNewAsRework; }
			set
			{
				if (_receiveNewAsRework != value)
				{
					OnPropertyChanging("ReceiveNewAsRework", _receiveNewAsRework, "_receiveNewAsRework");
					_receiveNewAsRework = value;
					OnPropertyChanged("ReceiveNewAsRework");
				}
			}
		}

		[DataMember]
		public byte? AllowMaintenance
		{
			get { return _allowMaintenance; }
			set
			{
				if (_allowMaintenance != value)
				{
					OnPropertyChanging("AllowMaintenance", _allowMaintenance, "_allowMaintenance");
					_allowMaintenance = value;
					OnPropertyChanged("AllowMaintenance");
				}
			}
		}

		[DataMember]
		public bool? TrackUsage
		{
			get { return _trackUsage; }
			set
			{
				if (_trackUsage != value)
				{
					OnPropertyChanging("TrackUsage", _trackUsage, "_trackUsage");
					_trackUsage = value;
					OnPropertyChanged("TrackUsage");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Status", 10)]
		public string ItemStatusCode
		{
			get { return _itemStatusCode; }
			set
			{
				if (_itemStatusCode != value)
				{
					OnPropertyChanging("ItemStatusCode", _itemStatusCode, "_itemStatusCode");
					_itemStatusCode = value;
					OnPropertyChanged("ItemStatusCode");
				}
			}
		}

		[DataMember]
		public short? CheckOutTimeLimit
		{
			get { return _checkOutTimeLimit; }
			set
			{
				if (_checkOutTimeLimit != value)
				{
					OnPropertyChanging("CheckOutTimeLimit", _checkOutTimeLimit, "_checkOutTimeLimit");
					_checkOutTimeLimit = value;
					OnPropertyChanged("CheckOutTimeLimit");
				}
			}
		}

		[DataMember]
		public byte? AllowOvrTimeLimit
		{
			get { return _allowOvrTimeLimit; }
			set
			{
				if (_allowOvrTimeLimit != value)
				{
					OnPropertyChanging("AllowOvrTimeLimit", _allowOvrTimeLimit, "_allowOvrTimeLimit");
					_allowOvrTimeLimit = value;
					OnPropertyChanged("AllowOvrTimeLimit");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Track Lot #", -1)]
		public bool TrackLotNumber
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

		[ReadOnly(true)]
		[DataMember]
		public int? CINo
		{
			get { return _cINo; }
			internal set
			{
				if (_cINo != value)
				{
					// Internal; changed by the CommonItemObject setter, CopyCNSFields and
					// DetachCINumber, and Update checks its dirty state to decide whether to
					// relink.
					OnPropertyChanging("CINo", _cINo, "_cINo");
					_cINo = value;
					OnPropertyChanged("CINo");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public int? ClassNo
		{
			get { return _classNo; }
			internal set
			{
				if (_classNo != value)
				{
					OnPropertyChanging("ClassNo", _classNo, "_classNo");
					_classNo = value;
					OnPropertyChanged("ClassNo");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public int? CIRevision
		{
			get { return _cIRevision; }
			internal set
			{
				if (_cIRevision != value)
				{
					OnPropertyChanging("CIRevision", _cIRevision, "_cIRevision");
					_cIRevision = value;
					OnPropertyChanged("CIRevision");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		[DisplayColumn("C.N.S. #", 13)]
		public string CINumber
		{
			get { return _cINumber; }
			internal set
			{
				if (_cINumber != value)
				{
					OnPropertyChanging("CINumber", _cINumber, "_cINumber");
					_cINumber = value;
					OnPropertyChanged("CINumber");
				}
			}
		}

		[DataMember]
		public bool? LinkCINumber
		{
			get { return _linkCINumber; }
			set
			{
				if (_linkCINumber != value)
				{
					OnPropertyChanging("LinkCINumber", _linkCINumber, "_linkCINumber");
					_linkCINumber = value;
					OnPropertyChanged("LinkCINumber");
				}
			}
		}

		[DataMember]
		public bool? LinkCIDescription1
		{
			get { return _linkCIDescription1; }
			set
			{
				if (_linkCIDescription1 != value)
				{
					OnPropertyChanging("LinkCIDescription1", _linkCIDescription1, "_linkCIDescription1");
					_linkCIDescription1 = value;
					OnPropertyChanged("LinkCIDescription1");
				}
			}
		}

		[DataMember]
		public bool? LinkCIDescription2
		{
			get { return _linkCIDescription2; }
			set
			{
				if (_linkCIDescription2 != value)
				{
					OnPropertyChanging("LinkCIDescription2", _linkCIDescription2, "_linkCIDescription2");
					_linkCIDescription2 = value;
					OnPropertyChanged("LinkCIDescription2");
				}
			}
		}

		[DataMember]
		public bool? NoInterSiteTransfers
		{
			get { return _noInterSiteTransfers; }
			set
			{
				if (_noInterSiteTransfers != value)
				{
					OnPropertyChanging("NoInterSiteTransfers", _noInterSiteTransfers, "_noInterSiteTransfers");
					_noInterSiteTransfers = value;
					OnPropertyChanged("NoInterSiteTransfers");
				}
			}
		}

		[DataMember]
		public short? ItemStockFromCrib
		{
			get { return _itemStockFromCrib; }
			set
			{
				if (_itemStockFromCrib != value)
				{
					OnPropertyChanging("ItemStockFromCrib", _itemStockFromCrib, "_itemStockFromCrib");
					_itemStockFromCrib = value;
					OnPropertyChanged("ItemStockFromCrib");
				}
			}
		}

		[DataMember]
		public bool? UseCheckList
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

		[DataMember]
		[DisplayColumn("Buyer Group", 16)]
		public string BuyerGroupID
		{
			get { return _buyerGroupID; }
			set
			{
				if (_buyerGroupID != value)
				{
					OnPropertyChanging("BuyerGroupID", _buyerGroupID, "_buyerGroupID");
					_buyerGroupID = value;
					OnPropertyChanged("BuyerGroupID");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public DateTime? InventryAdddate
		{
			get { return _inventryAdddate; }
			internal set
			{
				if (_inventryAdddate != value)
				{
					OnPropertyChanging("InventryAdddate", _inventryAdddate, "_inventryAdddate");
					_inventryAdddate = value;
					// The assigned time is cut to whole seconds after assignment, so the stored
					// stamp has no milliseconds.
					Utilities.StripMilliseconds(ref _inventryAdddate);
					OnPropertyChanged("InventryAdddate");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public string InventryAdduid
		{
			get { return _inventryAdduid; }
			internal set
			{
				if (_inventryAdduid != value)
				{
					OnPropertyChanging("InventryAdduid", _inventryAdduid, "_inventryAdduid");
					_inventryAdduid = value;
					OnPropertyChanged("InventryAdduid");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public DateTime? InventryUpdatedate
		{
			get { return _inventryUpdatedate; }
			internal set
			{
				if (_inventryUpdatedate != value)
				{
					OnPropertyChanging("InventryUpdatedate", _inventryUpdatedate, "_inventryUpdatedate");
					_inventryUpdatedate = value;
					Utilities.StripMilliseconds(ref _inventryUpdatedate);
					OnPropertyChanged("InventryUpdatedate");
				}
			}
		}

		[ReadOnly(true)]
		[DataMember]
		public string InventryUpdateuid
		{
			get { return _inventryUpdateuid; }
			internal set
			{
				if (_inventryUpdateuid != value)
				{
					OnPropertyChanging("InventryUpdateuid", _inventryUpdateuid, "_inventryUpdateuid");
					_inventryUpdateuid = value;
					OnPropertyChanged("InventryUpdateuid");
				}
			}
		}

		[DataMember]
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

		[DataMember]
		public int? AltVendorNo
		{
			get { return _altVendorNo; }
			set
			{
				if (_altVendorNo != value)
				{
					// Kept in step with PrimaryVendor. Assigning it directly does not update
					// VendorNumber or the supplier cache.
					OnPropertyChanging("AltVendorNo", _altVendorNo, "_altVendorNo");
					_altVendorNo = value;
					OnPropertyChanged("AltVendorNo");
				}
			}
		}

		[DataMember]
		public byte? RequiresInspection
		{
			get { return _requiresInspection; }
			set
			{
				if (_requiresInspection != value)
				{
					OnPropertyChanging("RequiresInspection", _requiresInspection, "_requiresInspection");
					_requiresInspection = value;
					OnPropertyChanged("RequiresInspection");
				}
			}
		}

		[DataMember]
		public short? CertifiedSystem
		{
			get { return _certifiedSystem; }
			set
			{
				if (_certifiedSystem != value)
				{
					OnPropertyChanging("CertifiedSystem", _certifiedSystem, "_certifiedSystem");
					_certifiedSystem = value;
					OnPropertyChanged("CertifiedSystem");
				}
			}
		}

		[DataMember]
		public byte? CriticalItemOption
		{
			get { return _criticalItemOption; }
			set
			{
				if (_criticalItemOption != value)
				{
					OnPropertyChanging("CriticalItemOption", _criticalItemOption, "_criticalItemOption");
					_criticalItemOption = value;
					OnPropertyChanged("CriticalItemOption");
				}
			}
		}

		[DataMember]
		public short? Locked
		{
			get { return _locked; }
			set
			{
				if (_locked != value)
				{
					OnPropertyChanging("Locked", _locked, "_locked");
					_locked = value;
					// The lock rule resets this to 0 whenever the certification value is below
					// Normal.
					OnPropertyChanged("Locked");
				}
			}
		}

		[DataMember]
		public bool? LockKitBOM
		{
			get { return _lockKitBOM; }
			set
			{
				if (_lockKitBOM != value)
				{
					OnPropertyChanging("LockKitBOM", _lockKitBOM, "_lockKitBOM");
					_lockKitBOM = value;
					OnPropertyChanged("LockKitBOM");
				}
			}
		}
	

		[DataMember]
		[DisplayColumn("Inactive", 11)]
		public bool? InactiveItem
		{
			get { return _inactiveItem; }
			set
			{
				if (_inactiveItem != value)
				{
					OnPropertyChanging("InactiveItem", _inactiveItem, "_inactiveItem");
					_inactiveItem = value;
					OnPropertyChanged("InactiveItem");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Count Class", 14)]
		public int? CycleCountClassNo
		{
			get { return _cycleCountClassNo; }
			set
			{
				if (_cycleCountClassNo != value)
				{
					OnPropertyChanging("CycleCountClassNo", _cycleCountClassNo, "_cycleCountClassNo");
					_cycleCountClassNo = value;
					OnPropertyChanged("CycleCountClassNo");
				}
			}
		}

		[DataMember]
		[DisplayColumn("Unit Of Measure (Issue)", 12)]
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

		[DataMember]
		public byte? AutoScrapOption
		{
			get { return _autoScrapOption; }
			set
			{
				if (_autoScrapOption != value)
				{
					OnPropertyChanging("AutoScrapOption", _autoScrapOption, "_autoScrapOption");
					_autoScrapOption = value;
					OnPropertyChanged("AutoScrapOption");
				}
			}
		}

		/// <summary>
		/// Unlike the neighboring columns it carries no DataMember, so data-contract serialization
		/// omits it.
		/// </summary>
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
		#endregion
		#region IObjectHelper
		object IObjectHelper.this[string memberName]
		{
			get
			{
				// Gives the mapper access to fields by member name, returning the raw field
				// without change events. Names not listed are passed to IObjectHelperUnknownGet.
				switch (memberName)
				{
					case "_itemNumber": return _itemNumber;
					case "_description1": return _description1;
					case "_description2": return _description2;
					case "_price": return _price;
					case "_monthToDate": return _monthToDate;
					case "_yearToDate": return _yearToDate;
					case "_weekToDate": return _weekToDate;
					case "_monthlyRedFlag": return _monthlyRedFlag;
					case "_yearlyRedFlag": return _yearlyRedFlag;
					case "_weeklyRedFlag": return _weeklyRedFlag;
					case "_lastYear": return _lastYear;
					case "_shortDesc": return _shortDesc;
					case "_accessCode": return _accessCode;
					case "_vendorNumber": return _vendorNumber;
					case "_itemType": return _itemType;
					case "_itemClass": return _itemClass;
					case "_reworkedItemNumber": return _reworkedItemNumber;
					case "_uPCCode": return _uPCCode;
					case "_comments": return _comments;
					case "_serialized": return _serialized;
					case "_priceType": return _priceType;
					case "_manufacturer": return _manufacturer;
					case "_mfrNumber": return _mfrNumber;
					case "_defaultQty": return _defaultQty;
					case "_useInPlantQuantity": return _useInPlantQuantity;
					case "_includeReworked": return _includeReworked;
					case "_special": return _special;
					case "_restricted": return _restricted;
					case "_receiveNewAsRework": return _receiveNewAsRework;
					case "_allowMaintenance": return _allowMaintenance;
					case "_trackUsage": return _trackUsage;
					case "_itemStatusCode": return _itemStatusCode;
					case "_checkOutTimeLimit": return _checkOutTimeLimit;
					case "_allowOvrTimeLimit": return _allowOvrTimeLimit;
					case "_trackLotNumber": return _trackLotNumber;
					case "_cINo": return _cINo;
					case "_classNo": return _classNo;
					case "_cIRevision": return _cIRevision;
					case "_cINumber": return _cINumber;
					case "_linkCINumber": return _linkCINumber;
					case "_linkCIDescription1": return _linkCIDescription1;
					case "_linkCIDescription2": return _linkCIDescription2;
					case "_noInterSiteTransfers": return _noInterSiteTransfers;
					case "_itemStockFromCrib": return _itemStockFromCrib;
					case "_useCheckList": return _useCheckList;
					case "_buyerGroupID": return _buyerGroupID;
					case "_inventryAdddate": return _inventryAdddate;
					case "_inventryAdduid": return _inventryAdduid;
					case "_inventryUpdatedate": return _inventryUpdatedate;
					case "_inventryUpdateuid": return _inventryUpdateuid;
					case "_itemFODControl": return _itemFODControl;
					case "_altVendorNo": return _altVendorNo;
					case "_requiresInspection": return _requiresInspection;
					case "_certifiedSystem": return _certifiedSystem;
					case "_criticalItemOption": return _criticalItemOption;
					case "_locked": return _locked;
					case "_inactiveItem": return _inactiveItem;
					case "_cycleCountClassNo": return _cycleCountClassNo;
					case "_issueUnitOfMeasure": return _issueUnitOfMeasure;
					case "_autoScrapOption": return _autoScrapOption;
					case "_delayedIssueInterval": return _delayedIssueInterval;
					case "_accessCodeEx": return _accessCodeEx;
					case "_lockKitBOM": return _lockKitBOM;
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// Nulls arriving while loading are ignored, so fields keep their defaults; this
				// also keeps the bool cast for _trackLotNumber from unboxing a null. Outside
				// loading, values are written straight to the fields, bypassing change
				// notification and rules.
				if (value == null && IsLoading)
				{
					return;
				}

				switch (memberName)
				{
					case "_itemNumber": _itemNumber = (string)value; break;
					case "_description1": _description1 = (string)value; break;
					case "_description2": _description2 = (string)value; break;
					case "_price": _price = (decimal?)value; break;
					case "_monthToDate": _monthToDate = (decimal?)value; break;
					case "_yearToDate": _yearToDate = (decimal?)value; break;
					case "_weekToDate": _weekToDate = (decimal?)value; break;
					case "_monthlyRedFlag": _monthlyRedFlag = (decimal?)value; break;
					case "_yearlyRedFlag": _yearlyRedFlag = (decimal?)value; break;
					case "_weeklyRedFlag": _weeklyRedFlag = (decimal?)value; break;
					case "_lastYear": _lastYear = (decimal?)value; break;
					case "_shortDesc": _shortDesc = (string)value; break;
					case "_accessCode": _accessCode = (string)value; break;
					case "_vendorNumber": _vendorNumber = (string)value; break;
					case "_itemType": _itemType = (short?)value; break;
					case "_itemClass": _itemClass = (string)value; break;
					case "_reworkedItemNumber": _reworkedItemNumber = (string)value; break;
					case "_uPCCode": _uPCCode = (string)value; break;
					case "_comments": _comments = (string)value; break;
					case "_serialized": _serialized = (int?)value; break;
					case "_priceType": _priceType = (short?)value; break;
					case "_manufacturer": _manufacturer = (string)value; break;
					case "_mfrNumber": _mfrNumber = (string)value; break;
					case "_defaultQty": _defaultQty = (int?)value; break;
					case "_useInPlantQuantity": _useInPlantQuantity = (int?)value; break;
					case "_includeReworked": _includeReworked = (int?)value; break;
					case "_special": _special = (string)value; break;
					case "_restricted": _restricted = (short?)value; break;
					case "_receiveNewAsRework": _receiveNewAsRework = (int?)value; break;
					case "_allowMaintenance": _allowMaintenance = (byte?)value; break;
					case "_trackUsage": _trackUsage = (bool?)value; break;
					case "_itemStatusCode": _itemStatusCode = (string)value; break;
					case "_checkOutTimeLimit": _checkOutTimeLimit = (short?)value; break;
					case "_allowOvrTimeLimit": _allowOvrTimeLimit = (byte?)value; break;
					case "_trackLotNumber": _trackLotNumber = (bool)value; break;
					case "_cINo": _cINo = (int?)value; break;
					case "_classNo": _classNo = (int?)value; break;
					case "_cIRevision": _cIRevision = (int?)value; break;
					case "_cINumber": _cINumber = (string)value; break;
					case "_linkCINumber": _linkCINumber = (bool?)value; break;
					case "_linkCIDescription1": _linkCIDescription1 = (bool?)value; break;
					case "_linkCIDescription2": _linkCIDescription2 = (bool?)value; break;
					case "_noInterSiteTransfers": _noInterSiteTransfers = (bool?)value; break;
					case "_itemStockFromCrib": _itemStockFromCrib = (short?)value; break;
					case "_useCheckList": _useCheckList = (bool?)value; break;
					case "_buyerGroupID": _buyerGroupID = (string)value; break;
					case "_inventryAdddate": _inventryAdddate = (DateTime?)value; break;
					case "_inventryAdduid": _inventryAdduid = (string)value; break;
					case "_inventryUpdatedate": _inventryUpdatedate = (DateTime?)value; break;
					case "_inventryUpdateuid": _inventryUpdateuid = (string)value; break;
					case "_itemFODControl": _itemFODControl = (byte?)value; break;
					case "_altVendorNo": _altVendorNo = (int?)value; break;
					case "_requiresInspection": _requiresInspection = (byte?)value; break;
					case "_certifiedSystem": _certifiedSystem = (short?)value; break;
					case "_criticalItemOption": _criticalItemOption = (byte?)value; break;
					case "_locked": _locked = (short?)value; break;
					case "_inactiveItem": _inactiveItem = (bool?)value; break;
					case "_cycleCountClassNo": _cycleCountClassNo = (int?)value; break;
					case "_issueUnitOfMeasure": _issueUnitOfMeasure = (string)value; break;
					case "_autoScrapOption": _autoScrapOption = (byte?)value; break;
					case "_delayedIssueInterval": _delayedIssueInterval = (int?)value; break;
					case "_accessCodeEx": _accessCodeEx = (string)value; break;
					case "_lockKitBOM": _lockKitBOM = (bool?)value; break;
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}
		#endregion
		#region IComparable<INVENTRY>
		public int CompareTo(INVENTRY other)
		{
			// Orders by item number with string.Compare, where a null number sorts first; other
			// must be non-null.
			return string.Compare(_itemNumber, other._itemNumber);
		}
		#endregion
		#region ObjectCache
		/// <summary>
		/// Each dependency property pairs an object with the property that holds its key, for
		/// example InventoryGauge with ItemNumber and ReworkItem with ReworkedItemNumber.
		/// </summary>
		private static DependencyPropertyInfo<InventryGauge, string> InventryGaugeObjectProperty = (DependencyPropertyInfo<InventryGauge, string>)RegisterProperty<InventryGauge>(new DependencyPropertyInfo<InventryGauge, string>("InventoryGauge", "ItemNumber"));
		private static DependencyPropertyInfo<CommonItem, int?> CommonItemObjectProperty = (DependencyPropertyInfo<CommonItem, int?>)RegisterProperty<CommonItem>(new DependencyPropertyInfo<CommonItem, int?>("CommonItemObject", "CINo"));
		private static DependencyPropertyInfo<INVENTRY, string> ReworkItemObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("ReworkItem", "ReworkedItemNumber"));
		private static PropertyInfo<PagedEditableRootListBase<TRANS>> PagedTransactionListProperty = RegisterProperty<PagedEditableRootListBase<TRANS>>(new PropertyInfo<PagedEditableRootListBase<TRANS>>("PagedTransactionList"));
		private static PropertyInfo<FieldSetList<InKits>> InKitsProperty = RegisterProperty<FieldSetList<InKits>>(new PropertyInfo<FieldSetList<InKits>>("InKits"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>> LinkedKeywordListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedKeyword>>(new PropertyInfo<WORMapperBusinessListBase<LinkedKeyword>>("LinkedKeywordList"));
		private static PropertyInfo<string> LinkedKeywordStringProperty = RegisterProperty<string>(new PropertyInfo<string>("LinkedKeywordString"));
		#endregion
		#region Collection Property
		/// <summary>
		/// Registers the child lists; GetRelatedChildList loads each one on first read, which is
		/// why code elsewhere tests FieldExists before touching them.
		/// </summary>
		private static PropertyInfo<WORMapperBusinessListBase<AltVendor>> AltVendorsProperty = RegisterProperty<WORMapperBusinessListBase<AltVendor>>(new PropertyInfo<WORMapperBusinessListBase<AltVendor>>("AltVendors"));
		private static PropertyInfo<WORMapperBusinessListBase<CheckList>> CheckListProperty = RegisterProperty<WORMapperBusinessListBase<CheckList>>(new PropertyInfo<WORMapperBusinessListBase<CheckList>>("CheckList"));
		private static PropertyInfo<WORMapperBusinessListBase<ITEMLIMIT>> ItemLimitsProperty = RegisterProperty<WORMapperBusinessListBase<ITEMLIMIT>>(new PropertyInfo<WORMapperBusinessListBase<ITEMLIMIT>>("ItemLimits"));
		private static PropertyInfo<WORMapperBusinessListBase<ItemRelationship>> ItemRelationshipsProperty = RegisterProperty<WORMapperBusinessListBase<ItemRelationship>>(new PropertyInfo<WORMapperBusinessListBase<ItemRelationship>>("ItemRelationships"));
		private static PropertyInfo<WORMapperBusinessListBase<ItemRelationship>> WhereUsedRelationshipsProperty = RegisterProperty<WORMapperBusinessListBase<ItemRelationship>>(new PropertyInfo<WORMapperBusinessListBase<ItemRelationship>>("WhereUsedRelationships"));
		private static PropertyInfo<WORMapperBusinessListBase<ItemSerial>> SerialIDCollectionProperty = RegisterProperty<WORMapperBusinessListBase<ItemSerial>>(new PropertyInfo<WORMapperBusinessListBase<ItemSerial>>("SerialIDCollection"));
		private static PropertyInfo<WORMapperBusinessListBase<KIT>> KitDetailsProperty = RegisterProperty<WORMapperBusinessListBase<KIT>>(new PropertyInfo<WORMapperBusinessListBase<KIT>>("KitDetails"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinksProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("Links"));
		private static PropertyInfo<WORMapperBusinessListBase<LotNumber>> LotNumberListProperty = RegisterProperty<WORMapperBusinessListBase<LotNumber>>(new PropertyInfo<WORMapperBusinessListBase<LotNumber>>("LotNumberList"));
		private static PropertyInfo<WORMapperBusinessListBase<PODETAIL>> PurchasingHistoryProperty = RegisterProperty<WORMapperBusinessListBase<PODETAIL>>(new PropertyInfo<WORMapperBusinessListBase<PODETAIL>>("PurchasingHistory"));
		private static PropertyInfo<WORMapperBusinessListBase<ReservationDetail>> ReservationDetailListProperty = RegisterProperty<WORMapperBusinessListBase<ReservationDetail>>(new PropertyInfo<WORMapperBusinessListBase<ReservationDetail>>("ReservationDetailList"));
		private static PropertyInfo<WORMapperBusinessListBase<STATION>> BinCollectionProperty = RegisterProperty<WORMapperBusinessListBase<STATION>>(new PropertyInfo<WORMapperBusinessListBase<STATION>>("BinCollection"));
		private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
		private static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));
		#endregion
		#region Collection Navigation Properties

		public WORMapperBusinessListBase<AltVendor> AltVendors
		{
			get { return GetRelatedChildList<AltVendor>(AltVendorsProperty); }
		}
		public WORMapperBusinessListBase<CheckList> CheckList
		{
			get { return GetRelatedChildList<CheckList>(CheckListProperty); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<ITEMLIMIT> ItemLimits
		{
			get { return GetRelatedChildList<ITEMLIMIT>(ItemLimitsProperty); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<ItemRelationship> ItemRelationships
		{
			get { return GetRelatedChildList<ItemRelationship>(ItemRelationshipsProperty); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<ItemRelationship> WhereUsedRelationships
		{
			// Uses RelatedItemNumber as the key column, so this returns relationship rows where
			// this item is the related item.
			get { return GetRelatedChildList<ItemRelationship>(WhereUsedRelationshipsProperty, "RelatedItemNumber"); }
		}
		public WORMapperBusinessListBase<ItemSerial> SerialIDCollection
		{
			get { return GetRelatedChildList<ItemSerial>(SerialIDCollectionProperty); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<KIT> KitDetails
		{
			// Kit lines are keyed on KitNumber and read in KIT.KITSEQUENCE order.
			get { return GetRelatedChildList<KIT>(KitDetailsProperty, "KitNumber", "KIT.KITSEQUENCE"); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> Links
		{
			get { return GetRelatedChildList<LinkedFiles>(LinksProperty); }
		}
		[Browsable(false)]
		public WORMapperBusinessListBase<LotNumber> LotNumberList
		{
			get { return GetRelatedChildList<LotNumber>(LotNumberListProperty); }
		}
		[Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public WORMapperBusinessListBase<PODETAIL> PurchasingHistory
		{
			get { return GetRelatedChildList<PODETAIL>(PurchasingHistoryProperty); }
		}
		[Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public WORMapperBusinessListBase<ReservationDetail> ReservationDetailList
		{
			// Reservation lines are found through their ReservationItemNumber column.
			get { return GetRelatedChildList<ReservationDetail>(ReservationDetailListProperty, "ReservationItemNumber"); }
		}
		public WORMapperBusinessListBase<STATION> BinCollection
		{
			get { return GetRelatedChildList<STATION>(BinCollectionProperty); }
		}
		[Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
		{
			get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
		}
		[Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public WORMapperBusinessListBase<TRANS> TransactionList
		{
			get { return GetRelatedChildList<TRANS>(TransactionListProperty); }
		}
		#endregion

		#region Create New Item Options
		[Serializable]
		public class CreateLikeOptions : 
                     TransactionableObject<CreateLikeOptions>
		{
			protected CreateLikeOptions()
			{
				// Supplier data is copied by default; custom field, calibration and kit copying
				// start false.
				CopyPrimarySupplierData = true;
			}

			public static CreateLikeOptions Create(INVENTRY inv)
			{
				// Created through the data portal so DataPortal_Create proposes a number, then the
				// source item is attached.
				CreateLikeOptions options = DataPortal.Create<CreateLikeOptions>();
				options.CopyFromItem = inv;

				return options;
			}

			protected override void DataPortal_Create()
			{
				// Proposes the next generated number and checks rules immediately, so the
				// required, exists and unique checks report before the user edits anything.
				NewItemNumber = KeyGenerator.GetNextKey<INVENTRY>();
				ValidationRules.CheckRules();
			}

			#region CreateLikeOptions Properties
			private static PropertyInfo<string> NewItemNumberProperty = RegisterProperty<string>(new PropertyInfo<string>("NewItemNumber"));
			/// <summary>
			/// Gets or sets the ItemNumber for the new item that will be created
			/// </summary>
			public string NewItemNumber
			{
				get { return GetProperty(NewItemNumberProperty); }
				set { SetProperty(NewItemNumberProperty, value); }
			}

			private static PropertyInfo<string> CopyFromItemNumberProperty = RegisterProperty<string>(new PropertyInfo<string>("CopyFromItemNumber"));
			/// <summary>
			/// Gets or sets the ItemNumber of the item that will be copied from
			/// </summary>
			public string CopyFromItemNumber
			{
				get { return GetProperty(CopyFromItemNumberProperty); }
				set { SetProperty(CopyFromItemNumberProperty, value); }
			}


			private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("CopyFromItem", "CopyFromItemNumber"));
			/// <summary>
			/// Gets or sets the item that will be copied from
			/// </summary>
			[Browsable(false)]
			public INVENTRY CopyFromItem
			{
				get { return GetDependencyProperty(INVENTRYObjectProperty, CopyFromItemNumber); }
				// Keeps CopyFromItemNumber in step with the assigned item so the number-based
				// rules see the same source.
				set { SetDependencyProperty(INVENTRYObjectProperty, value, CopyFromItemNumberProperty); }
			}

			/// <summary>
			/// Gets the Description1 from the copy-from item
			/// </summary>
			public string Description1
			{
				get 
				{
					// Falls back to empty when no source item is set.
					if (CopyFromItem != null)
					{
						return CopyFromItem.Description1;
					}
					return String.Empty; 
				}
			}

			/// <summary>
			/// Gets the Description2 from the copy-from item
			/// </summary>
			public string Description2
			{
				get
				{
					// Same fallback as the first description.
					if (CopyFromItem != null)
					{
						return CopyFromItem.Description2;
					}
					return String.Empty;
				}
			}

			private static PropertyInfo<bool> CopyPrimarySupplierDataProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CopyPrimarySupplierData"));
			/// <summary>
			/// Determines if the item primary supplier data should be copied from the copy-from item
			/// </summary>
			public bool CopyPrimarySupplierData
			{
				get { return GetProperty(CopyPrimarySupplierDataProperty); }
				set { SetProperty(CopyPrimarySupplierDataProperty, value); }
			}

			private static PropertyInfo<bool> CopyCustomFieldDataProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CopyCustomFieldData"));
			/// <summary>
			/// Determines if the item custom fields should be copied from the copy-from item
			/// </summary>
			public bool CopyCustomFieldData
			{
				get { return GetProperty(CopyCustomFieldDataProperty); }
				set { SetProperty(CopyCustomFieldDataProperty, value); }
			}

			private static PropertyInfo<bool> CopyCalibrationDataProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CopyCalibrationData"));
			/// <summary>
			/// Determines if the item calibration data should be copied from the copy-from item
			/// </summary>
			public bool CopyCalibrationData
			{
				get { return GetProperty(CopyCalibrationDataProperty); }
				set { SetProperty(CopyCalibrationDataProperty, value); }
			}

			private static PropertyInfo<bool> CopyKitDataProperty = RegisterProperty<bool>(new PropertyInfo<bool>("CopyKitData"));
			/// <summary>
			/// Determines if the kit data should be copied from the copy-from item (if the copy-from item is a kit)
			/// </summary>
			public bool CopyKitData
			{
				get { return GetProperty(CopyKitDataProperty); }
				set { SetProperty(CopyKitDataProperty, value); }
			}
			#endregion
			#region Validation Rules

			protected override void AddBusinessRules()
			{
				base.AddBusinessRules();

				// The new number is required and must not already exist as an item number; the
				// source number is required and must resolve to an existing item; choosing
				// calibration copying adds a warning.
				ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, NewItemNumberProperty);
				ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, CopyFromItemNumberProperty);
				ValidationRules.AddRule(Csla.WORMapper.Validation.CommonRules.DependencyPropertyKeyValueExists, new Csla.WORMapper.Validation.CommonRules.DependencyRuleArgs(CopyFromItemNumberProperty, INVENTRYObjectProperty));
				ValidationRules.AddRule(Csla.WORMapper.Validation.CommonRules.UniqueName<INVENTRY>, new Csla.WORMapper.Validation.CommonRules.ColumnNameRuleArgs( NewItemNumberProperty, "ItemNumber"));
				ValidationRules.AddRule(CalibrationCopyNotImplemented, CopyCalibrationDataProperty);
			}

			//
			// Until we implement the calibration table copies, this warns the user that they will be very disappointed in the outcome..
			//
			protected static bool CalibrationCopyNotImplemented(CreateLikeOptions target, RuleArgs e)
			{
				// Reported as a warning, so it informs the user without blocking the copy.
				bool valid = true;
				if (target.CopyCalibrationData)
				{
					e.Description = Properties.Resource.IDS_MSG_COPYINGOFCALIBRATIONDATAISONLYPARTIALLYIMPLEMENTED;
					e.Severity = RuleSeverity.Warning;
					valid = false;
				}
				return valid;
			}
			#endregion
		}

		#endregion

		#region LinkedKeyword List Merge

		private class LinkedKeywordListMergeEngine : SimpleMergeEngine<LinkedKeyword, string>
		{
			public LinkedKeywordListMergeEngine(INVENTRY item, IList<LinkedKeyword> leftList, IList<string> rightList)
			{
				// The left list holds the current keyword rows and the right list the new strings,
				// matched by keyword text.
				ItemObject = item;
				LeftList = leftList;
				RightList = rightList;
			}

			private INVENTRY ItemObject { get; set; }

			protected override int Compare(LinkedKeyword leftItem, string rightItem)
			{
				// Uses string.Compare, which is culture-sensitive and case-sensitive, so "Drill"
				// and "drill" count as different keywords.
				return string.Compare(leftItem.KeywordValue, rightItem);
      }
        
      protected override AdvanceFlag MatchedItem(LinkedKeyword leftItem, string rightItem)
      {
				//
				//	No action required for LinkedKeywords..
				//
				return base.MatchedItem(leftItem, rightItem);
			}

			protected override AdvanceFlag UnmatchedLeftItem(LinkedKeyword leftItem)
			{
				// A row whose text no longer appears is marked for deferred delete instead of
				// being removed from the list immediately.
				leftItem.DeferredDelete = true;
				return base.UnmatchedLeftItem(leftItem);
			}

			protected override AdvanceFlag UnmatchedRightItem(string rightItem)
			{
				// Empty strings, such as the one left by a trailing comma, are skipped. Otherwise
				// the keyword record for inventory is looked up by text and, if absent, created
				// and saved at once through its own Save call, whose returned instance supplies
				// the keyword number for the new link row.
				if (!string.IsNullOrEmpty(rightItem))
				{
					Keyword k = WORMapperBusinessBase<Keyword>.GetFirst("ObjectType={0} AND KeywordValue={1}", null, (int)ValviVik.CribMaster.Data.SearchTables.Inventory, rightItem);
					if (k == null)
					{
						k = WORMapperBusinessBase<Keyword>.Create();
						k.KeywordValue = rightItem;
						k.ObjectType = (int)ValviVik.CribMaster.Data.SearchTables.Inventory;
						k = k.Save();
					}
					
					// The link row is added to the item's list with the item number and keyword
					// number and is saved with the item.
					LinkedKeyword lk = ItemObject.LinkedKeywordList.AddNew();
					lk.KeyName = ItemObject.ItemNumber;
					lk.KeywordNo = k.KeywordNo;
				}

				return base.UnmatchedRightItem(rightItem);
      }
		}
#endregion

	#region DatabaseConstant

	/// <summary>
	/// Values follow declaration order, so None is 0, DueDate 1 and Immediate 2;
	/// NoTrackUsageWithAutoScrap compares the stored byte against None.
	/// </summary>
	public enum AutoScrapOptions
	{
		None,
		DueDate,
		Immediate
	}
	#endregion DatabaseConstant
    }
}
