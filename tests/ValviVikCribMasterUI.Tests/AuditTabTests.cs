using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;
using ValviVik.CribMaster.UI.PropertyPage.InventoryControls;
using Xunit;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>
    /// An item page's Audit tab lists the item's table audit rows (and no other
    /// record's). The tab is added only when ContextHelper.IsEnterprise, which the licence
    /// decides, so the item page is built here as PropertyPageHelper builds it behind that check.
    /// </summary>
    public class AuditTabTests
    {
        [Fact]
        public void AnItemsAuditTabListsItsOwnAuditRows()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I25AU', 'Tap'), ('I25AV', 'Die')");
            TestDatabase.Execute("INSERT INTO TableAuditHistory (TableName, FieldName, KeyValue, CurrentValue, PreviousValue, AuditDate, AuditUID) VALUES " +
                "('INVENTRY', 'Description1', 'I25AU', 'Tap', 'Drill', @p0, '1'), ('INVENTRY', 'Price', 'I25AU', '2', '1', @p0, '1'), " +
                "('INVENTRY', 'Description1', 'I25AV', 'Die', 'Tap', @p0, '1')", DateTime.Now);
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;

            var creators = PropertyPageHelper.PropertyPageCreators;
            var itemPage = creators[typeof(INVENTRY)];
            creators[typeof(INVENTRY)] = () =>
            {
                var ppc = itemPage();
                ppc.AddControlTabPage(new ItemAuditControl(), "Audit");
                return ppc;
            };
            Exception screenError = null;
            ThreadExceptionEventHandler onError = (s, e) => screenError = screenError ?? e.Exception;
            Application.ThreadException += onError;
            try
            {
                using (var main = new Form { IsMdiContainer = true })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["PropertyPage"].Invoke(null, INVENTRY.Get("I25AU"));
                    var page = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<PropertyPageControl>().Single();
                    var audit = page.Find(typeof(ItemAuditControl));
                    page.SelectPageWithControl(audit);
                    Application.DoEvents();

                    var view = (GridView)IssueReturnTests.Descendants(audit).OfType<WxGrid>().Single().MainView;
                    var rows = Enumerable.Range(0, view.RowCount).Select(i => view.GetRow(i)).OfType<TableAuditHistory>().ToList();
                    Assert.Equal(2, rows.Count);
                    Assert.All(rows, r => Assert.Equal("I25AU", r.KeyValue));
                    Assert.Equal(new[] { "Description1", "Price" }, rows.Select(r => r.FieldName).OrderBy(n => n));
                }
            }
            finally
            {
                creators[typeof(INVENTRY)] = itemPage;
                Application.ThreadException -= onError;
            }
            Assert.Null(screenError);
        }
    }
}
