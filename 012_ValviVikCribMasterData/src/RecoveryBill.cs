using System;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>The states of a recovery bill (the SVNumbers of system-value group 38).</summary>
    public enum RecoveryBillStatus
    {
        Open = 0,
        Review = 1,
        Approved = 2,
        Rejected = 3,
        Closed = 4,
        Paid = 5,
    }

    public partial class RecoveryBill : IActiveRecord
    {
        private LightWeightDescription<VENDOR> _vendorName;
        private LightWeightDescription<EMPLOYEE> _createdByName;
        private LightWeightDescription<EMPLOYEE> _approvedByName;
        private LightWeightDescription<EMPLOYEE> _invoicedByName;

        /// <summary>A new bill is open, made now by the current user.</summary>
        protected override void DataPortal_Create()
        {
            RecBillStatusNo = (int)RecoveryBillStatus.Open;
            RecBillStatusDate = DateTimeHelper.CurrentTime;
            RecBillCreateDate = DateTimeHelper.CurrentTime;
            RecBillCreatedByID = EMPLOYEE.GetCurrentUserId();
            base.DataPortal_Create();
        }

        public bool IsStatus(RecoveryBillStatus status)
        {
            return RecBillStatusNo.GetValueOrDefault() == (int)status;
        }

        /// <summary>A paid or closed bill is done with; every other state is active.</summary>
        bool IActiveRecord.IsActiveRecord
        {
            get { return !IsStatus(RecoveryBillStatus.Paid) && !IsStatus(RecoveryBillStatus.Closed); }
        }

        [CribMaster.Util.DisplayColumn("Vendor Name", 3)]
        public string VendorName
        {
            get
            {
                if (_vendorName == null)
                    _vendorName = new LightWeightDescription<VENDOR>("VendorName");
                return _vendorName.GetDescription(RecBillVendorNumber);
            }
        }

        [CribMaster.Util.DisplayColumn("Created By Description", -1)]
        public string CreatedByDescription
        {
            get
            {
                if (_createdByName == null)
                    _createdByName = new LightWeightDescription<EMPLOYEE>("Name");
                return _createdByName.GetDescription(RecBillCreatedByID);
            }
        }

        [CribMaster.Util.DisplayColumn("Approved By Description", -1)]
        public string ApprovedByDescription
        {
            get
            {
                if (_approvedByName == null)
                    _approvedByName = new LightWeightDescription<EMPLOYEE>("Name");
                return _approvedByName.GetDescription(RecBillApprovedByID);
            }
        }

        [CribMaster.Util.DisplayColumn("Invoiced By Description", -1)]
        public string InvoicedByDescription
        {
            get
            {
                if (_invoicedByName == null)
                    _invoicedByName = new LightWeightDescription<EMPLOYEE>("Name");
                return _invoicedByName.GetDescription(RecBillInvoicedByID);
            }
        }

        static Csla.PropertyInfo<WORMapperBusinessListBase<RecoveryBillDetail>> RecoveryBillDetailListProperty =
            RegisterProperty<WORMapperBusinessListBase<RecoveryBillDetail>>(new Csla.PropertyInfo<WORMapperBusinessListBase<RecoveryBillDetail>>("RecoveryBillDetailList"));

        public WORMapperBusinessListBase<RecoveryBillDetail> RecoveryBillDetailList
        {
            get
            {
                // the relation is registered with the rules, which are built on first use
                if (ReferentialIntegrityRules == null)
                    return null;
                return GetRelatedChildList<RecoveryBillDetail>(RecoveryBillDetailListProperty);
            }
        }

        protected override void AddReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("RecoveryBillDetail", "RecoveryBillNo", IntegrityRule.DELETECHILD);
        }

        /// <summary>
        /// Adds a line for each transaction of the bill's supplier on a consigned bin of the
        /// bill's site, in the bill's period, that no bill line holds yet.
        /// </summary>
        public void AdjustForRecentChanges()
        {
            SQLFilterBuilder filter = new SQLFilterBuilder();
            filter.AppendFormat("EXISTS (SELECT * FROM STATION WHERE STATION.CRIBBIN = TRANS.CRIBBIN AND COALESCE(STATION.CONSIGNMENTOPTION, 0) <> 0 " +
                "AND STATION.CRIB IN (SELECT CRIB FROM CRIB WHERE SITEID = {0})) " +
                "AND EXISTS (SELECT * FROM INVENTRY JOIN ALTVENDOR ON ALTVENDOR.RECNUMBER = INVENTRY.ALTVENDORNO WHERE INVENTRY.ITEMNUMBER = TRANS.ITEM AND ALTVENDOR.VENDORNUMBER = {1}) " +
                "AND NOT EXISTS (SELECT * FROM RECOVERYBILLDETAIL WHERE RECOVERYBILLDETAIL.RECBILLTRANSNO = TRANS.TRANSNUMBER)",
                RecBillSiteID ?? string.Empty, RecBillVendorNumber ?? string.Empty);
            if (RecBillStartDate.HasValue)
                filter.AppendFormat(" AND TRANSDATE >= {0}", RecBillStartDate.Value);
            if (RecBillEndDate.HasValue)
                filter.AppendFormat(" AND TRANSDATE <= {0}", RecBillEndDate.Value);

            var held = RecoveryBillDetailList.Where(x => x.RecBillTransNo.HasValue).Select(x => x.RecBillTransNo.Value).ToList();
            foreach (TRANS trans in TRANS.GetList(filter.GetFilterString(), "TRANSNUMBER", filter.Parameters))
            {
                if (held.Contains(trans.Transnumber))
                    continue;
                RecoveryBillDetail line = RecoveryBillDetail.Create();
                line.RecBillTransNo = trans.Transnumber;
                line.RecBillCribBin = trans.CribBin;
                line.RecBillItemNumber = trans.Item;
                line.RecoveryQuantity = trans.Quantity;
                line.RecBillPrice = trans.Cost;
                RecoveryBillDetailList.Add(line);
            }
        }
    }
}
