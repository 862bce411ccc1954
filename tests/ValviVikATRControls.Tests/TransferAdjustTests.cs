using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using Xunit;

namespace ValviVikATRControls.Tests
{
    /// <summary>
    /// Completing transfers, adjusting and counting bins are offered in admin mode
    /// only while the kiosk is connected, and the kiosk connects (DataUploader's connect step)
    /// only after the licence check passes. The licence stays in force here, so the connect
    /// attempt stops at the refusal and admin mode offers none of these screens.
    /// </summary>
    public class TransferAdjustTests
    {
        [Fact]
        public void AnUnlicensedKioskOffersNoTransferAdjustOrCountScreens()
        {
            using (new KioskShell())
            {
                DataUploader.UploadPendingTransactions(true, null);

                Assert.False(LicenseHelper.CheckLicense());
                Assert.False(ATRLiteManager.Connected);
                var offered = UIController.Global.GetAvailableTransitions(UIController.States.AdminMode);
                Assert.DoesNotContain(UIController.Transitions.ShowTransfer, offered);
                Assert.DoesNotContain(UIController.Transitions.ShowAdjust, offered);
                Assert.DoesNotContain(UIController.Transitions.ShowCount, offered);
            }
        }
    }
}
