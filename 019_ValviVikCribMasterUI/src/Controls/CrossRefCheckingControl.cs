/*
 * Finds references whose primary row is missing, across the same-schema referential integrity
 * rules of the mapped Base entity types. Check starts a BackgroundWorker that, for each rule,
 * counts the foreign rows matching the WHERE part of the rule's purge SQL and reports every rule
 * with a count above zero. The progress handler lists each such rule and keeps it in the item's
 * Tag, and completion re-enables the buttons and shows the outcome. Purge runs the purge SQL of
 * the selected rules, or of every listed one, each in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Checks every referential integrity rule of the mapped tables for references left without
    /// their primary row, on a background thread, and lists the rules that have some; Purge treats
    /// those references as deleting the primary row would (ReferentialIntegrityRule.GetPurgeSQL).
    /// </summary>
    public class CrossRefCheckingControl : DelayedBindingControl
    {
        private readonly ListView resultListView = new ListView();
        private readonly LabelControl statusLabelControl = new LabelControl();
        private readonly SimpleButton startButton = new SimpleButton();
        private readonly SimpleButton purgeButton = new SimpleButton();
        private readonly SimpleButton closeButton = new SimpleButton();
        /// <summary>
        /// Progress and completion events arrive on the thread that started the worker, so those
        /// handlers may touch the controls; DoWork must not.
        /// </summary>
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        /// <summary>Raised when the user closes the check.</summary>
        public event EventHandler Close;

        public CrossRefCheckingControl()
        {
            resultListView.View = View.Details;
            resultListView.FullRowSelect = true;
            resultListView.Dock = DockStyle.Fill;
            resultListView.Columns.Add("Table", 180);
            resultListView.Columns.Add("Column", 160);
            resultListView.Columns.Add("References", 180);
            resultListView.Columns.Add("Missing rows", 90);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            startButton.Text = "Check";
            startButton.Click += (s, e) => Start();
            purgeButton.Text = "Purge";
            purgeButton.Enabled = false;
            purgeButton.Click += purgeButton_Click;
            closeButton.Text = "Close";
            closeButton.Click += (s, e) => { if (Close != null) Close(this, EventArgs.Empty); };
            statusLabelControl.Padding = new Padding(8, 6, 0, 0);
            buttons.Controls.AddRange(new Control[] { startButton, purgeButton, closeButton, statusLabelControl });
            Controls.Add(resultListView);
            Controls.Add(buttons);
            Size = new Size(640, 420);

            worker.DoWork += worker_DoWork;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        private void Start()
        {
            // A second Check while one is running is ignored.
            if (worker.IsBusy)
                return;
            // Clears the earlier results, so a new check lists only what it finds itself.
            resultListView.Items.Clear();
            startButton.Enabled = false;
            purgeButton.Enabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Stops a running check; the rules checked so far stay listed.
        /// </summary>
        public void Stop(object reason)
        {
            // Cancellation is cooperative: DoWork stops before the next rule, and completion then
            // shows "Check stopped".
            if (worker.IsBusy)
                worker.CancelAsync();
        }

        private static List<ReferentialIntegrityRule> GetAllRules()
        {
            var rules = new List<ReferentialIntegrityRule>();
            foreach (string typeName in DatabaseHelper.GetMappedEntityTypes("Base"))
            {
                // Keeps the part after the last dot as the table name, e.g. "A.B.CRIB" gives
                // "CRIB". With no dot, LastIndexOf returns -1, so the whole name is kept.
                string tableName = typeName.Substring(typeName.LastIndexOf('.') + 1);
                rules.AddRange(ReferentialIntegrityRules.GetRules(tableName, true).Where(r => r.InSameSchema));
            }
            return rules;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<ReferentialIntegrityRule> rules = GetAllRules();
            for (int i = 0; i < rules.Count; i++)
            {
                // Checked once per rule, so a stop waits for the count query that is running.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                ReferentialIntegrityRule rule = rules[i];
                string purgeSql = rule.GetPurgeSQL();
                // Cuts the purge statement at " WHERE ", so the count uses the same conditions
                // that Purge applies.
                string orphans = purgeSql.Substring(purgeSql.IndexOf(" WHERE ", StringComparison.Ordinal));
                // Each rule is counted in the database that its foreign type maps to.
                TransactionContext context = TransactionContext.GetTransactionContext(Cfg.GetDatabaseKey(rule.ForeignType));
                int count = context.GetScalar<int>("SELECT COUNT(*) FROM " + rule.ForeignKeyTable + orphans).GetValueOrDefault();
                // The percentage uses integer division: after rule 3 of 8 it is 100*3/8 = 37. A
                // rule with no missing rows reports a null state, so it adds nothing to the list.
                worker.ReportProgress(100 * (i + 1) / rules.Count, count > 0 ? new KeyValuePair<ReferentialIntegrityRule, int>(rule, count) : (object)null);
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            statusLabelControl.Text = string.Format("{0}% checked", e.ProgressPercentage);
            // The type test skips null states and lists only rules that were found.
            if (e.UserState is KeyValuePair<ReferentialIntegrityRule, int>)
            {
                var found = (KeyValuePair<ReferentialIntegrityRule, int>)e.UserState;
                var item = new ListViewItem(new[] { found.Key.ForeignKeyTable, found.Key.FirstForeignColumnName, found.Key.PrimaryKeyTable + "." + found.Key.DisplayPrimaryColumn, found.Value.ToString() });
                item.Tag = found.Key;
                resultListView.Items.Add(item);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The control may have been disposed while the check ran, and its controls must not be
            // touched then.
            if (IsDisposed)
                return;
            startButton.Enabled = true;
            // Purge is enabled whenever something is listed, also after a stop or a failure, with
            // the rules found up to that point.
            purgeButton.Enabled = resultListView.Items.Count > 0;
            if (e.Error != null)
            {
                statusLabelControl.Text = "Check failed";
                ExceptionHelper.ShowFriendlyException(e.Error, "Cross-reference Check");
            }
            else
            {
                statusLabelControl.Text = e.Cancelled ? "Check stopped" : string.Format("Check complete: {0} rules with missing rows", resultListView.Items.Count);
            }
        }

        private void purgeButton_Click(object sender, EventArgs e)
        {
            // Uses the selected rows, or every listed row when none is selected. The rows are
            // copied into a list first so they can be removed inside the loop.
            var items = resultListView.SelectedItems.Count > 0 ? resultListView.SelectedItems.Cast<ListViewItem>().ToList() : resultListView.Items.Cast<ListViewItem>().ToList();
            if (WxMessageBox.Show("Delete or clear the references without a primary row for {0} rules?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, items.Count) != DialogResult.Yes)
                return;
            foreach (ListViewItem item in items)
            {
                var rule = (ReferentialIntegrityRule)item.Tag;
                // Each rule has its own transaction, so if one fails, the rules purged before it
                // stay purged and off the list, and the exception ends the loop.
                TransactionContext.ExecuteInTransaction(Cfg.GetDatabaseKey(rule.ForeignType), tc => tc.ExecuteCommand(rule.GetPurgeSQL()));
                // A row is removed only after its purge has returned.
                resultListView.Items.Remove(item);
            }
            purgeButton.Enabled = resultListView.Items.Count > 0;
        }
    }
}
