// The updater's progress window (its file is not in the repository): a small form that shows what the
// updater is doing and, once told to, closes itself after the given number of seconds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVik.CribMaster.Updater
{
    public class ProgressUpdateForm : Form
    {
        private readonly Label _textLabel;
        private readonly Timer _closeTimer;

        public ProgressUpdateForm()
        {
            Text = "Software Updates";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(400, 80);
            MaximizeBox = false;
            MinimizeBox = false;

            _textLabel = new Label();
            _textLabel.Dock = DockStyle.Fill;
            _textLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(_textLabel);

            _closeTimer = new Timer();
            _closeTimer.Tick += delegate
            {
                _closeTimer.Stop();
                Close();
            };
        }

        public string DisplayText
        {
            get { return _textLabel.Text; }
            set { _textLabel.Text = value; }
        }

        /// <summary>
        /// Shows the closing message and closes the window after the given seconds.
        /// </summary>
        public void PrepareToClose(int seconds, string message)
        {
            DisplayText = message;
            _closeTimer.Interval = Math.Max(1, seconds) * 1000;
            _closeTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
