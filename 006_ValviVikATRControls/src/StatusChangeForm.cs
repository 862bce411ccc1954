/*
 * A modal editor for a StatusSetter: the constructor copies the setter's status, bin and reason
 * code into three editors in a two-column table of labels and editors. It disables any editor the
 * caller marks read-only. Nothing is written back while the form is open; only a close with
 * DialogResult.OK copies the editor values into the setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.SerialItemManager;
using ValviVik.CribMaster.Data;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Edits a serial ID's status change: the new status, the bin and the reason code, each
    /// read-only where the caller says so. OK keeps the edits in the setter.
    /// </summary>
    public class StatusChangeForm : XtraForm
    {
        public StatusChangeForm(StatusSetter setter, bool statusReadOnly, bool cribBinReadOnly, bool reasonCodeReadOnly)
        {
            Text = setter.SerialId;
            Size = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
            var status = new ComboBoxEdit { Enabled = !statusReadOnly };
            foreach (GaugeStatuses s in Enum.GetValues(typeof(GaugeStatuses)))
                if (!status.Properties.Items.Contains(s)) status.Properties.Items.Add(s);
            status.SelectedItem = setter.Status;
            var cribBin = new TextEdit { Text = setter.CribBin, Enabled = !cribBinReadOnly };
            var reason = new TextEdit { Text = setter.StatusReasonCode, Enabled = !reasonCodeReadOnly };
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.Controls.Add(new LabelControl { Text = "Status" }, 0, 0);
            table.Controls.Add(status, 1, 0);
            table.Controls.Add(new LabelControl { Text = "Bin" }, 0, 1);
            table.Controls.Add(cribBin, 1, 1);
            table.Controls.Add(new LabelControl { Text = "Reason" }, 0, 2);
            table.Controls.Add(reason, 1, 2);
            var ok = new SimpleButton { Text = Keywords.OK, DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = Keywords.Cancel, DialogResult = DialogResult.Cancel };
            table.Controls.Add(ok, 0, 3);
            table.Controls.Add(cancel, 1, 3);
            Controls.Add(table);
            FormClosing += (s, e) =>
            {
                // A close by Cancel or by the window's close box leaves the setter untouched.
                if (DialogResult != DialogResult.OK) return;
                // A selection that is not a status, such as none, keeps the setter's old status;
                // bin and reason are written even when read-only, carrying their unchanged text.
                if (status.SelectedItem is GaugeStatuses) setter.Status = (GaugeStatuses)status.SelectedItem;
                setter.CribBin = cribBin.Text;
                setter.StatusReasonCode = reason.Text;
            };
        }
    }
}
