/*
 * Shows a reservation in the suite's reservation property page inside a dialog whose OK and Cancel
 * buttons close it with their DialogResult. The caller must set Reservation before showing the
 * form, because OnLoad builds and binds the page from it.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI;

namespace CribMaster.Remote
{
    /// <summary>
    /// Shows a reservation that the issue control has just created, on the suite's reservation
    /// property page: OK keeps it, Cancel asks the caller to cancel it.
    /// </summary>
    public class ReservationForm : XtraForm
    {
        private readonly SimpleButton okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        private readonly SimpleButton cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        /// <summary>
        /// Must be set before the form loads, since OnLoad binds the page to it through a
        /// BindingSource.
        /// </summary>
        public Reservation Reservation { get; set; }

        public ReservationForm()
        {
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(buttons);
            // Enter presses OK and Escape presses Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Size = new System.Drawing.Size(860, 676);
        }

        protected override void OnLoad(EventArgs e)
        {
            var page = PropertyPageHelper.CreateReservationControl();
            page.Dock = DockStyle.Fill;
            var source = new BindingSource(Reservation, string.Empty);
            ControlFactory.SetBindingSource(page, source);
            Controls.Add(page);
            // The page is docked last, so its Fill takes only the space left above the bottom
            // button panel.
            page.BringToFront();
            // The caption is the page's text for the bound reservation.
            Text = page.GetParentText(source.Current);
            base.OnLoad(e);
        }
    }
}
