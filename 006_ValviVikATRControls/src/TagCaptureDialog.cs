using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Hardware.MachineSpecificBL;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// Asks whether the tags the readers captured are to be assigned; OK approves. The visitor
    /// that had the port before the dialog is kept in PreviousVisitor.
    /// </summary>
    public class TagCaptureDialog : XtraForm
    {
        public TagCaptureDialog()
        {
            Text = "RFID";
            Size = new Size(400, 180);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new LabelControl { Text = "Assign the captured tags?", Dock = DockStyle.Fill });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40 };
            buttons.Controls.Add(new SimpleButton { Text = Keywords.OK, DialogResult = DialogResult.OK });
            buttons.Controls.Add(new SimpleButton { Text = Keywords.Cancel, DialogResult = DialogResult.Cancel });
            Controls.Add(buttons);
        }

        public IPortAdminVisitor PreviousVisitor { get; set; }
    }
}
