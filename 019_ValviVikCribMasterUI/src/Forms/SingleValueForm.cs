/*
 * A text-entry dialog. The caller sets DisplayMessage, ValueLabel, DisplayValue and, optionally,
 * MaxChars, shows the form, and reads DisplayValue back after OK. The form sizes itself to its
 * content: a top-down flow holds the message, the label-and-box row and the button row. AutoSize
 * with GrowAndShrink fits the form to whatever text is set. OK and Cancel carry their own
 * DialogResult, so no click handler is needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Asks the user for one text value: a message, a labelled box holding DisplayValue (at most
    /// MaxChars characters when MaxChars is above 0), OK and Cancel.
    /// </summary>
    public class SingleValueForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly Label _messageLabel;
        private readonly Label _valueLabel;
        private readonly TextBox _valueBox;

        public SingleValueForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(10);

            // A MaximumSize of width 400 and height 0 wraps long messages at 400 pixels while
            // letting the label grow downward without limit.
            _messageLabel = new Label { AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) };
            _valueLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
            _valueBox = new TextBox { Width = 250 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;

            var valueRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            valueRow.Controls.Add(_valueLabel);
            valueRow.Controls.Add(_valueBox);
            // Flowing right to left with Cancel added first places OK to the left of Cancel at the
            // right edge.
            var buttonRow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttonRow.Controls.Add(cancel);
            buttonRow.Controls.Add(ok);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Dock = DockStyle.Fill };
            layout.Controls.Add(_messageLabel);
            layout.Controls.Add(valueRow);
            layout.Controls.Add(buttonRow);
            Controls.Add(layout);
        }

        public string DisplayMessage
        {
            get { return _messageLabel.Text; }
            set { _messageLabel.Text = value; }
        }

        public string ValueLabel
        {
            get { return _valueLabel.Text; }
            set { _valueLabel.Text = value; }
        }

        /// <summary>The value shown at first and, after OK, the value entered.</summary>
        public string DisplayValue
        {
            get { return _valueBox.Text; }
            set { _valueBox.Text = value; }
        }

        public int MaxChars
        {
            get { return _valueBox.MaxLength; }
            // Values of 0 or less are ignored, leaving the previous limit in place. If no positive
            // value is ever set, TextBox's default MaxLength of 32767 applies.
            set { if (value > 0) _valueBox.MaxLength = value; }
        }
    }
}
