/*
 * A modeless countdown dialog driven only through static members: ShowScanToolDialog creates and
 * shows one instance, SetCountdown updates its number, and CloseScanToolDialog closes it.
 * ScanFormShowing and LeaveButtonPressed tell whether the dialog is up and whether Leave was
 * pressed.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.ATR.Controls.ToolHomeControls
{
    /// <summary>
    /// The "place the tool on the reader" dialog of a tool-home scan: it shows the seconds left
    /// and a Leave button, and is shown and closed by the scan itself (non-modal).
    /// </summary>
    public class ScanToolForm : XtraForm
    {
        private static ScanToolForm _current;
        private readonly LabelControl _countdown = new LabelControl();

        private ScanToolForm()
        {
            Text = "Tool scan";
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(400, 200);
            _countdown.Dock = DockStyle.Fill;
            _countdown.Appearance.Font = new Font(FontFamily.GenericSansSerif, 24f);
            var leave = new SimpleButton { Text = "Leave", Dock = DockStyle.Bottom };
            leave.Click += (s, e) => { LeaveButtonPressed = true; Close(); };
            Controls.Add(_countdown);
            Controls.Add(leave);
            Shown += (s, e) => ScanFormShowing = true;
            FormClosed += (s, e) => ScanFormShowing = false;
        }

        public static bool ScanFormShowing { get; private set; }

        public static bool LeaveButtonPressed { get; private set; }

        public static void ShowScanToolDialog()
        {
            // The Leave flag is cleared for each new dialog, so it reflects only the current scan.
            LeaveButtonPressed = false;
            _current = new ScanToolForm();
            _current.Show(UIController.Global.MainForm);
        }

        public static void SetCountdown(int seconds)
        {
            // With no dialog created, the countdown is ignored.
            if (_current != null)
                _current._countdown.Text = seconds.ToString();
        }

        public static void CloseScanToolDialog()
        {
            // A form closed by Leave is already disposed, because closing a modeless form disposes
            // it, so it is not closed again.
            if (_current != null && !_current.IsDisposed)
                _current.Close();
            _current = null;
            ScanFormShowing = false;
        }
    }
}
