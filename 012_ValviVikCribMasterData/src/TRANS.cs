/*
 * Holds one stock transaction record. It builds new transactions from a station or from a type and
 * time, validates them and keeps Crib, Bin, CribBin and Station in step. When tracked fields are
 * edited, it first writes the pre-edit values as a separate XTRAN record. Validation rules mark
 * each edited audited field on the client with a warning-level broken rule named
 * FieldModificationRequiresXTRANS; OnSave reads that rule through IsXTRANRequired, writes the
 * XTRAN copy, then clears the rule. OnSaved raises the static OnTransUpdate hook, whose handlers
 * can cancel the save and force a rollback. Static helpers find neighbouring transactions of a
 * crib-bin by date and shift later bin quantities when batch sync is on.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Wilson.ORMapper;
using Csla;
using Csla.Validation;
using Csla.WORMapper.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Validation;
using ValviVik.CribMaster.Data.Security;
using ValviVik.CribMaster.Util;
using Csla.WORMapper.Util;
using CommonRules = Csla.Validation.CommonRules;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	/// Represents the TRANS business object.
	/// </summary>
    [PermissionAttribute(PermissionType.Create, "Transaction:Edit Transactions")]
    [PermissionAttribute(PermissionType.Delete, "Transaction:View Transactions")]
    [PermissionAttribute(PermissionType.Edit)]
    [PermissionAttribute(PermissionType.View)]
    [DisplayName("Transaction")]
    [DefaultSort("Transnumber", DefaultSortType.Ascending)]
    [DatabaseReset("OnDatabaseReset", "Base")]
    [System.ComponentModel.DataObject(true)]
	[Serializable]
	public partial class TRANS : PersistBase<TRANS>, IUserValuePrefix, IBatchId, IUserTableDataCache, IActiveRecord, ISupportCustomFields, IExcludePrimaryKeyOnSort, IObjectHelper, IComparable<TRANS>
	{
        /// <summary>
        /// Status codes stored in Status. Of these, IActiveRecord.IsActiveRecord reads 1, GetTrans
        /// reads 2, and IsCancelAllowed accepts only 0 or null.
        /// </summary>
        public const int TRANS_STATUS_WITH_FIFO_ADJ = 0;
        public const int TRANS_STATUS_WITH_CANCEL_NOFIFOADJ = 1;
        public const int TRANS_STATUS_WITH_BATCH_NOFIFOADJ = 2;
        public const int TRANS_STATUS_DOCUMENTATION = 3;

        private const int RET_SUCCESS = 1;
        private const int RET_NOADJUSTMENT = 2;

        /// <summary>
        /// Optional static hook supplying an extra filter; when it is null, AppendTransactionFilter
        /// leaves the builder unchanged. Being static, one assignment affects every caller in the
        /// process.
        /// </summary>
        public static Func<SQLFilterBuilder> TransactionFilterProvider = null;

        /// <summary>
        /// Joins the provider's filter to the existing conditions with AND, so it can only narrow
        /// the result set.
        /// </summary>
        public static void AppendTransactionFilter(SQLFilterBuilder filter)
        {
            if (TransactionFilterProvider != null)
            {
                filter.AppendWhereSQL("AND", TransactionFilterProvider());
            }
        }

        #region Events

        /// <summary>
        /// Calls the base first and then overwrites Employee, so the current user replaces any
        /// value the base assigned, and the rules are checked against that final state.
        /// </summary>
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();

            // Automatically sign in the current user for every new transaction
            Employee = EMPLOYEE.GetCurrentUserId();

            // Force validation rules:
            ValidationRules.CheckRules();
        }

        #endregion

		/// <summary>
		/// Same as the three-argument overload, using the current time from DateTimeHelper.
		/// </summary>
		public static TRANS Create(STATION s, string typeDescription)
		{
            return Create(s, typeDescription, DateTimeHelper.CurrentTime);
		}

        /// <summary>
        /// Copies crib-bin, item and the station's BinQuantity as it stands at the time of the
        /// call; Consignment becomes 1 for a consignment station and 0 otherwise.
        /// </summary>
        public static TRANS Create(STATION s, string typeDescription, DateTime dateTime)
        {
            TRANS trans = Create(typeDescription, dateTime);
            trans.CribBin = s.CribBin;
            trans.Item = s.Item;
            trans.Consignment = s.IsConsignment ? 1 : 0;
            trans.Binqty = s.BinQuantity;

            return trans;
        }

        /// <summary>
        /// Setting Transdate already derives Transtime through OnTransDateChanged, and the next
        /// assignment writes the same 12-hour text; for example, 14:05 gives "02:05PM" where the
        /// culture's PM designator is "PM".
        /// </summary>
        public static TRANS Create(string typeDescription, DateTime dateTime)
        {
            TRANS trans = TRANS.Create();
            trans.TypeDescription = typeDescription;
            trans.Transdate = dateTime;
            trans.Transtime = dateTime.ToString("hh:mmtt");

            return trans;
        }

        /// <summary>
        /// The description helper is created on first read and then reused; it resolves the Name of
        /// the employee whose key is in _employee.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string EmployeeName
        {
            get
            {
                if (_employeeName == null)
                {
                    _employeeName = new LightWeightDescription<EMPLOYEE>("Name");
                }
                return _employeeName.GetDescription(_employee);
            }
        }

        /// <summary>
        /// Same lazy lookup as EmployeeName, keyed by _issuedTo.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public string IssuedToName
        {
            get
            {
                if (_issuedToName == null)
                {
                    _issuedToName = new LightWeightDescription<EMPLOYEE>("Name");
                }
                return _issuedToName.GetDescription(_issuedTo);
            }
        }

        /// <summary>
        /// Returns the first detail. When the list is empty, the getter appends a new detail, so
        /// just reading it grows TransDetailList. OnSave uses it to pick the detail it may drop.
        /// </summary>
        [Browsable(false)]
        public TRANSDETAIL NewOrMostRecentDetail
        {
            get
            {
                if (TransDetailList.Count > 0)
                {
                    return TransDetailList[0];
                }
                else
                {
                    return TransDetailList.AddNew();
                }
            }
        }

        #region UI Only Fields

        /// <summary>
        /// UI-only value registered as a managed property; it has no column field in the mapped
        /// field list.
        /// </summary>
        private static PropertyInfo<decimal?> NewPriceProperty = RegisterProperty<decimal?>(new PropertyInfo<decimal?>("NewPrice"));
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public decimal? NewPrice
        {
            get
            {
                // On first read the price defaults to OriginalPrice, the unit price implied by the
                // pre-edit cost.
                if (!FieldManager.FieldExists(NewPriceProperty))
                {
                    LoadProperty(NewPriceProperty, OriginalPrice);
                }
                return GetProperty(NewPriceProperty);
            }
            set
            {
                // Assigning the same price is ignored, so Cost is only recomputed on a real
                // change.
                if (value != NewPrice)
                {
                    SetProperty(NewPriceProperty, value);
                    // A Quantity of null or 0 counts as 1, and a null price yields 0 because *
                    // binds tighter than ??. Example: Quantity 4 and price 2.50 give Cost 10.00;
                    // Quantity 0 and price 3 give Cost 3.
                    Cost = Convert.ToDecimal((Quantity ?? 0) == 0 ? 1 : Quantity.Value) * value ?? 0;
                }
            }
        }
        #endregion

        #region Read Only Properties

        /// <summary>
        /// Takes the value _cost had before editing when that field is dirty, otherwise the current
        /// Cost. It divides that by the current Quantity, or by 1 when Quantity is null or 0.
        /// Example: an original cost of 12 with Quantity 3 gives 4.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public decimal? OriginalPrice
        {
            get
            {                
                decimal? cost;

                if (IsDirtyField("_cost", out object value))
                {
                    cost = (decimal?)value;
                }
                else
                {
                    cost = Cost;
                }

                return (Quantity == null || Quantity == 0) ? cost / 1 : cost / Quantity.Value;
            }
        }

        /// <summary>
        /// Returns the pre-edit _quantity when the field has been changed, else the current
        /// Quantity.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public int? OriginalQuantity
        {
            get
            {
                if (IsDirtyField("_quantity", out object value))
                {
                    return (int?)value;
                }
                else
                {
                    return Quantity;
                }
            }
        }

        /// <summary>
        /// Uses the station's issue price first, falls back to the inventory item's, and is null
        /// when neither related record resolves.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public decimal? CurrentPrice
        {
            get
            {
                decimal? currentPrice = null;
                if (StationObject != null)
                {
                    currentPrice = StationObject.IssuePrice;
                }
                else if (InventoryObject != null)
                {
                    currentPrice = InventoryObject.IssuePrice;
                }

                return currentPrice;
            }
        }

        /// <summary>
        /// Related STATION looked up by the CribBin value on each read.
        /// </summary>
        private static DependencyPropertyInfo<STATION, string> STATIONObjectProperty = (DependencyPropertyInfo<STATION, string>)RegisterProperty<STATION>(new DependencyPropertyInfo<STATION, string>("StationObject", "CribBin"));
        [Browsable(false)]
        public STATION StationObject
        {
            get
            {
                return GetDependencyProperty(STATIONObjectProperty, CribBin);
            }
        }

        /// <summary>
        /// Related INVENTRY looked up by Item in the same way.
        /// </summary>
        private static DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new DependencyPropertyInfo<INVENTRY, string>("InventoryObject", "Item"));
        [Browsable(false)]
        public INVENTRY InventoryObject
        {
            get
            {
                return GetDependencyProperty(INVENTRYObjectProperty, Item);
            }
        }
        #endregion 

        /// <summary>
        /// Lets two missing references pass the integrity check. The first is OldItem on XTRAN
        /// records, where OnSave stores the previous type description instead of an item. The
        /// second is an OtherCribBin that STATION.IsTrackingBin accepts. The first column-name
        /// match ignores case; the second does not.
        /// </summary>
        protected override bool OnMissingForeignKey(ReferentialIntegrityRule rule, object key)
        {
            if (rule.ForeignColumnName.Equals("OldItem", StringComparison.OrdinalIgnoreCase)
                && TypeDescription == "XTRAN")
            {
                return true;
            }
            if (rule.ForeignColumnName.Equals("OtherCribBin")
                && STATION.IsTrackingBin(OtherCribBin))
            {
                return true;
            }
            return base.OnMissingForeignKey(rule, key);
        }

        /// <summary>
        /// Keeps Transtime in step with Transdate. The Transdate setter calls it after milliseconds
        /// are stripped, and a null date clears the time text.
        /// </summary>
        protected void OnTransDateChanged()
        {
            if (Transdate.HasValue)
            {
                Transtime = Transdate.Value.ToString("hh:mmtt");
            }
            else
            {
                Transtime = null;
            }
        }

        /// <summary>
        /// The order matters. Permission is checked before anything is written, an empty detail is
        /// dropped, the XTRAN copy is written before this object's own update, and local time is
        /// computed last so it sees the final Transdate.
        /// </summary>
        protected override void OnSave(TransactionContext transaction)
        {
            base.OnSave(transaction);

            SecurityMgrProxy.SecurityMgr.VerifyTransactionPermission(this);

            if (FieldManager.FieldExists(TransDetailListProperty) && TransDetailList.Count > 0)
            {
                // A detail with neither comment nor reason code carries no data, so it is removed
                // rather than saved as an empty row.
                TRANSDETAIL detail = NewOrMostRecentDetail;
                if (string.IsNullOrEmpty(detail.TransComment) &&
                    string.IsNullOrEmpty(detail.TransReasonCode))
                {
                    TransDetailList.Remove(detail);
                }
            }

            // If any tracked field has been modified, a new XTRAN must be performed
            // NOTE: We perform the XTRAN BEFORE any changes have been saved to the new
            // transaction so that the original values to be tracked can be properly read
            if (IsXTRANRequired)
            {
                // Setup new transaction to persist
                Cost = Quantity * NewPrice;
                // Cost above uses the edited quantity and price and is null if either is null. The
                // XTRAN copy is built from ReconstructOriginal, so it carries the pre-edit values,
                // and is then prepared as a new record by CloneForCreate.
                TRANS xtran = ReconstructOriginal().CloneForCreate(false);

                if (xtran.FieldManager.FieldExists(TransDetailListProperty) && xtran.TransDetailList.Count > 0)
                {
                    MethodCaller.CallMethodIfImplemented(xtran.NewOrMostRecentDetail, "MarkOld");
                }

                // Clears the copied primary key before the entity key below is built from the
                // copy.
                xtran.Transnumber = 0;

                // Reset primary key manually since
                // ObjectSpace.Context.RegisterDirty(context) is called previously in Save();
                Wilson.ORMapper.Internals.EntityKey key = new Wilson.ORMapper.Internals.EntityKey(transaction.ObjectSpace.Context, xtran, false);

                // Save original transaction under XTRAN transaction type
                using (new AutoLocalContext<TRANS>(xtran, "XTRAN"))
                {
                    // While the XTRAN context is open, IsXTRANRequired returns false, so saving
                    // the copy cannot trigger another XTRAN. The copy is stamped with the current
                    // user and time, its former type goes into OldItem, and BatchId points back to
                    // this transaction's number.
                    xtran.Employee = EMPLOYEE.GetCurrentUserId();
                    xtran.Transdate = DateTimeHelper.CurrentTime;
                    string prevTypeDescription = xtran.TypeDescription;
                    xtran.TypeDescription = "XTRAN";
                    xtran.OldItem = prevTypeDescription; // backwards compatibility
                    xtran.BatchId = Transnumber;

                    xtran.Update(transaction);
                    // Removing the warning keeps a later save of this object from writing a second
                    // XTRAN unless new edits break the rule again.
                    ClearXTRANRequired();
                }
            }            

            // && binds tighter than ||. This runs for a new transaction that has a date, or for
            // any transaction whose _transdate was changed.
            if (IsNew && Transdate != null || IsDirtyField("_transdate"))
            {
                if (IsComputeLocalTransTime())
                {
                    ComputeLocalTransTime();
                }
            }
        }

        /// <summary>
        /// Converts Transdate from the default site's time zone into the zone of the crib's site.
        /// LocalTransDate is left unchanged when the default site has no zone, when the crib has no
        /// profile or zone, or when both zones are equal. A null Crib is looked up as crib 0.
        /// </summary>
        private void ComputeLocalTransTime()
        {
            SiteProfile defaultSiteProfile = SiteProfile.DefaultSiteProfile;
            if (!string.IsNullOrEmpty(defaultSiteProfile.SiteTimeZoneID))
            {
                SiteProfile siteProfile = SiteProfile.GetSiteProfileForCrib(this.Crib ?? 0);
                if (siteProfile != null && !string.IsNullOrEmpty(siteProfile.SiteTimeZoneID))
                {
                    if (!string.Equals(defaultSiteProfile.SiteTimeZoneID, siteProfile.SiteTimeZoneID))
                    {
                        LocalTransDate = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(Transdate.Value, defaultSiteProfile.SiteTimeZoneID, siteProfile.SiteTimeZoneID);
                    }
                }
            }
        }

        /// <summary>
        /// Off unless the Options setting ComputeLocalTransTime is true.
        /// </summary>
        private bool IsComputeLocalTransTime()
        {
            return GlobalSettingsCache.Get("Options", "ComputeLocalTransTime", false);
        }
        public delegate void TransactionEventHandler(Object sender, TransactionEventArgs args);

        /// <summary>
        /// Static hook shared by every TRANS; OnSaved invokes it after each save.
        /// </summary>
        public static TransactionEventHandler OnTransUpdate;

        /// <summary>
        /// Subscribers receive the saved transaction and may set Cancel.
        /// </summary>
        public class TransactionEventArgs : System.ComponentModel.CancelEventArgs
        {
            public TransactionEventArgs(TRANS trans)
            {
                this.Transaction = trans;
            }

            public TRANS Transaction
            { get; protected set; }
        }

        /// <summary>
        /// All subscribers share one args object, so the Cancel value left by the last handler
        /// decides whether the save is aborted.
        /// </summary>
        protected override void OnSaved(TransactionContext transaction)
        {
            base.OnSaved(transaction);
            if (OnTransUpdate != null)
            {
                TransactionEventArgs args = new TransactionEventArgs(this);
                OnTransUpdate(this, args);

                if (args.Cancel)
                {
                    // Must throw exception for changes to be rolled back
                    throw new WxException(Properties.Resource.IDS_TRANSACTIONCANCELLED);
                }
            }

        }

        /// <summary>
        /// Removes the warning that FieldModificationRequiresXTRANS added, so IsXTRANRequired reads
        /// false afterwards.
        /// </summary>
        private void ClearXTRANRequired()
        {
            BrokenRulesAnalyzer.RemoveBrokenRule(BrokenRulesCollection, "FieldModificationRequiresXTRANS");
        }

        private bool IsXTRANRequired
        {
            get
            {
                // Exemption of audit is made when the current trans is being created by
                // an automatic transaction from another transaction (i.e. XTRAN)
                bool b = false;
                if (AutoLocalContext<TRANS>.GetCurrent("XTRAN") == null)
                {
                    // Check if XTRANS is required because any of the audited properties have been modified
                    // Note that because we cannot maintain any delegates on properties that can be synchronized
                    // in a deserialized object, we must run the check:
                    b = BrokenRulesAnalyzer.RuleIsBroken(BrokenRulesCollection, "FieldModificationRequiresXTRANS");
                }
                return b;
            }
        }
    
        /// <summary>
        /// Exact, case-sensitive comparison with the stored type description.
        /// </summary>
        public bool IsType(string typeDescription)
        {
            return String.Compare(_typeDescription, typeDescription) == 0;
        }

        #region IComparable<TRANS> Members

        /// <summary>
        /// Orders by Transnumber alone; two records with the same number compare as 0 whatever
        /// their other fields hold.
        /// </summary>
        public int CompareTo(TRANS other)
        {
            int result;
            if (_transnumber == other._transnumber)
            {
                result = 0;
            }
            else if (_transnumber > other._transnumber)
            {
                result = 1;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        #endregion

        #region IBatchId Members

        /// <summary>
        /// Lets UpdateAndSetBatchId assign BatchId through the interface, even though the class
        /// property's setter is internal.
        /// </summary>
        int? IBatchId.BatchId
        {
            get { return BatchId; }
            set { BatchId = value; }
        }

        public void UpdateAndSetBatchId(TransactionContext context, IBatchId batchObj)
        {
            UpdateAndSetBatchId(context, this, batchObj);
        }

        /// <summary>
        /// When the batch owner has no batch yet (null, 0 or -1), BO is saved once to get its
        /// primary key. That key becomes the BatchId of both objects, and BO is saved again to
        /// store it. Example: BO receives key 501, so batchObj.BatchId and BO.BatchId both become
        /// 501. Otherwise BO joins the existing batch with a single save.
        /// </summary>
        public static void UpdateAndSetBatchId<T>(TransactionContext context, T BO, IBatchId batchObj) where T : WORMapperBusinessBase<T>, IBatchId
        {
            int batchId = batchObj.BatchId ?? 0;
            if (batchId == 0 || batchId == -1)
            {
                BO.Update(context);
                batchObj.BatchId = ((IBatchId)BO).BatchId = (int)BO.GetPrimaryKeyValue();
                BO.Update(context);
            }
            else
            {
                ((IBatchId)BO).BatchId = batchId;
                BO.Update(context);
            }
        }

        /// <summary>
        /// Only ISSUE and ISSRT transactions whose Status is null or 0 can be cancelled.
        /// </summary>
        public bool IsCancelAllowed()
        {
            return (Status ?? 0) == 0 && (TypeDescription == "ISSRT" || TypeDescription == "ISSUE");
        }

        #endregion

        #region IUserValuePrefix Members

        [Browsable(false)]
        public string UserValuePrefix
        {
            // Transactions apply no prefix to user values.
            get { return string.Empty; }
        }
        #endregion

        /// <summary>
        /// Deleting through the data portal always throws.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException("Transactions may not be directly deleted");
        }

        /// <summary>
        /// Read from the Options settings; when it is false, GetStationAndTransBinQty skips all
        /// date-ordered adjustment.
        /// </summary>
        public static bool SyncBatchTrans
        {
            get
            {
                return GlobalSettingsCache.Get("Options", "SyncBatchTrans", false);
            }
        }

        /// <summary>
        /// Forward lookup. It returns false with both outputs zeroed when the crib-bin has no
        /// transaction on or after transDate.
        /// </summary>
        public static bool GetNextTrans(System.DateTime transDate, ref int? nextBinQty, string cribBin, ref int quantity)
        {
            return GetTrans(transDate, ref nextBinQty, cribBin, ref quantity, Direction.Forward);
        }

        public enum Direction
        {
            Forward, 
            Backward
        }

        /// <summary>
        /// Forward picks the earliest transaction at or after transDate, and Backward the latest at
        /// or before it; Transnumber breaks ties on the same date. binQty takes that record's
        /// Binqty, and quantity its Quantity, with null read as 0.
        /// </summary>
        public static bool GetTrans(System.DateTime transDate, ref int? binQty, string cribBin, ref int quantity, Direction direction)
        {
            TRANS trans = null;
            if(direction == Direction.Forward) 
            {
                trans = GetFirst("CribBin = {0} AND Transdate >= {1}", "Transdate ASC, TransNumber ASC", cribBin, transDate);
            }
            else
            {
                trans = GetFirst("CribBin = {0} AND Transdate <= {1}", "Transdate DESC, TransNumber DESC", cribBin, transDate);
            }
                        
            if(trans != null)
            {
                binQty = trans.Binqty;

                quantity =  (trans.Status ?? 0) == 2 ? 0 : (trans.Quantity ?? 0); //@status = 2 is the indicator that the qty was not adjusted due to negatives 
            }
            else
            {
                binQty = 0;
                quantity = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 2 and uses the station quantity when no later transaction exists. Otherwise it
        /// returns 1, with the bin quantity set to the next transaction's Binqty plus its Quantity.
        /// Example: Binqty 10 and Quantity 3 give 13. A null Binqty stays null.
        /// </summary>
        public static int GetCurrentTrans(System.DateTime transDate, string strCribBin, ref int? lTranBinQty, int lStationQty)
        {
            int nextTransQty = 0;
            //Get me the next tran qty based on date
            if (!GetNextTrans(transDate, ref lTranBinQty, strCribBin, ref nextTransQty))
            {
                lTranBinQty = lStationQty;
                return 2;
            }

            lTranBinQty = lTranBinQty + nextTransQty;

            return 1;
        }

        /// <summary>
        /// Always returns 1. Without SyncBatchTrans, lQuantity is subtracted from the station
        /// quantity and the bin quantity equals the result. With it, the station quantity is
        /// reduced only when no COUNT follows transDate. The bin quantity then comes from the next
        /// transaction, or from the station quantity before reduction, minus lQuantity.
        /// </summary>
        public static int GetStationAndTransBinQty(System.DateTime transDate, string strCribBin, ref int? lTranBinQty, ref int lStationQty, int lQuantity)
        {
            DateTime? countTime = null;
            int origStationQty = lStationQty;
            if (!SyncBatchTrans)
            {
                lStationQty = lStationQty - lQuantity;
                lTranBinQty = lStationQty;

                return 1;
            }

            if (!GetCountTrans(transDate, strCribBin, ref countTime))
            {
                lStationQty = lStationQty - lQuantity;
            }

            // Example: station 50, lQuantity 5, no later COUNT, and a next transaction with Binqty
            // 20 and Quantity 2. The station becomes 45, the bin quantity becomes 22 - 5 = 17, and
            // later rows lose 5 from BINQTY.
            int iRet = GetCurrentTrans(transDate, strCribBin, ref lTranBinQty, origStationQty);

            lTranBinQty = lTranBinQty - lQuantity;

            // With no later transaction there are no rows to shift, so ReOrgTransOnCount is
            // skipped.
            if (iRet == 2)
            {
                return 1;
            }

            if (lQuantity != 0)
            {
                ReOrgTransOnCount(transDate, strCribBin, lQuantity, countTime);
            }

            return 1;
        }

        /// <summary>
        /// Subtracts count from BINQTY of the crib-bin's rows dated strictly after startDate, and
        /// strictly before endDate when a later COUNT exists. It then subtracts count from QUANTITY
        /// of the row dated exactly endDate. Single quotes in the crib-bin are doubled to fit
        /// inside the quoted SQL literal.
        /// </summary>
        private static void ReOrgTransOnCount(System.DateTime startDate, string cribBin, int count, DateTime? endDate)
        {
            String query;
            string safeCribBin = (cribBin ?? string.Empty).Replace("'", "''");

            if (endDate != null)
            {
                query = string.Format("UPDATE TRANS SET BINQTY = BINQTY - {0} WHERE CribBin = '{1}' AND TRANSDATE > {2} AND TRANSDATE < {3}",
                    count, safeCribBin,
                    DatabaseHelper.GetDateTimeString(startDate),
                    DatabaseHelper.GetDateTimeString((DateTime)endDate));
            }
            else
            {
                query = string.Format("UPDATE TRANS SET BINQTY = BINQTY - {0} WHERE CribBin = '{1}' AND TRANSDATE > {2}",
                        count, safeCribBin, DatabaseHelper.GetDateTimeString(startDate));
            }

            SQLCommand.Execute(query);

            if (endDate != null)
            {
                query = string.Format("UPDATE TRANS SET QUANTITY = QUANTITY - {0} WHERE CRIBBIN = '{1}' AND TRANSDATE = {2}",
                    count, safeCribBin, DatabaseHelper.GetDateTimeString((DateTime)endDate));

                SQLCommand.Execute(query);
            }
        }

        private static bool GetCountTrans(System.DateTime transDate, string cribBin, ref DateTime? countTime)
        {            
            return GetCountTrans(transDate, cribBin, ref countTime, Direction.Forward);
        }

        /// <summary>
        /// Unlike GetTrans, Forward here needs a date strictly after transDate, while Backward
        /// includes it. Only COUNT transactions match, and countTime is null when none is found.
        /// </summary>
        public static bool GetCountTrans(System.DateTime transDate, string cribBin, ref DateTime? countTime, Direction direction)
        {
            TRANS trans = null;
            if(direction == Direction.Forward)
            {
                trans = GetFirst(
                        "CribBin = {0} AND Transdate > {1} AND TypeDescription = 'COUNT'",
                        "Transdate ASC",
                        cribBin, transDate);
            }
            else
            {
                trans = GetFirst(
                        "CribBin = {0} AND Transdate <= {1} AND TypeDescription = 'COUNT'",
                        "Transdate DESC",
                        cribBin, transDate);
            }

            if (trans != null)
            {
                countTime = trans.Transdate;
            }
            else
            {
                countTime = null;
                return false;
            }

            return true;
        }

        #region Additional Validation Rules

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<short>, "Crib");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<int>, "Quantity");
            ValidationRules.AddRule(CustomRules.ValueRequiredForNullableField<DateTime>, "Transdate");
            ValidationRules.AddRule<TRANS>(CribBinRequired, "CribBin");
            ValidationRules.AddRule(CommonRules.StringRequired, "Item");
            ValidationRules.AddRule<TRANS>(EmployeeRequired, "Employee");
            ValidationRules.AddRule(CommonRules.StringRequired, "TypeDescription");

            // The sync rules use priority 1, so CSLA runs them after the default-priority rules of
            // the same property.
            ValidationRules.AddRule<TRANS>(SyncCribBinWithCribAndBin, "CribBin", 1);
            ValidationRules.AddRule<TRANS>(SyncCribBinAndStationWithCrib, "Crib", 1);
            ValidationRules.AddRule<TRANS>(SyncCribBinWithBin, "Bin", 1);

            // Each audited property gets the warning rule that IsXTRANRequired later finds by
            // name.
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "Transdate");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "Consignment");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "Quantity");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "NewPrice");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "TransUsage");

            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User1");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User2");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User3");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User4");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User5");
            ValidationRules.AddRule<TRANS>(FieldModificationRequiresXTRANS, "User6");

            UserFieldRules.AddValidationRules(this, ValidationRules, UserTableInfo.context.fAny);
        }

        /// <summary>
        /// CribBin is required only when there is neither an RFID number nor an other crib-bin.
        /// </summary>
        protected static bool CribBinRequired(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;

            if ((target.TransRFIDNo ?? 0) == 0 && string.IsNullOrEmpty(target.OtherCribBin))
            {
                rule = CommonRules.StringRequired(target,e);
            }
            
            return rule;
        }

        /// <summary>
        /// Employee is required only when an authenticated user is present; otherwise the rule
        /// passes even when Employee is empty.
        /// </summary>
        protected static bool EmployeeRequired(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;

            if (string.IsNullOrEmpty(target.Employee) && Csla.ApplicationContext.User != null && Csla.ApplicationContext.User.Identity.IsAuthenticated)
            {
                rule = CommonRules.StringRequired(target, e);
            }
            return rule;
        }
        /// <summary>
        /// Splits CribBin into Crib and Bin when either differs from what the crib-bin encodes. The
        /// next two rules work the other way and rebuild CribBin when Crib or Bin is changed
        /// directly.
        /// </summary>
        protected static bool SyncCribBinWithCribAndBin(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;

            if (!string.IsNullOrEmpty(target.CribBin))
            {
                //If values in crib or bin changed because of external changes to cribBin, then update those
                if(target.Crib != STATION.CribOf(target.CribBin))
                {
                    target.Crib = (short)STATION.CribOf(target.CribBin);
                }

                if(string.Compare(target.Bin,STATION.BinOf(target.CribBin)) != 0)
                {
                    target.Bin = STATION.BinOf(target.CribBin);
                }
            }
            return rule;
        }

        /// <summary>
        /// Rebuilds CribBin from the new Crib and the crib-bin's current bin part. It then sets
        /// Station to the crib as two digits when Crib is below 100, so 7 becomes "07". A null Crib
        /// leaves Station unchanged, because the comparison is false.
        /// </summary>
        protected static bool SyncCribBinAndStationWithCrib(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;
            if(!string.IsNullOrEmpty(target.Bin))
            {
                if(target.Crib != STATION.CribOf(target.CribBin))
                {
                    target.CribBin = STATION.GetCribBin((short)target.Crib, STATION.BinOf(target.CribBin));
                }
            }

            if(target.Crib < 100)
            {
                target.Station = ((short)target.Crib).ToString("00");
            }
            return rule;
        }

        /// <summary>
        /// Rebuilds CribBin from Crib and the new Bin when the two disagree.
        /// </summary>
        protected static bool SyncCribBinWithBin(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;

            if (!string.IsNullOrEmpty(target.Bin) && string.Compare(target.Bin, STATION.BinOf(target.CribBin)) != 0 )
            {
                target.CribBin = STATION.GetCribBin((short)target.Crib, target.Bin);
            }

            return rule;
        }
                           
        /// <summary>
        /// Breaks only on the client and only for a dirty property. Warning severity keeps the
        /// object valid, and the broken rule itself carries the XTRAN flag to OnSave.
        /// </summary>
        protected static bool FieldModificationRequiresXTRANS(TRANS target, Csla.Validation.RuleArgs e)
        {
            bool rule = true;

            if (Csla.ApplicationContext.LogicalExecutionLocation == Csla.ApplicationContext.LogicalExecutionLocations.Client && target.IsDirtyProperty(e.PropertyName))
            {
                e.Description = String.Format("Changing {0} value will result in XTRAN transaction to record original value (Note: Bin Quantity will NOT be changed)", RuleArgs.GetPropertyName(e));
                e.Severity = RuleSeverity.Warning;
                rule = false;
            }
            return rule;
        }


        #endregion

        #region Referential Integrity Rules

        /// <summary>
        /// Registers a cascade rule from this table to TRANSDETAIL on the TransNo column.
        /// </summary>
        private static void AddClassReferentialIntegrityRules()
        {

            // How to change:
            // Add each rule to the rule collection using the following syntax:
            IMPLEMENT_RELATEDTABLEEX ("TRANSDETAIL", "TransNo", Csla.WORMapper.Util.IntegrityRule.Cascade);
        }

        protected override void AddReferentialIntegrityRules()
        {
            AddClassReferentialIntegrityRules();
        }
        #endregion

        #region IUserTableDataCache Members

        /// <summary>
        /// Created on first access; the field is assigned before LoadUserTableDataCache runs, and
        /// IsCacheLoaded is true from then on.
        /// </summary>
        ValviVik.CribMaster.Data.Util.UserTableDataCache IUserTableDataCache.UserTableDataCache
        {
            get
            {
                if (_userTableDataCache == null)
                {
                    _userTableDataCache = new ValviVik.CribMaster.Data.Util.UserTableDataCache();
                    ValviVik.CribMaster.Data.Util.UserTableInfo.LoadUserTableDataCache(this);
                }
                return _userTableDataCache;
            }
        }

        bool IUserTableDataCache.IsCacheLoaded
        {
            get { return _userTableDataCache != null; }
        }
        #endregion

        #region IActiveRecord Members

        /// <summary>
        /// Records with status 1 and XTRAN audit copies are not active.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                return (_status ?? 0) != 1 && !"XTRAN".Equals(_typeDescription);
            }
        }
        #endregion

        #region Database Reset Handling
        public static void OnDatabaseReset(string databaseKey)
        {
            InitDatabaseTimeSettings();
        }

        /// <summary>
        /// Applies the DatabaseTimeOffset setting when UseDatabaseTime is on and resets the offset
        /// to 0 otherwise; OnDatabaseReset runs it again on every database reset.
        /// </summary>
        public static void InitDatabaseTimeSettings()
        {
            if (GlobalSettingsCache.Get("Options", "UseDatabaseTime", false))
            {
                DateTimeHelper.TimeOffset = GlobalSettingsCache.Get("Options", "DatabaseTimeOffset", 0);
            }
            else
            {
                DateTimeHelper.TimeOffset = 0;
            }
        }
        #endregion

    }
}
