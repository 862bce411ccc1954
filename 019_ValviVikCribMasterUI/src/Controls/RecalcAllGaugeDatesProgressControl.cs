/*
 * Recalculates gauge dates on a BackgroundWorker that starts when the control loads. DoWork
 * gathers every gauge key, then reloads, recalculates and saves the gauges one at a time, and
 * reports progress text to the UI. Only the ProgressChanged and RunWorkerCompleted handlers touch
 * the bar, the label and the button, never the worker thread. The button cancels while the worker
 * is busy and raises Close once it has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Recalculates the next certify date of every gauge on a background thread, showing its
    /// progress; each gauge whose date changes is saved. Stop ends the run after the current gauge.
    /// </summary>
    public class RecalcAllGaugeDatesProgressControl : DelayedBindingControl
    {
        private readonly ProgressBarControl progressBarControl = new ProgressBarControl();
        private readonly LabelControl statusLabelControl = new LabelControl();
        private readonly SimpleButton closeButton = new SimpleButton();
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        /// <summary>
        /// Written, and formatted into progress text, on the worker thread; the completion handler
        /// reads it only after DoWork has returned.
        /// </summary>
        private int _changed;

        /// <summary>Raised when the user closes the view.</summary>
        public event EventHandler Close;

        public RecalcAllGaugeDatesProgressControl()
        {
            statusLabelControl.Location = new Point(12, 12);
            statusLabelControl.Text = "Reading gauges...";
            progressBarControl.Location = new Point(12, 36);
            progressBarControl.Size = new Size(336, 20);
            closeButton.Text = "Stop";
            closeButton.Location = new Point(273, 68);
            closeButton.Click += closeButton_Click;
            Controls.AddRange(new Control[] { statusLabelControl, progressBarControl, closeButton });
            Size = new Size(360, 104);

            worker.DoWork += worker_DoWork;
            // Runs on the thread that started the worker (the UI thread here), so the controls can
            // be set; UserState carries the text built in DoWork.
            worker.ProgressChanged += (s, e) =>
            {
                progressBarControl.Position = e.ProgressPercentage;
                statusLabelControl.Text = (string)e.UserState;
            };
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, so opening the form there reads and saves no gauges.
            if (!DesignMode)
                worker.RunWorkerAsync();
        }

        /// <summary>Stops a running recalculation; gauges already saved stay saved.</summary>
        public void Stop()
        {
            if (worker.IsBusy)
                worker.CancelAsync();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // While the worker is busy the button acts as Stop, and its caption stays "Stop" until
            // the worker finishes. Only a click after that raises Close.
            if (worker.IsBusy)
            {
                Stop();
                return;
            }
            if (Close != null)
                Close(this, EventArgs.Empty);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Keys are collected first, and each gauge is fetched again by its key inside the
            // loop. A null fetch is skipped but still counts toward progress.
            var keys = new List<object>();
            foreach (Gauge g in WORMapperBusinessBase<Gauge>.GetAll())
                keys.Add(g.GetPrimaryKeyValue());

            for (int i = 0; i < keys.Count; i++)
            {
                // Checked before each gauge, so a cancel lets the current gauge finish saving.
                // Setting e.Cancel makes RunWorkerCompleted see Cancelled.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                Gauge gauge = WORMapperBusinessBase<Gauge>.Get(keys[i]);
                if (gauge != null && GaugeDateCalculatorProxy.Proxy.RecalcGaugeDates(gauge) != 0)
                {
                    gauge.Save();
                    _changed++;
                }
                // Multiplying before dividing keeps whole percentages: with 3 gauges the bar goes
                // 33, 66, 100. With no gauges nothing is reported until completion.
                worker.ReportProgress(100 * (i + 1) / keys.Count, string.Format("{0} of {1} gauges, {2} dates changed", i + 1, keys.Count, _changed));
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The control may be disposed before the worker finishes, and the controls are then
            // left alone.
            if (IsDisposed)
                return;
            closeButton.Text = "Close";
            if (e.Error != null)
            {
                statusLabelControl.Text = "Recalculation failed";
                ExceptionHelper.ShowFriendlyException(e.Error, "Recalc Gauge Dates");
            }
            else if (e.Cancelled)
            {
                statusLabelControl.Text = string.Format("Stopped: {0} dates changed", _changed);
            }
            else
            {
                statusLabelControl.Text = string.Format("Done: {0} dates changed", _changed);
            }
        }
    }
}
