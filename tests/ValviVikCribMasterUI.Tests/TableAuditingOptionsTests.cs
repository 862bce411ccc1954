using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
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
    public class TableAuditingOptionsTests
    {
        /// <summary>
        /// Table Auditing Options, opened through its command as the main window does (behind the
        /// Enterprise check): the grid shows Table Name and Audit Type, the type by name; a row
        /// added with New is saved when the user moves to another row.
        /// </summary>
        [Fact]
        public void TheGridShowsTableNameAndAuditTypeAndSavesAnAddedRow()
        {
            TestDatabase.EnsureCreated();
            WxPrincipal.Login(WxIdentity.GetATRIdentity(WxIdentity.SuperUserId, "Superuser"));
            Dispatcher.Enabled = true;
            GridViewManager.IsAutoPopulate = true; // as the main window does
            try
            {
                using (var main = new Form { IsMdiContainer = true, Width = 1280, Height = 1024 })
                using (var tabs = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager { MdiParent = main })
                {
                    UIController.Attach(main, tabs);
                    main.Show();
                    Dispatcher.CommandTable["TableAuditingOptions"].Invoke(null, null);
                    Application.DoEvents();
                    var host = IssueReturnTests.Descendants(tabs.SelectedPage.MdiChild).OfType<GridWithProperties>().Single().Host;
                    var view = (GridView)host.Grid.MainView;
                    Assert.Equal(new[] { "Table Name", "Audit Type" }, view.VisibleColumns.Select(c => c.Caption).ToArray());

                    ((BarButtonItem)PurchasingTests.Field(host, "newGenericButton")).PerformClick();
                    int added = view.FocusedRowHandle;
                    view.SetFocusedRowCellValue("TableName", "INVENTRY");
                    view.SetFocusedRowCellValue("TableAuditType", 2);
                    view.FocusedRowHandle = 0;
                    Application.DoEvents();
                    Assert.Equal("FieldLevel", view.GetRowCellDisplayText(added, "TableAuditType"));
                    Assert.Equal(2L, TestDatabase.Scalar("SELECT TableAuditType FROM TableAudit WHERE TableName = 'INVENTRY'"));
                }
            }
            finally
            {
                GridViewManager.IsAutoPopulate = false;
                TestDatabase.Execute("DELETE FROM TableAudit WHERE TableName = 'INVENTRY'");
                TableAudit.LoadAuditRules("Base");
            }
        }
    }
}
