using Csla.WORMapper;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class StatusSetterTests
    {
        /// <summary>
        /// The kiosk's status dialog fills a setter from the serial and clears its concurrency cache;
        /// the serial's row the setter held is forgotten.
        /// </summary>
        [Fact]
        public void ClearConcurrencyCacheForgetsTheSerialsRow()
        {
            ItemSerialRules.Initialize(); // as the client does at start
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, CribBin, Status) VALUES ('S28', 'IT28', '28-A1', 2)");
            StatusSetter setter = TransactionableObject<StatusSetter>.Create();
            setter.SerialId = "S28";
            setter.ItemSerialObject = WORMapperBusinessBase<ItemSerial>.Get("S28");
            Assert.NotNull(setter.ItemSerialObject);

            setter.ClearConcurrencyCache();

            Assert.Null(setter.ItemSerialObject);
        }
    }
}
