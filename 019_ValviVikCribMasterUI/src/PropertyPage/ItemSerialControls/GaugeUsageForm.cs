/*
 * A dialog that edits a gauge's usage since its last certification. SetBindingSource loads the
 * current ItemSerial into the label, the number box and the None check box. After the dialog
 * closes, the caller reads Usage, which turns those controls back into a nullable count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.PropertyPage.ItemSerialControls
{
    /// <summary>
    /// Asks for the days a gauge has been used since its last certification. It starts from the
    /// stored value of the current serial's gauge; Usage is the value entered (null when blank).
    /// </summary>
    public class GaugeUsageForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label _serialLabel;
        private readonly NumericUpDown _usageBox;
        private readonly CheckBox _blankBox;

        public GaugeUsageForm()
        {
            Text = "Usage Since Last Certify";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            _serialLabel = new Label { AutoSize = true, Margin = new Padding(0, 0, 0, 10) };
            // Maximum is int.MaxValue, so the (int) cast in Usage cannot overflow. Minimum 0 rules
            // out negative usage.
            _usageBox = new NumericUpDown { Minimum = 0, Maximum = int.MaxValue, Width = 120 };
            _blankBox = new CheckBox { Text = "None", AutoSize = true };
            // Checking None greys out the number box, and Usage then ignores whatever value the
            // box holds.
            _blankBox.CheckedChanged += (sender, e) => _usageBox.Enabled = !_blankBox.Checked;
            // Both buttons carry a DialogResult, so either one closes the form without further
            // checks.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;

            var valueRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            valueRow.Controls.Add(new Label { Text = "Days used:", AutoSize = true, Anchor = AnchorStyles.Left });
            valueRow.Controls.Add(_usageBox);
            valueRow.Controls.Add(_blankBox);
            var buttonRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttonRow.Controls.Add(cancel);
            buttonRow.Controls.Add(ok);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(_serialLabel);
            layout.Controls.Add(valueRow);
            layout.Controls.Add(buttonRow);
            Controls.Add(layout);
        }

        /// <summary>Shows the serial of the source's current item and its gauge's usage.</summary>
        public void SetBindingSource(BindingSource source)
        {
            // A null source, or a current row that is not an ItemSerial, gives an empty label and
            // a blank usage.
            var serial = source == null ? null : source.Current as ItemSerial;
            _serialLabel.Text = serial == null ? string.Empty : serial.SerialID;
            int? usage = serial == null || serial.Gauge == null ? null : serial.Gauge.UsageSinceLastCertify;
            // A missing value checks None and puts 0 in the disabled box; a stored 14 unchecks
            // None and shows 14. The stored value must be 0 or more, because NumericUpDown.Value
            // rejects anything outside Minimum and Maximum.
            _blankBox.Checked = !usage.HasValue;
            _usageBox.Value = usage.GetValueOrDefault();
        }

        public int? Usage
        {
            // With None checked this returns null whatever the box shows; otherwise the box's
            // decimal value is cast to int.
            get { return _blankBox.Checked ? (int?)null : (int)_usageBox.Value; }
        }
    }
}
