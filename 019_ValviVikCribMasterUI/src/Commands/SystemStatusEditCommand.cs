using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{
    /// <summary>
    /// Edits the system status entries: with no target a new custom status filter (a description,
    /// the table it counts and its filter) is added to the user's own status lines; with a status
    /// entry its description and filter are edited.
    /// </summary>
    public class SystemStatusEditCommand : UICommand
    {
        public SystemStatusEditCommand()
            : base("SystemStatusEditCommand", OnInvoke)
        {
            Description = "Custom System Status Filter";
        }

        private static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var status = e.Target as SystemStatusObject;
            using (var form = new XtraForm { Text = status == null ? "Add Custom System Status Filter" : "Edit Custom System Status Filter",
                StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(460, 200) })
            {
                var description = new TextBox { Location = new Point(100, 12), Width = 348, Text = status == null ? string.Empty : status.StatusDescription };
                // the business tables a status can count
                var table = new ComboBox { Location = new Point(100, 42), Width = 348, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
                table.Items.AddRange(typeof(STATION).Assembly.GetExportedTypes()
                    .Where(t => !t.IsAbstract && IsBusinessType(t)).OrderBy(t => t.Name).Cast<object>().ToArray());
                table.SelectedItem = status == null ? null : status.ListType;
                table.Enabled = status == null;
                var criteria = new TextBox { Location = new Point(100, 72), Width = 348, Height = 80, Multiline = true, Text = status == null ? string.Empty : status.Criteria };
                var okButton = new Button { Text = "OK", Location = new Point(292, 164) };
                var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 164) };
                form.Controls.AddRange(new Control[]
                {
                    new Label { Text = "Description:", Location = new Point(12, 15), AutoSize = true }, description,
                    new Label { Text = "Table:", Location = new Point(12, 45), AutoSize = true }, table,
                    new Label { Text = "Filter:", Location = new Point(12, 75), AutoSize = true }, criteria,
                    okButton, cancelButton
                });
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                okButton.Click += (s, args) =>
                {
                    var listType = table.SelectedItem as Type;
                    if (string.IsNullOrEmpty(description.Text.Trim()) || listType == null)
                    {
                        WxMessageBox.Show("Enter a description and choose a table.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    var edited = new SystemStatusObject(description.Text.Trim(), listType, criteria.Text.Trim().Length == 0 ? null : criteria.Text.Trim());
                    try
                    {
                        // the filter is tried on the table before it is kept
                        int count = edited.Count;
                    }
                    catch (Exception ex)
                    {
                        WxMessageBox.Show("The filter cannot be used: {0}", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, ex.GetBaseException().Message);
                        return;
                    }
                    if (status == null)
                    {
                        WxSystem.UserManager.CurrentUser.Profile.SaveCustomStatusObject(edited);
                    }
                    else
                    {
                        status.StatusDescription = edited.StatusDescription;
                        status.Criteria = edited.Criteria;
                        status.ExpireList();
                    }
                    form.DialogResult = DialogResult.OK;
                };
                form.ShowDialog();
            }
        }

        private static bool IsBusinessType(Type t)
        {
            for (Type b = t.BaseType; b != null; b = b.BaseType)
            {
                if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Csla.WORMapper.WORMapperBusinessBase<>))
                    return true;
            }
            return false;
        }
    }
}
