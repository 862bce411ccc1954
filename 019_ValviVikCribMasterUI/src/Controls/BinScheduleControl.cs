/*
 * Schedules cycle counts for one crib. UpdateBindingSource remembers the current Crib of the bound
 * source and shows it. Schedule passes the crib number and the re-schedule choice to BinScheduler,
 * shows how many bins were scheduled and raises Done with OK, and Close raises Done with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Schedules the bins of the bound crib for cycle counting (BinScheduler); raises Done when the
    /// user schedules or closes.
    /// </summary>
    public class BinScheduleControl : DelayedBindingControl, INotifyWhenDone
    {
        private Crib _crib;
        private readonly LabelControl cribLabelControl = new LabelControl();
        private readonly CheckEdit allBinsCheckEdit = new CheckEdit();
        private readonly SimpleButton scheduleButton = new SimpleButton();
        private readonly SimpleButton closeButton = new SimpleButton();

        public event EventHandler Done;

        public BinScheduleControl()
        {
            cribLabelControl.Location = new Point(12, 12);
            allBinsCheckEdit.Properties.Caption = "Schedule bins already on the count list again";
            allBinsCheckEdit.Location = new Point(12, 40);
            allBinsCheckEdit.Width = 330;
            scheduleButton.Text = "Schedule";
            scheduleButton.Location = new Point(186, 76);
            scheduleButton.Click += scheduleButton_Click;
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(267, 76);
            closeButton.Click += (s, e) => OnDone(DialogResult.Cancel);
            Controls.AddRange(new Control[] { cribLabelControl, allBinsCheckEdit, scheduleButton, closeButton });
            Size = new Size(360, 112);
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            // A null source, or a current row that is not a Crib, leaves the earlier crib and
            // label in place.
            Crib crib = src == null ? null : src.Current as Crib;
            if (crib != null)
            {
                _crib = crib;
                cribLabelControl.Text = string.Format("Crib {0} {1}", crib.CribMember, crib.Name);
            }
        }

        private void scheduleButton_Click(object sender, EventArgs e)
        {
            // Before any crib has been bound, Schedule does nothing and Done is not raised.
            if (_crib == null)
                return;
            // The check box decides whether bins already on the count list are scheduled again.
            // Save returns the number of bins scheduled, e.g. 14, which the message then shows as
            // "14 bins were scheduled for counting."
            int scheduled = BinScheduler.Create(_crib.CribMember, allBinsCheckEdit.Checked).Save(BinScheduler.CountBins.ScheduleSpecified);
            WxMessageBox.Show("{0} bins were scheduled for counting.", MessageBoxButtons.OK, MessageBoxIcon.Information, scheduled);
            OnDone(DialogResult.OK);
        }

        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
