using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while a drawer or door is open: the passive issue session's scan message and
    /// countdown. The user is not timed out while the machines scan; the session's end takes the
    /// DrawerClosed transition.
    /// </summary>
    public class WhileOpenScreen : XtraUserControl, IHaveState
    {
        private readonly LabelControl _message = new LabelControl { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 24) };

        public WhileOpenScreen()
        {
            Name = "WhileOpenScreen";
            Controls.Add(_message);
            UIController.Global.UseTimeout = false;
            UIController.Global.PassiveIssueScanning += Global_PassiveIssueScanning;
            UIController.Global.EndPassiveIssue += Global_EndPassiveIssue;
            Disposed += (o, e) =>
            {
                UIController.Global.PassiveIssueScanning -= Global_PassiveIssueScanning;
                UIController.Global.EndPassiveIssue -= Global_EndPassiveIssue;
            };
        }

        private void Global_PassiveIssueScanning(TimeSpan countdown, string msg)
        {
            string text = countdown > TimeSpan.Zero ? string.Format("{0}\r\n{1:0}", msg, countdown.TotalSeconds) : msg;
            UIController.Global.RequestSynchronizationContext.Invoke().Post(state => _message.Text = (string)state, text);
        }

        private void Global_EndPassiveIssue(PassiveIssueManager mgr)
        {
            UIController.Global.PassiveIssueScanning -= Global_PassiveIssueScanning;
            UIController.Global.EndPassiveIssue -= Global_EndPassiveIssue;
            UIController.Global.TransitionState(MyState, UIController.Transitions.DrawerClosed);
        }

        public UIController.States MyState
        {
            get { return UIController.States.DrawerOpen; }
        }
    }
}
