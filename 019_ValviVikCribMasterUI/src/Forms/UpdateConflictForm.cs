using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Tells the user that a record could not be saved because someone changed or removed it
    /// meanwhile. OK closes, Details answers Retry (the caller then shows the full exception) and
    /// Cancel, offered only when EnableCancel is set, answers Cancel.
    /// </summary>
    public class UpdateConflictForm : XtraForm
    {
        private readonly Button _cancelButton;

        public UpdateConflictForm(Csla.DataPortalException e)
        {
            Text = "Save Conflict";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(420, 150);

            Label message = new Label
            {
                Text = ValviVik.CribMaster.Util.ExceptionHelper.GetInnermostMessage(e),
                Location = new Point(12, 12),
                Size = new Size(396, 90)
            };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 112) };
            Button details = new Button { Text = "Details", DialogResult = DialogResult.Retry, Location = new Point(240, 112) };
            _cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(324, 112), Visible = false };

            Controls.AddRange(new Control[] { message, ok, details, _cancelButton });
            AcceptButton = ok;
        }

        public bool EnableCancel
        {
            get { return _cancelButton.Visible; }
            set
            {
                _cancelButton.Visible = value;
                CancelButton = value ? _cancelButton : null;
            }
        }
    }
}
