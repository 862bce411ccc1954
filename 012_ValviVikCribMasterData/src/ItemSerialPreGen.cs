/*
 * Gives ItemSerial its field-backed properties, and the by-name member access that the
 * Wilson.ORMapper IObjectHelper contract uses to read and fill those fields. Each settable
 * property compares the old and new values first. Only when they differ does it call
 * OnPropertyChanging with the old value and the backing field name, write the field, then call
 * OnPropertyChanged. The indexer writes the same fields directly, with no notifications and no
 * OnItemNumberChanged. The field-name strings used here also appear in IsDirtyField checks and in
 * CacheValue elsewhere in the class, so renaming a field means changing every one of them
 * together.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Csla;
using Csla.Validation;
using Csla.Core;
using Csla.Serialization;
using Csla.WORMapper;
using Wilson.ORMapper;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data.Util;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    public partial class ItemSerial : PersistBase<ItemSerial>
        , ISupportCustomFields
        , ISerialized
        , IStatusDate
        , ICribContext
        , IPrimaryDescription
        , ValviVik.CribMaster.Data.Util.IActiveRecord
        , ValviVik.CribMaster.Data.Util.ILinkToAsset
        , ValviVik.CribMaster.Data.Util.IAcceptRfidAssignment
        , Csla.WORMapper.Validation.ICheckDeleteConstraint
        , ValviVik.CribMaster.Data.Util.ILinkedFiles
        , Csla.WORMapper.ISimpleTransaction
        , Csla.Core.ITrackStatus
        , Wilson.ORMapper.IObjectHelper
        , IComparable<ItemSerial>
	{
		/// <summary>
		/// Protected, so instances come from the factory and data portal calls such as Create, Get
		/// and DataPortal.Create rather than from new.
		/// </summary>
		protected ItemSerial()
			: base ()
		{ 
		}

		/// <summary>
		/// Returns the raw field, so a new record can report null or empty until GenerateKey or
		/// DataPortal_Create(CreateCriteria) fills _serialID.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _serialID ;
		}
	
		/// <summary>
		/// This is the field name, not the property name. It must match the "_serialID" case in the
		/// indexer and the name passed to OnPropertyChanging below.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{ 
			return "_serialID"; 
		}
	
		/// <summary>
		/// Validation rules registered on "SerialID" (SyncGaugeSerialID, SyncStatusSetterSerialID)
		/// copy a new value onto the Gauge child and the status setter. The Gauge getter keeps
		/// using the old key while the change is unsaved on an existing record.
		/// </summary>
		[DataMember]
		[DisplayColumn( "Serial Id", 0 ) ]
        [DataObjectField(true, false)]
		public string SerialID
		{
			get { return this._serialID; }
			set {
				// String != compares by value, so assigning the same text raises no events and
				// marks nothing dirty. Null and "" count as different, so switching between them
				// does raise both events.
				if ( this._serialID != value )
				{ 
					OnPropertyChanging( "SerialID", _serialID, "_serialID" ); 
					this._serialID = value; 
					OnPropertyChanged("SerialID");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Item Number", 1 ) ]
		public string ItemNumber
		{
			get { return this._itemNumber; }
			set {
				if ( this._itemNumber != value )
				{ 
					OnPropertyChanging( "ItemNumber", _itemNumber, "_itemNumber" ); 
					this._itemNumber = value; 
					OnPropertyChanged("ItemNumber");
					// Runs after OnPropertyChanged so it sees the new _itemNumber. For example,
					// changing ItemNumber from one item to another makes the Item lookup use the
					// new number, and Manufacturer and MfrNumber are overwritten with that item's
					// values, each raising its own change events.
					OnItemNumberChanged();
				}
			} 
		} 
	
		/// <summary>
		/// ReadOnly(true) only affects designers and bound grids; the setter is still public.
		/// GetStationObject uses _cribBin as its cache key, and a null or empty value makes Station
		/// return null.
		/// </summary>
		[DataMember]
		[DisplayColumn( "Crib-Bin", 7 ) ]
		[ReadOnly(true)]
		public string CribBin
		{
			get { return this._cribBin; }
			set {
				if ( this._cribBin != value )
				{ 
					OnPropertyChanging( "CribBin", _cribBin, "_cribBin" ); 
					this._cribBin = value; 
					OnPropertyChanged("CribBin");
				}
			} 
		} 
	
		[DataMember]
		public short? Sequence
		{
			get { return this._sequence; }
			set {
				if ( this._sequence != value )
				{ 
					OnPropertyChanging( "Sequence", _sequence, "_sequence" ); 
					this._sequence = value; 
					OnPropertyChanged("Sequence");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Serial Number", 5 ) ]
		public string SerialNumber
		{
			get { return this._serialNumber; }
			set {
				if ( this._serialNumber != value )
				{ 
					OnPropertyChanging( "SerialNumber", _serialNumber, "_serialNumber" ); 
					this._serialNumber = value; 
					OnPropertyChanged("SerialNumber");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Status", 8 ) ]
		[ReadOnly(true)]
		public int? Status
		{
			get { return this._status; }
			// Internal, so callers outside this assembly see Status as read-only. In this class it
			// is assigned by DataPortal_Create, OnNewParent, OnNewParentSetDefaultCribBin and
			// Update. Readers treat null as Unassigned through IsStatus and
			// AvailableStatusTransitions.
			internal set {
				if ( this._status != value )
				{ 
					OnPropertyChanging( "Status", _status, "_status" ); 
					this._status = value; 
					OnPropertyChanged("Status");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Kit SerialID", 18 ) ]
		[ReadOnly(true)]
		public string ParentID
		{
			get { return this._parentID; }
			// Internal like Status. GetTopLevelParent and ParentSerial follow this value, and both
			// stop when it is null or empty.
			internal set {
				if ( this._parentID != value )
				{ 
					OnPropertyChanging( "ParentID", _parentID, "_parentID" ); 
					this._parentID = value; 
					OnPropertyChanged("ParentID");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Comments", -1 ) ]
		public string Comments
		{
			get { return this._comments; }
			set {
				if ( this._comments != value )
				{ 
					OnPropertyChanging( "Comments", _comments, "_comments" ); 
					this._comments = value; 
					OnPropertyChanged("Comments");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Status Date", 14 ) ]
		[ReadOnly(true)]
		public DateTime? StatusDate
		{
			get { return this._statusDate; }
			// The compound check raises events when exactly one side is null or when the two
			// values differ. When both are null, nothing happens.
			internal set {
				if ( (this._statusDate != value) &&
					( ( this._statusDate == null ) || ( value == null ) || !( this._statusDate.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "StatusDate", _statusDate, "_statusDate" ); 
					this._statusDate = value; 
					// Utilities.StripMilliseconds adjusts the stored field by reference after the
					// equality check and before OnPropertyChanged. Listeners therefore see the
					// adjusted value, while the check itself ran on the unadjusted input.
					Utilities.StripMilliseconds(ref this._statusDate);
					OnPropertyChanged("StatusDate");
				}
			} 
		} 
	
		/// <summary>
		/// DataPortal_Create sets this to the same value as StatusDate, and InitializeLinkedAsset
		/// copies it onto a linked Asset.
		/// </summary>
		[DataMember]
		[DisplayColumn( "In Service", -1 ) ]
		public DateTime? DateInService
		{
			get { return this._dateInService; }
			set {
				if ( (this._dateInService != value) &&
					( ( this._dateInService == null ) || ( value == null ) || !( this._dateInService.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "DateInService", _dateInService, "_dateInService" ); 
					this._dateInService = value; 
					Utilities.StripMilliseconds(ref this._dateInService);
					OnPropertyChanged("DateInService");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Expiration", 16 ) ]
		public DateTime? ExpirationDate
		{
			get { return this._expirationDate; }
			set {
				if ( (this._expirationDate != value) &&
					( ( this._expirationDate == null ) || ( value == null ) || !( this._expirationDate.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "ExpirationDate", _expirationDate, "_expirationDate" ); 
					this._expirationDate = value; 
					Utilities.StripMilliseconds(ref this._expirationDate);
					OnPropertyChanged("ExpirationDate");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Count Date", 19 ) ]
		public DateTime? DateLastCount
		{
			get { return this._dateLastCount; }
			set {
				if ( (this._dateLastCount != value) &&
					( ( this._dateLastCount == null ) || ( value == null ) || !( this._dateLastCount.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "DateLastCount", _dateLastCount, "_dateLastCount" ); 
					this._dateLastCount = value; 
					Utilities.StripMilliseconds(ref this._dateLastCount);
					OnPropertyChanged("DateLastCount");
				}
			} 
		} 
	
		[DataMember]
		public int? RunUnits
		{
			get { return this._runUnits; }
			set {
				if ( this._runUnits != value )
				{ 
					OnPropertyChanging( "RunUnits", _runUnits, "_runUnits" ); 
					this._runUnits = value; 
					OnPropertyChanged("RunUnits");
				}
			} 
		} 
	
		[DataMember]
		public short? RepairCalCycle
		{
			get { return this._repairCalCycle; }
			set {
				if ( this._repairCalCycle != value )
				{ 
					OnPropertyChanging( "RepairCalCycle", _repairCalCycle, "_repairCalCycle" ); 
					this._repairCalCycle = value; 
					OnPropertyChanged("RepairCalCycle");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Employee", 11 ) ]
		[ReadOnly(true)]
		public string SerialIDEmployee
		{
			get { return this._serialIDEmployee; }
			internal set {
				if ( this._serialIDEmployee != value )
				{ 
					OnPropertyChanging( "SerialIDEmployee", _serialIDEmployee, "_serialIDEmployee" ); 
					this._serialIDEmployee = value; 
					OnPropertyChanged("SerialIDEmployee");
				}
			} 
		} 
	
		[DataMember]
		public int? LotNo
		{
			get { return this._lotNo; }
			set {
				if ( this._lotNo != value )
				{ 
					OnPropertyChanging( "LotNo", _lotNo, "_lotNo" ); 
					this._lotNo = value; 
					OnPropertyChanged("LotNo");
				}
			} 
		} 
	
		[DataMember]
		public decimal? ItemSerialCost
		{
			get { return this._itemSerialCost; }
			set {
				if ( this._itemSerialCost != value )
				{ 
					OnPropertyChanging( "ItemSerialCost", _itemSerialCost, "_itemSerialCost" ); 
					this._itemSerialCost = value; 
					OnPropertyChanged("ItemSerialCost");
				}
			} 
		} 
	
		/// <summary>
		/// Internal. StatusReasonCodeChangePending compares it, with empty shown as IDS_NONE,
		/// against the status setter's pending code, and reports an information-level rule while
		/// the two differ.
		/// </summary>
		[DataMember]
		[DisplayColumn( "Reason Code", 9 ) ]
		[ReadOnly(true)]
		public string StatusReasonCode
		{
			get { return this._statusReasonCode; }
			internal set {
				if ( this._statusReasonCode != value )
				{ 
					OnPropertyChanging( "StatusReasonCode", _statusReasonCode, "_statusReasonCode" ); 
					this._statusReasonCode = value; 
					OnPropertyChanged("StatusReasonCode");
				}
			} 
		} 
	
		[DataMember]
		public string Manufacturer
		{
			get { return this._manufacturer; }
			set {
				if ( this._manufacturer != value )
				{ 
					OnPropertyChanging( "Manufacturer", _manufacturer, "_manufacturer" ); 
					this._manufacturer = value; 
					OnPropertyChanged("Manufacturer");
				}
			} 
		} 
	
		[DataMember]
		public string MfrNumber
		{
			get { return this._mfrNumber; }
			set {
				if ( this._mfrNumber != value )
				{ 
					OnPropertyChanging( "MfrNumber", _mfrNumber, "_mfrNumber" ); 
					this._mfrNumber = value; 
					OnPropertyChanged("MfrNumber");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Alt. ScanCode", 20 ) ]
		public string AltScanCode
		{
			get { return this._altScanCode; }
			set {
				if ( this._altScanCode != value )
				{ 
					OnPropertyChanging( "AltScanCode", _altScanCode, "_altScanCode" ); 
					this._altScanCode = value; 
					OnPropertyChanged("AltScanCode");
				}
			} 
		} 
	
		[DataMember]
		[ReadOnly(true)]
		public DateTime? ItemserialAdddate
		{
			get { return this._itemserialAdddate; }
			internal set {
				if ( (this._itemserialAdddate != value) &&
					( ( this._itemserialAdddate == null ) || ( value == null ) || !( this._itemserialAdddate.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "ItemserialAdddate", _itemserialAdddate, "_itemserialAdddate" ); 
					this._itemserialAdddate = value; 
					Utilities.StripMilliseconds(ref this._itemserialAdddate);
					OnPropertyChanged("ItemserialAdddate");
				}
			} 
		} 
	
		[DataMember]
		[ReadOnly(true)]
		public string ItemserialAdduid
		{
			get { return this._itemserialAdduid; }
			internal set {
				if ( this._itemserialAdduid != value )
				{ 
					OnPropertyChanging( "ItemserialAdduid", _itemserialAdduid, "_itemserialAdduid" ); 
					this._itemserialAdduid = value; 
					OnPropertyChanged("ItemserialAdduid");
				}
			} 
		} 
	
		[DataMember]
		[ReadOnly(true)]
		public DateTime? ItemserialUpdatedate
		{
			get { return this._itemserialUpdatedate; }
			internal set {
				if ( (this._itemserialUpdatedate != value) &&
					( ( this._itemserialUpdatedate == null ) || ( value == null ) || !( this._itemserialUpdatedate.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "ItemserialUpdatedate", _itemserialUpdatedate, "_itemserialUpdatedate" ); 
					this._itemserialUpdatedate = value; 
					Utilities.StripMilliseconds(ref this._itemserialUpdatedate);
					OnPropertyChanged("ItemserialUpdatedate");
				}
			} 
		} 
	
		[DataMember]
		[ReadOnly(true)]
		public string ItemserialUpdateuid
		{
			get { return this._itemserialUpdateuid; }
			internal set {
				if ( this._itemserialUpdateuid != value )
				{ 
					OnPropertyChanging( "ItemserialUpdateuid", _itemserialUpdateuid, "_itemserialUpdateuid" ); 
					this._itemserialUpdateuid = value; 
					OnPropertyChanged("ItemserialUpdateuid");
				}
			} 
		} 
	
		/// <summary>
		/// Both null and 0 mean "not set" for GetCrib and GetEffectiveHomeCrib, which then fall
		/// back to the crib of CribBin. HomeCribObject returns null only for null; for 0 it still
		/// calls Crib.GetCachedCrib(0).
		/// </summary>
		[DataMember]
		[DisplayColumn( "Home Crib", 21 ) ]
		public int? HomeCrib
		{
			get { return this._homeCrib; }
			set {
				if ( this._homeCrib != value )
				{ 
					OnPropertyChanging( "HomeCrib", _homeCrib, "_homeCrib" ); 
					this._homeCrib = value; 
					OnPropertyChanged("HomeCrib");
				}
			} 
		} 
	
		/// <summary>
		/// A value of null or 0 means Default. GetHomeCribReturnOption then tries the home crib's
		/// option and, if that is also 0, the global setting for the item type.
		/// </summary>
		[DataMember]
		public byte? ReturnOption
		{
			get { return this._returnOption; }
			set {
				if ( this._returnOption != value )
				{ 
					OnPropertyChanging( "ReturnOption", _returnOption, "_returnOption" ); 
					this._returnOption = value; 
					OnPropertyChanged("ReturnOption");
				}
			} 
		} 
	
		/// <summary>
		/// IsAssemblyStatus reads null as 0, so a null value matches AssemblyStatuses.Completed.
		/// </summary>
		[DataMember]
		[DisplayColumn( "Assembly Status", 13 ) ]
		public byte? AssemblyStatus
		{
			get { return this._assemblyStatus; }
			set {
				if ( this._assemblyStatus != value )
				{ 
					OnPropertyChanging( "AssemblyStatus", _assemblyStatus, "_assemblyStatus" ); 
					this._assemblyStatus = value; 
					OnPropertyChanged("AssemblyStatus");
				}
			} 
		} 
	
		[DataMember]
		public short? Locked
		{
			get { return this._locked; }
			set {
				if ( this._locked != value )
				{ 
					OnPropertyChanging( "Locked", _locked, "_locked" ); 
					this._locked = value; 
					OnPropertyChanged("Locked");
				}
			} 
		} 
	
		[DataMember]
		[DisplayColumn( "Last Issue", 22 ) ]
		[ReadOnly(true)]
		public DateTime? DateLastIssue
		{
			get { return this._dateLastIssue; }
			internal set {
				if ( (this._dateLastIssue != value) &&
					( ( this._dateLastIssue == null ) || ( value == null ) || !( this._dateLastIssue.Value.Equals(value.Value) ) ) )
				{ 
					OnPropertyChanging( "DateLastIssue", _dateLastIssue, "_dateLastIssue" ); 
					this._dateLastIssue = value; 
					Utilities.StripMilliseconds(ref this._dateLastIssue);
					OnPropertyChanged("DateLastIssue");
				}
			} 
		} 
	
		[DataMember]
		[ReadOnly(true)]
		public int? AssetNo
		{
			get { return this._assetNo; }
			// Internal. It is assigned from the key returned by SetDependencyProperty in the
			// AssetObject setter, and again in OnSelfSaved once a newly created asset has its
			// number.
			internal set {
				if ( this._assetNo != value )
				{ 
					OnPropertyChanging( "AssetNo", _assetNo, "_assetNo" ); 
					this._assetNo = value; 
					OnPropertyChanged("AssetNo");
				}
			} 
		} 
	
		/// <summary>
		/// Description1 through CertifiedSystem have getters only. Their fields are filled by the
		/// indexer when the object is loaded, and by SyncInventryLookup when the item number
		/// changes or a new record gets one. Neither path raises property-change events.
		/// </summary>
		[DisplayColumn( "Description", 4 ) ]
		public string Description1
		{
			get { return this._description1; }
		} 
	
		public string Description2
		{
			get { return this._description2; }
		} 
	
		/// <summary>
		/// IsItemType and GetItemType read this field. Until the ItemNumber validation rules run
		/// SyncInventryLookup, they reflect the previous item.
		/// </summary>
		[DisplayColumn( "Item Type", 2 ) ]
		public short? ItemType
		{
			get { return this._itemType; }
		} 
	
		[DisplayColumn( "Group", 3 ) ]
		public string ItemClass
		{
			get { return this._itemClass; }
		} 
	
		[DisplayColumn( "Inv. Comments", -1 ) ]
		public string InvComments
		{
			get { return this._invComments; }
		} 
	
		public short? CertifiedSystem
		{
			get { return this._certifiedSystem; }
		} 

		static PropertyInfo<PagedEditableRootListBase<TRANS>> PagedTransactionListProperty = RegisterProperty<PagedEditableRootListBase<TRANS>>(new PropertyInfo<PagedEditableRootListBase<TRANS>>("PagedTransactionList"));
		[Browsable(false)]
		[ReadOnly(true)]
		public PagedEditableRootListBase<TRANS> PagedTransactionList
		{
			get
			{
				// The filter is built on every read, but it is used only for the first load. Later
				// reads return the stored list, so a changed SerialID does not reload it.
				SQLFilterBuilder sqlFilter = new SQLFilterBuilder();
				// SerialID goes into the builder's parameter list, which is passed to Get
				// alongside the filter text. TRANS.AppendTransactionFilter then adds its own
				// conditions to the same builder.
				sqlFilter.AppendFormat("SERIALID={0}", this.SerialID);
				TRANS.AppendTransactionFilter(sqlFilter);
				// Both checks are needed: a field that was never registered loads the list, and so
				// does one that holds null.
				if (!this.FieldManager.FieldExists(PagedTransactionListProperty) || ReadProperty(PagedTransactionListProperty) == null)
					LoadProperty(PagedTransactionListProperty, PagedEditableRootListBase<TRANS>.Get(sqlFilter.GetFilterString(), string.Empty, sqlFilter.Parameters));
				return GetProperty(PagedTransactionListProperty);
			}
		}

		static PropertyInfo<WORMapperBusinessListBase<WO>> WOListProperty = RegisterProperty<WORMapperBusinessListBase<WO>>(new PropertyInfo<WORMapperBusinessListBase<WO>>("WOList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<WO> WOList
		{
			get
			{
				// With no linked asset, each call returns a new empty list, so nothing added to it
				// is kept between reads.
				if(this.AssetObject != null)
					return this.AssetObject.WOList;
				return new WORMapperBusinessListBase<WO>();
			}
		}

		static PropertyInfo<WORMapperBusinessListBase<WODefSchedule>> WODefScheduleListProperty = RegisterProperty<WORMapperBusinessListBase<WODefSchedule>>(new PropertyInfo<WORMapperBusinessListBase<WODefSchedule>>("WODefScheduleList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<WODefSchedule> WODefScheduleList
		{
			get
			{
				if(this.AssetObject != null)
					return this.AssetObject.WODefScheduleList;
				return new WORMapperBusinessListBase<WODefSchedule>();
			}
		}

        #region IObjectHelper
		/// <summary>
		/// Lets the mapper read and write fields by the same member-name strings used by
		/// GetPrimaryKeyMember and OnPropertyChanging. No property setter runs here, so no
		/// validation or OnItemNumberChanged is triggered.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_serialID":  return this._serialID;
					case "_itemNumber":  return this._itemNumber;
					case "_cribBin":  return this._cribBin;
					case "_sequence":  return this._sequence;
					case "_serialNumber":  return this._serialNumber;
					case "_status":  return this._status;
					case "_parentID":  return this._parentID;
					case "_comments":  return this._comments;
					case "_statusDate":  return this._statusDate;
					case "_dateInService":  return this._dateInService;
					case "_expirationDate":  return this._expirationDate;
					case "_dateLastCount":  return this._dateLastCount;
					case "_runUnits":  return this._runUnits;
					case "_repairCalCycle":  return this._repairCalCycle;
					case "_serialIDEmployee":  return this._serialIDEmployee;
					case "_lotNo":  return this._lotNo;
					case "_itemSerialCost":  return this._itemSerialCost;
					case "_statusReasonCode":  return this._statusReasonCode;
					case "_manufacturer":  return this._manufacturer;
					case "_mfrNumber":  return this._mfrNumber;
					case "_altScanCode":  return this._altScanCode;
					case "_itemserialAdddate":  return this._itemserialAdddate;
					case "_itemserialAdduid":  return this._itemserialAdduid;
					case "_itemserialUpdatedate":  return this._itemserialUpdatedate;
					case "_itemserialUpdateuid":  return this._itemserialUpdateuid;
					case "_homeCrib":  return this._homeCrib;
					case "_returnOption":  return this._returnOption;
					case "_assemblyStatus":  return this._assemblyStatus;
					case "_locked":  return this._locked;
					case "_dateLastIssue":  return this._dateLastIssue;
					case "_assetNo":  return this._assetNo;
					case "_description1":  return this._description1;
					case "_description2":  return this._description2;
					case "_itemType":  return this._itemType;
					case "_itemClass":  return this._itemClass;
					case "_invComments":  return this._invComments;
					case "_certifiedSystem":  return this._certifiedSystem;
					// Names not listed fall through to IObjectHelperUnknownGet in the base class.
					default: return IObjectHelperUnknownGet( memberName );
				}
			}
			// While IsLoading, a null value returns before the switch, so the field keeps its
			// current value. Outside loading, null reaches the switch and clears the field.
			set
			{
				// allow reflection code to nullify the members                    
				if ( (value == null) && IsLoading )
					return;
				 
				// Each cast unboxes to the exact nullable type. A value boxed as a different type,
				// such as an int sent for "_sequence" (short?), throws InvalidCastException.
				switch (memberName)
				{ 
					case "_serialID": this._serialID = (string)value; break; 
					case "_itemNumber": this._itemNumber = (string)value; break; 
					case "_cribBin": this._cribBin = (string)value; break; 
					case "_sequence": this._sequence = (short?)value; break; 
					case "_serialNumber": this._serialNumber = (string)value; break; 
					case "_status": this._status = (int?)value; break; 
					case "_parentID": this._parentID = (string)value; break; 
					case "_comments": this._comments = (string)value; break; 
					case "_statusDate": this._statusDate = (DateTime?)value; break; 
					case "_dateInService": this._dateInService = (DateTime?)value; break; 
					case "_expirationDate": this._expirationDate = (DateTime?)value; break; 
					case "_dateLastCount": this._dateLastCount = (DateTime?)value; break; 
					case "_runUnits": this._runUnits = (int?)value; break; 
					case "_repairCalCycle": this._repairCalCycle = (short?)value; break; 
					case "_serialIDEmployee": this._serialIDEmployee = (string)value; break; 
					case "_lotNo": this._lotNo = (int?)value; break; 
					case "_itemSerialCost": this._itemSerialCost = (decimal?)value; break; 
					case "_statusReasonCode": this._statusReasonCode = (string)value; break; 
					case "_manufacturer": this._manufacturer = (string)value; break; 
					case "_mfrNumber": this._mfrNumber = (string)value; break; 
					case "_altScanCode": this._altScanCode = (string)value; break; 
					case "_itemserialAdddate": this._itemserialAdddate = (DateTime?)value; break; 
					case "_itemserialAdduid": this._itemserialAdduid = (string)value; break; 
					case "_itemserialUpdatedate": this._itemserialUpdatedate = (DateTime?)value; break; 
					case "_itemserialUpdateuid": this._itemserialUpdateuid = (string)value; break; 
					case "_homeCrib": this._homeCrib = (int?)value; break; 
					case "_returnOption": this._returnOption = (byte?)value; break; 
					case "_assemblyStatus": this._assemblyStatus = (byte?)value; break; 
					case "_locked": this._locked = (short?)value; break; 
					case "_dateLastIssue": this._dateLastIssue = (DateTime?)value; break; 
					case "_assetNo": this._assetNo = (int?)value; break; 
					// These cases are how the getter-only INVENTRY-derived properties get their
					// values when a record is loaded.
					case "_description1": this._description1 = (string)value; break; 
					case "_description2": this._description2 = (string)value; break; 
					case "_itemType": this._itemType = (short?)value; break; 
					case "_itemClass": this._itemClass = (string)value; break; 
					case "_invComments": this._invComments = (string)value; break; 
					case "_certifiedSystem": this._certifiedSystem = (short?)value; break; 
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}
		#endregion

        #region ILinkedFiles

        /// <summary>
        /// Loaded through GetRelatedChildList, which uses the registered property as its storage.
        /// The LinkedFiles referential rule in AddClassReferentialIntegrityRules covers the same
        /// relation on delete.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty<WORMapperBusinessListBase<LinkedFiles>>(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
        [Browsable(false)]
        public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            get
            {
                return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty);
            }
        }
        #endregion
		#region Parent Accessor Methods
        /// <summary>
        /// Sorted by StatusDate. RecordStatusHistory clears this child property after writing a new
        /// history row, so the next read loads the list again.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<SerialStatusHistory>> StatusHistoryProperty = RegisterProperty<WORMapperBusinessListBase<SerialStatusHistory>>(new PropertyInfo<WORMapperBusinessListBase<SerialStatusHistory>>("StatusHistory"));
        [Browsable(false)]
        [ReadOnly(true)]
		public WORMapperBusinessListBase<SerialStatusHistory> StatusHistory
		{
			get
			{
				return GetRelatedChildList<SerialStatusHistory>(StatusHistoryProperty, "", "StatusDate");
			}
		}

        /// <summary>
        /// The single referential rule for TableAuditHistory gets its table-name condition set in
        /// TableAudit_OnAuditRulesLoaded.
        /// </summary>
        static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty<WORMapperBusinessListBase<TableAuditHistory>>(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            get
            {
                return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty);
            }
        }

		/// <summary>
		/// Unlike PagedTransactionList, this list goes through GetRelatedChildList, and
		/// TRANS.AppendTransactionFilter is not applied to it.
		/// </summary>
		static PropertyInfo<WORMapperBusinessListBase<TRANS>> TransactionListProperty = RegisterProperty<WORMapperBusinessListBase<TRANS>>(new PropertyInfo<WORMapperBusinessListBase<TRANS>>("TransactionList"));
		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<TRANS> TransactionList
		{
			get
			{
				return GetRelatedChildList<TRANS>(TransactionListProperty);
			}
		}
		#endregion
		#region CompareTo Method
		/// <summary>
		/// string.Compare sorts a null _serialID before any string and compares text by the current
		/// culture. A null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(ItemSerial other)
		{
			return string.Compare(this._serialID, other._serialID);
		}
		#endregion
	}
}
