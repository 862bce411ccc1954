using System;
using System.Windows.Forms;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Forms
{
    /// <summary>
    /// Shows a record in a control of the given type with OK and Cancel. OK ends the edit and saves
    /// the record (the form stays open when the save fails); Cancel leaves it unsaved.
    /// </summary>
    public class OKCancelControlHostForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly DelayedBindingControl _control;
        private readonly object _dataSource;

        private OKCancelControlHostForm(string caption, DelayedBindingControl control, object dataSource, bool bSizeable)
        {
            _control = control;
            _dataSource = dataSource;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            if (!bSizeable)
            {
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MinimizeBox = false;
                MaximizeBox = false;
            }

            var okButton = new Button { Text = "OK" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += (sender, e) => SaveAndClose();
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Bottom };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);

            ClientSize = new System.Drawing.Size(Math.Max(control.Width, 300), control.Height + buttons.PreferredSize.Height);
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public static OKCancelControlHostForm CreateForm(string caption, Type controlType, object dataSource, bool bSizeable = false)
        {
            var control = (DelayedBindingControl)Activator.CreateInstance(controlType);
            if (dataSource != null)
                control.SetControlData(dataSource);
            return new OKCancelControlHostForm(caption, control, dataSource, bSizeable);
        }

        private void SaveAndClose()
        {
            if (_control.BindingSource != null)
                _control.BindingSource.EndEdit();
            var savable = _dataSource as Csla.Core.ISavable;
            if (savable != null)
            {
                try
                {
                    savable.Save();
                }
                catch (Exception ex)
                {
                    WxMessageBox.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
