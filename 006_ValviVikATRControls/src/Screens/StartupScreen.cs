using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;

namespace ValviVik.ATR.Controls.Screens
{
    /// <summary>
    /// Shown while the kiosk starts, before the first login screen: "Loading", a running bar and
    /// the start-up's progress messages.
    /// </summary>
    public class StartupScreen : XtraUserControl
    {
        private readonly LabelControl _message = new LabelControl { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 24) };

        public StartupScreen()
        {
            Name = "StartupScreen";
            _message.Text = CommonResources.Keywords.Loading;
            Controls.Add(_message);
            Controls.Add(new MarqueeProgressBarControl { Dock = DockStyle.Bottom, Height = 30 });
            var context = System.Threading.SynchronizationContext.Current;
            Action<string> progress = msg =>
            {
                if (!string.IsNullOrEmpty(msg))
                    context.Post(state => { if (!IsDisposed) _message.Text = CommonResources.Keywords.Loading + "\r\n" + state; }, msg);
            };
            ATRLiteManager.Global.ActionMessage += progress;
            Disposed += (s, e) => ATRLiteManager.Global.ActionMessage -= progress;
        }
    }
}
