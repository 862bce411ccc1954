using System.Windows.Forms;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The paged list tester, opened by the Dispatcher as a tabbed page: the items (INVENTRY) in a
    /// grid bound in server mode to a PagedEditableRootListBase, which reads the rows page by page
    /// as the grid asks for them.
    /// </summary>
    public class TestPagedListControl : DelayedBindingControl
    {
        private readonly WxGrid pagedGridControl = new WxGrid { Dock = DockStyle.Fill };

        public TestPagedListControl()
        {
            Controls.Add(pagedGridControl);
        }

        protected override void PrebindControls()
        {
            pagedGridControl.EntityType = typeof(INVENTRY);
            pagedGridControl.BindingSource = new BindingSource();
            pagedGridControl.DataGenerator = () => PagedEditableRootListBase<INVENTRY>.Get(string.Empty, "ItemNumber");
            pagedGridControl.MainGridView.ReloadDataSource();
            if (pagedGridControl.MainGridView.Columns.Count == 0)
                GridViewManager.SetColumns(pagedGridControl.MainGridView);
        }
    }
}
