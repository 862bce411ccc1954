using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.WORMapper;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The security access codes page, opened by the Dispatcher inside an option page: the
    /// security groups on the left, the permissions (FunctionNames) on the right, checked where
    /// the focused group holds them (SecurityGrpAccess rows); Save writes the checks of the group.
    /// </summary>
    public class SecurityGrpPermissionsControl : DelayedBindingControl
    {
        /// <summary>One permission row in the check list.</summary>
        private class PermissionItem
        {
            public readonly FunctionNames.BindableObject Node;

            public PermissionItem(FunctionNames.BindableObject node)
            {
                Node = node;
            }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Node.FunctionName) ? Node.FunctionGrpName : "      " + Node.FunctionName;
            }
        }

        private readonly WxGrid groupsGridControl = new WxGrid { Dock = DockStyle.Left, Width = 300 };
        private readonly CheckedListBox permissionsListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private readonly SimpleButton saveButton = new SimpleButton { Text = "Save" };
        private readonly LabelControl statusLabelControl = new LabelControl { Padding = new Padding(8, 6, 0, 0) };
        private BindingSource groupBindingSource;

        public SecurityGrpPermissionsControl()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            saveButton.Click += (s, e) => SavePermissions();
            buttons.Controls.AddRange(new Control[] { saveButton, statusLabelControl });
            Controls.Add(permissionsListBox);
            Controls.Add(groupsGridControl);
            Controls.Add(buttons);
            Size = new Size(640, 480);
        }

        protected override void PrebindControls()
        {
            foreach (FunctionNames.BindableObject node in FunctionNames.GetBindableList())
                permissionsListBox.Items.Add(new PermissionItem(node));

            groupBindingSource = new BindingSource { DataSource = GetAllGroups() };
            groupsGridControl.BindingSource = groupBindingSource;
            groupsGridControl.EntityType = typeof(SecurityGrp);
            groupsGridControl.DataGenerator = GetAllGroups;
            groupsGridControl.MainGridView.ReloadDataSource();
            groupsGridControl.MainGridView.EnableGridEditing(true, typeof(SecurityGrp));
            EditManager.Register(groupsGridControl);
            // Mono's binding source raises only PositionChanged for a first group added to an empty list: the tracker is made again to take it
            EditManager.GetTracker(groupsGridControl).BindingSource.PositionChanged += (s, e) =>
            {
                if (EditManager.GetTracker(groupsGridControl).Current == null)
                    EditManager.Register(groupsGridControl);
            };
            groupsGridControl.MainGridView.FocusedRowChanged += (s, e) => ShowPermissions(groupsGridControl.MainGridView.GetFocusedRow() as SecurityGrp);
            ShowPermissions(groupsGridControl.MainGridView.GetFocusedRow() as SecurityGrp);
        }

        private WORMapperEditableRootList<SecurityGrp> GetAllGroups()
        {
            return SecurityGrp.GetEditableRootList("1=1", "SecurityGrpName");
        }

        /// <summary>The permissions the group holds, by function ID.</summary>
        private static HashSet<int> GetGrantedFunctions(SecurityGrp group)
        {
            return new HashSet<int>(SecurityGrpAccess.GetList("SecurityGrpId = {0}", "FunctionID", group.SecurityGrpId)
                .Where(a => a.FunctionID.HasValue).Select(a => a.FunctionID.Value));
        }

        private void ShowPermissions(SecurityGrp group)
        {
            HashSet<int> granted = group == null ? new HashSet<int>() : GetGrantedFunctions(group);
            for (int i = 0; i < permissionsListBox.Items.Count; i++)
                permissionsListBox.SetItemChecked(i, granted.Contains(((PermissionItem)permissionsListBox.Items[i]).Node.FunctionId));
            permissionsListBox.Enabled = saveButton.Enabled = group != null;
            statusLabelControl.Text = group == null ? string.Empty : group.SecurityGrpName;
        }

        /// <summary>
        /// Adds the SecurityGrpAccess rows of the newly checked permissions and deletes those of
        /// the unchecked ones, in one transaction.
        /// </summary>
        private void SavePermissions()
        {
            var checkedIds = new HashSet<int>(permissionsListBox.CheckedItems.Cast<PermissionItem>().Select(p => p.Node.FunctionId));
            // a group typed into the grid is saved first, so its access rows take its new id
            if (!EditManager.GetTracker(groupsGridControl).ApplyEdit())
                return;
            SecurityGrp group = groupsGridControl.MainGridView.GetFocusedRow() as SecurityGrp;
            if (group == null || group.IsNew)
                return;
            HashSet<int> granted = GetGrantedFunctions(group);
            List<int> added = checkedIds.Where(id => !granted.Contains(id)).ToList();
            List<int> removed = granted.Where(id => !checkedIds.Contains(id)).ToList();
            TransactionContext.ExecuteInTransaction("Base", tc =>
            {
                foreach (int id in added)
                    tc.ExecuteCommand("INSERT INTO SecurityGrpAccess (SecurityGrpId, FunctionID) VALUES ({0}, {1})", group.SecurityGrpId, id);
                foreach (int id in removed)
                    tc.ExecuteCommand("DELETE FROM SecurityGrpAccess WHERE SecurityGrpId = {0} AND FunctionID = {1}", group.SecurityGrpId, id);
            });
            statusLabelControl.Text = string.Format("{0}: {1} permissions added, {2} removed", group.SecurityGrpName, added.Count, removed.Count);
        }
    }
}
