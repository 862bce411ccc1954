using System;
using ValviVik.CribMaster.Mobile;
using Xunit;

namespace ValviVikCribMasterMobile.Tests
{
    /// <summary>
    /// Every handheld workflow rests on the per-radio licence: each radio is its own seat (host
    /// name and radio id), and without a key the check refuses, so the menus lead to "Not
    /// Licensed To Use Mobile Unit".
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public void EachRadioIsItsOwnSeatAndIsRefusedWithoutAKey()
        {
            TestDatabase.EnsureCreated();
            var radio = new MobileLicenseMgr("42");
            Assert.Equal(System.Environment.MachineName + "42", radio.GetMachineID());
            Assert.NotEqual(new MobileLicenseMgr("43").GetMachineID(), radio.GetMachineID());

            radio.Initialize();
            Assert.False(radio.CheckLicensing(true));
            Assert.False(radio.IsLicensed);
        }
    }
}
