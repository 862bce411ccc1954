using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Controls.PurchasingControls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A list's Properties panel and Items To Order's Order Detail open beside the list at the splitter position their designers set.</summary>
    public class DesktopPanelsTests
    {
        [Fact]
        public void PropertiesPanelsOpenAtTheDesignedSplitterPosition()
        {
            PurchasingTests.SignIn();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ContextHelper.CustomFieldManager.IsInitialized)
                ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, SiteID) VALUES (57, 'Panels', 'S57')");
            ContextHelper.CurrentCrib = 57;
            TestDatabase.Execute("INSERT INTO PendingOrder (VendorNumber, ItemNumber, CribBin, Cost, NeedQuantity, Quantity, Crib, PendingOrderType) VALUES ('V57', 'I57', '57-A', 1, 2, 2, 57, 0)");

            using (var main = new Form { IsMdiContainer = true, Width = 1200, Height = 900 })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel))
            {
                UIController.Attach(main, tabs);
                main.Show();

                // Crib Records -> Properties: the list keeps the 516 px its designer gives it, the page takes the rest
                Dispatcher.CommandTable["CribObjectList"].Invoke(null, null);
                var list = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<GridWithProperties>().Single();
                list.Host.CurrentPropertiesButton.PerformClick();
                Application.DoEvents();
                var split = IssueReturnTests.Descendants(list).OfType<SplitContainerControl>().Single();
                Assert.Equal(516, split.Panel1.Width);
                Assert.True(list.PropertyPage.Width > 500, list.PropertyPage.Bounds.ToString());

                // Items To Order -> Properties: the Order Detail opens beside the orders' 578 px
                Dispatcher.CommandTable["AuthorizePurchasing"].Invoke(null, null);
                var purchasing = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<AuthorizePurchasing>().Single();
                ((BarItem)PurchasingTests.Field(purchasing, "PropertiesItemBarButton")).PerformClick();
                Application.DoEvents();
                split = (SplitContainerControl)PurchasingTests.Field(purchasing, "mainSplitterControl");
                Assert.Equal(578, split.Panel1.Width);
                Assert.True(split.Panel2.Width > 500, split.Panel2.Bounds.ToString());
            }
        }
    }
}
