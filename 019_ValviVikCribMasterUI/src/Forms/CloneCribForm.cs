using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Creates a new crib like the crib it is opened on (CloneCribCommand): a new number and name,
    /// and the parts of the crib the user picks, its bins among them. OK clones and closes with
    /// OK; bins that could not be made are reported.
    /// </summary>
    public class CloneCribForm : XtraForm
    {
        private readonly SpinEdit newCribSpinEdit = new SpinEdit();
        private readonly TextEdit newNameTextEdit = new TextEdit();
        private readonly CheckEdit cribOptionsCheckEdit = new CheckEdit();
        private readonly CheckEdit customFieldsCheckEdit = new CheckEdit();
        private readonly CheckEdit cycleCountCheckEdit = new CheckEdit();
        private readonly CheckEdit binsCheckEdit = new CheckEdit();
        private readonly CheckEdit itemAssignmentsCheckEdit = new CheckEdit();
        private readonly CheckEdit atrOptionsCheckEdit = new CheckEdit();
        private readonly CheckEdit cribAccessCheckEdit = new CheckEdit();
        private readonly CheckEdit udfCheckEdit = new CheckEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public CloneCribForm(int crib)
        {
            Crib = crib;
            Text = "Clone Crib";

            ValviVik.CribMaster.Data.Crib source = ValviVik.CribMaster.Data.Crib.Get(crib);
            var fromLabel = new LabelControl { Location = new Point(12, 12), Text = string.Format("Clone crib {0} {1}", crib, source == null ? string.Empty : source.Name) };
            var numberLabel = new LabelControl { Location = new Point(12, 42), Text = "New crib number:" };
            newCribSpinEdit.Location = new Point(130, 39);
            newCribSpinEdit.Width = 100;
            newCribSpinEdit.Properties.IsFloatValue = false;
            newCribSpinEdit.Properties.MinValue = 1;
            newCribSpinEdit.Properties.MaxValue = short.MaxValue;
            var nameLabel = new LabelControl { Location = new Point(12, 70), Text = "New crib name:" };
            newNameTextEdit.Location = new Point(130, 67);
            newNameTextEdit.Width = 220;
            cribOptionsCheckEdit.Properties.Caption = "Copy crib options";
            customFieldsCheckEdit.Properties.Caption = "Copy crib custom fields";
            cycleCountCheckEdit.Properties.Caption = "Copy cycle count options";
            binsCheckEdit.Properties.Caption = "Copy bins";
            itemAssignmentsCheckEdit.Properties.Caption = "Copy the bins' item assignments";
            atrOptionsCheckEdit.Properties.Caption = "Copy ATR options";
            cribAccessCheckEdit.Properties.Caption = "Copy crib access";
            udfCheckEdit.Properties.Caption = "Copy UDF configuration";
            int y = 98;
            foreach (CheckEdit c in new[] { cribOptionsCheckEdit, customFieldsCheckEdit, cycleCountCheckEdit, binsCheckEdit, itemAssignmentsCheckEdit, atrOptionsCheckEdit, cribAccessCheckEdit, udfCheckEdit })
            {
                c.Checked = true;
                c.Location = new Point(12, y);
                c.Width = 338;
                y += 26;
            }
            // Item assignments are copied only with the bins.
            binsCheckEdit.CheckedChanged += (s, e) => itemAssignmentsCheckEdit.Enabled = binsCheckEdit.Checked;
            okButton.Text = "OK";
            okButton.Location = new Point(194, y + 8);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(275, y + 8);
            Controls.AddRange(new Control[] { fromLabel, numberLabel, newCribSpinEdit, nameLabel, newNameTextEdit, cribOptionsCheckEdit, customFieldsCheckEdit, cycleCountCheckEdit, binsCheckEdit, itemAssignmentsCheckEdit, atrOptionsCheckEdit, cribAccessCheckEdit, udfCheckEdit, okButton, cancelButton });
            CancelButton = cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(365, y + 44);
        }

        public int Crib { get; private set; }

        private void okButton_Click(object sender, EventArgs e)
        {
            CloneCribCommand command = CloneCribCommand.Create(Crib);
            command.NewCribNumber = Convert.ToInt32(newCribSpinEdit.Value);
            command.NewCribName = newNameTextEdit.Text;
            command.CopyCribOptions = cribOptionsCheckEdit.Checked;
            command.CopyCribCustomFields = customFieldsCheckEdit.Checked;
            command.CopyCycleCountOptions = cycleCountCheckEdit.Checked;
            command.CopyBins = binsCheckEdit.Checked;
            command.CopyItemAssignments = binsCheckEdit.Checked && itemAssignmentsCheckEdit.Checked;
            command.CopyATROptions = atrOptionsCheckEdit.Checked;
            command.CopyCribAccess = cribAccessCheckEdit.Checked;
            command.CopyUDFConfiguration = udfCheckEdit.Checked;
            if (!ExceptionHelper.ShowWarningsOrErrors(command))
                return;
            try
            {
                command = command.Save();
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, Text);
                return;
            }
            if (!string.IsNullOrEmpty(command.CloneCribDetails))
                WxMessageBox.Show(command.CloneCribDetails, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DialogResult = DialogResult.OK;
        }
    }
}
