using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Controls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A right the code names ("Supplier:View Supplier") is listed on a fresh
    /// database's Security Access Codes page, and an employee of the group it is given to holds it.
    /// </summary>
    public class RightNamedInCodeTests
    {
        [Fact]
        public void ARightTheCodeNamesIsGivenOnSecurityAccessCodesAndHeld()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO SecurityGrp (SecurityGrpName) VALUES ('Buyers 67')");
            TestDatabase.Execute("INSERT OR REPLACE INTO EMPLOYEE (ID, Name) VALUES ('E671', 'Ida')");
            TestDatabase.Execute("INSERT INTO EmployeeSecurity (EmployeeID, SecurityGrpId, ScopeType) SELECT 'E671', SecurityGrpId, 0 FROM SecurityGrp WHERE SecurityGrpName = 'Buyers 67'");
            LayoutTests.OnMain(tabs =>
            {
                LayoutTests.Open(tabs, "SecurityAccessCodes");
                var security = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<SecurityGrpPermissionsControl>().Single();
                var groups = ((WxGrid)PurchasingTests.Field(security, "groupsGridControl")).MainGridView;
                groups.FocusedRowHandle = Enumerable.Range(0, groups.RowCount).Single(i => ((SecurityGrp)groups.GetRow(i)).SecurityGrpName == "Buyers 67");
                var permissions = (CheckedListBox)PurchasingTests.Field(security, "permissionsListBox");
                permissions.SetItemChecked(Enumerable.Range(0, permissions.Items.Count).Single(i => permissions.Items[i].ToString().Trim() == "View Supplier"), true);
                ((SimpleButton)PurchasingTests.Field(security, "saveButton")).PerformClick();
            });

            Assert.True(SecurityManager.Global.UserHasPermission("E671", "Supplier:View Supplier"));
            Assert.False(SecurityManager.Global.UserHasPermission("E671", "Supplier:Edit Supplier"));
        }
    }
}
