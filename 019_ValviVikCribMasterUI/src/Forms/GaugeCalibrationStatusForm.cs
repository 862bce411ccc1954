/*
 * Shows a status text for one gauge in a fixed-size box titled with its serial ID; the caller sets
 * SerialID and StatusText, shows it, and OK or Enter closes it with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>Tells the calibration date a gauge has after it was issued; OK closes it.</summary>
    public class GaugeCalibrationStatusForm : XtraForm
    {
        private readonly Label statusLabel = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
        /// <summary>
        /// Kept separately because the title text is derived from it and cannot be read back as the
        /// plain ID.
        /// </summary>
        private string _serialID;

        public GaugeCalibrationStatusForm()
        {
            Text = "Gauge Calibration";
            ClientSize = new Size(380, 120);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(okButton);
            // The Fill label is added before the bottom panel, so the panel takes its strip first
            // and the label gets the rest.
            Controls.Add(statusLabel);
            Controls.Add(buttons);
            AcceptButton = okButton;
        }

        /// <summary>The gauge's serial ID, shown in the title.</summary>
        public string SerialID
        {
            get { return _serialID; }
            // For example "A12" gives the title "Gauge Calibration - A12"; setting Text afterwards
            // overwrites it.
            set { _serialID = value; Text = string.Format("Gauge Calibration - {0}", value); }
        }

        /// <summary>
        /// No copy is stored; the label's text is the value.
        /// </summary>
        public string StatusText
        {
            get { return statusLabel.Text; }
            set { statusLabel.Text = value; }
        }
    }
}
