using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The keyword management screen, opened by the Dispatcher as a tabbed page: the keywords
    /// (Keyword rows, with the records linked to each) listed, edited, added and deleted as the
    /// other list pages do.
    /// </summary>
    public class KeywordManagementControl : DelayedBindingControl
    {
        protected override void PrebindControls()
        {
            var host = new WxGridHost(typeof(Keyword));
            host.Grid.DataGenerator = () => Keyword.GetEditableRootList("1=1", "ObjectType, KeywordValue");
            host.DataSource = host.Grid.DataGenerator();
            GridViewManager.SetColumns(host.Grid.MainGridView);
            Controls.Add(new GridWithProperties(host) { Dock = DockStyle.Fill });
        }
    }
}
