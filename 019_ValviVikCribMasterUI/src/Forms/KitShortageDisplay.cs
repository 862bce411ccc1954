/*
 * Builds a read-only list of short kit components once, in the constructor, with one row per
 * component, and offers OK or Cancel. The caller shows it modally and afterwards reads
 * IssueIncompleteItems together with the DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValviVik.CribMaster.BOL.Managers;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Lists the kit components that stock cannot fully supply (item, description, quantity
    /// needed and short) and asks whether to go on; IssueIncompleteItems says whether the short
    /// components are to be used as far as stock goes.
    /// </summary>
    public class KitShortageDisplay : DevExpress.XtraEditors.XtraForm
    {
        private readonly CheckBox _incompleteBox;

        /// <summary>
        /// The list is filled from shortages only here, so later changes to that list are not
        /// shown; a null list throws at the foreach.
        /// </summary>
        public KitShortageDisplay(IList<KitManager.KitEssence> shortages)
        {
            Text = "Kit Shortages";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Size = new Size(600, 350);

            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Item", 150);
            list.Columns.Add("Description", 250);
            list.Columns.Add("Needed", 70);
            list.Columns.Add("Short", 70);
            // Needed shows each component's Quantity and Short the result of its ComputeShortage,
            // both as plain numbers.
            foreach (KitManager.KitEssence component in shortages)
                list.Items.Add(new ListViewItem(new[] { component.ItemNumber, component.Description1,
                    component.Quantity.ToString(), component.ComputeShortage().ToString() }));

            // Starts unchecked, so IssueIncompleteItems is false unless the user ticks it.
            _incompleteBox = new CheckBox { Text = "Use incomplete items", AutoSize = true };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;

            // Right-to-left flow puts Cancel at the right edge, OK beside it and the checkbox to
            // their left.
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            bottom.Controls.Add(cancel);
            bottom.Controls.Add(ok);
            bottom.Controls.Add(_incompleteBox);
            Controls.Add(list);
            Controls.Add(bottom);
        }

        /// <summary>
        /// Read after the form closes; it reflects the box whether the user chose OK or Cancel.
        /// </summary>
        public bool IssueIncompleteItems
        {
            get { return _incompleteBox.Checked; }
        }
    }
}
