/*
 * Models one site record, keyed by the string SiteID, with "DEFAULT" as a system record that can't
 * be deleted or renamed. Profiles are read through a static SiteProfileCache that is created on
 * first use, cleared after every save or delete, and dropped on database reset together with the
 * cached site number. An optional UserOverride child hangs off SiteUserOverrideNo: IsUserOverride
 * creates it or flags it for deferred deletion, and Update writes or removes that child before the
 * base update so the row's key column is already right. Validation rules keep sites at most two
 * levels deep, check time zone ids and e-mail, and forbid renaming the default site. The
 * IObjectHelper indexer lets the mapper read and write the backing fields by name, bypassing the
 * property setters.
 */
namespace ValviVik.CribMaster.Data
{
	using System;
	using Csla;
	using Csla.WORMapper;
	using Wilson.ORMapper;
	using Csla.Validation;
	using ValviVik.CribMaster.Data.Util;
	using System.ComponentModel;
	using System.Collections.Generic;
    using Csla.WORMapper.Util;
    using ValviVik.CribMaster.Util;
	using System.Runtime.Serialization;
    using ValviVik.CribMaster.Data.Options;
	using Csla.WORMapper.Validation;
	using ValviVik.CribMaster.Data.Properties;

	/// <summary>
	/// SiteProfile
	/// 
	/// </summary>
	[Serializable()]
	[Permission(PermissionType.Add, "Crib:Edit Site Profile")]
	[Permission(PermissionType.Delete, "Crib:Edit Site Profile")]
	[Permission(PermissionType.Edit, "Crib:Edit Site Profile")]
	[Permission(PermissionType.View, "Crib:View Crib")]
	[DatabaseReset("OnDatabaseReset")]
	[DataObject(true)]
    [DataContract]
    public class SiteProfile : PersistBase<SiteProfile>, ISupportCustomFields, INameValueBase<string, SiteProfile>,
		ValviVik.CribMaster.Data.Util.IPrimaryDescription, ICheckDeleteConstraint, ISiteIDContext, ValviVik.CribMaster.Data.Util.IActiveRecord,
		IUserOverride, ISettingsTemplate, IObjectHelper, IComparable<SiteProfile>
    {

        #region SiteNo

        /// <summary>
        /// Cached result of GetCurrentSiteNo; -1 means not computed yet. OnDatabaseReset puts it
        /// back to -1 so the next call recomputes it.
        /// </summary>
        private static int _siteNo = -1;

        /// <summary>
        /// Computes the site number once and caches it in _siteNo. With the "EnableDataWarehouse"
        /// option off the result is 0. With it on, it looks up the data warehouse row for the
        /// default site's id and name and takes its SiteNo.
        /// </summary>
        public static int GetCurrentSiteNo()
        {
            if (_siteNo == -1)
            {
                if (GlobalSettingsCache.Get("Options", "EnableDataWarehouse", false))
                {
                    SiteProfile siteProfile = SiteProfile.DefaultSiteProfile;
                    // If the default profile can't be read, nothing is assigned, so this call
                    // returns -1 and the next call tries the lookup again.
                    if (siteProfile != null)
                    {
                        try
                        {
                            // The two placeholders are filled in order from DEFAULTID and the
                            // default site's SiteName.
                            DW.SiteProfile dwSiteProfileInfo = DW.SiteProfile.GetFirst("SITEID={0} AND SITENAME={1}", "SITEID",
                                                                                        SiteProfile.DEFAULTID, siteProfile.SiteName);
                            if (dwSiteProfileInfo != null)
                            {
                                _siteNo = dwSiteProfileInfo.SiteNo;
                            }
                            else
                            {
                                // A missing warehouse row is cached as 0, so the lookup is not
                                // repeated until a database reset.
                                _siteNo = 0; 
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure of the warehouse query also caches 0 instead of
                            // propagating, so callers always get a number.
                            _siteNo = 0; 
                        }
                    }
                }
                else
                {
                    _siteNo = 0; 
                }
            }
            return _siteNo;
        }

		#endregion

		#region Fields

		private string _siteID;
		private string _siteDescription;
		private string _siteBuyerID;
		private string _sitePOComment;
		private string _siteShipping;
		private string _siteBillTo1;
		private string _siteBillTo2;
		private string _siteBillTo3;
		private string _siteBillTo4;
		private string _siteShipTo1;
		private string _siteShipTo2;
		private string _siteShipTo3;
		private string _siteShipTo4;
		private string _sitePhone;
		private string _siteFaxPhone;
		private string _siteCompanyName;
		private string _siteName;
		private string _recoveryVendorNumber;
		private string _nextRecoveryBillNumber;
		private int? _siteOvrAutoPurchaseDays;
		private byte? _sitePOApprovalOption;
		private string _sitePOApproverID;
		private string _sitePOEMailAddress;
		private int? _siteWebLicenseCount;
		private string _sitePrefix;
		private string _siteGroupID;
		private bool? _siteInactive;
		private string _siteDefaultLocale;
		private byte? _siteCribAccessOption;
		private string _parentSiteID;
		private string _siteOvrBroadcastMsg;
		private string _siteTimeZoneID;
		private int? _siteUserOverrideNo;
		private int? _siteSettingsTemplateNo;
		private byte? _barCodeMappingOption;
		private string _defaultTheme;
		private decimal? _latitude;
		private decimal? _longitude;

		#endregion

		#region Custom Properties

		/// <summary>
		/// Lookup from an employee key to its "Name" column, created on first BuyerName read and
		/// then reused.
		/// </summary>
		private LightWeightDescription<EMPLOYEE> _buyerDescription;

		[ValviVik.CribMaster.Util.DisplayColumn("Buyer Name", 3)]
		public string BuyerName
		{
			get
			{
				if (_buyerDescription == null)
				{
					_buyerDescription = new LightWeightDescription<EMPLOYEE>("Name");
				}

				// Resolved on each read from the current _siteBuyerID, so changing SiteBuyerID
				// changes the name without resetting the lookup.
				return _buyerDescription.GetDescription(_siteBuyerID);
			}
		}

		/// <summary>
		/// Same lazy pattern as the buyer lookup, but keyed by the PO approver id.
		/// </summary>
		private LightWeightDescription<EMPLOYEE> _poApproverDescription;

		public string POApproverName 
		{
			get
			{
				if (_poApproverDescription == null)
				{
					_poApproverDescription = new LightWeightDescription<EMPLOYEE>("Name");
				}

				return _poApproverDescription.GetDescription(_sitePOApproverID);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string OvrAutoPurchaseDaysList
		{
			// Converts between the stored int? and its list form using VENDOR helpers. The setter
			// goes through SiteOvrAutoPurchaseDays, so change notification and dirty tracking
			// still happen.
			get { return VENDOR.GetAutoPurchaseDaysList(SiteOvrAutoPurchaseDays); }
			set { SiteOvrAutoPurchaseDays = VENDOR.GetAutoPurchaseDays(value); }
		}

		/// <summary>
		/// Lookup from a vendor number to its "VendorName" column, created on first use.
		/// </summary>
		private LightWeightDescription<VENDOR> _VendorName;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string RecoveryVendorName
		{
			get
			{
				if (_VendorName == null)
				{
					_VendorName = new LightWeightDescription<VENDOR>("VendorName");
				}

				return _VendorName.GetDescription(RecoveryVendorNumber);
			}
		}

		public Csla.NameValueListBase<string,SiteProfile>.NameValuePair ToNameValuePair()
		{
			// Pair keyed by SiteID, with this object as the value.
			return new Csla.NameValueListBase<string, SiteProfile>.NameValuePair(_siteID, this);
		}

		/// <summary>
		/// Registers UserOverrideObject as a dependency property whose key is held in
		/// SiteUserOverrideNo. The child object and that number are kept in step by the accessors
		/// below.
		/// </summary>
		private static DependencyPropertyInfo<UserOverride, int?> UserOverrideObjectProperty =
			(DependencyPropertyInfo<UserOverride, int?>)RegisterProperty<UserOverride>(new DependencyPropertyInfo<UserOverride, int?>("UserOverrideObject", "SiteUserOverrideNo"));

		[Browsable(false)]
		public UserOverride UserOverrideObject
		{
			// Resolves the child from the current SiteUserOverrideNo.
			get { return GetDependencyProperty(UserOverrideObjectProperty, SiteUserOverrideNo); }
			set
			{
				int? keyValue;
				// SetDependencyProperty returns the assigned object's key, which is copied into
				// SiteUserOverrideNo so the foreign key follows the object.
				SetDependencyProperty(UserOverrideObjectProperty, value, out keyValue);
				SiteUserOverrideNo = keyValue;
			}
		}

		public bool IsUserOverride
		{
			// True only when the key is non-zero, the child exists and it isn't flagged for
			// deferred deletion. A null key counts as 0.
			get { return (SiteUserOverrideNo.GetValueOrDefault(0) != 0) && (UserOverrideObject != null) && !UserOverrideObject.DeferredDelete; }
			set
			{
				// Does nothing when the requested state already holds, so no change event is
				// raised in that case.
				if (value != IsUserOverride)
				{
					if (value)
					{
						// Turning overrides on reuses an existing child by clearing its deferred
						// delete flag, and creates a new child only when there is none.
						if (UserOverrideObject == null)
						{
							UserOverrideObject = UserOverride.CreateChild();
						}
						else
						{
							UserOverrideObject.DeferredDelete = false;
						}
					}
					else
					{
						if (UserOverrideObject != null)
						{
							// Turning overrides off only flags the child. The actual delete
							// happens in Update, inside the save transaction.
							UserOverrideObject.DeferredDelete = true;
						}
					}
					// Raised only after the child state has been changed.
					PropertyHasChanged("IsUserOverride");
				}
			}
		}

		public IList<UserOverride.UserOverrrideEntry> GetBindableList()
		{
			// Returns an empty list when overrides are off, so callers can bind without a null
			// check.
			if (IsUserOverride)
				return UserOverrideObject.GetBindableList();

			return new List<UserOverride.UserOverrrideEntry>(0);
		}

		public UserTableInfoList GetUserTableInfo()
		{
			// The public overload always includes this site's overrides.
			return GetUserTableInfo(true);
		}
		internal UserTableInfoList GetUserTableInfo(bool IncludeOverrides)
		{
            // Without overrides (or when IncludeOverrides is false), the shared GlobalList object
            // itself is returned.
            UserTableInfoList globalUserTableInfo = UserTableInfoList.GlobalList;

			if (IncludeOverrides && IsUserOverride)
			{
				// Overrides are applied to a clone, so ApplyOverrides writes into the clone and
				// not into the object GlobalList returned.
				globalUserTableInfo   = globalUserTableInfo.Clone();
				UserOverride.ApplyOverrides(UserOverrideObject.GetBindableList(), globalUserTableInfo);
			}

			return globalUserTableInfo;
		}

		/// <summary>
		/// Lookup from a site key to its "SiteName", used to show the parent site's name.
		/// </summary>
		private LightWeightDescription<SiteProfile> _parentSiteDescription;

		public string ParentSiteName
		{
			get
			{
				if (_parentSiteDescription == null)
				{
					_parentSiteDescription = new LightWeightDescription<SiteProfile>("SiteName");
				}

				return _parentSiteDescription.GetDescription(_parentSiteID);
			}
		}

		#endregion

		#region Cache

		/// <summary>
		/// Shared by all instances. It is created on first access through SiteProfileCache, and
		/// OnDatabaseReset sets it to null so the next access builds a fresh one.
		/// </summary>
		private static SiteProfileCache _siteProfileCache = null;
		public static SiteProfileCache SiteProfileCache
		{
			get
			{
				if (_siteProfileCache == null)
				{
					_siteProfileCache = new SiteProfileCache();
				}
				return _siteProfileCache;
			}
		}

		public static SiteProfile DefaultSiteProfile
		{
			get
			{
				// May return null, for example when no "DEFAULT" row exists. GetCurrentSiteNo
				// checks for that.
				return SiteProfileCache.ReadCache(SiteProfile.DEFAULTID);
			}
		}

		/// <summary>
		/// Falls back to DEFAULTID when the crib isn't in the crib cache, whereas
		/// GetSiteProfileForCrib returns null in the same case.
		/// </summary>
		public static string GetSiteIDForCrib(int nCrib)
		{
			Crib cachedCrib = Crib.GetCachedCrib(nCrib);

			if (cachedCrib != null)
			{
				return cachedCrib.SiteID;
            }
            else
            {
                return DEFAULTID;
            }
        }

        public static SiteProfile GetSiteProfileForCrib(int nCrib)
        {
            Crib cachedCrib = Crib.GetCachedCrib(nCrib);

            if (cachedCrib != null)
            {
                // The profile comes from the site cache, so it reflects the last state after a
                // save or delete cleared it.
                return SiteProfileCache.ReadCache(cachedCrib.SiteID);
            }
            return null;
		}

		#endregion

		#region Static Get
		/// <summary>
		/// Accepts any key object and reads the cache with its ToString() text; a null key returns
		/// null without touching the cache.
		/// </summary>
		public static SiteProfile Get(object o)
		{
			if (o == null)
			{
				return null;
			}
			return SiteProfile.SiteProfileCache.ReadCache(o.ToString());
		}
		#endregion

        #region Methods

        /// <summary>
        /// Served from the site cache, not queried directly.
        /// </summary>
        public static IList<SiteProfile> GetCachedList()
        {
            return SiteProfileCache.GetList();
        }

		#endregion

		#region Save/Delete

		/// <summary>
		/// After this row is written, a newly added site triggers CheckSiteCountProxy(true) when a
		/// delegate is assigned. Its int result is ignored here.
		/// </summary>
		protected override void OnSelfSaved(TransactionContext transaction)
		{
			base.OnSelfSaved(transaction);

			if (IsNew && (CheckSiteCountProxy != null))
			{
				CheckSiteCountProxy(true);
			}
		}

		protected override void OnSaved(TransactionContext transaction)
		{
			base.OnSaved(transaction);
			// Clearing after every save makes later ReadCache calls reload, so renamed or edited
			// sites don't stay stale in the shared cache.
			SiteProfileCache.ClearCache();
		}

		protected override void OnDeleted(TransactionContext transaction)
		{
			base.OnDeleted(transaction);
			// Cleared after a delete as well, so a removed site is no longer served from the
			// cache.
			SiteProfileCache.ClearCache();
		}

		/// <summary>
		/// During referential checks, a UserOverride key that isn't in the database yet is accepted
		/// when it belongs to the new, unsaved child this object holds. Every other case goes to
		/// the base rule.
		/// </summary>
		protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
		{
			if (rule.PrimaryType == typeof(UserOverride))
			{
				// The child is inspected only when its field already exists on this object.
				if (FieldManager.FieldExists(UserOverrideObjectProperty))
				{
					UserOverride userOverride = UserOverrideObject;
					if ((userOverride != null) && userOverride.IsNew && Object.Equals(userOverride.UserOverrideNo, key))
						return true;
				}
			}

			return base.OnMissingForeignKey(rule, key);
		}

		/// <summary>
		/// Saves the override child before the row itself, because the row stores the child's
		/// number.
		/// </summary>
		public override void Update(TransactionContext transaction)
		{
			// Only the deleted and new cases are handled here.
			if (FieldManager.FieldExists(UserOverrideObjectProperty))
			{
				UserOverride userOverride = UserOverrideObject;
				if ((userOverride != null) && userOverride.IsDirty)
				{
					// A child flagged for deletion is removed, then the key and the cached child
					// are both cleared, so base.Update writes a null SiteUserOverrideNo.
					if (userOverride.IsDeleted || userOverride.DeferredDelete)
					{
						userOverride.DeleteNoReferences(transaction);
						SiteUserOverrideNo = null;
						LoadProperty(UserOverrideObjectProperty, null);
					}
					else if (userOverride.IsNew)
					{
						// A new child is written first so it gets its UserOverrideNo. That number
						// is copied into SiteUserOverrideNo before base.Update writes this row.
						userOverride.Update(transaction);
						SiteUserOverrideNo = userOverride.UserOverrideNo;
					}
				}
			}

			base.Update(transaction);
		}

		#endregion

		#region Business Rules

		/// <summary>
		/// Declares one rule per related table and column. Crib, CraftCode, SecAuditHistory and
		/// ItemLimitGrp restrict deletion. Employee, User1 to User6, RecoveryBill, BlanketPO and
		/// child SiteProfile rows (through ParentSiteID) cascade on delete. PO and ToolBag use
		/// MissingKeyToDefault with RenameCascade. BarCodeMapping uses DeleteMissingKey with
		/// MissingKeyToDefault. EmployeeSite, ATRSettings and ReportSite use DeleteMissingKey.
		/// </summary>
		private static void AddClassReferentialIntegrityRules()
		{
			IMPLEMENT_RELATEDTABLEEX("Crib", "SiteID", IntegrityRule.DeleteRestrict);
			IMPLEMENT_RELATEDTABLEEX("PO", "SiteID", IntegrityRule.MissingKeyToDefault | IntegrityRule.RenameCascade);
			IMPLEMENT_RELATEDTABLEEX("Employee", "EmployeeSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User1", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User2", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User3", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User4", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User5", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("User6", "UserSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("RecoveryBill", "RecBillSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("BlanketPO", "BlanketPOSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("SiteProfile", "ParentSiteID", IntegrityRule.DeleteCascade);
			IMPLEMENT_RELATEDTABLEEX("BarCodeMapping", "SiteID", IntegrityRule.DeleteMissingKey | IntegrityRule.MissingKeyToDefault);
			IMPLEMENT_RELATEDTABLEEX("EmployeeSite", "SiteID", IntegrityRule.DeleteMissingKey);
			IMPLEMENT_RELATEDTABLEEX("ATRSettings", "SiteID", IntegrityRule.DeleteMissingKey);
			IMPLEMENT_RELATEDTABLEEX("ReportSite", "SiteID", IntegrityRule.DeleteMissingKey);
			IMPLEMENT_RELATEDTABLEEX("CraftCode", "CraftCodeSiteID", IntegrityRule.DeleteRestrict);
			IMPLEMENT_RELATEDTABLEEX("SecAuditHistory", "SiteID", IntegrityRule.DeleteRestrict);
			IMPLEMENT_RELATEDTABLEEX("ItemLimitGrp", "SiteID", IntegrityRule.DeleteRestrict);
			IMPLEMENT_RELATEDTABLEEX("ToolBag", "SiteID", IntegrityRule.MissingKeyToDefault | IntegrityRule.RenameCascade);
		}

		protected override void AddReferentialIntegrityRules()
		{
			AddClassReferentialIntegrityRules();
		}

        /// <summary>
        /// Key of the system site. Delete, RenameReferences, CanDeleteObject and
        /// CannotRenameDefaultSite all refuse to remove or rename the record with this id.
        /// </summary>
        public const string DEFAULTID = "DEFAULT";

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // The rule receives a SiteProfile instance, so it can compare the old and new key.
            ValidationRules.AddRule<SiteProfile>(CannotRenameDefaultSite, "SiteID");
            // SiteWebLicenseCount, when it has a value, must be at least 0.
            ValidationRules.AddRule(CustomRules.NullableMinValue<Int32>, new Csla.Validation.CommonRules.MinValueRuleArgs<Int32>("SiteWebLicenseCount", 0));
			ValidationRules.AddRule<SiteProfile>(ValidateParentSiteID, "ParentSiteID");
			// Reruns the ParentSiteID rule whenever SiteID changes, because that rule compares
			// both values.
			ValidationRules.AddDependentProperty("SiteID", "ParentSiteID");
			ValidationRules.AddRule<SiteProfile>(ValidateTimeZone, "SiteTimeZoneID");
			ValidationRules.AddRule(CustomRules.ValidateEMailAddress, "SitePOEMailAddress");
		}

		/// <summary>
		/// Fails only for an already stored record whose _siteID changed away from "DEFAULT".
		/// IsDirtyField supplies the previous value. Example: a loaded "DEFAULT" renamed to "MAIN"
		/// fails. A new record passes, and renaming "MAIN" to "DEFAULT" also passes this rule.
		/// </summary>
		protected static bool CannotRenameDefaultSite(SiteProfile target, RuleArgs e)
		{
			bool success = true;

			object previousValue;

			if (!target.IsNew && target.IsDirtyField("_siteID", out previousValue))
			{
				string previousSiteID = previousValue as string;

				// The comparison is ordinal and case-sensitive, so a previous value of "default"
				// is not caught here.
				if (!String.IsNullOrEmpty(previousSiteID) && previousSiteID.Equals(DEFAULTID))
				{
					e.Description = String.Format(Resource.IDS_MSG_SYSTEMRECORD, previousSiteID);
					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Keeps the hierarchy at most two levels deep. An empty ParentSiteID passes, and a site
		/// that names itself as parent fails. A site whose chosen parent has its own parent fails.
		/// A site that already has children can't take a parent. Example: with A as the parent of
		/// B, making B the parent of C fails on depth, and giving A any parent fails because A has
		/// one child.
		/// </summary>
		protected static bool ValidateParentSiteID(SiteProfile target, RuleArgs e)
		{
			bool success = true;

			if (!String.IsNullOrEmpty(target.ParentSiteID))
			{
				if (String.Equals(target.SiteID, target.ParentSiteID))
				{
					e.Description = String.Format(Resource.IDS_MSG_CANNOTBEOWNPARENT, target.ParentSiteID);
					success = false;
				}
				else
				{
					// If the parent isn't found in the cache, the depth check is skipped and only
					// the child count below is checked.
					SiteProfile parentProfile = SiteProfile.SiteProfileCache.ReadCache(target.ParentSiteID);
					if (parentProfile != null)
					{
						if (!String.IsNullOrEmpty(parentProfile.ParentSiteID))
						{
							e.Description = String.Format(Resource.IDS_MSG_SITEPARENTDEPTH, target.ParentSiteID);
							success = false;
						}
					}

					// Counted with a PARENTSITEID filter each time the rule runs. If both checks
					// fail, this later message replaces the depth message.
					int childCount = SiteProfile.Count("PARENTSITEID={0}", target.SiteID);

					if (childCount > 0)
					{
						e.Description = String.Format(Resource.IDS_MSG_SITECHILDDEPTH, target.SiteID, childCount);
						success = false;
					}
				}
			}

			return success;
		}

		/// <summary>
		/// An empty id passes. Any exception from FindSystemTimeZoneById marks the value invalid,
		/// and the found zone itself is not used.
		/// </summary>
		protected static bool ValidateTimeZone(SiteProfile target, RuleArgs e)
		{
			bool success = true;

			if (!String.IsNullOrEmpty(target.SiteTimeZoneID))
			{
				try
				{
					TimeZoneInfo checkInfo = TimeZoneInfo.FindSystemTimeZoneById(target.SiteTimeZoneID);
				}
				catch (Exception)
				{
					e.Description = String.Format(Resource.IDS_MSG_INVALIDTIMEZONE, target.SiteTimeZoneID);
					success = false;
				}
			}

			return success;
		}
		#endregion

		#region Virtual Methods

		public override void Delete(TransactionContext transaction)
		{
			// Refuses before any base delete work runs, so nothing is cascaded for the default
			// site.
			if (SiteID.Equals(DEFAULTID))
			{
				throw new InvalidOperationException(String.Format(Resource.IDS_MSG_SYSTEMRECORD, SiteID));
			}
			base.Delete(transaction);
		}

		public override void RenameReferences(TransactionContext transaction, Object previousKeyValue)
		{
			// Blocks renaming away from "DEFAULT" at the reference-update stage too, independent
			// of the validation rule.
			if (Object.Equals(previousKeyValue, DEFAULTID))
			{
				throw new InvalidOperationException(String.Format(Resource.IDS_MSG_SYSTEMRECORD, previousKeyValue));
			}

			base.RenameReferences(transaction, previousKeyValue);
		}

		public override String ToString()
		{
			// Returns the key only, which may be null on a fresh object.
			return this._siteID;
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Named by the DatabaseReset attribute on the class. It clears both static caches so
		/// nothing read from the previous database is reused.
		/// </summary>
		public static void OnDatabaseReset(string databaseKey)
		{
			_siteNo = -1;    
            _siteProfileCache = null;
		}

		#endregion

		#region IPrimaryDescription Implementation

		string ValviVik.CribMaster.Data.Util.IPrimaryDescription.PrimaryDescription
		{
			get
			{
				return this.SiteDescription;
			}
		}

		#endregion

		#region ICheckDeleteConstraint Implementation

		/// <summary>
		/// Same default-site check as Delete, but reports the result through the message instead of
		/// throwing. An empty message accompanies true.
		/// </summary>
		bool Csla.WORMapper.Validation.ICheckDeleteConstraint.CanDeleteObject(out string message)
		{
			bool canDelete;

			if (this.SiteID.Equals(SiteProfile.DEFAULTID))
			{
				canDelete = false;
				message = String.Format(Resource.IDS_MSG_SYSTEMRECORD, this.SiteID);
			}
			else
			{
				canDelete = true;
				message = String.Empty;
			}

			return canDelete;
		}

		#endregion

		#region ISiteIDContext Implementation

		public String GetSiteID()
		{
			return this.SiteID;
		}

		#endregion

		#region IActiveRecord Implementation

		bool ValviVik.CribMaster.Data.Util.IActiveRecord.IsActiveRecord
		{
			get
			{
				// A null SiteInactive counts as active; only an explicit true makes the record
				// inactive.
				return !SiteInactive.GetValueOrDefault(false);
			}
		}

		#endregion

		#region ISettingsTemplate Implementation

		/// <summary>
		/// Alias for SiteSettingsTemplateNo, required by ISettingsTemplate.
		/// </summary>
		public int? SettingsTemplateNo
		{
			get { return SiteSettingsTemplateNo; }
			set { SiteSettingsTemplateNo = value; }
		}

		void ISettingsTemplate.AttachOption(ATRSettings value)
		{
			// Stamps this site's id on the settings object being attached.
			value.SiteID = SiteID;
		}

		/// <summary>
		/// Loaded on first read from SiteID and SiteSettingsTemplateNo and then kept. Changing
		/// either value afterward does not reload it through this getter.
		/// </summary>
		private static PropertyInfo<OptionValueList> OptionValueListProperty = RegisterProperty<OptionValueList>(new PropertyInfo<OptionValueList>("OptionValueList"));
		public OptionValueList OptionValueList
		{
			get
			{
				if (!FieldManager.FieldExists(OptionValueListProperty) ||
				    (ReadProperty(OptionValueListProperty) == null))
				{
					OptionValueList optionValueList = OptionValueList.GetOptionListForSite(SiteID, SiteSettingsTemplateNo);
					LoadProperty(OptionValueListProperty, optionValueList);
				}
				return GetProperty(OptionValueListProperty);
			}
		}

		#endregion

		/// <summary>
		/// Fetched by SiteID on first read and then kept, with the same reload-on-null check as
		/// OptionValueList.
		/// </summary>
		private static PropertyInfo<WORMapperBusinessListBase<BarCodeMapping>> BarCodeMappingListProperty = RegisterProperty<WORMapperBusinessListBase<BarCodeMapping>>(new PropertyInfo<WORMapperBusinessListBase<BarCodeMapping>>("BarCodeMappingList"));
		[Browsable(false)]
		public WORMapperBusinessListBase<BarCodeMapping> BarCodeMappingList
		{
			get
			{
				if (!FieldManager.FieldExists(BarCodeMappingListProperty) ||
					(ReadProperty(BarCodeMappingListProperty) == null))
				{
					LoadProperty(BarCodeMappingListProperty, ValviVik.CribMaster.Data.Util.BarCodeMappingList.GetList(this.SiteID));
				}
				return GetProperty(BarCodeMappingListProperty);
			}
        }

		#region Properties

		/// <summary>
		/// Primary key. Like every setter below, it skips unchanged values and calls
		/// OnPropertyChanging with the old value and the backing field name before assigning.
		/// "_siteID" is the name CannotRenameDefaultSite reads through IsDirtyField.
		/// </summary>
		[DataObjectField(true, false)]
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("ID", 0)]
		public string SiteID
		{
			get { return _siteID; }
			set
			{
				if (_siteID != value)
				{
					OnPropertyChanging("SiteID", _siteID, "_siteID");
					_siteID = value;
					OnPropertyChanged("SiteID");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Description", 1)]
		public string SiteDescription
		{
			get { return _siteDescription; }
			set
			{
				if (_siteDescription != value)
				{
					OnPropertyChanging("SiteDescription", _siteDescription, "_siteDescription");
					_siteDescription = value;
					OnPropertyChanged("SiteDescription");
				}
			}
		}

		/// <summary>
		/// Key resolved by BuyerName into an employee name.
		/// </summary>
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Buyer", 2)]
		public string SiteBuyerID
		{
			get { return _siteBuyerID; }
			set
			{
				if (_siteBuyerID != value)
				{
					OnPropertyChanging("SiteBuyerID", _siteBuyerID, "_siteBuyerID");
					_siteBuyerID = value;
					OnPropertyChanged("SiteBuyerID");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("PO Notes", 4)]
		public string SitePOComment
		{
			get { return _sitePOComment; }
			set
			{
				if (_sitePOComment != value)
				{
					OnPropertyChanging("SitePOComment", _sitePOComment, "_sitePOComment");
					_sitePOComment = value;
					OnPropertyChanged("SitePOComment");
				}
			}
		}

		[DataMember]
		public string SiteShipping
		{
			get { return _siteShipping; }
			set
			{
				if (_siteShipping != value)
				{
					OnPropertyChanging("SiteShipping", _siteShipping, "_siteShipping");
					_siteShipping = value;
					OnPropertyChanged("SiteShipping");
				}
			}
		}

		[DataMember]
		public string SiteBillTo1
		{
			get { return _siteBillTo1; }
			set
			{
				if (_siteBillTo1 != value)
				{
					OnPropertyChanging("SiteBillTo1", _siteBillTo1, "_siteBillTo1");
					_siteBillTo1 = value;
					OnPropertyChanged("SiteBillTo1");
				}
			}
		}

		[DataMember]
		public string SiteBillTo2
		{
			get { return _siteBillTo2; }
			set
			{
				if (_siteBillTo2 != value)
				{
					OnPropertyChanging("SiteBillTo2", _siteBillTo2, "_siteBillTo2");
					_siteBillTo2 = value;
					OnPropertyChanged("SiteBillTo2");
				}
			}
		}

		[DataMember]
		public string SiteBillTo3
		{
			get { return _siteBillTo3; }
			set
			{
				if (_siteBillTo3 != value)
				{
					OnPropertyChanging("SiteBillTo3", _siteBillTo3, "_siteBillTo3");
					_siteBillTo3 = value;
					OnPropertyChanged("SiteBillTo3");
				}
			}
		}

		[DataMember]
		public string SiteBillTo4
		{
			get { return _siteBillTo4; }
			set
			{
				if (_siteBillTo4 != value)
				{
					OnPropertyChanging("SiteBillTo4", _siteBillTo4, "_siteBillTo4");
					_siteBillTo4 = value;
					OnPropertyChanged("SiteBillTo4");
				}
			}
		}

		[DataMember]
		public string SiteShipTo1
		{
			get { return _siteShipTo1; }
			set
			{
				if (_siteShipTo1 != value)
				{
					OnPropertyChanging("SiteShipTo1", _siteShipTo1, "_siteShipTo1");
					_siteShipTo1 = value;
					OnPropertyChanged("SiteShipTo1");
				}
			}
		}

		[DataMember]
		public string SiteShipTo2
		{
			get { return _siteShipTo2; }
			set
			{
				if (_siteShipTo2 != value)
				{
					OnPropertyChanging("SiteShipTo2", _siteShipTo2, "_siteShipTo2");
					_siteShipTo2 = value;
					OnPropertyChanged("SiteShipTo2");
				}
			}
		}

		[DataMember]
		public string SiteShipTo3
		{
			get { return _siteShipTo3; }
			set
			{
				if (_siteShipTo3 != value)
				{
					OnPropertyChanging("SiteShipTo3", _siteShipTo3, "_siteShipTo3");
					_siteShipTo3 = value;
					OnPropertyChanged("SiteShipTo3");
				}
			}
		}

		[DataMember]
		public string SiteShipTo4
		{
			get { return _siteShipTo4; }
			set
			{
				if (_siteShipTo4 != value)
				{
					OnPropertyChanging("SiteShipTo4", _siteShipTo4, "_siteShipTo4");
					_siteShipTo4 = value;
					OnPropertyChanged("SiteShipTo4");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Phone", -1)]
		public string SitePhone
		{
			get { return _sitePhone; }
			set
			{
				if (_sitePhone != value)
				{
					OnPropertyChanging("SitePhone", _sitePhone, "_sitePhone");
					_sitePhone = value;
					OnPropertyChanged("SitePhone");
				}
			}
		}

		[DataMember]
		public string SiteFaxPhone
		{
			get { return _siteFaxPhone; }
			set
			{
				if (_siteFaxPhone != value)
				{
					OnPropertyChanging("SiteFaxPhone", _siteFaxPhone, "_siteFaxPhone");
					_siteFaxPhone = value;
					OnPropertyChanged("SiteFaxPhone");
				}
			}
		}

		[DataMember]
		public string SiteCompanyName
		{
			get { return _siteCompanyName; }
			set
			{
				if (_siteCompanyName != value)
				{
					OnPropertyChanging("SiteCompanyName", _siteCompanyName, "_siteCompanyName");
					_siteCompanyName = value;
					OnPropertyChanged("SiteCompanyName");
				}
			}
		}

		/// <summary>
		/// GetCurrentSiteNo matches the default site in the data warehouse by this name.
		/// </summary>
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Site Name", 5)]
		public string SiteName
		{
			get { return _siteName; }
			set
			{
				if (_siteName != value)
				{
					OnPropertyChanging("SiteName", _siteName, "_siteName");
					_siteName = value;
					OnPropertyChanged("SiteName");
				}
			}
		}

		/// <summary>
		/// Key resolved by RecoveryVendorName.
		/// </summary>
		[DataMember]
		public string RecoveryVendorNumber
		{
			get { return _recoveryVendorNumber; }
			set
			{
				if (_recoveryVendorNumber != value)
				{
					OnPropertyChanging("RecoveryVendorNumber", _recoveryVendorNumber, "_recoveryVendorNumber");
					_recoveryVendorNumber = value;
					OnPropertyChanged("RecoveryVendorNumber");
				}
			}
		}

		[DataMember]
		public string NextRecoveryBillNumber
		{
			get { return _nextRecoveryBillNumber; }
			set
			{
				if (_nextRecoveryBillNumber != value)
				{
					OnPropertyChanging("NextRecoveryBillNumber", _nextRecoveryBillNumber, "_nextRecoveryBillNumber");
					_nextRecoveryBillNumber = value;
					OnPropertyChanged("NextRecoveryBillNumber");
				}
			}
		}

		/// <summary>
		/// Stored form of OvrAutoPurchaseDaysList.
		/// </summary>
		[DataMember]
		public int? SiteOvrAutoPurchaseDays
		{
			get { return _siteOvrAutoPurchaseDays; }
			set
			{
				if (_siteOvrAutoPurchaseDays != value)
				{
					OnPropertyChanging("SiteOvrAutoPurchaseDays", _siteOvrAutoPurchaseDays, "_siteOvrAutoPurchaseDays");
					_siteOvrAutoPurchaseDays = value;
					OnPropertyChanged("SiteOvrAutoPurchaseDays");
				}
			}
		}

		[DataMember]
		public byte? SitePOApprovalOption
		{
			get { return _sitePOApprovalOption; }
			set
			{
				if (_sitePOApprovalOption != value)
				{
					OnPropertyChanging("SitePOApprovalOption", _sitePOApprovalOption, "_sitePOApprovalOption");
					_sitePOApprovalOption = value;
					OnPropertyChanged("SitePOApprovalOption");
				}
			}
		}

		/// <summary>
		/// Key resolved by POApproverName.
		/// </summary>
		[DataMember]
		public string SitePOApproverID
		{
			get { return _sitePOApproverID; }
			set
			{
				if (_sitePOApproverID != value)
				{
					OnPropertyChanging("SitePOApproverID", _sitePOApproverID, "_sitePOApproverID");
					_sitePOApproverID = value;
					OnPropertyChanged("SitePOApproverID");
				}
			}
		}

		/// <summary>
		/// Checked by CustomRules.ValidateEMailAddress.
		/// </summary>
		[DataMember]
		public string SitePOEMailAddress
		{
			get { return _sitePOEMailAddress; }
			set
			{
				if (_sitePOEMailAddress != value)
				{
					OnPropertyChanging("SitePOEMailAddress", _sitePOEMailAddress, "_sitePOEMailAddress");
					_sitePOEMailAddress = value;
					OnPropertyChanged("SitePOEMailAddress");
				}
			}
		}

		/// <summary>
		/// Validated to be 0 or more when not null.
		/// </summary>
		[DataMember]
		public int? SiteWebLicenseCount
		{
			get { return _siteWebLicenseCount; }
			set
			{
				if (_siteWebLicenseCount != value)
				{
					OnPropertyChanging("SiteWebLicenseCount", _siteWebLicenseCount, "_siteWebLicenseCount");
					_siteWebLicenseCount = value;
					OnPropertyChanged("SiteWebLicenseCount");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Prefix", -1)]
		public string SitePrefix
		{
			get { return _sitePrefix; }
			set
			{
				if (_sitePrefix != value)
				{
					OnPropertyChanging("SitePrefix", _sitePrefix, "_sitePrefix");
					_sitePrefix = value;
					OnPropertyChanged("SitePrefix");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Group ID", -1)]
		public string SiteGroupID
		{
			get { return _siteGroupID; }
			set
			{
				if (_siteGroupID != value)
				{
					OnPropertyChanging("SiteGroupID", _siteGroupID, "_siteGroupID");
					_siteGroupID = value;
					OnPropertyChanged("SiteGroupID");
				}
			}
		}

		/// <summary>
		/// Read by IsActiveRecord, where null counts as active.
		/// </summary>
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Inactive", 6)]
		public bool? SiteInactive
		{
			get { return _siteInactive; }
			set
			{
				if (_siteInactive != value)
				{
					OnPropertyChanging("SiteInactive", _siteInactive, "_siteInactive");
					_siteInactive = value;
					OnPropertyChanged("SiteInactive");
				}
			}
		}

		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Language", -1)]
		public string SiteDefaultLocale
		{
			get { return _siteDefaultLocale; }
			set
			{
				if (_siteDefaultLocale != value)
				{
					OnPropertyChanging("SiteDefaultLocale", _siteDefaultLocale, "_siteDefaultLocale");
					_siteDefaultLocale = value;
					OnPropertyChanged("SiteDefaultLocale");
				}
			}
		}

		[DataMember]
		public byte? SiteCribAccessOption
		{
			get { return _siteCribAccessOption; }
			set
			{
				if (_siteCribAccessOption != value)
				{
					OnPropertyChanging("SiteCribAccessOption", _siteCribAccessOption, "_siteCribAccessOption");
					_siteCribAccessOption = value;
					OnPropertyChanged("SiteCribAccessOption");
				}
			}
		}

		/// <summary>
		/// Validated by ValidateParentSiteID. Deleting the parent cascades to its child profiles
		/// through the ParentSiteID rule.
		/// </summary>
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Parent Site", -1)]
		public string ParentSiteID
		{
			get { return _parentSiteID; }
			set
			{
				if (_parentSiteID != value)
				{
					OnPropertyChanging("ParentSiteID", _parentSiteID, "_parentSiteID");
					_parentSiteID = value;
					OnPropertyChanged("ParentSiteID");
				}
			}
		}

		[DataMember]
		public string SiteOvrBroadcastMsg
		{
			get { return _siteOvrBroadcastMsg; }
			set
			{
				if (_siteOvrBroadcastMsg != value)
				{
					OnPropertyChanging("SiteOvrBroadcastMsg", _siteOvrBroadcastMsg, "_siteOvrBroadcastMsg");
					_siteOvrBroadcastMsg = value;
					OnPropertyChanged("SiteOvrBroadcastMsg");
				}
			}
		}

		/// <summary>
		/// Must name a time zone that FindSystemTimeZoneById can find, or be empty.
		/// </summary>
		[DataMember]
		[ValviVik.CribMaster.Util.DisplayColumn("Time Zone", -1)]
		public string SiteTimeZoneID
		{
			get { return _siteTimeZoneID; }
			set
			{
				if (_siteTimeZoneID != value)
				{
					OnPropertyChanging("SiteTimeZoneID", _siteTimeZoneID, "_siteTimeZoneID");
					_siteTimeZoneID = value;
					OnPropertyChanged("SiteTimeZoneID");
				}
			}
		}

		/// <summary>
		/// Key of UserOverrideObject. Besides this setter, it is changed by the UserOverrideObject
		/// setter and by Update.
		/// </summary>
		[DataMember]
		public int? SiteUserOverrideNo
		{
			get { return _siteUserOverrideNo; }
			set
			{
				if (_siteUserOverrideNo != value)
				{
					OnPropertyChanging("SiteUserOverrideNo", _siteUserOverrideNo, "_siteUserOverrideNo");
					_siteUserOverrideNo = value;
					OnPropertyChanged("SiteUserOverrideNo");
				}
			}
		}

		/// <summary>
		/// Also exposed as SettingsTemplateNo. It is read when OptionValueList first loads.
		/// </summary>
		[DataMember]
		public int? SiteSettingsTemplateNo
		{
			get { return _siteSettingsTemplateNo; }
			set
			{
				if (_siteSettingsTemplateNo != value)
				{
					OnPropertyChanging("SiteSettingsTemplateNo", _siteSettingsTemplateNo, "_siteSettingsTemplateNo");
					_siteSettingsTemplateNo = value;
					OnPropertyChanged("SiteSettingsTemplateNo");
				}
			}
		}

		[DataMember]
		public byte? BarCodeMappingOption
		{
			get { return _barCodeMappingOption; }
			set
			{
				if (_barCodeMappingOption != value)
				{
					OnPropertyChanging("BarCodeMappingOption", _barCodeMappingOption, "_barCodeMappingOption");
					_barCodeMappingOption = value;
					OnPropertyChanged("BarCodeMappingOption");
				}
			}
		}

		/// <summary>
		/// This property and Latitude and Longitude carry no DataMember attribute, so data contract
		/// serialization leaves them out.
		/// </summary>
		public string DefaultTheme
		{
			get { return _defaultTheme; }
			set
			{
				if (_defaultTheme != value)
				{
					OnPropertyChanging("DefaultTheme", _defaultTheme, "_defaultTheme");
					_defaultTheme = value;
					OnPropertyChanged("DefaultTheme");
				}
			}
		}

		public decimal? Latitude
		{
			get { return _latitude; }
			set
			{
				if (_latitude != value)
				{
					OnPropertyChanging("Latitude", _latitude, "_latitude");
					_latitude = value;
					OnPropertyChanged("Latitude");
				}
			}
		}

		public decimal? Longitude
		{
			get { return _longitude; }
			set
			{
				if (_longitude != value)
				{
					OnPropertyChanging("Longitude", _longitude, "_longitude");
					_longitude = value;
					OnPropertyChanged("Longitude");
				}
			}
		}

		#endregion

		#region Persistence

		/// <summary>
		/// Protected, so code outside the class and its subclasses can't construct it directly.
		/// </summary>
		protected SiteProfile()
		{
		}

		/// <summary>
		/// Returns the key field also named by GetPrimaryKeyMember.
		/// </summary>
		public override object GetPrimaryKeyValue()
		{
			return _siteID;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_siteID";
		}

		/// <summary>
		/// Name-based access to the backing fields, with unknown names passed to the base helpers.
		/// Writes go straight to the fields, so they raise no change events and run no rules.
		/// </summary>
		object IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_siteID": return _siteID;
					case "_siteDescription": return _siteDescription;
					case "_siteBuyerID": return _siteBuyerID;
					case "_sitePOComment": return _sitePOComment;
					case "_siteShipping": return _siteShipping;
					case "_siteBillTo1": return _siteBillTo1;
					case "_siteBillTo2": return _siteBillTo2;
					case "_siteBillTo3": return _siteBillTo3;
					case "_siteBillTo4": return _siteBillTo4;
					case "_siteShipTo1": return _siteShipTo1;
					case "_siteShipTo2": return _siteShipTo2;
					case "_siteShipTo3": return _siteShipTo3;
					case "_siteShipTo4": return _siteShipTo4;
					case "_sitePhone": return _sitePhone;
					case "_siteFaxPhone": return _siteFaxPhone;
					case "_siteCompanyName": return _siteCompanyName;
					case "_siteName": return _siteName;
					case "_recoveryVendorNumber": return _recoveryVendorNumber;
					case "_nextRecoveryBillNumber": return _nextRecoveryBillNumber;
					case "_siteOvrAutoPurchaseDays": return _siteOvrAutoPurchaseDays;
					case "_sitePOApprovalOption": return _sitePOApprovalOption;
					case "_sitePOApproverID": return _sitePOApproverID;
					case "_sitePOEMailAddress": return _sitePOEMailAddress;
					case "_siteWebLicenseCount": return _siteWebLicenseCount;
					case "_sitePrefix": return _sitePrefix;
					case "_siteGroupID": return _siteGroupID;
					case "_siteInactive": return _siteInactive;
					case "_siteDefaultLocale": return _siteDefaultLocale;
					case "_siteCribAccessOption": return _siteCribAccessOption;
					case "_parentSiteID": return _parentSiteID;
					case "_siteOvrBroadcastMsg": return _siteOvrBroadcastMsg;
					case "_siteTimeZoneID": return _siteTimeZoneID;
					case "_siteUserOverrideNo": return _siteUserOverrideNo;
					case "_siteSettingsTemplateNo": return _siteSettingsTemplateNo;
					case "_barCodeMappingOption": return _barCodeMappingOption;
					case "_defaultTheme": return _defaultTheme;
					case "_latitude": return _latitude;
					case "_longitude": return _longitude;
					default: return IObjectHelperUnknownGet(memberName);
				}
			}
			set
			{
				// While loading, a null value is ignored and the field keeps its current value.
				if ((value == null) && IsLoading)
				{
					return;
				}

				switch (memberName)
				{
					// Each cast requires the boxed value to match exactly. For example, an int
					// boxed for _sitePOApprovalOption (byte?) throws InvalidCastException.
					case "_siteID": _siteID = (string)value; break;
					case "_siteDescription": _siteDescription = (string)value; break;
					case "_siteBuyerID": _siteBuyerID = (string)value; break;
					case "_sitePOComment": _sitePOComment = (string)value; break;
					case "_siteShipping": _siteShipping = (string)value; break;
					case "_siteBillTo1": _siteBillTo1 = (string)value; break;
					case "_siteBillTo2": _siteBillTo2 = (string)value; break;
					case "_siteBillTo3": _siteBillTo3 = (string)value; break;
					case "_siteBillTo4": _siteBillTo4 = (string)value; break;
					case "_siteShipTo1": _siteShipTo1 = (string)value; break;
					case "_siteShipTo2": _siteShipTo2 = (string)value; break;
					case "_siteShipTo3": _siteShipTo3 = (string)value; break;
					case "_siteShipTo4": _siteShipTo4 = (string)value; break;
					case "_sitePhone": _sitePhone = (string)value; break;
					case "_siteFaxPhone": _siteFaxPhone = (string)value; break;
					case "_siteCompanyName": _siteCompanyName = (string)value; break;
					case "_siteName": _siteName = (string)value; break;
					case "_recoveryVendorNumber": _recoveryVendorNumber = (string)value; break;
					case "_nextRecoveryBillNumber": _nextRecoveryBillNumber = (string)value; break;
					case "_siteOvrAutoPurchaseDays": _siteOvrAutoPurchaseDays = (int?)value; break;
					case "_sitePOApprovalOption": _sitePOApprovalOption = (byte?)value; break;
					case "_sitePOApproverID": _sitePOApproverID = (string)value; break;
					case "_sitePOEMailAddress": _sitePOEMailAddress = (string)value; break;
					case "_siteWebLicenseCount": _siteWebLicenseCount = (int?)value; break;
					case "_sitePrefix": _sitePrefix = (string)value; break;
					case "_siteGroupID": _siteGroupID = (string)value; break;
					case "_siteInactive": _siteInactive = (bool?)value; break;
					case "_siteDefaultLocale": _siteDefaultLocale = (string)value; break;
					case "_siteCribAccessOption": _siteCribAccessOption = (byte?)value; break;
					case "_parentSiteID": _parentSiteID = (string)value; break;
					case "_siteOvrBroadcastMsg": _siteOvrBroadcastMsg = (string)value; break;
					case "_siteTimeZoneID": _siteTimeZoneID = (string)value; break;
					case "_siteUserOverrideNo": _siteUserOverrideNo = (int?)value; break;
					case "_siteSettingsTemplateNo": _siteSettingsTemplateNo = (int?)value; break;
					case "_barCodeMappingOption": _barCodeMappingOption = (byte?)value; break;
					case "_defaultTheme": _defaultTheme = (string)value; break;
					case "_latitude": _latitude = (decimal?)value; break;
					case "_longitude": _longitude = (decimal?)value; break;
					default: IObjectHelperUnknownSet(memberName, value); break;
				}
			}
		}

		public int CompareTo(SiteProfile other)
		{
			// Uses culture-sensitive String.Compare on SiteID, where a null id sorts before any
			// non-null id.
			return String.Compare(_siteID, other._siteID);
		}

		#endregion

        #region Static Helpers

        /// <summary>
        /// Null unless assigned. OnSelfSaved calls it, with true, only for a new site and only when
        /// it is not null.
        /// </summary>
        public static Func<bool, int> CheckSiteCountProxy;

        #endregion
    } // SiteProfile 
} // ValviVik.CribMaster.Data
