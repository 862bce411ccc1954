using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.ATR.Data;
using CommonResources;

namespace ValviVik.ATR.Controls
{
    /// <summary>
    /// The home screen of a payment kiosk: it asks for a card swipe, which the card handler
    /// reads. ConfirmEmail asks the card holder for the address the receipt goes to.
    /// </summary>
    public class ScanCardControl : XtraUserControl, IHaveState
    {
        public ScanCardControl()
        {
            Name = "ScanCardControl";
            var label = new LabelControl { Text = "Please swipe your card", Dock = DockStyle.Fill };
            label.Appearance.Font = new Font(FontFamily.GenericSansSerif, 24f);
            label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            Controls.Add(label);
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
