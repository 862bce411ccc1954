/*
 * Checks RFID discovery for crib 93, drawer D1. The first pass runs without bin creation, and the
 * second creates the bin, checks two tags and processes the results. The outcome is then read
 * straight from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.CribMaster.BOL.ATR.RFIDDiscovery;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class DiscoveryTests
    {
        /// <summary>
        /// Tools discovered in a drawer: an unknown item is refused, a new serial ID is added in
        /// the drawer's bin (made when allowed) and its tag assigned; events report each tag.
        /// </summary>
        [Fact]
        public void DiscoveredTagsBecomeSerialIDsInTheDrawerBin()
        {
            // Only IT93 exists as an item, so the tag for "IT93-NONE" is unknown.
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber) VALUES ('IT93')");
            var discovery = new RFIDDiscovery();
            int events = 0;
            // Counts every verification event across both passes.
            discovery.VerificationEvent += (sender, e) => events++;
            var tags = new[]
            {
                new RFIDDiscovery.TagInfo { EPC = "EPC9301", PartNumber = "IT93", SerialId = "S9301" },
                new RFIDDiscovery.TagInfo { EPC = "EPC9302", PartNumber = "IT93-NONE", SerialId = "S9302" }
            };
            // Bin 93-D1 does not exist yet and creation is off, so the tag is NoBin; this pass
            // raises one event.
            Assert.Equal(RFIDDiscovery.VerificationStatus.NoBin, discovery.VerifyTagList(tags.Take(1), 93, "D1", RFIDDiscovery.BinCreationOption.None).Single().Status);

            // With `CreateBin`, the drawer bin is made for IT93.
            var results = new List<RFIDDiscovery.VerificationEventArgs>(discovery.VerifyTagList(tags, 93, "D1", RFIDDiscovery.BinCreationOption.CreateBin));
            // Three events: one from the first pass plus one for each of the two tags here.
            Assert.Equal(3, events);
            Assert.Equal(RFIDDiscovery.VerificationStatus.NewSerialID, results[0].Status);
            Assert.Equal(RFIDDiscovery.VerificationStatus.UnknownItem, results[1].Status);
            // Only the NewSerialID result is applied, so the count is 1; the unknown item is
            // skipped.
            Assert.Equal(1, discovery.ProcessTagList(results));
            // The bin name joins crib and drawer: 93 and "D1" give "93-D1".
            Assert.Equal("93-D1", TestDatabase.Scalar("SELECT CribBin FROM ItemSerial WHERE SerialID = 'S9301'"));
            Assert.Equal("S9301", TestDatabase.Scalar("SELECT SerialID FROM RFID WHERE RFID = 'EPC9301' AND CribBin = '93-D1'"));
            // Exactly one STATION row: the first pass made none and the second made one.
            Assert.Equal(1L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM STATION WHERE CribBin = '93-D1' AND Item = 'IT93'")));
        }
    }
}
