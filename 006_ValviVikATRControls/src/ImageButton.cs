/*
 * A composite touch button: a 64-pixel picture docked left, a bold 14-point title across the top,
 * and the description filling the rest. Click handlers on the control and all three children lead
 * to OnButtonClick, which raises ButtonClick with the ImageButton as sender, and only while it is
 * Enabled. IsAGoodButton changes only the text colours of the title and description.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// A large touch button: a picture on the left, a title and a description beside it. A click
    /// anywhere on it raises ButtonClick.
    /// </summary>
    public class ImageButton : XtraUserControl
    {
        private readonly PictureBox _picture = new PictureBox();
        private readonly LabelControl _title = new LabelControl();
        private readonly LabelControl _description = new LabelControl();

        public event EventHandler ButtonClick;

        public ImageButton()
        {
            _picture.Dock = DockStyle.Left;
            _picture.Width = 64;
            _picture.SizeMode = PictureBoxSizeMode.CenterImage;
            _title.Dock = DockStyle.Top;
            _title.Font = new Font(_title.Font.FontFamily, 14f, FontStyle.Bold);
            _description.Dock = DockStyle.Fill;
            // Docking runs from the last-added control back to the first. The picture therefore
            // takes the full-height left strip, the title docks to the top of what remains, and
            // the description fills the rest.
            Controls.Add(_description);
            Controls.Add(_title);
            Controls.Add(_picture);
            // Each child receives its own clicks, so each gets the handler; otherwise a tap on the
            // picture or the text would raise nothing.
            foreach (Control c in new Control[] { this, _picture, _title, _description })
                c.Click += (s, e) => OnButtonClick();
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Description
        {
            get { return _description.Text; }
            set { _description.Text = value; }
        }

        public Image Image
        {
            get { return _picture.Image; }
            set { _picture.Image = value; }
        }

        /// <summary>
        /// A "good" button is drawn in the normal colours; any other one is greyed.
        /// </summary>
        public bool IsAGoodButton
        {
            get { return _isAGoodButton; }
            set
            {
                _isAGoodButton = value;
                // Only the colours change; a greyed button still raises ButtonClick, since
                // OnButtonClick checks only Enabled.
                _title.ForeColor = _description.ForeColor = value ? SystemColors.ControlText : SystemColors.GrayText;
            }
        }
        private bool _isAGoodButton = true;

        protected virtual void OnButtonClick()
        {
            // A disabled button raises nothing, even though its children still receive the click.
            if (Enabled && ButtonClick != null)
                ButtonClick(this, EventArgs.Empty);
        }
    }
}
