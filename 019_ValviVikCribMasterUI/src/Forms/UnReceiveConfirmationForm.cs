/*
 * Asks how many units of one received PO line to unreceive, showing the line's PO, item, receipt
 * and bin. The editor starts from the item's current UnReceiveQuantity. OK writes the edited value
 * back onto the same object the caller holds, and Cancel leaves the item unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Shows the PO line whose receipt is to be taken back and how many leave its bin; OK sets
    /// that quantity on the unreceive and answers OK (the caller saves it).
    /// </summary>
    public class UnReceiveConfirmationForm : XtraForm
    {
        private readonly UnReceiveOneItem _item;
        private readonly Label lineLabel = new Label { Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
        private readonly NumericUpDown quantityEdit = new NumericUpDown { Minimum = 0, Maximum = int.MaxValue, Width = 80 };
        private readonly Button okButton = new Button { Text = "OK" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UnReceiveConfirmationForm(UnReceiveOneItem item)
        {
            _item = item;
            Text = "Unreceive Item";
            ClientSize = new Size(420, 130);
            lineLabel.Text = string.Format("PO {0}, item {1}, received {2:d} into {3}.", item.PONumber, item.Item, item.Received, item.CribBin);
            // Setting Value below the editor's Minimum of 0 would throw, so Math.Max makes a
            // negative quantity on the item show as 0.
            quantityEdit.Value = Math.Max(0, item.UnReceiveQuantity);
            FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Fill };
            fields.Controls.Add(new Label { Text = "Quantity to unreceive:", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
            fields.Controls.Add(quantityEdit);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            // The fields panel fills whatever space is left after lineLabel and buttons, which are
            // added later and so are docked first.
            Controls.Add(fields);
            Controls.Add(lineLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += okButton_Click;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Writes straight onto the caller's item, and nothing here saves it.
            _item.UnReceiveQuantity = (int)quantityEdit.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
