using System.Collections.Generic;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class BinaryImageHelperTests
    {
        /// <summary>
        /// The API server keeps a session in an image record and reads it back after a save; a
        /// record read as another type gives nothing.
        /// </summary>
        [Fact]
        public void StoredObjectReadsBackFromTheSavedRecord()
        {
            TestDatabase.EnsureCreated();
            var session = new Dictionary<string, string> { { "token", "abc" }, { "device", "D1" } };
            BinaryImage record = BinaryImage.Create();
            record.EmployeeID = "E1";
            record.ImageSourceType = (int)BinaryImage.ImageSourceTypes.ApiSession;
            BinaryImageHelper<BinaryImage>.SerializeBinary(record, session);
            record = record.Save();

            Dictionary<string, string> read;
            BinaryImageHelper<BinaryImage>.DeserializeBinary(BinaryImage.Get(record.BinaryImageNo), out read);
            Assert.Equal("abc", read["token"]);
            Assert.Equal("D1", read["device"]);

            List<int> other;
            BinaryImageHelper<BinaryImage>.DeserializeBinary(record, out other);
            Assert.Null(other);
        }
    }
}
