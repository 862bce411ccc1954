using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Schema;
using ValviVik.CribMaster.UI.Forms;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The database schema upgrade screen, opened by the Dispatcher as a tabbed page: the Base
    /// database's revision against the program's, the schema changes still to apply, and Upgrade,
    /// which lets the schema change manager apply them through the client's upgrade handler
    /// (Forms/DatabaseUpgrade asks the user first).
    /// </summary>
    public class DatabaseUpgradeControl : DelayedBindingControl
    {
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
        private readonly ListView _pendingListView = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
        private readonly LabelControl _statusLabel = new LabelControl { Padding = new Padding(8, 6, 0, 0), AutoSizeMode = LabelAutoSizeMode.Default };
        private readonly SimpleButton _upgradeButton = new SimpleButton { Text = "Upgrade" };
        private readonly SimpleButton _refreshButton = new SimpleButton { Text = "Refresh" };
        private readonly Dictionary<string, LabelControl> _values = new Dictionary<string, LabelControl>();

        public DatabaseUpgradeControl()
        {
            _pendingListView.Columns.Add("Revision", 80);
            _pendingListView.Columns.Add("Change", 520);
            foreach (string name in new[] { "Database revision", "Program revision", "Compatibility revision", "Pending changes" })
            {
                _table.Controls.Add(new LabelControl { Text = name, AutoSize = true });
                var value = new LabelControl { AutoSize = true, Name = name };
                _values[name] = value;
                _table.Controls.Add(value);
            }
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            _upgradeButton.Click += (s, e) => Upgrade();
            _refreshButton.Click += (s, e) => ShowState();
            buttons.Controls.AddRange(new Control[] { _upgradeButton, _refreshButton, _statusLabel });
            Controls.Add(_pendingListView);
            Controls.Add(_table);
            Controls.Add(buttons);
            Size = new Size(640, 420);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowState();
        }

        private void ShowState()
        {
            var manager = new SchemaChangeMgr(SchemaCategory.Base);
            IList<SchemaChange> pending = null;
            try
            {
                pending = manager.PendingChanges;
            }
            catch (SchemaChangeMgr.SchemaChangeException x)
            {
                _statusLabel.Text = x.Message;
            }
            _values["Database revision"].Text = manager.UpdateRevision.ToString();
            _values["Program revision"].Text = manager.NewUpdateRevision.ToString();
            _values["Compatibility revision"].Text = manager.CompatibilityRevision.ToString();
            _values["Pending changes"].Text = pending == null ? "0" : pending.Count.ToString();

            _pendingListView.Items.Clear();
            if (pending != null)
            {
                foreach (SchemaChange change in pending)
                    _pendingListView.Items.Add(new ListViewItem(new[] { change.Revision.ToString(), change.Description }));
            }
            _upgradeButton.Enabled = pending != null;
        }

        private void Upgrade()
        {
            var manager = new SchemaChangeMgr(SchemaCategory.Base);
            if (SchemaChangeMgr.SchemaUpgradeInterface == null)
                SchemaChangeMgr.SchemaUpgradeInterface = DatabaseUpgrade.SchemaUpgradeEngine;
            try
            {
                manager.CheckDatabase();
                _statusLabel.Text = string.Format("Database upgraded to revision {0}", manager.UpdateRevision);
            }
            catch (Exception x)
            {
                _statusLabel.Text = "Upgrade not completed";
                ExceptionHelper.ShowFriendlyException(x, "Database Schema Upgrade");
            }
            ShowState();
        }
    }
}
