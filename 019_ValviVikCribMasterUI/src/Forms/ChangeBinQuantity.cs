/*
 * Edits a bin quantity change in a modal dialog. The constructor copies the changer's current
 * values into the boxes, and Yes or Yes to All write the boxes back into the changer and check its
 * rules. Only when the rules pass does the form answer Yes, which closes it. The changer is not
 * saved here, so the caller works with the values left in it. No answers No through the form's
 * cancel button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The New Bin Quantity dialog: shows the bin and item and takes the new quantity, lot,
    /// reason and comment into the change. Yes (OK) takes the change, Yes to All takes it and
    /// asks that the following bins take the same settings (YesToAll), No drops it.
    /// </summary>
    public class ChangeBinQuantity : DevExpress.XtraEditors.XtraForm
    {
        private readonly BinQuantityChanger _changer;
        private readonly NumericUpDown _quantityBox;
        private readonly TextBox _lotBox;
        private readonly TextBox _reasonBox;
        private readonly TextBox _commentBox;

        public ChangeBinQuantity(BinQuantityChanger changer)
        {
            _changer = changer;
            Text = "New Bin Quantity";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            // The range is the full int range, so the cast back to int in Confirm cannot overflow.
            _quantityBox = new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue, Width = 120, Value = changer.NewBinQuantity };
            _lotBox = new TextBox { Width = 200, Text = changer.LotNumber };
            _reasonBox = new TextBox { Width = 200, Text = changer.ReasonCode };
            _commentBox = new TextBox { Width = 200, Text = changer.Comment };
            var yes = new Button { Text = "Yes", AutoSize = true };
            var yesToAll = new Button { Text = "Yes to All", AutoSize = true };
            var no = new Button { Text = "No", AutoSize = true, DialogResult = DialogResult.No };
            yes.Click += (sender, e) => Confirm(false);
            yesToAll.Click += (sender, e) => Confirm(true);
            AcceptButton = yes;
            CancelButton = no;

            // With two columns, the labels and their values fill the table row by row, each label
            // on the left.
            var table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
            table.Controls.Add(new Label { Text = "Bin:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(new Label { Text = changer.CribBin, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(new Label { Text = "Item:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(new Label { Text = changer.ItemNumber, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(new Label { Text = "New quantity:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_quantityBox);
            table.Controls.Add(new Label { Text = "Lot number:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_lotBox);
            table.Controls.Add(new Label { Text = "Reason:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_reasonBox);
            table.Controls.Add(new Label { Text = "Comment:", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(_commentBox);

            // Right-to-left flow puts No at the far right and Yes at the far left.
            var buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false, Dock = DockStyle.Fill };
            buttons.Controls.Add(no);
            buttons.Controls.Add(yesToAll);
            buttons.Controls.Add(yes);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(table);
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }

        /// <summary>Whether the user chose Yes to All.</summary>
        public bool YesToAll { get; private set; }

        private void Confirm(bool yesToAll)
        {
            _changer.NewBinQuantity = (int)_quantityBox.Value;
            // The lot is written only when it differs from the current lot, with a null lot
            // counting as empty. A null lot left blank stays null rather than becoming an empty
            // string, and an untouched lot is not set again. For example, lot L1 retyped as L1 is
            // skipped, but if it is blanked it becomes an empty string.
            if (!string.Equals(_lotBox.Text, _changer.LotNumber ?? string.Empty))
                _changer.LotNumber = _lotBox.Text;
            // A blank reason or comment goes into the changer as null.
            _changer.ReasonCode = string.IsNullOrEmpty(_reasonBox.Text) ? null : _reasonBox.Text;
            _changer.Comment = string.IsNullOrEmpty(_commentBox.Text) ? null : _commentBox.Text;
            // When the rules fail, the broken rules are listed and the form stays open. The values
            // already written stay in the changer.
            if (!_changer.IsValid)
            {
                WxMessageBox.Show(_changer.BrokenRulesCollection.ToString());
                return;
            }
            YesToAll = yesToAll;
            // Both buttons answer Yes, and YesToAll tells them apart. Setting DialogResult closes
            // the modal form.
            DialogResult = DialogResult.Yes;
        }
    }
}
