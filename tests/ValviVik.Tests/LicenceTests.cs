using System;
using ValviVik.CPPNativeProxy;
using Xunit;

namespace ValviVik.Tests
{
    // The licence key is decoded and validated against the key device; without one no key
    // passes, and the licence policy built on the key refuses.
    public class LicenceTests
    {
        private class TestLicenseManager : LicenseManagerBase
        {
            public string Stored = "ABCD-EFGH-IJKL-MNOP";
            public string Written;

            public TestLicenseManager() : base(LicenseType.Cribmaster) { }

            public override string GetKeyStoneFromDatabase(bool bPrimary) { return Stored; }
            public override void WriteKeyStoneToDatabase(string KeyStone, bool bPrimary) { Written = KeyStone; }
            public override string GetMachineID() { return "HOST-1"; }

            public bool Demo { get { return IsDemoLicense; } }
            public string Primary { get { return _primaryLicenseCode; } }
            public bool Site(int type) { return IsSiteLicense(type); }
        }

        [Fact]
        public void WithoutAKeyDeviceEveryLicenceIsRefused()
        {
            var manager = new TestLicenseManager();

            Assert.Equal(LicenseManagerBase.ReturnCode.Failure, manager.Initialize());
            Assert.False(manager.IsLicensed);
            Assert.Equal("ABCD-EFGH-IJKL-MNOP", manager.Primary);
            Assert.True(manager.Demo);
            Assert.True(manager.IsStale);
            Assert.Equal(DateTime.MinValue, manager.ExpirationDate);
            Assert.False(manager.Site(1));

            using (var key = new KeyStoneEx("ABCD-EFGH-IJKL-MNOP", "HOST-1"))
            {
                Assert.False(key.IsValid);
                Assert.True(key.IsDemoLicense);
                Assert.Equal(0, key.GetLicenseCount(KeyStoneEx.ApplicationType.CribMaster));
                Assert.Equal(0, key.IsSiteLicense(KeyStoneEx.ApplicationType.Web));
            }
            Assert.False(KeyStoneEx.IsValidLicenseCode("ABCD-EFGH-IJKL-MNOP"));
            Assert.False(KeyStoneHelper.ValidateKeyStone("HOST-1", string.Empty));
        }

        [Fact]
        public void LicenceTypesMapToApplicationsAndOthersAreRejected()
        {
            Assert.Equal(KeyStoneEx.ApplicationType.ATR, LicenseManagerBase.GetApplicationType(LicenseManagerBase.LicenseType.Tooltouch));
            Assert.Equal(KeyStoneEx.ApplicationType.Web, LicenseManagerBase.GetApplicationType(LicenseManagerBase.LicenseType.Web));
            Assert.Throws<ArgumentOutOfRangeException>(() => LicenseManagerBase.GetApplicationType(LicenseManagerBase.LicenseType.Demo));
            Assert.Throws<ArgumentOutOfRangeException>(() => LicenseManagerBase.GetApplicationType(LicenseManagerBase.LicenseType.CMServer));

            using (var key = new KeyStoneEx("X"))
            {
                Assert.False(LicenseManagerBase.IsSiteLicense(99, key));
                Assert.Throws<ArgumentOutOfRangeException>(() => LicenseManagerBase.IsSiteLicense(5, key));
            }
        }

        [Fact]
        public void EnterpriseUnlessTheLimitedFlagIsSetAndKeyFlagsDecodeBitwise()
        {
            var manager = new TestLicenseManager();
            manager.Initialize();
            Assert.True(manager.IsEnterprise);

            using (var key = new KeyStoneEx("X") { Flags = (int)(StoneFlags.PM | StoneFlags.Limited) })
            {
                Assert.True(key.IsPM);
                Assert.True(key.IsLimited);
                key.Flags = (int)StoneFlags.Limited;
                Assert.False(key.IsPM);
                Assert.True(key.IsLimited);
            }
        }
    }
}
