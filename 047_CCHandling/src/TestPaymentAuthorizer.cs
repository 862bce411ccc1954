/*
 * Authorizer used when no authorizer type is configured. About half of its calls return HoldPrint
 * with a random transaction id and a new GUID as the confirmation number; the rest return Declined
 * with neither set, so a retry skips those.
 */
using System;
using ValviVik.ATR.Data;
using ValviVik.ATR.BOL;
using ValviVik.ATR.MachineManagement;

namespace CCHandling
{
    [FriendlyName("Test Authorizer")]
    public partial class TestPaymentAuthorizer : IPaymentAuthorizer
    {
        private Random r = new Random();
        public CCAuthArgs GetAuthorization(CCUser user, CCBatchTrans ccTrans)
        {
            CCAuthArgs args = new CCAuthArgs();
            if (r.NextDouble() < .5)
            {
                args.TransactionId = r.Next();
                args.ConfirmationNumber = Guid.NewGuid().ToString();
                args.Status = CCAuthArgs.ApprovalStatus.HoldPrint;
            }
            else
            {
                args.Status = CCAuthArgs.ApprovalStatus.Declined;
            }
            return args;
        }
    }
}
