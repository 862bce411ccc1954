/*
 * Holds one supplier price record that links an item number to a vendor number, and optionally to
 * a blanket PO, with a base cost and up to six quantity breaks; it is persisted through the Wilson
 * ORMapper with CSLA change tracking and rules. Static helpers build SQL filters for listing such
 * records, and GetCost picks a price tier from a quantity. Validation rules depend on the owning
 * object, which may be an INVENTRY or a BlanketPO, and on sibling records in the parent list.
 * Saving runs in order: OnSave notes whether a new record is the primary vendor, then OnSaved
 * writes its RecNumber into the item and may push Cost into open PO lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wilson.ORMapper;
using System.ComponentModel;
using System.Data.SqlTypes;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data;
using Csla;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using Csla.Validation;
using Csla.WORMapper.Util;
using System.Runtime.Serialization;
using Utilities = ValviVik.CribMaster.Data.Util.Utilities;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// The object can be owned, through GetBaseObject, by either an INVENTRY or a BlanketPO.
    /// OnNewParent, IsPrimaryVendor, OnSaved, OnDeleted and the two duplicate rules each check
    /// which of these it is and act only for the matching kind. IsPrimaryVendor's setter throws for
    /// any other owner.
    /// </summary>
    [Serializable]
    [DataObject(true)]
    [DataContract]
    public class AltVendor : PersistBase<AltVendor>, IAltVendorData, ISupportCustomFields, IActiveRecord, IObjectHelper, IComparable<AltVendor>
    {
        /// <summary>
        /// Marked NonSerialized and NotUndoable, so it is not carried through serialization or CSLA
        /// undo snapshots. After either of these the field is null, and GetVendor creates a new
        /// cache on its next call.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private SingleObjectCache<VENDOR> _VENDOR;

        /// <summary>
        /// Same handling as _VENDOR: it is excluded from serialization and undo, and GetBlanketPO
        /// recreates it on demand.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private SingleObjectCache<BlanketPO> _blanketPO;

        /// <summary>
        /// Backing field for UpdateOpenPOCost. It has no entry in the IObjectHelper indexer, so the
        /// mapper never reads or writes it. CheckOpenPOCost sets it back to false after it rewrites
        /// open PO costs.
        /// </summary>
        bool _updateOpenPOCost;
        /// <summary>
        /// Set in OnSave and read, then cleared, in OnSaved. It carries the answer to "new and
        /// primary?" across the base save, between the moment it is decided and the moment it is
        /// used.
        /// </summary>
        bool _bUpdatePrimary;

        #region Methods

        /// <summary>
        /// Gives the same text as VendorNumberWithBlanketPO, for example "V100 [B7]" when a blanket
        /// is linked, or just "V100" when none is.
        /// </summary>
        public override string ToString()
        {
            return this.VendorNumberWithBlanketPO;
        }

        #region IAltVendorData Members

        /// <summary>
        /// Returns null when the vendor number is null or empty, and in that case does not create
        /// the cache. Otherwise it looks up the VENDOR by the current _vendorNumber through a
        /// SingleObjectCache created on the first call.
        /// </summary>
        public VENDOR GetVendor()
        {
            if (string.IsNullOrEmpty(_vendorNumber))
            {
                return null;
            }
            if (_VENDOR == null)
                _VENDOR = new SingleObjectCache<VENDOR>();
            return _VENDOR.GetObject(this._vendorNumber);
        }

        #endregion

        /// <summary>
        /// The parent argument is not used; the owner is taken from GetBaseObject instead. When the
        /// owner is a BlanketPO, the record takes that blanket's vendor number, which keeps
        /// BlanketPOValidForVendor satisfied for records added under a blanket. For any other owner
        /// nothing changes.
        /// </summary>
        public override void OnNewParent(Csla.Core.IParent parent)
        {
            BlanketPO bpo = base.GetBaseObject() as BlanketPO;
            if (bpo != null)
            {
                this.VendorNumber = bpo.VendorNumber;
            }
        }

        /// <summary>
        /// A null or zero _blanketPONo both mean "no blanket" and return null without creating the
        /// cache. Any other value is looked up through a SingleObjectCache that is created on first
        /// use.
        /// </summary>
        public BlanketPO GetBlanketPO()
        {
            if ((this._blanketPONo ?? 0) == 0)
            {
                return null;
            }
            if (_blanketPO == null)
                _blanketPO = new SingleObjectCache<BlanketPO>();

            return _blanketPO.GetObject(this._blanketPONo);
        }

        /// <summary>
        /// Builds the vendor-and-item filter below and reads matching VAltVendorWithBlanketPO rows,
        /// sorted by BLANKETNUMBER and then RECNUMBER, passing the filter's parameters along with
        /// its text.
        /// </summary>
        public static WORMapperReadOnlyListBase<VAltVendorWithBlanketPO> GetAltVendorList(string VendorNumber, string ItemNumber, bool bReviewWithAltSuppliers, int AltVendorNo, int DefaultAltVendorNo)
        {
            SQLFilterBuilder filter = GetAltVendorListFilter(VendorNumber, ItemNumber, bReviewWithAltSuppliers, AltVendorNo, DefaultAltVendorNo);
            return WORMapperBusinessBase<VAltVendorWithBlanketPO>.GetReadOnlyList(filter.GetFilterString(), "BLANKETNUMBER, RECNUMBER", filter.Parameters);
        }

        /// <summary>
        /// Requires VENDORNUMBER to equal the given vendor, then joins the item-level conditions
        /// from the overload below with AND.
        /// </summary>
        public static SQLFilterBuilder GetAltVendorListFilter(string VendorNumber, string ItemNumber, bool bReviewWithAltSuppliers, int AltVendorNo, int DefaultAltVendorNo)
        {
            var filter = new SQLFilterBuilder();
            filter.AppendFormat("VENDORNUMBER={0}", VendorNumber);
            filter.AppendWhereSQL("AND", GetAltVendorListFilter(ItemNumber, bReviewWithAltSuppliers, AltVendorNo, DefaultAltVendorNo));
            return filter;
        }

        /// <summary>
        /// Always filters on ITEMNUMBER. Extra conditions are added only when
        /// PreventOrderingExpiredItems is on, when alternate suppliers are reviewed, or when the
        /// ViewInactive setting is off. Example: prevention on, review off, ViewInactive true,
        /// AltVendorNo 12, DefaultAltVendorNo 0. The price clause gets the expiry test AND the
        /// inactive-blanket test, and the final text is "ITEMNUMBER=… AND (RECNUMBER=12 OR (expiry
        /// AND inactive))". Record 12 therefore stays listed even if it is expired.
        /// </summary>
        public static SQLFilterBuilder GetAltVendorListFilter(string ItemNumber, bool bReviewWithAltSuppliers, int AltVendorNo, int DefaultAltVendorNo)
        {
            var filter = new SQLFilterBuilder();
            filter.AppendFormat("ITEMNUMBER={0}", ItemNumber);
            // Reads the local ViewInactive setting, using true when it is absent. A false value
            // hides rows whose blanket is inactive.
            bool bViewInactive = LocalSettingsCache.Get("Settings", "ViewInactive", true);
            var bAutoPreventOrderingExpired = GlobalSettingsCache.PreventOrderingExpiredItems;
            // When none of the three conditions holds, the filter returns here with the item test
            // only, so expired and inactive rows are included.
            if (bAutoPreventOrderingExpired | bReviewWithAltSuppliers || !bViewInactive)
            {
                // priceExpiration collects the row conditions. innerFilter either wraps them with
                // a record-number exception or becomes them unchanged. Inside this block
                // priceExpiration is never empty, because each of the three conditions that opens
                // the block adds at least one clause.
                var priceExpiration = new SQLFilterBuilder();
                var innerFilter = new SQLFilterBuilder();
                if (bAutoPreventOrderingExpired)
                {
                    // The current time is captured once and passed to both placeholders, so the
                    // price-expiration test and the expiration-date test compare against the same
                    // instant.
                    DateTime dtNow = DateTimeHelper.Now;
                    // A row passes when its own PRICEEXPIRATION is now or later. When
                    // PRICEEXPIRATION is null, it passes only if EXPIRATIONDATE is null or not yet
                    // past.
                    priceExpiration.AppendFormat("(PRICEEXPIRATION >= {0} OR (PRICEEXPIRATION IS NULL AND (EXPIRATIONDATE IS NULL OR EXPIRATIONDATE >= {1})))", dtNow, dtNow);
                }
                // Rows on an inactive blanket are dropped when inactive rows are hidden, or when
                // expired-item prevention is on. A null BlanketPOInactive counts as active, which
                // covers rows with no blanket.
                if (!bViewInactive | bAutoPreventOrderingExpired)
                {
                    priceExpiration.AppendWhereSQL("AND", "(BlanketPOInactive IS NULL OR BlanketPOInactive = 0)");
                }
                // When reviewing with alternate suppliers, only rows flagged ALLOWASSUBSTITUTE = 1
                // qualify.
                if (bReviewWithAltSuppliers)
                {
                    priceExpiration.AppendWhereSQL("AND", "ALLOWASSUBSTITUTE = 1");
                }
                // Nonzero record numbers name rows that must stay in the list regardless of the
                // other conditions, because they are ORed ahead of them.
                if (AltVendorNo != 0 || DefaultAltVendorNo != 0)
                {
                    // Both numbers nonzero: either record qualifies. Otherwise the single nonzero
                    // one is used. The opening parenthesis written here is closed by one of the
                    // two branches below.
                    if (AltVendorNo != 0 && DefaultAltVendorNo != 0)
                    {
                        innerFilter.AppendFormat("(RECNUMBER={0} OR RECNUMBER={1}", AltVendorNo, DefaultAltVendorNo);
                    }
                    else
                    {
                        innerFilter.AppendFormat("(RECNUMBER={0}", AltVendorNo != 0 ? AltVendorNo : DefaultAltVendorNo);
                    }
                    // Appends " OR (conditions))". The inner parenthesis groups the conditions,
                    // and the outer one closes the RECNUMBER group opened above.
                    if (!priceExpiration.IsEmpty)
                    {
                        innerFilter.Append(" OR (");
                        innerFilter.Append(priceExpiration);
                        innerFilter.Append("))");
                    }
                    else
                        innerFilter.Append(')');
                }
                else
                    innerFilter = priceExpiration;
                // The chosen restriction is joined to the ITEMNUMBER test with AND.
                filter.AppendWhereSQL("AND", innerFilter);
            }
            return filter;
        }

        /// <summary>
        /// Called from the BlanketPONo setter. When the new blanket has an ExpirationDate, that
        /// date becomes PriceExpiration. When the blanket is cleared, not found, or has no
        /// expiration, PriceExpiration keeps its current value.
        /// </summary>
        private void OnBlanketPONoChanged()
        {
            BlanketPO bpo = GetBlanketPO();
            if (bpo != null)
            {
                if (bpo.ExpirationDate.HasValue)
                {
                    this.PriceExpiration = bpo.ExpirationDate;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns an empty string instead of null when there is no blanket. GetBlanketPO is called
        /// twice, once for the check and once for the number.
        /// </summary>
        public string BlanketPONumber
        {
            get
            {
                if (GetBlanketPO() == null)
                    return string.Empty;
                return GetBlanketPO().BlanketNumber;
            }
        }

        /// <summary>
        /// Returns an empty string when the vendor number is empty or no VENDOR is found.
        /// DisplayColumn places it at position 1, after the supplier number at 0.
        /// </summary>
        [DisplayColumn("Name", 1)]
        public string VendorName
        {
            get
            {
                if (GetVendor() == null)
                {
                    return string.Empty;
                }
                return GetVendor().VendorName;
            }
        }

        /// <summary>
        /// Formats the vendor number with the blanket number in square brackets, for example "V100
        /// [B7]". With no blanket it returns the bare vendor number, which may be null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string VendorNumberWithBlanketPO
        {
            get
            {
                if (GetBlanketPO() != null)
                {
                    return this.VendorNumber + " [" + this.GetBlanketPO().BlanketNumber + "]";
                }
                return this.VendorNumber;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Builds a PriceStruct from this record; each call creates a new one.
        /// </summary>
        public PriceStruct GetPriceInfo()
        {
            return new PriceStruct(this);
        }
        #endregion

        #region ISupportCustomFields Members


        /// <summary>
        /// Opt-in flag for copying Cost into open PO lines when the record is saved. Notifications
        /// are raised only when the value actually changes. Because Cost is registered as dependent
        /// on this property, changing it reruns the Cost rules, so the open-PO warning is
        /// rechecked.
        /// </summary>
        public bool UpdateOpenPOCost
        {
            get
            {
                // The true argument to CanReadProperty and CanWriteProperty is the CSLA form that
                // throws when access is denied, instead of returning false.
                CanReadProperty("UpdateOpenPOCost", true);
                return _updateOpenPOCost;
            }
            set
            {
                CanWriteProperty("UpdateOpenPOCost", true);
                if (!_updateOpenPOCost.Equals(value))
                {
                    _updateOpenPOCost = value;
                    PropertyHasChanged("UpdateOpenPOCost");
                }
            }
        }
        /// <summary>
        /// Counts PODETAIL lines on POs whose TYPE is null, 0 or 1, that have ALTVENDORNO equal to
        /// this RecNumber, and whose RECEIVED and RETURNEDDATE are both null. Each call runs the
        /// query. WarnOnPriceChangeIfOpenPO uses it to decide whether to warn.
        /// </summary>
        public int GetOpenPOCount()
        {
            return SQLCommandScalarParamsEx<int>.ExecuteScalar(
                @"SELECT COUNT(*) AS THECOUNT FROM PO INNER JOIN PODETAIL ON PO.PONUMBER = PODETAIL.PONUMBER WHERE ALTVENDORNO={0} AND (PO.TYPE IS NULL OR PO.TYPE IN (0,1)) AND RECEIVED IS NULL AND RETURNEDDATE IS NULL",
                this.RecNumber);
        }
        /// <summary>
        /// Called from OnSaved. It first throws ValidationExceptionEx whenever the record is
        /// invalid, even if no cost update is pending. The PODETAIL rewrite runs only when IsNew
        /// reports false and UpdateOpenPOCost is set. It goes through the same transaction, using
        /// the same open-PO criteria as GetOpenPOCount.
        /// </summary>
        private void CheckOpenPOCost(TransactionContext transaction)
        {
            if (!this.IsValid)
                throw new Csla.WORMapper.Validation.ValidationExceptionEx(this);

            if (!this.IsNew && this.UpdateOpenPOCost)
            {
                // Each database dialect needs its own UPDATE-with-join syntax. SQL Server uses
                // UPDATE … FROM, Oracle updates an inline view, and Access joins inside UPDATE.
                // The placeholders follow each statement's order, so Oracle receives RecNumber
                // first and Cost second.
                if (transaction.IsSQLDatabase())
                {
                    transaction.ExecuteCommand(@"UPDATE PODETAIL SET COST = {0} FROM PO INNER JOIN PODETAIL ON PO.PONUMBER = PODETAIL.PONUMBER WHERE ALTVENDORNO={1} AND (PO.TYPE IS NULL OR PO.TYPE IN (0,1)) AND RECEIVED IS NULL AND RETURNEDDATE IS NULL", this.Cost, this.RecNumber);
                }
                else if (transaction.IsOracleDatabase())
                {
                    transaction.ExecuteCommand(@"UPDATE (SELECT COST FROM PO, PODETAIL WHERE PO.PONUMBER = PODETAIL.PONUMBER AND ALTVENDORNO={0}  AND (PO.TYPE IS NULL OR PO.TYPE IN (0,1)) AND RECEIVED IS NULL AND RETURNEDDATE IS NULL) SET COST = {1}", this.RecNumber, this.Cost);
                }
                else if (transaction.IsAccessDatabase())
                {
                    transaction.ExecuteCommand(@"UPDATE PO INNER JOIN PODETAIL ON PO.PONUMBER = PODETAIL.PONUMBER SET COST = {0} WHERE ALTVENDORNO={1} AND (PO.TYPE IS NULL OR PO.TYPE IN (0,1)) AND RECEIVED IS NULL AND RETURNEDDATE IS NULL", this.Cost, this.RecNumber);
                }
                else
                {
                    // Any other provider throws before the flag is reset, so UpdateOpenPOCost
                    // stays true.
                    throw new NotSupportedException(string.Format("Database type '{0}' not supported", transaction.Provider));
                }
                // Clearing the flag through the property raises its change notification and keeps
                // a later save from repeating the update.
                this.UpdateOpenPOCost = false;
            }
        }

        /// <summary>
        /// Decides before base.OnSave runs whether this is a new record that is its item's primary
        /// vendor. OnSaved then acts on the state the record had when the save started. Every other
        /// case stores false, so an old true value never carries over.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            if (this.IsNew && this.IsPrimaryVendor)
            {
                this._bUpdatePrimary = true;
            }
            else
            {
                this._bUpdatePrimary = false;
            }

            base.OnSave(transaction);
        }

        /// <summary>
        /// Runs after the base save, when the record's RecNumber is available for the item to point
        /// at. The flag is cleared before the item update, so a repeated call does not update the
        /// item again. After that, CheckOpenPOCost validates and may rewrite open PO costs, all
        /// inside the same transaction.
        /// </summary>
        protected override void OnSaved(TransactionContext transaction)
        {
            if (this._bUpdatePrimary)
            {
                this._bUpdatePrimary = false;

                INVENTRY item = base.GetBaseObject() as INVENTRY;
                if (item != null)
                {
                    // Makes the owning item's AltVendorNo refer to this record, and writes the
                    // item in the transaction that saved this record.
                    item.AltVendorNo = this.RecNumber;
                    item.Update(transaction);
                }
            }

            this.CheckOpenPOCost(transaction);
            base.OnSaved(transaction);
        }

        /// <summary>
        /// After the base delete, an owning INVENTRY whose AltVendorNo still equals this RecNumber
        /// is refreshed from the database. Its in-memory reference then matches the stored state
        /// after the delete. An owner that points at a different record is left untouched.
        /// </summary>
        protected override void OnDeleted(TransactionContext transaction)
        {
            base.OnDeleted(transaction);

            INVENTRY item = base.GetBaseObject() as INVENTRY;
            if (item != null)
            {
                int? itemAltVendor = item.AltVendorNo;
                if (itemAltVendor == this.RecNumber)
                {
                    WORMapperBusinessBase<INVENTRY>.Refresh(item);
                }
            }
            base.OnSaved(transaction);
        }
        #endregion

        #region Validation Rules

        /// <summary>
        /// Registers five related tables, each with the column that refers back to this record and
        /// its IntegrityRule flags. For TableAuditHistory the column text carries, after a newline,
        /// a TableName='ALTVENDOR' condition beside KeyValue.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("PendingOrder", "AltVendorNo", IntegrityRule.RelatedRightOnly);
            IMPLEMENT_RELATEDTABLEEX("Inventry", "AltVendorNo", IntegrityRule.RelatedRightOnly);
            IMPLEMENT_RELATEDTABLEEX("PODetail", "AltVendorNo", IntegrityRule.RelatedRightOnly);
            IMPLEMENT_RELATEDTABLEEX("Station", "OvrAltVendorNo", IntegrityRule.RelatedRightOnly | IntegrityRule.PreventIfNonNull);
            IMPLEMENT_RELATEDTABLEEX("TableAuditHistory", "KeyValue\nTableName='ALTVENDOR'", IntegrityRule.Ignore | IntegrityRule.StringKey);
        }

        /// <summary>
        /// The instance override only forwards to the static registration above.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }

        /// <summary>
        /// Base rules are added first, then this class's rules. Three dependencies are declared: a
        /// change to VendorNumber reruns the VendorItemNumber rules, a change to UpdateOpenPOCost
        /// reruns the Cost rules, and a change to VendorNumber also reruns the BlanketPONo rules.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();

            // Warnings are attached to VendorNumber and VendorItemNumber. The recommendation
            // depends on VendorNumber, which is why the dependency on the following line is
            // needed.
            ValidationRules.AddRule(WarnIfInactiveVendor, "VendorNumber");
            ValidationRules.AddRule(VendorItemNumberRecommended, "VendorItemNumber");
            ValidationRules.AddDependentProperty("VendorNumber", "VendorItemNumber");

            // VendorNumber and ItemNumber are guarded by AllowPropertyChangeOnlyIfNew, one rule
            // for each property.
            ValidationRules.AddRule(CustomRules.AllowPropertyChangeOnlyIfNew<AltVendor>, "VendorNumber");
            ValidationRules.AddRule(CustomRules.AllowPropertyChangeOnlyIfNew<AltVendor>, "ItemNumber");

            //MinOrder
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("MinOrder", 0));

            //CaseSize
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("CaseSize", 0));

            //BreakQuantity1
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity1", 0));

            //BreakQuantity2
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity2", 0));

            //BreakQuantity3
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity3", 0));

            //BreakQuantity4
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity4", 0));

            //BreakQuantity5
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity5", 0));

            //BreakQuantity6
            ValidationRules.AddRule(CustomRules.NullableMinValue<int>, new CommonRules.MinValueRuleArgs<int>("BreakQuantity6", 0));

            //Cost
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost", 0));
            // DistCost gets the same minimum of 0 as the other cost fields.
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("DistCost", 0));

            //Cost1
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost1", 0));

            //Cost2
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost2", 0));

            //Cost3
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost3", 0));

            //Cost4
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost4", 0));

            //Cost5
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost5", 0));

            //Cost6
            ValidationRules.AddRule(CustomRules.NullableMinValue<decimal>, new CommonRules.MinValueRuleArgs<decimal>("Cost6", 0));

            //cost
            ValidationRules.AddRule(WarnOnPriceChangeIfOpenPO, "Cost");
            // Lets the open-PO warning on Cost clear as soon as the user sets UpdateOpenPOCost.
            ValidationRules.AddDependentProperty("UpdateOpenPOCost", "Cost");
            // Three rules check the blanket: that it belongs to the vendor, that it is active, and
            // that it has not expired. The vendor dependency further down reruns them when the
            // vendor changes.
            ValidationRules.AddRule(BlanketPOValidForVendor, "BlanketPONo");

            ValidationRules.AddRule(BlanketInactive, "BlanketPONo");
            ValidationRules.AddRule(BlanketExpired, "BlanketPONo");

            // The duplicate checks are attached to the field that identifies the row under each
            // kind of owner: the vendor under an INVENTRY, and the item under a BlanketPO.
            ValidationRules.AddRule(BlockDuplicateVendorOnItem, "VendorNumber");
            ValidationRules.AddRule(BlockDuplicateItemOnBlanket, "ItemNumber");
            ValidationRules.AddDependentProperty("VendorNumber", "BlanketPONo", true);
        }

        /// <summary>
        /// Passes when the vendor number is empty or no VENDOR is found. It fails, with Warning
        /// severity, only when the vendor's VendorInactive is true, and the message quotes the
        /// vendor number.
        /// </summary>
        protected static bool WarnIfInactiveVendor(AltVendor target, RuleArgs e)
        {
            bool result = true;
            VENDOR vendor;
            if ((vendor = target.GetVendor()) != null && vendor.VendorInactive == true)
            {
                e.Description = string.Format("Vendor '{0}' is inactive", target.VendorNumber);
                e.Severity = RuleSeverity.Warning;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Warns when a vendor is set but VendorItemNumber is null or empty. When the vendor number
        /// is empty, the rule passes.
        /// </summary>
        protected static bool VendorItemNumberRecommended(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if (!string.IsNullOrEmpty(target.VendorNumber) && string.IsNullOrEmpty(target.VendorItemNumber))
            {
                e.Description = "Supplier may require a specific item number for purchase orders";
                e.Severity = RuleSeverity.Warning;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Warns only for a saved record whose _cost field is dirty while UpdateOpenPOCost is
        /// false. GetOpenPOCount then runs a query, and the rule fails only when that count is
        /// above zero. Example: Cost changes from 4 to 5 with three open lines, giving "There are 3
        /// matching open purchase orders…". Setting UpdateOpenPOCost to true makes the rule pass on
        /// the next check.
        /// </summary>
        protected static bool WarnOnPriceChangeIfOpenPO(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if (!target.IsNew && target.IsDirtyProperty("_cost") && target.UpdateOpenPOCost == false)
            {
                int count = target.GetOpenPOCount();
                if (count > 0)
                {
                    e.Description = string.Format("There are {0} matching open purchase orders for item '{1}'", count, target.ItemNumber);
                    e.Severity = RuleSeverity.Warning;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs only when a nonzero blanket and a non-empty vendor are both set. The vendor numbers
        /// are compared with string.Equals, which is ordinal and case-sensitive, so "v100" against
        /// "V100" fails. No severity is set, so the RuleArgs default applies. A blanket that cannot
        /// be found passes.
        /// </summary>
        protected static bool BlanketPOValidForVendor(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if ((target.BlanketPONo ?? 0) != 0 && !string.IsNullOrEmpty(target.VendorNumber))
            {
                BlanketPO po = target.GetBlanketPO();
                if (po != null && string.Equals(po.VendorNumber, target.VendorNumber) == false)
                {
                    e.Description = string.Format("Blanket '{0}' is assigned to supplier '{1}' and cannot be used with supplier '{2}'", po.BlanketNumber, po.VendorNumber, target.VendorNumber);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Fails when the linked blanket's ExpirationDate is earlier than DateTimeHelper.Now. It is
        /// an error when PreventOrderingExpiredItems is on and a warning otherwise. A blanket with
        /// no expiration date passes.
        /// </summary>
        protected static bool BlanketExpired(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if ((target.BlanketPONo ?? 0) != 0)
            {
                BlanketPO po = target.GetBlanketPO();
                if (po != null && po.ExpirationDate.HasValue && po.ExpirationDate < DateTimeHelper.Now)
                {
                    e.Description = string.Format("Blanket '{0}' expired on '{1}'", po.BlanketNumber, po.ExpirationDate);
                    e.Severity = GlobalSettingsCache.PreventOrderingExpiredItems ? RuleSeverity.Error : RuleSeverity.Warning;
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies only when the owner is a BlanketPO and ItemNumber is set. It runs for new rows
        /// and for rows whose _itemNumber or _blanketPONo is dirty, and counts siblings in the
        /// parent list with the same item and blanket. The target is counted too, so a count above
        /// 1 means a duplicate. A null and a 0 blanket match each other, so two "X1" rows, one null
        /// and one 0, fail.
        /// </summary>
        protected static bool BlockDuplicateItemOnBlanket(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if ((target.GetBaseObject() is BlanketPO) && !string.IsNullOrEmpty(target.ItemNumber))
            {
                if (target.IsNew ||
                    target.IsDirtyField("_itemNumber") ||
                    target.IsDirtyField("_blanketPONo"))
                {
                    // When the parent is not an IList<AltVendor>, no comparison is possible and
                    // the rule passes.
                    if (target.Parent is IList<AltVendor> parentList)
                    {
                        var itemCount = parentList.Where(x => string.Equals(x.ItemNumber, target.ItemNumber) && (x.BlanketPONo ?? 0) == (target.BlanketPONo ?? 0)).Count();
                        if (itemCount > 1)
                        {
                            e.Description = string.Format(Data.Properties.Resource.IDS_MSG_DUPLICATEITEMFORSUPPLIER, target.VendorNumber, target.ItemNumber);
                            e.Severity = RuleSeverity.Error;
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mirror of the rule above for an INVENTRY owner. It counts siblings with the same
        /// VendorNumber and the same blanket, treating null as 0. A vendor may therefore appear
        /// more than once under one item when each row uses a different blanket.
        /// </summary>
        protected static bool BlockDuplicateVendorOnItem(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if ((target.GetBaseObject() is INVENTRY) && !string.IsNullOrEmpty(target.VendorNumber))
            {
                if (target.IsNew ||
                    target.IsDirtyField("_vendorNumber") ||
                    target.IsDirtyField("_blanketPONo"))
                {
                    if (target.Parent is IList<AltVendor> parentList)
                    {
                        var vendorCount = parentList.Where(x => string.Equals(x.VendorNumber, target.VendorNumber) && (x.BlanketPONo ?? 0) == (target.BlanketPONo ?? 0)).Count();
                        if (vendorCount > 1)
                        {
                            e.Description = string.Format(Data.Properties.Resource.IDS_MSG_DUPLICATEITEMFORSUPPLIER, target.VendorNumber, target.ItemNumber);
                            e.Severity = RuleSeverity.Error;
                            result = false;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fails when the linked blanket reports InactiveBlanketPO. Its severity follows
        /// PreventOrderingExpiredItems, as BlanketExpired does: error when on, warning when off.
        /// </summary>
        protected static bool BlanketInactive(AltVendor target, RuleArgs e)
        {
            bool result = true;
            if ((target.BlanketPONo ?? 0) != 0)
            {
                BlanketPO po = target.GetBlanketPO();
                if (po != null && po.InactiveBlanketPO)
                {
                    e.Description = string.Format("Blanket '{0}' is inactive", po.BlanketNumber);
                    e.Severity = GlobalSettingsCache.PreventOrderingExpiredItems ? RuleSeverity.Error : RuleSeverity.Warning;
                    result = false;
                }
            }

            return result;
        }
        #endregion

        #region IAltVendorData Members

        /// <summary>
        /// Hidden from property grids. Reads and writes go through the registered dependency
        /// property, which is keyed by ItemNumber.
        /// </summary>
        [Browsable(false)]
        public INVENTRY Item
        {
            get
            {
                return GetDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, this.ItemNumber);
            }
            set
            {
                string itemNumber;
                SetDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, value, out itemNumber);
            }
        }
        /// <summary>
        /// Gets the description of the item
        /// </summary>
        public string Description1
        {
            get
            {
                // Item is read up to twice here. When it is null, an empty string is returned
                // rather than null.
                if (Item != null)
                {
                    return Item.Description1;
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// Gets the supplemental description of the item
        /// </summary>
        public string Description2
        {
            get
            {
                if (Item != null)
                {
                    return Item.Description2;
                }

                return string.Empty;
            }
        }
        #endregion

        #region AltVendor specific members
        /// <summary>
        /// Reports whether an INVENTRY is already stored for this record. It calls FieldExists
        /// before ReadProperty, so it does not go through the Item getter.
        /// </summary>
        public bool ItemIsLoaded()
        {
            return FieldManager.FieldExists(INVENTRYObjectProperty) && ReadProperty(INVENTRYObjectProperty) != null;
        }
        #endregion

        /// <summary>
        /// One shared instance, created on first request by GetNullAltVendor.
        /// </summary>
        static AltVendor _nullVendor;

        /// <summary>
        /// Returns the same instance to every caller, built with the protected constructor. Any
        /// change made to it is therefore seen by every other user of this instance.
        /// </summary>
        public static AltVendor GetNullAltVendor()
        {
            if (_nullVendor == null)
                _nullVendor = new AltVendor();
            return _nullVendor;
        }

        /// <summary>
        /// True only when the owner is an INVENTRY whose PrimaryVendor equals this record by
        /// object.Equals. For any other owner the getter returns false.
        /// </summary>
        public bool IsPrimaryVendor
        {
            get
            {
                CanReadProperty("IsPrimaryVendor", true);
                var baseObject = GetBaseObject();
                return (baseObject is INVENTRY) && object.Equals(((INVENTRY)baseObject).PrimaryVendor, this);
            }
            // Setting true makes this record the item's primary vendor. Setting false clears
            // PrimaryVendor even when it pointed at another record. An owner that is not an
            // INVENTRY throws InvalidOperationException.
            set
            {
                CanWriteProperty("IsPrimaryVendor", true);
                var baseObject = GetBaseObject();
                if (baseObject is INVENTRY)
                {
                    if (value == true)
                    {
                        ((INVENTRY)baseObject).PrimaryVendor = this;
                    }
                    else
                    {
                        ((INVENTRY)baseObject).PrimaryVendor = null;
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Walks the breaks in order. A break applies only when it is non-null, positive, and at
        /// most the quantity, and the walk stops at the first break that does not apply. The cost
        /// of the last applied level is returned, or 0 when that cost is null, with no fallback to
        /// a lower tier. Example: Break1 10, Break2 50, Break3 null; Cost 5, Cost1 4.5, Cost2 4.
        /// Quantity 5 gives 5, 20 gives 4.5, and 60 gives 4.
        /// </summary>
        public decimal GetCost(int quantity)
        {
            // Breaks are not required to rise. With Break1 50 and Break2 10, a quantity of 60
            // passes both and gets Cost2, while 30 passes neither and gets Cost.
            if (this.BreakQuantity1 != null)
            {
                if (this.BreakQuantity1.Value > 0)
                {
                    if (quantity >= this.BreakQuantity1.Value)
                    {
                        if (this.BreakQuantity2 != null)
                        {
                            if (this.BreakQuantity2.Value > 0)
                            {
                                if (quantity >= this.BreakQuantity2.Value)
                                {
                                    if (this.BreakQuantity3 != null)
                                    {
                                        if (this.BreakQuantity3.Value > 0)
                                        {
                                            if (quantity >= this.BreakQuantity3.Value)
                                            {
                                                if (this.BreakQuantity4 != null)
                                                {
                                                    if (this.BreakQuantity4.Value > 0)
                                                    {
                                                        if (quantity >= this.BreakQuantity4.Value)
                                                        {
                                                            if (this.BreakQuantity5 != null)
                                                            {
                                                                if (this.BreakQuantity5.Value > 0)
                                                                {
                                                                    if (quantity >= this.BreakQuantity5.Value)
                                                                    {
                                                                        if (this.BreakQuantity6 != null)
                                                                        {
                                                                            if (this.BreakQuantity6.Value > 0)
                                                                            {
                                                                                if (quantity >= this.BreakQuantity6.Value)
                                                                                {
                                                                                    // Level 7
                                                                                    if (this.Cost6 != null)
                                                                                    {
                                                                                        return this.Cost6.Value;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // A null cost at the selected level returns zero
                                                                                        // here, even when a lower-tier cost exists.
                                                                                        return 0.0M;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        // Level 6
                                                                        if (this.Cost5 != null)
                                                                        {
                                                                            return this.Cost5.Value;
                                                                        }
                                                                        else
                                                                        {
                                                                            return 0.0M;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // Level 5
                                                            if (this.Cost4 != null)
                                                            {
                                                                return this.Cost4.Value;
                                                            }
                                                            else
                                                            {
                                                                return 0.0M;
                                                            }
                                                        }
                                                    }
                                                }
                                                // Level 4
                                                if (this.Cost3 != null)
                                                {
                                                    return this.Cost3.Value;
                                                }
                                                else
                                                {
                                                    return 0.0M;
                                                }
                                            }
                                        }
                                    }
                                    // Level 3
                                    if (this.Cost2 != null)
                                    {
                                        return this.Cost2.Value;
                                    }
                                    else
                                    {
                                        return 0.0M;
                                    }
                                }
                            }
                        }
                        // Level 2
                        if (this.Cost1 != null)
                        {
                            return this.Cost1.Value;
                        }
                        else
                        {
                            return 0.0M;
                        }
                    }
                }
            }

            // Level 1
            if (this.Cost != null)
            {
                return this.Cost.Value;
            }
            else
            {
                return 0.0M;
            }
        }

        #region IActiveRecord Members

        /// <summary>
        /// A record with no PriceExpiration is always active. Otherwise it stays active only while
        /// the expiration is strictly later than DateTimeHelper.Now, so a time equal to now counts
        /// as inactive.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                if (this.PriceExpiration != null)
                {
                    return this.PriceExpiration.Value > DateTimeHelper.Now;
                }

                return true;
            }
        }

        #endregion

        #region Data Elements

        /// <summary>
        /// Backing fields. The property setters raise change events for them, while the
        /// IObjectHelper indexer reads and writes them directly by these exact names, without those
        /// events.
        /// </summary>
        private int _recNumber;
        private string _itemNumber;
        private string _vendorNumber;
        private string _comments;
        private string _vendorItemNumber;
        private int? _minOrder;
        private int? _caseSize;
        private DateTime? _priceExpiration;
        private decimal? _cost;
        private int? _breakQuantity1;
        private decimal? _cost1;
        private int? _breakQuantity2;
        private decimal? _cost2;
        private int? _breakQuantity3;
        private decimal? _cost3;
        private int? _breakQuantity4;
        private decimal? _cost4;
        private int? _breakQuantity5;
        private decimal? _cost5;
        private int? _breakQuantity6;
        private decimal? _cost6;
        private short? _salesTaxable;
        private short? _autoPurchase;
        private decimal? _distCost;
        private string _unitOfMeasure;
        private DateTime? _altvendorAdddate;
        private string _altvendorAdduid;
        private DateTime? _altvendorUpdatedate;
        private string _altvendorUpdateuid;
        private int? _blanketPONo;
        private byte? _allowAsSubstitute;

        /// <summary>
        /// Registers the "Item" dependency property tied to "ItemNumber", which Item, ItemIsLoaded
        /// and DescriptionMerger all use.
        /// </summary>
        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty =
                (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty(new DependencyPropertyInfo<INVENTRY, string>("Item", "ItemNumber"));
        /// <summary>
        /// Primary key, marked read-only and as the identity column. Its setter is internal, and
        /// GetPrimaryKeyValue and CompareTo read the backing field.
        /// </summary>
        [ReadOnly(true), DataObjectField(true, true), DataMember]
        [DisplayColumn("No.", 8)]
        public int RecNumber
        {
            get { return this._recNumber; }
            internal set
            {
                if (this._recNumber != value)
                {
                    // The setters share one pattern: they do nothing when the value is unchanged;
                    // otherwise they report the old value and field name, assign, and then raise
                    // the change notification. The field name given is the same one the rules pass
                    // to IsDirtyField and IsDirtyProperty.
                    OnPropertyChanging("RecNumber", this._recNumber, "_recNumber");
                    this._recNumber = value;
                    OnPropertyChanged("RecNumber");
                }
            }
        }

        [DataMember]
        public string ItemNumber
        {
            get { return this._itemNumber; }
            set
            {
                // The != comparison for strings is ordinal. A value that differs only in case
                // therefore counts as a change, while assigning the same value raises nothing.
                if (this._itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", this._itemNumber, "_itemNumber");
                    this._itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Supplier", 0)]
        public string VendorNumber
        {
            get { return this._vendorNumber; }
            set
            {
                if (this._vendorNumber != value)
                {
                    OnPropertyChanging("VendorNumber", this._vendorNumber, "_vendorNumber");
                    this._vendorNumber = value;
                    OnPropertyChanged("VendorNumber");
                }
            }
        }

        [DataMember]
        public string Comments
        {
            get { return this._comments; }
            set
            {
                if (this._comments != value)
                {
                    OnPropertyChanging("Comments", this._comments, "_comments");
                    this._comments = value;
                    OnPropertyChanged("Comments");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Supplier Item #", 4)]
        public string VendorItemNumber
        {
            get { return this._vendorItemNumber; }
            set
            {
                if (this._vendorItemNumber != value)
                {
                    OnPropertyChanging("VendorItemNumber", this._vendorItemNumber, "_vendorItemNumber");
                    this._vendorItemNumber = value;
                    OnPropertyChanged("VendorItemNumber");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Min Order", 6)]
        public int? MinOrder
        {
            get { return this._minOrder; }
            set
            {
                if (this._minOrder != value)
                {
                    OnPropertyChanging("MinOrder", this._minOrder, "_minOrder");
                    this._minOrder = value;
                    OnPropertyChanged("MinOrder");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Case Size", 7)]
        public int? CaseSize
        {
            get { return this._caseSize; }
            set
            {
                if (this._caseSize != value)
                {
                    OnPropertyChanging("CaseSize", this._caseSize, "_caseSize");
                    this._caseSize = value;
                    OnPropertyChanged("CaseSize");
                }
            }
        }

        [DataMember]
        public DateTime? PriceExpiration
        {
            get { return this._priceExpiration; }
            set
            {
                if (this._priceExpiration != value)
                {
                    OnPropertyChanging("PriceExpiration", this._priceExpiration, "_priceExpiration");
                    this._priceExpiration = value;
                    // The stored value has its milliseconds removed after assignment, so
                    // PriceExpiration holds whole seconds.
                    Utilities.StripMilliseconds(ref this._priceExpiration);
                    OnPropertyChanged("PriceExpiration");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Cost", 5)]
        public decimal? Cost
        {
            get { return this._cost; }
            set
            {
                if (this._cost != value)
                {
                    OnPropertyChanging("Cost", this._cost, "_cost");
                    this._cost = value;
                    OnPropertyChanged("Cost");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity1
        {
            get { return this._breakQuantity1; }
            set
            {
                if (this._breakQuantity1 != value)
                {
                    OnPropertyChanging("BreakQuantity1", this._breakQuantity1, "_breakQuantity1");
                    this._breakQuantity1 = value;
                    OnPropertyChanged("BreakQuantity1");
                }
            }
        }

        [DataMember]
        public decimal? Cost1
        {
            get { return this._cost1; }
            set
            {
                if (this._cost1 != value)
                {
                    OnPropertyChanging("Cost1", this._cost1, "_cost1");
                    this._cost1 = value;
                    OnPropertyChanged("Cost1");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity2
        {
            get { return this._breakQuantity2; }
            set
            {
                if (this._breakQuantity2 != value)
                {
                    OnPropertyChanging("BreakQuantity2", this._breakQuantity2, "_breakQuantity2");
                    this._breakQuantity2 = value;
                    OnPropertyChanged("BreakQuantity2");
                }
            }
        }

        [DataMember]
        public decimal? Cost2
        {
            get { return this._cost2; }
            set
            {
                if (this._cost2 != value)
                {
                    OnPropertyChanging("Cost2", this._cost2, "_cost2");
                    this._cost2 = value;
                    OnPropertyChanged("Cost2");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity3
        {
            get { return this._breakQuantity3; }
            set
            {
                if (this._breakQuantity3 != value)
                {
                    OnPropertyChanging("BreakQuantity3", this._breakQuantity3, "_breakQuantity3");
                    this._breakQuantity3 = value;
                    OnPropertyChanged("BreakQuantity3");
                }
            }
        }

        [DataMember]
        public decimal? Cost3
        {
            get { return this._cost3; }
            set
            {
                if (this._cost3 != value)
                {
                    OnPropertyChanging("Cost3", this._cost3, "_cost3");
                    this._cost3 = value;
                    OnPropertyChanged("Cost3");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity4
        {
            get { return this._breakQuantity4; }
            set
            {
                if (this._breakQuantity4 != value)
                {
                    OnPropertyChanging("BreakQuantity4", this._breakQuantity4, "_breakQuantity4");
                    this._breakQuantity4 = value;
                    OnPropertyChanged("BreakQuantity4");
                }
            }
        }

        [DataMember]
        public decimal? Cost4
        {
            get { return this._cost4; }
            set
            {
                if (this._cost4 != value)
                {
                    OnPropertyChanging("Cost4", this._cost4, "_cost4");
                    this._cost4 = value;
                    OnPropertyChanged("Cost4");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity5
        {
            get { return this._breakQuantity5; }
            set
            {
                if (this._breakQuantity5 != value)
                {
                    OnPropertyChanging("BreakQuantity5", this._breakQuantity5, "_breakQuantity5");
                    this._breakQuantity5 = value;
                    OnPropertyChanged("BreakQuantity5");
                }
            }
        }

        [DataMember]
        public decimal? Cost5
        {
            get { return this._cost5; }
            set
            {
                if (this._cost5 != value)
                {
                    OnPropertyChanging("Cost5", this._cost5, "_cost5");
                    this._cost5 = value;
                    OnPropertyChanged("Cost5");
                }
            }
        }

        [DataMember]
        public int? BreakQuantity6
        {
            get { return this._breakQuantity6; }
            set
            {
                if (this._breakQuantity6 != value)
                {
                    OnPropertyChanging("BreakQuantity6", this._breakQuantity6, "_breakQuantity6");
                    this._breakQuantity6 = value;
                    OnPropertyChanged("BreakQuantity6");
                }
            }
        }

        [DataMember]
        public decimal? Cost6
        {
            get { return this._cost6; }
            set
            {
                if (this._cost6 != value)
                {
                    OnPropertyChanging("Cost6", this._cost6, "_cost6");
                    this._cost6 = value;
                    OnPropertyChanged("Cost6");
                }
            }
        }

        [DataMember]
        public short? SalesTaxable
        {
            get { return this._salesTaxable; }
            set
            {
                if (this._salesTaxable != value)
                {
                    OnPropertyChanging("SalesTaxable", this._salesTaxable, "_salesTaxable");
                    this._salesTaxable = value;
                    OnPropertyChanged("SalesTaxable");
                }
            }
        }

        [DataMember]
        public short? AutoPurchase
        {
            get { return this._autoPurchase; }
            set
            {
                if (this._autoPurchase != value)
                {
                    OnPropertyChanging("AutoPurchase", this._autoPurchase, "_autoPurchase");
                    this._autoPurchase = value;
                    OnPropertyChanged("AutoPurchase");
                }
            }
        }

        [DataMember]
        public decimal? DistCost
        {
            get { return this._distCost; }
            set
            {
                if (this._distCost != value)
                {
                    OnPropertyChanging("DistCost", this._distCost, "_distCost");
                    this._distCost = value;
                    OnPropertyChanged("DistCost");
                }
            }
        }

        [DataMember]
        public string UnitOfMeasure
        {
            get { return this._unitOfMeasure; }
            set
            {
                if (this._unitOfMeasure != value)
                {
                    OnPropertyChanging("UnitOfMeasure", this._unitOfMeasure, "_unitOfMeasure");
                    this._unitOfMeasure = value;
                    OnPropertyChanged("UnitOfMeasure");
                }
            }
        }

        [ReadOnly(true), DataMember]
        public DateTime? AltvendorAdddate
        {
            get { return this._altvendorAdddate; }
            internal set
            {
                if (this._altvendorAdddate != value)
                {
                    OnPropertyChanging("AltvendorAdddate", this._altvendorAdddate, "_altvendorAdddate");
                    this._altvendorAdddate = value;
                    // The add and update dates are truncated to whole seconds in the same way as
                    // PriceExpiration.
                    Utilities.StripMilliseconds(ref this._altvendorAdddate);
                    OnPropertyChanged("AltvendorAdddate");
                }
            }
        }

        [ReadOnly(true), DataMember]
        public string AltvendorAdduid
        {
            get { return this._altvendorAdduid; }
            internal set
            {
                if (this._altvendorAdduid != value)
                {
                    OnPropertyChanging("AltvendorAdduid", this._altvendorAdduid, "_altvendorAdduid");
                    this._altvendorAdduid = value;
                    OnPropertyChanged("AltvendorAdduid");
                }
            }
        }

        [ReadOnly(true), DataMember]
        public DateTime? AltvendorUpdatedate
        {
            get { return this._altvendorUpdatedate; }
            internal set
            {
                if (this._altvendorUpdatedate != value)
                {
                    OnPropertyChanging("AltvendorUpdatedate", this._altvendorUpdatedate, "_altvendorUpdatedate");
                    this._altvendorUpdatedate = value;
                    Utilities.StripMilliseconds(ref this._altvendorUpdatedate);
                    OnPropertyChanged("AltvendorUpdatedate");
                }
            }
        }

        [ReadOnly(true), DataMember]
        public string AltvendorUpdateuid
        {
            get { return this._altvendorUpdateuid; }
            internal set
            {
                if (this._altvendorUpdateuid != value)
                {
                    OnPropertyChanging("AltvendorUpdateuid", this._altvendorUpdateuid, "_altvendorUpdateuid");
                    this._altvendorUpdateuid = value;
                    OnPropertyChanged("AltvendorUpdateuid");
                }
            }
        }

        [DataMember]
        [DisplayColumn("Blanket PO #", 2)]
        public int? BlanketPONo
        {
            get { return this._blanketPONo; }
            set
            {
                if (this._blanketPONo != value)
                {
                    OnPropertyChanging("BlanketPONo", this._blanketPONo, "_blanketPONo");
                    this._blanketPONo = value;
                    OnPropertyChanged("BlanketPONo");

                    // Runs after this property's own change notification. It may set
                    // PriceExpiration from the new blanket, which raises that property's events in
                    // turn.
                    OnBlanketPONoChanged();
                }
            }
        }
        [DataMember]
        public byte? AllowAsSubstitute
        {
            get { return this._allowAsSubstitute; }
            set
            {
                if (this._allowAsSubstitute != value)
                {
                    OnPropertyChanging("AllowAsSubstitute", this._allowAsSubstitute, "_allowAsSubstitute");
                    this._allowAsSubstitute = value;
                    OnPropertyChanged("AllowAsSubstitute");
                }
            }
        }
        #endregion

        /// <summary>
        /// Parameterless constructor, used by GetNullAltVendor.
        /// </summary>
        protected AltVendor()
        {
        }

        /// <summary>
        /// Passes startTracking to the base constructor.
        /// </summary>
        public AltVendor(bool startTracking)
            : base(startTracking)
        {
        }

        /// <summary>
        /// Returns the boxed _recNumber, which is 0 until a value is assigned.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return this._recNumber;
        }

        #region IObjectHelper Members

        /// <summary>
        /// Names the key by its backing field, which matches the "_recNumber" case in the indexer.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_recNumber";
        }

        /// <summary>
        /// Maps field names to backing fields for the mapper. Names that are not listed go to
        /// IObjectHelperUnknownGet and IObjectHelperUnknownSet.
        /// </summary>
        object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_recNumber":
                        return this._recNumber;
                    case "_itemNumber":
                        return this._itemNumber;
                    case "_vendorNumber":
                        return this._vendorNumber;
                    case "_comments":
                        return this._comments;
                    case "_vendorItemNumber":
                        return this._vendorItemNumber;
                    case "_minOrder":
                        return this._minOrder;
                    case "_caseSize":
                        return this._caseSize;
                    case "_priceExpiration":
                        return this._priceExpiration;
                    case "_cost":
                        return this._cost;
                    case "_breakQuantity1":
                        return this._breakQuantity1;
                    case "_cost1":
                        return this._cost1;
                    case "_breakQuantity2":
                        return this._breakQuantity2;
                    case "_cost2":
                        return this._cost2;
                    case "_breakQuantity3":
                        return this._breakQuantity3;
                    case "_cost3":
                        return this._cost3;
                    case "_breakQuantity4":
                        return this._breakQuantity4;
                    case "_cost4":
                        return this._cost4;
                    case "_breakQuantity5":
                        return this._breakQuantity5;
                    case "_cost5":
                        return this._cost5;
                    case "_breakQuantity6":
                        return this._breakQuantity6;
                    case "_cost6":
                        return this._cost6;
                    case "_salesTaxable":
                        return this._salesTaxable;
                    case "_autoPurchase":
                        return this._autoPurchase;
                    case "_distCost":
                        return this._distCost;
                    case "_unitOfMeasure":
                        return this._unitOfMeasure;
                    case "_altvendorAdddate":
                        return this._altvendorAdddate;
                    case "_altvendorAdduid":
                        return this._altvendorAdduid;
                    case "_altvendorUpdatedate":
                        return this._altvendorUpdatedate;
                    case "_altvendorUpdateuid":
                        return this._altvendorUpdateuid;
                    case "_blanketPONo":
                        return this._blanketPONo;
                    case "_allowAsSubstitute":
                        return this._allowAsSubstitute;
                    default:
                        return IObjectHelperUnknownGet(memberName);
                }
            }
            set
            {
                // While loading, a null value is skipped and the field keeps its current value.
                // This matters for _recNumber, because unboxing null to int throws.
                if (value == null && IsLoading)
                    return;
                switch (memberName)
                {
                    case "_recNumber":
                        // Each cast needs the exact boxed type. A boxed short sent to _minOrder
                        // throws InvalidCastException, and outside loading a null sent to
                        // _recNumber throws NullReferenceException.
                        this._recNumber = (int)value;
                        return;
                    case "_itemNumber":
                        this._itemNumber = (string)value;
                        return;
                    case "_vendorNumber":
                        this._vendorNumber = (string)value;
                        return;
                    case "_comments":
                        this._comments = (string)value;
                        return;
                    case "_vendorItemNumber":
                        this._vendorItemNumber = (string)value;
                        return;
                    case "_minOrder":
                        this._minOrder = (int?)value;
                        return;
                    case "_caseSize":
                        this._caseSize = (int?)value;
                        return;
                    case "_priceExpiration":
                        this._priceExpiration = (DateTime?)value;
                        return;
                    case "_cost":
                        this._cost = (decimal?)value;
                        return;
                    case "_breakQuantity1":
                        this._breakQuantity1 = (int?)value;
                        return;
                    case "_cost1":
                        this._cost1 = (decimal?)value;
                        return;
                    case "_breakQuantity2":
                        this._breakQuantity2 = (int?)value;
                        return;
                    case "_cost2":
                        this._cost2 = (decimal?)value;
                        return;
                    case "_breakQuantity3":
                        this._breakQuantity3 = (int?)value;
                        return;
                    case "_cost3":
                        this._cost3 = (decimal?)value;
                        return;
                    case "_breakQuantity4":
                        this._breakQuantity4 = (int?)value;
                        return;
                    case "_cost4":
                        this._cost4 = (decimal?)value;
                        return;
                    case "_breakQuantity5":
                        this._breakQuantity5 = (int?)value;
                        return;
                    case "_cost5":
                        this._cost5 = (decimal?)value;
                        return;
                    case "_breakQuantity6":
                        this._breakQuantity6 = (int?)value;
                        return;
                    case "_cost6":
                        this._cost6 = (decimal?)value;
                        return;
                    case "_salesTaxable":
                        this._salesTaxable = (short?)value;
                        return;
                    case "_autoPurchase":
                        this._autoPurchase = (short?)value;
                        return;
                    case "_distCost":
                        this._distCost = (decimal?)value;
                        return;
                    case "_unitOfMeasure":
                        this._unitOfMeasure = (string)value;
                        return;
                    case "_altvendorAdddate":
                        this._altvendorAdddate = (DateTime?)value;
                        return;
                    case "_altvendorAdduid":
                        this._altvendorAdduid = (string)value;
                        return;
                    case "_altvendorUpdatedate":
                        this._altvendorUpdatedate = (DateTime?)value;
                        return;
                    case "_altvendorUpdateuid":
                        this._altvendorUpdateuid = (string)value;
                        return;
                    case "_blanketPONo":
                        this._blanketPONo = (int?)value;
                        return;
                    case "_allowAsSubstitute":
                        this._allowAsSubstitute = (byte?)value;
                        return;
                    default:
                        IObjectHelperUnknownSet(memberName, value);
                        return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Registers the AuditHistory property that the getter below reads through.
        /// </summary>
        private static PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>> AuditHistoryProperty = RegisterProperty(new PropertyInfo<WORMapperBusinessListBase<TableAuditHistory>>("AuditHistory"));

        [Browsable(false)]
        [ReadOnly(true)]
        public WORMapperBusinessListBase<TableAuditHistory> AuditHistory
        {
            // Returns the TableAuditHistory child list for this record through
            // GetRelatedChildList.
            get { return GetRelatedChildList<TableAuditHistory>(AuditHistoryProperty); }
        }

        /// <summary>
        /// Orders records by RecNumber alone. Two unsaved records that both hold 0 compare as
        /// equal.
        /// </summary>
        public int CompareTo(AltVendor other) // Used by sort method
        {
            int relationshipResult;

            if (this._recNumber == other._recNumber)
                relationshipResult = 0;
            else if (this._recNumber > other._recNumber)
                relationshipResult = 1;
            else
                relationshipResult = -1;

            return relationshipResult;
        }

        #region class DescriptionMerger
        /// <summary>
        /// Attaches INVENTRY objects to a list of AltVendors by matching ItemNumber. Both sides are
        /// sorted and walked together by the merge engine.
        /// </summary>
        public class DescriptionMerger : SimpleMergeEngine<AltVendor, INVENTRY>
        {
            /// <summary>
            /// Remembers the last INVENTRY handed out, so that a second match on the same item gets
            /// a copy.
            /// </summary>
            private INVENTRY _prev;
            /// <summary>
            /// Returns the same leftList instance it was given, with Item loaded on each record
            /// that matched. Records with no matching item are left as they were.
            /// </summary>
            public static IList<AltVendor> DoMerge(IList<AltVendor> leftList, IList<INVENTRY> rightList)
            {
                var left = (from x in leftList orderby x.ItemNumber select x);
                var right = (from x in rightList orderby x.ItemNumber select x);
                CreateMergeEngine<DescriptionMerger>(left, right, (x, y) => string.Compare(x.ItemNumber, y.ItemNumber)).DoMerge();
                return leftList;
            }

            /// <summary>
            /// Advancing only the left side keeps the same INVENTRY current for the next AltVendor.
            /// Example: two AltVendors with item "X1" and one "X1" item. The first gets the
            /// instance and the second gets a Clone, so no two records share one object.
            /// </summary>
            protected override ListMergeEngine<AltVendor, INVENTRY>.AdvanceFlag MatchedItem(AltVendor leftItem, INVENTRY rightItem)
            {
                if (rightItem == _prev)
                    leftItem.LoadDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, rightItem.Clone());
                else
                {
                    leftItem.LoadDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, rightItem);
                    _prev = rightItem;
                }
                return AdvanceFlag.AdvanceLeft;
            }
        }
        #endregion
    }
}
