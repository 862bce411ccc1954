/*
 * Steps through the received lines added with AddTransfer, showing each line's PO, item and
 * quantity, and saves a failure for each line the user fails. _index marks the line on screen.
 * Next loads the next line into the label and edits, or closes the form with OK after the last
 * line, and the caller then reads ConfirmedFailList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.Receiving;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks, one inspected line after another, how many failed and why: Fail saves the failure
    /// (FailOneItem) and it joins ConfirmedFailList, Skip leaves the line, Cancel stops.
    /// </summary>
    public class FailInspectionForm : XtraForm
    {
        private readonly List<ReceiveOneItem> _pending = new List<ReceiveOneItem>();
        private readonly List<FailOneItem> _failed = new List<FailOneItem>();
        private readonly Label itemLabel = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) };
        /// <summary>
        /// The minimum of 1 means each saved failure covers at least one unit. Next resets the
        /// maximum for each line.
        /// </summary>
        private readonly NumericUpDown quantityEdit = new NumericUpDown { Minimum = 1, Maximum = int.MaxValue, Width = 80 };
        private readonly TextBox reasonEdit = new TextBox { Width = 160 };
        private readonly Button failButton = new Button { Text = "Fail" };
        private readonly Button skipButton = new Button { Text = "Skip" };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private int _index;

        public FailInspectionForm()
        {
            Text = "Fail Inspection";
            ClientSize = new Size(440, 150);
            FlowLayoutPanel fields = new FlowLayoutPanel { Dock = DockStyle.Fill };
            fields.Controls.Add(new Label { Text = "Failed quantity:", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
            fields.Controls.Add(quantityEdit);
            fields.Controls.Add(new Label { Text = "Reason:", AutoSize = true, Padding = new Padding(0, 5, 0, 0) });
            fields.Controls.Add(reasonEdit);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(skipButton);
            buttons.Controls.Add(failButton);
            Controls.Add(fields);
            Controls.Add(itemLabel);
            Controls.Add(buttons);
            CancelButton = cancelButton;
            failButton.Click += failButton_Click;
            skipButton.Click += (s, e) => Next();
        }

        /// <summary>The failures saved.</summary>
        public List<FailOneItem> ConfirmedFailList
        {
            get { return _failed; }
        }

        public void AddTransfer(ReceiveOneItem item)
        {
            _pending.Add(item);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _index = -1;
            Next();
        }

        private void Next()
        {
            _index++;
            if (_index >= _pending.Count)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            ReceiveOneItem item = _pending[_index];
            itemLabel.Text = string.Format("PO {0}, item {1}, {2} in inspection", item.PONumber, item.Item, item.Quantity);
            // Math.Max keeps the maximum at least at the minimum of 1, even when the line's
            // quantity is 0 or less. The maximum is set before the value so the value stays in
            // range. For example, quantity 5 starts the box at 5, which fails the whole line, and
            // quantity 0 starts it at 1.
            quantityEdit.Maximum = Math.Max(1, item.Quantity);
            quantityEdit.Value = quantityEdit.Maximum;
            // The reason is cleared so that one line's reason does not carry over to the next.
            reasonEdit.Text = string.Empty;
        }

        private void failButton_Click(object sender, EventArgs e)
        {
            FailOneItem fail = FailOneItem.Create(_pending[_index], reasonEdit.Text);
            fail.FailQuantity = (int)quantityEdit.Value;
            try
            {
                // Save returns the saved failure, and that is the one kept. A failed save shows
                // its message and stays on the same line, so the user can retry, skip or cancel.
                fail = fail.Save();
                _failed.Add(fail);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                return;
            }
            Next();
        }
    }
}
