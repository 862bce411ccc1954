using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Unassigns RFID tags: the tag typed or scanned is let go of the employee, item, serial ID,
    /// bin or lot it was assigned to (its RFID record stays, with no assignment).
    /// </summary>
    public class UnassignRFIDTagsCommand : UICommand
    {
        public UnassignRFIDTagsCommand()
            : base("UnassignRFIDTagsCommand", OnInvoke)
        {
            Description = "Unassign RFID Tags";
            Permissions = "Database Utilities:RFID Definitions";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            using (var f = new UnassignRFIDTagForm(null))
                f.ShowDialog();
        }

        /// <summary>
        /// Takes a tag number (or one of the tags offered) and clears that tag's assignment.
        /// </summary>
        public class UnassignRFIDTagForm : XtraForm
        {
            private readonly ComboBox tagComboBox = new ComboBox();
            private readonly SimpleButton unassignButton = new SimpleButton();
            private readonly SimpleButton closeButton = new SimpleButton();
            private readonly ListBoxControl logListBoxControl = new ListBoxControl();

            /// <param name="tags">the tags to offer (those of one record); null to type any tag</param>
            public UnassignRFIDTagForm(IList<RFID> tags)
            {
                Text = "Unassign RFID Tags";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                StartPosition = FormStartPosition.CenterParent;
                ClientSize = new Size(420, 270);

                var tagLabel = new LabelControl { Location = new Point(12, 15), Text = "Tag:" };
                tagComboBox.Location = new Point(100, 12);
                tagComboBox.Width = 308;
                if (tags != null)
                {
                    foreach (RFID tag in tags)
                        tagComboBox.Items.Add(tag.RFIDMember);
                    if (tagComboBox.Items.Count > 0)
                        tagComboBox.SelectedIndex = 0;
                }
                unassignButton.Text = "Unassign";
                unassignButton.Location = new Point(100, 42);
                unassignButton.Click += unassignButton_Click;
                logListBoxControl.Location = new Point(12, 76);
                logListBoxControl.Size = new Size(396, 150);
                closeButton.Text = "Close";
                closeButton.DialogResult = DialogResult.Cancel;
                closeButton.Location = new Point(333, 236);
                Controls.AddRange(new Control[] { tagLabel, tagComboBox, unassignButton, logListBoxControl, closeButton });
                AcceptButton = unassignButton;
                CancelButton = closeButton;
            }

            private void unassignButton_Click(object sender, EventArgs e)
            {
                string tagNumber = tagComboBox.Text.Trim();
                RFID tag = RFID.GetFirst("RFID = {0}", "RFID", tagNumber);
                if (tag == null)
                {
                    WxMessageBox.Show("Tag {0} is not defined.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, tagNumber);
                    return;
                }
                string assignment;
                if (RFID.RFIDIsAssigned(tag, out assignment) != 2)
                {
                    WxMessageBox.Show("Tag {0} is not assigned.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, tagNumber);
                    return;
                }
                if (WxMessageBox.Show("{0}\r\nUnassign it?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, assignment) != DialogResult.Yes)
                    return;

                tag.ClearAssignment();
                if (EditManager.Save(tag) != null)
                    return;
                logListBoxControl.Items.Insert(0, string.Format("{0} unassigned", tagNumber));
                tagComboBox.Items.Remove(tagNumber);
                tagComboBox.Text = string.Empty;
                tagComboBox.Focus();
            }
        }
    }
}
