using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The Crib/Bin records page: the crib and bin lists (CribBinListControl); the bin menus ask it
    /// for the crib in focus.
    /// </summary>
    public class CribBinsWithProperties : XtraUserControl
    {
        private readonly CribBinListControl cribBinListControl1 = new CribBinListControl { Dock = DockStyle.Fill, Name = "cribBinListControl1" };

        public CribBinsWithProperties()
        {
            Controls.Add(cribBinListControl1);
        }

        /// <summary>The crib that has the focus in the crib list, or null.</summary>
        public Crib GetCurrentCrib()
        {
            return cribBinListControl1.CribBindingSource.Current as Crib;
        }
    }
}
