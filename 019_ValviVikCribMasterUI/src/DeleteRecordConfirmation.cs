using System;
using System.Windows.Forms;
using Csla.WORMapper.Util;

namespace ValviVik.CribMaster.UI
{
    /// <summary>
    /// Asks to confirm the delete of a record and lists the tables that still refer to it. Delete
    /// hands the record to OnDeleteTarget; when no handler marks it handled, the record is deleted
    /// and saved here. Delete is off while a required link still names the record (its type's
    /// CanDeleteKey). Done fires when the user has answered either way.
    /// </summary>
    public class DeleteRecordConfirmation : UserControl, Util.INotifyWhenDone
    {
        private readonly Label _messageLabel;
        private readonly ListView _referenceList;
        private readonly Button _deleteButton;
        private object _target;

        public event DoProcessingEventHandler OnDeleteTarget;
        public event EventHandler Done;

        public DeleteRecordConfirmation()
        {
            Text = "Delete Confirmation";
            _messageLabel = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(5) };
            _referenceList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            _referenceList.Columns.Add("Table", 200);
            _referenceList.Columns.Add("Column", 200);
            _referenceList.Columns.Add("Count", 80);
            _referenceList.Columns.Add("Required", 80);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancelButton = new Button { Text = "Cancel" };
            _deleteButton = new Button { Text = "Delete" };
            cancelButton.Click += (sender, e) => OnDone(DialogResult.Cancel);
            _deleteButton.Click += (sender, e) => DeleteTarget();
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(_deleteButton);

            Controls.Add(_referenceList);
            Controls.Add(_messageLabel);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The record to delete; its references are listed when it has foreign-key rules.
        /// </summary>
        public object Target
        {
            get { return _target; }
            set
            {
                _target = value;
                _messageLabel.Text = string.Format("Delete {0}?", value);
                _referenceList.Items.Clear();
                var rules = value as IForeignKeyRules;
                // a record that a required link still names cannot be deleted
                _deleteButton.Enabled = CanDelete(value);
                if (rules == null)
                    return;
                foreach (ForeignKeyReference reference in rules.GetReferenceList())
                {
                    _referenceList.Items.Add(new ListViewItem(new[] { reference.Table, reference.Column, reference.Count.ToString(), reference.IsRequired ? "Yes" : "No" }));
                }
            }
        }

        /// <summary>
        /// The record's own blocking check (CanDeleteKey of its type) on its primary key.
        /// </summary>
        private static bool CanDelete(object target)
        {
            var key = target as IPrimaryKey;
            var canDeleteKey = target == null ? null : target.GetType().GetMethod("CanDeleteKey",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy,
                null, new[] { typeof(object) }, null);
            if (key == null || canDeleteKey == null)
                return true;
            // the type's rules are registered when first asked for; the check reads them
            ReferentialIntegrityRules.AddClassReferentialIntegrityRules(target.GetType());
            return (bool)canDeleteKey.Invoke(null, new[] { key.GetPrimaryKeyValue() });
        }

        private void DeleteTarget()
        {
            var args = new DoProcessingEventArgs(_target);
            if (OnDeleteTarget != null)
                OnDeleteTarget(this, args);
            if (!args.Handled)
            {
                var business = _target as Csla.Core.BusinessBase;
                if (business != null)
                {
                    // the screens let the record go first, so none holds it in an edit (a list deletes it as it drops it)
                    Util.EditManager.NotifyObjectRemoved(business);
                    if (!business.IsDeleted)
                    {
                        business.Delete();
                        ((Csla.Core.ISavable)business).Save();
                    }
                }
            }
            OnDone(DialogResult.OK);
        }

        private void OnDone(DialogResult result)
        {
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
