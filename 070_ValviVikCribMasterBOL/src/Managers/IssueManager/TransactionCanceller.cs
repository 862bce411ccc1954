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
    /// to cancel, whose checkout is still wholly out, can be cancelled; otherwise only a partial
    /// return is left.
    /// </summary>
    [Serializable]
    public class TransactionCanceller : TransactionableObject<TransactionCanceller>
    {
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

        /// <summary>The checkout the issue made, while it is still out in full; null otherwise.</summary>
        private CHECKOUT FindCheckout()
        {
            string employee = string.IsNullOrEmpty(_trans.IssuedTo) ? _trans.Employee : _trans.IssuedTo;
            var filter = new SQLFilterBuilder("Employee = {0} AND Item = {1} AND CribBin = {2} AND DateIssued = {3}", employee, _trans.Item, _trans.CribBin, _trans.Transdate);
            if (!string.IsNullOrEmpty(_trans.SerialID))
                filter.Append(new SQLFilterBuilder(" AND SerialID = {0}", _trans.SerialID));
            return WORMapperBusinessBase<CHECKOUT>.GetList(filter.GetFilterString(), "Id", filter.Parameters)
                .FirstOrDefault(c => (c.Quantity ?? 0) >= (_trans.Quantity ?? 0));
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<TransactionCanceller>(CanCancel, "Transaction");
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
            int quantity = _trans.Quantity ?? 0;
            transaction.ExecuteCommand("UPDATE STATION SET BinQuantity = COALESCE(BinQuantity, 0) + {0} WHERE CribBin = {1}", quantity, _trans.CribBin);
            if ((checkout.Quantity ?? 0) > quantity)
                transaction.ExecuteCommand("UPDATE CHECKOUT SET Quantity = Quantity - {0} WHERE Id = {1}", quantity, checkout.Id);
            else
                transaction.ExecuteCommand("DELETE FROM CHECKOUT WHERE Id = {0}", checkout.Id);
            if (!string.IsNullOrEmpty(_trans.SerialID))
                transaction.ExecuteCommand("UPDATE ItemSerial SET Status = {0}, CribBin = {1} WHERE SerialID = {2}", (int)GaugeStatuses.CheckedIn, _trans.CribBin, _trans.SerialID);
            transaction.ExecuteCommand("UPDATE TRANS SET Status = {0} WHERE Transnumber = {1}", TRANS.TRANS_STATUS_WITH_CANCEL_NOFIFOADJ, _trans.Transnumber);
        }
    }
}
