using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.ToolHomeControls
{
    /// <summary>
    /// Tells that the tag read during a tool-home scan is assigned to nothing.
    /// </summary>
    public static class TagNotAssignedForm
    {
        public static void ShowTagNotAssignedDialog(string epc)
        {
            XtraMessageBox.Show(UIController.Global.MainForm, string.Format("Tag {0} is not assigned to any tool.", epc), "Tool scan", MessageBoxButtons.OK);
        }
    }
}
