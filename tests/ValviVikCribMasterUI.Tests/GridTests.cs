using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Commands;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.PropertyPage.WorkOrderControls;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>A grid column with no editor of its own edits in a default one; a PO line typed into the empty last row; automatic best fit turned on from the column menu.</summary>
    public class GridTests
    {
        /// <summary>On a work order's General tab, a task added by Add and one typed into the empty last row are saved with their TaskNo.</summary>
        [Fact]
        public void WorkOrderTasksTypedIntoTheGeneralTabsGridAreSavedWithTheirTaskNo()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO Task (TaskID, TaskDescription) VALUES ('K66A', 'Grease 66'), ('K66B', 'Belts 66')");
            TestDatabase.Execute("INSERT INTO WO (WOID, WODescription, WOStatusNo, WOTypeNo) VALUES ('WO66T', 'Pump 66', 0, 0)");
            object wo = TestDatabase.Scalar("SELECT WONo FROM WO WHERE WOID = 'WO66T'");
            var tasks = TestDatabase.Scalar("SELECT GROUP_CONCAT(TaskNo) FROM (SELECT TaskNo FROM Task WHERE TaskID IN ('K66A', 'K66B') ORDER BY TaskID)").ToString().Split(',');
            using (new PurchasingTests.DialogCloser())
                OnMain(tabs =>
                {
                    var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(WO), Convert.ToInt32(wo)));
                    var general = IssueReturnTests.Descendants(page).OfType<WorkOrderGeneral>().Single();
                    var view = (ColumnView)Field(general, "wxGridView1");
                    ((DevExpress.XtraBars.BarItem)Field(general, "barItemAdd")).PerformClick(); // Add: a new task
                    GridRowTests.ClickAndType(view, 0, "TaskNo", tasks[0]);
                    GridRowTests.ClickAndType(view, 1, "TaskNo", string.Empty); // the empty last row: this click leaves the edited row,
                    GridRowTests.ClickAndType(view, 1, "TaskNo", tasks[1]); // this one opens its editor
                    GridRowTests.ClickAndType(view, 0, "WOTaskSequence", string.Empty); // leaves it
                    IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                    Application.DoEvents();
                });
            Assert.Equal(string.Join(",", tasks), TestDatabase.Scalar("SELECT GROUP_CONCAT(TaskNo) FROM (SELECT TaskNo FROM WOTask WHERE WONo = @p0 ORDER BY WOTaskNo)", wo));
        }

        /// <summary>A PO line typed into the empty last row of the PO page's lines is saved with the PO's supplier and the item's cost from that supplier, as one made by Add.</summary>
        [Fact]
        public void APOLineTypedIntoTheEmptyLastRowIsSavedWithThePOsSupplierAndTheItemsCost()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT INTO VENDOR (VendorNumber, VendorName) VALUES ('V66P', 'Supplier 66')");
            TestDatabase.Execute("INSERT INTO INVENTRY (ItemNumber, Description1) VALUES ('I66P', 'Drill 66'), ('I66Q', 'Tap 66')");
            TestDatabase.Execute("INSERT INTO AltVendor (ItemNumber, VendorNumber, Cost) VALUES ('I66Q', 'V66P', 3.5)"); // I66Q has no primary supplier
            TestDatabase.Execute("INSERT INTO PO (Vendor, POStatusNo, Type) VALUES ('V66P', 0, 2)");
            object po = TestDatabase.Scalar("SELECT MAX(PONumber) FROM PO");
            TestDatabase.Execute("INSERT INTO PODETAIL (PONumber, Item, Quantity, VendorNumber) VALUES (@p0, 'I66P', 1, 'V66P')", po);
            using (new PurchasingTests.DialogCloser())
                OnMain(tabs =>
                {
                    var page = Open(tabs, "PropertyPageByKey", new PropertyPageViewByKeyCommand.CommandArgs(typeof(PO), Convert.ToInt32(po)));
                    var control = IssueReturnTests.Descendants(page).OfType<PurchaseOrderControl>().Single();
                    var view = (ColumnView)typeof(PurchaseOrderControl).GetProperty("PODetailView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
                    GridRowTests.ClickAndType(view, 1, "Item", "I66Q"); // the empty last row
                    GridRowTests.ClickAndType(view, 0, "Quantity", string.Empty); // leaves it
                    IssueReturnTests.Descendants(page).OfType<Button>().Single(b => b.Text == "Apply Changes" && b.Visible).PerformClick();
                    Application.DoEvents();
                });
            Assert.Equal("V66P|3.5", TestDatabase.Scalar("SELECT VendorNumber || '|' || Cost FROM PODETAIL WHERE PONumber = @p0 AND Item = 'I66Q'", po));
        }

        /// <summary>A view whose best fit reports each column's new width, as DevExpress's does.</summary>
        class WidthReportingView : WxGridView
        {
            public WidthReportingView(WxGrid grid) : base(grid) { }
            public override void BestFitColumns() { base.BestFitColumns(); foreach (GridColumn c in Columns) OnColumnWidthChanged(c); }
        }

        /// <summary>Turning automatic best fit on from the column menu keeps it on, though its best fit changes the widths.</summary>
        [Fact]
        public void AutomaticBestFitTurnedOnFromTheColumnMenuStaysOn()
        {
            using (var grid = new WxGrid())
            {
                var view = new WidthReportingView(grid) { AutoBestFitColumns = false };
                grid.MainView = view;
                grid.DataSource = new List<CustomFilterFormTests.Row> { new CustomFilterFormTests.Row { Name = "red bolt" } };
                typeof(WxGridView).GetMethod("autoBestFit_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                Assert.True(view.AutoBestFitColumns);
            }
        }

        /// <summary>A detail view made when a master row expands gets the grid's view defaults itself.</summary>
        [Fact]
        public void ADetailViewMadeForAnExpandedMasterRowGetsTheViewDefaults()
        {
            using (var grid = new WxGrid())
            {
                var master = new WxGridView(grid) { Name = "master" };
                var detail = new WxGridView(grid) { Name = string.Empty };
                typeof(WxGridView).GetMethod("ApplyLevelDefaults", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(master, new object[] { detail, null, new DevExpress.Data.Details.DetailInfo(0, "Lines") { DetailOwner = master }, "Lines" });
                Assert.Equal("gridView1", detail.Name);
            }
        }
    }
}
