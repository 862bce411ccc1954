using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Xunit;

namespace ACAB.Tests
{
    /// <summary>
    /// ACAB.ini through INISettingsProvider and the RFIDManagement mirror.
    /// </summary>
    [Collection("ACAB")]
    public class SettingsTests : IDisposable
    {
        readonly AcabFixture _fixture;

        public SettingsTests(AcabFixture fixture)
        {
            _fixture = fixture;
        }

        public void Dispose()
        {
            File.WriteAllText(_fixture.IniPath, _fixture.IniText);
        }

        static SettingsPropertyCollection AcabProperties
        {
            get { return Properties.Settings.Default.Properties; }
        }

        static object Read(string name)
        {
            SettingsPropertyValueCollection values = new INISettingsProvider().GetPropertyValues(null, AcabProperties);
            return values[name].PropertyValue;
        }

        [Fact]
        public void ProgramSettings_ComeFromTheIni_AndSavingWritesThemBack()
        {
            Properties.Settings settings = Properties.Settings.Default;
            Assert.Equal("127.0.0.1", settings.ATRIPAddress);
            Assert.Equal(_fixture.Host.Port, settings.ATRPortTalking);
            Assert.Equal(1, settings.HandshakeInterval);
            Assert.True(settings.RefreshDomesticOnUnlock);

            int census = settings.RefreshDomesticCensus;
            try
            {
                settings.RefreshDomesticCensus = 250;
                settings.Save();
            }
            finally
            {
                settings.RefreshDomesticCensus = census;
            }

            string[] lines = File.ReadAllLines(_fixture.IniPath);
            Assert.Contains("REFRESHDOMESTICCENSUS=250", lines);
            Assert.Equal("// ACAB.Tests", lines.Last());
            Assert.Equal(250, Read("RefreshDomesticCensus"));
            Assert.Equal(_fixture.Host.Port, Read("ATRPortTalking"));
        }

        [Fact]
        public void IniLines_ParseByTheProvidersRules()
        {
            File.WriteAllLines(_fixture.IniPath, new[]
            {
                "atrporttalking = 5001",
                "ATRIPADDRESS=",
                "HANDSHAKEINTERVAL=abc",
                "REFRESHDOMESTICONUNLOCK=2",
                "REFRESHDOMESTICCENSUS=1=2",
            });
            SettingsPropertyValueCollection values = new INISettingsProvider().GetPropertyValues(null, AcabProperties);

            Assert.Equal(5001, values["ATRPortTalking"].PropertyValue);       // any case, trimmed
            Assert.Equal("", values["ATRIPAddress"].PropertyValue);           // "KEY=" skipped: default
            Assert.Equal(0, values["HandshakeInterval"].PropertyValue);       // not a number: 0, not the default 30
            Assert.Equal(false, values["RefreshDomesticOnUnlock"].PropertyValue); // only 1 (or true) is true
            Assert.Equal(0, values["RefreshDomesticCensus"].PropertyValue);   // "A=B=C" skipped: default

            File.WriteAllLines(_fixture.IniPath, new[] { "ATRPORTTALKING=1", "AtrPortTalking=2" });
            Assert.Throws<ArgumentException>(() => new INISettingsProvider());
        }

        [Fact]
        public void RFIDManagementSettings_AreMirroredIntoTheIni()
        {
            RFIDManagement.Properties.Settings rfid = RFIDManagement.Properties.Settings.Default;
            int port = rfid.ATRPortTalking;
            bool refresh = rfid.RefreshDomesticOnUnlock;
            try
            {
                rfid.ATRPortTalking = 6001;
                rfid.RefreshDomesticOnUnlock = false;

                SettingsPropertyValueCollection values = new RFIDMgmtSettingsProvider().GetPropertyValues(null, AcabProperties);
                Assert.Equal(6001, values["ATRPortTalking"].PropertyValue);
                Assert.Equal(false, values["RefreshDomesticOnUnlock"].PropertyValue);
            }
            finally
            {
                rfid.ATRPortTalking = port;
                rfid.RefreshDomesticOnUnlock = refresh;
            }

            Assert.Equal(6001, Read("ATRPortTalking"));
            Assert.Equal(false, Read("RefreshDomesticOnUnlock"));
            Assert.Contains("// ACAB.Tests", File.ReadAllLines(_fixture.IniPath));
        }
    }
}
