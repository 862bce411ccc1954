using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.Data.SqlClient;

using System.Xml.Serialization;

using DevExpress.Data.Filtering;

using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Serialization;
using Csla.WORMapper;

using Wilson.ORMapper;

using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using ImportContext = ValviVik.CribMaster.Data.Util.ImportContext;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// ItemSerial
	/// </summary>
	[Serializable]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Add, "Gauge:Add Gauge")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Delete, "Gauge:Delete Gauge")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Edit, "Gauge:Edit Gauge")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Get, "Gauge:View Gauge")]
    [DisplayName("Serial ID")]
    [DataObject(true)]
	[DataContract]
	public partial class ItemSerial : PersistBase<ItemSerial>, ISupportCustomFields, ISerialized, IStatusDate, ValviVik.CribMaster.Data.Util.ICribContext, ValviVik.CribMaster.Data.Util.IPrimaryDescription, ValviVik.CribMaster.Data.Util.IActiveRecord, ValviVik.CribMaster.Data.Util.ILinkToAsset, ValviVik.CribMaster.Data.Util.IAcceptRfidAssignment, Csla.WORMapper.Validation.ICheckDeleteConstraint, ValviVik.CribMaster.Data.Util.ILinkedFiles, Csla.WORMapper.ISimpleTransaction, Csla.Core.ITrackStatus, Wilson.ORMapper.IObjectHelper, IComparable<ItemSerial>
	{

        // not included in the field manager, so it won't be saved to the database.
        [Csla.NotUndoable]
		private Csla.WORMapper.Util.SingleObjectCache<STATION> _StationCacheObj;

		// not included in the field manager, so it won't be saved to the database.
        [Csla.NotUndoable]
        private Csla.WORMapper.Util.SingleObjectCache<ItemSerial> _parentItemSerialCacheObj;

		// Synced to same item number as asset when saved.  Not included in the 
		// field manager, so it won't be saved to the database.  Please realize that
		// asset has a behavior like parent, so if it is already up to date, it won't
		// be updated.  Therefore there could be cases where it gets out of sync.  We address
		// this by updating the item number on the asset manually.
		[Csla.NotUndoable]
		private Csla.WORMapper.Util.SingleObjectCache<INVENTRY> _inventoryCacheObj;

		private string	_serialID;
		private string	_itemNumber;
		private string	_cribBin;
		private short?	_sequence;
		private string	_serialNumber;
		private int?	_status;
		private string	_parentID;
		private string	_comments;
		private DateTime? _statusDate;
        private DateTime? _dateInService;
        private DateTime? _expirationDate;
        private DateTime? _dateLastCount;
        private int?	_runUnits;
        private short?	_repairCalCycle;
        private string	_serialIDEmployee;
        private int?	_lotNo;
        private decimal?	_itemSerialCost;
		private string	_statusReasonCode;
        private string	_manufacturer;
        private string	_mfrNumber;
        private string	_altScanCode;
		private DateTime? _itemserialAdddate;
        private string	_itemserialAdduid;
		private DateTime? _itemserialUpdatedate;
        private string	_itemserialUpdateuid;
        private int?	_homeCrib;
        private byte?	_returnOption;
        private byte?	_assemblyStatus;
        private short?	_locked;
		private DateTime? _dateLastIssue;
		private int?	_assetNo;
		// INVENTRY columns
		private string	_description1;
		private string	_description2;
        private short?	_itemType;
        private string	_itemClass;
        private string	_invComments;
        private short?	_certifiedSystem;
		
		/// <summary>
		/// New serials start Unassigned, with the status date and in-service date both set to the
		/// same current time so the first history entry and the service start agree.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
            StatusDate = Csla.WORMapper.Util.DateTimeHelper.CurrentTime;
            DateInService = StatusDate;
			Status = (int)GaugeStatuses.Unassigned;
		}

		/// <summary>
		/// Only an Existing key-generate type carries a caller-chosen serial ID; any other criteria
		/// falls through to the plain create, leaving the key for GenerateKey to fill.
		/// </summary>
		protected override void DataPortal_Create(CreateCriteria criteria)
		{
			// The part of the criteria to interpret is the KeyValue part
			if (criteria.GenerateType == Csla.WORMapper.KeyGenerateType.Existing)
				SerialID = criteria.KeyValue.ToString();

			DataPortal_Create();
		}

		/// <summary>
		/// Copies item number, manufacturer and manufacturer number from the item; the serial ID is
		/// left empty and GenerateKey will produce one on save.
		/// </summary>
		public static ItemSerial CreateFromItem(INVENTRY item)
		{
			ItemSerial created = ItemSerial.Create();
			created.InitializeFromItem(item);
			return created;
		}
		
		private void InitializeFromItem(INVENTRY item)
		{
			ItemNumber = item.ItemNumber;
			Manufacturer = item.Manufacturer;
			MfrNumber = item.MfrNumber;
		}

		/// <summary>
		/// Same as the single-argument overload, but the serial ID is fixed up front through
		/// CreateCriteria with an Existing key.
		/// </summary>
		public static ItemSerial CreateFromItem(INVENTRY item, string serialId)
		{
			ItemSerial created = DataPortal.Create<ItemSerial>(
				new CreateCriteria(serialId));
			created.InitializeFromItem(item);
			return created;
		}

		/// <summary>
		/// Returning false when key generation is disabled tells the base class no key was
		/// produced, so the caller must have supplied SerialID. A serial ID already set is kept as
		/// is.
		/// </summary>
		protected override bool GenerateKey()
		{
			if (GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false))
			{
				return false;
			}

			if (String.IsNullOrEmpty(_serialID))
			{
                // Caching the new key keeps it as the pending value of _serialID; an empty result
                // from a local-only or disabled generator is not cached.
                _serialID = GetNextSerialId(false);
				if (!String.IsNullOrEmpty(_serialID))
					CacheValue("_serialID", _serialID);
			}

			return true;
		}

        /// <summary>
        /// A locally stored NextSerialID takes priority over the shared key table. When bLocalOnly
        /// is true and no local value exists, an empty string comes back instead of consuming a key
        /// from the table.
        /// </summary>
        internal static string GetNextSerialId(bool bLocalOnly)
        {
			string id = String.Empty;
	        if (!GlobalSettingsCache.Get("Options", "DisableKeyGen_ITEMSERIAL", false))
	        {
				id = LocalSettingsCache.Get("Options", "NextSerialID", "");
				if(String.IsNullOrEmpty(id))
				{
					if(!bLocalOnly)
						id=KeyGenerator.GetNextKey<ItemSerial>();
				}
				else if(!KeyGenerator.CollisionIncrementKey<ItemSerial>(ref id))
					id=string.Empty;
			}
	        return id;
        }

		/// <summary>
		/// Note: this method CANNOT be called inside an OnChildChanged event and make changes
		/// to PropertyFields as it is already within a PropertyChanged event from the child
		/// </summary>
		protected void OnItemNumberChanged()
		{
			// Prefers the parent object as the item source, since during a parent change the
			// cached Item lookup may not reflect the new item number yet.
			INVENTRY item = this.GetBaseObject() as INVENTRY;
			if (item == null)
				item = this.Item;
			if (item != null)
				InitializeFromItem(item);
		}

		/// <summary>
		/// Any named property change on the status setter re-runs the rules that depend on it
		/// (reason code, crib bin, status) so the pending-change messages stay current.
		/// </summary>
		protected override void OnChildChanged(object source, System.ComponentModel.PropertyChangedEventArgs propertyArgs, System.ComponentModel.ListChangedEventArgs listArgs)
		{
			base.OnChildChanged(source, propertyArgs, listArgs);

			if (source == StatusSetter && propertyArgs != null && !string.IsNullOrEmpty(propertyArgs.PropertyName))
				ValidationRules.CheckRules("StatusSetter");
		}

		/// <summary>
		/// A STATION parent implies the serial sits in that bin, so it takes the bin's item and
		/// leaves Unassigned for CheckedIn. An INVENTRY parent instead looks up a default bin.
		/// </summary>
		public override void OnNewParent(IParent parent)
		{
            Csla.Core.BusinessBase parentObject = this.GetBaseObject();
			STATION station;

            if (null != (station = parentObject as STATION))
			{
				ItemNumber = station.Item;
				
				// remember the bin was set in the database so any outstanding status changes that were not yet
				// saved will be left intact.  Same goes for REASSIGN.
				if (IsStatus(GaugeStatuses.Unassigned))
					Status = (int)GaugeStatuses.CheckedIn;
			}
            else if (parentObject is INVENTRY)
            {
                OnNewParentSetDefaultCribBin((INVENTRY)parentObject);
            }
		}

        /// <summary>
        /// Only acts when no status change is pending and the serial is CheckedIn or Unassigned, so
        /// an unsaved status change is never overwritten.
        /// </summary>
        private void OnNewParentSetDefaultCribBin(INVENTRY item)
        {
            if ((StatusSetter == null) && (IsStatus(GaugeStatuses.CheckedIn) || IsStatus(GaugeStatuses.Unassigned)))
            {
                // A missing bin, a missing station, or a bin stocked with a different item means
                // the serial needs a bin for the new item in the current crib. Otherwise the
                // existing assignment is removed.
                if (String.IsNullOrEmpty(this.CribBin) || (Station == null) || !String.Equals(Station.Item, Item.ItemNumber))
                {
                    string newCribBin;
                    if (BinLocator.GetCribBinInArea(out newCribBin, Crib.CurrentCribNo, item.ItemNumber, false))
                    {
                        CribBin = newCribBin;
                        Status = (int)GaugeStatuses.CheckedIn;
                    }
                    else
                    {
                        // No bin for this item in the current crib: the serial goes back to
                        // Unassigned without a bin, keeping CheckedIn only for serials that
                        // actually hold a bin.
                        CribBin = null;
                        Status = (int)GaugeStatuses.Unassigned;
                    }
                }
                else
                {
                    CribBin = null; // remove the existing assignment
                    Status = (int)GaugeStatuses.Unassigned;
                }
            }
		}

		[Browsable(false)]
		protected override bool IsDirtyLookup
		{
			get
			{
				// Condition must be true:
				// * Item Number has value and must be either a new record and has not yet been saved or has changed the item number
				return (base.IsNew && !String.IsNullOrEmpty(_itemNumber)) || base.IsDirtyField("_itemNumber");
			}
		}

		/// <summary>
		/// The status setter is written by Update and OnSaved through its own Update call; saving
		/// it as a normal child would write the transition twice.
		/// </summary>
		protected override bool OnSaveChild(object child)
		{
			// never persist the status setter record
			if (child == StatusSetter)
				return false;

			return true;
		}

		protected override void OnSave(Csla.WORMapper.TransactionContext transaction)
		{
			base.OnSave(transaction);
			
			// Keeps the key sources in step after an insert. A local client advances its stored
			// NextSerialID; otherwise a serial ID given explicitly is pushed into the shared key
			// table so later generated keys don't collide with it.
			if (IsNew)
			{
				string nextId = LocalSettingsCache.Get("Options", "NextSerialID", "" ); 
				if(!String.IsNullOrEmpty( nextId ))
				{
					// this is a local client
					nextId = KeyGenerator.GenerateNextKeyValue( nextId );
					LocalSettingsCache.Write("Options", "NextSerialID", nextId);
				}
				else if(IsDirtyField("_serialID"))
				{
					// serial id was set.  Need to update the setting key generator table with last key value inserted
					KeyGenerator.SetNextKey<ItemSerial>( _serialID );
				}
			}
			// Runs on every save, new or existing, so a pending asset unlink is applied in the
			// same transaction.
			ValviVik.CribMaster.Data.Util.LinkToAssetHelper.UnlinkAsset(transaction, this);
		}

		/// <summary>
		/// Only saves the asset when it was loaded through this object (field present and inventory
		/// cache touched), so an asset that was never loaded is not written.
		/// </summary>
		protected override void OnSelfSaved(Csla.WORMapper.TransactionContext transaction)
		{
			// if we have an associated asset that was loaded during validation, then
			// save it, as long as we did not delete it just above.
			if (FieldManager.FieldExists(AssetObjectProperty) && AssetObject != null && _inventoryCacheObj != null)
			{
				((ILinkToAsset)this).InitializeLinkedAsset(AssetObject);
				AssetObject.Update(transaction);

				// if we just created it, then set the foreign key
				if (AssetNo != AssetObject.AssetNo)
				{
					MarkOld();
					AssetNo = AssetObject.AssetNo;
					Update(transaction);
				}
			}
		}

		/// <summary>
		/// For a new serial with no explicit status setter, the intended bin and status are saved
		/// aside and the row is first inserted as Unassigned with no bin. The real move is then
		/// replayed through a status setter so the initial transition lands in the status history.
		/// PO receiving skips this.
		/// </summary>
		public override void Update(Csla.WORMapper.TransactionContext transaction)
		{
			// only a new serial record can cause the status setter to behave weird
            string cribBin = String.Empty;
            int? status = null;
			// Copy old status to create a status history record using the serial ID setter
			bool bUpdateRFID = false;
			
			if (IsNew)
			{
				if (StatusSetter == null && StatusSetterFactory != null && !AutoLocalContext<bool>.GetCurrent("ReceivingPO"))
				{
					cribBin = CribBin;
					status = Status.GetValueOrDefault();
                    CribBin = null;
					Status = (int)GaugeStatuses.Unassigned;
				}
			}
			else if (IsDirtyField("_itemNumber"))
			{
				// Defer the item I/O updating until AFTER the save completes
				// so the triggers will not think the item is duplicater primary key
                bUpdateRFID = true;
            }

            // The RFID update must follow the base update; doing it earlier lets database triggers
            // see the new item number before the serial row has it.
            base.Update(transaction);
            if(status != null)
            {
                // Initialize the transition from Unassigned to Assigned in a status setter object, so the 
                // atypical initial status/transition can be recorded in the serial status history
                StatusSetter = StatusSetterFactory(this);
				// Privileged, ForceTransfer and ForceHistory let the first transition out of
				// Unassigned bypass permission and transition checks while still writing a history
				// row.
				StatusSetter.Flags |= SerialStatusTransitionFlags.Privileged | SerialStatusTransitionFlags.ForceTransfer | SerialStatusTransitionFlags.ForceHistory;
                StatusSetter.Status = (GaugeStatuses)status;
                StatusSetter.CribBin = cribBin;
                StatusSetter.Update(transaction);
                StatusSetter = null;

				// Status setter has messed up the pipeline of this object if it was a read-only
				// object, but the data portal should have created it as editable, so we will
				// work with it editable, just in case it changes in the future.
                Refresh(this);
            }

            if(bUpdateRFID)
            {
				// Keeps RFID tags bound to this serial on the new item number; tags with no item
				// number are left alone.
				transaction.ExecuteCommand( "UPDATE RFID SET ITEMNUMBER={0} WHERE ITEMNUMBER IS NOT NULL AND SERIALID={1}",
					this.ItemNumber, this.SerialID );
            }
		}

		/// <summary>
		/// The setter is captured before saving because a successful save may clear the
		/// StatusSetter property.
		/// </summary>
		public override ItemSerial Save()
		{
			IItemSerialStatusSetter statusSetter = StatusSetter;
			try
			{
				return base.Save();
			}
			catch (Exception e)
			{
				if (statusSetter != null)
				{
					// Run validation rules on serial entry status setter if not already ran.
					// This is necessary because the serial entry object does not get saved due
					// to validation failing, and we don't want to lose that.
					try
					{
						// Failures from re-checking rules here are swallowed so the original save
						// exception is the one rethrown.
						ValidationRules.CheckRules("Status");
					}
					catch (System.Exception)
					{ }

					// Assign the full description of the exception thrown to the error message field, so
					// it can be shown clearly in the serial entry.  Make sure no messages already set.
					if (statusSetter.IsValid && String.IsNullOrEmpty(statusSetter.ErrorMessage))
						statusSetter.ErrorMessage = ExceptionHelper.GetInnermostMessage(e);
				}

				throw;
			}
		}

		/// <summary>
		/// Applies a pending status setter after this row is saved. The setter is cleared only when
		/// its update left it valid, so a failed transition stays visible for correction.
		/// </summary>
		protected override void OnSaved(Csla.WORMapper.TransactionContext transaction)
		{
			// If we are trying to assign a serial ID to a new record, then the status will pass over to the status setter.
			// The status setter is the one responsible for precisely coordinating the changes to the status history.
			// If the serial ID has changed, it will be reflected when the status setter has the serial ID property modified.
			// In either case, the serial ID gets updated in the status setter object and the save can continue.
			if(StatusSetter != null && StatusSetter.IsDirty)
			{
				// The setter works against a fresh copy when it has none or its copy carries a
				// different item number.
				if(StatusSetter.ItemSerialObject == null || !String.Equals( ItemNumber, StatusSetter.ItemSerialObject.ItemNumber ))
					StatusSetter.ItemSerialObject = Refresh();
				StatusSetter.Update(transaction);
                if(StatusSetter.IsValid)
					StatusSetter=null;
                Refresh(this);
			}
		}

		/// <summary>
		/// Delete and update rules for tables that reference this serial by ID, parent ID, kit ID
		/// or master gauge ID. Restrict blocks a delete while such rows exist.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
            // Gauge delete after ItemSerial is replaced.
            IMPLEMENT_RELATEDTABLEEX("Gauge", "SerialID", Csla.WORMapper.Util.IntegrityRule.DeleteAfterPrimaryReplaced);
			IMPLEMENT_RELATEDTABLEEX("CheckOut", "SerialID", Csla.WORMapper.Util.IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("TRANS", "SerialID", Csla.WORMapper.Util.IntegrityRule.Ignore);
			IMPLEMENT_RELATEDTABLEEX("ItemSerial", "ParentID", Csla.WORMapper.Util.IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("Transfers", "KitSerialID", Csla.WORMapper.Util.IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=2", Csla.WORMapper.Util.IntegrityRule.Disassociate);
            IMPLEMENT_RELATEDTABLEEX("SerialStatusHistory", "SerialID", Csla.WORMapper.Util.IntegrityRule.Disassociate);
            IMPLEMENT_RELATEDTABLEEX("SerialStatusHistory", "ParentID", Csla.WORMapper.Util.IntegrityRule.Disassociate);
            IMPLEMENT_RELATEDTABLEEX("Transfers", "SerialID", Csla.WORMapper.Util.IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("RFID", "SerialID", Csla.WORMapper.Util.IntegrityRule.Null);
			IMPLEMENT_RELATEDTABLEEX("GaugeCertify", "MasterGaugeID", Csla.WORMapper.Util.IntegrityRule.Restrict);
			IMPLEMENT_RELATEDTABLEEX("GaugeCertify", "AltMasterGaugeID", Csla.WORMapper.Util.IntegrityRule.Restrict);
            IMPLEMENT_RELATEDTABLEEX("CycleCountDetail", "SerialID", Csla.WORMapper.Util.IntegrityRule.Clear);
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='ITEMSERIAL'", Csla.WORMapper.Util.IntegrityRule.Ignore | Csla.WORMapper.Util.IntegrityRule.StringKey);
			
			// Removing the handler before adding it keeps exactly one subscription however many
			// times these rules are loaded.
			TableAudit.OnAuditRulesLoaded -= new EventHandler(TableAudit_OnAuditRulesLoaded);
			TableAudit.OnAuditRulesLoaded += new EventHandler(TableAudit_OnAuditRulesLoaded);
		}

		static void TableAudit_OnAuditRulesLoaded(object sender, EventArgs e)
		{
			List<Csla.WORMapper.Util.ReferentialIntegrityRule> rules = RefIntRulesManager.GetRulesForForeignTable(typeof(TableAuditHistory));
			// Narrows audit-history cleanup to ITEMSERIAL and GAUGE rows; this only applies when
			// exactly one rule targets TableAuditHistory.
			if(rules.Count == 1)
			{
				// Note: if condition is changed, then also update TableAudit.AuditDataChangeWith to allow the delete of the parent object
				rules[0].SetCondition( "TABLENAME='ITEMSERIAL' OR TABLENAME='GAUGE'" );
			}
		}

		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}

		[Browsable(false)]
		public string SerialIdProperty
		{
			get{ return SerialID; }
		}

		/// <summary>
		/// Station, parent serial and item lookups are cached per key and return null when their
		/// key field is empty.
		/// </summary>
		protected STATION GetStationObject()
		{
			if (String.IsNullOrEmpty(_cribBin))
				return null;

			if(_StationCacheObj == null)
				_StationCacheObj = new Csla.WORMapper.Util.SingleObjectCache<STATION>();
			return this._StationCacheObj.GetObject(_cribBin);
		}

        [Browsable(false)]
		public STATION Station
		{
			get{return GetStationObject();}
		}

        protected ItemSerial GetParentItemSerialObject()
        {
            if (String.IsNullOrEmpty(_parentID))
                return null;

            if (_parentItemSerialCacheObj == null)
                _parentItemSerialCacheObj = new Csla.WORMapper.Util.SingleObjectCache<ItemSerial>();
            return this._parentItemSerialCacheObj.GetObject(_parentID);
        }

        [Browsable(false)]
        public ItemSerial ParentSerial
        {
            get { return GetParentItemSerialObject(); }
        }

		public INVENTRY GetInventoryObject()
		{
			if (String.IsNullOrEmpty(_itemNumber))
				return null;

			if(_inventoryCacheObj == null)
				_inventoryCacheObj = new Csla.WORMapper.Util.SingleObjectCache<INVENTRY>();
			return this._inventoryCacheObj.GetObject(_itemNumber);
		}

		[Browsable(false)]
		public INVENTRY Item
		{
			get { return GetInventoryObject(); }
		}

        // Representation fields which is good for reports only as changes to the sourc item will not be synced to these fields until the 
        // ITEMSERIAL table is updated.
        public string ItemDescription1 { get { return this._description1; } }
        public string ItemDescription2 { get { return this._description2; } }

        /// <summary>
        /// Only a gauge-type serial with a gauge record has certifications. Every other case gets a
        /// new empty list so callers never get null.
        /// </summary>
        [Browsable(false)]
        public WORMapperBusinessListBase<GaugeCertify> GaugeCertifyList
        {
            get
            {
                WORMapperBusinessListBase<GaugeCertify> gaugeCertifyList = null;
                if (IsItemType(ItemTypes.Gauge) && this.Gauge != null)
                    gaugeCertifyList = this.Gauge.GaugeCertifyList;

                if (gaugeCertifyList == null)
                    gaugeCertifyList = WORMapperBusinessListBase<GaugeCertify>.Create();

                return gaugeCertifyList;
            }
        }

		[Browsable(false)]
		public SerialStatus SerialStatus
		{
			// A null status reads as Unassigned.
			get { return SerialStatus.SerialStatusCache.ReadCache(_status ?? (int)GaugeStatuses.Unassigned); }
		}

        [Browsable(true)]
        public string SerialStatusDescription
        {
            get { return GetStatusDescription(); }
        }

		[Browsable(false)]
		public StatusReasonCode StatusReasonCodeObject
		{
			get { return ValviVik.CribMaster.Data.StatusReasonCode.StatusReasonCodeCache.ReadCache(StatusReasonCode); }
		}

        [Browsable(false)]
        public Crib HomeCribObject
        {
            get
            {
                if (_homeCrib == null)
                    return null;
                return Crib.GetCachedCrib((int)_homeCrib);
            }
        }

        static PropertyInfo<IItemSerialStatusSetter> StatusSetterProperty = RegisterProperty<IItemSerialStatusSetter>(new PropertyInfo<IItemSerialStatusSetter>("StatusSetter"));
        public IItemSerialStatusSetter StatusSetter
        {
            get { return GetProperty<IItemSerialStatusSetter>(StatusSetterProperty); }
            set { SetProperty<IItemSerialStatusSetter>(StatusSetterProperty, value); }
        }

        /// <summary>
        /// Unlike the StatusSetter getter, this creates and loads a setter from the factory when
        /// none exists. LoadProperty does not mark the object dirty.
        /// </summary>
        public IItemSerialStatusSetter GetStatusSetter()
        {
            IItemSerialStatusSetter statusSetter = ReadProperty<IItemSerialStatusSetter>(StatusSetterProperty);
            if (statusSetter == null)
            {
                statusSetter = StatusSetterFactory(this);
                LoadProperty<IItemSerialStatusSetter>(StatusSetterProperty, statusSetter);
            }

            return statusSetter;
        }
		
		/// <summary>
		/// One entry per reachable status. The current status is added at the end when no
		/// transition leads back to it, so a bound control can still show the value it holds.
		/// </summary>
		public List<Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair> AvailableStatusNameValueList( bool bIncludePrivileged )
		{
			List<Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair> nvList = new List<Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair>();
			IList<SerialStatusTransition> avail = AvailableStatusTransitions(bIncludePrivileged);
			
			// Make sure nothing is added twice, and also make sure the current status is in the list if there is no
			// transition available from current status, so as to preserve the control not loosing the value it's trying to display
			bool bFound = false;
			foreach (SerialStatusTransition t in avail)
			{
				if (IsStatus(t.ToStatus))
					bFound = true;
				Csla.NameValueListBase<int, string>.NameValuePair serialStatus =
					ValviVik.CribMaster.Data.NameValueLists.SerialStatusList.GetList().GetItemByKey((int)t.ToStatus);
				nvList.Add(new Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair(
					(GaugeStatuses)serialStatus.Key, serialStatus.Value));
			}

			if (!bFound)
			{
				Csla.NameValueListBase<int, string>.NameValuePair serialStatus =
					ValviVik.CribMaster.Data.NameValueLists.SerialStatusList.GetList().GetItemByKey((int)(Status ?? 0));
				nvList.Add(new Csla.NameValueListBase<GaugeStatuses, string>.NameValuePair(
					(GaugeStatuses)serialStatus.Key, serialStatus.Value));
			}

			return nvList;
		}

        public IList<SerialStatusTransition> AvailableStatusTransitions()
        {
            return AvailableStatusTransitions(true);
        }
        /// <summary>
        /// A transition qualifies when it starts at the current status, passes the privilege
        /// filter, and carries the Gauge flag for gauge items or the Serial flag for everything
        /// else.
        /// </summary>
        public IList<SerialStatusTransition> AvailableStatusTransitions(bool bIncludePrivileged)
        {
            GaugeStatuses status = (GaugeStatuses)(Status ?? (int)GaugeStatuses.Unassigned);
            List<SerialStatusTransition> availTransitions = new List<SerialStatusTransition>();
            foreach (SerialStatusTransition sst in SerialStatusTransition.SerialStatusTrans)
            {
                // check for status being an available transition
                if (sst.FromStatus != status)
                    continue;

                // check privilege of the transition
                if (!bIncludePrivileged && sst.IsFlagSet(SerialStatusTransitionFlags.Privileged))
                    continue;

                // check item type for whether Gauge (or not?) tools allow this transition
                if(!(sst.IsFlagSet(SerialStatusTransitionFlags.Gauge) && IsItemType(ItemTypes.Gauge)) &&
                    !(sst.IsFlagSet(SerialStatusTransitionFlags.Serial) && !IsItemType(ItemTypes.Gauge)))
                {
                    continue;
                }
                availTransitions.Add(sst);
            }
            return availTransitions;
        }

		public string GetStatusDescription()
		{
			// Unlike IsStatus, a null status is looked up as key 0 here.
			return ValviVik.CribMaster.Data.NameValueLists.SerialStatusList.GetList().GetItemByKey(_status ?? 0).Value;
		}

		public static string GetStatusDescription(GaugeStatuses status)
		{
			return ValviVik.CribMaster.Data.NameValueLists.SerialStatusList.GetList().GetItemByKey((int)status).Value;
		}

		public string GetDetailedDescription()
		{
			return SerialID + " (" + ItemNumber + ") " + ItemDescription1;
		}

        /// <summary>
        /// First tries the transition's own permission, falling back to the default for its target
        /// status, with "&lt;type&gt;" replaced by "Inspected Tool" or "Gauge". If that fails it
        /// tries the generic "Serial ID Status:Change to &lt;status&gt;" permission. Both are
        /// checked against GetCrib().
        /// </summary>
        public bool HasStatusPermission(SerialStatusTransition sst)
        {
			bool access = false;
			
			string permReq = sst.Access;
			if (string.IsNullOrEmpty(permReq))
				permReq = SerialStatusTransition.SerialStatusNullTrans[(int)sst.ToStatus].Access;

			if (!string.IsNullOrEmpty(permReq))
			{
				permReq = permReq.Replace("<type>", this.InspectedTool ? "Inspected Tool" : "Gauge");
				access = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(permReq, GetCrib());
			}
			
			if (!access)
			{
				permReq = "Serial ID Status:Change to " + ValviVik.CribMaster.Data.NameValueLists.SerialStatusList.GetList().GetItemByKey((int)(sst.ToStatus)).Value;
				access = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(permReq, GetCrib());
			}

            return access;
        }

        #region Status query helpers

		public bool IsAssemblyStatus(AssemblyStatuses status)
		{
			return (byte)status == (AssemblyStatus ?? 0);
		}

		public bool IsStatus( GaugeStatuses status )
		{
			return (int)status == (Status ?? (int)GaugeStatuses.Unassigned);
		}
		
		/// <summary>
		/// Only the first transition matching the from and to pair is considered; with
		/// bCheckPermission its permission result is returned directly.
		/// </summary>
		public bool IsStatusTransitionAvailable( GaugeStatuses status, bool bCheckPermission )
		{
			GaugeStatuses currentStatus = (GaugeStatuses)(Status ?? (int)GaugeStatuses.Unassigned);
			foreach (SerialStatusTransition sst in SerialStatusTransition.SerialStatusTrans)
			{
				if (sst.FromStatus == currentStatus && sst.ToStatus == status)
				{
					if (bCheckPermission)
					{
						return HasStatusPermission(sst);
					}
					else
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		#endregion

        public int GetEffectiveHomeCrib()
        {
			string previousBin;
			return GetEffectiveHomeCrib(out previousBin);
        }

		/// <summary>
		/// Returns the effective home crib, which takes into consideration the
		/// explicitly set home crib, the current bin, and whether a prior bin can
		/// be found to make a determination on this tool's home crib.
		/// </summary>
		/// <param name="previousBin">reference to receive the bin that was used to
		/// determine the home crib, which could be the prior bin or current bin</param>
		/// <returns>Crib number from the effective home crib</returns>
		public int GetEffectiveHomeCrib(out string previousBin)
		{
			previousBin = String.Empty;

			int homeCrib = 0;
			if ((HomeCrib ?? 0) != 0)
			{
				homeCrib = (int)HomeCrib;
			}
			else if (!String.IsNullOrEmpty(CribBin) && !STATION.HasTemporaryBinName(CribBin))
			{
				homeCrib = STATION.CribOf(CribBin);
			}

			// If we haven't been able to find the home crib at this point, then attempt to look up
			// the prior bin that was used to determine the home crib
			if (homeCrib == 0)
			{
				previousBin = LocatePreviousBin();
				// Returns straight away here, so previousBin is set only when it actually decided
				// the crib.
				if (!String.IsNullOrEmpty(previousBin))
					return STATION.CribOf(previousBin);
			}

			// If prior bin isn't useful, return the home crib again
			if (homeCrib == 0 && !String.IsNullOrEmpty(CribBin))
				homeCrib = STATION.CribOf(CribBin);

			// If all else fails, we can't determine where this item is coming from
			return homeCrib;
		}

		/// <summary>
		/// Finds the latest history bin for this serial with status 1 or 3 whose station still
		/// holds this item, is in the given crib, and has no bin type or a bin type other than 1.
		/// </summary>
		public string LocatePreviousBin(int nCrib)
		{
			// Take last bin we were checked in to that still belongs to current item
			SerialStatusHistory ssh = SerialStatusHistory.GetFirst(
				"SERIALID={0} AND STATUS IN ({1},{2}) AND EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = SERIALSTATUSHISTORY.CRIBBIN AND STATION.ITEM={3} AND STATION.CRIB={4} AND (STATION.BINTYPE IS NULL OR STATION.BINTYPE <> {5}))",
				"STATUSDATE DESC",
				SerialID,
				1, 3,
				ItemNumber, nCrib, 1);

			if (ssh != null)
				return ssh.CribBin;

			return String.Empty;
		}

		/// <summary>
		/// Same lookup as the crib-specific overload, but across all cribs.
		/// </summary>
		public string LocatePreviousBin()
		{
			// Take last bin we were checked in to that still belongs to current item
			SerialStatusHistory ssh = SerialStatusHistory.GetFirst(
				"SERIALID={0} AND STATUS IN ({1},{2}) AND EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = SERIALSTATUSHISTORY.CRIBBIN AND STATION.ITEM={3} AND (STATION.BINTYPE IS NULL OR STATION.BINTYPE <> {4}))",
				"STATUSDATE DESC",
				SerialID,
				1, 3,
				ItemNumber, 1);

			if (ssh != null)
				return ssh.CribBin;

			return String.Empty;
		}

		/// <summary>
		/// A missing setting defaults to HomeCribOnly.
		/// </summary>
		public static ItemSerial.ReturnOptions GetHomeCribReturnOption(ItemTypes type)
		{
			string settingName = (type == ItemTypes.Gauge ? "GaugeReturnState" : "SIDReturnState");
			return (ItemSerial.ReturnOptions)GlobalSettingsCache.Get("Options", settingName, (int)ItemSerial.ReturnOptions.HomeCribOnly);
		}

        /// <summary>
        /// Resolved in order: the serial's own option, then the home crib's option, then the
        /// item-type setting. 0 (Default) at any level defers to the next.
        /// </summary>
        public ItemSerial.ReturnOptions GetHomeCribReturnOption()
		{
			ItemSerial.ReturnOptions returnOption;
			if ((ReturnOption ?? 0) == 0)
			{
				// Item serial's return option is 'Default' : check the home crib's return option
				// before falling back on the item type default
				if (HomeCribObject == null ||
					(HomeCribObject.ReturnOption ?? 0) == 0)
				{
					returnOption = GetHomeCribReturnOption(GetItemType());
				}
				else
				{
					returnOption = (ItemSerial.ReturnOptions)HomeCribObject.ReturnOption;
				}
			}
			else
			{
				returnOption = (ItemSerial.ReturnOptions)ReturnOption;
			}

			return returnOption;
        }

        /// <summary>
        /// Applies recursively drilling up to grandparent and returning serial item object that does
        /// not have a parent ID
        /// </summary>
        /// <returns></returns>
        public ItemSerial GetTopLevelParent()
        {
            ItemSerial topLevelParent = null;
            ItemSerial current = this;
            int loopCheck = 0; // prevent infinite loop, if topmost parent references itself for example

            while (!String.IsNullOrEmpty(current.ParentID) && ((current = ItemSerial.Get(current.ParentID)) != null) && (loopCheck< 10))
            {
                if (String.IsNullOrEmpty(current.ParentID))
                {
                    topLevelParent = current;
                    break;
                }
                loopCheck++;
            }

            return topLevelParent;
        }

        /// <returns>For a tool with status change records, the previous status is returned.
        /// For a tool with no status change records, the current status is returned.</returns>
        public GaugeStatuses GetPreviousStatus()
        {
            SerialStatusHistory ssh = SerialStatusHistory.GetFirst(
                "SERIALID={0} AND STATUS <> {1}",
                "STATUSDATE DESC",
                SerialID,
                Status ?? (int)GaugeStatuses.Unassigned);

            if (ssh != null)
                return (GaugeStatuses)ssh.Status;

            return (GaugeStatuses)(Status ?? (int)GaugeStatuses.Unassigned);
        }

        /// <summary>
        /// Writes a snapshot of the current status fields and drops the cached history list so the
        /// next read includes the new row.
        /// </summary>
        public void RecordStatusHistory(Csla.WORMapper.TransactionContext context, string employeeId, DateTime date)
        {
            SerialStatusHistory serialStatus = SerialStatusHistory.Create();
            serialStatus.SerialId = this.SerialID;
            serialStatus.Status = this.Status;
            serialStatus.EmployeeId = employeeId;
            serialStatus.StatusDate = date;
            serialStatus.SerialIDEmployee = this.SerialIDEmployee;
            serialStatus.StatusReasonCode = this.StatusReasonCode;
            serialStatus.CribBin = this.CribBin;
            serialStatus.ParentId = this.ParentID;
            serialStatus.Update( context );
			ClearChildProperty(StatusHistoryProperty);
        }

        #region ILinkToAsset Members

        public string AssetID
        {
            get { return SerialID; }
        }

        public int AssetType
        {
            get { return (int)AssetTypes.Tool; }
        }

        static PropertyInfo<bool> UnlinkPendingProperty = RegisterProperty<bool>(new PropertyInfo<bool>("UnlinkPending"));

        bool ILinkToAsset.UnlinkPending
        {
            get { return GetProperty(UnlinkPendingProperty); }
            set { SetProperty(UnlinkPendingProperty, value); }
        }

        static PropertyInfo<bool> EnablePreventiveMaintenanceProperty = RegisterProperty<bool>(new PropertyInfo<bool>("EnablePreventiveMaintenance"));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool EnablePreventiveMaintenance
        {
            get
            {
                if (!this.FieldManager.FieldExists(EnablePreventiveMaintenanceProperty))
                {
                    // Computed once on first read: on only when no unlink is pending and a linked
                    // asset exists. After that the stored value is used.
                    LoadProperty(EnablePreventiveMaintenanceProperty, !((ILinkToAsset)this).UnlinkPending && (AssetNo ?? 0) != 0 && AssetObject != null);
                }
                return GetProperty(EnablePreventiveMaintenanceProperty);
            }
            set { SetProperty(EnablePreventiveMaintenanceProperty, value); }
        }

        /// <summary>
        /// Reuses an existing asset with this serial's ID unless it belongs to another asset type,
        /// in which case nothing is linked and the current AssetObject, possibly null, is returned.
        /// </summary>
        Asset ILinkToAsset.CreateLinkedAsset()
        {
            if (AssetObject == null)
            {
                Asset asset = Asset.GetFirst( "ASSETID={0}", "", SerialID );

                if (asset != null && asset.AssetTypeNo != 0 && asset.AssetTypeNo != (short)AssetTypes.Tool)
                    return AssetObject;

                if (asset == null)
                    asset = Asset.Create();
                
                ((ILinkToAsset)this).InitializeLinkedAsset(asset);
                AssetObject = asset;
            }
            return AssetObject;
        }

        void ILinkToAsset.InitializeLinkedAsset(Asset candidate)
        {
            candidate.AssetID = SerialID;
            candidate.AssetTypeNo = (short)AssetTypes.Tool;
            candidate.AssetSerialNumber = SerialNumber;
            if (Item != null)
            {
                candidate.AssetDescription = Asset.TrimToFitDatabaseField(Item.Description1, "AssetDescription");
                candidate.AssetDateInService = this.DateInService;

                // Serial values come first, then the gauge definition's values for gauge items,
                // then the item's, each trimmed to fit its column.
                string manu = Manufacturer;
                string model = MfrNumber;
                if(Item.IsItemType(ItemTypes.Gauge) && InventryGauge != null)
                {
                    if (string.IsNullOrEmpty(manu))
                        manu = InventryGauge.Manufacturer;
                    if (string.IsNullOrEmpty(model))
                        model = InventryGauge.Model;
                }

                if (string.IsNullOrEmpty(manu))
                    manu = Item.Manufacturer;
                if (string.IsNullOrEmpty(model))
                    model = Item.MfrNumber;
                candidate.AssetManufacturer = Asset.TrimToFitDatabaseField(manu, "AssetManufacturer");
                candidate.AssetModelNumber = Asset.TrimToFitDatabaseField(model, "AssetModelNumber");
            }
        }

        static DependencyPropertyInfo<Asset, int?> AssetObjectProperty = (DependencyPropertyInfo<Asset, int?>)RegisterProperty<Asset>(new DependencyPropertyInfo<Asset, int?>("AssetObject", "AssetNo"));
        [Browsable(false)]
        public Asset AssetObject
        {
            get { return GetDependencyProperty(AssetObjectProperty, AssetNo); }
            set 
            { 
                int? key;
                SetDependencyProperty<Asset, int?>(AssetObjectProperty, value, out key);
                AssetNo = key;
            }
        }

        /// <summary>
        /// A new asset has no row yet when foreign keys are checked, so its own pending number is
        /// let through.
        /// </summary>
        protected override bool OnMissingForeignKey(Csla.WORMapper.Util.ReferentialIntegrityRule rule, object key)
        {
            // allow a new record, even if there are errors in the business rules down the chain
            if (rule.PrimaryType == typeof(Asset) && FieldManager.FieldExists(AssetObjectProperty) && key.Equals(this.AssetObject.AssetNo))
                return true;

            return false;
        }

        #endregion

        /// <summary>
        /// Gauge is keyed by SerialID, so its key follows this serial's ID.
        /// </summary>
        static DependencyPropertyInfo<Gauge, string> GaugeObjectProperty = (DependencyPropertyInfo<Gauge, string>)RegisterProperty<Gauge>(new DependencyPropertyInfo<Gauge, string>("Gauge", "SerialID"));
        [Browsable(false)]
        public Gauge Gauge
        {
            get
            {
                string keyValue;

                // make sure any GUI interactions or referential integrity using the Gauge object when it
                // is new is dependent on the ItemSerial key used before it is saved
                object oldValue;
                // While an existing serial's ID is being changed, the gauge is still found under
                // the old, stored ID.
                if (!IsNew && IsDirtyField("_serialID", out oldValue))
                    keyValue = oldValue.ToString();
                else
                    keyValue = this.SerialID;

                return GetDependencyProperty(GaugeObjectProperty, keyValue);
            }
            // Reparenting the gauge first, then calling OnNewParent, lets it adjust its pending
            // changes to this serial before the dependency is stored.
            set
            {
				string oldKeyValue = this.SerialID;

                // Implied transfer of parentship by washing the parent object twice
                if (value != null)
                {
                    ((IEditableBusinessObject)value).SetParent(this);
					value.SerialId = oldKeyValue;

                    // Need to give the child object a chance to fixup pending changes based
                    // on whatever parent is set with
                    value.OnNewParent(this);
                }

                SetDependencyProperty(GaugeObjectProperty, value, out oldKeyValue);
            }
        }

        [Browsable(false)]
        public InventryGauge InventryGauge
        {
            get
            {
                if (Gauge != null)
                    return Gauge.InventryGauge;
                
                if (this.IsItemType(ItemTypes.Gauge))
                    return InventryGauge.Get(this.ItemNumber);

                return null;
            }
        }

        public ItemTypes GetItemType()
        {
            return (ItemTypes)(_itemType ?? 0);
        }

        public bool IsItemType(ItemTypes type)
        {
            int? t = _itemType;
            // A null item type never matches, while GetItemType maps null to 0.
            return (int?)t == (int)type;
        }

		public bool InspectedTool
		{
			get
			{
                if (!this.IsItemType(ItemTypes.Gauge) || this.Gauge == null)
                    return false;

                return this.Gauge.InspectedTool;
			}
		}

        public string GetPermissionCategory()
        {
            if (!this.InspectedTool)
                return "Gauge";
            return "Inspected Tool";
        }

        public int? UsageSinceLastCertify
        {
            get
            {
                return (Gauge != null ? Gauge.UsageSinceLastCertify : null);
            }
        }
        public DateTime? NextCertifyDate
        {
            get
            {
                return (Gauge != null ? Gauge.NextCertifyDate : null);
            }
        }

		/// <summary>
		/// Doubles single quotes for the literal filters below, e.g. O'Brien becomes O''Brien; null
		/// passes through.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public static string GetBinQuantityFilter(string CribBin)
        {
            return string.Format("ITEMSERIAL.CRIBBIN = '{0}'", EscapeSqlLiteral(CribBin)) + " AND " + BinQuantityStatusFilter;
        }

		/// <summary>
		/// Statuses counted as on-hand in a bin: 1 only, or 1 and 3 when inactive gauges may be
		/// issued.
		/// </summary>
		public static string BinQuantityStatusFilter
		{
			get
			{
				if (AllowIssueInactiveGauge())
					return string.Format("(ITEMSERIAL.STATUS = {0} OR ITEMSERIAL.STATUS = {1})", 1, 3);
				else
					return string.Format("(ITEMSERIAL.STATUS = {0})", 1);
			}
		}

        /// <summary>
        /// The type argument is not used; the check always uses Manual transfer rules.
        /// </summary>
        public bool CanTransfer(Transfers.TransferTypes type)
        {
            return !String.IsNullOrEmpty(CribBin) && StatusAllowsTransfer(Transfers.TransferTypes.Manual);
        }

        public bool StatusAllowsTransfer(Transfers.TransferTypes type)
        {
			GaugeStatuses status = (GaugeStatuses)(Status ?? (int)GaugeStatuses.Unassigned);

			// Disassembly of destructuring transfers allowed from assembled or assembly checkout status
			// as well as checked in status
			if (type == Transfers.TransferTypes.Disassembly)
			{
				if (status == GaugeStatuses.Assembled || status == GaugeStatuses.AssemblyCheckout)
					return true;

				// Outside the assembled statuses, disassembly is refused for a non-kit serial that
				// sits inside a kit.
				if (!this.IsItemType(ItemTypes.Kit) && !string.IsNullOrEmpty(this.ParentID))
					return false;
			}

			switch (status)
			{
				case GaugeStatuses.Active:
				case GaugeStatuses.CheckedIn:
				case GaugeStatuses.Inactive:
				case GaugeStatuses.InCalibration:
				case GaugeStatuses.Unusable:
					return true;

				default:
					return false;
			}
        }
		public static bool AllowIssueInactiveGauge()
		{
			return GlobalSettingsCache.Get("Options", "IssueInactiveGauge", 0) == 1;
		}

        /// <remarks>OBSELETE</remarks>
        public int RecalculateRepairCycle()
        {
            int repairCount = SerialStatusHistory.Count("serialId = {0} AND status = {1}", SerialID, (int)GaugeStatuses.Repair);
            int calibrationCount = GaugeCertify.Count("serialId = {0}", SerialID);
            return repairCount + calibrationCount;
        }

        /// <summary>
        /// Gauge-type serials must own a live gauge record, so one is created, keyed or undeleted
        /// as needed. Otherwise an unsaved gauge is dropped, and a saved one is deleted unless
        /// reassignment is allowed and the gauge can't be deleted.
        /// </summary>
        public void CheckGaugeRecordRequired()
        {
			if (IsItemType(ItemTypes.Gauge))
			{
				Gauge gauge = Gauge;
				if (gauge == null)
				{
					gauge = Gauge.Create();
					Gauge = gauge;
				}
				if (gauge.IsNew)
				{
					SetChildForeignKey(gauge);
				}
				else if(gauge.IsDeleted)
				{
					gauge.Undelete();
				}
			}	// Delete if gauge record exists and not required
			else if (ReadProperty((PropertyInfo<Gauge>)GaugeObjectProperty) != null)
            {
				Gauge gauge = Gauge;
				if (gauge != null)
				{
					if (gauge.IsNew)
					{
						Gauge = null;
					}
					else if (!(GlobalSettingsCache.Get("Options", "AllowGaugeReassignment", false) &&
						!ValviVik.CribMaster.Data.Gauge.CanDeleteKey(gauge.SerialId)))
					{
						gauge.Delete();
					}
				}
            }
        }

		/// <summary>
		/// Serials on hand in the bin that have no cycle-count detail row for that bin yet.
		/// </summary>
		public static IList<ItemSerial> GetUncountedSerialItems(string cribBin)
		{
			return ItemSerial.GetEditableRootList(String.Format("ItemSerial.CribBin='{0}' AND {1} AND ITEMSERIAL.SERIALID NOT IN (SELECT SERIALID FROM CYCLECOUNTDETAIL WHERE CRIBBIN='{0}')",
				EscapeSqlLiteral(cribBin),
				BinQuantityStatusFilter));
		}

        public static IList<ItemSerial> GetAlreadyCountedSerialItems(string cribBin)
        {
            return ItemSerial.GetEditableRootList(String.Format("ITEMSERIAL.SERIALID IN (SELECT SERIALID FROM CYCLECOUNTDETAIL WHERE CRIBBIN='{0}')",EscapeSqlLiteral(cribBin)));
        }

        /// <summary>
        /// Explicit home crib first, then the crib of the current bin, then the crib in use.
        /// </summary>
        public int GetCrib()
        {
            if (this.HomeCrib.HasValue && this.HomeCrib != 0)
                return this.HomeCrib.Value;

            else if (!String.IsNullOrEmpty(this.CribBin))
                return STATION.CribOf(this.CribBin);

            else
                return Crib.CurrentCribNo;
        }

        /// <summary>
        /// Used by custom client code to allow saving routine interception when the status 
        /// is changed directly, and accomplish all the associated level of inventory updating 
        /// when the status is changed.  If the status setter factory is not initialized and 
        /// a status assignment has occurred, the save will fail.
        /// </summary>
        public static Func<ItemSerial, IItemSerialStatusSetter> StatusSetterFactory { get; set; }

        /// <summary>
        /// Used by custom client code to allow inclusion of validation rules specific to the
        /// client site.  Will throw an InvalidOperationException when this event handler is called
        /// and this property has not been set, you must set this in order to use this class!
        /// </summary>
        public static IAddBusinessRulesProxy AdditionalRulesProxy { get; set; }

        #region Validation Rules

        /// <summary>
        /// Used by custom client code to allow inclusion of validation rules specific to the
        /// client site.  Will throw an InvalidOperationException when this event handler is called
        /// and this property has not been set, you must set this in order to use this class!
        /// !!! The parameter sent is of type IValidationRules.  
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            this.ValidationRules.AddRule(Csla.Validation.CommonRules.StringRequired, "ItemNumber");
            this.ValidationRules.AddRule<ItemSerial>(SyncInventryLookup, "ItemNumber", 1);
            this.ValidationRules.AddRule<ItemSerial>(SerializedItemRequired, "ItemNumber", 2);
            this.ValidationRules.AddRule<ItemSerial>(LimitedItemNumberChange, "ItemNumber", 3);
            this.ValidationRules.AddRule<ItemSerial>(BlockItemNumberChangeIfGauge, "ItemNumber", 4);
            this.ValidationRules.AddRule<ItemSerial>(CheckGaugeRecordRequired, "ItemNumber", 5);
            this.ValidationRules.AddRule<ItemSerial>(SyncGaugeSerialID, "SerialID");
            this.ValidationRules.AddRule<ItemSerial>(SyncStatusSetterSerialID, "SerialID");
			this.ValidationRules.AddRule<ItemSerial>(CanEditAltScanCode, "AltScanCode");
            this.ValidationRules.AddRule<ItemSerial>(StatusChangeValid, "Status", 10);
            this.ValidationRules.AddRule<ItemSerial>(StatusChangePending, "Status", 20);
            this.ValidationRules.AddRule<ItemSerial>(StatusReasonCodeChangePending, "StatusReasonCode", 30);
			this.ValidationRules.AddRule<ItemSerial>(CribBinMustMatchItem, "CribBin", 40);
            this.ValidationRules.AddRule<ItemSerial>(CribBinChangePending, "CribBin", 50);
            this.ValidationRules.AddDependentProperty("StatusSetter", "StatusReasonCode");
            this.ValidationRules.AddDependentProperty("StatusSetter", "CribBin");
            this.ValidationRules.AddDependentProperty("StatusSetter", "Status");
            this.ValidationRules.AddRule<ItemSerial>(LinkToAssetHelper.CheckLinkedAsset, EnablePreventiveMaintenanceProperty);
			if (AdditionalRulesProxy != null)
			{
				AdditionalRulesProxy.AddBusinessRules(ValidationRules);
			}
			else
			{
				throw new InvalidOperationException("Validation rules proxy must be provided for class ItemSerial");
			}
        }

        protected static bool SerializedItemRequired(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            
            // Sanity check, this should never happen, but if it is an invalid configuration and we want to be informative
            // so someone can change the configuration or inventory type
            if (target.Item != null && !target.Item.IsSerialized)
            {
                e.Description = string.Format("Item '{0}' is not a serializable item type", target.Item.ItemNumber);
                isValid = false;
            }

            return isValid;
        }

        protected static bool LimitedItemNumberChange(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;

            // Condition must be true to fail:
            // * must be an existing record
            // * the item number must actually be dirty
            // * Serial ID is not in 'Unassigned' status
            if (!target.IsNew && target.IsDirtyField("_itemNumber") && !target.IsStatus(GaugeStatuses.Unassigned))
            {
                e.Description = "Item number cannot be changed unless Serial ID is in 'Unassigned' status";
                e.StopProcessing = true;
                isValid = false;
            }

            return isValid;
        }

        protected static bool BlockItemNumberChangeIfGauge(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;

            object oldItemNumberValue;
            if (!target.IsNew && target.IsDirtyField("_itemNumber", out oldItemNumberValue))
            {
                // Applies when the old item was a gauge type: its gauge history blocks the change
                // unless gauge reassignment is allowed.
                if (WORMapperBusinessBase<INVENTRY>.GetField<short>("ITEMTYPE", oldItemNumberValue) == (short)ItemTypes.Gauge)
                {
                    if (!GlobalSettingsCache.Get("Options", "AllowGaugeReassignment", false) &&
                        !Gauge.CanDeleteKey(target.Gauge.SerialId))
                    {
                        e.Description = String.Format("Item number for Serial ID '{0}' cannot be changed. Gauge has been used", target.SerialID);
                        e.StopProcessing = true;
                        isValid = false;
                    }
                }
            }

            return isValid;
        }

        // Sync's the inventory values desired onto the serial ID record upon a change in the associated item number and when
        // the item number is new, in cases where the client manually assigns an item number AFTER a serial ID is assigned.
        protected static bool SyncInventryLookup(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            // Refreshes the copied item columns; these fields are stored on the serial and change
            // only here or on load.
            if (target.IsDirtyField("_itemNumber") || (target.IsNew && !String.IsNullOrEmpty(target.ItemNumber)))
            {
                if (target.Item != null)
                {
                    target._itemType = target.Item.ItemType;
                    target._description1 = target.Item.Description1;
                    target._description2 = target.Item.Description2;
                    target._itemClass = target.Item.ItemClass;
                    target._invComments = target.Item.Comments;
                    target._certifiedSystem = target.Item.CertifiedSystem;
                }
            }
            return isValid;
        }

        // Determines based on client's Gauge.ItemType settings, whether this ItemSerial tool should have an 
        // associated gauge entry.  Can delete any validation and problematic record deletion will be done in 
        // the commit phase for any already loaded child object.  Don't worry about doing any deleting work
        // if the user action does not require it as we will ignore the behavior anyway via IsDeleted.
        protected static bool CheckGaugeRecordRequired(ItemSerial target, RuleArgs e)
        {
			// Otherwise, there are amongst the most extra overhead things while importing, 
			// causing it to run very slow.  So if the object being imported is the base type, 
			// then gauge rules are not required.  Basically, we don't need much of ANY rules 
			// for imported items except data type, length and keys.
			// 
			// We check if the table with the base type is being imported.
			if (!ImportContext.IsImportIntoTable(typeof(Gauge)))
			{
				bool isValid = true;
				if (target.IsDirtyField("_itemNumber") || (target.IsNew && !String.IsNullOrEmpty(target.ItemNumber)))
				{
					target.CheckGaugeRecordRequired();
				}
				return isValid;
			}
			return true;
        }

        protected static bool SyncGaugeSerialID(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            if (!string.IsNullOrEmpty(target.SerialID))
            {
                Gauge gauge = target.ReadProperty<Gauge>(GaugeObjectProperty);
                if (gauge != null)
                    gauge.SerialId = target.SerialID;
            }
            return isValid;
        }

        protected static bool SyncStatusSetterSerialID(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            if (!String.IsNullOrEmpty(target.SerialID) && target.StatusSetter != null)
                target.StatusSetter.SerialId = target.SerialID;
            return isValid;
        }
        
        protected static bool StatusChangeValid(ItemSerial target, RuleArgs e)
		{
			bool isValid = true;
			// The setter's broken rules become one error here, so this object can't save while the
			// transition is invalid.
			if (target.StatusSetter != null && !target.StatusSetter.IsValid)
			{
				e.Description = target.StatusSetter.BrokenRulesCollection.ToString();
				e.Severity = RuleSeverity.Error;
				isValid = false; 
			}

			return isValid;
		}

		protected static bool StatusChangePending(ItemSerial target, RuleArgs e)
		{
			bool isValid = true;
			// Information severity only reports the pending change; it does not block a save.
			if (target.StatusSetter != null && !target.IsStatus(target.StatusSetter.Status))
			{
				e.Description = String.Format("Pending change of status from {0} to {1}", target.GetStatusDescription(), GetStatusDescription(target.StatusSetter.Status));
				e.Severity = RuleSeverity.Information;
				isValid = false; 
			}
			return isValid;
		}

        protected static bool StatusReasonCodeChangePending(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            if (target.StatusSetter != null && target.StatusSetter.IsDirty)
            {
                string is1 = String.IsNullOrEmpty(target.StatusReasonCode) ? Properties.Resource.IDS_NONE : target.StatusReasonCode;
                string tobe = String.IsNullOrEmpty(target.StatusSetter.StatusReasonCode) ? Properties.Resource.IDS_NONE : target.StatusSetter.StatusReasonCode;
                if (!String.Equals(is1, tobe))
                {
                    e.Description = String.Format("Pending change of reason code from {0} to {1}", is1, tobe);
                    e.Severity = RuleSeverity.Information;
                    isValid = false;
                }
            }
            return isValid;
        }

        protected static bool CribBinChangePending(ItemSerial target, RuleArgs e)
        {
            bool isValid = true;
            if (target.StatusSetter != null && target.StatusSetter.IsDirty)
            {
                string is1 = String.IsNullOrEmpty(target.CribBin) ? Properties.Resource.IDS_NONE : target.CribBin;
                string tobe = String.IsNullOrEmpty(target.StatusSetter.CribBin) ? Properties.Resource.IDS_NONE : target.StatusSetter.CribBin;
                if (!String.Equals(is1, tobe))
                {
                    e.Description = String.Format("Pending change of CribBin from {0} to {1}", is1, tobe);
                    e.Severity = RuleSeverity.Information;
                    isValid = false;
                }
            }
            return isValid;
        }

		protected static bool CribBinMustMatchItem(ItemSerial target, RuleArgs e)
		{
			bool isValid = true;
			// Only a changed, non-empty bin is checked, and its station must stock this serial's
			// item.
			if (!String.IsNullOrEmpty(target.CribBin) && target.IsDirtyField("_cribBin"))
			{
                string binItem = STATION.GetField<string>("ITEM", target.CribBin);
                if (!String.Equals(binItem, target.ItemNumber))
				{
					e.Description = String.Format(Properties.Resource.IDS_MSG_BINDOESNOTCONTAINITEM, target.CribBin, target.ItemNumber);
					isValid = false;
				}
			}
			return isValid;
		}

		protected static bool CanEditAltScanCode(ItemSerial target, RuleArgs e)
		{
			bool isValid = true;

			// Condition must be true:			
			// * We must be running from the client side, permission restrictions don't exist on either server side service at this point, so must check for client side exectuion location.
			// * Must be dirty values
			if ((Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client) && target.IsDirtyField("_altScanCode"))
			{
				string category = target.GetPermissionCategory();
				isValid = ValviVik.CribMaster.Data.Security.SecurityMgrProxy.SecurityMgr.CurrentUserHasAccessTo(category + ":Edit Alt Scan Code", target.GetEffectiveHomeCrib());
				if (!isValid)
					e.Description = String.Format(Properties.Resource.IDS_MSG_PERMISSIONREQUIRED, category + ":Edit Alt Scan Code", target.GetEffectiveHomeCrib());
			}

			return isValid;
		}
        #endregion

        #region IPrimaryDescription implementation

        string IPrimaryDescription.PrimaryDescription
        {
            get
            {
                string description;
                if (Item != null)
                    description = Item.ItemNumber + " - " + Item.Description1;
                else
                    description = "(unassigned Serial ID)";
                return description;
            }
        }

		#endregion

		#region IActiveRecord Members

		bool IActiveRecord.IsActiveRecord
		{
			get 
			{
                // Out of service, scrapped and unusable serials count as inactive.
                return !IsStatus(GaugeStatuses.OutOfService) && !IsStatus(GaugeStatuses.Scrapped) && !IsStatus(GaugeStatuses.Unusable);
			}
		}

		#endregion

        public string FriendlyTypeName
        {
            get { return "Serial Item"; }
        }


        #region ICheckDeleteConstraint Members
        public string GetId()
        {
            return SerialID;
        }

        /// <summary>
        /// A serial still assigned to a bin can't be deleted.
        /// </summary>
        bool Csla.WORMapper.Validation.ICheckDeleteConstraint.CanDeleteObject(out string message)
        {
            bool candelete;
            if (!String.IsNullOrEmpty(CribBin))
            {
                candelete = false;
                message = String.Format(Properties.Resource.IDS_MSG_CANNOTDELETESERIALIDWITHCRIBBIN, SerialID, CribBin);
            }
            else
            {
                candelete = true;
                message = string.Empty;
            }
            return candelete;
        }
        #endregion

        #region ILinkedFiles
        public int LinkedTableType
        {
            get { return (int)TableTypes.ITEMSERIAL; }
        }
        #endregion
	}

}
