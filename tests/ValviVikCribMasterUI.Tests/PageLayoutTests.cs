using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// A shown item page lays its first tab's control over its tab page, below the tab
    /// headers, so the item's fields can be read (not a small strip under the headers).
    /// </summary>
    public class PageLayoutTests
    {
        [Fact]
        public void AShownItemPagesFirstTabFillsItsTabPage()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR IGNORE INTO INVENTRY (ItemNumber, Description1) VALUES ('I25L', 'Drill')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            using (var main = new Form { IsMdiContainer = true, Width = 1000, Height = 800 })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel, new System.Text.StringBuilder()))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["PropertyPage"].Invoke(null, WORMapperBusinessBase<INVENTRY>.Get("I25L"));
                tabs.SelectedPage.MdiChild.WindowState = FormWindowState.Maximized;
                Application.DoEvents();
                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                var info = page.Find(typeof(ItemInfoControl));
                Assert.True(info.Visible);
                Assert.True(info.Width > page.Width * 0.9 && info.Height > page.Height * 0.6, info.Bounds + " in " + page.Size);
            }
        }
    }
}
