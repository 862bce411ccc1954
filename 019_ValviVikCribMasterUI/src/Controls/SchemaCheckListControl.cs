using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data.Schema;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The database schema check list, opened by the Dispatcher as a tabbed page: checks on a
    /// background thread that every mapped table can be read and that its foreign keys match in
    /// size (012 SchemaCheckList), and lists each table with its result; the failed ones first.
    /// </summary>
    public class SchemaCheckListControl : DelayedBindingControl
    {
        private readonly ListView resultListView = new ListView();
        private readonly LabelControl statusLabelControl = new LabelControl();
        private readonly SimpleButton startButton = new SimpleButton();
        private readonly BackgroundWorker worker = new BackgroundWorker();

        public SchemaCheckListControl()
        {
            resultListView.View = View.Details;
            resultListView.FullRowSelect = true;
            resultListView.Dock = DockStyle.Fill;
            resultListView.Columns.Add("Table", 200);
            resultListView.Columns.Add("Result", 80);
            resultListView.Columns.Add("Message", 400);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            startButton.Text = "Check";
            startButton.Click += (s, e) => Start();
            statusLabelControl.Padding = new Padding(8, 6, 0, 0);
            buttons.Controls.AddRange(new Control[] { startButton, statusLabelControl });
            Controls.Add(resultListView);
            Controls.Add(buttons);
            Size = new Size(640, 420);

            worker.DoWork += (s, e) => e.Result = SchemaCheckList.GetList();
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Start();
        }

        private void Start()
        {
            if (worker.IsBusy)
                return;
            resultListView.Items.Clear();
            startButton.Enabled = false;
            statusLabelControl.Text = "Checking...";
            worker.RunWorkerAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed)
                return;
            startButton.Enabled = true;
            if (e.Error != null)
            {
                statusLabelControl.Text = "Check failed";
                ExceptionHelper.ShowFriendlyException(e.Error, "Check Database Schema");
                return;
            }
            var results = ((SchemaCheckList)e.Result).OrderBy(r => r.Success).ToList();
            foreach (SchemaCheck result in results)
            {
                var item = new ListViewItem(new[] { result.ObjectName, result.Success ? "OK" : "Failed", result.Message });
                item.Tag = result;
                if (!result.Success)
                    item.ForeColor = Color.Red;
                resultListView.Items.Add(item);
            }
            statusLabelControl.Text = string.Format("Check complete: {0} tables, {1} failed", results.Count, results.Count(r => !r.Success));
        }
    }
}
