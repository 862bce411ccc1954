using ValviVik.ATR.BOL;

namespace CCHandling
{
    /// <summary>
    /// The rest of the test authorizer: it holds no money, so a void or capture succeeds for an
    /// authorization it granted (one with a transaction id) and fails for a declined one.
    /// </summary>
    public partial class TestPaymentAuthorizer
    {
        public bool VoidPayment(CCAuthArgs authArgs)
        {
            return authArgs != null && authArgs.TransactionId.HasValue;
        }

        public bool CaptureTransaction(CCAuthArgs authArgs)
        {
            return authArgs != null && authArgs.TransactionId.HasValue && authArgs.Status != CCAuthArgs.ApprovalStatus.Declined;
        }
    }
}
