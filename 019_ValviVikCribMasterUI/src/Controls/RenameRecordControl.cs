/*
 * Shows a record's type and current key and takes the new key as text. On OK the text is converted
 * and written, through reflection, into the record's key property, and the record is then saved
 * through EditManager. A failed conversion shows an error and changes nothing. Done is raised by
 * Cancel, and by a save for which EditManager.Save returns null.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Csla.Core;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// Gives a record a new key: the key property is set and the record saved, which renames the
    /// row and the references to it. Raises Done after the rename or on Cancel.
    /// </summary>
    public class RenameRecordControl : DelayedBindingControl, INotifyWhenDone
    {
        private readonly IPrimaryKey _record;
        private readonly TextEdit newKeyTextEdit = new TextEdit();
        private readonly SimpleButton okButton = new SimpleButton();
        private readonly SimpleButton cancelButton = new SimpleButton();

        public event EventHandler Done;

        public RenameRecordControl(IPrimaryKey record)
        {
            _record = record;
            var oldLabel = new LabelControl { Location = new Point(12, 12), Text = string.Format("Rename {0} {1}", record.GetType().Name, record.GetPrimaryKeyValue()) };
            var newLabel = new LabelControl { Location = new Point(12, 42), Text = "New " + record.GetPrimaryKeyProperty() + ":" };
            newKeyTextEdit.Location = new Point(12, 62);
            newKeyTextEdit.Width = 300;
            okButton.Text = "OK";
            okButton.Location = new Point(12, 96);
            okButton.Click += okButton_Click;
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(93, 96);
            // Cancel skips the save and only raises Done.
            cancelButton.Click += (s, e) => OnDone();
            Controls.AddRange(new Control[] { oldLabel, newLabel, newKeyTextEdit, okButton, cancelButton });
            Size = new Size(400, 140);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            PropertyInfo keyProperty = _record.GetType().GetProperty(_record.GetPrimaryKeyProperty());
            // Unwraps nullable keys so Convert.ChangeType targets the plain type: for an int? key,
            // the text "42" becomes the int 42.
            Type keyType = Nullable.GetUnderlyingType(keyProperty.PropertyType) ?? keyProperty.PropertyType;
            try
            {
                // Text that does not convert, such as "abc" for a numeric key, throws here, and
                // the key keeps its old value.
                keyProperty.SetValue(_record, Convert.ChangeType(newKeyTextEdit.Text, keyType), null);
            }
            catch (Exception ex)
            {
                ExceptionHelper.ShowFriendlyException(ex, "Rename");
                return;
            }
            // Save shows the record's broken rules; the rename happens only when it saves.
            if (EditManager.Save(_record as BusinessBase) != null)
                return;
            // Reached only when Save returned null. Any other result keeps the control open, with
            // the new key already set on the record.
            OnDone();
        }

        private void OnDone()
        {
            if (Done != null)
                Done(this, EventArgs.Empty);
        }
    }
}
