using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.ToolHomeControls
{
    /// <summary>
    /// Shows what a tool-home scan found: the tool, where it belongs and who had it last.
    /// </summary>
    public static class ItemRecognizedForm
    {
        public static void ShowTagInfo(ToolHomeScan.ToolHomeDisplay info)
        {
            var text = new StringBuilder();
            text.AppendLine(string.Format("{0} {1}", info.ItemNumber, info.SerialId));
            text.AppendLine(info.Description1);
            text.AppendLine(string.Format("Crib {0}, bin {1}", info.HomeCrib, info.CribBin));
            text.AppendLine(string.Format("Status: {0}", info.SerialStatus));
            text.AppendLine(string.Format("Last employee: {0}", info.LastEmployee));
            XtraMessageBox.Show(UIController.Global.MainForm, text.ToString(), info.EPC, MessageBoxButtons.OK);
        }
    }
}
