using System.Linq;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    public class LicenseStatusTests
    {
        /// <summary>The licence page, which needs no licence, shows the state the licence manager holds: here no key.</summary>
        [Fact]
        public void LicenseStatusPageShowsThatThereIsNoKey()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();

                Dispatcher.CommandTable["LicenseStatus"].Invoke(null, null);

                var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<LicenseStatusControl>().Single();
                var shown = IssueReturnTests.Descendants(page).Where(c => !string.IsNullOrEmpty(c.Name)).ToDictionary(c => c.Name, c => c.Text);
                Assert.Equal("No key", shown["License key"]);
                Assert.Equal("Not licensed", shown["Status"]);
                Assert.Equal("0", shown["Cribmaster seats"]);
            }
        }
    }
}
