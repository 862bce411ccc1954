using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>The desktop client's pages open as tabs of its main window; a list shows its own toolbar.</summary>
    public class DesktopTabsTests
    {
        private static void Login()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO VENDOR (VendorNumber, VendorName) VALUES ('V331', 'Acme')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
        }

        /// <summary>A list and a record page open as tabs that fill the main window's client area; a tab's header selects it and closes it.</summary>
        [Fact]
        public void PagesOpenAsTabsThatFillTheWindowAndCloseFromTheirHeader()
        {
            Login();
            using (var main = new Form { IsMdiContainer = true, ClientSize = new System.Drawing.Size(900, 700) })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.Cancel))
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["SupplierObjectList"].Invoke(null, null);
                var list = tabs.SelectedPage.MdiChild;
                Dispatcher.CommandTable["PropertyPage"].Invoke(null, VENDOR.Get("V331"));
                var record = tabs.SelectedPage.MdiChild;
                Application.DoEvents();

                var client = main.Controls.OfType<MdiClient>().Single();
                Assert.Equal(client.ClientRectangle, record.Bounds);
                Assert.True(client.Height > 600, client.Bounds.ToString());
                var header = main.Controls.OfType<ToolStrip>().Single().Items;
                var listHeader = header.Cast<ToolStripItem>().Single(i => i.Text == "Supplier Records");
                listHeader.PerformClick();
                Assert.Same(list, tabs.SelectedPage.MdiChild);
                header[header.IndexOf(listHeader) + 1].PerformClick(); // its close button
                Assert.True(list.IsDisposed);
                Assert.Same(record, tabs.Pages.Cast<DevExpress.XtraTabbedMdi.XtraMdiTabPage>().Single().MdiChild);
            }
        }

        /// <summary>A list page shows the one toolbar of its list's type, which also holds the shared search and refresh buttons.</summary>
        [Fact]
        public void AListPageShowsOnlyItsOwnToolbar()
        {
            Login();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            {
                UIController.Attach(main, tabs);
                main.Show();
                Dispatcher.CommandTable["SupplierObjectList"].Invoke(null, null);
                var host = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<WxGridHost>().Single();
                var bars = IssueReturnTests.Descendants(host).OfType<ToolStrip>().Where(s => s.Tag is Bar && s.Visible).ToList();
                Assert.Equal(new[] { "Generic Options" }, bars.Select(s => ((Bar)s.Tag).BarName));
                Assert.Contains("Search Table", bars[0].Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }
    }
}
