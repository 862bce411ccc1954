using System.Linq;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using Xunit;

namespace ValviVikCribMasterBOL.Tests
{
    public class DownloadTests
    {
        /// <summary>
        /// A kiosk downloads its crib's central options (a crib's own row wins over the one for
        /// every crib) and the labels of the custom fields from the data dictionary.
        /// </summary>
        [Fact]
        public void KioskDownloadsCribOptionsAndFieldLabels()
        {
            TestDatabase.Execute("INSERT INTO ATRSettings (Crib, KeyName, Int, String) VALUES (NULL, 'DL.Beep', 0, NULL), (91, 'DL.Beep', 1, NULL), (NULL, 'DL.Title', NULL, 'All'), (92, 'DL.Title', NULL, 'Other')");
            OptionValueListForDownLoad options = CribOptionsForDownload.Get(91).OptionValueList;
            Assert.Equal(1, options.Single(o => o.Key == "DL.Beep").Int);
            Assert.Equal("All", options.Single(o => o.Key == "DL.Title").String);

            TestDatabase.Execute("INSERT INTO DataDictionary (BaseTable, ColumnName, ColumnLabel, ColumnSequence) VALUES ('STATION', 'UDFBINDESC', 'Bin text', 1)");
            CustomFieldManager manager = ContextHelper.CustomFieldManager;
            manager.Initialize(SchemaCategory.Crib);
            Assert.True(manager.IsInitialized);
            Assert.Equal("Bin text", CustomFieldManager.GetFieldEntry(manager.GetFieldList("STATION"), "udfbindesc").ColumnLabel);
            Assert.Null(CustomFieldManager.GetFieldEntry(manager.GetFieldList("INVENTRY"), "udfbindesc"));
        }

        /// <summary>
        /// The kiosk's receive screen lists the purchase order lines not yet received in its
        /// cribs, with the crib of their bin.
        /// </summary>
        [Fact]
        public void ReceiveListHoldsOpenLinesOfTheCribs()
        {
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('94-A1', 94, 'IT94', 0), ('95-A1', 95, 'IT94', 0)");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, CribBin, Received) VALUES (940, 'IT94', 6, '94-A1', NULL), (940, 'IT94', 2, '94-A1', '2020-01-01'), (941, 'IT94', 3, '95-A1', NULL)");
            ReceiveSelector selector = ReceiveSelector.Create();
            selector.AllCribs = true;
            ReceiveOneItemList list = ReceiveOneItemList.GetList(selector.GetReceiveFilter() + " AND ITEM IS NOT NULL AND CRIBBIN IS NOT NULL AND CRIB IN (94)");
            ReceiveOneItem line = Assert.Single(list);
            Assert.Equal(940, line.PONumber);
            Assert.Equal(6, line.Quantity);
            Assert.Equal(94, line.Crib);
        }
    }
}
