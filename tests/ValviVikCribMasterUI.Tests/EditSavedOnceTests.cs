using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// An item edited on its property page, opened from the item list, is saved once when the
    /// user goes back to the list; with the items table audited field by field that is one history row.
    /// </summary>
    public class EditSavedOnceTests
    {
        [Fact]
        public void AnItemEditedFromTheListIsSavedOnce()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('E531', 'Drill')");
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            if (!ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.IsInitialized)
                ValviVik.CribMaster.BOL.ContextHelper.CustomFieldManager.Initialize(SchemaCategory.Base);
            TableAudit audit = TableAudit.Create(); // as the Table Auditing Options page adds it
            audit.TableName = "INVENTRY";
            audit.TableAuditType = 2;
            audit.Save();

            var dialogs = new System.Text.StringBuilder();
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                using (IssueReturnTests.Answer(DialogResult.Cancel, dialogs))
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["ItemObjectList"].Invoke(null, null);
                    var listPage = tabs.SelectedPage;
                    var view = (GridView)IssueReturnTests.Descendants(listPage.MdiChild).OfType<WxGrid>().First().MainView;
                    var row = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<INVENTRY>().Single(r => r.ItemNumber == "E531");
                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, row);
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single().BindingSource;
                    ((INVENTRY)page.Current).Description1 = "Drill 6mm";
                    tabs.SelectedPage = listPage;
                }
            }
            finally
            {
                TestDatabase.Execute("DELETE FROM TableAudit WHERE TableName = 'INVENTRY'");
                TableAudit.LoadAuditRules("Base");
            }
            Assert.True(dialogs.Length == 0, dialogs.ToString());
            Assert.Equal("Drill 6mm", TestDatabase.Scalar("SELECT Description1 FROM INVENTRY WHERE ItemNumber = 'E531'"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM TableAuditHistory WHERE KeyValue = 'E531'"));
        }
    }
}
