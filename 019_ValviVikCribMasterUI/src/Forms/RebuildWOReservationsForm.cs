using System;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The rebuild work order reservations dialog, shown modally by the Dispatcher
    /// (Common.DisplayForm): Rebuild builds the reservations of the work orders again
    /// (WO.RebuildWOReservations) and reports how many work order reservations there are.
    /// </summary>
    public class RebuildWOReservationsForm : XtraForm
    {
        private readonly LabelControl resultLabelControl = new LabelControl();
        private readonly SimpleButton rebuildButton = new SimpleButton();
        private readonly SimpleButton closeButton = new SimpleButton();

        public RebuildWOReservationsForm()
        {
            Text = "Rebuild Work Order Reservations";
            var infoLabel = new LabelControl { Location = new Point(12, 12), Text = "Builds the reservations of the work orders' items again." };
            resultLabelControl.Location = new Point(12, 40);
            resultLabelControl.Text = string.Format("Work order reservations: {0}", CountWOReservations());
            rebuildButton.Text = "Rebuild";
            rebuildButton.Location = new Point(194, 72);
            rebuildButton.Click += rebuildButton_Click;
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(275, 72);
            Controls.AddRange(new Control[] { infoLabel, resultLabelControl, rebuildButton, closeButton });
            CancelButton = closeButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(365, 108);
        }

        private static int CountWOReservations()
        {
            return WORMapperBusinessBase<Reservation>.Count("ReservationWONo IS NOT NULL");
        }

        private void rebuildButton_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WO.RebuildWOReservations();
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, Text);
                return;
            }
            finally
            {
                Cursor.Current = old;
            }
            resultLabelControl.Text = string.Format("Rebuilt. Work order reservations: {0}", CountWOReservations());
        }
    }
}
