using System.Collections.Generic;
using ValviVik.CribMaster.BOL.ATR;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    /// <summary>
    /// The VRFIDSTATUS view that the portal's tag lookup, the kiosk's tool scan and the RFID Tag
    /// Status list read: a serial's tag with its serial's bin, crib, status, descriptions and last employee.
    /// </summary>
    public class VRFIDStatusTests
    {
        [Fact]
        public void ATagIsLookedUpWithItsSerialBinAndLastEmployee()
        {
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('VRS-GAUGE', 'Caliper')");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item) VALUES ('VRS-7-1', 7, 'VRS-GAUGE')");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status, HomeCrib) VALUES ('VRS-S1', 'VRS-GAUGE', 'VRS-7-1', 2, 7)");
            TestDatabase.Execute("INSERT INTO EMPLOYEE (ID, Name) VALUES ('VRS-E1', 'Ann Able')");
            TestDatabase.Execute("INSERT INTO RFID (RFID, SerialID, LastEmployee, Status) VALUES ('VRS-TAG-1', 'VRS-S1', 'VRS-E1', 2)");

            var found = VRFIDStatusManager.GetVRFIDStatusList.Execute(new VRFIDStatusManager.GetVRFIDStatusListArgs(
                new List<string> { "VRS-TAG-1", "VRS-NO-SUCH-TAG" }, "VRS-E1", 7, 7, true, false, true, null));

            var tag = Assert.Single(found);
            Assert.Equal("VRS-GAUGE", tag.ITEMNUMBER);
            Assert.Equal("Caliper", tag.DESCRIPTION1);
            Assert.Equal("VRS-7-1", tag.SERIALIDCRIBBIN);
            Assert.Equal((short)7, tag.CRIB);
            Assert.Equal(2, tag.SERIALSTATUS);
            Assert.Equal("Ann Able", tag.LASTEMPLOYEENAME);
        }
    }
}
