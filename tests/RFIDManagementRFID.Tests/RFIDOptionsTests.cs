using System;
using System.Collections.Generic;
using RFIDManagement.RFID;
using ValviVik.ATR.Hardware;
using Xunit;
using Settings = RFIDManagement.Properties.Settings;

namespace RFIDManagementRFID.Tests
{
    [Collection("RFIDManagement settings")]
    public class RFIDOptionsTests
    {
        // Options come in as text pairs (a line of a file) and land, typed, in the user
        // settings; a change not saved is discarded again.
        [Fact]
        public void TextPairsSetTypedOptionsUntilChangesAreCleared()
        {
            var options = new RFIDOptions();
            options.SetOptionByString("doortime", "6500");
            options.SetOptionByString("UseLockBarSwitch", "1");
            options.SetOptionByString("EnableSpeech", "True");
            options.SetOptionByString("atripaddress", "127.0.0.1");
            options.SetOptionByString("AR400IPAddress", "127.0.0.2");
            options.SetOptionByString("NoSuchOption", "whatever");

            Assert.Equal(6500, Settings.Default.DoorTime);
            Assert.True(new RFIDOptions().UseLockBarSwitch);
            Assert.True(Settings.Default.EnableSpeech);
            Assert.Equal("127.0.0.1", options["ATRIpAddress"]);
            // The reader address is kept under the setting name that ACAB mirrors.
            Assert.Equal("127.0.0.2", Settings.Default["IpAddress"]);

            options.ClearChangesToConfiguration();
            Assert.Equal(4000, options.DoorTime);
            Assert.False(options.UseLockBarSwitch);
            Assert.Equal("10.2.2.101", options.AR400IPAddress);
        }

        [Fact]
        public void TextThatIsNoValueOfTheOptionsTypeIsRefused()
        {
            var options = new RFIDOptions();
            try
            {
                var bad = Assert.Throws<Exception>(() => options.SetOptionByString("LightControl", "yes"));
                Assert.Contains("LightControl=yes", bad.Message);
                Assert.Throws<Exception>(() => options.SetOptionByString("DoorTime", "4.5"));
                Assert.Equal(4000, options.DoorTime);
                Assert.False(options.LightControl);
                options.SetOptionByString("LightControl", "0");
                Assert.False(options.LightControl);
            }
            finally
            {
                options.ClearChangesToConfiguration();
            }
        }

        [Fact]
        public void LoggedOptionsHideTheReaderPassword()
        {
            var lines = new List<string>();
            Action<object, string> log = (s, m) => { lock (lines) lines.Add(m); };
            MachineManager.LogEvent += log;
            try
            {
                var options = new RFIDOptions();
                Assert.Equal(10, options.Threshold);
                options.LogAllOptions();
            }
            finally
            {
                MachineManager.LogEvent -= log;
            }
            Assert.Contains("TagReaderPassword : ********", lines);
            Assert.Contains("TagReaderUserName : admin", lines);
            Assert.DoesNotContain(lines, l => l.StartsWith("TagReaderPassword : admin"));
        }
    }
}
