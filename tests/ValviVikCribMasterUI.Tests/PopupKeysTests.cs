using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>An open lookup list takes the keys as the real editors' lists do.</summary>
    public class PopupKeysTests
    {
        /// <summary>On a Serial ID page, F4, Up or Down and Enter pick the Status and Reason Code rows beside the shown ones, and Apply Changes saves them.</summary>
        [Fact]
        public void SerialPage_F4ArrowEnterPicksTheNextRow_AndApplySavesIt()
        {
            TestDatabase.EnsureCreated();
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.GaugeDateCalculator.Initialize(); // as the client does at start
            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL512', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('512-A1', 1, 'TL512', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL512-1', 'TL512', 1, '1', '512-A1', 1)");
            TestDatabase.Execute("INSERT INTO StatusReasonCode VALUES ('R512', 'Bent'); INSERT INTO StatusReasonCodeExt VALUES ('R512', 8)");
            OnMain(tabs =>
            {
                var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(ItemSerial), "TL512-1"));
                var information = IssueReturnTests.Descendants(page).OfType<ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls.SerialInformation>().Single();
                var status = (LookUpEdit)Field(information, "statusLookUpEdit");
                var reason = (LookUpEdit)Field(information, "statusReasonCodeLookUpEdit");
                FromLoop(
                    () => { Click(status.MaskBox); Press(status.MaskBox, Keys.F4); Press(status.MaskBox, Keys.Up); Press(status.MaskBox, Keys.Enter); }, // Available is the list's last row
                    () => { Assert.False(status.IsPopupOpen); Assert.Equal(GaugeStatuses.Unusable, status.EditValue); Click(reason.MaskBox); Press(reason.MaskBox, Keys.F4); Press(reason.MaskBox, Keys.Down); Press(reason.MaskBox, Keys.Enter); },
                    () => { Assert.False(reason.IsPopupOpen); IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick(); });
            });
            Assert.Equal("8 R512", TestDatabase.Scalar("SELECT Status || ' ' || StatusReasonCode FROM ItemSerial WHERE SerialID = 'TL512-1'"));
        }
    }
}
