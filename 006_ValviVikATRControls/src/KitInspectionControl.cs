using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ValviVik.ATR.BOL;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Inspection of a kit on issue or return: every component is listed to be ticked as
    /// present. OK returns the inspection for the caller to save; leaving the dialog cancels the kit.
    /// </summary>
    public class KitInspectionControl : XtraUserControl
    {
        private readonly KitInspection _inspection;

        public KitInspectionControl(KitInspection inspection)
        {
            _inspection = inspection;
            var grid = new GridControl { Dock = DockStyle.Fill };
            grid.MainView = new GridView(grid);
            grid.DataSource = inspection.FlattenKit();
            Controls.Add(grid);
        }

        public static KitInspection ShowAsForm(string kitItemNumber, string serialId, KitInspection.InspectionType mode)
        {
            var inspection = new KitInspection(kitItemNumber, serialId, mode);
            using (var f = new XtraForm { Text = ATRMessage.Kit_Inspection, TopMost = true, StartPosition = FormStartPosition.CenterParent, Size = new Size(700, 500) })
            {
                f.Controls.Add(new KitInspectionControl(inspection) { Dock = DockStyle.Fill });
                f.Controls.Add(new SimpleButton { Text = Keywords.OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK });
                if (f.ShowDialog(UIController.Global.MainForm) != DialogResult.OK)
                    throw new KitInspection.KitCancelException();
            }
            return inspection;
        }
    }
}
