using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.ToolHomeControls
{
    /// <summary>
    /// Tells that no tag was read during a tool-home scan and offers to scan again.
    /// </summary>
    public static class ItemNotRecognizedForm
    {
        public static bool ScanAgain { get; private set; }

        public static void ShowItemNotRecognizedDialog()
        {
            ScanAgain = XtraMessageBox.Show(UIController.Global.MainForm, "The tool was not recognized. Scan again?", "Tool scan", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
    }
}
