using System;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers.IssueManager
{
    /// <summary>
    /// Cancels an issue transaction as if it had not happened: the quantity goes back into the
    /// bin, the checkout it made ends (a serial ID is checked in again) and the transaction is
    /// marked cancelled (TRANS_STATUS_WITH_CANCEL_NOFIFOADJ). Only a transaction the TRANS allows
    /// to cancel, whose checkout still holds the quantity cancelled, can be cancelled. A partial
    /// cancel (Quantity below the transaction's) takes that quantity, at NewPrice, off the
    /// transaction instead of marking it cancelled. Either way a CANCL row records the quantity.
    /// </summary>
    [Serializable]
    public class TransactionCanceller : TransactionableObject<TransactionCanceller>, IUserValuePrefix
    {
        public const string CancelType = "CANCL";

        private TRANS _trans;

        private TransactionCanceller()
        {
        }

        public static TransactionCanceller Create(TRANS trans)
        {
            TransactionCanceller result = Create();
            result._trans = trans;
            result.MarkDirty();
            result.ValidationRules.CheckRules();
            return result;
        }

        public TRANS Transaction
        {
            get { return _trans; }
        }

        private int? _quantity;
        private decimal? _newPrice;
        private string _reasonCode;
        private string _statusReasonCode;
        private TRANSDETAIL _newDetail;

        /// <summary>The quantity cancelled: the whole transaction unless less is given (a partial cancel).</summary>
        public int? Quantity
        {
            get { return _quantity ?? OriginalQuantity; }
            set { if (Quantity != value) { _quantity = value; PropertyHasChanged("Quantity"); } }
        }

        public int? OriginalQuantity { get { return _trans.Quantity; } }
        public decimal? OriginalPrice { get { return _trans.OriginalPrice; } }
        public decimal? CurrentPrice { get { return _trans.CurrentPrice; } }

        /// <summary>The unit price the cancelled quantity is taken off the transaction's cost at (the original price until set).</summary>
        public decimal? NewPrice
        {
            get { return _newPrice ?? OriginalPrice; }
            set { if (NewPrice != value) { _newPrice = value; PropertyHasChanged("NewPrice"); } }
        }

        /// <summary>What the cancelled quantity is worth at NewPrice.</summary>
        public decimal? Cost { get { return (Quantity ?? 0) * NewPrice; } }

        /// <summary>The transaction reason recorded with the cancel (a TRANSDETAIL row, with NewDetail's comment).</summary>
        public string ReasonCode
        {
            get { return _reasonCode; }
            set { if (_reasonCode != value) { _reasonCode = value; PropertyHasChanged("ReasonCode"); } }
        }

        public string StatusReasonCode
        {
            get { return _statusReasonCode; }
            set { if (_statusReasonCode != value) { _statusReasonCode = value; PropertyHasChanged("StatusReasonCode"); } }
        }

        /// <summary>The note the cancel records; saved only with a comment or a reason.</summary>
        public TRANSDETAIL NewDetail
        {
            get { return _newDetail ?? (_newDetail = TRANSDETAIL.Create()); }
        }

        public int Transnumber { get { return _trans.Transnumber; } }
        public string ItemNumber { get { return _trans.Item; } }
        public string ItemDescription { get { return _trans.Description1; } }
        public string CribBin { get { return _trans.CribBin; } }
        public string SerialID { get { return _trans.SerialID; } }
        public string TypeDescription { get { return _trans.TypeDescription; } }
        public DateTime? TransDate { get { return _trans.Transdate; } }
        public string TransEmployee { get { return _trans.Employee; } }
        public string TransEmployeeName { get { return _trans.EmployeeName; } }
        public string IssuedTo { get { return _trans.IssuedTo; } }
        public string IssuedToName { get { return _trans.IssuedToName; } }
        public int? TransUsage { get { return _trans.TransUsage; } }
        public short? RepairCalCycle { get { return _trans.RepairCalCycle; } }

        /// <summary>The transaction's user fields, shown read-only beside the cancel.</summary>
        public string UserValuePrefix { get { return string.Empty; } }
        public string User1 { get { return _trans.User1; } }
        public string User2 { get { return _trans.User2; } }
        public string User3 { get { return _trans.User3; } }
        public string User4 { get { return _trans.User4; } }
        public string User5 { get { return _trans.User5; } }
        public string User6 { get { return _trans.User6; } }

        /// <summary>The checkout the issue made, while it still holds the quantity cancelled; null otherwise.</summary>
        private CHECKOUT FindCheckout()
        {
            string employee = string.IsNullOrEmpty(_trans.IssuedTo) ? _trans.Employee : _trans.IssuedTo;
            var filter = new SQLFilterBuilder("Employee = {0} AND Item = {1} AND CribBin = {2} AND DateIssued = {3}", employee, _trans.Item, _trans.CribBin, _trans.Transdate);
            if (!string.IsNullOrEmpty(_trans.SerialID))
                filter.Append(new SQLFilterBuilder(" AND SerialID = {0}", _trans.SerialID));
            return WORMapperBusinessBase<CHECKOUT>.GetList(filter.GetFilterString(), "Id", filter.Parameters)
                .FirstOrDefault(c => (c.Quantity ?? 0) >= (Quantity ?? 0));
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<TransactionCanceller>(CanCancel, "Transaction");
            ValidationRules.AddDependentProperty("Quantity", "Transaction");
        }

        private static bool CanCancel(TransactionCanceller target, RuleArgs e)
        {
            if (target._trans == null)
                return true;
            if (!target._trans.IsCancelAllowed())
            {
                e.Description = string.Format("Transaction {0} cannot be cancelled.", target._trans.Transnumber);
                return false;
            }
            if (target.FindCheckout() == null)
            {
                e.Description = string.Format("Transaction {0} has been returned in part and cannot be cancelled.", target._trans.Transnumber);
                return false;
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            CHECKOUT checkout = FindCheckout();
            if (!_trans.IsCancelAllowed() || checkout == null)
                throw new InvalidOperationException(string.Format("Transaction {0} cannot be cancelled.", _trans.Transnumber));
            int quantity = Quantity ?? 0;
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, _trans.CribBin);
            if ((checkout.Quantity ?? 0) > quantity)
                transaction.ExecuteCommand("UPDATE CHECKOUT SET Quantity = Quantity - {0} WHERE Id = {1}", quantity, checkout.Id);
            else
                transaction.ExecuteCommand("DELETE FROM CHECKOUT WHERE Id = {0}", checkout.Id);
            if (!string.IsNullOrEmpty(_trans.SerialID))
                transaction.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, CribBin = {1} WHERE SerialID = {2}", (int)GaugeStatuses.CheckedIn, _trans.CribBin, _trans.SerialID);
            if (quantity < (_trans.Quantity ?? 0))
                transaction.ExecuteCommand("UPDATE TRANS SET Quantity = Quantity - {0}, Cost = COALESCE(Cost, 0) - {1} WHERE Transnumber = {2}", quantity, Cost ?? 0, _trans.Transnumber);
            else
                transaction.ExecuteCommand("UPDATE TRANS SET Status = {0} WHERE Transnumber = {1}", TRANS.TRANS_STATUS_WITH_CANCEL_NOFIFOADJ, _trans.Transnumber);
            // The CANCL row records the quantity returned, as the reverse of the issue (a negative issue).
            CribStock.Record(transaction, STATION.Get(_trans.CribBin), CancelType, -quantity, new CribStock.Entry
            {
                EmployeeID = EMPLOYEE.GetCurrentUserId(), IssuedTo = string.IsNullOrEmpty(_trans.IssuedTo) ? _trans.Employee : _trans.IssuedTo,
                SerialID = _trans.SerialID, WONo = _trans.WONo, LotNo = _trans.LotNo, ReservationNo = _trans.ReservationNo,
                User1 = _trans.User1, User2 = _trans.User2, User3 = _trans.User3, User4 = _trans.User4, User5 = _trans.User5, User6 = _trans.User6,
                ReasonCode = ReasonCode, Comment = NewDetail.TransComment
            });
            if (!string.IsNullOrEmpty(NewDetail.TransComment) || !string.IsNullOrEmpty(ReasonCode))
                TRANSDETAIL.CreateAndSave(transaction, _trans, ReasonCode, NewDetail.TransComment);
        }
    }
}
