using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls.Screens;
using CommonResources;

namespace ValviVik.ATR.Controls.SetupWizard
{
    /// <summary>
    /// RFID discovery from set-up mode: Start reads what the readers see and checks it against
    /// the bins (verification), then files what was found (processing); the result is shown.
    /// </summary>
    public class DiscoveryModeWizard : XtraUserControl, IHaveState
    {
        private readonly DiscoveryManager _manager = new DiscoveryManager();
        private readonly LabelControl _status = new LabelControl();

        public DiscoveryModeWizard()
        {
            Text = "Discovery";
            _status.Dock = DockStyle.Fill;
            var start = new SimpleButton { Text = "Start", Dock = DockStyle.Top };
            var back = new SimpleButton { Text = Keywords.Cancel, Dock = DockStyle.Bottom };
            start.Click += (s, e) => { _status.Text = "Verifying..."; _manager.DiscoveryVerification(); };
            back.Click += (s, e) => UIController.Global.SwitchScreens(typeof(ATRSetupModeScreen));
            _manager.VerificationComplete += (s, e) => { _status.Text = "Processing..."; _manager.DiscoveryProcessing(); };
            _manager.ProcessingComplete += (s, e) => _status.Text = "Discovery complete.";
            Controls.Add(_status);
            Controls.Add(start);
            Controls.Add(back);
        }

        public UIController.States MyState
        {
            get { return UIController.States.SetupMode; }
        }
    }
}
