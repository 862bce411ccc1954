using ValviVik.CribMaster.BOL.Managers;
using Xunit;

namespace CMRestBase.Tests
{
    /// <summary>
    /// The API's licence gate: the key comes from 021's KeyStone stand-in, which finds none, so the
    /// integration and mobile-services licence checks refuse.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void ApiLicenceChecksRefuseWithoutAKey()
        {
            TestDatabase.EnsureCreated();
            var manager = new ApiLicenseManager("DEVICE-1");
            manager.Initialize();

            Assert.Equal("DEVICE-1", manager.GetMachineID());
            Assert.Contains("expired", Assert.Throws<LicenseException>(() => manager.CheckIntegrationLicense()).Message);
            Assert.Throws<LicenseException>(() => manager.CheckMobileServicesLicense());
            Assert.False(manager.CheckLicensing(true));
        }
    }
}
