using System;
using System.Collections.Generic;
using ValviVik.ATR.Data;

namespace ValviVik.ATR.BOL
{
    /// <summary>
    /// Result of a payment-card authorization: what the payment authorizer (034, 047) fills in and
    /// what ATRLiteManager's AuthorizePayment/VoidPayment/CapturePayment hooks pass around.
    /// The status is stored on AtrLiteTrans.ApprovalStatus as a byte.
    /// </summary>
    [Serializable]
    public class CCAuthArgs
    {
        public enum ApprovalStatus : byte
        {
            Declined = 0,
            NotAuthorized = Declined,
            Approved = 1,
            Accepted = Approved,
            Authorized = Approved,
            HoldPrint = 2,
            Error = 3,
        }

        public ApprovalStatus Status { get; set; }
        public int? TransactionId { get; set; }
        public string ConfirmationNumber { get; set; }
        public string OrderId { get; set; }
        public double? AuthorizationAmount { get; set; }
        public List<AtrLiteTrans> Transactions { get; } = new List<AtrLiteTrans>();
    }
}
