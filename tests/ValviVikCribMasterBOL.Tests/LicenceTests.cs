using ValviVik.CPPNativeProxy;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    /// <summary>
    /// The licence check as the programs run it: the desktop client and the kiosk
    /// (CheckLicensing), the agent (CMServerLicenseManager with flush), a device's manager with its
    /// own machine qualifier, and the licence bits the business layer reads. The key device finds
    /// no key, so every path refuses.
    /// </summary>
    public class LicenceTests
    {
        private class DeviceLicenseManager : CMLicenseManager
        {
            public DeviceLicenseManager(string deviceId)
            {
                MachineQualifier = deviceId;
            }

            public override string GetMachineID()
            {
                return MachineQualifier;
            }
        }

        [Fact]
        public void EveryCheckRefusesWithoutAKey()
        {
            TestDatabase.EnsureCreated();
            var client = new CMLicenseManager();
            Assert.Equal(LicenseManagerBase.ReturnCode.Failure, client.Initialize());
            Assert.False(client.CheckLicensing());
            Assert.False(client.IsLicensed);
            Assert.True(client.IsLicenseExpired);
            Assert.Equal(0, client.GetEncodedLicenseCount(LicenseManagerBase.LicenseType.Cribmaster));

            var agent = new CMServerLicenseManager();
            ((LicenseManagerBase)agent).Initialize();
            Assert.False(((CMLicenseManager)agent).CheckLicensing(true));

            var device = new DeviceLicenseManager("RADIO7");
            device.Initialize();
            Assert.False(device.CheckLicensing(true));
            Assert.Equal("RADIO7", device.GetMachineID());

            Assert.True(CMLicenseManager.GetMobileServiceLicenseCount() < 0);
            Assert.False(CMLicenseManager.IsMobileViewLicensed());
            Assert.False(ContextHelper.IsPMLicensed);
            Assert.False(ContextHelper.IsEnterprise);
        }

        /// <summary>
        /// A key entered by the user is kept in the database and read back by the next check,
        /// which still refuses it: the key device finds no key.
        /// </summary>
        [Fact]
        public void EnteredKeyIsStoredAndStillRefused()
        {
            TestDatabase.EnsureCreated();
            var client = new CMLicenseManager();
            client.WriteKeyStoneToDatabase("ABCD-EFGH-1234", false);
            Assert.Equal("ABCD-EFGH-1234", client.GetKeyStoneFromDatabase(false));

            client.WriteKeyStoneToDatabase("ABCD-EFGH-1234");
            Assert.Equal(LicenseManagerBase.ReturnCode.Failure, client.Initialize());
            Assert.False(client.CheckLicensing(true));
            client.WriteKeyStoneToDatabase(string.Empty);
        }

        /// <summary>
        /// The first agent that asks claims the licence; an agent on another machine is then not
        /// the controller (it keeps its settings in the second section).
        /// </summary>
        [Fact]
        public void FirstAgentClaimsTheLicenceOthersDoNot()
        {
            TestDatabase.EnsureCreated();
            var first = new DeviceLicenseManager("AGENT-A");
            var second = new DeviceLicenseManager("AGENT-B");
            Assert.True(first.IsLicenseController(true));
            Assert.False(second.IsLicenseController(true));
            Assert.True(first.IsLicenseController(false));
        }
    }
}
