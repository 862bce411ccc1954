using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The tab page of a saved query view: one grid that the opener fills with the query's result
    /// table.
    /// </summary>
    public class GridViewResult : DelayedBindingControl
    {
        private readonly WxGrid wxGrid1 = new WxGrid();
        private readonly WxGridView wxGridView1 = new WxGridView();

        public GridViewResult()
        {
            wxGrid1.Name = "wxGrid1";
            wxGrid1.Dock = DockStyle.Fill;
            wxGrid1.MainView = wxGridView1;
            wxGridView1.GridControl = wxGrid1;
            Controls.Add(wxGrid1);
        }
    }
}
