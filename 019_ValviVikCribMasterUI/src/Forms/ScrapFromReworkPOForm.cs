/*
 * Edits the ScrapQuantity and TransReasonCode of the ScrapOneItem given to the constructor,
 * changing that object in place. The quantity spinner is limited to the range 1 through the item's
 * Quantity. The reason list is bound to the cached transaction reasons when the form loads.
 * Pressing Scrap writes both values to the object and closes the form with Yes; Cancel answers No
 * and leaves the object unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks how many of a PO line to scrap (at most what is open on it) and why; Yes answers
    /// with the scrap's quantity and reason set.
    /// </summary>
    public class ScrapFromReworkPOForm : XtraForm
    {
        private readonly ScrapOneItem _scrap;
        private readonly NumericUpDown quantityUpDown = new NumericUpDown { Dock = DockStyle.Fill, Minimum = 1 };
        private readonly ComboBox reasonComboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "TransReasonDescription", ValueMember = "TransReasonCode" };
        private readonly Button yesButton = new Button { Text = "Scrap", DialogResult = DialogResult.Yes };
        private readonly Button noButton = new Button { Text = "Cancel", DialogResult = DialogResult.No };

        public ScrapFromReworkPOForm(ScrapOneItem scrap)
        {
            _scrap = scrap;
            Text = string.Format("Scrap Item {0} from PO {1}", scrap.Item, scrap.VendorPONumber);
            ClientSize = new Size(380, 140);
            StartPosition = FormStartPosition.CenterParent;

            // Keeping Maximum at 1 or more stops it falling below Minimum; for example a Quantity
            // of 0 gives a range of 1 to 1.
            quantityUpDown.Maximum = Math.Max(1, scrap.Quantity);
            // Clamped into the range so the Value setter cannot throw. A ScrapQuantity of 0 shows
            // 1, and a ScrapQuantity of 12 with a Quantity of 5 shows 5.
            quantityUpDown.Value = Math.Min(quantityUpDown.Maximum, Math.Max(1, scrap.ScrapQuantity));

            TableLayoutPanel entry = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            entry.Controls.Add(new Label { Text = "Quantity to scrap:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            entry.Controls.Add(quantityUpDown, 1, 0);
            entry.Controls.Add(new Label { Text = "Reason:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            entry.Controls.Add(reasonComboBox, 1, 1);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(noButton);
            buttons.Controls.Add(yesButton);
            Controls.Add(entry);
            Controls.Add(buttons);
            AcceptButton = yesButton;
            CancelButton = noButton;
            // This handler runs before ShowDialog returns Yes, so the caller sees the updated
            // object.
            yesButton.Click += (s, e) =>
            {
                _scrap.ScrapQuantity = (int)quantityUpDown.Value;
                // SelectedValue is the TransReasonCode of the chosen reason. The as-cast yields
                // null when nothing is selected or the value is not a string.
                _scrap.TransReasonCode = reasonComboBox.SelectedValue as string;
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            reasonComboBox.DataSource = TransReason.ReasonCodeCache.GetList();
        }
    }
}
