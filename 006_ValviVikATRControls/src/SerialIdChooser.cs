using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Lets the operator pick one of several serial IDs (or bins): each entry is shown by its
    /// text, and the chosen text is returned; null when the dialog is left without a choice.
    /// </summary>
    public static class SerialIdChooser
    {
        public static string ShowChooser<T>(IList<T> choices)
        {
            using (var f = new XtraForm { Text = ATRMessage.Select_Serial_ID, TopMost = true, StartPosition = FormStartPosition.CenterParent, Size = new Size(400, 500) })
            {
                var list = new ListBoxControl { Dock = DockStyle.Fill };
                list.Items.AddRange(choices.Select(c => (object)c.ToString()).ToArray());
                var ok = new SimpleButton { Text = Keywords.OK, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                list.DoubleClick += (s, e) => { f.DialogResult = DialogResult.OK; };
                f.Controls.Add(list);
                f.Controls.Add(ok);
                if (f.ShowDialog(UIController.Global.MainForm) == DialogResult.OK && list.SelectedItem != null)
                    return (string)list.SelectedItem;
            }
            return null;
        }
    }
}
