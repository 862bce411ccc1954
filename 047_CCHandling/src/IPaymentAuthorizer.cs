/*
 * Authorizes a batch record for a card user, then voids or captures the returned authorization.
 */
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;

namespace CCHandling
{
    public interface IPaymentAuthorizer
    {
        CCAuthArgs GetAuthorization(CCUser user, CCBatchTrans ccTrans);
        bool VoidPayment(CCAuthArgs authArgs);
        bool CaptureTransaction(CCAuthArgs authArgs);
    }
}
