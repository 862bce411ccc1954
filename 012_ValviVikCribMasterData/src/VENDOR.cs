/*
 * Represents one supplier record as a persisted business object. It holds mapped fields with
 * change-notifying properties, generates a key on insert, registers rules for related tables, and
 * provides static SQL filter builders for finding the suppliers of an item. The persistence layer
 * reads and writes fields through the string-keyed indexer, using the same field names that are
 * passed to OnPropertyChanging, IsDirtyField and CacheValue, so those strings must stay in step.
 * GenerateKey takes the next supplier number from KeyGenerator, and OnSave hands it back via
 * SetNextKey for a new record. Home and catalog page URLs are not columns; they are entries in the
 * linked-files child list tagged with table type 12 and the supplier number.
 */
#pragma warning disable 0436
using System.ComponentModel;
using System.Collections.Generic;
using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using System.Data.SqlTypes;
using ValviVik.CribMaster.Data.Util;
using System.Linq;
using System;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
	[PermissionAttribute(PermissionType.Add, "Supplier:Add Supplier")]
	[PermissionAttribute(PermissionType.Delete, "Supplier:Delete Supplier")]
	[PermissionAttribute(PermissionType.Edit, "Supplier:Edit Supplier")]
	[PermissionAttribute(PermissionType.View, "Supplier:View Supplier")]
	[Serializable()]
	[DisplayName("Supplier")]
	[DataObject(true)]
	public class VENDOR : PersistBase<VENDOR>, ISupportCustomFields, IPrimaryDescription, IActiveRecord, IPODeliveryInfo, ILinkedFiles, ISimpleTransaction, Csla.Core.ITrackStatus, IObjectHelper, IComparable<VENDOR>
	{
		/// <summary>
		/// Cached FileName of the linked-file entry described "Home Page". A null or empty value
		/// makes the getter search LinkedFilesList again on every read.
		/// </summary>
		private string _homePage;
		/// <summary>
		/// Same caching rule as _homePage, for the entry described "Catalog Page".
		/// </summary>
		private string _catalogPage;
		/// <summary>
		/// True once AltVendorListWithDescriptions has merged inventory descriptions into the
		/// alternate-supplier list. False means the next read repeats the query and merge.
		/// </summary>
		private bool _descriptionsLoaded = false;
		private string _vendorNumber;
		private string _vendorName;
		private string _purchaseAddress1;
		private string _purchaseAddress2;
		private string _purchaseCity;
		private string _purchaseState;
		private string _purchaseZip;
		private string _phone;
		private string _faxPhone;
		private string _eDIPhone;
		private decimal? _minAmount;
		/// <summary>
		/// Stored as a short and exposed through IPODeliveryInfo as OrderMethodType, with null read
		/// as 0.
		/// </summary>
		private short? _orderMethod;
		private string _terms;
		private string _vendorPO;
		private int? _pOReleaseNumber;
		private DateTime? _pOExpiration;
		private string _pOComment;
		private string _shipping;
		private string _daterequired;
		private int? _avgBuildTime;
		private int? _overrideBuildTime;
		private string _contactInfo;
		private string _comments;
		private string _eMailAddress;
		private string _alertEMailAddress;
		/// <summary>
		/// Raw byte value of an EdiFormatType. IsEDIFormat compares against it, and the
		/// IPODeliveryInfo view casts it.
		/// </summary>
		private byte? _eDIFormat;
		private string _tPName;
		/// <summary>
		/// Bit mask of weekdays where bit n means (DayOfWeek)n. Sunday is bit 0 (value 1) and
		/// Saturday is bit 6 (value 64).
		/// </summary>
		private int? _ovrAutoPurchaseDays;
		private string _pOPrinterName;
		/// <summary>
		/// Null is treated the same as false by IActiveRecord.IsActiveRecord.
		/// </summary>
		private bool? _vendorInactive;
		private string _overrideRptRexPO;
		private DateTime? _vendorAdddate;
		private string _vendorAdduid;
		private DateTime? _vendorUpdatedate;
		private string _vendorUpdateuid;

		/// <summary>
		/// Defaults for a new supplier are set through the public setters after the base call, so
		/// they raise OnPropertyChanging and OnPropertyChanged just like user edits.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
		
			this.OrderMethod = (short)0;
this.AvgBuildTime = (int)0;
this.VendorInactive = (bool)(false);

		}


		#region KeyGenerator protected override bool GenerateKey() 

		/// <summary>
		/// Fills the primary key from KeyGenerator and always reports success. The value is cached
		/// under the same field name that GetPrimaryKeyMember returns.
		/// </summary>
		protected override bool GenerateKey()
		{
			_vendorNumber = KeyGenerator.GetNextKey<VENDOR>();
			CacheValue("_vendorNumber", _vendorNumber);	// save the primary key before DoInsertUpdate() which will clear it
			return true;
		}

		/// <summary>
		/// Base save logic runs first. Then, for a new record whose key field changed, the key is
		/// reported to KeyGenerator.SetNextKey. A changed override build time then decides the
		/// build time: a positive override such as 5 is copied into AvgBuildTime and the method
		/// returns. Null, 0 or a negative value falls through and queues
		/// RebuildBuildTimesForSupplier for this supplier number.
		/// </summary>
		protected override void OnSave(TransactionContext transaction) 
		{
            base.OnSave(transaction);
			if (this.IsNew && this.IsDirtyField("_vendorNumber"))
			{
				KeyGenerator.SetNextKey<VENDOR>(this._vendorNumber);
			}
		    if (this.IsDirtyField("_overrideBuildTime"))
		    {
		        // Lifted comparison: a null OverrideBuildTime compares false here, so clearing the
		        // override takes the rebuild path below.
		        if ((OverrideBuildTime > 0)) 
		        {
		            AvgBuildTime = OverrideBuildTime;
		            // Returning here skips the rebuild request, because AvgBuildTime now holds the
		            // override value.
		            return;
		        }

		        // Reached only when the override changed to null, zero or a negative number. The
		        // request carries the processing code and VendorNumber, with the remaining
		        // arguments passed as zeros.
		        MarkProcessingNeededFunctions.MarkProcessingNeeded(ProcessingCodes.RebuildBuildTimesForSupplier, 0, 0, 0d, VendorNumber);
		    }
		}
		#endregion

		#region IntegrityRules
		/// <summary>
		/// Registers, for each related table, the column holding this supplier's number together
		/// with IntegrityRule flags combined with |. Two entries use a two-line spec whose second
		/// line adds a fixed condition to the key match.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
			IMPLEMENT_RELATEDTABLEEX("AltVendor", "VendorNumber", IntegrityRule.CascadeDelete | IntegrityRule.AggregateReference);
			IMPLEMENT_RELATEDTABLEEX("Inventry", "VendorNumber", IntegrityRule.BlockOnDelete | IntegrityRule.Balance);
			IMPLEMENT_RELATEDTABLEEX("PendingOrder", "VendorNumber", IntegrityRule.AggregateReference);
			IMPLEMENT_RELATEDTABLEEX("PO", "Vendor", IntegrityRule.BlockOnUpdateOfForeignKeyField);
			IMPLEMENT_RELATEDTABLEEX("PODetail", "VendorNumber", IntegrityRule.BlockOnUpdateOfForeignKeyField);
			// The second line, TableType=12, matches LinkedTableType. This ties the rule to the
			// same rows AddLinkedFile creates with TableType 12 and KeyName set to VendorNumber.
			IMPLEMENT_RELATEDTABLEEX("LinkedFiles", 
				"KeyName\n" +
				"TableType=12", IntegrityRule.AggregateReference | IntegrityRule.ClearFKOnDelete);
			IMPLEMENT_RELATEDTABLEEX("BlanketPO", "VendorNumber", IntegrityRule.Reference);
			IMPLEMENT_RELATEDTABLEEX("Crib", "CribVendorNumber", IntegrityRule.Reference);
			IMPLEMENT_RELATEDTABLEEX("RecoveryBill", "RecBillVendorNumber", IntegrityRule.Reference | IntegrityRule.ClearFKOnDelete);
			IMPLEMENT_RELATEDTABLEEX("RequestDetail", "ReqDetVendorNumber", IntegrityRule.BlockOnDelete | IntegrityRule.Balance);
			// Audit rows are matched on KeyValue, limited by the second line to rows whose
			// TableName is 'VENDOR'.
			IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='VENDOR'", IntegrityRule.Ignore | IntegrityRule.StringKey);
		}
		
		protected override void AddReferentialIntegrityRules() 
		{
			AddClassReferentialIntegrityRules();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Text form of OvrAutoPurchaseDays: reading turns the mask into weekday names, and writing
		/// parses names back into the mask. For example, "Monday, Friday" stores 2|32 = 34, and
		/// reading 34 gives "Monday, Friday" again.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string OvrAutoPurchaseDaysList
		{
		    get { return GetAutoPurchaseDaysList(OvrAutoPurchaseDays); }
            set { OvrAutoPurchaseDays = GetAutoPurchaseDays(value); }
		}

	    internal static string GetAutoPurchaseDaysList(int? OvrAutoPurchaseDays)
		{
			// Null and 0 both mean no override days and return an empty string, not null.
			if (OvrAutoPurchaseDays.GetValueOrDefault(0) == 0) return string.Empty;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int val = OvrAutoPurchaseDays.Value;
			// Only bits 0 through 6 are examined, so any higher bits in the stored value never
			// appear in the text.
			for (int iPos = 0; iPos < 7; iPos++)
			{
				if ((val & 1 << iPos) != 0)
				{
					if (sb.Length > 0) sb.Append(", ");
					// Names come from DayOfWeek in ascending order from Sunday, joined by ", ", so
					// GetAutoPurchaseDays can parse the output back.
					sb.Append(((DayOfWeek)iPos).ToString());
				}
			}
			return sb.ToString();
		}

		internal static int? GetAutoPurchaseDays(string value)
		{
			// Null or empty input clears the override to null, which the list getter shows as an
			// empty string, so the round trip is stable.
			if (string.IsNullOrEmpty(value)) return null;
			int iRet = 0;
			// Splitting on both comma and space and dropping empty entries accepts
			// "Monday,Friday", "Monday Friday" and "Monday, Friday" alike.
			string[] daysOfWeek = value.Split(new char[] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string dayName in daysOfWeek)
			{
				// A name must match a DayOfWeek member exactly, including case. Anything else,
				// such as "monday", "Mon" or a digit, is skipped without error.
				if (Enum.IsDefined(typeof(DayOfWeek), dayName))
				{
					DayOfWeek day = (DayOfWeek)Enum.Parse(typeof (DayOfWeek), dayName);
					// OR-ing makes repeated names harmless: "Monday, Monday" still yields 2.
					iRet |= 1 << (int)day;
				}
			}
			// A non-empty string with no valid names returns 0, not null. The list getter also
			// shows 0 as empty.
			return iRet;
		}

		/// <summary>
		/// The home page is kept as a linked-file entry described "Home Page", so reads and writes
		/// go through LinkedFilesList rather than a mapped field.
		/// </summary>
		public string HomePage
		{
			get { 
				// Only a null or empty cache triggers the lookup. A supplier without a home page
				// entry therefore searches the list on every read.
				if (string.IsNullOrEmpty(_homePage))
				{
					_homePage = LinkedFileInfo("Home Page");
				}
				return _homePage;
			}
			set { 
				LinkedFiles lf = FindLinkedFile("Home Page");
				if (lf != null)	//if user had one modify it
				{
					// An empty value removes the existing entry instead of leaving a blank file
					// name. Either change marks the supplier dirty.
					if (string.IsNullOrEmpty(value))
					{
						this.LinkedFilesList.Remove(lf);
					}
					else
					{
						lf.FileName = value;
					}
					MarkDirty();
				}
				else if (!string.IsNullOrEmpty(value))
				{
					// AddLinkedFile marks the supplier dirty itself. Setting an empty value when
					// no entry exists changes only the cache.
					AddLinkedFile("Home Page", value);
				}

			    // The cache is updated in every branch, including to empty, so the next read
			    // searches the list again.
			    _homePage = value;
			}
		}
		
		/// <summary>
		/// Same linked-file mechanism as HomePage, using the "Catalog Page" description.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string CatalogPage
		{
			get {
				if (string.IsNullOrEmpty(_catalogPage))
				{
					_catalogPage = LinkedFileInfo("Catalog Page");
				}
				return _catalogPage;
			}
			set {
				LinkedFiles lf = FindLinkedFile("Catalog Page");
				if (lf != null)	//if user had one modify it
				{
					if (string.IsNullOrEmpty(value))
					{
						this.LinkedFilesList.Remove(lf);
					}
					else
					{
						lf.FileName = value;
					}
					MarkDirty();
				}
				else if (!string.IsNullOrEmpty(value))
				{
					AddLinkedFile("Catalog Page", value);
				}
			    _catalogPage = value;
			}
		}

		/// <summary>
		/// Returns the FileName of the first entry whose Description equals type exactly, or null
		/// when none matches. Later matches are collected but ignored.
		/// </summary>
		public string LinkedFileInfo(string type)
		{
			string sRet = null;
			List<LinkedFiles> brows = new System.Collections.Generic.List<LinkedFiles>();
			foreach (LinkedFiles lf in LinkedFilesList)
				if (lf.Description == type) 
					brows.Add(lf);
			if (brows.Count >= 1)
			{
				sRet = brows[0].FileName;
			}
			return sRet;
		}
		/// <summary>
		/// Like LinkedFileInfo, but returns the first matching entry itself so callers can edit or
		/// remove it. Returns null when there is no match.
		/// </summary>
		public LinkedFiles FindLinkedFile(string desc)
		{
			foreach (LinkedFiles lf in LinkedFilesList)
				if (lf.Description == desc) 
					return lf;
			return null;
		}
		/// <summary>
		/// The second argument becomes FileName, not Description. TableType and KeyName are set so
		/// the entry falls under the LinkedFiles integrity rule, and KeyName takes VendorNumber's
		/// value at the time of the call.
		/// </summary>
		public void AddLinkedFile(string type, string desc)
		{
			LinkedFiles brow = LinkedFiles.CreateChild();
			brow.Description = type;
			brow.FileName = desc;
			brow.TableType = LinkedTableType;
			brow.KeyName = VendorNumber;
			LinkedFilesList.Add(brow);
			MarkDirty();
		}
		/// <summary>
		/// The constant 12 must match the TableType=12 condition registered in
		/// AddClassReferentialIntegrityRules.
		/// </summary>
		public int LinkedTableType
		{
			get { return 12; }
		}


		/// <summary>
		/// Reads the description-merged list, so the first call may run the inventory query. Rows
		/// whose BlanketPONo is null or zero are copied into a new list.
		/// </summary>
		public IList<AltVendor> GetNoBlanketPOItems()
		{
			return AltVendorListWithDescriptions.Where(x => x.BlanketPONo.GetValueOrDefault(0) == 0).ToList();
		}

		/// <summary>
		/// Change notification is raised only when the value really changes. Setting false makes
		/// the next AltVendorListWithDescriptions read merge again.
		/// </summary>
		public bool DescriptionsLoaded
		{
			get { return _descriptionsLoaded; }
			set
			{
				if (!_descriptionsLoaded.Equals(value))
				{
					_descriptionsLoaded = value;
					PropertyHasChanged("DescriptionsLoaded");
				}
			}
		}

	    /// <summary>
	    /// Returns the same list object as AltVendorList, filled with descriptions in place on the
	    /// first read.
	    /// </summary>
	    [Browsable(false)]
		public WORMapperBusinessListBase<AltVendor> AltVendorListWithDescriptions
		{
			get
			{
				WORMapperBusinessListBase<AltVendor> avl = AltVendorList;
				if (!this._descriptionsLoaded)
				{
					// Populate the descriptions
                    var invSubset = INVENTRY.GetReadOnlyList("EXISTS (SELECT * FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER=INVENTRY.ITEMNUMBER AND VENDORNUMBER={0})", string.Empty, VendorNumber);
					AltVendor.DescriptionMerger.DoMerge(avl, invSubset);
					// Set on the field rather than the property, so no DescriptionsLoaded change
					// notification is raised here.
					_descriptionsLoaded = true;
				}
				return avl;
			}
		}
		#endregion

		/// <summary>
		/// Builds a "VENDORNUMBER IN (...)" fragment selecting suppliers that can supply
		/// ItemNumber; a null or empty item number returns an empty builder. With
		/// bLimitToPrimaryAndAlternate, a row qualifies if its RECNUMBER equals PrimaryAltVendorNo,
		/// or if it allows substitution and passes the unexpired filter.
		/// </summary>
		public static SQLFilterBuilder GetSuppliersForItem(string ItemNumber, int PrimaryAltVendorNo, bool bLimitToPrimaryAndAlternate)
		{
			SQLFilterBuilder filter = new SQLFilterBuilder();
			if (!string.IsNullOrEmpty(ItemNumber))
			{
				filter.Append("VENDORNUMBER IN (");
				if (bLimitToPrimaryAndAlternate)
				{
					// Oracle gets the (+) outer-join syntax and other providers get LEFT OUTER
					// JOIN. Both keep alternate-supplier rows that have no blanket PO.
					if (DatabaseHelper.GetProvider(DatabaseKey).IsOracleProvider)
					{
                        filter.AppendFormat("SELECT ALTVENDOR.VENDORNUMBER FROM ALTVENDOR, BLANKETPO WHERE ALTVENDOR.BLANKETPONO=BLANKETPO.BLANKETPONO (+) AND ALTVENDOR.ITEMNUMBER = {0} AND (RECNUMBER= {1} OR (ALLOWASSUBSTITUTE = 1 AND ", ItemNumber, PrimaryAltVendorNo);
					}
					else
					{
                        filter.AppendFormat("SELECT ALTVENDOR.VENDORNUMBER FROM ALTVENDOR LEFT OUTER JOIN BLANKETPO ON ALTVENDOR.BLANKETPONO=BLANKETPO.BLANKETPONO WHERE ALTVENDOR.ITEMNUMBER = {0} AND (RECNUMBER= {1} OR (ALLOWASSUBSTITUTE = 1 AND ", ItemNumber, PrimaryAltVendorNo);
					}
					filter.Append(GetUnexpiredSuppliersFilter());
					// Closes, in order, the ALLOWASSUBSTITUTE group, the RECNUMBER group and the
					// IN list opened above. The unexpired filter is balanced on its own.
					filter.Append(")))");
				}
				else
				{
					// Without the limit, any alternate-supplier row for the item qualifies,
					// whatever its primary, substitute or expiry state.
					filter.AppendFormat("SELECT VENDORNUMBER FROM ALTVENDOR WHERE ALTVENDOR.ITEMNUMBER = {0})", ItemNumber);
				}
			}
			return filter;
		}

		/// <summary>
		/// A row is unexpired if its price expiration is now or later. Only when that expiration is
		/// null does the blanket PO decide, and a missing blanket PO or a null blanket expiration
		/// counts as unexpired. For example, PriceExpiration yesterday is excluded even with an
		/// open blanket PO, while PriceExpiration null with no blanket PO is included.
		/// </summary>
		public static SQLFilterBuilder GetUnexpiredSuppliersFilter()
		{
			SQLFilterBuilder filter = new SQLFilterBuilder();
            DateTime dtNow = DateTimeHelper.Now; // We use this so it will parameterize
            // The same dtNow fills both placeholders, so both comparisons use one moment.
            filter.AppendFormat("(AltVendor.PRICEEXPIRATION >= {0} OR (AltVendor.PRICEEXPIRATION IS NULL AND (BlanketPO.EXPIRATIONDATE IS NULL OR BlanketPO.EXPIRATIONDATE >= {1})))", dtNow, dtNow);
		    return filter;
		}

		/// <summary>
		/// Counts substitute-capable, unexpired alternate-supplier rows for the item across all
		/// suppliers and returns true when the count is above zero. It uses the same
		/// provider-specific join as GetSuppliersForItem.
		/// </summary>
		public static bool AlternateSuppliersExistForItem(string ItemNumber)
		{
			SQLFilterBuilder filter = new SQLFilterBuilder();
			if (DatabaseHelper.GetProvider(DatabaseKey).IsOracleProvider)
			{
				filter.AppendFormat("SELECT COUNT(*) FROM AltVendor, BlanketPO WHERE AltVendor.BlanketPONo=BlanketPO.BlanketPONo (+) AND AltVendor.ItemNumber = {0} AND AllowAsSubstitute = 1", ItemNumber);
			}
			else
			{
				filter.AppendFormat("SELECT COUNT(*) FROM AltVendor LEFT OUTER JOIN BlanketPO ON AltVendor.BlanketPONo=BlanketPO.BlanketPONo WHERE AltVendor.ItemNumber = {0} AND AllowAsSubstitute = 1", ItemNumber);
			}
			// AppendWhereSQL adds the unexpired condition to the query with AND.
			filter.AppendWhereSQL("AND", GetUnexpiredSuppliersFilter());
		    return (SQLCommandScalarParamsEx<int>.ExecuteScalar(filter.GetFilterString(), filter.Parameters) > 0);
		}

		/// <summary>
		/// A null EDIFormat compares false, so no type matches, not even one with value 0. The
		/// IPODeliveryInfo view, by contrast, reads null as 0.
		/// </summary>
		public bool IsEDIFormat(EdiFormatType type)
		{
		    return ((int?) EDIFormat == (byte) type);
		}

		[Browsable(false)]
        public string PrimaryDescription
		{
			get { return VendorName; }
		}

	    /// <summary>
	    /// Null VendorInactive counts as active; only an explicit true makes the supplier inactive.
	    /// </summary>
	    bool IActiveRecord.IsActiveRecord
	    {
            get { return (VendorInactive != true); }
	    }

        OrderMethodType IPODeliveryInfo.OrderMethod
        {
            // Null OrderMethod is read as OrderMethodType value 0.
            get { return (OrderMethodType)(OrderMethod ?? (short)0); }
        }

        EdiFormatType IPODeliveryInfo.EDIFormatType
        {
            // Null EDIFormat is read as EdiFormatType value 0.
            get { return (EdiFormatType)(EDIFormat ?? (byte)0); }
        }

        string IPODeliveryInfo.EdiPhone
        {
            get { return EDIPhone; }
        }

		#region Mapped Properties

		/// <summary>
		/// Marked as the data-object key. The setter pattern below is shared by the mapped
		/// properties: compare, pass the old value and field name to OnPropertyChanging, assign,
		/// then raise OnPropertyChanged. The field-name string must match the indexer case for that
		/// field.
		/// </summary>
		[DataObjectField(true, false)]
		[DisplayColumn("Supplier", 0)]
		public string VendorNumber
		{
			get { return _vendorNumber; }
			set
			{
				// Assigning an equal value raises neither notification.
				if (_vendorNumber != value)
				{
					OnPropertyChanging("VendorNumber", _vendorNumber, "_vendorNumber");
					_vendorNumber = value;
					OnPropertyChanged("VendorNumber");
				}
			}
		}

		[DisplayColumn("Supplier Name", 1)]
		public string VendorName
		{
			get { return _vendorName; }
			set
			{
				if (_vendorName != value)
				{
					OnPropertyChanging("VendorName", _vendorName, "_vendorName");
					_vendorName = value;
					OnPropertyChanged("VendorName");
				}
			}
		}

		[DisplayColumn("Address1", -1)]
		public string PurchaseAddress1
		{
			get { return _purchaseAddress1; }
			set
			{
				if (_purchaseAddress1 != value)
				{
					OnPropertyChanging("PurchaseAddress1", _purchaseAddress1, "_purchaseAddress1");
					_purchaseAddress1 = value;
					OnPropertyChanged("PurchaseAddress1");
				}
			}
		}

		[DisplayColumn("Address2", -1)]
		public string PurchaseAddress2
		{
			get { return _purchaseAddress2; }
			set
			{
				if (_purchaseAddress2 != value)
				{
					OnPropertyChanging("PurchaseAddress2", _purchaseAddress2, "_purchaseAddress2");
					_purchaseAddress2 = value;
					OnPropertyChanged("PurchaseAddress2");
				}
			}
		}

		[DisplayColumn("City", -1)]
		public string PurchaseCity
		{
			get { return _purchaseCity; }
			set
			{
				if (_purchaseCity != value)
				{
					OnPropertyChanging("PurchaseCity", _purchaseCity, "_purchaseCity");
					_purchaseCity = value;
					OnPropertyChanged("PurchaseCity");
				}
			}
		}

		[DisplayColumn("State", -1)]
		public string PurchaseState
		{
			get { return _purchaseState; }
			set
			{
				if (_purchaseState != value)
				{
					OnPropertyChanging("PurchaseState", _purchaseState, "_purchaseState");
					_purchaseState = value;
					OnPropertyChanged("PurchaseState");
				}
			}
		}

		[DisplayColumn("Zip", -1)]
		public string PurchaseZip
		{
			get { return _purchaseZip; }
			set
			{
				if (_purchaseZip != value)
				{
					OnPropertyChanging("PurchaseZip", _purchaseZip, "_purchaseZip");
					_purchaseZip = value;
					OnPropertyChanged("PurchaseZip");
				}
			}
		}

		[DisplayColumn("Phone", 2)]
		public string Phone
		{
			get { return _phone; }
			set
			{
				if (_phone != value)
				{
					OnPropertyChanging("Phone", _phone, "_phone");
					_phone = value;
					OnPropertyChanged("Phone");
				}
			}
		}

		[DisplayColumn("Fax", 3)]
		public string FaxPhone
		{
			get { return _faxPhone; }
			set
			{
				if (_faxPhone != value)
				{
					OnPropertyChanging("FaxPhone", _faxPhone, "_faxPhone");
					_faxPhone = value;
					OnPropertyChanged("FaxPhone");
				}
			}
		}

		[DisplayColumn("EDI Phone", -1)]
		public string EDIPhone
		{
			get { return _eDIPhone; }
			set
			{
				if (_eDIPhone != value)
				{
					OnPropertyChanging("EDIPhone", _eDIPhone, "_eDIPhone");
					_eDIPhone = value;
					OnPropertyChanged("EDIPhone");
				}
			}
		}

		[DisplayColumn("Min. Amount", -1)]
		public decimal? MinAmount
		{
			get { return _minAmount; }
			set
			{
				if (_minAmount != value)
				{
					OnPropertyChanging("MinAmount", _minAmount, "_minAmount");
					_minAmount = value;
					OnPropertyChanged("MinAmount");
				}
			}
		}

		[DisplayColumn("Order Method", -1)]
		public short? OrderMethod
		{
			get { return _orderMethod; }
			set
			{
				if (_orderMethod != value)
				{
					OnPropertyChanging("OrderMethod", _orderMethod, "_orderMethod");
					_orderMethod = value;
					OnPropertyChanged("OrderMethod");
				}
			}
		}

		[DisplayColumn("Terms", -1)]
		public string Terms
		{
			get { return _terms; }
			set
			{
				if (_terms != value)
				{
					OnPropertyChanging("Terms", _terms, "_terms");
					_terms = value;
					OnPropertyChanged("Terms");
				}
			}
		}

		[DisplayColumn("Supplier PO", -1)]
		public string VendorPO
		{
			get { return _vendorPO; }
			set
			{
				if (_vendorPO != value)
				{
					OnPropertyChanging("VendorPO", _vendorPO, "_vendorPO");
					_vendorPO = value;
					OnPropertyChanged("VendorPO");
				}
			}
		}

		[DisplayColumn("PO Release Number", -1)]
		public int? POReleaseNumber
		{
			get { return _pOReleaseNumber; }
			set
			{
				if (_pOReleaseNumber != value)
				{
					OnPropertyChanging("POReleaseNumber", _pOReleaseNumber, "_pOReleaseNumber");
					_pOReleaseNumber = value;
					OnPropertyChanged("POReleaseNumber");
				}
			}
		}

		[DisplayColumn("PO Expiration", -1)]
		public DateTime? POExpiration
		{
			get { return _pOExpiration; }
			set
			{
				if (_pOExpiration != value)
				{
					OnPropertyChanging("POExpiration", _pOExpiration, "_pOExpiration");
					_pOExpiration = value;
					// Milliseconds are removed after assignment but before OnPropertyChanged, so
					// listeners see the trimmed value. The equality test runs on the untrimmed
					// input, so a value differing only in milliseconds still raises both events.
					Utilities.StripMilliseconds(ref _pOExpiration);
					OnPropertyChanged("POExpiration");
				}
			}
		}

		[DisplayColumn("PO Comment", -1)]
		public string POComment
		{
			get { return _pOComment; }
			set
			{
				if (_pOComment != value)
				{
					OnPropertyChanging("POComment", _pOComment, "_pOComment");
					_pOComment = value;
					OnPropertyChanged("POComment");
				}
			}
		}

		[DisplayColumn("Shipping", -1)]
		public string Shipping
		{
			get { return _shipping; }
			set
			{
				if (_shipping != value)
				{
					OnPropertyChanging("Shipping", _shipping, "_shipping");
					_shipping = value;
					OnPropertyChanged("Shipping");
				}
			}
		}

		[DisplayColumn("Date Required", -1)]
		public string Daterequired
		{
			get { return _daterequired; }
			set
			{
				if (_daterequired != value)
				{
					OnPropertyChanging("Daterequired", _daterequired, "_daterequired");
					_daterequired = value;
					OnPropertyChanged("Daterequired");
				}
			}
		}

		[DisplayColumn("Avg. Build Time", -1)]
		public int? AvgBuildTime
		{
			get { return _avgBuildTime; }
			set
			{
				if (_avgBuildTime != value)
				{
					OnPropertyChanging("AvgBuildTime", _avgBuildTime, "_avgBuildTime");
					_avgBuildTime = value;
					OnPropertyChanged("AvgBuildTime");
				}
			}
		}

		/// <summary>
		/// OnSave acts on changes to this value: a positive value overwrites AvgBuildTime, and
		/// anything else queues a build-time rebuild.
		/// </summary>
		[DisplayColumn("Override Build Time", -1)]
		public int? OverrideBuildTime
		{
			get { return _overrideBuildTime; }
			set
			{
				if (_overrideBuildTime != value)
				{
					OnPropertyChanging("OverrideBuildTime", _overrideBuildTime, "_overrideBuildTime");
					_overrideBuildTime = value;
					OnPropertyChanged("OverrideBuildTime");
				}
			}
		}

		[DisplayColumn("Contact Info", -1)]
		public string ContactInfo
		{
			get { return _contactInfo; }
			set
			{
				if (_contactInfo != value)
				{
					OnPropertyChanging("ContactInfo", _contactInfo, "_contactInfo");
					_contactInfo = value;
					OnPropertyChanged("ContactInfo");
				}
			}
		}

		[DisplayColumn("Comment", 4)]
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

		[DisplayColumn("Email Address", -1)]
		public string EMailAddress
		{
			get { return _eMailAddress; }
			set
			{
				if (_eMailAddress != value)
				{
					OnPropertyChanging("EMailAddress", _eMailAddress, "_eMailAddress");
					_eMailAddress = value;
					OnPropertyChanged("EMailAddress");
				}
			}
		}

		[DisplayColumn("Alert Email Address", -1)]
		public string AlertEMailAddress
		{
			get { return _alertEMailAddress; }
			set
			{
				if (_alertEMailAddress != value)
				{
					OnPropertyChanging("AlertEMailAddress", _alertEMailAddress, "_alertEMailAddress");
					_alertEMailAddress = value;
					OnPropertyChanged("AlertEMailAddress");
				}
			}
		}

		/// <summary>
		/// Raw format byte without a DisplayColumn attribute. Use IsEDIFormat or the
		/// IPODeliveryInfo view to read it as an EdiFormatType.
		/// </summary>
		public byte? EDIFormat
		{
			get { return _eDIFormat; }
			set
			{
				if (_eDIFormat != value)
				{
					OnPropertyChanging("EDIFormat", _eDIFormat, "_eDIFormat");
					_eDIFormat = value;
					OnPropertyChanged("EDIFormat");
				}
			}
		}

		[DisplayColumn("Trading Partner Name", -1)]
		public string TPName
		{
			get { return _tPName; }
			set
			{
				if (_tPName != value)
				{
					OnPropertyChanging("TPName", _tPName, "_tPName");
					_tPName = value;
					OnPropertyChanged("TPName");
				}
			}
		}

		/// <summary>
		/// Raw weekday bit mask; OvrAutoPurchaseDaysList is its text form.
		/// </summary>
		[DisplayColumn("Override Auto Purchase Days", -1)]
		public int? OvrAutoPurchaseDays
		{
			get { return _ovrAutoPurchaseDays; }
			set
			{
				if (_ovrAutoPurchaseDays != value)
				{
					OnPropertyChanging("OvrAutoPurchaseDays", _ovrAutoPurchaseDays, "_ovrAutoPurchaseDays");
					_ovrAutoPurchaseDays = value;
					OnPropertyChanged("OvrAutoPurchaseDays");
				}
			}
		}

		[DisplayColumn("PO Printer Name", -1)]
		public string POPrinterName
		{
			get { return _pOPrinterName; }
			set
			{
				if (_pOPrinterName != value)
				{
					OnPropertyChanging("POPrinterName", _pOPrinterName, "_pOPrinterName");
					_pOPrinterName = value;
					OnPropertyChanged("POPrinterName");
				}
			}
		}

		[DisplayColumn("Inactive", -1)]
		public bool? VendorInactive
		{
			get { return _vendorInactive; }
			set
			{
				if (_vendorInactive != value)
				{
					OnPropertyChanging("VendorInactive", _vendorInactive, "_vendorInactive");
					_vendorInactive = value;
					OnPropertyChanged("VendorInactive");
				}
			}
		}

		[DisplayColumn("Override Rpt/Rex for PO", -1)]
		public string OverrideRptRexPO
		{
			get { return _overrideRptRexPO; }
			set
			{
				if (_overrideRptRexPO != value)
				{
					OnPropertyChanging("OverrideRptRexPO", _overrideRptRexPO, "_overrideRptRexPO");
					_overrideRptRexPO = value;
					OnPropertyChanged("OverrideRptRexPO");
				}
			}
		}

		[DisplayColumn("Create Date", -1)]
		public DateTime? VendorAdddate
		{
			get { return _vendorAdddate; }
			set
			{
				if (_vendorAdddate != value)
				{
					OnPropertyChanging("VendorAdddate", _vendorAdddate, "_vendorAdddate");
					_vendorAdddate = value;
					// Same millisecond trimming and notification order as POExpiration.
					Utilities.StripMilliseconds(ref _vendorAdddate);
					OnPropertyChanged("VendorAdddate");
				}
			}
		}

		[DisplayColumn("Created By", -1)]
		public string VendorAdduid
		{
			get { return _vendorAdduid; }
			set
			{
				if (_vendorAdduid != value)
				{
					OnPropertyChanging("VendorAdduid", _vendorAdduid, "_vendorAdduid");
					_vendorAdduid = value;
					OnPropertyChanged("VendorAdduid");
				}
			}
		}

		[DisplayColumn("Update Date", -1)]
		public DateTime? VendorUpdatedate
		{
			get { return _vendorUpdatedate; }
			set
			{
				if (_vendorUpdatedate != value)
				{
					OnPropertyChanging("VendorUpdatedate", _vendorUpdatedate, "_vendorUpdatedate");
					_vendorUpdatedate = value;
					// Same millisecond trimming and notification order as POExpiration.
					Utilities.StripMilliseconds(ref _vendorUpdatedate);
					OnPropertyChanged("VendorUpdatedate");
				}
			}
		}

		[DisplayColumn("Updated By", -1)]
		public string VendorUpdateuid
		{
			get { return _vendorUpdateuid; }
			set
			{
				if (_vendorUpdateuid != value)
				{
					OnPropertyChanging("VendorUpdateuid", _vendorUpdateuid, "_vendorUpdateuid");
					_vendorUpdateuid = value;
					OnPropertyChanged("VendorUpdateuid");
				}
			}
		}

		#endregion

		/// <summary>
		/// Protected, so code outside the class hierarchy cannot construct a supplier with new.
		/// </summary>
		protected VENDOR()
		{
		}

		/// <summary>
		/// Returns the raw field, which stays null until GenerateKey, loading or the VendorNumber
		/// setter fills it.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _vendorNumber;
		}

		/// <summary>
		/// The same string used by CacheValue, IsDirtyField and the indexer to name the key field.
		/// </summary>
		protected override string GetPrimaryKeyMember()
		{
			return "_vendorNumber";
		}

		/// <summary>
		/// Lets the persistence layer read and write fields by name while bypassing the setters, so
		/// no change events or millisecond trimming happen on this path. Names not listed are
		/// passed to IObjectHelperUnknownGet or IObjectHelperUnknownSet.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_vendorNumber": return _vendorNumber;
					case "_vendorName": return _vendorName;
					case "_purchaseAddress1": return _purchaseAddress1;
					case "_purchaseAddress2": return _purchaseAddress2;
					case "_purchaseCity": return _purchaseCity;
					case "_purchaseState": return _purchaseState;
					case "_purchaseZip": return _purchaseZip;
					case "_phone": return _phone;
					case "_faxPhone": return _faxPhone;
					case "_eDIPhone": return _eDIPhone;
					case "_minAmount": return _minAmount;
					case "_orderMethod": return _orderMethod;
					case "_terms": return _terms;
					case "_vendorPO": return _vendorPO;
					case "_pOReleaseNumber": return _pOReleaseNumber;
					case "_pOExpiration": return _pOExpiration;
					case "_pOComment": return _pOComment;
					case "_shipping": return _shipping;
					case "_daterequired": return _daterequired;
					case "_avgBuildTime": return _avgBuildTime;
					case "_overrideBuildTime": return _overrideBuildTime;
					case "_contactInfo": return _contactInfo;
					case "_comments": return _comments;
					case "_eMailAddress": return _eMailAddress;
					case "_alertEMailAddress": return _alertEMailAddress;
					case "_eDIFormat": return _eDIFormat;
					case "_tPName": return _tPName;
					case "_ovrAutoPurchaseDays": return _ovrAutoPurchaseDays;
					case "_pOPrinterName": return _pOPrinterName;
					case "_vendorInactive": return _vendorInactive;
					case "_overrideRptRexPO": return _overrideRptRexPO;
					case "_vendorAdddate": return _vendorAdddate;
					case "_vendorAdduid": return _vendorAdduid;
					case "_vendorUpdatedate": return _vendorUpdatedate;
					case "_vendorUpdateuid": return _vendorUpdateuid;
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// A null arriving while IsLoading is true leaves the field unchanged, for example
				// keeping a default. Outside loading, null is assigned.
				if (value == null && IsLoading) return;
				switch (memberName)
				{
					case "_vendorNumber": _vendorNumber = (string)value; return;
					case "_vendorName": _vendorName = (string)value; return;
					case "_purchaseAddress1": _purchaseAddress1 = (string)value; return;
					case "_purchaseAddress2": _purchaseAddress2 = (string)value; return;
					case "_purchaseCity": _purchaseCity = (string)value; return;
					case "_purchaseState": _purchaseState = (string)value; return;
					case "_purchaseZip": _purchaseZip = (string)value; return;
					case "_phone": _phone = (string)value; return;
					case "_faxPhone": _faxPhone = (string)value; return;
					case "_eDIPhone": _eDIPhone = (string)value; return;
					case "_minAmount": _minAmount = (decimal?)value; return;
					// These casts are unboxing conversions, so the boxed value must be exactly the
					// field's type. For example, a boxed int for _orderMethod throws
					// InvalidCastException.
					case "_orderMethod": _orderMethod = (short?)value; return;
					case "_terms": _terms = (string)value; return;
					case "_vendorPO": _vendorPO = (string)value; return;
					case "_pOReleaseNumber": _pOReleaseNumber = (int?)value; return;
					case "_pOExpiration": _pOExpiration = (DateTime?)value; return;
					case "_pOComment": _pOComment = (string)value; return;
					case "_shipping": _shipping = (string)value; return;
					case "_daterequired": _daterequired = (string)value; return;
					case "_avgBuildTime": _avgBuildTime = (int?)value; return;
					case "_overrideBuildTime": _overrideBuildTime = (int?)value; return;
					case "_contactInfo": _contactInfo = (string)value; return;
					case "_comments": _comments = (string)value; return;
					case "_eMailAddress": _eMailAddress = (string)value; return;
					case "_alertEMailAddress": _alertEMailAddress = (string)value; return;
					case "_eDIFormat": _eDIFormat = (byte?)value; return;
					case "_tPName": _tPName = (string)value; return;
					case "_ovrAutoPurchaseDays": _ovrAutoPurchaseDays = (int?)value; return;
					case "_pOPrinterName": _pOPrinterName = (string)value; return;
					case "_vendorInactive": _vendorInactive = (bool?)value; return;
					case "_overrideRptRexPO": _overrideRptRexPO = (string)value; return;
					case "_vendorAdddate": _vendorAdddate = (DateTime?)value; return;
					case "_vendorAdduid": _vendorAdduid = (string)value; return;
					case "_vendorUpdatedate": _vendorUpdatedate = (DateTime?)value; return;
					case "_vendorUpdateuid": _vendorUpdateuid = (string)value; return;
					default: IObjectHelperUnknownSet(memberName, value); return;
				}
			}
		}

		#region Child Lists

		/// <summary>
		/// Resolved through the registered AltVendorListProperty. AltVendorListWithDescriptions
		/// returns this same list after merging descriptions into it.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<AltVendor> AltVendorList
		{
			get { return GetRelatedChildList<AltVendor>(AltVendorListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<BlanketPO> BlanketPOList
		{
			get { return GetRelatedChildList<BlanketPO>(BlanketPOListProperty); }
		}

		/// <summary>
		/// Unlike its neighbours, this list has no ReadOnly attribute. HomePage, CatalogPage and
		/// AddLinkedFile add, edit and remove entries in it.
		/// </summary>
		[Browsable(false)]
		public WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
		{
			get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<PO> POList
		{
			get { return GetRelatedChildList<PO>(POListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<PODETAIL> PODetailList
		{
			get { return GetRelatedChildList<PODETAIL>(PODetailListProperty); }
		}

		[Browsable(false)]
		[ReadOnly(true)]
		public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
		{
			get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
		}

		#endregion

		/// <summary>
		/// Orders by supplier number using culture-sensitive string.Compare. A null key sorts
		/// before any non-null one, and a null other throws NullReferenceException.
		/// </summary>
		public int CompareTo(VENDOR other)
		{
			return string.Compare(_vendorNumber, other._vendorNumber);
		}

		/// <summary>
		/// Static registrations that give each child-list property its PropertyInfo key. Each name
		/// string equals the property that reads it through GetRelatedChildList.
		/// </summary>
		private static PropertyInfo<WORMapperBusinessListBase<AltVendor>> AltVendorListProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<AltVendor>>("AltVendorList"));
		private static PropertyInfo<WORMapperBusinessListBase<BlanketPO>> BlanketPOListProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<BlanketPO>>("BlanketPOList"));
		private static PropertyInfo<WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));
		private static PropertyInfo<WORMapperBusinessListBase<PO>> POListProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<PO>>("POList"));
		private static PropertyInfo<WORMapperBusinessListBase<PODETAIL>> PODetailListProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<PODETAIL>>("PODetailList"));
		private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));
    }
}
#pragma warning restore 0436
