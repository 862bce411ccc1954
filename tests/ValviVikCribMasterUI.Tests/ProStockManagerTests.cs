using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.UI.Commands;
using Xunit;
using static ValviVikCribMasterUI.Tests.LayoutTests;

namespace ValviVikCribMasterUI.Tests
{
    /// <summary>ProStock Manager's crib lookup lists the rows of its enumerable data source.</summary>
    public class ProStockManagerTests
    {
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        private static void Send(Control target, int message, int wParam, int lParam = 0)
        {
            var m = Message.Create(target.Handle, message, (IntPtr)wParam, (IntPtr)lParam);
            if (message != 0x100 || target.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                WndProc.Invoke(target, new object[] { m });
            Application.DoEvents();
        }

        /// <summary>
        /// A type-10 crib picked from the drop-down by a click loads; another one typed (its number, Tab) loads with
        /// the toolbar enabled; with one drawer's Exclude clicked, Create Empty Bins, Create Assignments and Save Config
        /// write an empty bin for each slot of the other drawers.
        /// </summary>
        [Fact]
        public void ACribPickedFromTheListOrTypedLoads_AndItsEmptyBinsSaveOutsideTheExcludedDrawer()
        {
            TestDatabase.EnsureCreated();
            TestDatabase.Execute("INSERT OR REPLACE INTO Crib (Crib, Name, CribType) VALUES (581, 'ProStock 581', 10), (582, 'ProStock 582', 10)");
            TestDatabase.Execute("INSERT OR REPLACE INTO STATION (CribBin, Crib, Bin, Item, BinQuantity) VALUES ('581-1-1', 581, '1-1', NULL, 0)");
            Dispatcher.CommandTable["ProStockManager"].RequiresLicense = false;
            try
            {
                using (IssueReturnTests.Answer(DialogResult.Yes))
                    OnMain(tabs =>
                    {
                        var page = IssueReturnTests.Descendants(Open(tabs, "ProStockManager")).OfType<ValviVik.CribMaster.UI.Controls.ProstockManager>().Single();
                        var crib = (LookUpEdit)Field(page, "psCribNumber");
                        var view = (ColumnView)Field(page, "gridView2");
                        var createEmptyBins = (BarItem)Field(page, "b_CreateEmptyBins");

                        crib.MaskBox.Focus();
                        Send(crib.MaskBox, 0x100, (int)Keys.F4); // the drop-down, a click on crib 581's row
                        var list = (ListBox)((ToolStripControlHost)((ToolStripDropDown)Field(crib, "dropDown", typeof(PopupBaseEdit))).Items[0]).Control;
                        var row = list.GetItemRectangle(Enumerable.Range(0, list.Items.Count).Single(i => list.Items[i].ToString().StartsWith("581")));
                        Send(list, 0x201, 1, ((row.Y + 3) << 16) | (row.X + 5));
                        Send(list, 0x202, 0, ((row.Y + 3) << 16) | (row.X + 5));
                        Assert.Equal((short)581, crib.EditValue);
                        Assert.True(page.Controls.Find("psDrawerGrid", true).Single().Enabled);
                        Assert.False(createEmptyBins.Enabled); // a crib with bins is reconfigured

                        crib.MaskBox.Focus();
                        crib.MaskBox.SelectAll();
                        foreach (char c in "582") Send(crib.MaskBox, 0x102, c);
                        Send(crib.MaskBox, 0x100, (int)Keys.Tab);
                        Assert.Equal((short)582, crib.EditValue);
                        Assert.True(createEmptyBins.Enabled);
                        Assert.True(((BarItem)Field(page, "b_CreateAssignments")).Enabled);

                        var lockers = (GridColumn)Field(page, "dgLockerCount");
                        for (int drawer = 0; drawer < 3; drawer++) view.SetRowCellValue(drawer, lockers, 2);
                        view.FocusedRowHandle = 1; // drawer 2's Exclude clicked
                        var display = IssueReturnTests.Descendants(view.GridControl).OfType<DataGridView>().Single();
                        var exclude = display.GetCellDisplayRectangle(display.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Field(page, "dgDisabled")).Index, 1, false);
                        Send(display, 0x201, 1, ((exclude.Y + 5) << 16) | (exclude.X + 5));
                        Send(display, 0x202, 0, ((exclude.Y + 5) << 16) | (exclude.X + 5));

                        createEmptyBins.PerformClick();
                        ((BarItem)Field(page, "b_CreateAssignments")).PerformClick();
                        ((BarItem)Field(page, "b_SavePSConfig")).PerformClick();
                        for (int wait = 0; wait < 200 && !crib.Enabled; wait++) { System.Threading.Thread.Sleep(50); Application.DoEvents(); }
                    });
                Assert.Equal("582-1-1 582-1-2 582-3-1 582-3-2", string.Join(" ", TestDatabase.Scalar("SELECT group_concat(CribBin, ' ') FROM (SELECT CribBin FROM STATION WHERE Crib = 582 AND Item IS NULL ORDER BY CribBin)")));
            }
            finally { Dispatcher.CommandTable["ProStockManager"].RequiresLicense = true; }
        }
    }
}
