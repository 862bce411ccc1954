using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// The rights named from the shipped WOType and SerialStatus rows ("Work Order
    /// Type:User - Add", "Serial ID Status:Change to In Repair") are given to a group added on a fresh database's
    /// Security Access Codes page, and an employee of the group holds them and no others.
    /// </summary>
    public class RightsNamedFromShippedRowsTests
    {
        [Fact]
        public void RightsNamedFromTheShippedTypesAndStatusesAreGivenOnSecurityAccessCodesAndHeld()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E701', 'Tom')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType, Serialized) VALUES ('TL701', 'Drill', 1, 1)");
            TestDatabase.Execute("INSERT INTO STATION (CribBin, Crib, Item, BinQuantity) VALUES ('701-A1', 1, 'TL701', 1)");
            TestDatabase.Execute("INSERT INTO ItemSerial (SerialID, ItemNumber, ItemType, SerialNumber, CribBin, Status) VALUES ('TL701-1', 'TL701', 1, '1', '701-A1', 1)");
            LayoutTests.OnMain(tabs =>
            {
                LayoutTests.Open(tabs, "SecurityAccessCodes");
                var security = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<SecurityGrpPermissionsControl>().Single();
                var groups = ((WxGrid)PurchasingTests.Field(security, "groupsGridControl")).MainGridView;
                groups.FocusedRowHandle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;
                GridRowTests.ClickAndType(groups, groups.RowCount, "SecurityGrpName", "Techs 70"); // the group typed into the empty last row
                LayoutTests.Press(((TextEdit)groups.ActiveEditor).MaskBox, Keys.Enter);
                Application.DoEvents();
                groups.FocusedRowHandle = Enumerable.Range(0, groups.RowCount).Single(i => ((SecurityGrp)groups.GetRow(i)).SecurityGrpName == "Techs 70");
                var permissions = (CheckedListBox)PurchasingTests.Field(security, "permissionsListBox");
                foreach (string right in new[] { "User - Add", "Change to In Repair" })
                    permissions.SetItemChecked(Enumerable.Range(0, permissions.Items.Count).Single(i => permissions.Items[i].ToString().Trim() == right), true);
                ((SimpleButton)PurchasingTests.Field(security, "saveButton")).PerformClick();
            });
            TestDatabase.Execute("INSERT INTO EmployeeSecurity (EmployeeID, SecurityGrpId, ScopeType) SELECT 'E701', SecurityGrpId, 0 FROM SecurityGrp WHERE SecurityGrpName = 'Techs 70'");

            ValviVik.CribMaster.BOL.Managers.SerialItemManager.ItemSerialRules.Initialize(); // as the client does at start
            EMPLOYEE.CurrentUserIDProvider = () => "E701";
            try
            {
                Assert.True(WO.HasAddPermissionForType((short)WOTypes.User));
                Assert.False(WO.HasAddPermissionForType((short)WOTypes.Manufacturing));
                ItemSerial serial = ItemSerial.Get("TL701-1");
                Func<GaugeStatuses, bool> may = status => serial.HasStatusPermission(serial.AvailableStatusTransitions().First(t => t.ToStatus == status));
                Assert.True(may(GaugeStatuses.InRepair));
                Assert.False(may(GaugeStatuses.Lost));
            }
            finally { EMPLOYEE.CurrentUserIDProvider = null; }
        }
    }
}
