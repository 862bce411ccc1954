using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// An open transfer request (a Transfers row not yet complete, cancelled or deleted): from
    /// which bin to which, how many were asked for and how many go now (TsfQuantity).
    /// </summary>
    [Serializable]
    public class TransferRequest
    {
        internal TransferRequest(Transfers row)
        {
            Counter = row.Counter;
            ItemNumber = row.ItemNumber;
            SerialId = row.SerialId;
            CribBinFrom = row.CribBinFrom;
            CribBinTo = row.CribBinTo;
            CribTo = row.CribTo ?? (string.IsNullOrEmpty(row.CribBinTo) ? 0 : STATION.CribOf(row.CribBinTo));
            Quantity = row.Quantity ?? 0;
            LotNo = row.LotNo;
        }

        public int Counter { get; private set; }
        public string ItemNumber { get; private set; }
        public string SerialId { get; private set; }
        public string CribBinFrom { get; private set; }
        public string CribBinTo { get; set; }
        public int CribTo { get; private set; }
        public int Quantity { get; private set; }
        public int TsfQuantity { get; set; }
        public int? LotNo { get; private set; }
    }

    /// <summary>Open transfer requests.</summary>
    [Serializable]
    public class TransferRequestList : List<TransferRequest>
    {
        /// <summary>The open requests matching the filter (parameters {0}, {1}, ...).</summary>
        public static TransferRequestList GetList(string whereClause, string sortClause, params object[] parameters)
        {
            var open = new SQLFilterBuilder("(" + whereClause + ")", parameters);
            open.Append(new SQLFilterBuilder(" AND TransferStatus IN ({0}, {1}, {2})",
                (int)TransferStatus.TransferStatusValues.Open, (int)TransferStatus.TransferStatusValues.InTransit, (int)TransferStatus.TransferStatusValues.Approved));
            var result = new TransferRequestList();
            result.AddRange(WORMapperBusinessBase<Transfers>.GetList(open.GetFilterString(), sortClause, open.Parameters).Select(t => new TransferRequest(t)));
            return result;
        }
    }

    /// <summary>
    /// Carries out transfer requests: TsfQuantity leaves the from-bin for the to-bin (a serial
    /// ID moves with it), a TRANSFER row is written to TRANS and the request is complete.
    /// </summary>
    [Serializable]
    public class TransferManager : TransactionableObject<TransferManager>
    {
        private readonly List<TransferRequest> _transfers = new List<TransferRequest>();

        private TransferManager()
        {
        }

        public void AddTransfer(TransferRequest request)
        {
            _transfers.Add(request);
            PropertyHasChanged("Transfers");
        }

        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule<TransferManager>(BinsExist, "Transfers");
        }

        private static bool BinsExist(TransferManager target, RuleArgs e)
        {
            foreach (TransferRequest request in target._transfers)
            {
                if (STATION.Get(request.CribBinFrom) == null || STATION.Get(request.CribBinTo) == null)
                {
                    e.Description = string.Format("Transfer from '{0}' to '{1}': no such bin.", request.CribBinFrom, request.CribBinTo);
                    return false;
                }
            }
            return true;
        }

        public override void Update(TransactionContext transaction)
        {
            foreach (TransferRequest request in _transfers)
            {
                CribStock.Transfer(transaction, request.CribBinFrom, request.CribBinTo, request.TsfQuantity, request.SerialId, request.LotNo);
                transaction.ExecuteCommand("UPDATE Transfers SET CribBinTo = {0}, TransferStatus = {1} WHERE Counter = {2}",
                    request.CribBinTo, (int)TransferStatus.TransferStatusValues.Complete, request.Counter);
            }
        }
    }

    /// <summary>
    /// A transfer made at once without a request: a serial ID from its bin to another.
    /// </summary>
    [Serializable]
    public class TransferBuilder : TransactionableObject<TransferBuilder>
    {
        private string _serialId;
        private string _cribBinFrom;
        private string _cribBinTo;

        private TransferBuilder()
        {
        }

        public string SerialId { get { return _serialId; } set { if (_serialId != value) { _serialId = value; PropertyHasChanged("SerialId"); } } }
        public string CribBinFrom { get { return _cribBinFrom; } set { if (_cribBinFrom != value) { _cribBinFrom = value; PropertyHasChanged("CribBinFrom"); } } }
        public string CribBinTo { get { return _cribBinTo; } set { if (_cribBinTo != value) { _cribBinTo = value; PropertyHasChanged("CribBinTo"); } } }

        /// <summary>Moves the serial ID now; throws when a bin does not exist.</summary>
        public void TransferNow()
        {
            if (STATION.Get(_cribBinFrom) == null || STATION.Get(_cribBinTo) == null)
                throw new InvalidOperationException(string.Format("Transfer from '{0}' to '{1}': no such bin.", _cribBinFrom, _cribBinTo));
            Save();
        }

        public override void Update(TransactionContext transaction)
        {
            CribStock.Transfer(transaction, _cribBinFrom, _cribBinTo, 1, _serialId, null);
        }
    }
}
