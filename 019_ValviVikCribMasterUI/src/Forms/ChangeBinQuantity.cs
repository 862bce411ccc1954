using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The New Bin Quantity dialog: its body (BinQuantityChangeControl) shows the bin and item and
    /// takes the new quantity, lot, reason and the other entries into the change. Yes (OK) takes the
    /// change, Yes to All takes it and asks that the following bins take the same settings
    /// (YesToAll), No drops it.
    /// </summary>
    public class ChangeBinQuantity : DevExpress.XtraEditors.XtraForm
    {
        private readonly BinQuantityChanger _changer;

        public ChangeBinQuantity(BinQuantityChanger changer)
        {
            _changer = changer;
            Text = "New Bin Quantity";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var body = DelayedBindingControl.Create<BinQuantityChangeControl>(changer);
            Size bodySize = body.Size;
            body.Dock = DockStyle.Fill;
            var yes = new Button { Text = "Yes", AutoSize = true };
            var yesToAll = new Button { Text = "Yes to All", AutoSize = true };
            var no = new Button { Text = "No", AutoSize = true, DialogResult = DialogResult.No };
            yes.Click += (sender, e) => Confirm(false);
            yesToAll.Click += (sender, e) => Confirm(true);
            AcceptButton = yes;
            CancelButton = no;

            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Dock = DockStyle.Bottom, Padding = new Padding(6) };
            buttons.Controls.Add(no);
            buttons.Controls.Add(yesToAll);
            buttons.Controls.Add(yes);
            Controls.Add(body);
            Controls.Add(buttons);
            ClientSize = new Size(bodySize.Width, bodySize.Height + buttons.PreferredSize.Height);
        }

        /// <summary>Whether the user chose Yes to All.</summary>
        public bool YesToAll { get; private set; }

        private void Confirm(bool yesToAll)
        {
            // the editor still being typed in writes its value first
            ControlHelper.ForceFocusedControlBindingUpdate();
            if (!_changer.IsValid)
            {
                WxMessageBox.Show(_changer.BrokenRulesCollection.ToString());
                return;
            }
            // the body's binding edit is taken into the change, which is then saved
            ((System.ComponentModel.IEditableObject)_changer).EndEdit();
            YesToAll = yesToAll;
            DialogResult = DialogResult.Yes;
        }
    }
}
