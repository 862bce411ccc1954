using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CCHandling;
using DevExpress.XtraEditors;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// The home screen of a payment kiosk: it asks for a card swipe, which the card handler
    /// reads. The swiped card is tokenised into the kiosk's card user, the card holder confirms
    /// the receipt address, and the kiosk's default employee goes on to the issue screen for them.
    /// ConfirmEmail asks the card holder for the address the receipt goes to.
    /// </summary>
    public class ScanCardControl : XtraUserControl, IHaveState
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public ScanCardControl()
        {
            Name = "ScanCardControl";
            var label = new LabelControl { Text = "Please swipe your card", Dock = DockStyle.Fill };
            label.Appearance.Font = new Font(FontFamily.GenericSansSerif, 24f);
            label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            Controls.Add(label);
            CCScanHandler.Global.CardSwiped += CardSwiped;
            Disposed += (s, e) => CCScanHandler.Global.CardSwiped -= CardSwiped;
        }

        /// <summary>Raised on the card reader's thread: the card is tokenised here, then the screen moves on.</summary>
        private void CardSwiped(object sender, SwipeEventArgs e)
        {
            e.Handled = true;
            CCUser user = CCScanHandler.Global.GetToken(e.Card);
            CCScanHandler.Global.CurrentUser = user;
            if (user != null)
                _context.Post(state => CardAccepted(user), null);
        }

        private void CardAccepted(CCUser user)
        {
            if (IsDisposed)
                return;
            CCScanHandler.Global.CurrentEmail = CCScanHandler.Global.ConfirmEmail(user);
            ATRLiteManager.Global.CurrentEmployee = BOL.Properties.Settings.Default.DefaultEmployee;
            UIController.Global.TransitionState(MyState, UIController.Transitions.LoginAccepted);
        }

        public UIController.States MyState
        {
            get { return UIController.States.PreLogin; }
        }

        /// <summary>
        /// The receipt address: the one on file for the card, as confirmed or changed on the
        /// touch keyboard; the one on file when nothing is entered.
        /// </summary>
        public static string ConfirmEmail(CCUser user)
        {
            var box = new Control { Text = user == null ? string.Empty : user.CCEmailAddress };
            TouchKeyboardControl.ShowAsForm(box, "E-mail");
            return string.IsNullOrEmpty(box.Text) && user != null ? user.CCEmailAddress : box.Text;
        }
    }
}
