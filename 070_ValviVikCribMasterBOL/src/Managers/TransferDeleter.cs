using System;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// Deletes an open transfer request: saved, its Transfers row is marked deleted, the reason
    /// given kept in Why.
    /// </summary>
    [Serializable]
    public class TransferDeleter : TransactionableObject<TransferDeleter>
    {
        private string _reasonCode;

        private TransferDeleter()
        {
        }

        public static TransferDeleter Create(TransferRequest request)
        {
            TransferDeleter result = Create();
            result.TransferRequest = request;
            result.MarkDirty();
            return result;
        }

        /// <summary>Marks the transfer row deleted at once.</summary>
        public static void DeleteTransfer(int counter)
        {
            Transfers row = WORMapperBusinessBase<Transfers>.Get(counter);
            if (row == null)
                throw new InvalidOperationException(string.Format("Transfer {0} does not exist.", counter));
            Create(TransferRequest.Create(row)).Save();
        }

        /// <summary>The request deleted.</summary>
        public TransferRequest TransferRequest { get; private set; }

        /// <summary>Why the transfer is deleted (a TransReason code).</summary>
        public string ReasonCode
        {
            get { return _reasonCode; }
            set { if (_reasonCode != value) { _reasonCode = value; PropertyHasChanged("ReasonCode"); } }
        }

        public override void Update(TransactionContext transaction)
        {
            string message;
            if (!TransferRequest.CanDelete(out message))
                throw new InvalidOperationException(message);
            transaction.ExecuteCommand("UPDATE Transfers SET TransferStatus = {0}, Why = COALESCE({1}, Why) WHERE Counter = {2}",
                (int)TransferStatus.TransferStatusValues.Delete, string.IsNullOrEmpty(_reasonCode) ? null : _reasonCode, TransferRequest.Counter);
        }
    }
}
