using System.Data;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.StartPageItems
{
    /// <summary>
    /// A start page panel: a captioned grid of one figure of a crib, read again when the start
    /// page's crib changes. It starts on the current crib.
    /// </summary>
    public abstract class StartPagePanel : DelayedBindingControl, IRefreshCribData
    {
        private readonly GridControl grid = new GridControl { Dock = DockStyle.Fill };

        protected StartPagePanel(string caption)
        {
            grid.MainView = new GridView(grid) { OptionsBehavior = { Editable = false } };
            var group = new GroupControl { Text = caption, Dock = DockStyle.Fill };
            group.Controls.Add(grid);
            Controls.Add(group);
        }

        /// <summary>The rows the grid shows.</summary>
        public DataTable Rows { get { return grid.DataSource as DataTable; } }

        /// <summary>The panel's query; {0} is the crib, {1} the time the figure counts from.</summary>
        protected abstract string Sql { get; }

        /// <summary>How far back the figure counts, in days.</summary>
        protected virtual int Days { get { return 0; } }

        protected override void PrebindControls()
        {
            RefreshCribData(ContextHelper.CurrentCrib);
        }

        public void RefreshCribData(int crib)
        {
            grid.DataSource = SQLCommandDataTableParams.Execute(Sql, "Base", crib, DateTimeHelper.Now.AddDays(-Days));
        }
    }
}
