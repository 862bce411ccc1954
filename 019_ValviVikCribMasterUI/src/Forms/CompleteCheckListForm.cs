/*
 * Shows an item's check list entries for one process in a check grid. OK stays enabled only while
 * every shown entry is ticked. ItemObject and CheckListProcess must be set before the form loads,
 * since OnLoad reads them once to pick and sort the entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// The check list of an item for one step (CheckListProcess): the user ticks every entry, and
    /// OK, enabled only when all are ticked, answers OK.
    /// </summary>
    public class CompleteCheckListForm : XtraForm
    {
        private CheckGridControl checkGridControl1;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private List<CheckList> _checkList = new List<CheckList>();

        public CompleteCheckListForm()
        {
            checkGridControl1 = new CheckGridControl { Name = "checkGridControl1", Dock = DockStyle.Fill };
            okButton = new SimpleButton { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
            cancelButton = new SimpleButton { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            Text = "Check List";
            ClientSize = new Size(520, 360);
            Controls.Add(checkGridControl1);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;

            // Every tick or untick rechecks the OK button.
            checkGridControl1.SelectionChanged += (s, e) => UpdateOkButton();
        }

        public INVENTRY ItemObject { get; set; }

        public int CheckListProcess { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ItemObject != null)
            {
                // Only entries whose CheckListProcess matches are kept, and the list is sorted by
                // the entries' default ordering.
                _checkList = ItemObject.CheckList.Where(c => c.CheckListProcess == CheckListProcess).ToList();
                _checkList.Sort();
            }
            checkGridControl1.DataSource = _checkList;
            // The button state is first set here, once the grid holds the list.
            UpdateOkButton();
        }

        private void UpdateOkButton()
        {
            // For example, with three entries and two ticked, 2 is not 3, so OK is disabled. With
            // no item or no matching entries, both sides are 0 and OK is enabled at once.
            okButton.Enabled = checkGridControl1.CheckHelper.SelectedCount == _checkList.Count;
        }
    }
}
