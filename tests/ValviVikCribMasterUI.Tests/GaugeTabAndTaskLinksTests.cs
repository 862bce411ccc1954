using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.CommonControls;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// Pages opened as the client opens them (behind its licence check). A tab
    /// whose visibility rule refuses the record leaves the page's tabs (a plain item has no Gauge
    /// tab, a gauge item's shows its gauge record); a link added on a task's Links tab is saved
    /// with the task.
    /// </summary>
    public class GaugeTabAndTaskLinksTests
    {
        private static PropertyPageControl Open(DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabs, Type type, object key)
        {
            Dispatcher.CommandTable["PropertyPageByKey"].Invoke(null, new PropertyPageViewByKeyCommand.CommandArgs(type, key));
            return IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
        }

        private static bool HasTab(PropertyPageControl page, Type type)
        {
            return page.TabbedControl.TabPages.Cast<DevExpress.XtraLayout.LayoutGroup>()
                .Any(g => g.Items.OfType<DevExpress.XtraLayout.LayoutControlItem>().Any(i => type.IsInstanceOfType(i.Control)));
        }

        [Fact]
        public void AnItemShowsTheGaugeTabOnlyForAGaugeAndATaskSavesItsLinks()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1, ItemType) VALUES ('I25P', 'Drill', 1), ('I25G', 'Caliper', 3)");
            TestDatabase.Execute("INSERT INTO InventryGauge (ItemNumber, GaugeType, CertifyInterval) VALUES ('I25G', 'Caliper', 365)");
            TestDatabase.Execute("INSERT INTO Task (TaskID, TaskDescription) VALUES ('K25S', 'Regrind')");
            int taskNo = Convert.ToInt32(TestDatabase.Scalar("SELECT TaskNo FROM Task WHERE TaskID = 'K25S'"));
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            var dialogs = new System.Text.StringBuilder();
            using (var main = new Form { IsMdiContainer = true })
            using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
            using (IssueReturnTests.Answer(DialogResult.OK, dialogs))
            {
                UIController.Attach(main, tabs);
                main.Show();

                Assert.False(HasTab(Open(tabs, typeof(INVENTRY), "I25P"), typeof(ItemGaugeControl)));
                PropertyPageControl page = Open(tabs, typeof(INVENTRY), "I25G");
                Assert.True(HasTab(page, typeof(ItemGaugeControl)));
                var gauge = page.Find(typeof(ItemGaugeControl));
                page.SelectPageWithControl(gauge);
                Application.DoEvents();
                Assert.Equal("Caliper", IssueReturnTests.Descendants(gauge).OfType<BaseEdit>().Single(e => e.Name == "gaugeTypeTextEdit").EditValue);

                page = Open(tabs, typeof(Task), taskNo);
                var links = (GridWithToolbar)page.Find(typeof(LinkedFilesPage));
                page.SelectPageWithControl(links);
                Application.DoEvents();
                ((DevExpress.XtraBars.BarItem)typeof(GridWithToolbar).GetField("_addButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(links)).PerformClick();
                var link = (LinkedFiles)links.GridBindingSource.Current;
                link.Description = "Drawing";
                link.FileName = "http://127.0.0.1/drawing.pdf";
                Assert.True(page.SaveCurrentObjectWithErrorDisplay(), dialogs.ToString());
            }
            Assert.Equal("Drawing", TestDatabase.Scalar("SELECT Description FROM LinkedFiles WHERE KeyName = @p0 AND TableType = 18", taskNo.ToString()));
        }
    }
}
