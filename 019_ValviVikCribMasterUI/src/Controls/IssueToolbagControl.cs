/*
 * Shows every tool bag from ToolBag.GetList in a single-select list and moves the bags whose
 * EmployeeID matches the given employee to the top. SetControlData fills the list. OK, Cancel and
 * a double click all go through Finish, which sets SelectedToolbag before it raises Done, so a
 * Done handler can read the result at once.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Picks a tool bag to issue: lists the tool bags, the employee's own first; OK (or a double
    /// click) gives the chosen one as SelectedToolbag.
    /// </summary>
    public class IssueToolbagControl : XtraUserControl, INotifyWhenDone
    {
        private readonly ListView _toolbags;

        public IssueToolbagControl()
        {
            Size = new System.Drawing.Size(500, 350);
            // With MultiSelect off, SelectedItems holds at most one row, which Finish reads as
            // item 0. With HideSelection off, the chosen row stays highlighted while a button has
            // focus.
            _toolbags = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            _toolbags.Columns.Add("Tool Bag", 80);
            _toolbags.Columns.Add("Name", 200);
            _toolbags.Columns.Add("Employee", 120);
            _toolbags.DoubleClick += (sender, e) => Finish(DialogResult.OK);
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (sender, e) => Finish(DialogResult.OK);
            cancel.Click += (sender, e) => Finish(DialogResult.Cancel);
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            Controls.Add(_toolbags);
            Controls.Add(bottom);
        }

        public event EventHandler Done;

        /// <summary>The tool bag chosen; null when none is.</summary>
        public ToolBag SelectedToolbag { get; private set; }

        /// <summary>Lists the tool bags for the employee (may be null).</summary>
        public void SetControlData(EMPLOYEE employee)
        {
            // When the employee is null, no row is moved up and the list keeps GetList's Name
            // order.
            string employeeID = employee == null ? null : employee.ID;
            _toolbags.Items.Clear();
            foreach (ToolBag bag in ToolBag.GetList(string.Empty, "Name"))
            {
                var row = new ListViewItem(new[] { bag.ToolBagNo.ToString(), bag.Name, bag.EmployeeID }) { Tag = bag };
                // Each match is inserted at index 0, so the matches end up in reverse Name order.
                // If bags Alpha and Beta both belong to the employee, the list shows Beta, then
                // Alpha, then the rest in Name order. The IDs are compared ignoring case, so e12
                // matches E12.
                if (employeeID != null && string.Equals(bag.EmployeeID, employeeID, StringComparison.OrdinalIgnoreCase))
                    _toolbags.Items.Insert(0, row);
                else
                    _toolbags.Items.Add(row);
            }
        }

        private void Finish(DialogResult result)
        {
            // Cancel, or OK with no row chosen, leaves SelectedToolbag null. The row's Tag holds
            // the ToolBag object set in SetControlData.
            SelectedToolbag = result == DialogResult.OK && _toolbags.SelectedItems.Count > 0 ? (ToolBag)_toolbags.SelectedItems[0].Tag : null;
            if (Done != null)
                Done(this, new NotifyArgs(result));
        }
    }
}
