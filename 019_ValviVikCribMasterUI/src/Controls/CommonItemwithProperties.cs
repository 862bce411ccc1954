using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The common item numbers list, opened by the Dispatcher as a tabbed page: the common items
    /// of the database in a grid (GridWithProperties), with the focused one's property page
    /// beside it.
    /// </summary>
    public class CommonItemwithProperties : DelayedBindingControl
    {
        private readonly WxGridHost _gridHost = new WxGridHost(typeof(CommonItem));

        public CommonItemwithProperties()
        {
            _gridHost.Grid.DataGenerator = () => ObjectListFactory.GetEditableRootList(typeof(CommonItem), null, "CINumber");
            _gridHost.Grid.EntityType = typeof(CommonItem);
            _gridHost.DataSource = new BindingSource(_gridHost.Grid.DataGenerator.Invoke(), null);
            if (((ColumnView)_gridHost.Grid.MainGridView).Columns.Count == 0)
                GridViewManager.SetColumns(_gridHost.Grid.MainGridView);
            Controls.Add(new GridWithProperties(_gridHost) { Dock = DockStyle.Fill });
        }

        public WxGrid Grid
        {
            get { return _gridHost.Grid; }
        }
    }
}
